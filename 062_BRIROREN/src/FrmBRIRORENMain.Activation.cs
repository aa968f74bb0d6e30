/*
 * Partial form logic that fills and refreshes the activation and early-warning tab, checks and
 * changes the administrator password, and opens the warning-setting windows only once their
 * preconditions hold. TabControl_EWS_SelectedIndexChanged drives a refresh: it clears the key and
 * serial boxes, loads the newest serial list, fetches activation data into _activationInfo and
 * hands it to displayActivationInfo. That method builds lblInfoMessage in stages, each able to
 * overwrite the last. The password is read and written only through PJAWServiceSender, and every
 * settings button first requires a non-empty administrator password.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using TALTEREL;
using TALTEREL.Activation;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.AwsWebService;
using TALTEREL.AwsWebService.Data;
using TALTEREL.Gui.Window;
using TALTEREL.AppCommunicator;
using TALTEREL.Manager.Activation;
using BRIROREN.Resource;
using AwsResource = TALTEREL.Resource;
using LicenseStatusInfo = BRIROREN.License.LicenseStatusInfo;

namespace BRIROREN
{
    public partial class FrmBRIRORENMain : AdvanceWarningBaseForm
    {
        #region メンバ関数
        /// <summary>
        /// RMC Key入力エリアを初期化します。
        /// </summary>
        private void clearKeyCode()
        {
            // Empties all five serial-entry boxes so the tab starts with no partial key typed; the
            // TextChanged handlers below move focus across these boxes.
            tbxSerial1.Text = String.Empty;
            tbxSerial2.Text = String.Empty;
            tbxSerial3.Text = String.Empty;
            tbxSerial4.Text = String.Empty;
            tbxSerial5.Text = String.Empty;
        }
        /// <summary>
        /// シリアル番号リストを初期化する。
        /// </summary>
        private void clearSerialLst()
        {
            // Clears the four key-volume boxes and hides the remarks label; setSerialLst shows
            // that label again only when all four parts fill in.
            tbxKeyVolume1.Text = String.Empty;
            tbxKeyVolume2.Text = String.Empty;
            tbxKeyVolume3.Text = String.Empty;
            tbxKeyVolume4.Text = String.Empty;
            lblRemarks.Visible = false;
        }
        /// <summary>
        /// シリアル番号リストを表示
        /// </summary>
        private void setSerialLst(SerialLstInfo serialLstInfo)
        {
            // A missing list, or one whose IsCreated flag is false, leaves the boxes as they are,
            // so callers clear first if they want an empty view.
            if(null == serialLstInfo || false == serialLstInfo.IsCreated)
            {
                return;
            }

            try
            {
                // Expects EncryptKey to hold at least four dash-separated parts, for example
                // "A-B-C-D" fills the boxes with A, B, C and D; extra parts after the fourth are
                // ignored.
                string[] serials = serialLstInfo.EncryptKey.Split('-');
                tbxKeyVolume1.Text = serials[0];
                tbxKeyVolume2.Text = serials[1];
                tbxKeyVolume3.Text = serials[2];
                tbxKeyVolume4.Text = serials[3];
                // The remarks label turns visible only after all four boxes have been filled
                // without an exception.
                lblRemarks.Visible = true;
            }
            catch
            {
                // Fewer than four parts throws IndexOutOfRangeException, and a null EncryptKey
                // throws NullReferenceException. Either one lands here and resets the boxes, so a
                // half-filled key is never left on screen.
                clearSerialLst();
                return;
            }
        }
        /// <summary>
        /// Activation情報を表示する。
        /// </summary>
        /// <returns>(void)</returns>
        private void displayActivationInfo(RemoteActivationInfo activationInfo)
        {
            // A null argument blanks the four activation text boxes and skips everything else,
            // including the registered-count label and the message label.
            if (activationInfo == null)
            {
                clearActivationInfo();
                return;
            }

            // The stock number is shown for every status; only the grade box depends on the
            // activation state.
            tbxNumber.Text = activationInfo.StockNumber;
            // The grade shows only for an activated record whose stock number is not the "---"
            // placeholder; every other case shows "---".
            if (activationInfo.Status == ActivateStatus.ACTIVATED)
            {
                if (activationInfo.StockNumber == "---")
                {
                    tbxLank.Text = "---";
                }
                else
                {
                    tbxLank.Text = activationInfo.GradeValue.ToString();
                }
            }
            else
            {
                tbxLank.Text = "---";
            }
            // The registerable device count is formatted through string.Format, so the integer
            // becomes its plain decimal text.
            tbxRegisterCount.Text = string.Format("{0}", activationInfo.RegisterableDeviceNum);
            // The limit date is copied as the string received, with no parsing or reformatting.
            tbxLimitDate.Text = activationInfo.LimitDate;

            // Counting by iteration gives the same number as the list's Count; the list is reused
            // further down to count EWS-capable projectors.
            int RegistedProjNum = 0;
            // The argument is passed to GetProjInfoList exactly as written.
            List<ClsProjectorInfo> lstProjector = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList("20000");
            foreach (ClsProjectorInfo proj in lstProjector)
            {
                RegistedProjNum++;
            }
            // Only groups that have a non-null IPAddress count as registered, for example three
            // groups with one null address give 2.
            int RegistedGroupNum = 0;
            foreach (ClsGroupInfo grp in _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList)
            {
                if (grp.IPAddress != null)
                {
                    RegistedGroupNum++;
                }
            }
            // The looked-up format string gets two placeholders, filled with the projector count
            // and the group count in that order.
            lbl_RegisteredNumInfo.Text = string.Format(ClsZendaRa.GetString("FrmBRIRORENMain.Info_RegistTotalNum"), RegistedProjNum.ToString(), RegistedGroupNum.ToString());

            #region EWS機能
            // The current-password box is cleared in both branches, so a password typed earlier
            // never survives a refresh.
            tbxCurrentPassword.Text = String.Empty;
            // With the EWS message menu item unchecked, the form only shows the plain
            // early-warning caption. It also rebuilds the local EWS server record (localhost,
            // Administrator, current password) on the projector info.
            if (false == SubMenuItem_EWSMessage.Checked)
            {
                lblInfoMessage.ForeColor = Color.White;
                lblInfoMessage.Text = " (" + ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarningFunction") + ") ";
                //EWSServer Info
                string pwd = this.getAdministratorPassword();
                // New and confirm boxes are prefilled with the stored password, so pressing the
                // set button unchanged reaches the "unchanged" shortcut in
                // btnPasswordSetting_Click.
                tbxCurrentPassword.Text = String.Empty;
                tbxNewPassword.Text = pwd;
                tbxConfirmPassword.Text = pwd;
                // A fresh ClsEWSServerInfo replaces the previous one on the projector info each
                // time this branch runs.
                ClsEWSServerInfo setInfo = new ClsEWSServerInfo();
                setInfo.IPAddress = "localhost";
                setInfo.User = "Administrator";
                setInfo.Pass = pwd;
                _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.EWSServerInfo = setInfo;
            }
            else
            {
                // From here the password boxes are prefilled the same way as in the unchecked
                // branch.
                string pwd = this.getAdministratorPassword();
                tbxCurrentPassword.Text = String.Empty;
                tbxNewPassword.Text = pwd;
                tbxConfirmPassword.Text = pwd;
                // Holds the license list fetched again further down, after the first message has
                // been built.
                List<LicenseStatusInfo> LicStatusInfo;
                // With no stored password, the current-password box is greyed out and disabled,
                // because there is nothing to verify against yet.
                if (string.Empty == pwd)
                {
                    //管理者パスワードが設定できるようになるまではEWS機能としては表示しない
                    lblInfoMessage.ForeColor = Color.White;
                    lblInfoMessage.Text = " (" + ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarningFunction") + ")";
                    // Disabling the box and painting it black keeps it from taking input until a
                    // first password has been set.
                    lblCurrentPassword.ForeColor = Color.DimGray;
                    tbxCurrentPassword.Enabled = false;
                    tbxCurrentPassword.BackColor = Color.Black;
                }
                else
                {
                    // A stored password exists, so the current-password box is enabled;
                    // btnPasswordSetting_Click logs in with its text before a change is allowed.
                    lblCurrentPassword.ForeColor = Color.White;
                    tbxCurrentPassword.Enabled = true;
                    tbxCurrentPassword.BackColor = SystemColors.Window;

                    // The first message uses the field _activationInfo, not the parameter. When
                    // called from the tab handler the two are the same object, so stock number and
                    // limit date agree with the text boxes.
                    lblInfoMessage.ForeColor = Color.White;
                    // Produces " (caption)  stock limit-label date", with two spaces after the
                    // caption; the projector count is appended to it below.
                    lblInfoMessage.Text = string.Format(" ({0})  {1} {2} {3}",
                        ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarningFunction"),
                        _activationInfo.StockNumber,
                        ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"),
                        _activationInfo.LimitDate);

                    //登録対象かを判定出来ないので全プロジェクタの登録数を表示
                    int iEwsRegisterProjectorCount = 0;
                    // Counts only projectors whose EWSRigistSupport flag is true, out of the full
                    // list fetched above.
                    foreach (ClsProjectorInfo Proj in lstProjector)
                    {
                        if (Proj.EWSRigistSupport)
                        {
                            iEwsRegisterProjectorCount++;
                        }
                    }
                    // The count and the activation's registerable device number fill the two
                    // placeholders, giving text such as "3/10" if the format is "{0}/{1}".
                    string regCountText = string.Format(ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_RegistTotalNum"),
                        iEwsRegisterProjectorCount.ToString(), _activationInfo.RegisterableDeviceNum);
                    // The bracketed count is appended in three steps, so the label reads "... [
                    // count text ]".
                    lblInfoMessage.Text += "   [ ";
                    lblInfoMessage.Text += regCountText;
                    lblInfoMessage.Text += " ]";

                    // When EWS is not the active mode, the whole label is replaced by a line
                    // starting "RMS" that carries only the limit date or an expiry notice.
                    if (!_BRIRORENMainControl.BRIRORENDataControl.IsActiveEWS)
                    {
                        //RMPF版ライセンスの期限情報をセットする
                        List<LicenseStatusInfo> Info = _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();

                        // Starts empty, so a non-activated record with no active license falls
                        // through to the expired wording.
                        string _wLimitDate = string.Empty;
                        // An activated record supplies its own limit date as the first candidate.
                        if (activationInfo.Status == ActivateStatus.ACTIVATED)
                        {
                            _wLimitDate = activationInfo.LimitDate;
                        }
                        // Only the first license entry is examined; any entries after index 0 do
                        // not affect the text.
                        if (Info.Count > 0)
                        {
                            //有効期限をLicense情報から取得する
                            // RMS機能が非表示なのに「残り有効期間 2014/07/17」と表示されるのを防ぐため
                            if (Info[0].Status == LicenseStatus.Active)
                            {
                                // An active license wins over the activation date, for example an
                                // end date of noon on some day shows just that day's short date,
                                // with the time dropped by .Date.
                                _wLimitDate = Info[0].EndDate.Date.ToShortDateString();
                            }
                            // Some date was found from either source, so it is shown in white;
                            // otherwise the yellow expired wording follows.
                            if (_wLimitDate != string.Empty)
                            {
                                lblInfoMessage.ForeColor = Color.White;
                                lblInfoMessage.Text = string.Format(
                                                                    "RMS [{0}] {1}",
                                                                    ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"),
                                                                    _wLimitDate);
                            }
                            else
                            {
                                // Yellow marks the case where neither an active license nor an
                                // activated record gave a date.
                                lblInfoMessage.ForeColor = Color.Yellow;
                                lblInfoMessage.Text = string.Format(
                                                                    "RMS [{0}] {1}",
                                                                    ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"),
                                                                    ClsZendaRa.GetString("ErrorMessage.ActivationExpired"));
                            }
                        }
                        else if (_activationInfo.Status == ActivateStatus.ACTIVATED)
                        {
                            // RMS未設定
                            lblInfoMessage.ForeColor = Color.White;
                            lblInfoMessage.Text = string.Format(
                                                                "RMS [{0}] {1}",
                                                                ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"),
                                                                _wLimitDate);
                        }
                        else
                        {
                            // With no license entries and the field record not activated, the
                            // label shows the expired wording in yellow.
                            lblInfoMessage.ForeColor = Color.Yellow;
                            lblInfoMessage.Text = string.Format(
                                                                "RMS [{0}] {1}",
                                                                ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"),
                                                                ClsZendaRa.GetString("ErrorMessage.ActivationExpired"));
                        }
                    }
                }

                // The license list is fetched again and _activationInfo is replaced by a new
                // fetch. All checks from here on use this fresh state, not the parameter.
                LicStatusInfo = _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();
                // Because this overwrites the field, later handlers such as
                // btnPasswordSetting_Click see the activation state read at this point.
                PJAWServiceSender.GetActivationInfo(out _activationInfo);
                // This block can overwrite the label built above, whatever branch produced it.
                if (LicStatusInfo.Count > 0)
                {
                    // Only the pre-use, expired and none license states lead to further checks; an
                    // active first license leaves the label untouched here.
                    if (LicStatusInfo[0].Status == LicenseStatus.PreUse||
                        LicStatusInfo[0].Status == LicenseStatus.Expired ||
                        LicStatusInfo[0].Status == LicenseStatus.None)
                    {
                        // For an activated record, the service is asked whether expiry is near,
                        // and its answer picks the message.
                        if (_activationInfo.Status == ActivateStatus.ACTIVATED)
                        {
                            //有効期限切れのライセンスが存在する場合、アクティベート情報の有効期限を指定したエラーを返す
                            ErrorId Error = PJAWServiceSender.IsActivationExpireSoon();

                            // SUCCESS and ERR_UM_A_LIC_EXPIRED keep the current label. Any other
                            // id is turned into a lookup key by its enum name, so an id named X
                            // shows the string for "ErrorMessage.X".
                            switch (Error)
                            {
                                // 共通ライセンス  
                                case ErrorId.SUCCESS:                 // 成功
                                // The expired-license id is grouped with success here, so it adds
                                // no second warning.
                                case ErrorId.ERR_UM_A_LIC_EXPIRED:    // 有効期限切れエラー
                                    // 警告は表示しない
                                    break;
                                default:
                                    // The label keeps whatever color the earlier stage set; only
                                    // the text changes here.
                                    lblInfoMessage.Text = string.Format(
                                                         "RMS [{0}] {1}",
                                                         ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"),
                                                         ClsZendaRa.GetString("ErrorMessage." + Error.ToString()));
                                    break;
                            }
                        }
                        else
                        {
                            //どのコンテンツ・ライセンスも未設定で、Activationの情報がない場合
                            DateTime defaultDateTime = new DateTime();
                            // A first license whose start and end are both default(DateTime)
                            // counts as never configured, and the label is blanked instead of
                            // showing an expiry.
                            if (LicStatusInfo[0].StartDate == defaultDateTime &&
                                LicStatusInfo[0].EndDate == defaultDateTime)
                            {
                                // Blanking the text here also drops the caption and count written
                                // above.
                                lblInfoMessage.ForeColor = System.Drawing.Color.White;
                                lblInfoMessage.Text = String.Empty;
                            }
                            else
                            {
                                //表示する日付がない
                                lblInfoMessage.ForeColor = System.Drawing.Color.White;
                                // Dates exist but the record is not activated, so the label shows
                                // the expired text plus a not-available note in parentheses.
                                lblInfoMessage.Text = string.Format(
                                                                    "RMS [{0}] {1}",
                                                                    ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"),
                                                                    (ClsZendaRa.GetString("ErrorMessage.ActivationExpired") + " (" + ClsZendaRa.GetString("Msg.General.NotAvailable") + ")"));

                            }
                        }
                    }
                }
                else if (_activationInfo.Status == ActivateStatus.ACTIVATED)
                {
                    //有効期限切れのライセンスが存在する場合、アクティベート情報の有効期限を指定したエラーを返す
                    ErrorId Error = PJAWServiceSender.IsActivationExpireSoon();

                    // The same expiry query as above applies to the case with no license entries
                    // and an activated record. A warning here keeps the early-warning caption
                    // instead of the "RMS" prefix.
                    switch (Error)
                    {
                        // 共通ライセンス  
                        case ErrorId.SUCCESS:                 // 成功
                        case ErrorId.ERR_UM_A_LIC_EXPIRED:    // 有効期限切れエラー
                            // 警告は表示しない
                            break;
                        default:
                            // The caption is rebuilt without the count part, so this error text
                            // replaces the earlier stock and count information.
                            lblInfoMessage.Text = " (" + ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarningFunction") +") "+ ClsZendaRa.GetString("ErrorMessage." + Error.ToString());
                            break;
                    }
                }
                else
                {
                    // With no license entries and no activation, the label falls back to the bare
                    // caption.
                    lblInfoMessage.ForeColor = Color.White;
                    lblInfoMessage.Text = " (" + ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarningFunction") +")";
                }
            }
            #endregion

            // Runs after both menu branches: outside active EWS and without the license manager
            // service, a non-activated record always ends with an empty label.
            if (!_BRIRORENMainControl.BRIRORENDataControl.IsActiveEWS
             && !_BRIRORENMainControl.BRIRORENDataControl.IsLicenseManagerService())
            {
                // This reads the field refreshed inside the checked branch; in the unchecked
                // branch it still holds the value the caller set.
                if(_activationInfo.Status != ActivateStatus.ACTIVATED)
                {
                    lblInfoMessage.Text = string.Empty;
                }
            }
        }
        /// <summary>
        /// Activation情報を初期化する。
        /// </summary>
        /// <returns>(void)</returns>
        private void clearActivationInfo()
        {
            // Only the four activation text boxes are cleared; the registered-count and message
            // labels keep their previous text.
            tbxNumber.Text = String.Empty;
            tbxLank.Text = String.Empty;
            tbxRegisterCount.Text = String.Empty;
            tbxLimitDate.Text = String.Empty;
        }

        /// <summary>
        /// シリアルファイルに書き込む。
        /// </summary>
        /// <param name="saveFileName">ファイル名</param>
        /// <param name="serialLst">書き込むデータ</param>
        /// <returns>(void)</returns>
        private void outputSerialLst(string saveFileName, string serialLst)
        {
            // Passing false for append overwrites any existing file. Both this writer and
            // readActiveLst use Encoding.Default, so text written here reads back with the same
            // encoding.
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(saveFileName, false, System.Text.Encoding.Default))
            {
                // The string is written as given, with no line break added; readActiveLst reads
                // only the first line back.
                sw.Write(serialLst);
            }
        }
        /// <summary>
        /// Activationファイルを読み込む。
        /// </summary>
        /// <param name="filepath">Activationファイルパス</param>
        /// <returns>Activationファイルから読み込んだ文字列</returns>
        private string readActiveLst(string filepath)
        {
            // Starts empty, but ReadLine returns null for an empty file, so callers can receive
            // null rather than an empty string.
            string readData = String.Empty;
            using (System.IO.StreamReader sr = new System.IO.StreamReader(filepath, System.Text.Encoding.Default))
            {
                // Only the first line is read; any later lines in the file are ignored.
                readData = sr.ReadLine();
            }
            return readData;
        }
        #endregion
                
        #region コントロールイベントハンドラー
        /// <summary>
        /// 文字入力後に発生するイベント(シリアル番号入力エリア1枠目)。
        /// </summary>
        /// <returns>(void)</returns>
        private void tbxSerial1_TextChanged(object sender, EventArgs e)
        {
            // Focus moves once the box holds exactly five characters. Pasting six or more does not
            // jump, because the length must equal five.
            if(5 == tbxSerial1.TextLength)
            {
                tbxSerial2.Focus();
            }
        }
        /// <summary>
        /// 文字入力後に発生するイベント（シリアル番号入力エリア2枠目）。
        /// </summary>
        /// <returns>(void)</returns>
        private void tbxSerial2_TextChanged(object sender, EventArgs e)
        {
            // Same five-character rule, moving from the second box to the third.
            if (5 == tbxSerial2.TextLength)
            {
                tbxSerial3.Focus();
            }
        }
        /// <summary>
        /// 文字入力後に発生するイベント（シリアル番号入力エリア3枠目）。
        /// </summary>
        /// <returns>(void)</returns>
        private void tbxSerial3_TextChanged(object sender, EventArgs e)
        {
            // Same rule, moving from the third box to the fourth.
            if (5 == tbxSerial3.TextLength)
            {
                tbxSerial4.Focus();
            }
        }
        /// <summary>
        /// 文字入力後に発生するイベント（シリアル番号入力エリア4枠目）。
        /// </summary>
        /// <returns>(void)</returns>
        private void tbxSerial4_TextChanged(object sender, EventArgs e)
        {
            // The fourth box hands focus to the fifth; the fifth box has no handler here, so entry
            // stops there.
            if (5 == tbxSerial4.TextLength)
            {
                tbxSerial5.Focus();
            }
        }


        /// <summary>
        /// タブが切り替わった際化に最新情報に更新する。
        /// </summary>
        /// <returns>(void)</returns>
        private void TabControl_EWS_SelectedIndexChanged(object sender, EventArgs e)
        {
            //RMC情報を更新
            clearKeyCode();
            //RMC設定情報を更新
            clearSerialLst();

            //アクティベートファイルを探して、シリアル番号をセットする。
            ActiveLstInfo activeInfo = _manager.GetNewActiveLstInfo();

            // If no activation list file is found, the serial boxes stay empty after the clear
            // above.
            if (null != activeInfo)
            {
                setSerialLst(activeInfo.SerialLstInfo);
            }
            //Activation情報を更新
            PJAWServiceSender.GetActivationInfo(out _activationInfo); // AppCommunicator利用
            // A null result skips displayActivationInfo, so the activation boxes keep the text
            // from the previous refresh.
            if (null != _activationInfo)
            {
                displayActivationInfo(_activationInfo); 
            }
            //CUKパスワード設定画面の更新
            if (_geometryManagerProServiceInfo.Pass != string.Empty)
            {
                // A stored password locks the setting button in a greyed style and shows the
                // stored value in its box.
                this.btnZENNEZAPasswordSetting.Enabled = false;
                this.btnZENNEZAPasswordSetting.BackColor = SystemColors.Control;
                this.btnZENNEZAPasswordSetting.ForeColor = Color.DimGray;
                tbxZENNEZAPassword.Text = _geometryManagerProServiceInfo.Pass;
            }
            else
            {
                // With no stored password the button is enabled and styled black on white, and the
                // box is emptied for new input.
                this.btnZENNEZAPasswordSetting.Enabled = true;
                this.btnZENNEZAPasswordSetting.BackColor = Color.Black;
                this.btnZENNEZAPasswordSetting.ForeColor = Color.White;
                tbxZENNEZAPassword.Text = string.Empty;
            }
        }
        
        /// <summary>
        /// EWSパスワード設定ボタンクリック時のイベント
        /// </summary>
        /// <returns>(void)</returns>
        private void btnPasswordSetting_Click(object sender, EventArgs e)
        {
            // An unactivated record may change the password only if a first license exists and is
            // not expired. Pre-use or none states pass through to the checks below.
            if(_activationInfo.Status == ActivateStatus.NOT_ACTIVITED)
            {
                // Short-circuiting keeps index 0 from being read when the list is empty, for
                // example an empty list goes straight to the error.
                if (_lstLicenseStatusInfo.Count == 0 ||
                   ((_lstLicenseStatusInfo.Count > 0) && (LicenseStatus.Expired == _lstLicenseStatusInfo[0].Status)))
                {
                    //ライセンス有効期限切れの場合、パスワード情報を戻す
                    //エラーメッセージ表示
                    Window.IxritecMessageBox.Show(
                    ClsZendaRa.GetString("ErrorMessage.ActivationExpired")
                    + ClsZendaRa.GetString("ErrorMessage.FirstExtendLicenseActivation"),
                    ApplicationInfo.GetAppName(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                    // 表示パスワードを元に戻す
                    string pwd = this.getAdministratorPassword();
                    tbxCurrentPassword.Text = String.Empty;
                    tbxNewPassword.Text = pwd;
                    tbxConfirmPassword.Text = pwd;

                    return;
                }
            }

            //パスワードが現在と変化していない場合は完了メッセージを出す
            if (getAdministratorPassword() == tbxNewPassword.Text)
            {
                // An unchanged password makes no service call. The thread sleeps two seconds on
                // the UI thread and then reports success, so the form stops responding during that
                // wait.
                Thread.Sleep(2000);
                Window.IxritecMessageBox.Show(
                    ClsZendaRa.GetString("Msg.FrmBRIRORENMain.SuccessPasswordUpdate"),
                    ApplicationInfo.GetAppName(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            // Read once here and used for the empty and mismatch checks and for the final set
            // call.
            string pass = tbxNewPassword.Text;
            string conf = tbxConfirmPassword.Text;

            //現在のパスワードが空でない場合はチェック処理を行う
            //現在のパスワードと入力したパスワードが違う場合は警告を出し、変更しない
            if (getAdministratorPassword() != string.Empty)
            {
                //AWS にログインして現在のパスワードを確認する
                AwsWebService _AwsWebService = new AwsWebService();
                // The check logs in as the same Administrator account that the EWS server record
                // uses.
                LoginRequest InData = new LoginRequest();
                InData.user = "Administrator";
                // The entered current password is hashed with SHA256 before the login, so the
                // service compares hashes rather than the raw text.
                InData.password = Privatra.Crypt.SHA256.Encrypt(tbxCurrentPassword.Text);
                // OutData and its Info are used without a null check; the session id alone decides
                // whether the login worked.
                LoginResponse OutData = _AwsWebService.Login(InData);

                // new Guid() is the default all-zero Guid, so a session id equal to it is read as
                // a rejected login.
                Guid nowGUID = new Guid();
                // Both Guids are compared through ToString, which gives the same result as
                // comparing the values directly.
                if (OutData.Info.SessionId.ToString() == nowGUID.ToString())
                {
                    Window.IxritecMessageBox.Show(
                        ClsZendaRa.GetString("Msg.FrmBRIRORENMain.EarlyWarning_AdminPassword_CheckError"),
                        ApplicationInfo.GetAppName(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    // 表示パスワードを元に戻す
                    string pwd = this.getAdministratorPassword();
                    // On a failed check the three boxes revert to the stored password, leaving the
                    // current-password box empty for another try.
                    tbxCurrentPassword.Text = String.Empty;
                    tbxNewPassword.Text = pwd;
                    tbxConfirmPassword.Text = pwd;

                    return;
                }

            }

            //新パスワードが空の場合、警告を出す
            if (string.IsNullOrEmpty(pass))
            {
                // An empty new password is rejected before the confirmation is even looked at, so
                // the user sees one error at a time.
                Window.IxritecMessageBox.Show(
                    ClsZendaRa.GetString("Msg.FrmBRIRORENMain.InsufficientLengthNewPassword"),
                    ApplicationInfo.GetAppName(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            //確認用パスワードが空の場合、警告を出す
            if (string.IsNullOrEmpty(conf))
            {
                // The confirmation is checked for emptiness only after the new password passed.
                Window.IxritecMessageBox.Show(
                    ClsZendaRa.GetString("Msg.FrmBRIRORENMain.InsufficientLengthPasswordConfirmation"),
                    ApplicationInfo.GetAppName(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            //パスワードが一致しない場合、警告を出す
            if (!pass.Equals(conf))
            {
                // Equals is an ordinal, case-sensitive compare, so "Abc" and "abc" count as
                // different.
                Window.IxritecMessageBox.Show(
                    ClsZendaRa.GetString("Msg.FrmBRIRORENMain.DifferentPasswordConfirmation"),
                    ApplicationInfo.GetAppName(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // Counts are taken before the password is set, so projectors added by that step are
            // not included in the label.
            int RegistedProjNum = 0;
            int RegistedGroupNum = 0;
            //確定処理後、追加された分も含まれて正しい登録数が見えなくなった為、処理前に取得する
            List<ClsProjectorInfo> lstProjector = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList("20000");
            // Same counting as in displayActivationInfo: every projector in the list, and groups
            // with a non-null IPAddress.
            foreach (ClsProjectorInfo proj in lstProjector)
            {
                RegistedProjNum++;
            }
            foreach (ClsGroupInfo grp in _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GroupList)
            {
                if (grp.IPAddress != null)
                {
                    RegistedGroupNum++;
                }
            }
            // The label is refreshed even if setting the password fails below.
            lbl_RegisteredNumInfo.Text = string.Format(ClsZendaRa.GetString("FrmBRIRORENMain.Info_RegistTotalNum"), RegistedProjNum.ToString(), RegistedGroupNum.ToString());

            //パスワードを設定する
            ErrorId result = this.setAdministratorPassword(pass);

            // Only a SUCCESS result updates the warning display; any other id goes to the error
            // box at the end.
            if (ErrorId.SUCCESS == result)
            {
                #region EWS機能
                //パスワード更新後に警告画面のパスワードを即時更新する
                StripStatus_ErrorPopup.Text = "";
                // Unchecked menu item: the boxes and the EWS server record are rebuilt from the
                // password read back from the service, not from the typed text, and no success
                // message is shown.
                if (false == SubMenuItem_EWSMessage.Checked)
                {
                    //EWSServer Info
                    lblInfoMessage.ForeColor = Color.White;
                    lblInfoMessage.Text = " (" + ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarningFunction") + ") ";
                    //EWSServer Info
                    string EwsPwd = this.getAdministratorPassword();
                    tbxNewPassword.Text = EwsPwd;
                    tbxConfirmPassword.Text = EwsPwd;
                    ClsEWSServerInfo setInfo = new ClsEWSServerInfo();
                    setInfo.IPAddress = "localhost";
                    setInfo.User = "Administrator";
                    setInfo.Pass = EwsPwd;
                    _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.EWSServerInfo = setInfo;
                }
                else
                {
                    // Checked menu item: the label follows the same stages as
                    // displayActivationInfo, but uses the stored _lstLicenseStatusInfo and does
                    // not refetch the licenses.
                    lblInfoMessage.ForeColor = Color.White;
                    lblInfoMessage.Text = string.Format(" ({0})  {1} {2} {3}",
                        ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarningFunction"),
                        _activationInfo.StockNumber,
                        ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"),
                        _activationInfo.LimitDate);

                    //登録対象かを判定出来ないので全プロジェク台登録数を表示
                    int EwsRegisterProjectorCount = 0;
                    // Reuses the list taken before the set call, so the EWS count matches the
                    // registered count shown above.
                    foreach (ClsProjectorInfo Proj in lstProjector)
                    {
                        if (Proj.EWSRigistSupport)
                        {
                            EwsRegisterProjectorCount++;
                        }
                    }        
                    string regCountText = string.Format(ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_RegistTotalNum"),
                        EwsRegisterProjectorCount.ToString(), _activationInfo.RegisterableDeviceNum);
                    lblInfoMessage.Text += "   [ ";
                    lblInfoMessage.Text += regCountText;
                    lblInfoMessage.Text += " ]";

                    // Outside active EWS the label becomes an "RMS" limit-date line, taken from
                    // the activation record unless the first license is active.
                    if (!_BRIRORENMainControl.BRIRORENDataControl.IsActiveEWS)
                    {
                        // RMS機能が非表示なのに「残り有効期間 2014/07/17」と表示されるのを防ぐため
                        string _wLimitDate = _activationInfo.LimitDate;
                        // Any license entry leads to a white date line, even when no date could be
                        // found.
                        if (_lstLicenseStatusInfo.Count > 0)
                        {
                            // An active first license replaces the activation limit date with the
                            // license end date's short date.
                            if (_lstLicenseStatusInfo[0].Status == LicenseStatus.Active)
                            {
                                _wLimitDate = _lstLicenseStatusInfo[0].EndDate.Date.ToShortDateString();
                            }
                            lblInfoMessage.ForeColor = Color.White;
                            lblInfoMessage.Text = string.Format(
                                                                "RMS [{0}] {1}",
                                                                ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"),
                                                                _wLimitDate);
                        }
                        else
                        {
                            //どのコンテンツ・ライセンスも未設定の場合
                            DateTime defaultDateTime = new DateTime();
                            // With no license entries, the label is cleared here.
                            if (_lstLicenseStatusInfo.Count == 0 ||
                                (_lstLicenseStatusInfo[0].StartDate == defaultDateTime &&
                                _lstLicenseStatusInfo[0].EndDate == defaultDateTime))
                            {
                                lblInfoMessage.ForeColor = System.Drawing.Color.White;
                                lblInfoMessage.Text = String.Empty;
                            }
                            else
                            {
                                //表示する日付がない
                                lblInfoMessage.ForeColor = System.Drawing.Color.White;
                                lblInfoMessage.Text = string.Format(
                                                                    "RMS [{0}] {1}",
                                                                    ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate"),
                                                                    (ClsZendaRa.GetString("ErrorMessage.ActivationExpired") + " (" + ClsZendaRa.GetString("Msg.General.NotAvailable") + ")"));

                            }
                        }
                    }

                    // The server-setting flag is set before the password is read back, so it stays
                    // set even when the check below reports failure.
                    ClsAppConfig.EWSServerSetting = true;
                    //EWSServer Info
                    ClsEWSServerInfo setInfo = new ClsEWSServerInfo();
                    // The record always targets localhost as Administrator, matching the login
                    // check above.
                    setInfo.IPAddress = "localhost";
                    setInfo.User = "Administrator";
                    // The password is read back from the service, so the record holds what was
                    // actually stored, not only what was typed.
                    setInfo.Pass = this.getAdministratorPassword();
                    // Both the empty and the null case count as a failed update, because the
                    // record must carry a password.
                    if (setInfo.Pass != string.Empty && setInfo.Pass != null)
                    {
                        // The record is assigned to the projector info and then also passed to
                        // CreateEWSServerInfo, in that order.
                        _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.EWSServerInfo = setInfo;
                        // Success enables the current-password box from now on, since a stored
                        // password now exists to verify against.
                        _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.CreateEWSServerInfo(setInfo);
                        Window.IxritecMessageBox.Show(
                            ClsZendaRa.GetString("Msg.FrmBRIRORENMain.SuccessPasswordUpdate"),
                            ApplicationInfo.GetAppName(),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);

                        lblCurrentPassword.ForeColor = Color.White;
                        tbxCurrentPassword.Enabled = true;
                        tbxCurrentPassword.BackColor = SystemColors.Window;
                        // パスワード入力フィールド初期化
                        tbxCurrentPassword.Text = String.Empty;
                        tbxNewPassword.Text = setInfo.Pass;
                        tbxConfirmPassword.Text = setInfo.Pass;
                    }
                    else
                    {
                        // An empty read-back shows the failure text but with an Information icon,
                        // and returns before the fields are reset.
                        Window.IxritecMessageBox.Show(
                             ClsZendaRa.GetString("Msg.FrmBRIRORENMain.FailedPasswordUpdate"),
                             ApplicationInfo.GetAppName(),
                             MessageBoxButtons.OK,
                             MessageBoxIcon.Information);
                        return;
                    }
                }
                #endregion
            }
            else
            {
                // This overload also receives the ErrorId, alongside the generic failure text.
                Window.IxritecMessageBox.Show(
                     result,
                     ClsZendaRa.GetString("Msg.FrmBRIRORENMain.FailedPasswordUpdate"),
                     ApplicationInfo.GetAppName(),
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// EWS管理者パスワードを設定する。
        /// </summary>
        /// <returns>エラーID</returns>
        private ErrorId setAdministratorPassword(string password)
        {
            // A thin pass-through; the ErrorId from PJAWServiceSender is returned unchanged.
            ErrorId result = PJAWServiceSender.SetAdministratorPassword(password);

            return result;
        }
        /// <summary>
        /// EWS管理者パスワードを取得する。
        /// </summary>
        /// <returns>EWS管理者パスワード文字列</returns>
        private string getAdministratorPassword()
        {
            // Starts as String.Empty; the out call assigns whatever the service returns, which may
            // replace it.
            string password = String.Empty;

            // Every empty-password check in this form goes through this call, so each check makes
            // a fresh service request.
            PJAWServiceSender.GetAdministratorPassword(out password);

            return password;
        }

        /// <summary>
        /// 現在のパスワードEnterイベント
        /// </summary>
        private void tbxCurrentPassword_Enter(object sender, EventArgs e)
        {
            // Entering the current-password box clears all three boxes, so the prefilled stored
            // password cannot be submitted as a new one without retyping.
            tbxCurrentPassword.Text = String.Empty;
            tbxNewPassword.Text = String.Empty;
            tbxConfirmPassword.Text = String.Empty;
        }
        /// <summary>
        /// 新しいパスワードEnterイベント
        /// </summary>
        private void tbxNewPassword_Enter(object sender, EventArgs e)
        {
            // Only this box is cleared, so a typed current password survives moving into it.
            tbxNewPassword.Text = String.Empty;
        }
        /// <summary>
        /// 「確認用パスワードEnterイベント
        /// </summary>
        private void tbxConfirmPassword_Enter(object sender, EventArgs e)
        {
            // Clearing on entry forces the confirmation to be typed after the new password.
            tbxConfirmPassword.Text = String.Empty;
        }
        #endregion

        /// <summary>
        /// EWSサーバ設定（SNMP関連）ボタンClick時のイベント
        /// </summary>
        /// <returns>(void)</returns>
        private void btnEWSSettingsSNMP_Click(object sender, EventArgs e)
        {
            // Each settings button opens its window only when an administrator password exists,
            // and warns otherwise.
            if (getAdministratorPassword() == string.Empty)
            {
                Window.IxritecMessageBox.Show(
                    ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPasswordlabel"),
                    ApplicationInfo.GetAppName(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
            #region ライセンス確認
            List<LicenseStatusInfo> Info = _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();

            //ライセンス有効期限切れはPica版でも警告画面を出せるような実装に現在既に変更しているので、
            //実際にはこのメソッドに入った段階で設定ウインドウはライセンスが有効。
            #endregion
            _BRIRORENMainControl.ShowEWSSettingWindow(_ewsRegistInfo, EnuEWSSettings.SNMP, "");
        }

        /// <summary>
        /// エラー警告通知設定ボタンClick時のイベント
        /// </summary>
        /// <returns>(void)</returns>
        private void btnEWSSettingsErrorWarning_Click(object sender, EventArgs e)
        {
            if (getAdministratorPassword() == string.Empty)
            {
                Window.IxritecMessageBox.Show(
                    ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPasswordlabel"),
                    ApplicationInfo.GetAppName(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
            #region ライセンス確認
            List<LicenseStatusInfo> Info = _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();

            //ライセンス有効期限切れはPica版でも警告画面を出せるような実装に現在既に変更しているので、
            //実際にはこのメソッドに入った段階で設定ウインドウはライセンスが有効。
            #endregion
            if (_BRIRORENMainControl.BRIRORENDataControl.IsActiveEWS)
            {
                // Active EWS opens the ERROR_WARNING page; otherwise the RMPF_ERROR_WARNING page
                // opens instead.
                _BRIRORENMainControl.ShowEWSSettingWindow(_ewsRegistInfo, EnuEWSSettings.ERROR_WARNING, "");
            }
            else
            {
                _BRIRORENMainControl.ShowEWSSettingWindow(_ewsRegistInfo, EnuEWSSettings.RMPF_ERROR_WARNING, "");
            }
        }

        /// <summary>
        /// ユーザーマネージャ設定ボタンClick時のイベント
        /// </summary>
        /// <returns>(void)</returns>
        private void btnEWSSettingsUserMgr_Click(object sender, EventArgs e)
        {
            if (getAdministratorPassword() == string.Empty)
            {
                Window.IxritecMessageBox.Show(
                    ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPasswordlabel"),
                    ApplicationInfo.GetAppName(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
            #region ライセンス確認
            List<LicenseStatusInfo> Info = _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();
            // The user manager opens unless the record is unactivated and the first license is not
            // active. For example, an expired license with an activated record is allowed, but
            // with an unactivated record it is blocked.
            if (Info.Count > 0)
            {
                // Both conditions must hold to block; an active first license lets even an
                // unactivated record through.
                if (Info[0].Status != LicenseStatus.Active &&
                _activationInfo.Status == ActivateStatus.NOT_ACTIVITED)
                {
                    Window.IxritecMessageBox.Show(
                        ClsZendaRa.GetString("ErrorMessage.ActivationExpired")
                        + ClsZendaRa.GetString("ErrorMessage.FirstExtendLicenseActivation"),
                        ApplicationInfo.GetAppName(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                //どのコンテンツ・ライセンスも未設定で、未アクティベートの場合
                if (_activationInfo.Status == ActivateStatus.NOT_ACTIVITED)
                {
                    Window.IxritecMessageBox.Show(
                        ClsZendaRa.GetString("ErrorMessage.ActivationExpired")
                        + ClsZendaRa.GetString("ErrorMessage.FirstExtendLicenseActivation"),
                        ApplicationInfo.GetAppName(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
            }
            
            //ライセンス有効期限切れはPica版でも警告画面を出せるような実装に現在既に変更しているので、
            //実際にはこのメソッドに入った段階で設定ウインドウはライセンスが有効。
            #endregion
            _BRIRORENMainControl.ShowEWSSettingWindow(_ewsRegistInfo, EnuEWSSettings.USER, "");
        }

        /// <summary>
        /// E-mail 配信設定ボタンClick時のイベント
        /// </summary>
        /// <returns>(void)</returns>
        private void btnEWSSettingsMail_Click(object sender, EventArgs e)
        {
            if (getAdministratorPassword() == string.Empty)
            {
                Window.IxritecMessageBox.Show(
                    ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPasswordlabel"),
                    ApplicationInfo.GetAppName(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
            #region ライセンス確認
            //ライセンス有効期限切れはPica版でも警告画面を出せるような実装に現在既に変更しているので、
            //実際にはこのメソッドに入った段階で設定ウインドウはライセンスが有効。
            #endregion
            _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();
            _BRIRORENMainControl.ShowEWSSettingWindow(_ewsRegistInfo, EnuEWSSettings.MAIL, "");
        }

        /// <summary>
        /// STARTMETメッセンジャー配信設定ボタンClick時のイベント
        /// </summary>
        /// <returns>(void)</returns>
        private void btnEWSSettingsInfo_Click(object sender, EventArgs e)
        {
            if (getAdministratorPassword() == string.Empty)
            {
                Window.IxritecMessageBox.Show(
                    ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPasswordlabel"),
                    ApplicationInfo.GetAppName(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
            #region ライセンス確認
            List<LicenseStatusInfo> Info = _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();
            // Same gate as the user-manager button: an unactivated record needs an active first
            // license before the messenger window opens.
            if (Info.Count > 0)
            {
                // Only index 0 is checked, so an active license later in the list does not lift
                // the block.
                if (Info[0].Status != LicenseStatus.Active &&
                _activationInfo.Status == ActivateStatus.NOT_ACTIVITED)
                {
                    Window.IxritecMessageBox.Show(
                        ClsZendaRa.GetString("ErrorMessage.ActivationExpired")
                        + ClsZendaRa.GetString("ErrorMessage.FirstExtendLicenseActivation"),
                        ApplicationInfo.GetAppName(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                //どのコンテンツ・ライセンスも未設定で、未アクティベートの場合
                if (_activationInfo.Status == ActivateStatus.NOT_ACTIVITED)
                {
                    Window.IxritecMessageBox.Show(
                        ClsZendaRa.GetString("ErrorMessage.ActivationExpired")
                        + ClsZendaRa.GetString("ErrorMessage.FirstExtendLicenseActivation"),
                        ApplicationInfo.GetAppName(),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
            }
            
            //ライセンス有効期限切れはPica版でも警告画面を出せるような実装に現在既に変更しているので、
            //実際にはこのメソッドに入った段階で設定ウインドウはライセンスが有効。
            #endregion
            _BRIRORENMainControl.ShowEWSSettingWindow(_ewsRegistInfo, EnuEWSSettings.INFO, "");
        }
    }
}
