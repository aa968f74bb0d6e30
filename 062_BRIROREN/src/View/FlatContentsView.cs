/*
 * Edits one of fifty numbered content lists of image and video files and keeps them in the shared
 * ClsBRIRORENDataControl instance. The selected slot's entries sit in _fpCurrentContentList, and
 * row i of DataGridView_FPFileList shows element i, so any handler that adds, deletes or reorders
 * has to change both in step. Picking a row starts ImageViewTread, which posts the thumbnail back
 * to the UI thread, while a set of bool fields makes selection events return early during loading,
 * clearing, deleting and redrawing. Add, delete and clear change only the in-memory list and the
 * grid until SaveContentManegementList replaces the slot's stored entries. SaveContentUSBMemory
 * writes one slot to filelist, scenario and light ID files and then hands them to
 * ClsBRIRORENThread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using BRIROREN.Common;
using Privatra.Drawing;
using FlatContentsDataManager;
using FlatContentsDataManager.Data.SupportContents;
using Privatra.Crypt;
using BRIROREN.Window;
using System.Diagnostics.CodeAnalysis;
using System.Reflection.Emit;
using System.Reflection;

namespace BRIROREN.View
{
    /// <summary>
    /// 静止画コンテンツ送信画面
    /// </summary>
    public partial class FlatContentsView : System.Windows.Forms.UserControl
    {
        #region 定数宣言 -------------------------------------------------------
        /// <summary>デフォルトの再生時間</summary>
        static public int DEFAULT_PLAYBACKTIME = 10;
        /// <summary>
        /// Bounds for the playback time column. DataGridView_CellEndEdit clamps a typed value into
        /// 3..86400 and truncates it to one decimal. Times read from file details are built as
        /// hours*3600 + minutes*60 + seconds, so the unit is seconds and the upper bound is 24
        /// hours. DEFAULT_PLAYBACKTIME is used when no time can be read or the cell is left empty.
        /// </summary>
        static public int MIN_PLAYBACKTIME = 3;
        static public int MAX_PLAYBACKTIME = 86400;
        #endregion

        #region フィールド -----------------------------------------------------

        /// <summary>データ管理クラス</summary>
        static private ClsBRIRORENDataControl _DataControl = null;
        /// <summary>スレッド管理クラス</summary>
        static private ClsBRIRORENThread _BRIRORENThread = null;
        private const long UPLOAD_CAPACITY = 34359738368;            		// アップロード容量

        /// <summary>
        /// Folder names that SaveContentUSBMemory joins under the common application data folder,
        /// giving Lorvolin\Advance Warning\PJMC\FPContents\Manual\Local. PJMC_FOLDERNAME holds a
        /// backslash, so it adds two folder levels.
        /// </summary>
        private const string LORVOLIN_FOLDERNAME = "Lorvolin";
        private const string PJMC_FOLDERNAME = "Advance Warning\\PJMC";
        private const string TEMP_FOLDERNAME = "FPContents";
        /// <summary>
        /// Names of the three text files SaveContentUSBMemory writes into that folder. Every *.dat
        /// file already in the folder is deleted first, and lightid.dat is produced by encrypting a
        /// temporary file.
        /// </summary>
        private string FILELIST_NAME = "filelist.dat";
        private string SCENARIO_NAME = "scenario.dat";
        private string LIGHTID_NAME = "lightid.dat";
        /// <summary>
        /// Passphrase given to AESCrypt.Encrypt when SaveContentUSBMemory turns the temporary light
        /// ID file into lightid.dat.
        /// </summary>
        private string LIGHTID_AES_PASS = "<LIGHTID_AES_PASSWORD>";
        private string MANUAL_FOLDER = "Manual";
        /// <summary>
        /// Line prefixes for the exported files. Each photo or video line starts with its tag and a
        /// three-digit counter kept separately for photos and for videos, as in PHOTO_001 and
        /// VIDEO_001.
        /// </summary>
        private string PHOTO_TAG = "PHOTO_";
        private string VIDEO_TAG = "VIDEO_";
        /// <summary>
        /// Previewer that _btnFPPreview_Click starts from the folder holding the running
        /// application's executable, with the content path as its only argument.
        /// </summary>
        private string PREVIEW_EXE_NAME = "WindowsMediaPlayerPreview.exe";
        /// <summary>
        /// Copied as a string into ScheduleListNo of each entry added through the file dialog or
        /// the slide conversion. AddPPTContentsList resets it to 0 first, and ScheduleIndex exposes
        /// it.
        /// </summary>
        private int _scheduleListNo = 0;

        private System.Drawing.Color LAYOUT_IMAGE_BACK_COLOR = System.Drawing.Color.Black;
        /// <summary>
        /// Set by SetFlatOperationType. CheckInput switches on it, but every case falls through to
        /// returning true.
        /// </summary>
        private FlatOperationType _flatOpeType = FlatOperationType.None;
        /// <summary>
        /// Path of the content last shown in the preview box. _btnFPPreview_Click hands it to the
        /// previewer after checking that the file still exists.
        /// </summary>
        private string _selectedFilePath = string.Empty;
        /// <summary>
        /// Zero-based slot of the content list being edited, 0 to 49, matching the combo box index.
        /// Slot k is stored with ContentNo k and has the base name Content_ followed by k+1 in two
        /// digits, so slot 4 is Content_05.
        /// </summary>
        private int _selectedContentIndex = 0;	
        private System.Windows.Forms.ToolTip _tooltip;

        /// <summary>
        /// Set while the control loads and while rows are deleted, so DataGridView_SelectionChanged
        /// and RedrawImage skip the warning for contents that fail CheckInput. The selection
        /// handler and the load and delete handlers set it back to false.
        /// </summary>
        private bool _contentsCheckDisAllowed = false;
        /// <summary>
        /// Set by _cbxContentList_TextChanged when the typed name differs from _listname_Old. While
        /// true, _btnListNameChange_Click checks for a duplicate name and stamps the name onto the
        /// current entries, and SaveContentManegementList applies the combo text as the changed
        /// name.
        /// </summary>
        private bool _contentListNameChangeFlag = false;
        /// <summary>
        /// Set by _btnListClear_Click. While it is true, setFPContentsPathAndLeyoutImage clears the
        /// preview instead of drawing; adding files, renaming and changing the slot reset it.
        /// </summary>
        private bool _contentListNameClearFlag = false;
        /// <summary>
        /// Mirrors the argument of SetListNameChange. When true, _btnListNameChange_Click refuses
        /// to name a slot that has neither stored nor current entries.
        /// </summary>
        private bool _contentListNameChangeSettingFlag = false;
        /// <summary>
        /// True while a delete has every row checked; DataGridView_SelectionChanged then skips its
        /// CheckInput warning.
        /// </summary>
        private bool _contentAllDeleteFlag = false;
        /// <summary>
        /// _contentDeleteFlag is held while _btnFPDeleteList_Click and _btnListClear_Click remove
        /// rows, and _contentRedrawFlag while RedrawImage draws. DataGridView_SelectionChanged and
        /// ImageViewTread return at once while either is set, so the grid events raised by these
        /// changes start no preview thread.
        /// </summary>
        private bool _contentDeleteFlag = false;
        private bool _contentRedrawFlag = false;
        /// <summary>
        /// Guards setFPContentsPathAndLeyoutImage against a second call while a thumbnail is being
        /// built; the later call returns false without drawing.
        /// </summary>
        private bool _contentImageProcessFlag = false;
        /// <summary>
        /// Held true only around Rows.Clear in _cbxContentList_SelectedIndexChanged, so the
        /// selection changes raised while the rows go away are ignored.
        /// </summary>
        private bool _contentListClearFlag = false;
        /// <summary>
        /// _viewProcessFlag is true while an ImageViewTread run is working. A selection change
        /// arriving meanwhile sets _viewThreadWaitFlag instead of starting a second thread. When
        /// the running thread finishes it starts one more run, so a burst of changes collapses into
        /// a single further run.
        /// </summary>
        private bool _viewProcessFlag = false;
        private bool _viewThreadWaitFlag = false;
        /// <summary>
        /// Set while a warning box from the selection, redraw or preview code is open. A handler
        /// that reaches the same code while it is set skips its own box, so the warnings don't
        /// stack.
        /// </summary>
        private bool _messageDisplayFlag = false;
        /// <summary>
        /// Makes the portrait warning in DataGridView_FPFileList_CellContentClick appear once for
        /// the life of this control; nothing resets it.
        /// </summary>
        private bool _bPortraitMSGCheck = false;
        /// <summary>
        /// Last preview thread started. It is created as a background thread, so it does not keep
        /// the process alive on exit.
        /// </summary>
        Thread workerThread = null;

        List<FPContentsFileInfo> _schFlatContentsinfo = new List<FPContentsFileInfo>();

        private FlatContentsDataManager.FlatContentsDataManager.FPContentsDeliveryList _flatContentDeliveryList
            = new FlatContentsDataManager.FlatContentsDataManager.FPContentsDeliveryList();

        /// <summary>
        /// Folder returned by the last file dialog; _btnFPAddList_Click opens the next dialog there
        /// instead of the pictures folder.
        /// </summary>
        private string _oldSelectFolder = string.Empty;
        private List<ClsProjectorInfo> _targetList = new List<ClsProjectorInfo>();
        /// <summary>
        /// Every light ID record last loaded, expired ones included. SaveContentUSBMemory looks
        /// records up here by ManagedNumber, while Column_LightID offers only the unexpired ones.
        /// </summary>
        private List<ClsLightIDInformation> _lstLightIDInformation = new List<ClsLightIDInformation>();

        /// <summary>
        /// Snapshot of the stored entries of all slots, taken by InitialSetting and
        /// SetDefaultContentInfo. The rename and clear handlers read it to build the fifty combo
        /// names.
        /// </summary>
        FPContentManagementList _fpContentManagementList = new FPContentManagementList();
        /// <summary>
        /// Renames made in this session, at most one per slot base name. _btnListNameChange_Click
        /// adds or updates them, and SaveContentManegementList reads them for its messages.
        /// </summary>
        FPContentManagementList _fpContentListName = new FPContentManagementList();
        /// <summary>
        /// Entries of the selected slot in display order. Element i backs grid row i, which the up,
        /// down, delete and edit handlers rely on when they index one by the other.
        /// </summary>
        FPContentManagementList _fpCurrentContentList = new FPContentManagementList();
        /// <summary>
        /// Last slot _cbxContentList_SelectedIndexChanged handled. It starts at -1 so the first
        /// real selection is not mistaken for a repeat.
        /// </summary>
        private int _selectedContentIndexOld = -1;
        /// <summary>
        /// Slot matched by name in setFlatContentsInfo; _btnListNameChange_Click reselects it when
        /// it refuses to name an empty slot.
        /// </summary>
        private int _selectedContentIndexOrg = -1;
        /// <summary>
        /// Name last given to the selected slot when _fpContentListName was still empty; it
        /// replaces that slot's entry while the combo list is rebuilt.
        /// </summary>
        private string _contentsListChangedName = string.Empty;
        private bool _singleMode = true;
        /// <summary>
        /// Last combo text _cbxContentList_TextChanged accepted. Text that fails its checks is
        /// replaced by this value.
        /// </summary>
        private string _listname_Old = string.Empty;
        /// <summary>
        /// Length limit for a list name, equal to the combo box MaxLength of 32 set in the
        /// designer.
        /// </summary>
        private int MAX_LENGTH = 32;
        BRIROREN.Window.IxritecMessageBox _ixritecMessage = new BRIROREN.Window.IxritecMessageBox();
        #endregion

        #region プロパティ -----------------------------------------------------
        /// <summary>
        /// Exposes _scheduleListNo, the value copied into ScheduleListNo of newly added entries.
        /// </summary>
        public int ScheduleIndex
        {
            get
            {
                return _scheduleListNo;
            }
            set
            {
                _scheduleListNo = value;
            }
        }
        #endregion

        #region イベント -------------------------------------------------------

        /// <summary>プレビューの起動開始を通知する</summary>
        public event EventHandler PreviewExeStarted;

        /// <summary>
        /// Raised from _btnFPPreview_Click just before the previewer is launched.
        /// </summary>
        private void onPreviewExeStarted(EventArgs e)
        {
            // 誰かハンドラー持ってたら、発動。
            if (PreviewExeStarted != null)
            {
                PreviewExeStarted(this, e);
            }
        }

        /// <summary>プレビューの終了を通知する</summary>
        public event EventHandler PreviewExeEnded;

        /// <summary>
        /// Raised in the finally block of _btnFPPreview_Click, so within that handler each start
        /// notification is followed by this one, even when the launch fails.
        /// </summary>
        private void onPreviewExeEnded(EventArgs e)
        {
            // 誰かハンドラー持ってたら、発動。
            if (PreviewExeEnded != null)
            {
                PreviewExeEnded(this, e);
            }
        }

        #endregion

        #region コンストラクタ -------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FlatContentsView()
        {
            // Creates the child controls, so it has to run before SetLocalizeString writes their
            // texts.
            InitializeComponent();

            // リソースの文字列を設定
            this.SetLocalizeString();

            // 共有情報のインスタンスを保持
            _DataControl = ClsBRIRORENDataControl.GetInstance();
            // Both singletons are stored in static fields, so every instance of this view shares
            // them and each construction assigns them again.
            _BRIRORENThread = ClsBRIRORENThread.GetInstance();

            // Enabled buttons use a black back colour; disabled ones get SystemColors.Control with
            // DimGray text. This pairing is repeated wherever the code toggles a button.
            this._btnFPAddList.Enabled = true;
            this._btnFPAddList.BackColor = Color.Black;
            this._btnFPAddList.ForeColor = Color.White;
            this._btnUP.Enabled = true;
            this._btnUP.BackColor = Color.Black;
            this._btnDOWN.Enabled = true;
            this._btnDOWN.BackColor = Color.Black;
            this._btnFPPreview.Enabled = false;
            this._btnFPPreview.BackColor = System.Drawing.SystemColors.Control;
            this._btnFPPreview.ForeColor = System.Drawing.Color.DimGray;
            this._btnFPDeleteList.Enabled = false;
            this._btnFPDeleteList.BackColor = System.Drawing.SystemColors.Control;
            this._btnFPDeleteList.ForeColor = System.Drawing.Color.DimGray;
            this._btnListNameChange.Enabled = false;
            this._btnListNameChange.BackColor = System.Drawing.SystemColors.Control;
            this._btnListNameChange.ForeColor = System.Drawing.Color.DimGray;

            _contentListNameChangeSettingFlag = false;

            // The tooltip is attached only to the slide conversion button, to explain why it is
            // disabled.
            _tooltip = new ToolTip();
            // ツールチップが表示されるまでの時間
            _tooltip.InitialDelay = 2000;

            // 複数のツールチップを表示する場合に、最初のツールチップが表示されてから次のツールチップが表示されるまでの時間
            _tooltip.ReshowDelay = 1000;

            // ツールチップの表示時間
            _tooltip.AutoPopDelay = 5000;

            // ツールチップが非アクティブなコントロールに関連付けられているときでも常に表示
            _tooltip.ShowAlways = false;

            // PowerPointのインストール確認
            Type powerPointType = null;
            // The button is enabled only when the Powerpoint.Application ProgID resolves to a
            // type. A null result, or the caught exception, leaves it disabled with the
            // explanatory tooltip.
            try
            {
                powerPointType = Type.GetTypeFromProgID("Powerpoint.Application");
            }
            catch (NotImplementedException)
            {
                // Mono looks up no ProgID (no COM activation): PowerPoint counts as not installed.
            }
            if (powerPointType != null)
            {
                this._btnPPTNewList.Enabled = true;
                this._btnPPTNewList.BackColor = Color.Black;
                this._btnPPTNewList.ForeColor = Color.White;
            }
            else
            {
                // ShowAlways is switched on only in this branch, where the tooltip carries the
                // reason the button is unusable.
                _tooltip.ShowAlways = true;
                _tooltip.SetToolTip(this._btnPPTNewList, string.Format(BRIROREN.Resource.ClsZendaRa.GetString("Msg.FlatContentsView.PowerPoint_notInstall")));
                this._btnPPTNewList.Enabled = false;
                this._btnPPTNewList.BackColor = System.Drawing.SystemColors.Control;
                this._btnPPTNewList.ForeColor = System.Drawing.Color.DimGray;
            }
        }
        #endregion

        #region Event handler
        #region public-method --------------------------------------------------
        /// <summary>
        /// ユーザーが作成したリストの情報を設定する
        /// </summary>
        /// <param name="list">コンテンツリスト情報</param>
        public void SetFPContentsInfoManual(FPContentManagementList list)
        {
            // An empty list returns before anything changes. Otherwise the delete button is
            // enabled and _fpCurrentContentList is rebuilt from the entries whose ContentNo equals
            // the selected slot, adding one grid row for each. Existing grid rows are not removed
            // here, which is why both callers clear the rows first.
            if (list.Count == 0)
            {
                return;
            }
            this._btnFPDeleteList.Enabled = true;
            this._btnFPDeleteList.BackColor = System.Drawing.Color.Black;
            this._btnFPDeleteList.ForeColor = System.Drawing.Color.White;

            _fpCurrentContentList.Clear();
            foreach (FPContentListInfo filelist1 in list)
            {
                if (_selectedContentIndex == filelist1.ContentNo)
                {
                    AddFPContentsFileList(filelist1);
                    _fpCurrentContentList.Add(filelist1);
                }
            }
        }
        /// <summary>
        /// FlatOperationTypeの設定
        /// </summary>
        /// <param name="type">operationType</param>
        public void SetFlatOperationType(FlatContentsDataManager.FlatOperationType type)
        {
            // Stored locally for CheckInput and passed on to the shared contents info.
            _flatOpeType = type;
            _DataControl.FPContentsInfo.SetFlatOperationType(type);
        }

        #endregion

        #region private-method -------------------------------------------------

        /// <summary>
        /// リソースに置き換える
        /// </summary>
        private void SetLocalizeString()
        {
            // All header and button texts come from resource keys. The file path label starts
            // empty and is filled when a row is shown.
            this.Text = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.Title");
            this.Column_Selected.HeaderText = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.ColumnIndex");
            this.Column_Filename.HeaderText = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.ColumnFileName");
            this.Column_IntervalTime.HeaderText = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.ColumnIntervalTime");
            this.Column_LightID.HeaderText = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.ColumnLightID");
            this.Column_Portrait.HeaderText = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.ColumnPortrait");
            this._btnPPTNewList.Text = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.NewList");
            this._btnLightID.Text = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.LightID");
            this._btnFPAddList.Text = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.AddList");
            this._btnFPDeleteList.Text = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.DeleteList");
            this._lblFPLayoutImage.Text = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.SelectContents");
            this._btnFPPreview.Text = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.Preview");
            this._gbxFPLayerFileList.Text = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.ContentsList");
            this._chkSelectAll.Text = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.SelectAll");
            this._gbxFPPlayList.Text = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.PlayList");
            this._lblContentsOverwriteMessage.Text = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.OverwriteMessage");
            this._lblContentListName.Text = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.ListName");
            this._btnListNameChange.Text = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.ListNameChange");
            this._btnListClear.Text = BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.ListClear");
            this._lblFilePath.Text = "";
        }

        /// <summary>
        /// FPファイルのパスとプレビューをクリアして、デフォルトの無地の画像を表示する
        /// </summary>
        private void clearFPContentsPathAndLeyoutImage()
        {
            // Empties the preview box through setLayoutImage(null) and greys out the preview
            // button.
            this.setLayoutImage(null);
            this._btnFPPreview.Enabled = false;
            this._btnFPPreview.BackColor = System.Drawing.SystemColors.Control;
            this._btnFPPreview.ForeColor = System.Drawing.Color.DimGray;
        }
        /// <summary>
        /// スケジュール落とし先のレイアウトの見本を作って、表示する
        /// </summary>
        /// <param name="originalimage">オリジナルの壁紙</param>
        private void setLayoutImage(Image originalimage)
        {
            // The previous image is disposed before being replaced, because the box owns the
            // bitmap built on the last call. A null argument leaves the box empty on the black
            // background.
            this._pbxFPLayoutImage.BackColor = this.LAYOUT_IMAGE_BACK_COLOR;
            this._pbxFPLayoutImage.SizeMode = PictureBoxSizeMode.Zoom;

            //再表示時にゴミが残るので、先に表示をクリアする。
            if (this._pbxFPLayoutImage.Image != null)
            {
                this._pbxFPLayoutImage.Image.Dispose();
                this._pbxFPLayoutImage.Image = null;
            }

            if (originalimage == null)
            {
                return;
            }

            // Scales the source to WIDE_SIZE keeping its aspect ratio, places it on a background
            // of that size, then scales the result to the box's client size. The two intermediates
            // are disposed by the using blocks, the last bitmap goes to the box, and the caller
            // keeps ownership of originalimage.
            using (Image resizingImg = Resizer.ScalingFixedAspect(originalimage, BRIROREN.Data.ImageDistSetting.WIDE_SIZE))
            {

                using (Image backImg = BRIROREN.Data.ImageDistSetting.GetBackgoundImage(BRIROREN.Data.ImageDistSetting.WIDE_SIZE, resizingImg, this.LAYOUT_IMAGE_BACK_COLOR))
                {
                    Image drawImg = Resizer.ScalingAtOnec(backImg, this._pbxFPLayoutImage.ClientSize, System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic);
                    this._pbxFPLayoutImage.Image = drawImg; ;
                }
            }
        }

        /// <summary> コンテンツファイルフィルタ 生成 </summary>
        /// <remarks>ダイアログで使用するファイルフィルタを生成する。</remarks>
        private string createFilter()
        {
            // Builds an open-file filter from the supported extensions. If the list were .jpg and
            // .png, the filter would be "*.jpg;*.png" and the result would read "desc
            // (*.jpg;*.png)|*.jpg;*.png".
            string desc = BRIROREN.Resource.ClsZendaRa.GetString("SendContentsView.FileDialogFilterTitle");
            string[] suport = FPSupportContents.GetSupportContentsExtensionList();
            string filter = string.Format("*{0}", string.Join(";*", suport));
            return string.Format("{0} ({1})|{1}", desc, filter);
        }

        /// <summary>
        /// Delegate types used with Invoke and BeginInvoke, so the worker thread can have label and
        /// preview updates run on the UI thread.
        /// </summary>
        delegate void SetTextCallback(string text);
        /// <summary>
        /// デリゲート（コントロールの非同期の呼び出し） スレッド対応
        /// </summary>
        private delegate void clearFPContentsPathAndLeyoutImageDelegate();
        /// <summary>
        /// デリゲート（コントロールの非同期の呼び出し） スレッド対応
        /// </summary>
        private delegate bool setFPContentsPathAndLeyoutImageDelegate(FPContentsBase contents);

        /// <summary>
        /// FPファイルのパスとプレビューをセットする
        /// </summary>
        /// <param name="contents">コンテンツ情報</param>
        private bool setFPContentsPathAndLeyoutImage(FPContentsBase contents)
        {
            // Returns false when nothing is drawn: no contents, contents failing CheckInput, a
            // list that was just cleared, or a draw already in progress. Only the first two cases
            // clear the preview. On success the preview button is enabled for Movie, H264 and MP2
            // contents only.
            if (contents == null)
            {
                clearFPContentsPathAndLeyoutImage();
                return false;
            }
            if (contents.CheckInput() != FPErrorId.Success || _contentListNameClearFlag == true)
            {
                clearFPContentsPathAndLeyoutImage();
                return false;
            }
            if (_contentImageProcessFlag)
            {
                return false;
            }

            _contentImageProcessFlag = true;

            _selectedFilePath = contents.FilePath;

            if ((contents.Type == FPContentsType.Movie) || (FPContentsType.H264 == contents.Type) || (FPContentsType.MP2 == contents.Type))
            {
                this._btnFPPreview.Enabled = true;
                this._btnFPPreview.BackColor = Color.Black;
                this._btnFPPreview.ForeColor = Color.White;
            }
            else
            {
                this._btnFPPreview.Enabled = false;
                this._btnFPPreview.BackColor = System.Drawing.SystemColors.Control;
                this._btnFPPreview.ForeColor = System.Drawing.Color.DimGray;
            }
            // Pauses 100 ms on the calling thread before the thumbnail is built. When posted by
            // ImageViewTread, that calling thread is the UI thread.
            System.Threading.Thread.Sleep(100);
            // setLayoutImage draws from scaled copies, so the thumbnail can be disposed as soon as
            // the call returns.
            using (Image originalImage = contents.CreateThumbnail())
            {
                this.setLayoutImage(originalImage);
            }
            _contentImageProcessFlag = false;
            return true;
        }

        /// <summary>
        /// エラーIDに対するメッセージを取得します
        /// </summary>
        /// <param name="errorId">エラーID ZendaRaと合わせること</param>
        /// <returns>メッセージ</returns>
        private string getErrorMessage(FPErrorId errorId, FPContentsBase contents)
        {
            // The resource key is "SupportContents.ErrorId." followed by the enum name, so
            // NotSupportContents reads "SupportContents.ErrorId.NotSupportContents". Only
            // ImageContentsSizeOver fills placeholders, with the extension and the maximum width
            // and height. Callers pass null contents freely, and a null or non-image contents
            // yields the raw text.
            string message = string.Empty;
            message = BRIROREN.Resource.ClsZendaRa.GetString("SupportContents.ErrorId." + errorId.ToString());
            if (errorId == FPErrorId.ImageContentsSizeOver)
            {
                FPImageContents content = contents as FPImageContents;
                if (content == null)
                {
                    return message;
                }
                return string.Format(message, content.Extension, content.MaxSize.Width, content.MaxSize.Height);
            }
            else
            {
                return message;
            }
        }

        /// <summary>
        /// 入力チェックを行います
        /// </summary>
        /// <returns>入力OKならTrue, NGならFalse</returns>
        public bool CheckInput()
        {
            // Every case breaks and the method returns true, whatever _flatOpeType holds.
            switch (_flatOpeType)
            {
                case FlatOperationType.None:
                    break;
                case FlatOperationType.Create:
                    break;
                case FlatOperationType.Edit:
                    break;
                case FlatOperationType.Send:
                    break;
            }
            return true;
        }

        /// <summary>
        /// 作成ボタンがクリックされた時の対応を行います。
        /// </summary>
        public bool CreateButtonClick()
        {
            // _btnCreateFile_Click has an empty body, so this call does nothing before returning
            // true.
            this._btnCreateFile_Click(null, null);
            return true;
        }

        /// <summary>
        /// 画像・動画コンテンツリスト設定
        /// </summary>
        public void SettingContentList()
        {
            // Renumbers FilelistIndex from 1 in list order and passes each entry to the data
            // control, so entries A, B and C get 1, 2 and 3.
            int i = 1;
            foreach (FPContentListInfo filelist1 in _fpContentManagementList)
            {
                filelist1.FilelistIndex = i;
                _DataControl.FPContentsInfo.AddContentsListInfo(filelist1);
                i++;
            }
        }
        /// <summary>
        /// データグリッドビューの選択行が変更された時の処理を行います。
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント情報</param>
        private void DataGridView_SelectionChanged(object sender, System.EventArgs e)
        {
            // Returns at once while the control is loading, clearing, deleting or redrawing. Those
            // operations change the selection themselves and show the preview on their own.
            if (this.DataGridView_FPFileList.CurrentCell == null)
            {
                return;
            }
            if (_viewProcessFlag || _contentDeleteFlag || _contentRedrawFlag || _contentListClearFlag)
            {
                return;
            }
            // Opens the current cell for editing. For the playback time column F2 is sent and for
            // the light ID column F4, which in a DataGridView place the caret in the text and drop
            // down the combo list.
            this.DataGridView_FPFileList.BeginEdit(true);
            
            int colIndex = this.DataGridView_FPFileList.CurrentCell.ColumnIndex;
            if (colIndex == 2)
            {
                System.Windows.Forms.SendKeys.Send("{F2}");
            }
            else if (colIndex == 3)
            {
                System.Windows.Forms.SendKeys.Send("{F4}");
            }

            int colindex = 0;
            string filePath = null;

            SetText("");

            if (this.DataGridView_FPFileList.CurrentCell == null)
            {
                return;
            }
            colindex = this.DataGridView_FPFileList.CurrentCell.RowIndex;

            // Row indexes map directly onto _fpCurrentContentList. With 3 entries, row 2 gives a
            // path; row 3 leaves filePath null, and nothing is shown.
            if (_fpCurrentContentList.Count >= (colindex + 1))
            {
                filePath = _fpCurrentContentList[colindex].FilePath;
            }
            if (filePath != null)
            {
                FPContentsBase contents = FPSupportContents.CreateContents(filePath);

                // A null result means the file type isn't supported. The warning is built from the
                // fixed NotSupportContents id, and no preview thread starts.
                if (contents == null)
                {
                    string message0 = this.getErrorMessage(FPErrorId.NotSupportContents, contents);
                    if (!_messageDisplayFlag)
                    {
                        _messageDisplayFlag = true;
                        BRIROREN.Window.IxritecMessageBox.Show(message0, BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _messageDisplayFlag = false;
                    }
                    return;
                }
                SetText("");
                SetText(filePath);
                _selectedFilePath = contents.FilePath;
                FPErrorId errorId = contents.CheckInput();
                // A failed CheckInput clears the preview and warns, except while loading or
                // deleting (_contentsCheckDisAllowed) or while all rows are being deleted.
                if (errorId != FPErrorId.Success && _contentsCheckDisAllowed == false && _contentAllDeleteFlag == false)
                {
                    this.clearFPContentsPathAndLeyoutImage();
                    string message = this.getErrorMessage(errorId, contents);
                    if (!_messageDisplayFlag)
                    {
                        _messageDisplayFlag = true;
                        BRIROREN.Window.IxritecMessageBox.Show(message, BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _messageDisplayFlag = false;
                    }
                    _contentsCheckDisAllowed = false;
                    return;
                }

                // Starts a preview thread unless one is already running. In that case the request
                // is recorded in _viewThreadWaitFlag for the running thread to pick up.
                _viewThreadWaitFlag = false;
                if (_viewProcessFlag == false)
                {
                    workerThread = new Thread(new ThreadStart(ImageViewTread));
                    workerThread.IsBackground = true;
                    workerThread.Start();
                }
                else
                {
                    _viewThreadWaitFlag = true;
                }
            }
            _contentsCheckDisAllowed = false;
        }

        /// <summary>
        /// Runs off the UI thread. It resolves the row to show, builds the contents object, and
        /// posts both the clearing and the drawing back to the UI thread with BeginInvoke. Before
        /// it ends it starts one more run if a selection change was recorded while it worked.
        /// </summary>
        private void ImageViewTread()
        {
            int colindex = 0;
            string filePath = null;

            if (this.DataGridView_FPFileList.CurrentCell == null)
            {
                return;
            }
            if (_viewProcessFlag || _contentDeleteFlag || _contentRedrawFlag)
            {
                return;
            }
            _viewProcessFlag = true;
            colindex = this.DataGridView_FPFileList.CurrentCell.RowIndex;
            // The grid allows one selected full row, so the first row whose file name cell is
            // selected is the one to show; the current cell's row is the fallback.
            for (int index = 0; index < DataGridView_FPFileList.Rows.Count; index++)
            {
                if (DataGridView_FPFileList[1, index].Selected)
                {
                    colindex = index;
                    break;
                }
            }

            if (_fpCurrentContentList.Count >= (colindex + 1))
            {
                filePath = _fpCurrentContentList[colindex].FilePath;
            }
            if (filePath != null)
            {
                // BeginInvoke queues both calls in order, so the preview is cleared before the new
                // thumbnail is drawn, while this thread carries on without waiting.
                this.BeginInvoke(new clearFPContentsPathAndLeyoutImageDelegate(this.clearFPContentsPathAndLeyoutImage));
                FPContentsBase contents = FPSupportContents.CreateContents(filePath);
                this.BeginInvoke(new setFPContentsPathAndLeyoutImageDelegate(this.setFPContentsPathAndLeyoutImage), contents);
                // The flag is cleared before the follow-up check, so the new thread started below
                // passes the _viewProcessFlag test at its start.
                _viewProcessFlag = false;
                if (_viewThreadWaitFlag)
                {
                    _viewThreadWaitFlag = false;
                    workerThread = new Thread(new ThreadStart(ImageViewTread));
                    workerThread.IsBackground = true;
                    workerThread.Start();
                }
            }
            else
            {
                _viewProcessFlag = false;
            }
        }

        /// <summary>
        /// ファイルパス表示のテキスト設定 スレッド対応
        /// </summary>
        private void SetText(string text)
        {
            // Off the UI thread the call re-enters itself through Invoke, which waits until the
            // label has been updated on the UI thread.
            if (_lblFilePath.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetText);
                this.Invoke(d, new object[] { text });
            }
            else
            {
                _lblFilePath.Text = text;
            }
        }

        /// <summary>
        /// カリキュレーションの切り捨て処理
        /// </summary>
        public static double ToRoundDown(double dValue, int iDigits)
        {
            // Cuts to iDigits decimals toward zero: 12.37 with 1 digit gives floor(123.7)/10 =
            // 12.3, and -12.37 gives ceiling(-123.7)/10 = -12.3. Zero takes the Ceiling branch and
            // stays 0.
            double dCoef = System.Math.Pow(10, iDigits);

            return dValue > 0 ? System.Math.Floor(dValue * dCoef) / dCoef :
                                System.Math.Ceiling(dValue * dCoef) / dCoef;
        }

        /// <summary> コンテンツ情報を画像に設定する</summary>
        /// <param name="contentslistName">選択するコンテンツリスト名</param>
        /// <param name="singleMode">シングルモード</param>
        public void setFlatContentsInfo(string contentslistName,bool singleMode)
        {
            // Reloads the light ID records and fills Column_LightID with an empty item followed by
            // the managed numbers that have not expired, keeping every record in
            // _lstLightIDInformation. It then builds the fifty combo names and selects the named
            // list, or slot 0.
            _singleMode = singleMode;


            _DataControl.LightIDInfo.GetLightIDInfoList();
            ClsLightIDInformation[] list = new ClsLightIDInformation[_DataControl.LightIDInfo.LightIDList.Count];

            list = _DataControl.LightIDInfo.LightIDList.ToArray();


			Column_LightID.Items.Clear();
            _lstLightIDInformation.Clear();
            // The leading empty item lets a row carry no light ID. A combo cell only accepts
            // values present in its item list, which is why AddFPContentsFileList checks a number
            // against these items before writing it.
            Column_LightID.Items.Add("");
            DateTime expTime = DateTime.Now;
            DateTime expTime2 = expTime;
            for (int i = 0; i < list.Length; i++)
            {
                // An expiry containing 'T' is cut at 'Z', its '-' replaced by '/' and its 'T' by a
                // space, then parsed. A record is offered when that time is not earlier than now.
                if (list[i].ExpirationDate.IndexOf("T") != -1)
                {
                    int index = list[i].ExpirationDate.IndexOf("Z");
                    expTime2 = DateTime.Parse(list[i].ExpirationDate.Substring(0, index).Replace('-', '/').Substring(0, index).Replace('T', ' '));
                }
                if (expTime2 >= expTime)
                {
                    Column_LightID.Items.Add(list[i].ManagedNumber);
				}
            }

            for (int i = 0; i < list.Length; i++)
            {
                _lstLightIDInformation.Add(list[i]);
            }

            _cbxContentList.Items.Clear();
            FPContentManagementList _filelist_tmp = new FPContentManagementList();
            _filelist_tmp = _DataControl.FPContentsInfo.GetContentsListInfo();
            // One combo item per slot, 50 in all. Slot k shows Content_ followed by k+1 in two
            // digits, unless a stored entry of that slot carries a non-empty
            // ContentListChangedName; the first such name is used.
            for (int num = 0; num < 50; num++)
            {
                string num_str = "";
                num_str = string.Format("Content_{0}", (num + 1).ToString("D2"));
                foreach (FPContentListInfo filelist1 in _filelist_tmp)
                {
                    string num_str1 = string.Format("Content_{0}", (filelist1.ContentNo + 1).ToString("D2"));
                    if (num_str == num_str1)
                    {
                        if (filelist1.ContentListChangedName != null && filelist1.ContentListChangedName != string.Empty)
                        {
                            num_str = filelist1.ContentListChangedName;
                            break;
                        }
                    }
                }
                _cbxContentList.Items.Add(num_str);
            }
            // An empty or null name selects slot 0. Otherwise the first item whose text matches is
            // selected and recorded as the original and the last accepted name. A name matching no
            // item leaves the selection as it was.
            if (contentslistName == string.Empty || contentslistName == null)
            {
                _cbxContentList.SelectedIndex = 0;
                _selectedContentIndex = 0;
            }
            else
            {
                for (int i = 0;i < _cbxContentList.Items.Count;i++)
                {
                    if (_cbxContentList.Items[i].ToString() == contentslistName)
                    {
                        _listname_Old = contentslistName;
                        _cbxContentList.SelectedIndex = i;
                        _selectedContentIndex = i;
                        _selectedContentIndexOrg = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Draws the entry at index on the calling thread, without the worker, and sets the path
        /// label. While it runs, _contentRedrawFlag keeps the selection handler and the worker
        /// idle.
        /// </summary>
        private void RedrawImage(int index)
        {
            int colindex = 0;
            string filePath = null;

            this._lblFilePath.Text = "";
            if (this.DataGridView_FPFileList.CurrentCell == null)
            {
                return;
            }
            _contentRedrawFlag = true;
            colindex = this.DataGridView_FPFileList.CurrentCell.RowIndex;

            if (_fpCurrentContentList.Count >= (index + 1))
            {
                filePath = _fpCurrentContentList[index].FilePath;
            }
            if (filePath != null)
            {
                this.clearFPContentsPathAndLeyoutImage();

                FPContentsBase contents = FPSupportContents.CreateContents(filePath);
                if (contents == null)
                {
                    string message0 = this.getErrorMessage(FPErrorId.NotSupportContents, contents);
                    if (!_messageDisplayFlag)
                    {
                        _messageDisplayFlag = true;
                        BRIROREN.Window.IxritecMessageBox.Show(message0, BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _messageDisplayFlag = false;
                    }
                    _contentRedrawFlag = false;
                    return;
                }
                _selectedFilePath = contents.FilePath;


                FPErrorId errorId = contents.CheckInput();
                // The warning is skipped while _contentsCheckDisAllowed is set, yet the method
                // still returns without drawing, so a failing entry shows no preview.
                if (errorId != FPErrorId.Success && _contentsCheckDisAllowed == false)
                {
                    string message = this.getErrorMessage(errorId, contents);
                    if (!_messageDisplayFlag)
                    {
                        _messageDisplayFlag = true;
                        BRIROREN.Window.IxritecMessageBox.Show(message, BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _messageDisplayFlag = false;
                    }
                    _contentRedrawFlag = false;
                    return;
                }                
                this.setFPContentsPathAndLeyoutImage(contents);

                // The full path is shown when its measured width in this control's font is less
                // than the panel width. Otherwise it is shortened.
                Graphics g = this.CreateGraphics();
                SizeF strSize = g.MeasureString(contents.FilePath,this.Font);
                g.Dispose();

                if (this._gbxFPLayerFileList.Width > strSize.Width)
                {
                    this._lblFilePath.Text = contents.FilePath;
                }
                else
                {
                    // Keeps at most the first four directory parts. For a folder C:\a\b\c\d\e and
                    // the file f.jpg, the parts C:, a, b and c are kept and the label reads
                    // C:\a\b\c\・・・\f.jpg.
                    string fileName = System.IO.Path.GetFileName(contents.FilePath);
                    string dirName = System.IO.Path.GetDirectoryName(contents.FilePath);
                    char sp = System.IO.Path.DirectorySeparatorChar;
                    string[] ary = dirName.Split(sp);
                    string tmp = string.Empty;
                    for (int k = 0; k < ary.Length; k++)
                    {
                        if (k > 3)
                        {
                            break;
                        }
                        tmp += ary[k];
                        tmp += sp.ToString();
                    }
                    string dispStr = string.Format("{0}・・・{1}{2}",tmp,sp,fileName);
                    this._lblFilePath.Text = dispStr;
                }

                _contentRedrawFlag = false;
            }
        }
        /// <summary>
        /// FPコンテンツタイプの取得
        /// </summary>
        private FPContentsType GetContentType(string file)

        {
            // Classifies a name by substring search, so the extension can appear anywhere in the
            // name. The first matching branch wins, which puts clip.mp4 in Movie rather than H264.
            // Names matching nothing stay ExternalFolder, and SaveContentUSBMemory refuses that
            // type.
            FPContentsType type = FPContentsType.ExternalFolder;
            if ((file.IndexOf(".jpg") != -1) || (file.IndexOf(".jpeg") != -1))
            {
                type = FPContentsType.Image;
            }
            else if (file.IndexOf(".jpe") != -1)
            {
                type = FPContentsType.Photo;
            }
            else if (file.IndexOf(".bmp") != -1)
            {
                type = FPContentsType.Font;
            }
            else if ((file.IndexOf(".avi") != -1) || (file.IndexOf(".wmv") != -1) || (file.IndexOf(".mp4") != -1) || (file.IndexOf(".mov") != -1))
            {
                type = FPContentsType.Movie;
            }
            else if (file.IndexOf(".mkv") != -1 || file.IndexOf(".asf") != -1 || file.IndexOf(".ts") != -1 || file.IndexOf(".mts") != -1 || file.IndexOf(".mp4") != -1 || file.IndexOf(".3gp") != -1 || file.IndexOf(".flv") != -1 || file.IndexOf(".f4v") != -1)
            {
                type = FPContentsType.H264;
            }
            else if (file.IndexOf(".mpg") != -1 || file.IndexOf(".mpeg") != -1)
            {
                type = FPContentsType.MP2;
            }
            else if (file.IndexOf(".ppt") != -1 || file.IndexOf(".pptx") != -1)
            {
                type = FPContentsType.ExternalFolder;
            }
            return type;
        }
        /// <summary>
        /// プレビューボタンがクリックされたときの処理を行います。
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント情報</param>
        private void _btnFPPreview_Click(object sender, System.EventArgs e)
		{
            // Launches the previewer for _selectedFilePath and stays in this handler until the
            // previewer exits. A missing file gives a warning and clears the preview instead. Any
            // exception during the launch shows the failure message.
            Process _process = new Process();

            try
            {
                this._btnFPPreview.BackColor = System.Drawing.SystemColors.Control;
                this._btnFPPreview.ForeColor = System.Drawing.Color.DimGray;

                // プレビュー起動開始
                onPreviewExeStarted(EventArgs.Empty);

                //プレビュー対象ファイルの有無
                string previewerPath = this._selectedFilePath;

                // プレビュー実行処理
                if (!System.IO.File.Exists(previewerPath))
                {
                    string message = this.getErrorMessage(FPErrorId.ContentsNotFound, null);
                    if (!_messageDisplayFlag)
                    {
                        _messageDisplayFlag = true;
                        BRIROREN.Window.IxritecMessageBox.Show(message, BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        _messageDisplayFlag = false;
                    }
                    this.clearFPContentsPathAndLeyoutImage();
                    return;
                }
                // The previewer is taken from the application's own folder, and the content path
                // is wrapped in quotes so a path with spaces arrives as a single argument.
                string exePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath),PREVIEW_EXE_NAME);

                ProcessStartInfo psInfo = new ProcessStartInfo();
                psInfo.UseShellExecute = true;
                // ファイル名
                psInfo.FileName = exePath;
                // パス指定
                psInfo.Arguments = $"\"{previewerPath}\"";
                // プロセス実行
                _process.StartInfo = psInfo;
                _process.Start();

                // Application.DoEvents keeps the UI pumping messages while this loop waits, so
                // other handlers can run before the previewer is closed.
                while (!_process.HasExited)
                {
                    Application.DoEvents();
                }
            }
            catch
            {
                IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("SendContentsView.FailedDisplayPreview"),
                                 BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"),
                                 MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // In the finally block a previewer still running is killed and the process object
                // disposed. Exceptions from either step are swallowed so the button colours and
                // PreviewExeEnded are still restored.
                if (_process != null)
                {
                    // プレビュー起動終了
                    try
                    {
                        if (!_process.HasExited)
                        {
                            _process.Kill();
                        }
                    }
                    catch (Exception) { }

                    try
                    {
                        _process.Dispose();
                    }
                    catch (Exception) { }

                    _process = null;
                }
                this._btnFPPreview.BackColor = Color.Black;
                this._btnFPPreview.ForeColor = Color.White;
                onPreviewExeEnded(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 配信情報の作成ボタンがクリックされたときの処理を行います。
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント情報</param>
        private void _btnCreateFile_Click(object sender, System.EventArgs e)
		{
		}
        #region フォームロード
        /// <summary>
        /// 画面がロードされたときの処理を行います。
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント情報</param>
        private void FlatContentsView_Load(object sender, System.EventArgs e)
		{
            // Warnings from failed contents are suppressed while the initial rows are added and
            // redrawn, then allowed again at the end.
            _contentsCheckDisAllowed = true;
            this.InitialSetting();
            ClsBRIRORENMisc.SetAutoSizeColumnsMode(this.DataGridView_FPFileList);

            // list is the same object as _fpContentManagementList, which InitialSetting has just
            // filled with the stored entries of every slot. SetFPContentsInfoManual keeps only
            // those of the selected slot.
            FPContentManagementList list= new FPContentManagementList();
            list = this._fpContentManagementList;
            this.DataGridView_FPFileList.Rows.Clear();
            if (list.Count != 0)
            {
                this.SetFPContentsInfoManual(list);
            }
            this.clearFPContentsPathAndLeyoutImage();
            foreach (DataGridViewRow dr in this.DataGridView_FPFileList.SelectedRows)
            {
                this.RedrawImage(dr.Index);
            }
            _contentsCheckDisAllowed = false;
            _contentListNameChangeSettingFlag = false;
        }
        #endregion 
        #region 初期化処理
        /// <summary>
        /// 画面の初期化処理を行います
        /// </summary>
        private void InitialSetting()
        {
            // Copies the stored entries of all slots into _fpContentManagementList and unchecks
            // the selection column of every row. If reading fails, the snapshot is left empty
            // instead of half filled.
            try
            {
                FPContentManagementList list = new FPContentManagementList();
                this._fpContentManagementList.Clear();
                if (_DataControl == null)
                {
                    return;
                }
                foreach (FPContentListInfo filelist1 in _DataControl.FPContentsInfo.GetContentsListInfo())
                {
                    this._fpContentManagementList.Add(filelist1);
                }

                for (int rows = 0; rows < this.DataGridView_FPFileList.Rows.Count;rows++ )
                {
                    this.DataGridView_FPFileList[0, rows].Value = false;
                }
            }
            catch
            {
                this._fpContentManagementList.Clear();
            }
        }

        #endregion
        #endregion

        #region 操作パネル
        #region アップストリーム削除・アップ・ダウン
        #region アップボタンクリック
        /// <summary>
        /// アップボタンがクリックされたときに選択されているファイルのリスト情報の順番を上げ、
        /// リストに表示します。
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント情報</param>
        private void _btnUP_Click(object sender, System.EventArgs e)
        {
            // Swaps the selected entry with the one above it, then rewrites every row from the
            // list so grid and list stay in step. With rows A, B, C and B selected, B is removed
            // and reinserted at 0, giving B, A, C with FilelistIndex 1, 2, 3 and ScheduleListNo
            // "0", "1", "2". Row 0 is then selected.
            if (this.DataGridView_FPFileList.Rows.Count <= 1)
            {
                return;
            }
            FPContentListInfo tmplist = new FPContentListInfo();
            int icolPosition = this.DataGridView_FPFileList.CurrentCell.RowIndex;
            for (int index = 0; index < DataGridView_FPFileList.Rows.Count; index++)
            {
                if (DataGridView_FPFileList[1, index].Selected)
                {
                    icolPosition = index;
                    break;
                }
            }

            if (this.DataGridView_FPFileList.RowCount <= 1)
            {
                return;
            }

            if (icolPosition >= 1)
            {
                tmplist = _fpCurrentContentList[icolPosition];
                _fpCurrentContentList.Remove(tmplist);
                _fpCurrentContentList.Insert(icolPosition - 1, tmplist);
                int num = 0;
                foreach (FPContentListInfo filelist in _fpCurrentContentList)
                {
                    filelist.FilelistIndex = num + 1;
                    filelist.ScheduleListNo = num.ToString();
                    this.DataGridView_FPFileList[1, num].Value = System.IO.Path.GetFileName(filelist.FilePath);
                    this.DataGridView_FPFileList[2, num].Value = filelist.PlaybackTime;
                    this.DataGridView_FPFileList[3, num].Value = filelist.LightIDNumber;
                    this.DataGridView_FPFileList[4, num].Value = filelist.PortraitMode;
                    num++;
                }
                this.DataGridView_FPFileList.Rows[icolPosition - 1].Selected = true;
            }
        }
        #endregion

        #region ダウンボタンクリック

        /// <summary>
        /// ダウンボタンがクリックされたときに選択されているファイルのリスト情報の順番を下げ、
        /// リストに表示します。
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント情報</param>
        private void _btnDOWN_Click(object sender, System.EventArgs e)
        {
            // Mirrors _btnUP_Click: the selected entry moves one place down, except on the last
            // row, and the rows are rewritten from the list in the same way.
            if (this.DataGridView_FPFileList.Rows.Count <= 1)
            {
                return;
            }
            FPContentListInfo tmplist = new FPContentListInfo();
            int icolPosition = this.DataGridView_FPFileList.CurrentCell.RowIndex;
            for (int index = 0; index < DataGridView_FPFileList.Rows.Count; index++)
            {
                if (DataGridView_FPFileList[1, index].Selected)
                {
                    icolPosition = index;
                    break;
                }
            }

            if (this.DataGridView_FPFileList.RowCount <= 1)
            {
                return;
            }
            if (icolPosition < (this.DataGridView_FPFileList.Rows.Count - 1))
            {

                tmplist = _fpCurrentContentList[icolPosition];
                _fpCurrentContentList.Remove(tmplist);
                _fpCurrentContentList.Insert(icolPosition + 1, tmplist);
                int num = 0;
                foreach (FPContentListInfo filelist in _fpCurrentContentList)
                {
                    filelist.FilelistIndex = num + 1;
                    filelist.ScheduleListNo = num.ToString();
                    this.DataGridView_FPFileList[1, num].Value = System.IO.Path.GetFileName(filelist.FilePath);
                    this.DataGridView_FPFileList[2, num].Value = filelist.PlaybackTime;
                    this.DataGridView_FPFileList[3, num].Value = filelist.LightIDNumber;
                    this.DataGridView_FPFileList[4, num].Value = filelist.PortraitMode;
                    num++;
                }
                this.DataGridView_FPFileList.Rows[icolPosition + 1].Selected = true;
            }
        }

        #endregion
        #endregion
        #region 選択機能

        /// <summary>
        /// コンボボックスの内容が変わったときの処理
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント情報</param>
        private void DataGridView_FPFileList_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
        {
            // Commits checkbox and combo edits as soon as the cell becomes dirty, so their new
            // values are visible to other handlers without leaving the cell.
            if (this.DataGridView_FPFileList.IsCurrentCellDirty)
            {
                this.DataGridView_FPFileList.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        #region 全選択Chekckbox
        /// <summary>
        /// 全選択Chekckboxのチェック状態が変更されたときに
        /// リスト情報のフォルダーの状態を変更します
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント情報</param>
        private void _chkSelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            // Writes the check state of the select-all box into the first column of every row. If
            // no cell is current and rows exist, the first cell is made current, because the loop
            // reads CurrentCell.RowIndex on each pass.
            bool set = this._chkSelectAll.Checked;
            int rows = this.DataGridView_FPFileList.Rows.Count;
            int currentindex = 0;

            if (this.DataGridView_FPFileList.CurrentCell == null && rows != 0)
            {
                this.DataGridView_FPFileList.CurrentCell = this.DataGridView_FPFileList[0, 0];
            }
            for (int i = 0; i < rows; i++)
            {
                currentindex = this.DataGridView_FPFileList.CurrentCell.RowIndex;
                this.DataGridView_FPFileList.CurrentCell = this.DataGridView_FPFileList[2, currentindex];
                this.DataGridView_FPFileList.BeginEdit(true);
                this.DataGridView_FPFileList[0, i].Value = set;
            }
            this.DataGridView_FPFileList.EndEdit();
        }
        #endregion
        #endregion
        #region パワーポイント連続送信設定
        #region AddPPTContentsList

        /// <summary>
        /// PPTコンテンツをリストに追加
        /// </summary>
        private void AddPPTContentsList(List<string> lstContents)
        {
            // Adds the files produced by the slide conversion in the same way as the add button.
            // An unsupported or invalid file shows a warning and stops the loop, so the files
            // after it are not added. An exception clears the preview and goes to
            // ClsBRIRORENMisc.GetErrorMessage.
            try
            {
                foreach (string fileName in lstContents)
                {
                    FPContentsBase contents = FPSupportContents.CreateContents(fileName);
                    if (contents == null)
                    {
                        string message0 = this.getErrorMessage(FPErrorId.NotSupportContents, contents);
                        IxritecMessageBox.Show(message0, BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    FPErrorId errorId = contents.CheckInput();
                    if (errorId != FPErrorId.Success)
                    {
                        string message = this.getErrorMessage(errorId, contents);
                        IxritecMessageBox.Show(message, BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    this.setFPContentsPathAndLeyoutImage(contents);

                    FPContentManagementList lstIndex = null;
                    lstIndex = this._fpCurrentContentList;
                    this._scheduleListNo = 0;
                    // Finds the smallest FilelistIndex from 1 upward not yet used in the list.
                    // With indexes 1, 2 and 4 it stops at 3; with 1, 2 and 3 it ends at 4.
                    int i = 1;
                    bool flg = false;
                    for (int idx = 0; idx < lstIndex.Count; idx++)
                    {
                        flg = false;
                        foreach (FPContentListInfo Itemidx in lstIndex)
                        {
                            if (i == Itemidx.FilelistIndex)
                            {
                                flg = true;
                                break;
                            }
                        }
                        if (!flg)
                        {
                            break;
                        }
                        i++;
                    }
                    Type shell = Type.GetTypeFromProgID("Shell.Application");
                    object folder = Activator.CreateInstance(shell);
                    Shell32.Folder objFolder = (Shell32.Folder)shell.InvokeMember("NameSpace", BindingFlags.InvokeMethod, null, folder, new object[] { System.IO.Path.GetDirectoryName(fileName) });
                    Shell32.FolderItem fi = objFolder.ParseName(System.IO.Path.GetFileName(fileName));
                    // The detail text is split at ':' and read as hours, minutes and seconds.
                    // "0:01:30" gives 0*3600 + 1*60 + 30 = 90. Any other shape leaves 0, and the
                    // entry then gets the default time of 10.
                    string[] timeData = objFolder.GetDetailsOf(fi, 27).Split(':');

                    int timestmp = 0;
                    if (3 == timeData.Length)
                    {
                        timestmp = int.Parse(timeData[0]) * 3600 + int.Parse(timeData[1]) * 60 + int.Parse(timeData[2]);
                    }

                    FPContentListInfo filelist = new FPContentListInfo();
                    filelist.ContentNo = this._selectedContentIndex;
                    filelist.ContentListBaseName = string.Format("Content_{0}", (this._selectedContentIndex + 1).ToString("D2"));
                    // A changed name is stored only when the combo text differs from the slot's
                    // base name Content_NN.
                    if (filelist.ContentListBaseName != this._cbxContentList.Text)
                    {
                        filelist.ContentListChangedName = this._cbxContentList.Text;
                    }
                    filelist.FilelistIndex = i;
                    filelist.ScheduleListNo = _scheduleListNo.ToString();
                    filelist.FilePath = fileName;
                    if (timestmp != 0)
                    {
                        filelist.PlaybackTime = timestmp.ToString();
                    }
                    else
                    {
                        filelist.PlaybackTime = FlatContentsView.DEFAULT_PLAYBACKTIME.ToString();
                    }
                    AddFPContentsFileList(filelist);
                    _fpCurrentContentList.Add(filelist);
                    this.DataGridView_FPFileList[0, i - 1].Value = false;
                }
                this._btnFPDeleteList.Enabled = true;
                this._btnFPDeleteList.BackColor = System.Drawing.Color.Black;
                this._btnFPDeleteList.ForeColor = System.Drawing.Color.White;

                int cnt = 0;
                cnt = _fpCurrentContentList.Count;
                if (cnt >= 1)
                {
                    this.DataGridView_FPFileList.Rows[cnt - 1].Selected = true;
                    this.DataGridView_FPFileList[0, cnt - 1].Value = false;
                    RedrawImage(cnt - 1);
                }
            }
            catch (Exception ex)
            {
                this.clearFPContentsPathAndLeyoutImage();
                ClsBRIRORENMisc.GetErrorMessage(ex);
            }
            finally
            {
                // The up and down buttons are usable only with at least two rows, and this check
                // runs even after a failed add.
                if (this.DataGridView_FPFileList.Rows.Count > 1)
                {
                    this._btnUP.Enabled = true;
                    this._btnUP.BackColor = Color.Black;
                    this._btnDOWN.Enabled = true;
                    this._btnDOWN.BackColor = Color.Black;
                }
                else
                {
                    this._btnUP.Enabled = false;
                    this._btnUP.BackColor = Color.DimGray;
                    this._btnDOWN.Enabled = false;
                    this._btnDOWN.BackColor = Color.DimGray;
                }
            }
        }

        #endregion
        #endregion
        #region データグリッドエンドイントイベント
        /// <summary>
        /// データグリッドビューの値の編集が終わったときの処理を行います。
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント情報</param>
        private void DataGridView_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Writes a finished cell edit back to _fpCurrentContentList. Playback time goes to the
            // entry whose file name equals the row's file name cell; with two entries of the same
            // name, the first one is updated. Light ID and portrait go to the entry at the row's
            // index.
            int row = 0;
            int column = 0;
            string text = string.Empty;

            int i = 0;
            if (this.DataGridView_FPFileList.CurrentCell == null)
            {
                return;
            }
            row = this.DataGridView_FPFileList.CurrentCell.RowIndex;
            column = this.DataGridView_FPFileList.CurrentCell.ColumnIndex;

            try
            {
                if (column == 2)
                {
                    text = (string)this.DataGridView_FPFileList[column, row].Value;
                    for (i = 0; i < _fpCurrentContentList.Count; i++)
                    {
                        if (System.IO.Path.GetFileName(_fpCurrentContentList[i].FilePath) == (string)this.DataGridView_FPFileList[1, row].Value)
                        {
                            if (text == null)
                            {
                                text = FlatContentsView.DEFAULT_PLAYBACKTIME.ToString();
                            }
                            // A cleared cell counts as 10. The number is then clamped into
                            // 3..86400 and truncated to one decimal: "2" becomes 3, "12.37"
                            // becomes 12.3 and "100000" becomes 86400. The result is written to
                            // the entry and back into the cell.
                            float item = (float)FlatContentsView.MIN_PLAYBACKTIME;
                            double reItem = double.Parse(text);
                            if (reItem < FlatContentsView.MIN_PLAYBACKTIME)
                            {
                                reItem = FlatContentsView.MIN_PLAYBACKTIME;
                            }
                            else if (reItem > FlatContentsView.MAX_PLAYBACKTIME)
                            {
                                reItem = FlatContentsView.MAX_PLAYBACKTIME;
                            }
                            item = (float)ToRoundDown(reItem, 1);
                            _fpCurrentContentList[i].PlaybackTime = item.ToString();
                            this.DataGridView_FPFileList[column, row].Value = item.ToString();
                            break;
                        }
                        else
                        {
                            this.DataGridView_FPFileList[column, row].Value = _fpCurrentContentList[i].PlaybackTime;
                        }
                    }
                }
                else if (column == 3)
                {
                    text = (string)this.DataGridView_FPFileList[column, row].Value;
                    if (text == null)
                    {
                        text = "";
                    }
                    if (_fpCurrentContentList.Count > row)
                    {
                        _fpCurrentContentList[row].LightIDNumber = text;
                    }
                }
                else if (column == 4)
                {
                    bool check = (bool)this.DataGridView_FPFileList[column, row].Value;
                    _fpCurrentContentList[row].PortraitMode = check;
                }
            }
            catch (System.FormatException)
            {
                // Text that double.Parse rejects lands here. The cell gets back the stored time of
                // entry i, the entry the loop was handling when parsing failed.
                float playbacktime = 0f;
                playbacktime = float.Parse(_fpCurrentContentList[i].PlaybackTime);
                this.DataGridView_FPFileList[column, row].Value = playbacktime.ToString();
            }
        }
        #endregion
        #region LightID読込
        /// <summary>
        /// Imports light ID records from a .csv or .bin file and merges them into the stored list
        /// by managed number. If a key is entered, the file is first decrypted into AESTemp.csv
        /// under the PJMC folder and that copy is read; if the key dialog is cancelled, the chosen
        /// file is read as plain text.
        /// </summary>
        private void _btnLightID_Click(object sender, EventArgs e)
        {
            string caption = BRIROREN.Resource.ClsZendaRa.GetString("LightIDInfo.FileDialogCaption");
            string path = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string filter = this.createLightIDFilter();
            string sourcePath = string.Empty;
            string destPath = string.Empty;

            if (DialogFunctions.SelectFile(caption, path, filter, out sourcePath, out path) == false)
            {
                return;
            }

            using (BRIROREN.Window.AESKeyInputForm fm = new BRIROREN.Window.AESKeyInputForm())
            {
                if (System.Windows.Forms.DialogResult.OK == fm.ShowDialog())
                {
                    // The key is read back from the data control after the dialog returns OK. An
                    // empty key skips decryption, and a non-zero result from AESCrypt.Decrypt ends
                    // the import after removing the partial output.
                    string keyValue = _DataControl.GetAESKeyInput();
                    if (keyValue != string.Empty)
                    {
                        destPath = _DataControl.PjmcFolderPath + "\\FPContents\\AESTemp.csv";
                        int result = AESCrypt.Decrypt(sourcePath, destPath, keyValue);
                        if (result != 0)
                        {
                            ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.Failed_GetLightID", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            if (System.IO.File.Exists(destPath))
                            {
                                System.IO.File.Delete(destPath);
                            }
                            return;
                        }
                        sourcePath = destPath;
                    }
                }
            }

            List<ClsLightIDInformation> lidList = new List<ClsLightIDInformation>();
            ClsLightIDInformation lidInfo = new ClsLightIDInformation();

            _DataControl.LightIDInfo.GetLightIDInfoList();
            ClsLightIDInformation[] list = new ClsLightIDInformation[_DataControl.LightIDInfo.LightIDList.Count];

            list = _DataControl.LightIDInfo.LightIDList.ToArray();

            for (int i = 0; i < list.Length; i++)
            {
                lidList.Add(list[i]);
            }

            // メイン
            try
            {
                string massage = string.Empty;
                using (StreamReader reader = new StreamReader(sourcePath, Encoding.UTF8))
                {
                    while (reader.Peek() > -1)
                    {
                        string LIDtxt = reader.ReadLine();
                        

                        // A line that GetLightIDInfoTerm rejects ends the import at once. Storing
                        // happens only after the whole file is read, so one bad line leaves the
                        // stored records unchanged.
                        int term = GetLightIDInfoTerm(LIDtxt, out lidInfo);
                        if (term == -1)
                        {
                            _ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                            IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmBRIRORENMain.Failed_GetLightID"),
                                                TALTEREL.ApplicationInfo.GetAppName(),
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }


                        // A record whose managed number is already known replaces the old one in
                        // place; an unknown record is appended.
                        bool update = false;
                        for (int j = 0; j < lidList.Count; j++)
                        {
                            if (lidInfo.ManagedNumber == lidList[j].ManagedNumber)
                            {
                                lidList[j] = lidInfo;
                                update = true;
                                break;
                            }
                        }
                        if ((term == 0) && (update == false))
                        {
                            lidList.Add(lidInfo);
                        }
                    }
                    // The merged list replaces every stored record. The light ID cells are emptied
                    // before the combo items are rebuilt, so no cell holds a value missing from
                    // the new item list.
                    _DataControl.LightIDInfo.ClearLightIDInfo();
                    foreach (ClsLightIDInformation lid in lidList)
                    {
                        _DataControl.LightIDInfo.CreateLightIDInfo(lid);
                    }

                    for (int i = 0; i < DataGridView_FPFileList.Rows.Count; i++)
                    {
                        DataGridView_FPFileList[3, i].Value = string.Empty;
                    }
                    Column_LightID.Items.Clear();
                    _lstLightIDInformation.Clear();
                    Column_LightID.Items.Add("");
                    DateTime expTime = DateTime.Now;
                    DateTime expTime2 = expTime;
                    for (int i = 0; i < lidList.Count; i++)
                    {
                        if (lidList[i].ExpirationDate.IndexOf("T") != -1)
                        {
                            int index = lidList[i].ExpirationDate.IndexOf("Z");
                            expTime2 = DateTime.Parse(lidList[i].ExpirationDate.Substring(0, index).Replace('-', '/').Substring(0, index).Replace('T', ' '));
                        }
                        if (expTime2 >= expTime)
                        {
                            Column_LightID.Items.Add(lidList[i].ManagedNumber);
						}
                    }
                    for (int i = 0; i < lidList.Count; i++)    
                    {
                        _lstLightIDInformation.Add(lidList[i]);
                    }
                }
                // Each entry's light ID is shown again only if it is still among the offered
                // numbers. The entry keeps its number either way, so an expired one stays in the
                // data while the cell shows nothing.
                int index1 = 0;
                foreach(FPContentListInfo filelist in _fpCurrentContentList)
                {
                    if (filelist.LightIDNumber != string.Empty && filelist.LightIDNumber != null && Column_LightID.Items.Count > 1)
                    {
                        for(int i = 0;i < Column_LightID.Items.Count;i++)
                        {
                            if (Column_LightID.Items[i].ToString() == filelist.LightIDNumber)
                            {
                                DataGridView_FPFileList[3, index1].Value = filelist.LightIDNumber;
                                break;
                            }
                        }
                    }
                    index1++;
                }
            }
            catch (Exception)
            {
                _ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("Msg.FrmBRIRORENMain.Failed_GetLightID"),
                                    TALTEREL.ApplicationInfo.GetAppName(),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

		/// <summary>
		/// Splits a line at commas. Fewer than 15 fields gives -1 with a fresh, empty record.
		/// Otherwise fields 0 to 14 fill the record in order, fields past 14 are ignored, and the
		/// result comes from LightIDNumberHexCheck on the frame size, preamble size and hexadecimal
		/// number.
		/// </summary>
		private int GetLightIDInfoTerm(string str,out ClsLightIDInformation lightIDInfo)
        {

            int term = -1;
            ClsLightIDInformation lidInfo = new ClsLightIDInformation();

            string[] spl = str.Split(new char[] { ',' });
            if (spl.Length >= 15)
            {
                term = 0;
                lidInfo.IDSeries = spl[0];
                lidInfo.IssueDate = spl[1];
                lidInfo.ExpirationDate = spl[2];
                lidInfo.ManagedNumber = spl[3];
                lidInfo.StandardType = spl[4];
                lidInfo.IDType = spl[5];
                lidInfo.LightIDNumDec = spl[6];
                lidInfo.SyncAvoidDummy = spl[7];
                lidInfo.TotalFrameSize = spl[8];
                lidInfo.FrameSize = spl[9];
                lidInfo.PreambleSize = spl[10];
                lidInfo.LightIDNumBin = spl[11];
                lidInfo.LightIDNumBinCRC = spl[12];
                lidInfo.LightIDNumHex = spl[13];
                lidInfo.LightIDNumHexCRC = spl[14];
                term = LightIDNumberHexCheck(spl[9], spl[10], spl[13]);
            }
            lightIDInfo = lidInfo;
            return term;
        }
        /// <summary>
        /// Returns 0 when the hex text holds only hex digits, the preamble parses to a non-zero
        /// number, the frame size is at least 28 and greater than the preamble, and the combined
        /// UTF-8 byte length L of the three strings meets both checks below. Any parse failure
        /// gives -1.
        /// </summary>
        private int LightIDNumberHexCheck(string framedata, string preambledata, string hexdata)
        {
            int checkResult = -1;
            int checkValue1 = 0;
            int checkValue2 = 0;
            int checkValue3 = 0;
            int checkValue4 = 148;

            try
            {
                bool result = LidHexCheck(hexdata);

                byte[] hexdatabyte = Encoding.UTF8.GetBytes(hexdata);
                byte[] prembBiteArr = Encoding.UTF8.GetBytes(preambledata);
                byte[] frameBiteArr = Encoding.UTF8.GetBytes(framedata);
                checkValue1 = Int32.Parse(preambledata);
                checkValue2 = Int32.Parse(framedata);
                checkValue3 = hexdatabyte.Length + prembBiteArr.Length + frameBiteArr.Length;

                if (result && checkValue1 != 0 && checkValue2 >= 28 && checkValue2 > checkValue1)
                {
                    // With frame "28", preamble "8" and 30 hex digits, L = 2 + 1 + 30 = 33. Then
                    // 33*4 - 20 = 112 = 4*28 and 33 <= 148, so the line is accepted.
                    if ((checkValue3 * 4 - 20) % checkValue2 == 0 || (checkValue3 * 4 - 16) % checkValue2 == 0)
                    {
                        if (checkValue3 <= checkValue4)
                        {
                            checkResult = 0;
                        }
                    }
                }
            }
            catch(Exception)
            {
                checkResult = -1;
            }
            return checkResult;
        }

        /// <summary>
        /// True when every byte is 0-9, A-F or a-f; a zero byte ends the scan early and is
        /// accepted. "1aF" passes, "1G" fails, characters outside ASCII encode to bytes above 127
        /// and fail, and an empty string passes.
        /// </summary>
        private bool LidHexCheck(string hexdata)
        {
            bool hexTxt = true;
            byte[] hexChara = Encoding.UTF8.GetBytes(hexdata);
            for (int i = 0; i < hexChara.Length; i++)
            {
                if ((hexChara[i] < 48 || 57 < hexChara[i]) && (hexChara[i] < 65 || 70 < hexChara[i]) && (hexChara[i] < 97 || 102 < hexChara[i]))
                {
                    if (hexChara[i] == 0)
                    {
                        break;
                    }
                    hexTxt = false;
                    break;
                }
            }
            return hexTxt;
        }

        /// <summary> Lightファイルフィルタ 生成 </summary>
        /// <remarks>ダイアログで使用するファイルフィルタの生成する。</remarks>
        private string createLightIDFilter()
        {
            // Gives the description followed by "(*.csv;*.bin)|*.csv;*.bin", built the same way as
            // createFilter.
            string desc = BRIROREN.Resource.ClsZendaRa.GetString("LightIDInfo.FileDialogFilterTitle");
            string[] suport = GetSupportLightIDContentsExtensionList();
            string filter = string.Format("*{0}", string.Join(";*", suport));
            return string.Format("{0} ({1})|{1}", desc, filter);
        }

        public static string[] GetSupportLightIDContentsExtensionList()
        {
            List<string> supportList = new List<string>()
            {
                ".csv", ".bin"
            };
            return supportList.ToArray();
        }

        private void DataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }
        #endregion
        #region LightIDカラム

        private DataGridViewComboBoxEditingControl dataGridViewComboBox;
        /// <summary>
        /// When the light ID combo opens for editing, its editing control is kept and its
        /// SelectedIndexChanged is routed to dataGridViewComboBox_SelectedIndexChanged. Picking an
        /// item then updates the entry at once, without waiting for CellEndEdit.
        /// </summary>
        private void DataGridView_FPFileList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // ComboBox列で選択されたアイテムを取得
            if (e.Control is DataGridViewComboBoxEditingControl control)
            {
                if (((DataGridView)sender).CurrentCell.OwningColumn.Name == "Column_LightID")
                {
                    // EditingControlを保持
                    this.dataGridViewComboBox = control;

                    // イベントハンドラを追加
                    dataGridViewComboBox.SelectedIndexChanged += new System.EventHandler(dataGridViewComboBox_SelectedIndexChanged);
                }
            }
        }
        /// <summary>
        /// Stores the picked managed number, or the leading empty item, on the entry at the editing
        /// row's index.
        /// </summary>
        private void dataGridViewComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // 現在選択している行のインデックスと値を取得
            DataGridViewComboBoxEditingControl comboBox = (DataGridViewComboBoxEditingControl)sender;
			    _fpCurrentContentList[comboBox.EditingControlRowIndex].LightIDNumber = (string)comboBox.SelectedItem;
        }
		/// <summary>
		/// The edited formatted value is read because the checkbox has not been committed yet when
		/// the content click is raised. The warning appears on the first switch to portrait only.
		/// </summary>
		private void DataGridView_FPFileList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.DataGridView_FPFileList.CurrentCell == null)
            {
                return;
            }
            if (this.DataGridView_FPFileList.CurrentCell.OwningColumn.Name == "Column_Portrait")
            {
                if (string.Compare(this.DataGridView_FPFileList.CurrentCell.OwningColumn.Name, "Column_Portrait") == 0)
                {
                    if (Convert.ToBoolean(this.DataGridView_FPFileList.CurrentCell.EditedFormattedValue) == true)
                    {
                        if (!_bPortraitMSGCheck)
                        {
                            IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.PortraitWarning"),
                                                BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"),
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            _bPortraitMSGCheck = true;
							}
                    }
                }
            }
        }
		#endregion
        #region ListName変更
        /// <summary>
        /// ListName変更ボタン押し下げ時のイベント
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント情報</param>
        private void _btnListNameChange_Click(object sender, EventArgs e)
        {
            // Renames the selected slot to the combo text. A changed name matching any slot's
            // current display name is refused, and the combo list is rebuilt with the slot's
            // stored name restored. Otherwise the name is stamped onto the current entries,
            // recorded in _fpContentListName, and the fifty combo items are rebuilt around it.
            bool settingflag = false;
            string newName = this._cbxContentList.Text;
            _contentListNameClearFlag = false;
            if (_contentListNameChangeFlag)
            {
                // Display names come from the _fpContentManagementList snapshot: the slot's
                // changed name if it has one, else Content_NN. The selected slot's own name is
                // compared as well.
                for (int index = 0; index < 50; index++)
                {
                    string num_str = "";
                    num_str = string.Format("Content_{0}", (index + 1).ToString("D2"));
                    foreach (FPContentListInfo filelist1 in _fpContentManagementList)
                    {
                        string num_str1 = string.Format("Content_{0}", (filelist1.ContentNo + 1).ToString("D2"));
                        if (num_str == num_str1)
                        {
                            if (filelist1.ContentListChangedName != null && filelist1.ContentListChangedName != string.Empty)
                            {
                                num_str = filelist1.ContentListChangedName;
                                break;
                            }
                        }
                    }
                    if (newName == num_str)
                    {
                        settingflag = true;
                        break;
                    }
                }
                if (settingflag)
                {
                    BRIROREN.Window.IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("FlatContentsView.SameListNameExist"), 
                                                   BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this._btnListNameChange.Enabled = true;
                    this._btnListNameChange.BackColor = Color.Black;
                    this._btnListNameChange.ForeColor = Color.White;

                    this._cbxContentList.Items.Clear();
                    string orgName = string.Empty;
                    // orgName picks up the changed name of the selected slot from the snapshot. It
                    // stays empty when the slot has none, which leaves the combo text blank before
                    // the slot is reselected.
                    for (int index = 0; index < 50; index++)
                    {
                        string num_str = "";
                        num_str = string.Format("Content_{0}", (index + 1).ToString("D2"));
                        string num_str1 = string.Format("Content_{0}", (_selectedContentIndex + 1).ToString("D2"));
                        foreach (FPContentListInfo filelist1 in _fpContentManagementList)
                        {
                            string num_str2 = string.Format("Content_{0}", (filelist1.ContentNo + 1).ToString("D2"));
                            if (num_str2 == num_str1)
                            {
                                if (filelist1.ContentListChangedName != null && filelist1.ContentListChangedName != string.Empty)
                                {
                                    orgName = filelist1.ContentListChangedName;
                                }

                            }
                            if (num_str == num_str2)
                            {
                                if (filelist1.ContentListChangedName != null && filelist1.ContentListChangedName != string.Empty)
                                {
                                    num_str = filelist1.ContentListChangedName;
                                    break;
                                }
                            }
                        }
                        this._cbxContentList.Items.Add(num_str);
                    }
                    this._cbxContentList.Text = orgName;
                    this._cbxContentList.SelectedIndex = _selectedContentIndex;
                    return;
                }
            }

            this._btnListNameChange.Enabled = false;
            this._btnListNameChange.BackColor = System.Drawing.SystemColors.Control;
            this._btnListNameChange.ForeColor = System.Drawing.Color.DimGray;

            FPContentListInfo filelist = new FPContentListInfo();

            // Reached through SetListNameChange(true). A slot with no stored entries and no
            // current rows gets a warning and the combo returns to the slot matched by
            // setFlatContentsInfo.
            if (_contentListNameChangeSettingFlag)
            {
                FPContentManagementList _fileList_tmp = new FPContentManagementList();
                _fileList_tmp = _DataControl.FPContentsInfo.GetContentsListInfo();
                bool contentsFlag = false;
                foreach(FPContentListInfo filelist1 in _fileList_tmp)
                {
                    if (filelist1.ContentNo == _selectedContentIndex)
                    {
                        contentsFlag = true;
                        break;
                    }
                }
                if (!contentsFlag && _fpCurrentContentList.Count == 0)
                {
                    BRIROREN.Window.IxritecMessageBox.Show(BRIROREN.Resource.ClsZendaRa.GetString("FPContentsListView.NotSelectContents"), 
                                                   BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    _cbxContentList.SelectedIndex = _selectedContentIndexOrg;
                }
                else
                {
                    foreach (FPContentListInfo filelist1 in _fpCurrentContentList)
                    {
                        filelist1.ContentListChangedName = this._cbxContentList.Text;
                    }
                }
            }
            else if (_contentListNameChangeFlag)
            {

                foreach (FPContentListInfo filelist1 in _fpCurrentContentList)
                {
                    filelist1.ContentListChangedName = this._cbxContentList.Text;

                }
            }

            // The first rename of the session is added directly and that slot shows the new name.
            // Later renames update the record with the same base name, or add one if this slot has
            // none yet.
            if (_fpContentListName.Count == 0)
            {
                string newName2 = this._cbxContentList.Text;
                _contentsListChangedName = newName2;
                filelist.ContentNo = _selectedContentIndex;
                filelist.ContentListBaseName = string.Format("Content_{0}", (_selectedContentIndex + 1).ToString("D2"));
                filelist.ContentListChangedName = newName2;
                _fpContentListName.Add(filelist);
                this._cbxContentList.Items.Clear();
                for (int index = 0; index < 50; index++)
                {
                    string num_str = "";
                    num_str = string.Format("Content_{0}", (index + 1).ToString("D2"));
                    string num_str1 = string.Format("Content_{0}", (_selectedContentIndex + 1).ToString("D2"));
                    if (index == _selectedContentIndex)
                    {
                        num_str = _contentsListChangedName;
                    }
                    else
                    {
                        foreach (FPContentListInfo filelist1 in _fpContentManagementList)
                        {
                            string num_str2 = string.Format("Content_{0}", (filelist1.ContentNo + 1).ToString("D2"));
                            if (num_str == num_str2)
                            {
                                if (filelist1.ContentListChangedName != null && filelist1.ContentListChangedName != string.Empty)
                                {
                                    num_str = filelist1.ContentListChangedName;
                                    break;
                                }
                            }
                        }
                    }
                    this._cbxContentList.Items.Add(num_str);
                }
                this._cbxContentList.SelectedIndex = _selectedContentIndex;
            }
            else
            {
                string newName2 = this._cbxContentList.Text;
                filelist.ContentNo = _selectedContentIndex;
                filelist.ContentListBaseName = string.Format("Content_{0}", (_selectedContentIndex + 1).ToString("D2"));
                filelist.ContentListChangedName = newName2;
                bool exitFlag = false;
                string num_str1 = string.Format("Content_{0}", (_selectedContentIndex + 1).ToString("D2"));
                for (int index = 0; index < _fpContentListName.Count; index++)
                {
                    if (_fpContentListName[index].ContentListBaseName == num_str1)
                    {
                        _fpContentListName[index].ContentListChangedName = newName2;
                        exitFlag = true;
                        break;
                    }
                }
                if (!exitFlag)
                {
                    _fpContentListName.Add(filelist);
                }
                this._cbxContentList.Items.Clear();

                for (int index = 0; index < 50; index++)
                {
                    string num_str = "";
                    num_str = string.Format("Content_{0}", (index + 1).ToString("D2"));
                    num_str1 = string.Format("Content_{0}", (_selectedContentIndex + 1).ToString("D2"));
                    if (num_str == num_str1)
                    {
                        for (int index1 = 0; index1 < _fpContentListName.Count; index1++)
                        {
                            if (_fpContentListName[index1].ContentListBaseName == num_str1)
                            {
                               if (_fpContentListName[index1].ContentListChangedName != string.Empty && _fpContentListName[index1].ContentListChangedName != null)
                               {
                                    num_str = filelist.ContentListChangedName;
                                    break;
                               }
                            }
                        }
                    }
                    else
                    {
                        foreach (FPContentListInfo filelist1 in _fpContentManagementList)
                        {
                            string num_str2 = string.Format("Content_{0}", (filelist1.ContentNo + 1).ToString("D2"));
                            if (num_str == num_str2)
                            {
                                if (filelist1.ContentListChangedName != null && filelist1.ContentListChangedName != string.Empty)
                                {
                                    num_str = filelist1.ContentListChangedName;
                                    break;
                                }
                            }
                        }
                    }
                    this._cbxContentList.Items.Add(num_str);
                }
                this._cbxContentList.SelectedIndex = _selectedContentIndex;
            }
        }

        /// <summary>
        /// ComilconListでの選択項目が変更された時のイベント
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント情報</param>
        private void _cbxContentList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A repeat of the slot already handled is ignored. Otherwise the grid is emptied and
            // refilled from the data control with the entries whose ContentNo equals the new slot,
            // and the first entry is drawn.
            _selectedContentIndex = this._cbxContentList.SelectedIndex;
            if (_selectedContentIndexOld == _selectedContentIndex)
            {
                return;
            }
            _contentListNameChangeFlag = false;
            _contentListNameClearFlag = false;
            _selectedContentIndexOld = _selectedContentIndex;

            _contentListClearFlag = true;
            this.DataGridView_FPFileList.Rows.Clear();
            _contentListClearFlag = false;


            this.clearFPContentsPathAndLeyoutImage();
            FPContentManagementList filelist_tmp = new FPContentManagementList();
            filelist_tmp = _DataControl.FPContentsInfo.GetContentsListInfo();
                bool settingflag = false;
                _fpCurrentContentList.Clear();
                if (!_contentListNameClearFlag)
                {
                    foreach (FPContentListInfo filelist1 in filelist_tmp)
                    {
                        if (filelist1.ContentNo == _selectedContentIndex)
                        {
                            AddFPContentsFileList(filelist1);
                            _fpCurrentContentList.Add(filelist1);
                            settingflag = true;
                        }
                    }
                }
                else
                {
                    _contentListNameClearFlag = false;
                }

            RedrawImage(0);

            // With no rows, the method waits for a running preview thread before clearing.
            // retryNum counts 10 down through 0, so there are at most 11 pauses of 100 ms, about
            // 1.1 s.
            if (this.DataGridView_FPFileList.Rows.Count == 0)
            {
                int retryNum = 10;
                if (_viewProcessFlag)
                {
                    do
                    {
                        System.Threading.Thread.Sleep(100);
                        if (!_viewProcessFlag)
                        {
                            break;
                        }
                        retryNum -= 1;
                    } while (retryNum >= 0);
                }
                SetText("");
                this.clearFPContentsPathAndLeyoutImage();
            }
            else
            {
                // With rows, the path label is set and a preview thread is started, or recorded as
                // pending if one is still running.
                int colindex = 0;
                string filePath = null;

                SetText("");
                if (this.DataGridView_FPFileList.CurrentCell == null)
                {
                    return;
                }
                colindex = this.DataGridView_FPFileList.CurrentCell.RowIndex;

                for (int index = 0; index < DataGridView_FPFileList.Rows.Count; index++)
                {
                    if (DataGridView_FPFileList[1, index].Selected)
                    {
                        colindex = index;
                        break;
                    }
                }

                if (_fpCurrentContentList.Count >= (colindex + 1))
                {
                    filePath = _fpCurrentContentList[colindex].FilePath;
                }
                SetText(filePath);

                _viewThreadWaitFlag = false;
                if (_viewProcessFlag == false)
                {
                    workerThread = new Thread(new ThreadStart(ImageViewTread));
                    workerThread.IsBackground = true;
                    workerThread.Start();
                }
                else
                {
                    _viewThreadWaitFlag = true;
                }
            }

            this._btnListNameChange.Enabled = true;
            this._btnListNameChange.BackColor = Color.Black;
            this._btnListNameChange.ForeColor = Color.White;

            // settingflag is true only when the data control held entries for this slot, so clear
            // and delete stay disabled for a slot with no stored entries.
            if (settingflag)
            {
                this._btnListClear.Enabled = true;
                this._btnListClear.BackColor = Color.Black;
                this._btnListClear.ForeColor = Color.White;
                this._btnFPDeleteList.Enabled = true;
                this._btnFPDeleteList.BackColor = Color.Black;
                this._btnFPDeleteList.ForeColor = Color.White;
            }
            else
            {
                this._btnListClear.Enabled = false;
                this._btnListClear.BackColor = System.Drawing.SystemColors.Control;
                this._btnListClear.ForeColor = System.Drawing.Color.DimGray;
                this._btnFPDeleteList.Enabled = false;
                this._btnFPDeleteList.BackColor = System.Drawing.SystemColors.Control;
                this._btnFPDeleteList.ForeColor = System.Drawing.Color.DimGray;
            }
        }

        /// <summary>
        /// ComboList毎でのクリア処理
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント情報</param>
        private void _btnListClear_Click(object sender, EventArgs e)
        {
            // Asks first, with Cancel as the default button. The rows and _fpCurrentContentList
            // are emptied and the selected slot's combo item goes back to its base name. The data
            // control is not touched, so the stored entries remain until SaveContentManegementList
            // runs.
            if (ClsBRIRORENMisc.ShowMessage("Msg.FlatContentsView.Ask_DeleteContentsList", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK)
            {
                return;
            }
            _contentListNameClearFlag = true;
            _contentDeleteFlag = true;
            DataGridView_FPFileList.CurrentCell = null;
            for (int i = 0; i < _fpCurrentContentList.Count; i++ )
            {
                string listBaseName = string.Format("Content_{0}", (_selectedContentIndex + 1).ToString("D2"));
                if (_fpCurrentContentList[i].ContentListBaseName == listBaseName)
                {
                    _fpCurrentContentList.RemoveAt(i);
                    break;
                }
            }
            this._cbxContentList.Items.Clear();
            for (int index = 0; index < 50; index++)
            {
                FPContentListInfo filelist = new FPContentListInfo();
                string num_str = "";
                num_str = string.Format("Content_{0}", (index + 1).ToString("D2"));
                string num_str1 = string.Format("Content_{0}", (_selectedContentIndex + 1).ToString("D2"));
                // Other slots keep the changed name from the snapshot or, failing that, one found
                // on a current entry with that base name. The selected slot alone shows
                // Content_NN.
                if (num_str != num_str1)
                {
                    bool flag = false;
                    foreach (FPContentListInfo filelist1 in _fpContentManagementList)
                    {
                        string num_str2 = string.Format("Content_{0}", (filelist1.ContentNo + 1).ToString("D2"));
                        if (num_str == num_str2)
                        {
                            if (filelist1.ContentListChangedName != null && filelist1.ContentListChangedName != string.Empty)
                            {
                                num_str = filelist1.ContentListChangedName;
                                flag = true;
                                break;
                            }
                        }
                    }
                    if (!flag)
                    {
                        for (int index1 = 0; index1 < _fpCurrentContentList.Count;index1++ )
                        {
                            if (_fpCurrentContentList[index1].ContentListBaseName == num_str)
                            {
                                if (_fpCurrentContentList[index1].ContentListChangedName != string.Empty && _fpCurrentContentList[index1].ContentListChangedName != null)
                                {
                                    num_str = _fpCurrentContentList[index1].ContentListChangedName;
                                }
                                break;
                            }
                        }
                    }
                }
                this._cbxContentList.Items.Add(num_str);
            }
            this._cbxContentList.SelectedIndex = _selectedContentIndex;
            // rows is decremented and incremented on every pass, so it stays 0 and row 0 is
            // removed until no rows remain.
            for (int rows = 0; rows < this.DataGridView_FPFileList.Rows.Count;rows--,rows++ )
            {
                this.DataGridView_FPFileList.Rows.RemoveAt(rows);
            }
            _fpCurrentContentList.Clear();
            this.clearFPContentsPathAndLeyoutImage();
            this._btnFPDeleteList.Enabled = false;
            this._btnFPDeleteList.BackColor = System.Drawing.SystemColors.Control;
            this._btnFPDeleteList.ForeColor = System.Drawing.Color.DimGray;
            this._btnListClear.Enabled = false;
            this._btnListClear.BackColor = System.Drawing.SystemColors.Control;
            this._btnListClear.ForeColor = System.Drawing.Color.DimGray;
            this._lblFilePath.Text = "";
            _contentDeleteFlag = false;
        }

        /// <summary>
        /// Replaces the selected slot's stored entries with _fpCurrentContentList and returns
        /// whether there was anything to save. With bSetting false and no rows, the user may
        /// continue: the slot's stored entries are then deleted and false is returned. With
        /// bSetting true and no rows, a warning is shown and nothing changes.
        /// </summary>
        public bool SaveContentManegementList(bool bSetting)
        {
            bool saveOK = false;
            if (!bSetting)
            {
                if (_fpCurrentContentList.Count == 0)
                {
                    string newName2 = string.Format("Content_{0}", (this._cbxContentList.SelectedIndex + 1).ToString("D2"));
                    string num_str = newName2;
                    for (int index = 0; index < _fpContentListName.Count; index++)
                    {
                        if (_fpContentListName[index].ContentListBaseName == newName2)
                        {
                            num_str = _fpContentListName[index].ContentListChangedName;
                            break;
                        }
                    }
                    if (BRIROREN.Window.IxritecMessageBox.Show(string.Format(BRIROREN.Resource.ClsZendaRa.GetString("FPDeviceListSettingForm.ContentsNotExistContinue"), num_str),
                                                       BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"),
                                                       MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        return saveOK;
                    }
                    else
                    {
                        saveOK = false;
                    }
                }
                else
                {
                    saveOK = true;
                }
            }
            else
            {
                if(_fpCurrentContentList.Count == 0)
                {
                    BRIROREN.Window.IxritecMessageBox.Show(string.Format(BRIROREN.Resource.ClsZendaRa.GetString("FPDeviceListSettingForm.ContentsNotExist"), 
                                                    _fpContentListName.Count > 0 ? _fpContentListName[0].ContentListChangedName : this._cbxContentList.Text), BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"),
                                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return saveOK;
                }
                saveOK = true;
            }

            // Stored entries of the slot are deleted first and the current ones added back in
            // order. Each entry's portrait value is taken from grid column 4 of the same row,
            // which relies on rows and list being in step.
            _DataControl.FPContentsInfo.DeleteByContentsListNo(_selectedContentIndex);
            int cnt = 0;
            for (int index = 0; index < _fpCurrentContentList.Count;index++)
            {
                FPContentListInfo filelist = _fpCurrentContentList[index];
                if (_contentListNameChangeFlag)
                {
                    if (_cbxContentList.Text != filelist.ContentListBaseName)
                    {
                        filelist.ContentListChangedName = _cbxContentList.Text;
                    }
                }
                bool temp = (bool)this.DataGridView_FPFileList[4, cnt].Value;
                if (filelist.PortraitMode != temp)
                {
                    filelist.PortraitMode = temp;
                }
                cnt++;
                _DataControl.FPContentsInfo.AddContentsListInfo(filelist);
                // _selectedContentIndex is set to the ContentNo of the last saved entry, and the
                // combo is reselected to that slot.
                _selectedContentIndex = filelist.ContentNo;
            }
            _cbxContentList.SelectedIndex = _selectedContentIndex;
            return saveOK;
        }
        /// <summary>
        /// Runs the rename logic as if the button had been clicked, with the empty-slot check
        /// enabled when bSetting is true.
        /// </summary>
        public void SetListNameChange(bool bSetting)
        {
            _contentListNameChangeSettingFlag = bSetting;
            _btnListNameChange_Click(null, null);

        }
        /// <summary>
        /// Selects slot index, has the data control rebuild its list, and refreshes the snapshot.
        /// The grid is then cleared, refilled with the selected slot's entries and the selected
        /// rows redrawn.
        /// </summary>
        public void SetDefaultContentInfo(int index)
        {
            _cbxContentList.SelectedIndex = index;

            FPContentManagementList list = new FPContentManagementList();
            this._fpContentManagementList.Clear();
            _DataControl.FPContentsInfo.MakeContentsListInfo();
            list = _DataControl.FPContentsInfo.GetContentsListInfo();
            foreach (FPContentListInfo filelist1 in list)
            {
                _fpContentManagementList.Add(filelist1);
            }
            list = this._fpContentManagementList;
            this.DataGridView_FPFileList.Rows.Clear();
            if (list.Count != 0)
            {
                this.SetFPContentsInfoManual(list);
            }
            this.clearFPContentsPathAndLeyoutImage();
            foreach (DataGridViewRow dr in this.DataGridView_FPFileList.SelectedRows)
            {
                this.RedrawImage(dr.Index);
            }
        }
        #endregion

        #region Add追加

        /// <summary>
        /// 写真ファイル追加ボタンがクリックされたときの処理を行います
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント情報</param>
        private void _btnFPAddList_Click(object sender, System.EventArgs e)
        {
            // Adds files chosen in a multi-select dialog to the selected slot. The dialog opens in
            // the last used folder, or in the pictures folder the first time.
            string caption = BRIROREN.Resource.ClsZendaRa.GetString("SendContentsView.FileDialogCaption");
            string path = Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
            string filter = this.createFilter();
            List<string> result = new List<string>();

            _contentListNameClearFlag = false;

            if (_oldSelectFolder != string.Empty)
            {
                path = _oldSelectFolder;
            }
            // Makes each selected row's first cell current, which leaves the current cell on the
            // selected row before the dialog opens.
            if (DataGridView_FPFileList.RowCount > 0)
            {
                foreach (DataGridViewRow dr in this.DataGridView_FPFileList.SelectedRows)
                {
                    DataGridView_FPFileList.CurrentCell = DataGridView_FPFileList[0, dr.Index];
                }
            }
            try
            {
                if (DialogFunctions.MultiSelectFile(caption, path, filter, out result, out path) == false)
                {
                    return;
                }

                _oldSelectFolder = path;
                // The list holds at most 999 rows: 995 rows plus 5 chosen files makes 1000 and is
                // refused before any file is added.
                if (DataGridView_FPFileList.Rows.Count + result.Count > 999)
                {
                    BRIROREN.Window.IxritecMessageBox.Show(string.Format(BRIROREN.Resource.ClsZendaRa.GetString("Msg.FlatContentsView.Contents_Over")),
                                                   BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                this._btnListNameChange.Enabled = false;
                this._btnListNameChange.BackColor = System.Drawing.SystemColors.Control;
                this._btnListNameChange.ForeColor = System.Drawing.Color.DimGray;
                _contentListNameChangeFlag = false;
                this.clearFPContentsPathAndLeyoutImage();
                foreach (string fileName in result)
                {
                    FPContentsBase contents = FPSupportContents.CreateContents(fileName);
                    // An unsupported file is named in a warning and skipped. A supported file
                    // failing CheckInput stops the loop with a warning, so the remaining files are
                    // not added, though the finally block still updates the up and down buttons.
                    if (contents == null)
                    {
                        string strOmission = string.Format("\r\n[{0}]", System.IO.Path.GetFileName(fileName));
                        string message0 = this.getErrorMessage(FPErrorId.NotSupportContents, contents);
                        IxritecMessageBox.Show(message0 + strOmission, BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        FPErrorId errorId = contents.CheckInput();
                        if (errorId != FPErrorId.Success)
                        {
                            string message = this.getErrorMessage(errorId, contents);
                            IxritecMessageBox.Show(message, BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        this.setFPContentsPathAndLeyoutImage(contents);
                        FPContentManagementList lstIndex = null;
                        lstIndex = this._fpCurrentContentList;
                        int i = 1;
                        bool flg = false;
                        for (int idx = 0; idx < lstIndex.Count; idx++)
                        {
                            flg = false;
                            foreach (FPContentListInfo Itemidx in lstIndex)
                            {
                                if (i == Itemidx.FilelistIndex)
                                {
                                    flg = true;
                                    break;
                                }
                            }
                            if (!flg)
                            {
                                break;
                            }
                            i++;
                        }
                        // Playback time comes from the file's detail text parsed as hours, minutes
                        // and seconds, as in AddPPTContentsList. A missing or differently shaped
                        // value leaves 0 and the default of 10 is used.
                        int timestmp = 0;
                        try
                        {
                            Type shell = Type.GetTypeFromProgID("Shell.Application");
                            object folder = Activator.CreateInstance(shell);
                            Shell32.Folder objFolder = (Shell32.Folder)shell.InvokeMember("NameSpace", BindingFlags.InvokeMethod, null, folder, new object[] { System.IO.Path.GetDirectoryName(fileName) });
                            Shell32.FolderItem fi = objFolder.ParseName(System.IO.Path.GetFileName(fileName));
                            string[] timeData = objFolder.GetDetailsOf(fi, 27).Split(':');

                            if (3 == timeData.Length)
                            {
                                timestmp = int.Parse(timeData[0]) * 3600 + int.Parse(timeData[1]) * 60 + int.Parse(timeData[2]);
                            }
                        }
                        catch (NotImplementedException)
                        {
                            // Mono looks up no ProgID (no Shell.Application): the default play time applies.
                        }

                        FPContentListInfo filelist = new FPContentListInfo();
                        filelist.ContentNo = _selectedContentIndex;
                        filelist.ContentListBaseName = string.Format("Content_{0}", (_selectedContentIndex + 1).ToString("D2"));
                        if(filelist.ContentListBaseName != _cbxContentList.Text)
                        {
                            filelist.ContentListChangedName = this._cbxContentList.Text;
                        }
                        filelist.FilelistIndex = i;
                        filelist.ScheduleListNo = _scheduleListNo.ToString();
                        filelist.FilePath = fileName;
                        if (timestmp != 0)
                        {
                            filelist.PlaybackTime = timestmp.ToString();
                        }
                        else
                        {
                            filelist.PlaybackTime = FlatContentsView.DEFAULT_PLAYBACKTIME.ToString();
                        }
                        AddFPContentsFileList(filelist);
                        _fpCurrentContentList.Add(filelist);
                        this.DataGridView_FPFileList[0, i - 1].Value = false;
                    }
                }
                this._btnFPDeleteList.Enabled = true;
                this._btnFPDeleteList.BackColor = System.Drawing.Color.Black;
                this._btnFPDeleteList.ForeColor = System.Drawing.Color.White;

                // The last row is selected and drawn, so the preview shows the most recently added
                // file.
                int cnt = 0;
                cnt = _fpCurrentContentList.Count;
                if (cnt >= 1)
                {
                    this.DataGridView_FPFileList.Rows[cnt - 1].Selected = true;
                    this.DataGridView_FPFileList[0, cnt - 1].Value = false;
                    RedrawImage(cnt - 1);
                }
            }
            catch (Exception ex)
            {
                this.clearFPContentsPathAndLeyoutImage();
                ClsBRIRORENMisc.GetErrorMessage(ex);
            }
            finally
            {
                if (this.DataGridView_FPFileList.Rows.Count > 1)
                {
                    this._btnUP.Enabled = true;
                    this._btnUP.BackColor = Color.Black;
                    this._btnDOWN.Enabled = true;
                    this._btnDOWN.BackColor = Color.Black;
                }
                else
                {
                    this._btnUP.Enabled = false;
                    this._btnUP.BackColor = Color.DimGray;
                    this._btnDOWN.Enabled = false;
                    this._btnDOWN.BackColor = Color.DimGray;
                }
            }
        }

        #endregion
        #region AddFPContentsFileList（Rowデータをグリッドに追加する）
        /// <summary>
        /// Rowデータをグリッドに追加する
        /// </summary>
        /// <param name="filelistInfo">追加するリスト情報</param>
        private void AddFPContentsFileList(FPContentListInfo filelistInfo)
        {
            // Appends one row at the end of the grid for the entry and stores the entry in the
            // row's Tag, which _btnFPDeleteList_Click checks.
            bool bLink = false;
            int _colindex = this.DataGridView_FPFileList.Rows.Count;
            this.DataGridView_FPFileList.Rows.Add();
            this.DataGridView_FPFileList[0, _colindex].Value = false;
            if (bLink)
            {
                this.DataGridView_FPFileList[0, _colindex].ReadOnly = bLink;
                this.DataGridView_FPFileList[0, _colindex].Style.BackColor = System.Drawing.SystemColors.Control;
                this.DataGridView_FPFileList[0, _colindex].Style.ForeColor = System.Drawing.Color.DimGray;
            }

            int deletePoint = filelistInfo.FilePath.LastIndexOf('\\');
            int stringLength = filelistInfo.FilePath.Length;
            int deleteLength = stringLength - deletePoint;
            string path = string.Empty;
            if (deletePoint != -1)
            {
                path = filelistInfo.FilePath.Substring(stringLength - deleteLength + 1, deleteLength - 1);
            }
            else
            {
                path = filelistInfo.FilePath;
            }

            this.DataGridView_FPFileList[0, _colindex].Value = false;
            this.DataGridView_FPFileList[1, _colindex].Value = System.IO.Path.GetFileName(filelistInfo.FilePath);

            this.DataGridView_FPFileList[2, _colindex].Value = filelistInfo.PlaybackTime;
            // The light ID cell gets the entry's number only when it is among Column_LightID's
            // items; otherwise it is left empty, because a combo cell holding a value outside its
            // items raises a DataError.
            if (filelistInfo.LightIDNumber != string.Empty && filelistInfo.LightIDNumber != null)
            {
                bool flag = false;
                if (this.Column_LightID.Items.Count > 0)
                {
                    for (int i = 0; i < this.Column_LightID.Items.Count; i++)
                    {
                        if (this.Column_LightID.Items[i].ToString() == filelistInfo.LightIDNumber)
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (flag)
                    {
                        this.DataGridView_FPFileList[3, _colindex].Value = filelistInfo.LightIDNumber;
                    }
                    else
                    {
                        this.DataGridView_FPFileList[3, _colindex].Value = string.Empty;
                    }
                }
                else
                {
                    this.DataGridView_FPFileList[3, _colindex].Value = string.Empty;
                }
            }
            else
            {
                this.DataGridView_FPFileList[3, _colindex].Value = string.Empty;
            }
            this.DataGridView_FPFileList[4, _colindex].Value = filelistInfo.PortraitMode;
            this.DataGridView_FPFileList.Rows[_colindex].Tag = filelistInfo;
        }
        #endregion
        #region Delete削除
        /// <summary>
        /// コンテンツリストから選択されている写真ファイル情報の削除を行います
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント情報</param>
        private void _btnFPDeleteList_Click(object sender, System.EventArgs e)
        {
            // Removes every checked row together with its entry, asks for confirmation first, then
            // selects the row after the last one deleted.
            int intRowidx = 0;
            if (this.DataGridView_FPFileList.RowCount == 0)
            {
                return;
            }
            _contentsCheckDisAllowed = true;
            if (((FPContentListInfo)this.DataGridView_FPFileList.SelectedRows[0].Tag) != null)
            {
                if (ClsBRIRORENMisc.ShowMessage("Msg.FlatContentsView.Ask_DeleteContents", "Msg.Title", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                {
                    _contentDeleteFlag = true;
                    this.DataGridView_FPFileList.CurrentCell = null;
                    
                    int flagCount = 0;
                    for (int index = 0; index < DataGridView_FPFileList.Rows.Count; index++)
                    {
                        if (((bool)this.DataGridView_FPFileList[0, index].Value) == true)
                        {
                            flagCount += 1;
                        }
                    }
                    if (flagCount == DataGridView_FPFileList.Rows.Count)
                    {
                        _contentAllDeleteFlag = true;
                    }
                    else
                    {
                        _contentAllDeleteFlag = false;
                    }
                    // An entry is removed only if its file name matches the row and its list
                    // position equals the row index, so duplicate names resolve correctly. index--
                    // keeps the row that moves up from being skipped: with A and C checked out of
                    // A, B and C, A goes at 0, B is checked next at 0, and C is removed at 1.
                    for (int index = 0; index < DataGridView_FPFileList.Rows.Count; index++)
                    {
                        if (((bool)this.DataGridView_FPFileList[0, index].Value) == true)
                        {
                            intRowidx = index;
                            string CurrentFilePath = (string)this.DataGridView_FPFileList[1, index].Value;
                            int i = 0;
                            foreach (FPContentListInfo filelistInfo in _fpCurrentContentList)
                            {
                                if (System.IO.Path.GetFileName(filelistInfo.FilePath) == CurrentFilePath)
                                {
                                    if (intRowidx == i)
                                    {
                                        _fpCurrentContentList.Remove(filelistInfo);
                                        this.DataGridView_FPFileList.Rows.RemoveAt(index);
                                        index--;
                                        break;
                                    }
                                }
                                i++;
                            }
                        }
                    }
                    if (DataGridView_FPFileList.Rows.Count == 0)
                    {
                        int retryNum = 10;
                        if (_viewProcessFlag)
                        {
                            do
                            {
                                System.Threading.Thread.Sleep(100);
                                if (!_viewProcessFlag)
                                {
                                    break;
                                }
                                retryNum -= 1;
                            } while (retryNum >= 0);
                        }
                        this.clearFPContentsPathAndLeyoutImage();
                    }
                }
                if (_fpCurrentContentList.Count == 0)
                {
                    this._btnFPDeleteList.Enabled = false;
                    this._btnFPDeleteList.BackColor = System.Drawing.SystemColors.Control;
                    this._btnFPDeleteList.ForeColor = System.Drawing.Color.DimGray;
                    this._lblFilePath.Text = "";
                }
                // intRowidx is the index the last deleted row had at the moment it was removed.
                // With rows 0 to 4 and rows 1 and 3 checked it ends at 2, three rows remain,
                // indexzero is 3, and row 2 (the old row 4) is selected. With nothing checked, row
                // 0 is selected.
                int indexzero;
                if (intRowidx > _fpCurrentContentList.Count)
                {
                    indexzero = _fpCurrentContentList.Count;
                }
                else
                {
                    indexzero = (intRowidx + 1);
                }

                if (indexzero <= 0 || (this.DataGridView_FPFileList.RowCount <= 0))
                {
                    this._btnUP.Enabled = false;
                    this._btnUP.BackColor = Color.DimGray;
                    this._btnDOWN.Enabled = false;
                    this._btnDOWN.BackColor = Color.DimGray;
                    _chkSelectAll.Checked = false;
                    _contentsCheckDisAllowed = false;
                    _contentAllDeleteFlag = false;
                    _contentDeleteFlag = false;
                    return;
                }
                if (indexzero > this.DataGridView_FPFileList.RowCount)
                {
                    if (this.DataGridView_FPFileList.Rows.Count > 0)
                    {
                        _contentDeleteFlag = true;
                        this.DataGridView_FPFileList.CurrentCell = this.DataGridView_FPFileList[0, this.DataGridView_FPFileList.Rows.Count - 1];
                        this.DataGridView_FPFileList.Rows[this.DataGridView_FPFileList.Rows.Count - 1].Selected = true;
                        RedrawImage(this.DataGridView_FPFileList.Rows.Count - 1);
                        // The delete flag is held for another 500 ms after the redraw, so
                        // selection events raised meanwhile do not start a preview thread.
                        System.Threading.Thread.Sleep(500);
                        _contentDeleteFlag = false;
                    }
                    return;
                }
                else
                {
                    _contentDeleteFlag = true;
                    this.DataGridView_FPFileList.Rows[indexzero - 1].Selected = true;
                    this.DataGridView_FPFileList.CurrentCell = this.DataGridView_FPFileList[0, indexzero - 1];
                    RedrawImage(indexzero - 1);
                    System.Threading.Thread.Sleep(500);
                    _contentDeleteFlag = false;
                }
            }

            if (this.DataGridView_FPFileList.Rows.Count > 1)
            {
                this._btnUP.Enabled = true;
                this._btnUP.BackColor = Color.Black;
                this._btnDOWN.Enabled = true;
                this._btnDOWN.BackColor = Color.Black;
            }
            else
            {
                this._btnUP.Enabled = false;
                this._btnUP.BackColor = Color.LightGray;
                this._btnDOWN.Enabled = false;
                this._btnDOWN.BackColor = Color.LightGray;
            }

            _chkSelectAll.Checked = false;
            _contentsCheckDisAllowed = false;
            _contentAllDeleteFlag = false;
        }
        #endregion
        /// <summary>
        /// パワーポイントボタンをクリックしたイベント
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント情報</param>
        private void _btnPPTNewList_Click(object sender, EventArgs e)
        {
            // Refuses to start while any process named POWERPNT is running. Otherwise it opens the
            // conversion form and adds the files it returns, if any.
            bool ExecFlag = false;
            Process[] processes = Process.GetProcessesByName("POWERPNT");
            for (int i = 0; i < processes.Length; i++)
            {
                Process process = processes[i];
                ClsBRIRORENMisc.ShowMessage("Msg.TransformView.AlreadyPPT", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ExecFlag = true;
                break;
            }
            if (ExecFlag)
            {
                return;
            }
            using (BRIROREN.Window.PptCovertImageForm pfm = new BRIROREN.Window.PptCovertImageForm())
            {
                DialogResult result = pfm.ShowDialog();
                if (DialogResult.OK != result)
                {
                    return;
                }
                List<string> lstConvertResult = new List<string>();
                // 戻り値取得
                lstConvertResult = pfm.GetPPTConvertList();
                // 正常終了で、戻り値が０件以上の場合にリストに追加
                if (lstConvertResult.Count != 0)
                {
                    AddPPTContentsList(lstConvertResult);
                }
            }
        }

        /// <summary>
        /// 設定SchedulerIndexを返す
        /// </summary>
        public int GetSelectListIndex()
        {
            // Returns the position of the combo text among the distinct display names of the
            // stored entries, in stored order, or -1 when absent. This is not a slot number: with
            // entries only in slots 0 and 2, the name of slot 2 gives 1.
            int selectedIndex = -1;
            string selectedName = this._cbxContentList.Text;
            FPContentManagementList _filelist_tmp = new FPContentManagementList();
            if (_DataControl != null)
            {
                _filelist_tmp = _DataControl.FPContentsInfo.GetContentsListInfo();
            }
            List<string> tmpContentName = new List<string>();
            foreach(FPContentListInfo fp in _filelist_tmp)
            {
                string tmpName = string.Format("Content_{0}", (fp.ContentNo + 1).ToString("D2"));
                if (fp.ContentListChangedName != null && fp.ContentListChangedName != string.Empty)
                {
                    tmpName = fp.ContentListChangedName;
                }
                bool exists = false;
                for (int index = 0; index < tmpContentName.Count; index++)
                {
                    if (tmpName == tmpContentName[index])
                    {
                        exists = true;
                    }
                }
                if (!exists)
                {
                    tmpContentName.Add(tmpName);
                }
            }
            for (int i = 0; i < tmpContentName.Count;i++ )
            {
                if (selectedName == tmpContentName[i])
                {
                    selectedIndex = i;
                    break;
                }
            }
            return selectedIndex;
        }

        /// <summary>
        /// 設定SchedulerIndexを返す（USB用）
        /// </summary>
        public int GetSelectListIndexUSB()
        {
            // Returns the combo item index whose text equals the combo text, which is the slot
            // number, or -1. With repeated names the first match wins.
            int selectedIndex = -1;
            string selectedName = this._cbxContentList.Text;
            for (int index = 0; index < this._cbxContentList.Items.Count; index++)
            {
                if (selectedName == this._cbxContentList.Items[index].ToString())
                {
                    selectedIndex = index;
                    break;
                }
            }
            return selectedIndex;
        }
        /// <summary>指定されたスケジュールをUSBメモリ形式に保存する</summary>
        /// <param name="indexNo">保存するコンテンツリストの番号</param>
        /// <param name="bParent">false:子フォルダでないことを示す。true:子フォルダであることを示す。</param>
        /// <returns>true or false</returns>
        public bool SaveContentUSBMemory(int indexNo, bool bSingle,bool bParent)
        {
            // Writes the entries of slot indexNo to filelist.dat, scenario.dat and an encrypted
            // lightid.dat, then has ClsBRIRORENThread copy them as a local single-playback list
            // and returns the result of that copy. bSingle drops the group header and the portrait
            // marks. Without bSingle, scenario.dat is written only when bParent is true.
            bool ret = true;
            byte[] Buffer = new byte[0];
            string privatraPath = string.Empty;
            privatraPath = System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), FlatContentsView.LORVOLIN_FOLDERNAME);
            string listname = MANUAL_FOLDER + "\\Local";
            string DirectoryPath = string.Format("{0}\\{1}\\{2}\\{3}", privatraPath, FlatContentsView.PJMC_FOLDERNAME, FlatContentsView.TEMP_FOLDERNAME, listname);
            // The folder is created if missing; otherwise every .dat file in it is deleted first,
            // so the files of an earlier export are gone even if this one returns false.
            if (!Directory.Exists(DirectoryPath))
            {
                Directory.CreateDirectory(DirectoryPath);
            }
            else
            {
                string[] files = Directory.GetFiles(string.Format("{0}\\{1}\\{2}\\{3}", privatraPath, FlatContentsView.PJMC_FOLDERNAME, FlatContentsView.TEMP_FOLDERNAME,listname), "*.dat");
                foreach (var fileName in files)
                {
                    File.Delete(fileName);
                }
            }
            string filelist_save_path    = string.Format("{0}\\{1}\\{2}\\{3}\\{4}", privatraPath, FlatContentsView.PJMC_FOLDERNAME, FlatContentsView.TEMP_FOLDERNAME, listname, FILELIST_NAME);
            string scenario_save_path    = string.Format("{0}\\{1}\\{2}\\{3}\\{4}", privatraPath, FlatContentsView.PJMC_FOLDERNAME, FlatContentsView.TEMP_FOLDERNAME, listname, SCENARIO_NAME);
            string lightid_save_path     = string.Format("{0}\\{1}\\{2}\\{3}\\{4}", privatraPath, FlatContentsView.PJMC_FOLDERNAME, FlatContentsView.TEMP_FOLDERNAME, listname, LIGHTID_NAME);
            string lightid_temp_path     = string.Format("{0}\\{1}\\{2}\\{3}\\{4}", privatraPath, FlatContentsView.PJMC_FOLDERNAME, FlatContentsView.TEMP_FOLDERNAME, listname, "TempLightid.dat");

            FPContentManagementList list = new FPContentManagementList();
            if (_DataControl != null)
            {
                list = _DataControl.FPContentsInfo.GetContentsListInfo();
                for (int index = 0; index < list.Count; index++)
                {
                    FPContentListInfo content = list[index];
                    // Base names are rebuilt from ContentNo so the slot comparison below matches
                    // on Content_NN.
                    content.ContentListBaseName = string.Format("Content_{0}", (list[index].ContentNo + 1).ToString("D2"));
                }
            }
            int count = 0;
            int idx = 0;
            int idx1 = 0;
            string fileListLine = string.Empty;
            string fileListText = string.Empty;
            string scenarioText = string.Empty;
            string lightIdCode = string.Empty;
            string scenarioLine = string.Empty;
            string playbackTime = string.Empty;
            string contentFileName = string.Empty;
            string lightIdLine = string.Empty;
            string lightIdText = string.Empty;
            int N = 0;
            int n = 0;
            int m = 0;
            foreach (FPContentListInfo idxList in list)
            {
                string listindex = string.Format("Content_{0}", (indexNo + 1).ToString("D2"));
                if (idxList.ContentListBaseName == listindex)
                {
                    count = idxList.FilePath.Length;
                    idx = idxList.FilePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                    idx1 = (count - idx);
                    if (idx != -1)
                    {
                        contentFileName = idxList.FilePath.Substring(count - idx1 + 1, idx1 - 1).ToLower();
                        playbackTime = idxList.PlaybackTime;
                    }
                    else
                    {
                        contentFileName = idxList.FilePath;
                        playbackTime = idxList.PlaybackTime;
                    }
                    lightIdCode = string.Empty;
                    if (idxList.LightIDNumber != null)
                    {
                        foreach (ClsLightIDInformation lidInfo in _lstLightIDInformation)
                        {
                            if (idxList.LightIDNumber == lidInfo.ManagedNumber)
                            {
                                string prembHex = string.Empty;
                                string frameHex = string.Empty;
                                // The code is the preamble size in hexadecimal padded to two
                                // digits, then the frame size in hexadecimal, then the light ID
                                // number in upper case. Preamble "8", frame "28" and number "ab"
                                // give "08" + "1C" + "AB" = "081CAB".
                                string PreambleHex = Convert.ToString(Int32.Parse(lidInfo.PreambleSize),16).ToUpper();
                                if (PreambleHex.Length == 1)
                                {
                                    prembHex = "0" + PreambleHex;
                                }
                                else
                                {
                                    prembHex = PreambleHex;
                                }
                                string frameHEX = Convert.ToString(Int32.Parse(lidInfo.FrameSize), 16).ToUpper();
                                lightIdCode = prembHex + frameHEX + lidInfo.LightIDNumHex.ToUpper();
                                break;
                            }
                        }
                    }
                    bool check = false;
                    // Photos and videos are numbered separately. For a photo a.jpg of 10 s and a
                    // video b.mp4 of 30 s without bSingle, filelist.dat reads GroupID:G01,
                    // PHOTO_001:a.jpg and VIDEO_001:b.mp4. scenario.dat reads PHOTO_001:10 and
                    // VIDEO_001:30, and the light ID lines end at the colon when no code was
                    // found.
                    if (this.GetContentType(contentFileName) == FPContentsType.Image || this.GetContentType(contentFileName) == FPContentsType.Photo || this.GetContentType(contentFileName) == FPContentsType.Font)
                    {
                        check = true;
                        N += 1;
                        if (!bSingle)
                        {
                            if (idxList.PortraitMode)
                            {
                                fileListLine = string.Format("{0}{1:000}:{2}:P", PHOTO_TAG, N, contentFileName);
                            }
                            else
                            {
                                fileListLine = string.Format("{0}{1:000}:{2}", PHOTO_TAG, N, contentFileName);
                            }
                        }
                        else
                        {
                            fileListLine = string.Format("{0}{1:000}:{2}", PHOTO_TAG, N, contentFileName);
                        }
                        scenarioLine = string.Format("{0}{1:000}:{2}", PHOTO_TAG, N, playbackTime);
                        if (lightIdCode.Length != 0)
                        {
                            lightIdLine = string.Format("{0}{1:000}:{2}", PHOTO_TAG, N, lightIdCode);
                        }
                        else
                        {
                            lightIdLine = string.Format("{0}{1:000}:", PHOTO_TAG, N);
                        }
                    }
                    else if (this.GetContentType(contentFileName) == FPContentsType.Movie || this.GetContentType(contentFileName) == FPContentsType.H264 || this.GetContentType(contentFileName) == FPContentsType.MP2)
                    {
                        check = true;
                        m += 1;
                        if (!bSingle)
                        {
                            if (idxList.PortraitMode)
                            {
                                fileListLine = string.Format("{0}{1:000}:{2}:P", VIDEO_TAG, m, contentFileName);
                            }
                            else
                            {
                                fileListLine = string.Format("{0}{1:000}:{2}", VIDEO_TAG, m, contentFileName);
                            }
                        }
                        else
                        {
                            fileListLine = string.Format("{0}{1:000}:{2}", VIDEO_TAG, m, contentFileName);
                        }
                        scenarioLine = string.Format("{0}{1:000}:{2}", VIDEO_TAG, m, playbackTime);
                        if (lightIdCode.Length != 0)
                        {
                            lightIdLine = string.Format("{0}{1:000}:{2}", VIDEO_TAG, m, lightIdCode);
                        }
                        else
                        {
                            lightIdLine = string.Format("{0}{1:000}:", VIDEO_TAG, m);
                        }
                    }
                    else
                    {
                        // Any entry whose type is neither photo nor video ends the export with
                        // false before anything is written.
                        return false;
                    }
                    if (check)
                    {
                        if (n == 0)
                        {
                            if (!bSingle)
                            {
                                fileListText = fileListText + "GroupID:G01" + "\n";
                            }
                        }
                        fileListText = fileListText + fileListLine + "\n";
                        scenarioText = scenarioText + scenarioLine + "\n";
                        lightIdText = lightIdText + lightIdLine + "\n";
                        n++;
                    }
                }
            }
            try
            {
                // Files are written as UTF-8 without a byte order mark, with "\n" after every
                // line.
                System.Text.Encoding utf8 = new UTF8Encoding(false);
                using (StreamWriter writer = new StreamWriter(filelist_save_path, false, utf8))
                {
                    writer.Write(fileListText);
                    if (writer != null)
                    {
                        writer.Close();
                    }
                }
                if (bSingle || (!bSingle && bParent != false))
                {
                    using (StreamWriter writer = new StreamWriter(scenario_save_path, false, utf8))
                    {
                        writer.Write(scenarioText);
                        if (writer != null)
                        {
                            writer.Close();
                        }
                    }
                }
                // The light ID text goes to a temporary file, which is encrypted into lightid.dat
                // and then deleted.
                using (StreamWriter writer = new StreamWriter(lightid_temp_path, false, utf8))
                {
                    writer.Write(lightIdText);
                    if (writer != null)
                    {
                        writer.Close();
                    }
                }
                // lightidは暗号化
                AESCrypt.Encrypt(lightid_temp_path, lightid_save_path, LIGHTID_AES_PASS);
                File.Delete(lightid_temp_path);

                if (_BRIRORENThread != null)
                {
                    FPDeviceInfo info = new FPDeviceInfo();
                    info.DeviceName = "---";
                    info.DeviceIP = "Local";
                    info.ContentListName = string.Format("Content_{0}", (indexNo + 1).ToString("D2"));
                    info.PlaybackMode = "Single-Playback";
                    ret = _BRIRORENThread.FPDeviceContentsFileCopy(info);

                }

            }
            catch
            {
                // Any exception here means the files were not saved, so false is returned.
                ret = false;
            }
            return ret;
        }
        private void _cbxContentList_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 入力値Chekc
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント情報</param>
        private void _cbxContentList_TextChanged(object sender, EventArgs e)
        {
            // Accepts a typed list name of at most 32 characters whose UTF-8 bytes are all
            // printable ASCII, 32 to 126. "Lobby 2" is kept. Text with characters outside ASCII,
            // whose bytes exceed 127, or that is too long puts _listname_Old back.
            string listName = this._cbxContentList.Text;
            _contentListNameChangeFlag = false;
            if (_listname_Old == listName)
            {
                return;
            }
            this._btnListNameChange.Enabled = true;
            this._btnListNameChange.BackColor = Color.Black;
            this._btnListNameChange.ForeColor = Color.White;

            _contentListNameChangeFlag = true;
            if (listName.Length <= MAX_LENGTH)
            {
                byte[] listNameLen = Encoding.UTF8.GetBytes(listName);
                bool surrogateFlag = false;
                for (int numLen = 0;numLen < listNameLen.Length;numLen++)
                {
                    if(listNameLen[numLen] < 32 || listNameLen[numLen] > 126)
                    {
                        surrogateFlag = true;
                        break;
                    }
                }
                if (!surrogateFlag)
                {
                    _listname_Old = listName;
                }
                else
                {
                    // Putting the old text back raises TextChanged again; that call clears
                    // _contentListNameChangeFlag and returns at the equality check, so a rejected
                    // name leaves the flag false.
                    this._cbxContentList.Text = _listname_Old;
                }

            }
            else
            {
                this._cbxContentList.Text = _listname_Old;
            }
        }
        #region コンボリスト部分の色変え
        /// <summary>
        /// コンボボックスから文字の取得位置を設定
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="e">イベント情報</param>
        private void _cbxContentList_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The combo box is owner-drawn. Index -1 arrives when there is no item to draw, and
            // selected items get the highlight colour while the rest are drawn on black, in white
            // text.
            if (e.Index < 0)
            {
                return;
            }

            Rectangle rect = new Rectangle(
                e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = StringAlignment.Near;

            e.DrawBackground();
            Color backColor;
            if ((((int)e.State & (int)DrawItemState.Selected) >> 0) == 1)
            {
                backColor = System.Drawing.SystemColors.Highlight;
            }
            else
            {
                backColor = System.Drawing.Color.Black;
            }

            e.Graphics.FillRectangle(new SolidBrush(backColor), rect);

            e.Graphics.DrawString(_cbxContentList.Items[e.Index].ToString(), 
                                  e.Font, new SolidBrush(Color.White), e.Bounds, strFormat);
            e.DrawFocusRectangle();
        }

        #endregion

        #endregion
        #endregion
    }
}
