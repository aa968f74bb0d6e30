/*
 * Presents a Windows Forms panel where the user switches a light ID feature ON or OFF, picks a
 * managed number from the light ID records held by the shared data control, and can import more
 * records from a CSV or BIN file. On Load, and again after an import, every stored record is
 * copied into _lstLightIDInformation, but only records whose expiration date has not passed go
 * into the number combo box. SetSelectLightIDInfo stores the position of a wanted record in
 * scheduleSelectNo, which Load reads, so it has effect only if it runs before the Load event.
 * GetSelectLightIDInfo maps the current selection back to a record. Imported lines must have at
 * least fifteen comma-separated fields and pass a hex and length check before they are merged into
 * the stored list by managed number.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.IO;
using System.Windows.Forms;

using TALTEREL;
using BRIROREN.Controls;
using BRIROREN.Window;
using BRIROREN.Resource;

namespace BRIROREN.View
{
    /// <summary>ひかりID制御(予約)の説明ライブラリです。.</summary>
    public class LightIDControlScheduleView : UserControl
    {

        #region 変数宣言

        /// <summary>データ管理モジュールを宣言します。 </summary>
        private static ClsBRIRORENDataControl _DataControl;

        /// <summary>ひかりID情報モジュールを宣言します。 </summary>
        private List<ClsLightIDInformation> _lstLightIDInformation = new List<ClsLightIDInformation>();

        /// <summary>コントロールの選択番号を保持する変数</summary>
        private int scheduleSelectNo;

        /// <summary>メッセージウィンドウです。</summary>
        private BRIROREN.Window.IxritecMessageBox _ixritecMessage = new BRIROREN.Window.IxritecMessageBox();

        /// <summary>必要なデザイナー変数です。</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer-created controls. ComboBox_LightIDFunc holds "ON" at index 0 and "OFF" at index
        /// 1, and every method here tests SelectedIndex against those two positions.
        /// </summary>
        private ComboBox ComboBox_LightIDFunc;
        private Label lblLightIDFunc;
        private Label lblLightIDNum;
        private ComboBox ComboBox_LightIDNum;
        private Button btnLightIDInfo;
        private BRIROREN.Controls.ColoredBorderPanel _pnlBorder;
        private Label lbl_Separator2;
        private Label lbl_Separator1;
        #endregion

        #region 各イベントメソッド

        /// <summary>
        /// ひかりID制御(予約)表示コントロールクラスのコンストラクタです。
        /// </summary>
        public LightIDControlScheduleView()
        {
            // コントロール初期化
            this.InitializeComponent();

            // リソースファイルの設定
            this.SetLocalizeString();

            // データ管理初期化
            _DataControl = ClsBRIRORENDataControl.GetInstance();

            // ひかりIDコンボボックス＝ON
            this.ComboBox_LightIDFunc.SelectedIndex = 0;
            // Zero makes Load try to preselect the first stored record; SetSelectLightIDInfo may
            // overwrite it with another position, or with -1, which makes Load start in OFF.
            scheduleSelectNo = 0;
        }

        /// <summary>ローカライズ文字を設定します。</summary>
        private void SetLocalizeString()
        {
            // ひかりID
            this.lblLightIDFunc.Text = ClsZendaRa.GetString("LightIDControlScheduleView.Label_LightIDFunc");

            // 管理番号
            this.lblLightIDNum.Text = ClsZendaRa.GetString("LightIDControlScheduleView.Label_LightIDNum");

            // ひかりID情報
            this.btnLightIDInfo.Text = ClsZendaRa.GetString("LightIDControlScheduleView.Button_LightIDInfo");
        }

        /// <summary>
        /// 起動時のメソッドです。
        /// 各項目の初期化を行います。
        /// </summary>
        /// <param name="sender">使用しません。</param>
        /// <param name="e">使用しません。</param>
        private void LightIDControlScheduleView_Load(object sender, EventArgs e)
        {
            // データ管理＝NULL以外
            if (_DataControl != null)
            {
                // The data control is asked to fill its list first; the result is then copied into
                // an array that both loops below walk.
                _DataControl.LightIDInfo.GetLightIDInfoList();
                var getId = new ClsLightIDInformation[_DataControl.LightIDInfo.LightIDList.Count];
                getId = _DataControl.LightIDInfo.LightIDList.ToArray();
                //BRIROREN_NO.76 (CV_No.535一覧結果記載事項)
                this.ComboBox_LightIDNum.Items.Clear();
                // Both the combo and the record list are emptied first, so a repeated Load does
                // not append duplicates. The combo gets only unexpired numbers while the list gets
                // every record, so a combo position and a list position need not refer to the same
                // record.
                _lstLightIDInformation.Clear();
                DateTime nowTime = DateTime.Now;
                DateTime expDate = nowTime;
                // A date without 'T' is not parsed, and expDate keeps the value from the previous
                // entry (nowTime for the first), so such an entry is listed whenever that carried
                // value is not in the past.
                for (int lightidcnt = 0; lightidcnt < getId.Length; lightidcnt++)
                {
                    //この条件式はNo.74の取込みにも使っているので、変更箇所があれば変えること
                    if (getId[lightidcnt].ExpirationDate.IndexOf("T") != -1)
                    {
                        // For a value shaped like yyyy-MM-ddTHH:mm:ssZ, 'Z' is at index 19. The
                        // text is cut to 19 characters, '-' becomes '/' and 'T' becomes a space,
                        // giving "yyyy/MM/dd HH:mm:ss", which DateTime.Parse reads with the
                        // current culture. A value with 'T' but no 'Z' gives -1 here, and
                        // Substring then throws.
                        int checkIndex = getId[lightidcnt].ExpirationDate.IndexOf("Z");
                        string checkExpDate = getId[lightidcnt].ExpirationDate.Substring(0, checkIndex).Replace('-', '/').Substring(0, checkIndex).Replace('T', ' ');
                        expDate = System.DateTime.Parse(checkExpDate);
                    }
                    // The test is >=, so a record that expires exactly now is still offered. Only
                    // the ManagedNumber text is added, and GetSelectLightIDInfo later matches
                    // records by that text.
                    if (expDate >= nowTime) { this.ComboBox_LightIDNum.Items.Add(getId[lightidcnt].ManagedNumber); }
                }

                // Every record, expired or not, goes into _lstLightIDInformation. scheduleSelectNo
                // is a position in this list, and GetSelectLightIDInfo searches this list.
                for (int lightidcnt = 0; lightidcnt < getId.Length; lightidcnt++)
                {
                    _lstLightIDInformation.Add(getId[lightidcnt]);
                }

                // 選択時はコントロール選択位置を反映する
                if (this.scheduleSelectNo != -1)
                {
                    // ONを選択
                    this.ComboBox_LightIDFunc.SelectedIndex = 0;
                    // ひかりID情報を有効化
                    this.ComboBox_LightIDNum.Enabled = true;
                    this.ComboBox_LightIDNum.BackColor = Color.Black;
                    this.ComboBox_LightIDNum.ForeColor = Color.White;

                    // ひかりID情報ボタンを有効にする
                    this.btnLightIDInfo.Enabled = true;
                    this.btnLightIDInfo.BackColor = Color.Black;
                    this.btnLightIDInfo.ForeColor = Color.White;

                    // scheduleSelectNo indexes the full list, but the combo holds only unexpired
                    // numbers, so the managed number is looked up by text. If it is not in the
                    // combo, idNumber stays 0 and the first number is selected. The count test
                    // skips this when the stored position lies beyond the list.
                    if (ComboBox_LightIDNum.Items.Count > 0 &&
                        _lstLightIDInformation.Count - 1 >= scheduleSelectNo)
                    {
                        string _lightIdInfoNumber = _lstLightIDInformation[scheduleSelectNo].ManagedNumber;
                        int idNumber = 0;
                        for (int count = 0; count < ComboBox_LightIDNum.Items.Count; count++)
                        {
                            if (_lightIdInfoNumber == ComboBox_LightIDNum.Items[count].ToString())
                            {
                                idNumber = count;
                                break;
                            }
                        }
                        this.ComboBox_LightIDNum.SelectedIndex = idNumber;
                    }

                    // The ON/OFF combo is usable only when at least one unexpired number exists;
                    // with none, it is greyed out and cannot be changed.
                    if (ComboBox_LightIDNum.Items.Count > 0)
                    {
                        this.ComboBox_LightIDFunc.Enabled = true;
                        this.ComboBox_LightIDFunc.BackColor = Color.Black;
                        this.ComboBox_LightIDFunc.ForeColor = Color.White;
                    }
                    else
                    {
                        this.ComboBox_LightIDFunc.Enabled = false;
                        this.ComboBox_LightIDFunc.BackColor = SystemColors.Control;
                        this.ComboBox_LightIDFunc.ForeColor = Color.DimGray;
                    }

                    if (this.ComboBox_LightIDFunc.SelectedIndex == 1)
                    {
                        // ひかりID情報を無効化
                        this.ComboBox_LightIDNum.Enabled = false;
                        this.ComboBox_LightIDNum.BackColor = SystemColors.Control;
                        this.ComboBox_LightIDNum.ForeColor = Color.DimGray;
                    }
                    else
                    {
                        // ひかりID情報を有効化
                        this.ComboBox_LightIDNum.Enabled = true;
                        this.ComboBox_LightIDNum.BackColor = Color.Black;
                        this.ComboBox_LightIDNum.ForeColor = Color.White;
                    }
                }
                else
                {
                    // scheduleSelectNo is -1 because SetSelectLightIDInfo found no matching
                    // record. The first number is still preselected so a later switch to ON has a
                    // selection. Setting OFF next raises
                    // ComboBox_LightIDFunc_SelectedIndexChanged, which disables the number combo
                    // before the lines below set colours again.
                    if (ComboBox_LightIDNum.Items.Count > 0)
                    {
                        // 管理番号先頭を選択
                        this.ComboBox_LightIDNum.SelectedIndex = 0;
                    }
                    // OFF選択
                    this.ComboBox_LightIDFunc.SelectedIndex = 1;
                    // ひかりID情報を無効化
                    this.ComboBox_LightIDNum.Enabled = false;
                    this.ComboBox_LightIDNum.BackColor = Color.Black;
                    this.ComboBox_LightIDNum.ForeColor = Color.White;

                    // ひかりID情報ボタンを有効にする
                    this.btnLightIDInfo.Enabled = true;
                    this.btnLightIDInfo.BackColor = Color.Black;
                    this.btnLightIDInfo.ForeColor = Color.White;

                    if (ComboBox_LightIDNum.Items.Count > 0)
                    {
                        this.ComboBox_LightIDFunc.Enabled = true;
                        this.ComboBox_LightIDFunc.BackColor = Color.Black;
                        this.ComboBox_LightIDFunc.ForeColor = Color.White;
                    }
                    else
                    {
                        this.ComboBox_LightIDFunc.Enabled = false;
                        this.ComboBox_LightIDFunc.BackColor = SystemColors.Control;
                        this.ComboBox_LightIDFunc.ForeColor = Color.DimGray;
                    }

                    if (this.ComboBox_LightIDFunc.SelectedIndex == 1)
                    {
                        // ひかりID情報を無効化
                        this.ComboBox_LightIDNum.Enabled = false;
                        this.ComboBox_LightIDNum.BackColor = Color.LightGray;
                    }
                    else
                    {
                        // ひかりID情報を有効化
                        this.ComboBox_LightIDNum.Enabled = true;
                        this.ComboBox_LightIDNum.BackColor = Color.AliceBlue;
                    }
                }
            }
            else
            {
                // 初期化して再チェック
                _DataControl = ClsBRIRORENDataControl.GetInstance();
            }
        }

        /// <summary>
        /// ひかりID情報ボタン押下時のイベントです。
        /// </summary>
        /// <param name="sender">使用しません。</param>
        /// <param name="e">使用しません。</param>
        private void btnLightIDInfo_Click(object sender, EventArgs e)
        {
            //Ovf_No.40640 ひかりID情報を取り込んだ時のフォルダ位置
            string caption = ClsZendaRa.GetString("LightIDInfo.FileDialogCaption");
            // The file dialog starts in the user's Personal (Documents) folder.
            string beginPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // With the two supported extensions this yields "<title> (*.csv;*.bin)|*.csv;*.bin",
            // the display text and pattern pair that the dialog filter expects.
            string filter = createLightIDFilter();
            string setPath = string.Empty;
            string decodeFilePath = string.Empty;

            // Cancelling the file dialog ends the import with nothing changed.
            if (!DialogFunctions.SelectFile(caption, beginPath, filter, out setPath, out beginPath)) { return; }

            // If the key form is not closed with OK, or the key is empty, setPath still names the
            // chosen file and it is read as plain UTF-8 text. Otherwise the file is decrypted to
            // AESTemp.csv under PjmcFolderPath\FPContents, and that path replaces setPath.
            using (AESKeyInputForm keyForm = new AESKeyInputForm())
            {
                if (DialogResult.OK == keyForm.ShowDialog())
                {
                    // The key is read back from the data control after the form closes with OK.
                    string AesKeyData = _DataControl.GetAESKeyInput();
                    if (AesKeyData != string.Empty)
                    {
                        decodeFilePath = _DataControl.PjmcFolderPath + "\\FPContents\\AESTemp.csv";
                        // A return value of 0 is the only result treated as a successful
                        // decryption.
                        if (0 == Privatra.Crypt.AESCrypt.Decrypt(setPath, decodeFilePath, AesKeyData))
                        {
                            setPath = decodeFilePath;
                        }
                        else
                        {
                            ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.Failed_GetLightID", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Any partly written output is removed so no decrypted file is left
                            // behind after a failed import.
                            if (File.Exists(decodeFilePath)) { File.Delete(decodeFilePath); }
                            return;
                        }
                    }
                }
            }

            // readList starts with the records already stored, so imported lines merge into them
            // rather than replacing the whole set.
            List<ClsLightIDInformation> readList = new List<ClsLightIDInformation>();
            ClsLightIDInformation getInfo = new ClsLightIDInformation();

            _DataControl.LightIDInfo.GetLightIDInfoList();
            var getId = new ClsLightIDInformation[_DataControl.LightIDInfo.LightIDList.Count];
            getId = _DataControl.LightIDInfo.LightIDList.ToArray();
            for (int lightidcnt = 0; lightidcnt < getId.Length; lightidcnt++)
            {
                readList.Add(getId[lightidcnt]);
            }

            try
            {
                Encoding utf8 = System.Text.Encoding.UTF8;
                using (StreamReader lightIDReader = new StreamReader(setPath, utf8))
                {
                    // Peek returns -1 at end of stream, so every line is read, including any first
                    // line. A blank line splits into one field and is rejected as a bad line.
                    while (lightIDReader.Peek() > -1)
                    {
                        string getLitghID = lightIDReader.ReadLine();
                        int ret = GetLightIDInfoTerm(getLitghID, out getInfo);
                        // A date that contains 'T' must also contain 'Z' and parse with TryParse,
                        // or the line counts as bad. This keeps the DateTime.Parse in the listing
                        // loop below from meeting an unparsable imported date.
                        if (ret == 0 && getInfo.ExpirationDate.IndexOf("T") != -1)
                        {
                            int zIndex = getInfo.ExpirationDate.IndexOf("Z");
                            DateTime parsedExp;
                            if (zIndex == -1 || !DateTime.TryParse(getInfo.ExpirationDate.Substring(0, zIndex).Replace('-', '/').Replace('T', ' '), out parsedExp))
                            {
                                ret = -1;
                            }
                        }
                        // The first bad line aborts the whole import with an error.
                        // ClearLightIDInfo has not run yet, so the stored records stay as they
                        // were and no line from the file is kept.
                        if (ret == -1)
                        {
                            this._ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                            IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmBRIRORENMain.Failed_GetLightID"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }

                        bool betweenFlg = false;

                        // A line whose managed number already exists replaces that record at the
                        // same position. If the file repeats a number, the later line wins because
                        // the earlier one is already in readList.
                        for (int fileExist = 0; fileExist < readList.Count; fileExist++)
                        {
                            if (getInfo.ManagedNumber == readList[fileExist].ManagedNumber)
                            {
                                readList[fileExist] = getInfo;
                                betweenFlg = true;
                                break;
                            }
                        }

                        if (ret == 0 && !betweenFlg)
                        {
                            // Lines with a new managed number are appended after the existing
                            // records.
                            readList.Add(getInfo);
                        }
                    }

                    // Stored records are rebuilt from readList in order, existing ones first and
                    // new ones after, by clearing the store and creating each record again.
                    _DataControl.LightIDInfo.ClearLightIDInfo();
                    foreach (ClsLightIDInformation item in readList)
                    {
                        _DataControl.LightIDInfo.CreateLightIDInfo(item);
                    }

                    //BRIROREN_NO.76 (CV_No.535一覧結果記載事項)
                    this.ComboBox_LightIDNum.Items.Clear();
                    // The combo is refilled by the same expiry rule as Load, so expired records
                    // stay stored but cannot be chosen.
                    _lstLightIDInformation.Clear();
                    DateTime nowTime = DateTime.Now;
                    DateTime expDate = nowTime;
                    for (int lightidcnt = 0; lightidcnt < readList.Count; lightidcnt++)
                    {
                        //この条件式はNo.74の取込みにも使っているので、変更箇所があれば変えること
                        if (readList[lightidcnt].ExpirationDate.IndexOf("T") != -1)
                        {
                            int checkIndex = readList[lightidcnt].ExpirationDate.IndexOf("Z");
                            string checkExpDate = readList[lightidcnt].ExpirationDate.Substring(0, checkIndex).Replace('-', '/').Substring(0, checkIndex).Replace('T', ' ');
                            expDate = System.DateTime.Parse(checkExpDate);
                        }
                        if (expDate >= nowTime) { this.ComboBox_LightIDNum.Items.Add(readList[lightidcnt].ManagedNumber); }
                    }

                    for (int lightidcnt = 0; lightidcnt < readList.Count; lightidcnt++)
                    {
                        _lstLightIDInformation.Add(readList[lightidcnt]);
                    }

                    // After an import the first available number is selected, whatever was
                    // selected before; scheduleSelectNo is not changed.
                    if (this.ComboBox_LightIDNum.Items.Count != 0)
                    {
                        // 管理番号先頭を選択
                        this.ComboBox_LightIDNum.SelectedIndex = 0;
                    }

                    // Both combos are enabled only when at least one unexpired number exists. The
                    // test below can then disable the number combo again if OFF is currently
                    // selected.
                    if (this.ComboBox_LightIDNum.Items.Count > 0)
                    {
                        this.ComboBox_LightIDFunc.Enabled = true;
                        this.ComboBox_LightIDFunc.BackColor = Color.Black;
                        this.ComboBox_LightIDFunc.ForeColor = Color.White;
                        this.ComboBox_LightIDNum.Enabled = true;
                        this.ComboBox_LightIDNum.BackColor = Color.Black;
                        this.ComboBox_LightIDNum.ForeColor = Color.White;
                    }
                    else
                    {
                        // ON/OFF無効化
                        this.ComboBox_LightIDFunc.Enabled = false;
                        this.ComboBox_LightIDFunc.BackColor = SystemColors.Control;
                        this.ComboBox_LightIDFunc.ForeColor = Color.DimGray;
                        // ひかりID情報を無効化
                        this.ComboBox_LightIDNum.Enabled = false;
                        this.ComboBox_LightIDNum.BackColor = SystemColors.Control;
                        this.ComboBox_LightIDNum.ForeColor = Color.DimGray;
                    }

                    if (this.ComboBox_LightIDFunc.SelectedIndex == 1)
                    {
                        // ひかりID情報を無効化
                        this.ComboBox_LightIDNum.Enabled = false;
                        this.ComboBox_LightIDNum.BackColor = SystemColors.Control;
                        this.ComboBox_LightIDNum.ForeColor = Color.DimGray;
                    }
                    else
                    {
                        // ひかりID情報を有効化
                        this.ComboBox_LightIDNum.Enabled = true;
                        this.ComboBox_LightIDNum.BackColor = Color.Black;
                        this.ComboBox_LightIDNum.ForeColor = Color.White;
                    }
                }
            }
            catch (Exception)
            {
                // An exception while opening or reading the file, or while refilling the list,
                // shows the same message as a rejected line.
                this._ixritecMessage.StartPosition = FormStartPosition.CenterParent;
                IxritecMessageBox.Show(ClsZendaRa.GetString("Msg.FrmBRIRORENMain.Failed_GetLightID"), ApplicationInfo.GetAppName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// CSV行データから、要求フォーマット情報を生成します。
        /// </summary>
        /// <param name="str">対象CSV行データです。</param>
        /// <param name="lightIDInfo">要求フォーマットコンテンツ情報です。</param>
        /// <returns>0＝正常、-1：異常。</returns>
        private int GetLightIDInfoTerm(string str, out ClsLightIDInformation lightIDInfo)
        {
            // ret starts at -1, so a line with fewer than 15 fields fails. lightIDInfo is still
            // given a new empty record, so the out parameter is always assigned.
            int ret = -1;
            ClsLightIDInformation lightIDInfoData = new ClsLightIDInformation();

            // This is a plain comma split with no handling of quotes; fields after index 14 are
            // ignored.
            string[] rowValueTerm = str.Split(',');
            // 項目が１５点以上
            if (rowValueTerm.Length >= 15)
            {
                ret = 0;
                // ひかりID用ID 識別子
                lightIDInfoData.IDSeries = rowValueTerm[0];
                // 発行年月日
                lightIDInfoData.IssueDate = rowValueTerm[1];
                // 有効年月日
                lightIDInfoData.ExpirationDate = rowValueTerm[2];
                // 管理番号
                lightIDInfoData.ManagedNumber = rowValueTerm[3];
                // 規格種別
                lightIDInfoData.StandardType = rowValueTerm[4];
                // ID種別
                lightIDInfoData.IDType = rowValueTerm[5];
                // ひかりID番号(10進法)
                lightIDInfoData.LightIDNumDec = rowValueTerm[6];
                // 同期回避ダミー数
                lightIDInfoData.SyncAvoidDummy = rowValueTerm[7];
                // 総フレーム長
                lightIDInfoData.TotalFrameSize = rowValueTerm[8];
                // フレーム長
                lightIDInfoData.FrameSize = rowValueTerm[9];
                // プリアンブル長
                lightIDInfoData.PreambleSize = rowValueTerm[10];
                // ひかりID番号(2進法)
                lightIDInfoData.LightIDNumBin = rowValueTerm[11];
                // ひかりID番号(2進法)(CRC)
                lightIDInfoData.LightIDNumBinCRC = rowValueTerm[12];
                // ひかりID番号(16進法)
                lightIDInfoData.LightIDNumHex = rowValueTerm[13];
                // ひかりID番号(16進法)(CRC)
                lightIDInfoData.LightIDNumHexCRC = rowValueTerm[14];
                // The 0 set above is replaced by this result, so a line with 15 or more fields
                // passes only if the frame length, preamble length and hex number fields (9, 10
                // and 13) pass the check.
                ret = LightIDNumberHexCheck(rowValueTerm[9], rowValueTerm[10], rowValueTerm[13]);
            }
            // ひかりID情報に設定
            lightIDInfo = lightIDInfoData;
            return ret;
        }

        /// <summary>
        /// ひかりID情報になっるかの判定処理を行います。
        /// </summary>
        /// <param name="framedata">フレーム長</param>
        /// <param name="preambledata">プリアンブル長</param>
        /// <param name="hexdata">ひかりID情報番号(16進法)</param>
        /// <returns>ひかりID情報の存在チェック結果を返します。0＝正常、-1＝異常。</returns>
        private int LightIDNumberHexCheck(string framedata, string preambledata, string hexdata)
        {
            // Any failure path, including a thrown exception, leaves -1; only the innermost test
            // sets 0.
            int retCode = -1;
            int preamblecnt = 0;
            int framecnt = 0;
            int totalLightIDNum = 0; // 全体の文字数
            // Upper limit for the combined character count of the hex, preamble and frame fields.
            int maxLightIDNum = 148;    // 規定数

            try
            {

                bool hexdataret = LidHexCheck(hexdata);
                // The counts use the byte length of each field's text, not its numeric value; for
                // ASCII digits and hex letters that equals the character count.
                Byte[] hexdatabyte = System.Text.Encoding.UTF8.GetBytes(hexdata);
                Byte[] preambledatabyte = System.Text.Encoding.UTF8.GetBytes(preambledata);
                Byte[] framedatabyte = System.Text.Encoding.UTF8.GetBytes(framedata);
                // A non-numeric or out-of-range frame or preamble field makes int.Parse throw, and
                // the catch turns that into -1.
                preamblecnt = int.Parse(preambledata);
                framecnt = int.Parse(framedata);
                totalLightIDNum = hexdatabyte.Length + preambledatabyte.Length + framedatabyte.Length;
                // The hex text must contain only hex characters, the preamble value must be
                // non-zero and less than the frame value, and the frame value must be at least 28.
                if (hexdataret && preamblecnt != 0 && (framecnt >= 28) && preamblecnt < framecnt)
                {
                    // For example, frame "32", preamble "4" and a 9-character hex field give a
                    // total of 9 + 1 + 2 = 12. 12*4-20 = 28 is not a multiple of 32, but 12*4-16 =
                    // 32 is, and 12 <= 148, so the check returns 0.
                    if (((totalLightIDNum * 4) - 20) % framecnt == 0 || ((totalLightIDNum * 4) - 16) % framecnt == 0)
                    {
                        if (totalLightIDNum <= maxLightIDNum)
                        {
                            retCode = 0;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                retCode = -1;
            }
            return retCode;
        }

        /// <summary>
        /// LID情報(16進法)のダブルチェックを行います。
        /// </summary>
        /// <param name="hexdata">16進法のひかりID</param>
        /// <returns>ひかりID情報の存在チェック結果を返します。T＝正常、F＝異常。</returns>
        private bool LidHexCheck(string hexdata)
        {
            // Starts true, so an empty string passes.
            bool ret = true;

            Byte[] utf8bytes = System.Text.Encoding.UTF8.GetBytes(hexdata);

            for (int lidcnt = 0; lidcnt < utf8bytes.Length; lidcnt++)
            {
                // Each byte must be an ASCII digit (0x30-0x39), an uppercase A-F (0x41-0x46) or a
                // lowercase a-f (0x61-0x66). A zero byte ends the scan and accepts what came
                // before it. Any other byte, including every byte of a non-ASCII character,
                // rejects the text.
                if (utf8bytes[lidcnt] < 0x30 || utf8bytes[lidcnt] > 0x39)
                {
                    if (utf8bytes[lidcnt] < 0x41 || utf8bytes[lidcnt] > 0x46)
                    {
                        if (utf8bytes[lidcnt] < 0x61 || utf8bytes[lidcnt] > 0x66)
                        {
                            if (utf8bytes[lidcnt] == 0x00)
                            {
                                break;
                            }
                            else
                            {
                                ret = false;
                                break;
                            }
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// ファイルオープンダイアログの作成時で使用するフィルターを作成します。
        /// </summary>
        /// <returns>フィルター文字列</returns>
        private string createLightIDFilter()
        {
            string filterLightID = ClsZendaRa.GetString("LightIDInfo.FileDialogFilterTitle");
            string[] exList = GetSupportLightIDContentsExtensionList();
            // For {".csv", ".bin"} the join gives ".csv;*.bin", and the leading "*" makes it
            // "*.csv;*.bin".
            string filterLightIDExtension = string.Format("*{0}", string.Join(";*", exList));
            return string.Format("{0} ({1})|{1}", filterLightID, filterLightIDExtension);
        }

        /// <summary>
        /// 取込みが可能なひかりID情報ファイル拡張子リストを取得します。
        /// </summary>
        /// <returns>拡張子リスト</returns>
        public static string[] GetSupportLightIDContentsExtensionList()
        {
            // Public and static so other code can reuse the same extension list without an
            // instance.
            return new List<string> { ".csv", ".bin" }.ToArray();
        }

        /// <summary>
        /// 画面に設定されているひかりID情報を返します。
        /// </summary>
        /// <returns>取得したひかりID情報</returns>
        public ClsLightIDInformation GetSelectLightIDInfo()
        {
            // There are three results: OFF gives a new record with LightIDOnOff "OFF"; ON with a
            // match gives the stored record with "ON"; ON without a match, for example with an
            // empty combo, gives a new record whose LightIDOnOff is not set here.
            ClsLightIDInformation lightIDInfo = new ClsLightIDInformation();

            // OFFは無視
            if (ComboBox_LightIDFunc.SelectedIndex == 0)
            {
                // 選択したひかりID情報
                string lightIDName = ComboBox_LightIDNum.Text;
                // The search covers the full record list by the combo's text. Managed numbers are
                // expected to be unique, and the first match wins.
                foreach (ClsLightIDInformation item in _lstLightIDInformation)
                {
                    if (lightIDName == item.ManagedNumber)
                    {
                        lightIDInfo = item;
                        lightIDInfo.LightIDOnOff = "ON";
                        break;
                    }
                }
            }
            else
            {
                lightIDInfo.LightIDOnOff = "OFF";
            }

            return lightIDInfo;
        }

        /// <summary>
        /// ひかりID情報を画面に設定します。
        /// </summary>
        /// <param name="lightIDInfo">設定するひかりID情報。</param>
        public void SetSelectLightIDInfo(ClsLightIDInformation lightIDInfo)
        {
            bool retflg = false;

            List<ClsLightIDInformation> readList = new List<ClsLightIDInformation>();

            // The same expiry rule as Load fills the combo, but without clearing it first; Load
            // clears and refills the combo when it runs.
            _DataControl.LightIDInfo.GetLightIDInfoList();
            var getId = new ClsLightIDInformation[_DataControl.LightIDInfo.LightIDList.Count];
            getId = _DataControl.LightIDInfo.LightIDList.ToArray();
            //BRIROREN_NO.76 (CV_No.535一覧結果記載事項)
            DateTime nowTime = DateTime.Now;
            DateTime expDate = nowTime;
            for (int lightidcnt = 0; lightidcnt < getId.Length; lightidcnt++)
            {
                //この条件式はNo.74の取込みにも使っているので、変更箇所があれば変えること
                if (getId[lightidcnt].ExpirationDate.IndexOf("T") != -1)
                {
                    int checkIndex = getId[lightidcnt].ExpirationDate.IndexOf("Z");
                    string checkExpDate = getId[lightidcnt].ExpirationDate.Substring(0, checkIndex).Replace('-', '/').Substring(0, checkIndex).Replace('T', ' ');
                    expDate = System.DateTime.Parse(checkExpDate);
                }
                if (expDate >= nowTime) { this.ComboBox_LightIDNum.Items.Add(getId[lightidcnt].ManagedNumber); }
            }

            for (int lightidcnt = 0; lightidcnt < getId.Length; lightidcnt++)
            {
                readList.Add(getId[lightidcnt]);
            }

            // Records are searched in stored order, the same order in which Load copies them into
            // _lstLightIDInformation, so the found position indexes that list.
            for (int fileExist = 0; fileExist < readList.Count; fileExist++)
            {
                if (lightIDInfo.ManagedNumber == readList[fileExist].ManagedNumber)
                {
                    this.scheduleSelectNo = fileExist;
                    retflg = true;
                    break;
                }
            }
            if (!retflg)
            {
                // No matching managed number: Load will start with OFF selected and the number
                // combo disabled.
                this.scheduleSelectNo = -1;
            }
        }

        /// <summary>
        /// ひかりID機能リストの変更時のメソッドです。
        /// </summary>
        /// <param name="sender">使用しません。</param>
        /// <param name="e">使用しません。</param>
        private void ComboBox_LightIDFunc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ONを選択した場合
            if (ComboBox_LightIDFunc.SelectedIndex == 0)
            {
                // ひかりID情報を有効化
                this.ComboBox_LightIDNum.Enabled = true;
                // ON enables the number combo. Both branches keep the import button enabled, so
                // records can be imported while OFF is selected.
                this.ComboBox_LightIDNum.BackColor = Color.Black;
                this.ComboBox_LightIDNum.ForeColor = Color.White;

                // ひかりID情報ボタンを有効にする
                this.btnLightIDInfo.Enabled = true;
                this.btnLightIDInfo.BackColor = Color.Black;
                this.btnLightIDInfo.ForeColor = Color.White;
            }
            else
            {
                // ひかりID情報を無効化
                this.ComboBox_LightIDNum.Enabled = false;
                this.ComboBox_LightIDNum.BackColor = SystemColors.Control;
                this.ComboBox_LightIDNum.ForeColor = Color.DimGray;

                // ひかりID情報ボタンを有効にする
                this.btnLightIDInfo.Enabled = true;
                this.btnLightIDInfo.BackColor = Color.Black;
                this.btnLightIDInfo.ForeColor = Color.White;
            }
        }
        #endregion

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from a finalizer,
            // and the base class then releases the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>デザイナー サポートに必要なメソッドです。</summary>
        private void InitializeComponent()
        {
            this._pnlBorder = new BRIROREN.Controls.ColoredBorderPanel();
            this.lbl_Separator2 = new Label();
            this.lbl_Separator1 = new Label();
            this.btnLightIDInfo = new Button();
            this.ComboBox_LightIDNum = new ComboBox();
            this.lblLightIDNum = new Label();
            this.lblLightIDFunc = new Label();
            this.ComboBox_LightIDFunc = new ComboBox();
            this._pnlBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlBorder
            // 
            this._pnlBorder.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._pnlBorder.BorderColor = Color.White;
            this._pnlBorder.BorderVisible = true;
            this._pnlBorder.Controls.Add(this.lbl_Separator2);
            this._pnlBorder.Controls.Add(this.lbl_Separator1);
            this._pnlBorder.Controls.Add(this.btnLightIDInfo);
            this._pnlBorder.Controls.Add(this.ComboBox_LightIDNum);
            this._pnlBorder.Controls.Add(this.lblLightIDNum);
            this._pnlBorder.Controls.Add(this.lblLightIDFunc);
            this._pnlBorder.Controls.Add(this.ComboBox_LightIDFunc);
            this._pnlBorder.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this._pnlBorder.Location = new Point(3, 3);
            this._pnlBorder.Name = "_pnlBorder";
            this._pnlBorder.Size = new Size(877, 257);
            this._pnlBorder.TabIndex = 5;
            // 
            // lbl_Separator2
            // 
            this.lbl_Separator2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbl_Separator2.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_Separator2.Location = new Point(18, 105);
            this.lbl_Separator2.Name = "lbl_Separator2";
            this.lbl_Separator2.Size = new Size(845, 1);
            this.lbl_Separator2.TabIndex = 6;
            // 
            // lbl_Separator1
            // 
            this.lbl_Separator1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbl_Separator1.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_Separator1.Location = new Point(18, 56);
            this.lbl_Separator1.Name = "lbl_Separator1";
            this.lbl_Separator1.Size = new Size(845, 1);
            this.lbl_Separator1.TabIndex = 5;
            // 
            // btnLightIDInfo
            // 
            this.btnLightIDInfo.BackgroundImage = BRIROREN.Properties.Resources.btn120_28_b_n;
            this.btnLightIDInfo.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnLightIDInfo.FlatStyle = FlatStyle.Popup;
            this.btnLightIDInfo.ForeColor = Color.White;
            this.btnLightIDInfo.Location = new Point(425, 66);
            this.btnLightIDInfo.Name = "btnLightIDInfo";
            this.btnLightIDInfo.Size = new Size(120, 28);
            this.btnLightIDInfo.TabIndex = 4;
            this.btnLightIDInfo.Text = "ひかりID";
            this.btnLightIDInfo.UseVisualStyleBackColor = true;
            this.btnLightIDInfo.Click += new EventHandler(this.btnLightIDInfo_Click);
            // 
            // ComboBox_LightIDNum
            // 
            this.ComboBox_LightIDNum.BackColor = Color.Black;
            this.ComboBox_LightIDNum.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBox_LightIDNum.ForeColor = Color.White;
            this.ComboBox_LightIDNum.FormattingEnabled = true;
            this.ComboBox_LightIDNum.Location = new Point(185, 70);
            this.ComboBox_LightIDNum.Name = "ComboBox_LightIDNum";
            this.ComboBox_LightIDNum.Size = new Size(220, 21);
            this.ComboBox_LightIDNum.TabIndex = 3;
            // 
            // lblLightIDNum
            // 
            this.lblLightIDNum.AutoSize = true;
            this.lblLightIDNum.ForeColor = Color.White;
            this.lblLightIDNum.Location = new Point(22, 73);
            this.lblLightIDNum.Name = "lblLightIDNum";
            this.lblLightIDNum.Size = new Size(88, 13);
            this.lblLightIDNum.TabIndex = 2;
            this.lblLightIDNum.Text = "ひかりIDばんごう";
            // 
            // lblLightIDFunc
            // 
            this.lblLightIDFunc.AutoSize = true;
            this.lblLightIDFunc.ForeColor = Color.White;
            this.lblLightIDFunc.Location = new Point(22, 26);
            this.lblLightIDFunc.Name = "lblLightIDFunc";
            this.lblLightIDFunc.Size = new Size(77, 13);
            this.lblLightIDFunc.TabIndex = 1;
            this.lblLightIDFunc.Text = "ひかりIDきのう";
            // 
            // ComboBox_LightIDFunc
            // 
            this.ComboBox_LightIDFunc.BackColor = Color.Black;
            this.ComboBox_LightIDFunc.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBox_LightIDFunc.ForeColor = Color.White;
            this.ComboBox_LightIDFunc.FormattingEnabled = true;
            this.ComboBox_LightIDFunc.Items.AddRange(new object[] { "ON", "OFF" });
            this.ComboBox_LightIDFunc.Location = new Point(185, 23);
            this.ComboBox_LightIDFunc.Name = "ComboBox_LightIDFunc";
            this.ComboBox_LightIDFunc.Size = new Size(100, 21);
            this.ComboBox_LightIDFunc.TabIndex = 0;
            this.ComboBox_LightIDFunc.SelectedIndexChanged += new EventHandler(this.ComboBox_LightIDFunc_SelectedIndexChanged);
            // 
            // LightIDControlScheduleView
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(26, 26, 26);
            this.Controls.Add(this._pnlBorder);
            this.ForeColor = Color.Black;
            this.Name = "LightIDControlScheduleView";
            this.Size = new Size(883, 265);
            this.Load += new EventHandler(this.LightIDControlScheduleView_Load);
            this._pnlBorder.ResumeLayout(false);
            this._pnlBorder.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
