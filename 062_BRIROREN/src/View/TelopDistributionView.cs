/*
 * Edits the telop settings of one of ten content slots, previews them live, and writes them to the
 * telop store held by the shared data-control object. Slot data comes in through
 * GetContentsListInfo: InitialSetting takes a snapshot at load, and selecting a slot copies its
 * TelopInfo into _telopInfo, whose settings setDefaultSettings then pushes into every control.
 * Each button, combo and text handler changes _telopInfo.TelopDistributionInfo and redraws the two
 * preview bands, and SaveTelopManegementList deletes and re-adds the slot's entry. A thread-pool
 * timer, started in Load and disposed in Close, marshals TelopImageScroll onto the UI thread every
 * 500 ms to slide the preview text.
 */
using BRIROREN.Controls;
using BRIROREN.Properties;
using BRIROREN.Resource;
using BRIROREN.Window;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace BRIROREN.View
{
    /// <summary>
    /// Infoメッセージ表示閲覧画面.
    /// </summary>
    public partial class TelopDistributionView : UserControl
    {
        #region メンバ変数
        /// <summary>
        /// Static, so every instance of this view shares it. The constructor assigns it, and every
        /// read and write of stored telop lists (MakeContentsListInfo, GetContentsListInfo,
        /// AddContentsListInfo, DeleteByContentsListNo) goes through its FPTelopInfo member.
        /// </summary>
        private static ClsBRIRORENDataControl _BRIRORENDataControl = null;        // PCTデータ管理クラス
        private static ClsBRIRORENThread _BRIRORENThread = null;                  // スレッド制御クラス
        /// <summary>
        /// The custom palettes are static, so colors the user defines in one color dialog carry
        /// over to the next dialog and to other instances. Both stay null until a color dialog has
        /// closed once. After that they hold whatever CustomColors the dialog reported, even when
        /// it was cancelled.
        /// </summary>
        private static int[] _customColors = null;                      // テロップカスタムカラー
        private static int[] _customBackColors = null;                  // 背景カスタムカラー
        /// <summary>
        /// The slot being edited. Every settings handler writes into its TelopDistributionInfo, and
        /// the whole object is replaced whenever a slot is selected, loaded or reset.
        /// </summary>
        private TelopInfo _telopInfo = new TelopInfo();                 // 送信テロップ
        /// <summary>
        /// The constructor creates it with only a callback, which leaves it stopped. Load starts it
        /// with Change, and Close disposes it.
        /// </summary>
        private System.Threading.Timer _scrollTimer = null;             // スクロール用Timer
        /// <summary>
        /// Tick period in milliseconds. TelopImageScroll turns wait ticks into seconds by
        /// multiplying by 0.5, so that factor has to change together with this value.
        /// </summary>
        private const int SCROLL_TIMER_FST = 500;                       // スクロール用Timer
        /// <summary>
        /// Fallback counts of visible characters, used when the input is empty; otherwise the
        /// counts are measured from the rendered text width.
        /// </summary>
        private const int SCROLL1_COUNT_MAX = 35;                       // スクロール表示文字数の最大値1
        private const int SCROLL2_COUNT_MAX = 20;                       // スクロール表示文字数の最大値2
        /// <summary>
        /// Number of finished scroll passes in the wide preview (scroll 1) and in the tall preview
        /// (scroll 2). Most handlers set both to zero, so a preview that has used up its repeats
        /// starts moving again after any setting changes.
        /// </summary>
        private int _scroll1RepeatNum = 0;                              // スクロール1リピート回数
        private int _scroll2RepeatNum = 0;                              // スクロール2リピート回数
        /// <summary>
        /// Estimated number of characters that fit in each preview band, recomputed by the input
        /// TextChanged handler.
        /// </summary>
        private int _scroll1TextMaxLength = 100;                        // 表示可能最大文字数1
        private int _scroll2TextMaxLength = 100;                        // 表示可能最大文字数2
        /// <summary>
        /// Tick divider shared by both previews. It counts timer ticks until the chosen speed
        /// allows the next 5-pixel step.
        /// </summary>
        private int _scrollRepeatCount = 0;                             // スクロール速度処理間隔
        /// <summary>
        /// Ticks spent waiting between passes, one counter per preview; each tick adds 0.5 s of
        /// waiting.
        /// </summary>
        private int _scroll1WaitCount = 0;                              // スクロール表示リピート待ち時間
        private int _scroll2WaitCount = 0;                              // スクロール表示リピート待ち時間
        /// <summary>
        /// True while a preview may move. It is set false when a pass ends and true again once the
        /// wait is over or the wait time is zero.
        /// </summary>
        private bool _scroll1WaitStart = false;                         // スクロール表示リピート開始
        private bool _scroll2WaitStart = false;                         // スクロール表示リピート開始
        /// <summary>
        /// Preview font sizes in points: 12 for the large character setting and 9 for the small
        /// one.
        /// </summary>
        private static int FONTSIZE_DEFAULT = 12;                       // プレビューのフォントサイズ通常
        private static int FONTSIZE_MIN = 9;                            // プレビューのフォントサイズ小さい
        /// <summary>
        /// Longest list name that is accepted; InitializeComponent gives the list combo the same
        /// MaxLength of 32.
        /// </summary>
        private const int MAX_LENGTH = 32;                              //スケジュールテロップ名最大長
        /// <summary>
        /// Pixels that each preview text moves left per drawn step.
        /// </summary>
        private const int SCROLL_STEP = 5;                              //テロップスクロールステップ数

        /// <summary>
        /// Backing value of the ScheduleIndex property.
        /// </summary>
        private int _scheduleListNo = 0;                                // スケジュールリスト番号

        /// <summary>
        /// Snapshot of the stored telop entries, filled only by InitialSetting during Load. It
        /// supplies the renamed slot names for the list combo, and it tells the save and rename
        /// code whether a slot already exists in the store.
        /// </summary>
        private TelopList _fpTelopManagementList = new TelopList();     //テロップ管理情報
        /// <summary>
        /// Pending name changes collected by the rename handler; its first entry supplies the list
        /// name in the save and delete messages.
        /// </summary>
        private TelopList _fpTelopListName = new TelopList();           //テロップ管理情報
        /// <summary>
        /// Entries that SaveTelopManegementList writes to the store; SetFPTelopInfo and the clear
        /// handler empty it.
        /// </summary>
        private TelopList _fpCurrentTelopList = new TelopList();        //テロップ編集情報

        /// <summary>
        /// Combo index of the slot being edited: 0 to 9 while a slot is selected, and -1 after a
        /// stored slot has been deleted on save.
        /// </summary>
        private int _selectedContentIndex = 0;                          // 選択コンテンツ Index
        /// <summary>
        /// Last index that SelectedIndexChanged handled. It starts at -1, so the first real
        /// selection always loads a slot, and a repeat of the same index is ignored.
        /// </summary>
        private int _selectedContentIndexOld = -1;                      // 選択コンテンツ Index old
        /// <summary>
        /// Index of the slot that was passed in by name to SetFPTelopInfo.
        /// </summary>
        private int _selectedContentIndexOrg = -1;                      // 登録済選択情報 Index
        /// <summary>
        /// True when the list combo's text has been edited to a new valid name since the last
        /// selection. It makes the rename handler check for duplicates and makes the save apply the
        /// name.
        /// </summary>
        private bool _contentListNameChangeFlag = false;                // コンテンツリスト名変更フラグ
        /// <summary>
        /// Set by the clear button and reset by almost every settings change. While it is set, the
        /// registration path of the save deletes the slot instead of storing it.
        /// </summary>
        private bool _contentListNameClearFlag = false;                 // コンテンツリスト名全クリアフラグ
        /// <summary>
        /// Set through SetListNameChange and kept until the next call; it makes the rename handler
        /// copy the combo text into every pending entry.
        /// </summary>
        private bool _contentListNameChangeSettingFlag = false;         // コンテンツリスト名連動変更フラグ
        /// <summary>
        /// Last accepted list name. The combo reverts to it when an edit is rejected, and text
        /// equal to it is not treated as a rename.
        /// </summary>
        private string _listname_Old = string.Empty;                    // コンテンツリスト名 変更前
        /// <summary>
        /// Name most recently recorded for the selected slot by the rename or clear handlers.
        /// </summary>
        private string _contentsListChangedName = string.Empty;         // 現在のコンテンツリストの新しいコンテンツリスト名
        private List<TelopDistributionInfo> _schTelopInfo = new List<TelopDistributionInfo>();

        /// <summary>
        /// Caret position read in the input TextChanged handler. Together with the position saved
        /// when input is cut to the length limit, it puts the caret back after the text is
        /// rewritten.
        /// </summary>
        private int _iCurrentSellection;                                // キャレットの位置
        private int _iPreviewSellection;                                // キャレットの位置（プレビュー位置）

        /// <summary>
        /// The font combo offers only installed font families whose Name exactly equals one of
        /// these strings.
        /// </summary>
        private string[] TargetFont = new string[] {
                "Arial",
                "MS UI Gothic",
                "Meiryo UI",
                "NSimSun",
                "SimSun",
                "ＭＳ"
        };                                                              // テキスト表示に使用可能なフォント

        /// <summary>テロップ配信情報</summary>
        private TelopDataManager.TelopDeliveryInfoList _telopDeliveryList = new TelopDataManager.TelopDeliveryInfoList();
        /// <summary>Makeファイル出力先フォルダパス</summary>
        private string _oldSelectFolder = string.Empty;
        /// <summary>保持プロジェクター情報：全機種（投映判定する機種を格納）</summary>
        private List<ClsProjectorInfo> _targetList = new List<ClsProjectorInfo>();

        BRIROREN.Window.IxritecMessageBox _ixritecMessage = new BRIROREN.Window.IxritecMessageBox();
        #endregion

        #region プロパティ
        /// <summary>
        /// スケジュール管理のリスト番号
        /// </summary>
        public int ScheduleIndex
        {
            get { return _scheduleListNo; }
            set { _scheduleListNo = value; }
        }
        #endregion

        #region パブリック
        /// <summary>
        /// 代替え表示情報を、FPから情報を受け取った時に処理する
        /// </summary>
        public void SetFPTelopInfo(string contentslistName)
        {
            // The store's list is rebuilt before it is read. The result is read once and is used
            // both for the combo names and for the slot lookup.
            _BRIRORENDataControl.FPTelopInfo.MakeContentsListInfo();
            TelopList retlist = new TelopList();
            retlist = _BRIRORENDataControl.FPTelopInfo.GetContentsListInfo();

            // Pending entries from the slot shown before are dropped, so they are not saved under
            // the new one.
            _fpCurrentTelopList.Clear();

            _cbxTelopList.Items.Clear();
            // There are ten fixed slots. Each gets its default name unless a stored entry with the
            // same ContentNo carries a non-empty changed name. For a stored entry with ContentNo 2
            // named Lobby, item 2 reads Lobby.
            for (int contentNO = 0; contentNO < 10; contentNO++)
            {
                // D2 pads the number to two digits, so slots 0 to 9 get Telop_01 to Telop_10. This
                // default name is also how entries are matched to slots by ContentNo throughout
                // the class.
                string tmpListName = string.Format("Telop_{0}", (contentNO + 1).ToString("D2"));
                foreach (TelopInfo content in retlist)
                {
                    string listName = string.Format("Telop_{0}", (content.ContentNo + 1).ToString("D2"));
                    if (listName == tmpListName)
                    {
                        if ((content.ContentListChangedName != null) && (content.ContentListChangedName != string.Empty))
                        {
                            tmpListName = content.ContentListChangedName;
                            break;
                        }
                    }
                }
                _cbxTelopList.Items.Add(tmpListName);
            }

            // スケジュールに登録しているコンテンツリストを読み込む
            bool flg = false;
            // The slot is loaded for the index that is current on entry, before the selection
            // below changes it. The SelectedIndexChanged raised by that change then loads the
            // newly selected slot.
            foreach (TelopInfo info in retlist)
            {
                if (_selectedContentIndex == info.ContentNo)
                {
                    _telopInfo = info;
                    flg = true;
                    break;
                }
            }
            // No stored entry was found, so the slot starts from a new TelopInfo whose base name
            // and changed name are both the default name.
            if (!flg)
            {
                // 取れなかったので、初期化しておく
                TelopInfo content1 = new TelopInfo();
                string listName = string.Format("Telop_{0}", (_selectedContentIndex + 1).ToString("D2"));
                content1.ContentNo = _selectedContentIndex;
                content1.ContentListBaseName = listName;
                content1.ContentListChangedName = listName;
                _telopInfo = content1;
            }

            // A null or empty name selects the first slot.
            if (contentslistName == string.Empty || contentslistName == null)
            {
                // Setting SelectedIndex raises SelectedIndexChanged when the index really changes,
                // and that handler loads the slot and refreshes every control.
                _cbxTelopList.SelectedIndex = 0;
                _selectedContentIndex = 0;
            }
            else
            {
                // Otherwise the slot whose displayed name equals the given name is selected. If no
                // name matches, the selection and the index stay as they were.
                for (int contentNo = 0; contentNo < _cbxTelopList.Items.Count; contentNo++)
                {
                    if (_cbxTelopList.Items[contentNo].ToString() == contentslistName)
                    {
                        // The old name is recorded before SelectedIndex is set. The combo
                        // TextChanged raised by the selection then finds the text unchanged and
                        // does not mark a rename.
                        _listname_Old = contentslistName;
                        _cbxTelopList.SelectedIndex = contentNo;
                        _selectedContentIndex = contentNo;
                        _selectedContentIndexOrg = contentNo;
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// 管理テーブルにセットするテロップ管理情報を登録する
        /// </summary>
        public bool SaveTelopManegementList(bool bSetting)
        {
            // When bSetting is false this is a plain save, which asks for confirmation only when
            // nothing is pending. When it is true, a cleared slot is deleted or, otherwise, input
            // text is required. The result is true when the store was or will be updated.
            bool bResult = false;
            if (!bSetting)
            {
                // With nothing pending, OK still goes on to the delete step below, so confirming
                // removes a stored slot and adds nothing back. Cancel returns false.
                if (_fpCurrentTelopList.Count == 0)
                {
                    // The message names the first pending renamed list if there is one, and
                    // otherwise the text in the list combo.
                    if (IxritecMessageBox.Show(
                        string.Format(ClsZendaRa.GetString("TelopDistributionView.ContentsNotExistContinue"), (_fpTelopListName.Count > 0) ? _fpTelopListName[0].ContentListChangedName : _cbxTelopList.Text),
                        ClsZendaRa.GetString("Msg.Title"),
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        return bResult;
                    }
                    bResult = true;
                }
                else { bResult = true; }
            }
            else
            {
                // After the clear button, registration turns into deletion. On OK, the slot is
                // removed from the store only if the load-time snapshot lists it. The method then
                // returns at once, true only when that deletion ran.
                if (_contentListNameClearFlag)
                {
                    // With no pending renamed list, the message uses the key's text without an
                    // argument.
                    string strMesse = string.Format(ClsZendaRa.GetString("TelopDistributionView.DeleteList"));
                    if (_fpTelopListName.Count > 0)
                    {
                        strMesse = string.Format(ClsZendaRa.GetString("TelopDistributionView.DeleteList"), _fpTelopListName[0].ContentListChangedName);
                    }
                    if (IxritecMessageBox.Show(
                        strMesse,
                        ClsZendaRa.GetString("Msg.Title"),
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        // スケジュールで現在使われているリストかどうか判定し、使われていたら削除する。
                        bool flgFind = false;
                        // Only slots present in the load-time snapshot are deleted from the store.
                        for (int contentNo = 0; contentNo < _fpTelopManagementList.Count; contentNo++)
                        {
                            if (_fpTelopManagementList[contentNo].ContentNo == _selectedContentIndex)
                            {
                                flgFind = true;
                                break;
                            }
                        }
                        if (flgFind)
                        {
                            _BRIRORENDataControl.FPTelopInfo.DeleteByContentsListNo(_selectedContentIndex);
                            bResult = true;
                            // Marks that no slot is selected.
                            _selectedContentIndex = -1;
                        }
                    }
                    return bResult;
                }
                else
                {
                    // スケジュール登録時のみ入力チェック
                    if (_telopInfo.TelopDistributionInfo.InputText != null && _telopInfo.TelopDistributionInfo.InputText != string.Empty)
                    {
                        bResult = true;
                    }
                    else
                    {
                        IxritecMessageBox.Show(
                          string.Format(ClsZendaRa.GetString("TelopDistributionView.InputTextWarning")),
                          ClsZendaRa.GetString("Msg.Title"),
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Warning);
                        return bResult;
                    }

                    // The edited slot joins the pending entries that are written below.
                    _fpCurrentTelopList.Add(_telopInfo);
                    if (_fpCurrentTelopList.Count == 0)
                    {
                        IxritecMessageBox.Show(
                            string.Format(ClsZendaRa.GetString("TelopDistributionView.ContentsNotExist"), _fpTelopListName[0].ContentListChangedName),
                            ClsZendaRa.GetString("Msg.Title"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return bResult;
                    }
                }
            }

            // スケジュールに登録しているコンテンツリストを削除する
            bool flgFindSettedList = false;
            // If the load-time snapshot lists the slot, its stored entry is deleted first, and
            // each pending entry is then added back.
            for (int contentNo = 0; contentNo < _fpTelopManagementList.Count; contentNo++)
            {
                if (_fpTelopManagementList[contentNo].ContentNo == _selectedContentIndex)
                {
                    flgFindSettedList = true;
                    break;
                }
            }
            if (flgFindSettedList)
            {
                _BRIRORENDataControl.FPTelopInfo.DeleteByContentsListNo(_selectedContentIndex);
            }

            int cnt = 0;
            foreach (TelopInfo info in _fpCurrentTelopList)
            {
                // A typed rename is applied to an entry only when the combo text differs from that
                // entry's base name, such as Telop_03.
                if (_contentListNameChangeFlag)
                {
                    if (_cbxTelopList.Text != info.ContentListBaseName)
                    {
                        info.ContentListChangedName = _cbxTelopList.Text;
                    }
                }
                cnt++;
                // Each pending entry is handed to the store as it is, with any rename already
                // applied.
                _BRIRORENDataControl.FPTelopInfo.AddContentsListInfo(info);
                // After the loop, the selected index is the ContentNo of the last entry added.
                _selectedContentIndex = info.ContentNo;
            }
            // Selecting that index raises SelectedIndexChanged, which reloads the slot from the
            // store when the index differs from the last one handled.
            _cbxTelopList.SelectedIndex = _selectedContentIndex;
            return bResult;
        }

        /// <summary> 名前を変更するとき（スケジュール側から） </summary>
        public void SetListNameChange(bool bSetting)
        {
            // The flag stays set after this call. The click handler is invoked directly and does
            // not use its sender or event arguments, so passing null is fine.
            _contentListNameChangeSettingFlag = bSetting;
            _btnTelopNameChange_Click(null, null);
        }

        /// <summary>リストのインデックス</summary>
        /// <returns>リストのインデックス</returns>
        public int GetSelectListIndex()
        {
            // Returns the position of the combo text among the distinct display names of the
            // stored entries, in store order, or -1 if it is not there. Stored entries 0 (unnamed)
            // and 4 (named Hall) give Telop_01 and Hall, so Hall returns 1. The result is a
            // position in that list, not a ContentNo.
            int retIndex = -1;
            string selectName = _cbxTelopList.Text;
            TelopList telopList = new TelopList();
            // Without a data-control object the list stays empty, and -1 is returned.
            if (_BRIRORENDataControl != null)
            {
                telopList = _BRIRORENDataControl.FPTelopInfo.GetContentsListInfo();
            }
            List<string> listNames = new List<string>();
            foreach (TelopInfo tlInfo in telopList)
            {
                // Same naming rule as the combo: the changed name when it is set, otherwise the
                // default name built from ContentNo.
                string listName = string.Format("Telop_{0}", (tlInfo.ContentNo + 1).ToString("D2"));
                if ((tlInfo.ContentListChangedName != null) && (tlInfo.ContentListChangedName != string.Empty))
                {
                    listName = tlInfo.ContentListChangedName;
                }
                // A duplicate name keeps only its first position.
                bool bFind = false;
                for (int i = 0; i < listNames.Count; i++)
                {
                    if (listName == listNames[i])
                    {
                        bFind = true;
                    }
                }
                if (!bFind)
                {
                    listNames.Add(listName);
                }
            }
            for (int j = 0; j < listNames.Count; j++)
            {
                if (selectName == listNames[j])
                {
                    retIndex = j;
                    break;
                }
            }
            return retIndex;
        }
        #endregion

        #region イベント

        /// <summary> コンストラクタ </summary>
        public TelopDistributionView()
        {
            // The controls must exist before setLocalizeString assigns their captions.
            InitializeComponent();
            setLocalizeString();

            // Every new instance reassigns both static fields.
            _BRIRORENDataControl = ClsBRIRORENDataControl.GetInstance();
            _BRIRORENThread = ClsBRIRORENThread.GetInstance();

            // The timer is created stopped. It starts only in Load, after the preview labels are
            // in place.
            _scrollTimer = new System.Threading.Timer(ScrollThreadingTimerCallback);
        }

        /// <summary> 言語設定 </summary>
        private void setLocalizeString()
        {
            // Replaces the placeholder captions from InitializeComponent with the strings
            // ClsZendaRa.GetString returns for each key. Both color buttons share one key.
            _lblTelopList.Text = ClsZendaRa.GetString("TelopDistributionView.Label_TelopTitle");
            _btnTelopNameChange.Text = ClsZendaRa.GetString("TelopDistributionView.Button_TelopNameChange");
            _btnTelopClear.Text = ClsZendaRa.GetString("TelopDistributionView.Button_TelopClear");

            _pnlTelopDistribution.Text = ClsZendaRa.GetString("TelopDistributionView.Label_TelopInfo");
            _lblCharactor.Text = ClsZendaRa.GetString("TelopDistributionView.Label_Charactor");
            _lblCharFont.Text = ClsZendaRa.GetString("TelopDistributionView.Label_Font");
            _lblCharSize.Text = ClsZendaRa.GetString("TelopDistributionView.Label_FontSize");
            _btnCharLarge.Text = ClsZendaRa.GetString("TelopDistributionView.Button_Large");
            _btnCharSmall.Text = ClsZendaRa.GetString("TelopDistributionView.Button_Small");

            _lblCharColor.Text = ClsZendaRa.GetString("TelopDistributionView.Label_FontColor");
            _btnCharColor.Text = ClsZendaRa.GetString("TelopDistributionView.Button_Color");

            _lblScroll.Text = ClsZendaRa.GetString("TelopDistributionView.Label_Scroll");
            _lblScrollDisplay.Text = ClsZendaRa.GetString("TelopDistributionView.Label_ScrollDisplay");
            _btnScrollDisplayOn.Text = ClsZendaRa.GetString("TelopDistributionView.Button_ScrollON");
            _btnScrollDisplayOff.Text = ClsZendaRa.GetString("TelopDistributionView.Button_ScrollOFF");
            _lblScrollPosition.Text = ClsZendaRa.GetString("TelopDistributionView.Label_ScrollPosition");
            _btnScrollPosLeft.Text = ClsZendaRa.GetString("TelopDistributionView.Button_Left");
            _btnScrollPosMiddle.Text = ClsZendaRa.GetString("TelopDistributionView.Button_Middle");
            _btnScrollPosRight.Text = ClsZendaRa.GetString("TelopDistributionView.Button_Right");
            _lblScrollSpeed.Text = ClsZendaRa.GetString("TelopDistributionView.Label_ScrollSpeed");
            _btnScrollSpeedLow.Text = ClsZendaRa.GetString("TelopDistributionView.Button_SpeedLow");
            _btnScrollSpeedMiddle.Text = ClsZendaRa.GetString("TelopDistributionView.Button_SpeedMiddle");
            _btnScrollSpeedFast.Text = ClsZendaRa.GetString("TelopDistributionView.Button_SpeedFast");
            _lblScrollRepeatCount.Text = ClsZendaRa.GetString("TelopDistributionView.Label_ScrollRepeatCount");
            _lblScrollWitTime.Text = ClsZendaRa.GetString("TelopDistributionView.Label_ScrollWaitTime");
            _lblScrollWaitTimeUnit.Text = ClsZendaRa.GetString("TelopDistributionView.Label_ScrollTimeUnit");

            _lblBackGround.Text = ClsZendaRa.GetString("TelopDistributionView.Label_BackGround");
            _lblBackPosition.Text = ClsZendaRa.GetString("TelopDistributionView.Label_BackPosition");
            _btnBackPosDown.Text = ClsZendaRa.GetString("TelopDistributionView.Button_BackPosDown");
            _btnBackPosUp.Text = ClsZendaRa.GetString("TelopDistributionView.Button_BackPosUp");
            _lblBackAlphaBlend.Text = ClsZendaRa.GetString("TelopDistributionView.Label_BackBlend");

            _lblBackColor.Text = ClsZendaRa.GetString("TelopDistributionView.Label_BackColor");
            _btnBackColor.Text = ClsZendaRa.GetString("TelopDistributionView.Button_Color");

            _lblInputText.Text = ClsZendaRa.GetString("TelopDistributionView.Label_InputText");

            _lblTelopLayoutImage.Text = ClsZendaRa.GetString("TelopDistributionView.Label_LayoutImage");

            _lblInputTextWarning.Text = ClsZendaRa.GetString("TelopDistributionView.Label_InputTextWarning");
        }

        /// <summary> 初期表示情報の設定 </summary>
        private void SetInitialSettings(TelopInfo info)
        {
            // A null argument leaves the current slot unchanged.
            if (info == null) return;
            else _telopInfo = info;
        }

        /// <summary> 画面表示 </summary>
        private void TelopDistributionView_Load(object sender, EventArgs e)
        {
            // The store snapshot is taken first, so the combo names and the slot data can rely on
            // it.
            InitialSetting();

            // オーナードロウする
            _lblTelopImageDown.Controls.Add(_lblTelopTextDown);
            // Each text label becomes a child of its band label, placed at the band's left edge.
            // Changing its Left then slides the text inside the band, and the band clips it.
            _lblTelopTextDown.Top = 0;
            _lblTelopTextDown.Left = 0;
            _lblTelopImageUpper.Controls.Add(_lblTelopTextUpper);
            _lblTelopTextUpper.Top = 1;
            _lblTelopTextUpper.Left = 0;
            _lblTelopImageDown2.Controls.Add(_lblTelopTextDown2);
            _lblTelopTextDown2.Top = 0;
            _lblTelopTextDown2.Left = 0;
            _lblTelopImageUpper2.Controls.Add(_lblTelopTextUpper2);
            _lblTelopTextUpper2.Top = 1;
            _lblTelopTextUpper2.Left = 0;

            // The bands move into the picture boxes, and their panel coordinates become
            // box-relative by subtracting the box position. The lower wide band at (855, 225), in
            // a box at (855, 120), ends at (0, 105). The upper wide band ends at (0, 0).
            _pbxTelopImageW.Controls.Add(_lblTelopImageDown);
            _pbxTelopImageW.Controls.Add(_lblTelopImageUpper);
            _lblTelopImageDown.Top = _lblTelopImageDown.Top - _pbxTelopImageW.Top;
            _lblTelopImageDown.Left = _lblTelopImageDown.Left - _pbxTelopImageW.Left;
            _lblTelopImageUpper.Top = _lblTelopImageUpper.Top - _pbxTelopImageW.Top;
            _lblTelopImageUpper.Left = _lblTelopImageUpper.Left - _pbxTelopImageW.Left;
            // The tall pair moves the same way. The lower band at (1089, 260), in a box at (1089,
            // 80), ends at (0, 180).
            _pbxTelopImageH.Controls.Add(_lblTelopImageDown2);
            _pbxTelopImageH.Controls.Add(_lblTelopImageUpper2);
            _lblTelopImageDown2.Top = _lblTelopImageDown2.Top - _pbxTelopImageH.Top;
            _lblTelopImageDown2.Left = _lblTelopImageDown2.Left - _pbxTelopImageH.Left;
            _lblTelopImageUpper2.Top = _lblTelopImageUpper2.Top - _pbxTelopImageH.Top;
            _lblTelopImageUpper2.Left = _lblTelopImageUpper2.Left - _pbxTelopImageH.Left;

            // The settings are applied only after reparenting, because setScrollDisplay positions
            // the text from the band widths.
            setDefaultSettings(_telopInfo.TelopDistributionInfo);

            // スクロール処理用Timer
            _scrollTimer.Change(0, SCROLL_TIMER_FST);
        }

        /// <summary> 初期設定 </summary>
        private void InitialSetting()
        {
            // Copies every stored entry into the snapshot. If reading fails, the snapshot is left
            // empty, and every slot later shows its default name.
            try
            {
                TelopList telopList = new TelopList();
                _fpTelopManagementList.Clear();
                telopList = _BRIRORENDataControl.FPTelopInfo.GetContentsListInfo();
                foreach (TelopInfo info in telopList)
                {
                    _fpTelopManagementList.Add(info);
                }
            }
            catch
            {
                _fpTelopManagementList.Clear();
            }
        }

        /// <summary> 文字サイズ（大）ボタン押下 </summary>
        private void _btnCharLarge_Click(object sender, EventArgs e)
        {
            // Large text uses 12 points in the preview. Clearing the pass counters restarts a
            // preview that had finished its repeats.
            _telopInfo.TelopDistributionInfo.CharSize_Large = true;
            setCharLargeSize(_telopInfo.TelopDistributionInfo.CharSize_Large);

            // 完了中のスクロール処理を破棄する
            _scroll1RepeatNum = 0;
            _scroll2RepeatNum = 0;

            // クリアボタンをアクティブにする
            _btnTelopClear.Enabled = true;
            // Any edit makes the clear button usable again. A black background with white text
            // marks it active, and the clear handler greys it out.
            _btnTelopClear.BackColor = Color.Black;
            _btnTelopClear.ForeColor = Color.White;
        }

        /// <summary> 文字サイズ（小）ボタン押下 </summary>
        private void _btnCharSmall_Click(object sender, EventArgs e)
        {
            // Small text uses 9 points. This handler also drops the clear flag, so a later
            // registration stores the slot instead of deleting it.
            _telopInfo.TelopDistributionInfo.CharSize_Large = false;
            setCharLargeSize(_telopInfo.TelopDistributionInfo.CharSize_Large);

            // 完了中のスクロール処理を破棄する
            _scroll1RepeatNum = 0;
            _scroll2RepeatNum = 0;

            // クリアボタンをアクティブにする
            _btnTelopClear.Enabled = true;
            _btnTelopClear.BackColor = Color.Black;
            _btnTelopClear.ForeColor = Color.White;
            _contentListNameClearFlag = false;
        }

        /// <summary> 文字色設定ボタン押下 </summary>
        private void _btnCharColor_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current swatch color and the shared palette. Cancel changes
            // no setting, but the palette is still stored and the clear button is still enabled.
            using (var colorSetting = new ColorDialog())
            {
                colorSetting.CustomColors = _customColors;
                colorSetting.Color = _pbxCharColor.BackColor;
                if (colorSetting.ShowDialog() == DialogResult.OK)
                {
                    // The chosen color goes to the swatch, to the stored settings and to the
                    // foreground of all four preview bands.
                    _pbxCharColor.BackColor = colorSetting.Color;
                    _telopInfo.TelopDistributionInfo.CharColor = colorSetting.Color;
                    _lblTelopImageDown.ForeColor = colorSetting.Color;
                    _lblTelopImageDown2.ForeColor = colorSetting.Color;
                    _lblTelopImageUpper.ForeColor = colorSetting.Color;
                    _lblTelopImageUpper2.ForeColor = colorSetting.Color;
                    // 完了中のスクロール処理を破棄する
                    _scroll1RepeatNum = 0;
                    _scroll2RepeatNum = 0;
                }
                // The palette is kept even when the dialog is cancelled.
                _customColors = colorSetting.CustomColors;
            }

            // クリアボタンをアクティブにする
            _btnTelopClear.Enabled = true;
            _btnTelopClear.BackColor = Color.Black;
            _btnTelopClear.ForeColor = Color.White;
            _contentListNameClearFlag = false;
        }

        /// <summary> スクロールボタン(ON)押下 </summary>
        private void _btnScrollDisplayOn_Click(object sender, EventArgs e)
        {
            // Turning scrolling on also reapplies the background transparency, because the scroll
            // mode decides whether the band or only the text label carries the color.
            _telopInfo.TelopDistributionInfo.ScrollDisplay = true;
            setScrollDisplay(_telopInfo.TelopDistributionInfo.ScrollDisplay, _telopInfo.TelopDistributionInfo.ScrollPosition, _telopInfo.TelopDistributionInfo.ScrollSpeed);
            setBackGroundColorControlTransmit(_telopInfo.TelopDistributionInfo.ScrollDisplay, _telopInfo.TelopDistributionInfo.BackGroundTransmit, _telopInfo.TelopDistributionInfo.BackGroundColor);
            // クリアボタンをアクティブにする
            _btnTelopClear.Enabled = true;
            _btnTelopClear.BackColor = Color.Black;
            _btnTelopClear.ForeColor = Color.White;
            _contentListNameClearFlag = false;
        }

        /// <summary> スクロールボタン(OFF)押下 </summary>
        private void _btnScrollDisplayOff_Click(object sender, EventArgs e)
        {
            // Turning scrolling off lays the text out statically at the chosen position and moves
            // the background color behind the text label only.
            _telopInfo.TelopDistributionInfo.ScrollDisplay = false;
            setScrollDisplay(_telopInfo.TelopDistributionInfo.ScrollDisplay, _telopInfo.TelopDistributionInfo.ScrollPosition, _telopInfo.TelopDistributionInfo.ScrollSpeed);
            setBackGroundColorControlTransmit(_telopInfo.TelopDistributionInfo.ScrollDisplay, _telopInfo.TelopDistributionInfo.BackGroundTransmit, _telopInfo.TelopDistributionInfo.BackGroundColor);
            // クリアボタンをアクティブにする
            _btnTelopClear.Enabled = true;
            _btnTelopClear.BackColor = Color.Black;
            _btnTelopClear.ForeColor = Color.White;
            _contentListNameClearFlag = false;
        }

        /// <summary> スクロールボタン（左）ボタン押下 </summary>
        private void _btnScrollPosLeft_Click(object sender, EventArgs e)
        {
            // The position buttons are disabled while scrolling, so this changes only the static
            // layout. setScrollDisplay redraws it and highlights the chosen button.
            _telopInfo.TelopDistributionInfo.ScrollPosition = TelopScrollPosition.Left;
            setScrollDisplay(_telopInfo.TelopDistributionInfo.ScrollDisplay, _telopInfo.TelopDistributionInfo.ScrollPosition, _telopInfo.TelopDistributionInfo.ScrollSpeed);
            // クリアボタンをアクティブにする
            _btnTelopClear.Enabled = true;
            _btnTelopClear.BackColor = Color.Black;
            _btnTelopClear.ForeColor = Color.White;
            _contentListNameClearFlag = false;
        }

        /// <summary> スクロールボタン（中）ボタン押下 </summary>
        private void _btnScrollPosMiddle_Click(object sender, EventArgs e)
        {
            _telopInfo.TelopDistributionInfo.ScrollPosition = TelopScrollPosition.Middle;
            setScrollDisplay(_telopInfo.TelopDistributionInfo.ScrollDisplay, _telopInfo.TelopDistributionInfo.ScrollPosition, _telopInfo.TelopDistributionInfo.ScrollSpeed);
            // クリアボタンをアクティブにする
            _btnTelopClear.Enabled = true;
            _btnTelopClear.BackColor = Color.Black;
            _btnTelopClear.ForeColor = Color.White;
            _contentListNameClearFlag = false;
        }

        /// <summary> スクロールボタン（右）ボタン押下 </summary>
        private void _btnScrollPosRight_Click(object sender, EventArgs e)
        {
            _telopInfo.TelopDistributionInfo.ScrollPosition = TelopScrollPosition.Right;
            setScrollDisplay(_telopInfo.TelopDistributionInfo.ScrollDisplay, _telopInfo.TelopDistributionInfo.ScrollPosition, _telopInfo.TelopDistributionInfo.ScrollSpeed);
            // クリアボタンをアクティブにする
            _btnTelopClear.Enabled = true;
            _btnTelopClear.BackColor = Color.Black;
            _btnTelopClear.ForeColor = Color.White;
            _contentListNameClearFlag = false;
        }

        /// <summary> スクロールボタン（低速）ボタン押下 </summary>
        private void _btnScrollSpeedLow_Click(object sender, EventArgs e)
        {
            // The speed sets how many timer ticks pass per step: Low steps on every third tick,
            // Normal on every second, and Fast on every tick.
            _telopInfo.TelopDistributionInfo.ScrollSpeed = TelopScrollSpeed.Low;
            setScrollDisplay(_telopInfo.TelopDistributionInfo.ScrollDisplay, _telopInfo.TelopDistributionInfo.ScrollPosition, _telopInfo.TelopDistributionInfo.ScrollSpeed);
            // 完了中のスクロール処理を破棄する
            _scroll1RepeatNum = 0;
            _scroll2RepeatNum = 0;
            // クリアボタンをアクティブにする
            _btnTelopClear.Enabled = true;
            _btnTelopClear.BackColor = Color.Black;
            _btnTelopClear.ForeColor = Color.White;
            _contentListNameClearFlag = false;
        }

        /// <summary> スクロールボタン（中速）ボタン押下 </summary>
        private void _btnScrollSpeedMiddle_Click(object sender, EventArgs e)
        {
            _telopInfo.TelopDistributionInfo.ScrollSpeed = TelopScrollSpeed.Normal;
            setScrollDisplay(_telopInfo.TelopDistributionInfo.ScrollDisplay, _telopInfo.TelopDistributionInfo.ScrollPosition, _telopInfo.TelopDistributionInfo.ScrollSpeed);
            // 完了中のスクロール処理を破棄する
            _scroll1RepeatNum = 0;
            _scroll2RepeatNum = 0;
            // クリアボタンをアクティブにする
            _btnTelopClear.Enabled = true;
            _btnTelopClear.BackColor = Color.Black;
            _btnTelopClear.ForeColor = Color.White;
            _contentListNameClearFlag = false;
        }

        /// <summary> スクロールボタン（高速）ボタン押下 </summary>
        private void _btnScrollSpeedFast_Click(object sender, EventArgs e)
        {
            _telopInfo.TelopDistributionInfo.ScrollSpeed = TelopScrollSpeed.Fast;
            setScrollDisplay(_telopInfo.TelopDistributionInfo.ScrollDisplay, _telopInfo.TelopDistributionInfo.ScrollPosition, _telopInfo.TelopDistributionInfo.ScrollSpeed);
            // 完了中のスクロール処理を破棄する
            _scroll1RepeatNum = 0;
            _scroll2RepeatNum = 0;
            // クリアボタンをアクティブにする
            _btnTelopClear.Enabled = true;
            _btnTelopClear.BackColor = Color.Black;
            _btnTelopClear.ForeColor = Color.White;
            _contentListNameClearFlag = false;
        }

        /// <summary> 背景位置ボタン（下）ボタン押下 </summary>
        private void _btnBackPosDown_Click(object sender, EventArgs e)
        {
            // The lower bands and their text are shown and the upper ones hidden. Text-label
            // visibility is set here because setBackGroundDownPosition changes only the bands.
            _lblTelopImageDown.Visible = true;
            _lblTelopImageDown2.Visible = true;
            _lblTelopImageUpper.Visible = false;
            _lblTelopImageUpper2.Visible = false;
            _lblTelopTextDown.Visible = true;
            _lblTelopTextDown2.Visible = true;
            _lblTelopTextUpper.Visible = false;
            _lblTelopTextUpper2.Visible = false;
            _telopInfo.TelopDistributionInfo.BackGroundPosition_Under = true;
            setBackGroundDownPosition(_telopInfo.TelopDistributionInfo.BackGroundPosition_Under);
            // 完了中のスクロール処理を破棄する
            _scroll1RepeatNum = 0;
            _scroll2RepeatNum = 0;
            // クリアボタンをアクティブにする
            _btnTelopClear.Enabled = true;
            _btnTelopClear.BackColor = Color.Black;
            _btnTelopClear.ForeColor = Color.White;
            _contentListNameClearFlag = false;
        }

        /// <summary> 背景位置ボタン（上）ボタン押下 </summary>
        private void _btnBackPosUp_Click(object sender, EventArgs e)
        {
            // Mirror of the lower-position handler: the upper bands and their text are shown.
            _lblTelopImageDown.Visible = false;
            _lblTelopImageDown2.Visible = false;
            _lblTelopImageUpper.Visible = true;
            _lblTelopImageUpper2.Visible = true;
            _lblTelopTextDown.Visible = false;
            _lblTelopTextDown2.Visible = false;
            _lblTelopTextUpper.Visible = true;
            _lblTelopTextUpper2.Visible = true;
            _telopInfo.TelopDistributionInfo.BackGroundPosition_Under = false;
            setBackGroundDownPosition(_telopInfo.TelopDistributionInfo.BackGroundPosition_Under);
            // 完了中のスクロール処理を破棄する
            _scroll1RepeatNum = 0;
            _scroll2RepeatNum = 0;
            // クリアボタンをアクティブにする
            _btnTelopClear.Enabled = true;
            _btnTelopClear.BackColor = Color.Black;
            _btnTelopClear.ForeColor = Color.White;
            _contentListNameClearFlag = false;
        }

        /// <summary> 背景透明ボタン（−）ボタン押下 </summary>
        private void _btnBackAlphaMinus_Click(object sender, EventArgs e)
        {
            // Lowers the transparency by one percent, clamped at 0. setBackGroundTransmit then
            // redraws the preview, fills in the percentage box and disables the minus button at 0.
            TelopDistributionInfo info = _telopInfo.TelopDistributionInfo;
            info.BackGroundTransmit -= 1;
            if (_telopInfo.TelopDistributionInfo.BackGroundTransmit < 0)
            {
                _telopInfo.TelopDistributionInfo.BackGroundTransmit = 0;
            }

            setBackGroundTransmit(_telopInfo.TelopDistributionInfo.BackGroundTransmit, _telopInfo.TelopDistributionInfo.BackGroundColor);
            // 完了中のスクロール処理を破棄する
            _scroll1RepeatNum = 0;
            _scroll2RepeatNum = 0;
            // クリアボタンをアクティブにする
            _btnTelopClear.Enabled = true;
            _btnTelopClear.BackColor = Color.Black;
            _btnTelopClear.ForeColor = Color.White;
            _contentListNameClearFlag = false;
        }

        /// <summary> 背景透明ボタン（＋）ボタン押下 </summary>
        private void _btnBackAlphaPlus_Click(object sender, EventArgs e)
        {
            // Raises the transparency by one percent, clamped at 100, where the plus button is
            // disabled.
            TelopDistributionInfo info = _telopInfo.TelopDistributionInfo;
            info.BackGroundTransmit += 1;
            if (_telopInfo.TelopDistributionInfo.BackGroundTransmit > 100)
            {
                _telopInfo.TelopDistributionInfo.BackGroundTransmit = 100;
            }

            setBackGroundTransmit(_telopInfo.TelopDistributionInfo.BackGroundTransmit, _telopInfo.TelopDistributionInfo.BackGroundColor);
            // 完了中のスクロール処理を破棄する
            _scroll1RepeatNum = 0;
            _scroll2RepeatNum = 0;
            // クリアボタンをアクティブにする
            _btnTelopClear.Enabled = true;
            _btnTelopClear.BackColor = Color.Black;
            _btnTelopClear.ForeColor = Color.White;
            _contentListNameClearFlag = false;
        }

        /// <summary> 背景色設定ボタン押下 </summary>
        private void _btnBackColor_Click(object sender, EventArgs e)
        {
            // Same flow as the character color, but for the background palette and swatch.
            using (var colorSetting = new ColorDialog())
            {
                colorSetting.CustomColors = _customBackColors;
                colorSetting.Color = _pbxBackColor.BackColor;
                if (colorSetting.ShowDialog() == DialogResult.OK)
                {
                    _pbxBackColor.BackColor = colorSetting.Color;
                    _telopInfo.TelopDistributionInfo.BackGroundColor = colorSetting.Color;
                    _lblTelopImageDown.BackColor = colorSetting.Color;
                    _lblTelopImageDown2.BackColor = colorSetting.Color;
                    _lblTelopImageUpper.BackColor = colorSetting.Color;
                    _lblTelopImageUpper2.BackColor = colorSetting.Color;
                    // 完了中のスクロール処理を破棄する
                    _scroll1RepeatNum = 0;
                    _scroll2RepeatNum = 0;
                }
                _customBackColors = colorSetting.CustomColors;
            }

            // The direct assignments above set an opaque color, so transparency is reapplied here
            // for the current scroll mode. This also runs after Cancel.
            setBackGroundColorControlTransmit(_telopInfo.TelopDistributionInfo.ScrollDisplay, _telopInfo.TelopDistributionInfo.BackGroundTransmit, _telopInfo.TelopDistributionInfo.BackGroundColor);

            // クリアボタンをアクティブにする
            _btnTelopClear.Enabled = true;
            _btnTelopClear.BackColor = Color.Black;
            _btnTelopClear.ForeColor = Color.White;
        }

        /// <summary> 表示文字Fontコンボボックス選択時 </summary>
        private void _cbxCharFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The font size follows the character size setting, 12 or 9 points, and all eight
            // preview labels get the chosen family.
            int fontSize = FONTSIZE_DEFAULT;
            if (!_telopInfo.TelopDistributionInfo.CharSize_Large)
            {
                fontSize = FONTSIZE_MIN;
            }

            // プレビュー表示を設定する
            _lblTelopImageDown.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), fontSize);
            _lblTelopImageDown2.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), fontSize);
            _lblTelopImageUpper.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), fontSize);
            _lblTelopImageUpper2.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), fontSize);
            _lblTelopTextDown.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), fontSize);
            _lblTelopTextUpper.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), fontSize);
            _lblTelopTextDown2.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), fontSize);
            _lblTelopTextUpper2.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), fontSize);

            // The chosen family name is stored in the slot settings.
            _telopInfo.TelopDistributionInfo.SelectedFont = _cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString();

            // 完了中のスクロール処理を破棄する
            _scroll1RepeatNum = 0;
            _scroll2RepeatNum = 0;
            // While the clear flag is set, a font selection does not re-enable the clear button.
            // setDefaultSettings reselects the font while the clear handler is resetting the slot.
            if (!_contentListNameClearFlag)
            {
                // クリアボタンをアクティブにする
                _btnTelopClear.Enabled = true;
                _btnTelopClear.BackColor = Color.Black;
                _btnTelopClear.ForeColor = Color.White;
            }
        }

        /// <summary> スクロール時の表示のリピート回数コンボボックス選択時 </summary>
        private void _cbxScrollRepeatCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the combo text to the stored repeat value: Infinite gives 999, empty gives 0,
            // and a number n gives n + 1. So item 0 gives 1 pass and item 2 gives 3.
            // setScrollDisplayRepeat applies the inverse when loading.
            string repeatNum = _cbxScrollRepeatCount.Text;
            if (repeatNum == "Infinite")
            {
                repeatNum = "999";
            }
            else if (repeatNum == string.Empty)
            {
                repeatNum = "0";
            }
            else
            {
                // int.Parse accepts every numeric item in the list, and the Infinite item is
                // handled before this point.
                repeatNum = (int.Parse(_cbxScrollRepeatCount.Text) + 1).ToString();
            }
            _telopInfo.TelopDistributionInfo.ScrollRepeatNum = int.Parse(repeatNum);

            // The bands are emptied and each text label is parked at its band's right edge. Both
            // previews then start a fresh pass at once.
            _lblTelopImageDown.Text = string.Empty;
            _lblTelopImageDown2.Text = string.Empty;
            _lblTelopImageUpper.Text = string.Empty;
            _lblTelopImageUpper2.Text = string.Empty;
            _lblTelopTextDown.Text = _txtInputText.Text;
            _lblTelopTextDown.Left = _lblTelopImageDown.Width;
            _lblTelopTextUpper.Text = _txtInputText.Text;
            _lblTelopTextUpper.Left = _lblTelopImageUpper.Width;
            _lblTelopTextDown2.Text = _txtInputText.Text;
            _lblTelopTextDown2.Left = _lblTelopImageDown2.Width;
            _lblTelopTextUpper2.Text = _txtInputText.Text;
            _lblTelopTextUpper2.Left = _lblTelopImageUpper2.Width;
            // 完了中のスクロール処理を破棄する
            _scroll1RepeatNum = 0;
            _scroll2RepeatNum = 0;
            _scroll1WaitCount = 0;
            _scroll2WaitCount = 0;
            // The waits start out satisfied, so the restarted pass moves on the next drawn tick.
            _scroll1WaitStart = true;
            _scroll2WaitStart = true;
            // クリアボタンをアクティブにする
            _btnTelopClear.Enabled = true;
            _btnTelopClear.BackColor = Color.Black;
            _btnTelopClear.ForeColor = Color.White;
            _contentListNameClearFlag = false;
        }

        /// <summary> スクロール時の表示のリピート間隔コンボボックス選択時 </summary>
        private void _cbxScrollRepeatWaitTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Wait time in whole seconds, from the fixed items 0, 1, 2, 5 and 10; empty text
            // counts as 0.
            string repeatWaitTime = _cbxScrollRepeatWaitTime.Text;

            if (repeatWaitTime == string.Empty)
            {
                repeatWaitTime = "0";
            }
            // The wait is stored in seconds and converted to ticks in TelopImageScroll.
            _telopInfo.TelopDistributionInfo.ScrollRepeatWaitTime = int.Parse(repeatWaitTime);

            _lblTelopImageDown.Text = string.Empty;
            _lblTelopImageDown2.Text = string.Empty;
            _lblTelopImageUpper.Text = string.Empty;
            _lblTelopImageUpper2.Text = string.Empty;
            _lblTelopTextDown.Text = _txtInputText.Text;
            _lblTelopTextDown.Left = _lblTelopImageDown.Width;
            _lblTelopTextUpper.Text = _txtInputText.Text;
            _lblTelopTextUpper.Left = _lblTelopImageUpper.Width;
            _lblTelopTextDown2.Text = _txtInputText.Text;
            _lblTelopTextDown2.Left = _lblTelopImageDown2.Width;
            _lblTelopTextUpper2.Text = _txtInputText.Text;
            _lblTelopTextUpper2.Left = _lblTelopImageUpper2.Width;
            // 完了中のスクロール処理を破棄する
            _scroll1RepeatNum = 0;
            _scroll2RepeatNum = 0;
            _scroll1WaitCount = 0;
            _scroll2WaitCount = 0;
            _scroll1WaitStart = true;
            _scroll2WaitStart = true;
            // クリアボタンをアクティブにする
            _btnTelopClear.Enabled = true;
            _btnTelopClear.BackColor = Color.Black;
            _btnTelopClear.ForeColor = Color.White;
            _contentListNameClearFlag = false;
        }

        /// <summary> 背景不透明度テキスト入力完了 </summary>
        private void _txtBackAlphaValue_TextChanged(object sender, EventArgs e)
        {
            // 入力チェック
            if (!NumericCheck(_txtBackAlphaValue.Text))
            {
                // Text that is not all digits, including text with a minus sign, is replaced by
                // the stored percentage. Empty text is left alone, so the box can be cleared while
                // typing.
                _txtBackAlphaValue.Text = _telopInfo.TelopDistributionInfo.BackGroundTransmit.ToString();
                return;
            }
            if (_txtBackAlphaValue.Text == string.Empty)
            {
                return;
            }
            // Values over 100, such as 150, are also rejected; with MaxLength 3 the largest
            // possible entry is 999. An entry such as 07 is stored as 7.
            if (int.Parse(_txtBackAlphaValue.Text) > 100)
            {
                _txtBackAlphaValue.Text = _telopInfo.TelopDistributionInfo.BackGroundTransmit.ToString();
                return;
            }

            _telopInfo.TelopDistributionInfo.BackGroundTransmit = int.Parse(_txtBackAlphaValue.Text);

            // An accepted value redraws the preview and restarts both previews.
            setBackGroundTransmit(_telopInfo.TelopDistributionInfo.BackGroundTransmit, _telopInfo.TelopDistributionInfo.BackGroundColor);
            // 完了中のスクロール処理を破棄する
            _scroll1RepeatNum = 0;
            _scroll2RepeatNum = 0;
            if (!_contentListNameClearFlag)
            {
                // クリアボタンをアクティブにする
                _btnTelopClear.Enabled = true;
                _btnTelopClear.BackColor = Color.Black;
                _btnTelopClear.ForeColor = Color.White;
            }
        }

        /// <summary> 表示する文字を入力 </summary>
        private void _txtInputText_TextChanged(object sender, EventArgs e)
        {
            // The stored text is a single line: line breaks are removed, and text longer than 512
            // characters is cut to its first 512.
            string inputVal = string.Empty;
            try
            {
                // 入力文字数の制限
                string inputText = _txtInputText.Text;
                // Environment.NewLine is removed first, then any remaining CR or LF characters.
                inputText = inputText.Replace(Environment.NewLine, "").Replace("\r", "").Replace("\n", "");
                inputVal = inputText;
                byte[] inputTextByte = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(inputText);
                int maxTextCount = 512;
                if (inputText.Length != inputTextByte.Length)
                {
                    maxTextCount = 512;
                }
                // bFlag marks text at or over the limit, where the caret needs to be restored.
                bool bFlag = false;
                if (inputText.Length >= maxTextCount)
                {
                    bFlag = true;
                }

                #region キャレットの位置を調整
                // キャレットの位置
                _iCurrentSellection = _txtInputText.SelectionStart;

                // 最大文字数を超えて入力してしまった場合、
                if (inputText.Length > maxTextCount)
                {
                    // When typing pushes the text past the limit, the caret position is saved
                    // before the text is rewritten.
                    inputVal = inputText.Substring(0, maxTextCount);

                    // ひとつ前のカーソル位置を保存する
                    _iPreviewSellection = _iCurrentSellection;
                }

                if (bFlag)
                {
                    // Rewriting Text raises this handler again with text exactly at the limit.
                    // That nested call reads a different caret position and restores the saved
                    // one, so the caret does not jump after truncation.
                    if (_iCurrentSellection != _iPreviewSellection)
                    {
                        _iCurrentSellection = _iPreviewSellection;
                        _iPreviewSellection = _iCurrentSellection;
                    }
                }

                // キャレットの位置設定
                _txtInputText.SelectionStart = _iCurrentSellection;
                // キャレットの位置
                _txtInputText.ScrollToCaret();
                #endregion

                // The cleaned text is what gets stored. Whenever it differs from the box, the box
                // is rewritten. That raises this handler once more, and the nested call finds
                // nothing left to change.
                _telopInfo.TelopDistributionInfo.InputText = inputVal;
                if (inputVal != _txtInputText.Text)
                {
                    _txtInputText.Text = inputVal;
                }

                // Static mode recomputes the whole layout. Scroll mode parks the text at the right
                // edge and restarts both previews.
                if (!_telopInfo.TelopDistributionInfo.ScrollDisplay)
                {
                    setScrollDisplay(_telopInfo.TelopDistributionInfo.ScrollDisplay, _telopInfo.TelopDistributionInfo.ScrollPosition, _telopInfo.TelopDistributionInfo.ScrollSpeed);
                }
                else
                {
                    _lblTelopImageDown.Text = string.Empty;
                    _lblTelopImageDown2.Text = string.Empty;
                    _lblTelopImageUpper.Text = string.Empty;
                    _lblTelopImageUpper2.Text = string.Empty;
                    _lblTelopTextDown.Text = _txtInputText.Text;
                    _lblTelopTextDown.Left = _lblTelopImageDown.Width;
                    _lblTelopTextUpper.Text = _txtInputText.Text;
                    _lblTelopTextUpper.Left = _lblTelopImageUpper.Width;
                    _lblTelopTextDown2.Text = _txtInputText.Text;
                    _lblTelopTextDown2.Left = _lblTelopImageDown2.Width;
                    _lblTelopTextUpper2.Text = _txtInputText.Text;
                    _lblTelopTextUpper2.Left = _lblTelopImageUpper2.Width;

                    // 表示文字数を算出する
                    int fontSize = FONTSIZE_DEFAULT;
                    if (!_telopInfo.TelopDistributionInfo.CharSize_Large)
                    {
                        fontSize = FONTSIZE_MIN;
                    }
                    if (_txtInputText.Text != string.Empty)
                    {
                        SizeF sizef;
                        using (Font font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), fontSize))
                        {
                            // A temporary Graphics of this control provides the measurement and is
                            // disposed right away.
                            Graphics g = this.CreateGraphics();
                            sizef = g.MeasureString(_txtInputText.Text, font);
                            g.Dispose();
                        }
                        // The number of characters that fit is estimated in proportion to the
                        // measured width. 40 characters measuring 400 pixels fit 20 in the
                        // 200-pixel wide band and 12 in the 125-pixel tall band.
                        this._scroll1TextMaxLength = (int)(_txtInputText.Text.Length * _lblTelopImageDown.Width / sizef.Width);
                        this._scroll2TextMaxLength = (int)(_txtInputText.Text.Length * _lblTelopImageDown2.Width / sizef.Width);
                    }
                    else
                    {
                        this._scroll1TextMaxLength = SCROLL1_COUNT_MAX;
                        this._scroll2TextMaxLength = SCROLL2_COUNT_MAX;
                    }

                    // 完了中のスクロール処理を破棄する
                    _scroll1RepeatNum = 0;
                    _scroll2RepeatNum = 0;
                }

                // The warning is shown whenever the box is empty. Non-empty text also enables the
                // clear button and drops the clear flag.
                if (_txtInputText.Text != string.Empty)
                {
                    _lblInputTextWarning.Visible = false;
                    // クリアボタンをアクティブにする
                    _btnTelopClear.Enabled = true;
                    _btnTelopClear.BackColor = Color.Black;
                    _btnTelopClear.ForeColor = Color.White;
                    _contentListNameClearFlag = false;
                }
                else
                {
                    _lblInputTextWarning.Visible = true;
                }
            }
            catch { }

        }

        /// <summary> テキストボックスへ入力した Enter は処理しない </summary>
        private void _txtInputText_KeyDown(object sender, KeyEventArgs e)
        {
            // テキストボックスへ入力した Enter は処理しない
            if (e.KeyCode == Keys.Return)
            {
                // SuppressKeyPress keeps Enter from reaching the multiline box, so no line break
                // is typed.
                e.SuppressKeyPress = true;
                return;
            }
        }

        /// <summary> リストの名称変更 </summary>
        private void _btnTelopNameChange_Click(object sender, EventArgs e)
        {
            // ユーザーが入力したリスト名が他と重複しているかチェックする
            bool existNameFlag = false;
            // Runs from the button or from SetListNameChange. A typed name is first checked
            // against the current display names of all ten slots. The name is then recorded in the
            // pending-name list, and the combo items are rebuilt with the selected slot showing
            // it.
            string selectName = _cbxTelopList.Text;

            // Only a typed rename is checked. For each slot, the default name is replaced by the
            // snapshot's changed name, and a match on any slot, the edited one included, counts as
            // a duplicate. If slot 4 is stored as Hall, typing Hall for slot 1 is refused.
            if (_contentListNameChangeFlag)
            {
                // Programと重複していないかチェック
                for (int contentNo = 0; contentNo < 10; contentNo++)
                {
                    // デフォルトの名前を取得する
                    string tmpListName = string.Format("Telop_{0}", (contentNo + 1).ToString("D2"));
                    foreach (TelopInfo info in _fpTelopManagementList)
                    {
                        string listName = string.Format("Telop_{0}", (info.ContentNo + 1).ToString("D2"));
                        if (tmpListName == listName)
                        {
                            if ((info.ContentListChangedName != null) && (info.ContentListChangedName != string.Empty))
                            {
                                tmpListName = info.ContentListChangedName;
                                break;
                            }
                        }
                    }

                    if (selectName == tmpListName)
                    {
                        existNameFlag = true;
                        break;
                    }
                }

                // After a clear, the name is recorded only when nothing is pending, and the combo
                // is left as it is.
                if (_contentListNameClearFlag)
                {
                    if (_fpTelopListName.Count == 0)
                    {
                        // The name is kept in _contentsListChangedName and on _telopInfo, and
                        // _telopInfo is added as the pending-name entry.
                        string selectListName = _cbxTelopList.Text;
                        _contentsListChangedName = selectListName;
                        _telopInfo.ContentNo = _selectedContentIndex;
                        _telopInfo.ContentListBaseName = string.Format("Telop_{0}", (_selectedContentIndex + 1).ToString("D2"));
                        _telopInfo.ContentListChangedName = selectListName;
                        _fpTelopListName.Add(_telopInfo);
                    }
                    return;
                }
                // On a duplicate, the combo is rebuilt from the snapshot. The edited slot gets
                // back its stored name, or empty text when it has none, before the slot is
                // reselected.
                if (existNameFlag)
                {
                    IxritecMessageBox.Show(
                            ClsZendaRa.GetString("TelopDistributionView.SameListNameExist"),
                            ClsZendaRa.GetString("Msg.Title"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    // The rename button stays enabled so the user can try another name.
                    _btnTelopNameChange.Enabled = true;
                    _btnTelopNameChange.BackColor = Color.Black;
                    _btnTelopNameChange.ForeColor = Color.White;

                    _cbxTelopList.Items.Clear();
                    string orgName = string.Empty;
                    for (int contentNo = 0; contentNo < 10; contentNo++)
                    {
                        // デフォルトの名前を取得する
                        string tmpListName = string.Format("Telop_{0}", (contentNo + 1).ToString("D2"));
                        // orgName picks up the stored changed name of the edited slot while the
                        // items are built.
                        string listName2 = string.Format("Telop_{0}", (_selectedContentIndex + 1).ToString("D2"));
                        foreach (TelopInfo info in _fpTelopManagementList)
                        {
                            string chkLName = string.Format("Telop_{0}", (info.ContentNo + 1).ToString("D2"));
                            if (chkLName == listName2)
                            {
                                if ((info.ContentListChangedName != null) && (info.ContentListChangedName != string.Empty))
                                {
                                    orgName = info.ContentListChangedName;
                                }
                            }
                            if (tmpListName == chkLName)
                            {
                                if ((info.ContentListChangedName != null) && (info.ContentListChangedName != string.Empty))
                                {
                                    tmpListName = info.ContentListChangedName;
                                    break;
                                }
                            }
                        }
                        _cbxTelopList.Items.Add(tmpListName);
                    }
                    // Text is set before SelectedIndex, and selecting the slot then shows its
                    // rebuilt item.
                    _cbxTelopList.Text = orgName;
                    _cbxTelopList.SelectedIndex = _selectedContentIndex;
                    return;
                }
                else
                {
                    // クリアボタンをアクティブにする
                    _btnTelopClear.Enabled = true;
                    _btnTelopClear.BackColor = Color.Black;
                    _btnTelopClear.ForeColor = Color.White;
                }
            }

            // The combo text becomes the changed name of every pending entry, either when the
            // caller asked for it or when the user typed a rename.
            if (_contentListNameChangeSettingFlag)
            {
                foreach (TelopInfo info in _fpCurrentTelopList)
                {
                    info.ContentListChangedName = _cbxTelopList.Text;
                }
            }
            else if (_contentListNameChangeFlag)
            {
                foreach (TelopInfo info in _fpCurrentTelopList)
                {
                    info.ContentListChangedName = _cbxTelopList.Text;
                }
            }
            // First recorded name: _telopInfo itself becomes the pending-name entry. The rebuilt
            // combo shows the new name for the selected slot and the snapshot names for the
            // others.
            if (_fpTelopListName.Count == 0)
            {
                string selectListName = _cbxTelopList.Text;
                _contentsListChangedName = selectListName;
                _telopInfo.ContentNo = _selectedContentIndex;
                _telopInfo.ContentListBaseName = string.Format("Telop_{0}", (_selectedContentIndex + 1).ToString("D2"));
                _telopInfo.ContentListChangedName = selectListName;
                // The pending-name list holds the _telopInfo object itself, so later changes to
                // that object also show in this entry.
                _fpTelopListName.Add(_telopInfo);

                _cbxTelopList.Items.Clear();
                for (int contentNo = 0; contentNo < 10; contentNo++)
                {
                    // デフォルトの名前を取得する
                    string tmpListName = string.Format("Telop_{0}", (contentNo + 1).ToString("D2"));
                    if (contentNo == _selectedContentIndex)
                    {
                        tmpListName = _contentsListChangedName;
                    }
                    else
                    {
                        foreach (TelopInfo info in _fpTelopManagementList)
                        {
                            string listName = string.Format("Telop_{0}", (info.ContentNo + 1).ToString("D2"));
                            if (tmpListName == listName)
                            {
                                if ((info.ContentListChangedName != null) && (info.ContentListChangedName != string.Empty))
                                {
                                    tmpListName = info.ContentListChangedName;
                                    break;
                                }
                            }
                        }
                    }
                    _cbxTelopList.Items.Add(tmpListName);
                }
                _cbxTelopList.SelectedIndex = _selectedContentIndex;
                return;
            }

            // Later renames update the pending entry with the same base name, such as Telop_03, or
            // add _telopInfo when no entry matches.
            string selectListName2 = _cbxTelopList.Text;
            _telopInfo.ContentNo = _selectedContentIndex;
            _telopInfo.ContentListBaseName = string.Format("Telop_{0}", (_selectedContentIndex + 1).ToString("D2"));
            _telopInfo.ContentListChangedName = selectListName2;

            bool flag = false;
            string baseListName = string.Format("Telop_{0}", (_selectedContentIndex + 1).ToString("D2"));
            for (int i = 0; i < _fpTelopListName.Count; i++)
            {
                if (_fpTelopListName[i].ContentListBaseName == baseListName)
                {
                    // An existing pending entry is renamed in place.
                    _fpTelopListName[i].ContentListChangedName = selectListName2;
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                _fpTelopListName.Add(_telopInfo);
            }

            // The selected slot shows the new name if a pending entry for its base name has one;
            // the other slots show their snapshot names.
            _cbxTelopList.Items.Clear();
            for (int contentNo = 0; contentNo < 10; contentNo++)
            {
                // デフォルトの名前を取得する
                string tmpListName = string.Format("Telop_{0}", (contentNo + 1).ToString("D2"));
                string selectName2 = string.Format("Telop_{0}", (_selectedContentIndex + 1).ToString("D2"));
                if (tmpListName == selectName2)
                {
                    for (int i = 0; i < _fpTelopListName.Count; i++)
                    {
                        if ((_fpTelopListName[i].ContentListBaseName == selectName2) &&
                             (_fpTelopListName[i].ContentListChangedName != string.Empty) && (_fpTelopListName[i].ContentListChangedName != null))
                        {
                            // The shown name is taken from _telopInfo, which carries the combo
                            // text assigned above.
                            tmpListName = _telopInfo.ContentListChangedName;
                            break;
                        }
                    }
                }
                else
                {
                    foreach (TelopInfo info in _fpTelopManagementList)
                    {
                        string listName2 = string.Format("Telop_{0}", (info.ContentNo + 1).ToString("D2"));
                        if (tmpListName == listName2)
                        {
                            if ((info.ContentListChangedName != null) && (info.ContentListChangedName != string.Empty))
                            {
                                tmpListName = info.ContentListChangedName;
                                break;
                            }
                        }
                    }
                }
                _cbxTelopList.Items.Add(tmpListName);
            }
            _cbxTelopList.SelectedIndex = _selectedContentIndex;
        }

        /// <summary> テロップ管理情報を初期設定として保存（全クリアボタンを押したとき） </summary>
        private void _btnTelopClear_Click(object sender, EventArgs e)
        {
            // Cancel is the default button, so pressing Enter keeps the slot.
            DialogResult dlg = ClsBRIRORENMisc.ShowMessage(
                "Msg.TelopDistributionView.Ask_DeleteTelopList",
                "Msg.Title",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2);
            if (dlg != DialogResult.OK)
            {
                return;
            }

            // 全クリアボタンフラグを入れておく
            _contentListNameClearFlag = true;

            // 未登録のリストから編集中のリストを削除する
            for (int i = 0; i < _fpCurrentTelopList.Count; i++)
            {
                // Only the first pending entry whose base name matches the selected slot's default
                // name is removed; the loop stops after one removal.
                string selectName = string.Format("Telop_{0}", (_selectedContentIndex + 1).ToString("D2"));
                if (_fpCurrentTelopList[i].ContentListBaseName == selectName)
                {
                    _fpCurrentTelopList.RemoveAt(i);
                    break;
                }
            }

            // リストボックスを再表示する(デフォルト名にする)
            _cbxTelopList.Items.Clear();
            // The selected slot goes back to its default name. Every other slot shows its snapshot
            // name, or a pending changed name when the snapshot has none.
            for (int contentNo = 0; contentNo < 10; contentNo++)
            {
                string selectName = string.Format("Telop_{0}", (contentNo + 1).ToString("D2"));
                string listName2 = string.Format("Telop_{0}", (_selectedContentIndex + 1).ToString("D2"));

                if (selectName != listName2)
                {
                    bool findFlg = false;
                    foreach (TelopInfo info in _fpTelopManagementList)
                    {
                        string tmpListName = string.Format("Telop_{0}", (info.ContentNo + 1).ToString("D2"));
                        if (selectName == tmpListName)
                        {
                            if ((info.ContentListChangedName != null) && (info.ContentListChangedName != string.Empty))
                            {
                                selectName = info.ContentListChangedName;
                                findFlg = true;
                                break;
                            }
                        }
                    }
                    if (!findFlg)
                    {
                        for (int i = 0; i < _fpCurrentTelopList.Count; i++)
                        {
                            if ((_fpCurrentTelopList[i].ContentListBaseName == selectName) &&
                                 (_fpCurrentTelopList[i].ContentListChangedName != string.Empty) && (_fpCurrentTelopList[i].ContentListChangedName != null))
                            {
                                selectName = _fpCurrentTelopList[i].ContentListChangedName;
                                break;
                            }
                        }

                    }
                }
                _cbxTelopList.Items.Add(selectName);
            }
            _cbxTelopList.SelectedIndex = _selectedContentIndex;
            // All pending entries are dropped once the names are rebuilt.
            _fpCurrentTelopList.Clear();

            // The clear button stays disabled until a setting changes.
            _btnTelopClear.Enabled = false;
            _btnTelopClear.BackColor = SystemColors.Control;
            _btnTelopClear.ForeColor = Color.DimGray;
            TelopDistributionInfo info1 = new TelopDistributionInfo();
            // The fresh settings are installed before setDefaultSettings runs, because setCharFont
            // and the handlers it triggers write into _telopInfo.TelopDistributionInfo.
            _telopInfo.TelopDistributionInfo = info1;
            // Pushes the fresh default settings into every control.
            setDefaultSettings(info1);
            _telopInfo.TelopDistributionInfo = info1;
        }

        /// <summary> リストの選択変更 </summary>
        private void _cbxTelopList_TextChanged(object sender, EventArgs e)
        {
            string strInputList = _cbxTelopList.Text;

            // Any text change first drops the rename flag; only a new, valid name sets it again.
            _contentListNameChangeFlag = false;
            // Text equal to the last accepted name is not a rename. This includes the change
            // caused by reverting a rejected edit.
            if (_listname_Old == strInputList)
            {
                return;
            }

            _btnTelopNameChange.Enabled = true;
            _btnTelopNameChange.BackColor = Color.Black;
            _btnTelopNameChange.ForeColor = Color.White;
            // A typed change enables the rename button and marks a pending rename, even before the
            // name is validated below.
            _contentListNameChangeFlag = true;

            // ３２文字以下であることをチェック
            if (strInputList.Length <= MAX_LENGTH)
            {
                // ANCIIコードチェック (コントロール文字及び半角スペース以外の記号文字、空白文字、及び制御文字)
                byte[] btInputList = System.Text.Encoding.UTF8.GetBytes(strInputList);
                bool flg = false;

                // An accepted name has at most 32 characters of printable ASCII, meaning every
                // UTF-8 byte lies between 0x20 (space) and 0x7E. Hall-2 passes. Any non-ASCII
                // letter encodes to bytes above 0x7E and is rejected.
                for (int i = 0; i < btInputList.Length; i++)
                {
                    if (btInputList[i] < 0x20 || btInputList[i] > 0x7E)
                    {
                        flg = true;
                        break;
                    }
                }

                if (flg == false)
                {
                    // A valid name becomes the reference for later edits.
                    _listname_Old = strInputList;
                }
                else
                {
                    // Rejected text is replaced by the last accepted name. The nested TextChanged
                    // this raises returns early and leaves the rename flag false.
                    _cbxTelopList.Text = _listname_Old;
                    return;
                }
            }
            else
            {
                // Names longer than 32 characters are reverted the same way.
                _cbxTelopList.Text = _listname_Old;
                return;
            }
        }

        /// <summary> リストボックス作成 </summary>
        private void _cbxTelopList_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index -1 means there is no item to draw, so nothing is painted.
            if (e.Index < 0)
            {
                return;
            }
            Rectangle r = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
            StringFormat drawFormat = new StringFormat();
            drawFormat.Alignment = StringAlignment.Near;

            // Items are drawn in white on black, or on the system highlight color when selected,
            // instead of in the default colors.
            e.DrawBackground();
            // ハイライトさせた字の色
            Color color = ((int)e.State & (int)DrawItemState.Selected) == (int)DrawItemState.Selected ?
                SystemColors.Highlight : System.Drawing.Color.Black;
            e.Graphics.FillRectangle(new SolidBrush(color), r);
            e.Graphics.DrawString(_cbxTelopList.Items[e.Index].ToString(), e.Font,
                new SolidBrush(System.Drawing.Color.White), e.Bounds, drawFormat);
            // The focus rectangle is drawn last, over the text.
            e.DrawFocusRectangle();
        }

        /// <summary> リストの選択変更 </summary>
        private void _cbxTelopList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Loads the chosen slot. The previous index guards against reloading when the same
            // index is reported again.
            _selectedContentIndex = _cbxTelopList.SelectedIndex;

            if (_selectedContentIndexOld == _selectedContentIndex)
            {
                return;
            }

            // A newly selected slot starts with no rename and no clear pending.
            _contentListNameChangeFlag = false;
            _contentListNameClearFlag = false;

            _selectedContentIndexOld = _selectedContentIndex;

            // The store list is rebuilt and searched for the slot's ContentNo. A stored slot
            // enables the clear button; an empty slot gets default settings and a disabled clear
            // button.
            _BRIRORENDataControl.FPTelopInfo.MakeContentsListInfo();
            TelopList telopList = new TelopList();
            telopList = _BRIRORENDataControl.FPTelopInfo.GetContentsListInfo();

            bool flag = false;
            bool ChangeFlag = false;
            foreach (TelopInfo tlInfo in telopList)
            {
                if (_selectedContentIndex == tlInfo.ContentNo)
                {
                    _telopInfo = tlInfo;
                    flag = true;
                    ChangeFlag = true;
                    setDefaultSettings(_telopInfo.TelopDistributionInfo);
                    break;
                }
            }
            if (!flag)
            {
                // 取れなかったので、初期化しておく
                TelopInfo telopInfo = new TelopInfo();
                string listName = string.Format("Telop_{0}", (_selectedContentIndex + 1).ToString("D2"));
                telopInfo.ContentNo = _selectedContentIndex;
                telopInfo.ContentListBaseName = listName;
                telopInfo.ContentListChangedName = listName;
                // An empty slot gets fresh default settings.
                telopInfo.TelopDistributionInfo = new TelopDistributionInfo();
                _telopInfo = telopInfo;
                setDefaultSettings(_telopInfo.TelopDistributionInfo);
            }
            if (ChangeFlag)
            {
                // クリアボタンをアクティブにする
                _btnTelopClear.Enabled = true;
                _btnTelopClear.BackColor = Color.Black;
                _btnTelopClear.ForeColor = Color.White;
                _contentListNameClearFlag = false;
            }
            else
            {
                _btnTelopClear.Enabled = false;
                _btnTelopClear.BackColor = SystemColors.Control;
                _btnTelopClear.ForeColor = Color.DimGray;
            }
            // Both previews restart their passes for the new slot.
            _scroll1RepeatNum = 0;
            _scroll2RepeatNum = 0;
        }

        /// <summary> 廃棄 </summary>
        public void Close()
        {
            // Stops the scroll ticks. Call it when the view is discarded, because otherwise the
            // timer keeps posting scroll work to this control.
            _scrollTimer.Dispose();
            return;
        }
        #endregion

        #region プライベート

        /// <summary>
        /// 全ての表示情報を設定する処理
        /// </summary>
        /// <param name="telopInfo"></param>
        private void setDefaultSettings(TelopDistributionInfo telopInfo)
        {
            // CharFontの初期値設定
            setCharFont(telopInfo);
            // CharSizeの初期値設定
            setCharLargeSize(telopInfo.CharSize_Large);
            // CharColorの初期値設定
            setCharColor(telopInfo.CharColor);
            // ScrollDisplayの初期値設定
            setScrollDisplay(telopInfo.ScrollDisplay, telopInfo.ScrollPosition, telopInfo.ScrollSpeed);
            // ScrollDisplayRepeatの初期値設定
            setScrollDisplayRepeat(telopInfo.ScrollRepeatNum, telopInfo.ScrollRepeatWaitTime);
            // BackGroundDownPositionの初期値設定
            setBackGroundDownPosition(telopInfo.BackGroundPosition_Under);
            // BackGrondTransmitの初期値設定
            setBackGroundTransmit(telopInfo.BackGroundTransmit, telopInfo.BackGroundColor);
            // BackGroundColorControlTransmitの初期値設定
            setBackGroundColorControlTransmit(telopInfo.ScrollDisplay, telopInfo.BackGroundTransmit, telopInfo.BackGroundColor);
            // InputTextの初期値設定
            _txtInputText.Text = telopInfo.InputText;
            // Setting the input text raises its TextChanged handler. That handler stores the
            // cleaned text back and redraws the preview with the font and size chosen earlier. The
            // warning label then reflects whether any text remains.
            if (_txtInputText.Text != string.Empty)
            {
                _lblInputTextWarning.Visible = false;
            }
            else
            {
                _lblInputTextWarning.Visible = true;
            }
        }

        /// <summary> FONTの初期値設定 </summary>
        private void setCharFont(TelopDistributionInfo info)
        {
            // Fills the font combo with the installed families on the allowed list, skipping names
            // already listed so repeated calls do not grow it. It then selects the stored font or,
            // if that fails, a fallback.
            try
            {
                // フォント取得
                InstalledFontCollection fonts = new InstalledFontCollection();
                FontFamily[] fontFamilies = fonts.Families;
                // Control.DefaultFont supplies the fallback family.
                Font defaultFont = Control.DefaultFont;

                // 使用可能フォントをリストへ表示
                foreach (FontFamily ff in fontFamilies)
                {
                    // テキスト表示制御のフォントのみ表示
                    bool bFind = false;
                    for (int i = 0; i < TargetFont.Length; i++)
                    {
                        if (ff.Name == TargetFont[i])
                        {
                            bFind = true;
                            break;
                        }
                    }
                    if (bFind)
                    {

                        // 重複チェック
                        bool flg = false;
                        foreach (string cmb in _cbxCharFont.Items)
                        {
                            if (cmb == ff.Name)
                            {
                                flg = true;
                                break;
                            }
                        }
                        if (!flg)
                        {
                            _cbxCharFont.Items.Add(ff.Name);
                        }
                    }
                }

                // フォント表示が変わっていたので、ここで再設定する。
                if ((info.SelectedFont == string.Empty) || (info.SelectedFont == null))
                {

                    // No stored font: select the default control font if it is listed, otherwise
                    // the first listed family. If no family is listed at all, the default font's
                    // name is added and selected.
                    bool fontFlg = false;
                    for (int i = 0; i < _cbxCharFont.Items.Count; i++)
                    {
                        if (defaultFont.Name == _cbxCharFont.Items[i].ToString())
                        {
                            fontFlg = true;
                            _cbxCharFont.SelectedIndex = i;
                            break;
                        }
                    }
                    if (!fontFlg)
                    {
                        if (_cbxCharFont.Items.Count > 0)
                        {
                            _cbxCharFont.SelectedIndex = 0;
                        }
                        else
                        {
                            _cbxCharFont.Items.Add(defaultFont.Name);
                            for (int i = 0; i < _cbxCharFont.Items.Count; i++)
                            {
                                if (defaultFont.Name == _cbxCharFont.Items[i].ToString())
                                {
                                    _cbxCharFont.SelectedIndex = i;
                                }
                            }

                        }
                    }

                    // プレビュー表示を設定する
                    _lblTelopImageDown.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), FONTSIZE_DEFAULT);
                    // Fonts are set to 12 points regardless of the size setting.
                    // setDefaultSettings calls setCharLargeSize next, which applies the real size.
                    _lblTelopImageDown2.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), FONTSIZE_DEFAULT);
                    _lblTelopImageUpper.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), FONTSIZE_DEFAULT);
                    _lblTelopImageUpper2.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), FONTSIZE_DEFAULT);
                    _lblTelopTextDown.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), FONTSIZE_DEFAULT);
                    _lblTelopTextUpper.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), FONTSIZE_DEFAULT);
                    _lblTelopTextDown2.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), FONTSIZE_DEFAULT);
                    _lblTelopTextUpper2.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), FONTSIZE_DEFAULT);

                    // The combo text, which is the selected family, is written back as the stored
                    // font.
                    _telopInfo.TelopDistributionInfo.SelectedFont = this._cbxCharFont.Text;
                }
                else
                {
                    bool fontFlg = false;
                    for (int i = 0; i < _cbxCharFont.Items.Count; i++)
                    {
                        if (info.SelectedFont == _cbxCharFont.Items[i].ToString())
                        {
                            fontFlg = true;
                            _cbxCharFont.SelectedIndex = i;
                            break;
                        }
                    }
                    // A stored font that is not listed falls back to the default control font; if
                    // that is not listed either, the earlier selection stays.
                    if (!fontFlg)
                    {
                        for (int i = 0; i < _cbxCharFont.Items.Count; i++)
                        {
                            if (defaultFont.Name == _cbxCharFont.Items[i].ToString())
                            {
                                _cbxCharFont.SelectedIndex = i;
                                break;
                            }
                        }
                    }

                    // プレビュー表示を設定する
                    _lblTelopImageDown.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), FONTSIZE_DEFAULT);
                    _lblTelopImageDown2.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), FONTSIZE_DEFAULT);
                    _lblTelopImageUpper.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), FONTSIZE_DEFAULT);
                    _lblTelopImageUpper2.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), FONTSIZE_DEFAULT);
                    _lblTelopTextDown.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), FONTSIZE_DEFAULT);
                    _lblTelopTextUpper.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), FONTSIZE_DEFAULT);
                    _lblTelopTextDown2.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), FONTSIZE_DEFAULT);
                    _lblTelopTextUpper2.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), FONTSIZE_DEFAULT);

                    _telopInfo.TelopDistributionInfo.SelectedFont = this._cbxCharFont.Text;
                }

            }
            catch { }
        }

        /// <summary> 文字サイズの初期値設定 </summary>
        private void setCharLargeSize(bool bFlag)
        {
            int fontSize = FONTSIZE_DEFAULT;
            try
            {
                // The chosen button gets the btn84_28_a_s image and the other one gets
                // btn84_28_a_n. Every option group in this view marks its choice with the same
                // pair of images.
                if (bFlag)
                {
                    _btnCharLarge.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_s;
                    _btnCharSmall.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                }
                else
                {
                    _btnCharLarge.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                    _btnCharSmall.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_s;
                    fontSize = FONTSIZE_MIN;
                }

                // プレビュー表示を設定する
                _lblTelopImageDown.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), fontSize);
                // Every preview label keeps the selected family and takes 12 or 9 points.
                _lblTelopImageDown2.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), fontSize);
                _lblTelopImageUpper.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), fontSize);
                _lblTelopImageUpper2.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), fontSize);
                _lblTelopTextDown.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), fontSize);
                _lblTelopTextUpper.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), fontSize);
                _lblTelopTextDown2.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), fontSize);
                _lblTelopTextUpper2.Font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), fontSize);
            }
            catch { }
        }

        /// <summary> 文字色の初期値設定 </summary>
        /// <param name="color"></param>
        private void setCharColor(Color color)
        {
            _pbxCharColor.BackColor = color;
            // Update repaints the swatch immediately instead of waiting for the next paint.
            _pbxCharColor.Update();
            _lblTelopImageDown.ForeColor = color;
            _lblTelopImageDown2.ForeColor = color;
            _lblTelopImageUpper.ForeColor = color;
            _lblTelopImageUpper2.ForeColor = color;
        }

        /// <summary> スクロール時の表示の初期値設定 </summary>
        private void setScrollDisplay(bool bFlag, TelopScrollPosition pos, TelopScrollSpeed speed)
        {
            // In scroll mode, the position buttons are disabled, the speed buttons and repeat
            // combos are enabled, and the chosen speed is highlighted. Each text label is parked
            // at its band's right edge, so the first step starts from outside the band.
            if (bFlag)
            {
                _btnScrollDisplayOn.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_s;
                _btnScrollDisplayOff.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;

                // ボタンを押せないようにする
                _btnScrollPosLeft.Enabled = false;
                _btnScrollPosLeft.BackColor = SystemColors.Control;
                _btnScrollPosLeft.ForeColor = Color.DimGray;
                _btnScrollPosMiddle.Enabled = false;
                _btnScrollPosMiddle.BackColor = SystemColors.Control;
                _btnScrollPosMiddle.ForeColor = Color.DimGray;
                _btnScrollPosRight.Enabled = false;
                _btnScrollPosRight.BackColor = SystemColors.Control;
                _btnScrollPosRight.ForeColor = Color.DimGray;

                // All three position buttons show the unselected image while scrolling.
                _btnScrollPosLeft.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                _btnScrollPosMiddle.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                _btnScrollPosRight.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;

                //スクロールON時は低速押せるようにする
                _btnScrollSpeedLow.Enabled = true;
                _btnScrollSpeedLow.BackColor = Color.Black;
                _btnScrollSpeedLow.ForeColor = Color.White;
                _btnScrollSpeedMiddle.Enabled = true;
                _btnScrollSpeedMiddle.BackColor = Color.Black;
                _btnScrollSpeedMiddle.ForeColor = Color.White;
                _btnScrollSpeedFast.Enabled = true;
                _btnScrollSpeedFast.BackColor = Color.Black;
                _btnScrollSpeedFast.ForeColor = Color.White;

                if (speed == TelopScrollSpeed.Low)
                {
                    _btnScrollSpeedLow.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_s;
                    _btnScrollSpeedMiddle.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                    _btnScrollSpeedFast.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                }
                else if (speed == TelopScrollSpeed.Normal)
                {
                    _btnScrollSpeedLow.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                    _btnScrollSpeedMiddle.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_s;
                    _btnScrollSpeedFast.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                }
                else
                {
                    _btnScrollSpeedLow.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                    _btnScrollSpeedMiddle.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                    _btnScrollSpeedFast.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_s;
                }

                _cbxScrollRepeatCount.Enabled = true;
                _cbxScrollRepeatWaitTime.Enabled = true;
                _lblTelopImageDown.TextAlign = ContentAlignment.MiddleRight;
                _lblTelopImageDown2.TextAlign = ContentAlignment.MiddleRight;
                _lblTelopImageUpper.TextAlign = ContentAlignment.MiddleRight;
                _lblTelopImageUpper2.TextAlign = ContentAlignment.MiddleRight;
                _lblTelopTextDown.TextAlign = ContentAlignment.MiddleRight;
                _lblTelopTextUpper.TextAlign = ContentAlignment.MiddleRight;
                _lblTelopTextDown2.TextAlign = ContentAlignment.MiddleRight;
                _lblTelopTextUpper2.TextAlign = ContentAlignment.MiddleRight;

                // スクロール表示位置を右にしておく
                _lblTelopImageDown.Text = string.Empty;
                _lblTelopImageDown2.Text = string.Empty;
                _lblTelopImageUpper.Text = string.Empty;
                _lblTelopImageUpper2.Text = string.Empty;
                _lblTelopTextDown.Text = _txtInputText.Text;
                // A Left equal to the band width puts the text just outside the band's right edge.
                _lblTelopTextDown.Left = _lblTelopImageDown.Width;
                _lblTelopTextUpper.Text = _txtInputText.Text;
                _lblTelopTextUpper.Left = _lblTelopImageUpper.Width;
                _lblTelopTextDown2.Text = _txtInputText.Text;
                _lblTelopTextDown2.Left = _lblTelopImageDown2.Width;
                _lblTelopTextUpper2.Text = _txtInputText.Text;
                _lblTelopTextUpper2.Left = _lblTelopImageUpper2.Width;
            }
            else
            {
                // In static mode, the speed buttons are disabled, the position buttons are
                // enabled, and the text is placed once at the chosen position.
                _btnScrollDisplayOn.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                _btnScrollDisplayOff.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_s;
                // ボタンを押せるようにする
                _btnScrollSpeedLow.Enabled = false;
                _btnScrollSpeedLow.BackColor = SystemColors.Control;
                _btnScrollSpeedLow.ForeColor = Color.DimGray;
                _btnScrollSpeedMiddle.Enabled = false;
                _btnScrollSpeedMiddle.BackColor = SystemColors.Control;
                _btnScrollSpeedMiddle.ForeColor = Color.DimGray;
                _btnScrollSpeedFast.Enabled = false;
                _btnScrollSpeedFast.BackColor = SystemColors.Control;
                _btnScrollSpeedFast.ForeColor = Color.DimGray;

                _btnScrollSpeedLow.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                _btnScrollSpeedMiddle.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                _btnScrollSpeedFast.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;

                _btnScrollPosLeft.Enabled = true;
                _btnScrollPosLeft.BackColor = Color.Black;
                _btnScrollPosLeft.ForeColor = Color.White;
                _btnScrollPosMiddle.Enabled = true;
                _btnScrollPosMiddle.BackColor = Color.Black;
                _btnScrollPosMiddle.ForeColor = Color.White;
                _btnScrollPosRight.Enabled = true;
                _btnScrollPosRight.BackColor = Color.Black;
                _btnScrollPosRight.ForeColor = Color.White;

                if (pos == TelopScrollPosition.Left)
                {
                    _btnScrollPosLeft.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_s;
                    _btnScrollPosMiddle.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                    _btnScrollPosRight.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                }
                else if (pos == TelopScrollPosition.Middle)
                {
                    _btnScrollPosLeft.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                    _btnScrollPosMiddle.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_s;
                    _btnScrollPosRight.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                }
                else
                {
                    _btnScrollPosLeft.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                    _btnScrollPosMiddle.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                    _btnScrollPosRight.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_s;
                }

                // The text labels get the full input first, so their AutoSize widths can be used
                // for positioning.
                _lblTelopTextDown.Text = _txtInputText.Text;
                _lblTelopTextUpper.Text = _txtInputText.Text;
                _lblTelopTextDown2.Text = _txtInputText.Text;
                _lblTelopTextUpper2.Text = _txtInputText.Text;

                // テキスト位置(左)で初期化しておく
                string rightText = string.Empty;
                string rightText2 = string.Empty;

                // スクロール位置を設定する
                if (pos == TelopScrollPosition.Left)
                {
                    // Left position: the text starts at the band's left edge.
                    _lblTelopImageDown.TextAlign = ContentAlignment.MiddleLeft;
                    _lblTelopImageDown2.TextAlign = ContentAlignment.MiddleLeft;
                    _lblTelopImageUpper.TextAlign = ContentAlignment.MiddleLeft;
                    _lblTelopImageUpper2.TextAlign = ContentAlignment.MiddleLeft;
                    _lblTelopTextDown.TextAlign = ContentAlignment.MiddleLeft;
                    _lblTelopTextUpper.TextAlign = ContentAlignment.MiddleLeft;
                    _lblTelopTextDown2.TextAlign = ContentAlignment.MiddleLeft;
                    _lblTelopTextUpper2.TextAlign = ContentAlignment.MiddleLeft;
                    _lblTelopTextDown.Left = 0;
                    _lblTelopTextUpper.Left = 0;
                    _lblTelopTextDown2.Left = 0;
                    _lblTelopTextUpper2.Left = 0;
                }
                else if (pos == TelopScrollPosition.Middle)
                {
                    _lblTelopImageDown.TextAlign = ContentAlignment.MiddleCenter;
                    _lblTelopImageDown2.TextAlign = ContentAlignment.MiddleCenter;
                    _lblTelopImageUpper.TextAlign = ContentAlignment.MiddleCenter;
                    _lblTelopImageUpper2.TextAlign = ContentAlignment.MiddleCenter;
                    _lblTelopTextDown.TextAlign = ContentAlignment.MiddleCenter;
                    _lblTelopTextUpper.TextAlign = ContentAlignment.MiddleCenter;
                    _lblTelopTextDown2.TextAlign = ContentAlignment.MiddleCenter;
                    _lblTelopTextUpper2.TextAlign = ContentAlignment.MiddleCenter;

                    // 位置を調整する
                    int left = 0;
                    int left2 = 0;
                    if (_lblTelopTextDown.Width < _lblTelopImageDown.Width)
                    {
                        // Centering uses the text label's AutoSize width for the full text. A
                        // 200-pixel band and an 80-pixel text give a Left of 60. Text wider than
                        // the band stays at 0.
                        left = (_lblTelopImageDown.Width / 2) - (_lblTelopTextDown.Width / 2);
                    }
                    if (_lblTelopTextDown2.Width < _lblTelopImageDown2.Width)
                    {
                        left2 = (_lblTelopImageDown2.Width / 2) - (_lblTelopTextDown2.Width / 2);
                    }
                    _lblTelopTextDown.Left = left;
                    _lblTelopTextUpper.Left = left;
                    _lblTelopTextDown2.Left = left2;
                    _lblTelopTextUpper2.Left = left2;

                    // スクロール位置(中)の場合
                    if (_txtInputText.Text != string.Empty)
                    {
                        int fontSize = FONTSIZE_DEFAULT;
                        if (!_telopInfo.TelopDistributionInfo.CharSize_Large)
                        {
                            fontSize = FONTSIZE_MIN;
                        }

                        // String型が物理的に最大描画可能な数を求める
                        SizeF sizef;
                        using (Font font = new Font(_cbxCharFont.Items[_cbxCharFont.SelectedIndex].ToString(), fontSize))
                        {
                            Graphics g = this.CreateGraphics();
                            sizef = g.MeasureString(_txtInputText.Text, font);
                            g.Dispose();
                        }
                        // When the text overflows the band, only a middle slice is shown. For 40
                        // characters measuring 400 pixels in the 200-pixel band, 20 fit and
                        // textCount is (40 - 20) / 2 - 1 = 9, so Substring(9, 22) keeps 22
                        // characters, one spare on each side. The 125-pixel band fits 12 and keeps
                        // Substring(13, 14).
                        if (_lblTelopImageDown.Width < sizef.Width)
                        {
                            // 描画可能な文字数
                            int maxTextCount = _lblTelopImageDown.Width * _txtInputText.Text.Length / (int)sizef.Width;
                            // 先頭１文字目と最終文字目の幅が１像以上あるときは、片方の最終文字目が切り捨てされてしまう現象に対応用
                            int textCount = ((_txtInputText.Text.Length - maxTextCount) / 2) - 1;
                            // The value is clamped so that a short overflow starts at the first
                            // character.
                            if (textCount < 0)
                            {
                                textCount = 0;
                            }
                            rightText = _txtInputText.Text.Substring(textCount, _txtInputText.Text.Length - (textCount * 2));
                        }
                        if (_lblTelopImageDown2.Width < sizef.Width)
                        {
                            // 描画可能な文字数
                            int maxTextCount = _lblTelopImageDown2.Width * _txtInputText.Text.Length / (int)sizef.Width;
                            // 先頭１文字目と最終文字目の幅が１像以上あるときは、片方の最終文字目が切り捨てされてしまう現象に対応用
                            int textCount = ((_txtInputText.Text.Length - maxTextCount) / 2) - 1;
                            if (textCount < 0)
                            {
                                textCount = 0;
                            }
                            rightText2 = _txtInputText.Text.Substring(textCount, _txtInputText.Text.Length - (textCount * 2));
                        }
                    }
                }
                else
                {
                    _lblTelopImageDown.TextAlign = ContentAlignment.MiddleRight;
                    _lblTelopImageDown2.TextAlign = ContentAlignment.MiddleRight;
                    _lblTelopImageUpper.TextAlign = ContentAlignment.MiddleRight;
                    _lblTelopImageUpper2.TextAlign = ContentAlignment.MiddleRight;
                    _lblTelopTextDown.TextAlign = ContentAlignment.MiddleRight;
                    _lblTelopTextUpper.TextAlign = ContentAlignment.MiddleRight;
                    _lblTelopTextDown2.TextAlign = ContentAlignment.MiddleRight;
                    _lblTelopTextUpper2.TextAlign = ContentAlignment.MiddleRight;
                    // スクロール位置(右)の場合
                    _lblTelopTextDown.Left = _lblTelopImageDown.Width - _lblTelopTextDown.Width;
                    // Right position: Left is the band width minus the text width, for example 200
                    // - 80 = 120. The upper labels reuse the lower pair's widths, which match
                    // because both bands have the same size and text.
                    _lblTelopTextUpper.Left = _lblTelopImageDown.Width - _lblTelopTextDown.Width;
                    _lblTelopTextDown2.Left = _lblTelopImageDown2.Width - _lblTelopTextDown2.Width;
                    _lblTelopTextUpper2.Left = _lblTelopImageDown2.Width - _lblTelopTextDown2.Width;
                }

                // The repeat settings apply only while scrolling, so their combos are disabled.
                _cbxScrollRepeatCount.Enabled = false;
                _cbxScrollRepeatWaitTime.Enabled = false;

                // スクロール表示位置を変更する
                _lblTelopImageDown.Text = string.Empty;
                _lblTelopImageDown2.Text = string.Empty;
                _lblTelopImageUpper.Text = string.Empty;
                _lblTelopImageUpper2.Text = string.Empty;
                // A trimmed slice, when one was made, replaces the full text; the Left computed
                // earlier is kept.
                if (rightText != string.Empty)
                {
                    _lblTelopTextDown.Text = rightText;
                    _lblTelopTextUpper.Text = rightText;
                }
                else
                {
                    _lblTelopTextDown.Text = _txtInputText.Text;
                    _lblTelopTextUpper.Text = _txtInputText.Text;
                }
                if (rightText2 != string.Empty)
                {
                    _lblTelopTextDown2.Text = rightText2;
                    _lblTelopTextUpper2.Text = rightText2;
                }
                else
                {
                    _lblTelopTextDown2.Text = _txtInputText.Text;
                    _lblTelopTextUpper2.Text = _txtInputText.Text;
                }
            }
        }

        /// <summary> スクロール時の表示のリピート回数／リピート間隔初期値設定 </summary>
        /// <param name="repeatNum"></param>
        /// <param name="repeatWait"></param>
        private void setScrollDisplayRepeat(int repeatNum, int repeatWait)
        {
            // スクロールリピート回数
            string strRepeatNum = string.Empty;
            // Inverse of the repeat-count mapping: 999 shows Infinite, n above 0 shows n - 1, and
            // 0 or less also shows Infinite. A value whose text is not an item, such as 2 (shown
            // as 1), falls back to item 0, as does a wait time not in the list, such as 3. When
            // the index changes, the combo handlers write the mapped value back, so a stored 0
            // becomes 999.
            if (repeatNum == 999)
            {
                strRepeatNum = "Infinite";
            }
            else if (repeatNum > 0)
            {
                strRepeatNum = (repeatNum - 1).ToString();
            }
            else
            {
                strRepeatNum = "Infinite";
            }

            int idx = 0;
            for (int i = 0; i < _cbxScrollRepeatCount.Items.Count; i++)
            {
                if (strRepeatNum == _cbxScrollRepeatCount.Items[i].ToString())
                {
                    idx = i;
                    break;
                }
            }
            _cbxScrollRepeatCount.SelectedIndex = idx;

            // スクロールリピート間隔
            string strRepeat = repeatWait.ToString();
            idx = 0;
            for (int i = 0; i < _cbxScrollRepeatWaitTime.Items.Count; i++)
            {
                if (strRepeat == _cbxScrollRepeatWaitTime.Items[i].ToString())
                {
                    idx = i;
                    break;
                }
            }
            _cbxScrollRepeatWaitTime.SelectedIndex = idx;
        }

        /// <summary> 背景位置の初期設定 </summary>
        private void setBackGroundDownPosition(bool bFlag)
        {
            // Only the bands' visibility and the images of the position buttons change here; the
            // text labels inside follow their band's visibility.
            if (bFlag)
            {
                _lblTelopImageDown.Visible = true;
                _lblTelopImageDown2.Visible = true;
                _lblTelopImageUpper.Visible = false;
                _lblTelopImageUpper2.Visible = false;
                _btnBackPosDown.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_s;
                _btnBackPosUp.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
            }
            else
            {
                _lblTelopImageDown.Visible = false;
                _lblTelopImageDown2.Visible = false;
                _lblTelopImageUpper.Visible = true;
                _lblTelopImageUpper2.Visible = true;
                _btnBackPosDown.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_n;
                _btnBackPosUp.BackgroundImage = global::BRIROREN.Properties.Resources.btn84_28_a_s;
            }
        }

        /// <summary> 背景透明度の初期設定 </summary>
        private void setBackGroundTransmit(int value, Color color)
        {
            // Paints the bands and the swatch with the opaque color first, sets the minus and plus
            // buttons for the 0 and 100 limits, and shows the value. It then applies transparency
            // from the stored settings, not from the arguments.
            _lblTelopImageDown.BackColor = color;
            _lblTelopImageDown2.BackColor = color;
            _lblTelopImageUpper.BackColor = color;
            _lblTelopImageUpper2.BackColor = color;
            _pbxBackColor.BackColor = color;

            // At 100 only minus is usable, at 0 only plus, and in between both.
            if (value == 100)
            {
                _btnBackAlphaPlus.Enabled = false;
                _btnBackAlphaPlus.BackColor = SystemColors.Control;
                _btnBackAlphaPlus.ForeColor = Color.DimGray;
                _btnBackAlphaMinus.Enabled = true;
                _btnBackAlphaMinus.BackColor = Color.Black;
                _btnBackAlphaMinus.ForeColor = Color.White;
            }
            else if (value == 0)
            {
                _btnBackAlphaMinus.Enabled = false;
                _btnBackAlphaMinus.BackColor = SystemColors.Control;
                _btnBackAlphaMinus.ForeColor = Color.DimGray;
                _btnBackAlphaPlus.Enabled = true;
                _btnBackAlphaPlus.BackColor = Color.Black;
                _btnBackAlphaPlus.ForeColor = Color.White;
            }
            else
            {
                _btnBackAlphaMinus.Enabled = true;
                _btnBackAlphaMinus.BackColor = Color.Black;
                _btnBackAlphaMinus.ForeColor = Color.White;
                _btnBackAlphaPlus.Enabled = true;
                _btnBackAlphaPlus.BackColor = Color.Black;
                _btnBackAlphaPlus.ForeColor = Color.White;
            }
            // When the text changes, writing the box raises its TextChanged handler, which parses
            // the same value and stores it again.
            _txtBackAlphaValue.Text = value.ToString();
            setBackGroundColorControlTransmit(_telopInfo.TelopDistributionInfo.ScrollDisplay, _telopInfo.TelopDistributionInfo.BackGroundTransmit, _telopInfo.TelopDistributionInfo.BackGroundColor);
        }

        /// <summary> 像度と表示色の透明度を合わせて変更時の処理初期設定 </summary>
        private void setBackGroundColorControlTransmit(bool scroll, int value, Color color)
        {
            // Alpha is 255 - value * 255 / 100 in integer arithmetic, so the value is a
            // transparency percentage: 0 gives 255 (opaque), 40 gives 153, and 100 gives 0.
            int intColor = 255 - ((value * 255) / 100);
            // The swatch always shows the opaque color.
            _pbxBackColor.BackColor = color;
            _pbxBackColor.Update();

            // In scroll mode, the whole band is colored and the text label left clear. In static
            // mode, the band is cleared and only the text label is colored, so the background sits
            // behind the text alone.
            if (scroll)
            {
                _lblTelopImageDown.BackColor = Color.FromArgb(intColor, color.R, color.G, color.B);
                _lblTelopImageDown2.BackColor = Color.FromArgb(intColor, color.R, color.G, color.B);
                _lblTelopImageUpper.BackColor = Color.FromArgb(intColor, color.R, color.G, color.B);
                _lblTelopImageUpper2.BackColor = Color.FromArgb(intColor, color.R, color.G, color.B);

                _lblTelopTextDown.BackColor = Color.FromArgb(0, color.R, color.G, color.B);
                _lblTelopTextDown2.BackColor = Color.FromArgb(0, color.R, color.G, color.B);
                _lblTelopTextUpper.BackColor = Color.FromArgb(0, color.R, color.G, color.B);
                _lblTelopTextUpper2.BackColor = Color.FromArgb(0, color.R, color.G, color.B);
            }
            else
            {
                _lblTelopImageDown.BackColor = Color.FromArgb(0, color.R, color.G, color.B);
                _lblTelopImageDown2.BackColor = Color.FromArgb(0, color.R, color.G, color.B);
                _lblTelopImageUpper.BackColor = Color.FromArgb(0, color.R, color.G, color.B);
                _lblTelopImageUpper2.BackColor = Color.FromArgb(0, color.R, color.G, color.B);

                _lblTelopTextDown.BackColor = Color.FromArgb(intColor, color.R, color.G, color.B);
                _lblTelopTextDown2.BackColor = Color.FromArgb(intColor, color.R, color.G, color.B);
                _lblTelopTextUpper.BackColor = Color.FromArgb(intColor, color.R, color.G, color.B);
                _lblTelopTextUpper2.BackColor = Color.FromArgb(intColor, color.R, color.G, color.B);
            }
        }

        /// <summary> テキストが数値かどうか </summary>
        /// <param name="str"></param>
        private bool NumericCheck(string str)
        {
            // True only when every character is an ASCII digit from 0x30 to 0x39. The empty string
            // passes because the loop never runs. Minus signs, spaces and full-width digits fail.
            bool bFlag = true;
            byte[] Searce = System.Text.Encoding.ASCII.GetBytes(str);
            for (int iLoop = 0; iLoop < str.Length; iLoop++)
            {
                if (Searce[iLoop] < 0x30 || Searce[iLoop] > 0x39)
                {
                    bFlag = false;
                }
            }
            return bFlag;
        }

        /// <summary>
        /// Lets the timer thread hand TelopImageScroll to BeginInvoke.
        /// </summary>
        private delegate void TelopImageScrollDelegate();

        /// <summary> スクロール処理 </summary>
        private void TelopImageScroll()
        {
            // Runs on the UI thread once per 500 ms tick. It does nothing when there is no input
            // text or when scrolling is off.
            if (_txtInputText.Text.Length == 0)
            {
                // 入力がない場合は処理しない。
                return;
            }

            // スクロール表示をチェックする。
            if (!_telopInfo.TelopDistributionInfo.ScrollDisplay)
            {
                // スクロール表示しない場合は処理しない。
                return;
            }

            // ユーザ設定（_telopInfo.TelopDistributionInfo.ScrollSpeed）によって、描画サイクルが異なる。
            bool flgDrawNow = false;

            // Low steps on every third tick (1.5 s per step), Normal on every second tick (1 s),
            // and Fast on every tick (0.5 s). Both previews share the divider.
            if (_telopInfo.TelopDistributionInfo.ScrollSpeed == TelopScrollSpeed.Low)
            {
                _scrollRepeatCount++;
                if (_scrollRepeatCount > 2)
                {
                    flgDrawNow = true;
                    // The divider resets after each drawn step.
                    _scrollRepeatCount = 0;
                }
            }
            else if (_telopInfo.TelopDistributionInfo.ScrollSpeed == TelopScrollSpeed.Normal)
            {
                _scrollRepeatCount++;
                if (_scrollRepeatCount > 1)
                {
                    flgDrawNow = true;
                    _scrollRepeatCount = 0;
                }
            }
            else
            {
                flgDrawNow = true;
                _scrollRepeatCount = 0;
            }

            // 両方のタイミングを求める
            //　リピート間隔０の場合は、待ち時間なしとする。
            if (_telopInfo.TelopDistributionInfo.ScrollRepeatWaitTime == 0)
            {
                // A zero wait keeps both previews ready on every tick.
                _scroll1WaitCount = 0;
                _scroll2WaitCount = 0;
                _scroll1WaitStart = true;
                _scroll2WaitStart = true;
            }
            else
            {
                // スクロール用の待ち時間
                if (!_scroll1WaitStart)
                {
                    // The wait counts every tick, drawn or not, so a wait of W seconds lasts 2W
                    // ticks; a 2-second wait ends on the fourth tick.
                    _scroll1WaitCount++;

                    // タイマーが０．５秒毎に動くので、その計算をして待ち時間を算出。
                    // プレビューと、実画面に合わせるため。
                    if (((double)_scroll1WaitCount * 0.5) >= _telopInfo.TelopDistributionInfo.ScrollRepeatWaitTime)
                    {
                        _scroll1WaitStart = true;
                    }
                }
                if (!_scroll2WaitStart)
                {
                    _scroll2WaitCount++;

                    // タイマーが０．５秒毎に動くので、その計算をして待ち時間を算出。
                    // プレビューと、実画面に合わせるため。
                    if (((double)_scroll2WaitCount * 0.5) >= _telopInfo.TelopDistributionInfo.ScrollRepeatWaitTime)
                    {
                        _scroll2WaitStart = true;
                    }
                }
            }




            // Ticks that the speed divider skips still advance the waits but move nothing.
            if (!flgDrawNow)
            {
                return;
            }


            // プレビューの表示・更新
            if (_scroll1WaitStart)
            {
                // A pass runs when repeats are infinite (999), when no pass has finished yet, or
                // while fewer than ScrollRepeatNum passes have finished. ScrollRepeatNum 3, set
                // from combo item 2, allows passes 0, 1 and 2. After that the text stays parked
                // out of view at the right edge.
                if ((_telopInfo.TelopDistributionInfo.ScrollRepeatNum == 999)
                    || (_scroll1RepeatNum == 0)
                    || (_scroll1RepeatNum < _telopInfo.TelopDistributionInfo.ScrollRepeatNum))
                {
                    _lblTelopTextDown.Left -= SCROLL_STEP;
                    _lblTelopTextUpper.Left -= SCROLL_STEP;
                    // A pass ends once the text's right edge has moved past the band's left edge;
                    // the text then returns to the right edge. In a 200-pixel band, a 100-pixel
                    // text starting at 200 needs 61 steps of 5 pixels to reach -105, which is
                    // about 30 s at Fast.
                    if (_lblTelopTextDown.Left < -_lblTelopTextDown.Width)
                    {
                        _lblTelopTextDown.Left = _lblTelopImageDown.Width;
                        _lblTelopTextUpper.Left = _lblTelopImageUpper.Width;
                        // Each finished pass is counted and starts a wait of ScrollRepeatWaitTime
                        // seconds.
                        _scroll1RepeatNum++;

                        _scroll1WaitCount = 0;
                        _scroll1WaitStart = false;
                    }

                }
            }

            // The tall preview runs the same cycle on its own counters, so its narrower 125-pixel
            // band finishes passes sooner.
            if (_scroll2WaitStart)
            {
                if ((_telopInfo.TelopDistributionInfo.ScrollRepeatNum == 999)
                    || (_scroll2RepeatNum == 0)
                    || (_scroll2RepeatNum < _telopInfo.TelopDistributionInfo.ScrollRepeatNum))
                {
                    _lblTelopTextDown2.Left -= SCROLL_STEP;
                    _lblTelopTextUpper2.Left -= SCROLL_STEP;
                    if (_lblTelopTextDown2.Left < -_lblTelopTextDown2.Width)
                    {
                        _lblTelopTextDown2.Left = _lblTelopImageDown2.Width;
                        _lblTelopTextUpper2.Left = _lblTelopImageUpper2.Width;
                        _scroll2RepeatNum++;

                        _scroll2WaitCount = 0;
                        _scroll2WaitStart = false;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so the scroll step is posted to the UI thread with
        /// BeginInvoke. BeginInvoke throws when the control has no window handle, for example after
        /// it is disposed, and the empty catch keeps that exception off the timer thread.
        /// </summary>
        private void ScrollThreadingTimerCallback(object obj)
        {
            try
            {
                this.BeginInvoke(new TelopImageScrollDelegate(TelopImageScroll));
            }
            catch
            {
            }
        }

        #endregion

        /// <summary> キャレットを最後へ </summary>
        private void _txtInputText_Enter(object sender, EventArgs e)
        {
            // Entering the input box puts the caret after the last character.
            _txtInputText.SelectionStart = _txtInputText.Text.Length;
        }

    }
}
