/*
 * Drives the license settings dialog: it reads the current license, the queued licenses and the
 * request code through InterfaceDllWrapper, registers new licenses from a file or from a typed
 * activation code, and keeps location credentials in step with a server reached over a named pipe.
 * Load creates the pipe client, localizes the texts, runs Reload and starts a file watcher that
 * calls Reload again whenever a watched license file changes; closing the form stops that watcher.
 * Reload is the one refresh path and also hands the first location entry to BackupLocationInfo,
 * which pushes it to the server when it differs from the cached location fields. Both registration
 * paths run the same sequence: fetch activation info, show the detail dialog, register, then
 * report the result and reload on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BradeFen;
using NamedPipe.Client;
using TALTEREL;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using BRIROREN.Controls;
using BRIROREN.License;
using BRIROREN.Window.License;

using Action = System.Action;
using DialogResult = System.Windows.Forms.DialogResult;
using ErrorId = BRIROREN.License.ErrorId;
using LicenseInputError = BRIROREN.License.SetupLicenseInput.LicenseInputError;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;
using Properties = BRIROREN.Properties;
using Settings = BRIROREN.Properties.Settings;
using NormalResource = BRIROREN.Resource.ClsZendaRa;

namespace BRIROREN.Window
{
    public partial class LicenseSettingForm : Form
    {
        #region 定数定義
        /// <summary>
        /// Compared, as a string, against the location ID read from a license file; a file carrying
        /// this ID never triggers the location-change prompt.
        /// </summary>
        private Guid DEFAULT_LOCATION_ID = new Guid("{00000000-0000-0000-0000-000000000000}");
        /// <summary>
        /// When a license file's URL or a location entry's address equals this value, the server
        /// address is taken from the gateway server info or the cached field instead.
        /// </summary>
        private string DEFAULT_SERVER_ADDRESS = "https://";
        #endregion        
        /// <summary>
        /// Created in CheckLicenseFileStart and released in CheckLicenseFileFinish; it is null
        /// before Load and after closing.
        /// </summary>
        private LicenseFileUpdateChecker _fileChecker;
        /// <summary>
        /// Set once the user accepts a location change during file import; BackupLocationInfo then
        /// adopts the location entry's own server address even when that address is empty or the
        /// default.
        /// </summary>
        private bool _locationChangeFlag = false;
        /// <summary>
        /// These four fields cache the location last handed to BackupLocationInfo;
        /// isChangeLocationInfo compares the first location entry against them to decide whether to
        /// push it to the server again.
        /// </summary>
        private string _userName = string.Empty;
        private string _password = string.Empty;
        private string _locationId = string.Empty;
        private string _serverAddress = string.Empty;
        /// <summary>
        /// Pipe client to the remoting server, used for the GetGwServerInfo and SetLocationInfo
        /// requests.
        /// </summary>
        private PipeClient _client;

        public LicenseSettingForm()
        {
            InitializeComponent();
        }
        
        private void LicenseSettingForm_Load(object sender, EventArgs e)
        {
            // The client has to exist before Reload, because Reload calls BackupLocationInfo,
            // which sends requests through it.
            _client = new PipeClient(PipeClient.Name.RemotingServer);
            InitForm();
            Reload();
            // The watcher starts only after the first Reload, so any file-change callback finds
            // the form already filled.
            CheckLicenseFileStart();
        }

        /// <summary>
        /// Swaps the designer's fixed texts for resource strings and sets the pickers' date range.
        /// </summary>
        private void InitForm()
        {
            //タイトルテキストの初期化
            pnlRequestCode.Text = NormalResource.GetString("LicenseSettingForm.License_RequestCode");
            btnCopy.Text = NormalResource.GetString("LicenseSettingForm.License_Copy");
            pnlCurrentLicenseStatus.Text = NormalResource.GetString("LicenseSettingForm.License_CurentLicense");
            lblStatusTitle.Text = NormalResource.GetString("LicenseSettingForm.License_Status");
            lblLicenseTypeTitle.Text = NormalResource.GetString("LicenseSettingForm.License_Type");
            lblStartDateTitle.Text = NormalResource.GetString("LicenseSettingForm.License_StartDate");
            lblEndDateTitle.Text = NormalResource.GetString("LicenseSettingForm.License_EndDate");
            lblPreLicense.Text = NormalResource.GetString("LicenseSettingForm.License_PreLicense");
            btnReload.Text = NormalResource.GetString("LicenseSettingForm.License_Refresh");
            pnlLicenseSetting.Text = NormalResource.GetString("LicenseSettingForm.License_SetupLicense");
            pnlFileImport.Text = NormalResource.GetString("LicenseSettingForm.License_FileActivation");
            btnFileImport.Text = NormalResource.GetString("LicenseSettingForm.License_AddFile");
            pnlInputCode.Text = NormalResource.GetString("LicenseSettingForm.License_ManualActivation");
            lblActivationCodeTitle.Text = NormalResource.GetString("LicenseSettingForm.License_ActivationCodeInput");
            lblStep1Title.Text = NormalResource.GetString("LicenseSettingForm.License_LicenseInformation");
            lblStep2Title.Text = NormalResource.GetString("LicenseSettingForm.License_ActivationCode");
            lblInputTypeTitle.Text = NormalResource.GetString("LicenseSettingForm.License_Type");
            lblInputStateDate.Text = NormalResource.GetString("LicenseSettingForm.License_StartDate");
            lblInputEndDate.Text = NormalResource.GetString("LicenseSettingForm.License_EndDate");
            btnInputCode.Text = NormalResource.GetString("LicenseSettingForm.License_Setup");
            btnClose.Text = NormalResource.GetString("CommandFunctionWnd.Close");

            // Custom format combined with the ValueChanged handlers, which set CustomFormat to the
            // value's short date string.
            dtpInputStartDate.Format = DateTimePickerFormat.Custom;
            // The same 2023-01-01 to 2202-05-31 range is checked again in CheckInputCode.
            dtpInputStartDate.MinDate = new DateTime(2023, 1, 1);
            dtpInputStartDate.MaxDate = new DateTime(2202, 5, 31);
            dtpInputEndDate.Format = DateTimePickerFormat.Custom;
            dtpInputEndDate.MinDate = new DateTime(2023, 1, 1);
            dtpInputEndDate.MaxDate = new DateTime(2202, 5, 31);
        }

        /// <summary>
        /// Refreshes every panel of the form and resets the manual-entry inputs. It is called on
        /// load, on Refresh, after a successful registration and on each watched-file update.
        /// </summary>
        private void Reload()
        {
            //ライセンス情報の取得
            string requestCode;
            LicenseStatusInfo statusInfo;
            List<LocationInfo> infoList;
            // The result is checked only at the end, so the panels are filled with whatever came
            // back even when an error dialog follows.
            var result = InterfaceDllWrapper.GetLicenseInfoPlus(out requestCode, out statusInfo, out infoList);

            //ライセンスリクエストコード
            txtRequestCode.Text = requestCode;

            //現在のライセンスステータス
            pnlStatus.BackgroundImage = statusInfo?.Status == LicenseStatus.PreUse ? Properties.Resources.PreUse
                : statusInfo?.Status == LicenseStatus.Active ? Properties.Resources.Active
                : statusInfo?.Status == LicenseStatus.Expired ? Properties.Resources.Expired
                : null;
            // Uses the same three-way mapping as the image above: any other status, or a null
            // statusInfo, leaves both the image and the text null.
            lblStatus.Text = statusInfo?.Status == LicenseStatus.PreUse ? NormalResource.GetString("LicenseSettingForm.License_Preuse")
                : statusInfo?.Status == LicenseStatus.Active ? NormalResource.GetString("LicenseSettingForm.License_Activated")
                : statusInfo?.Status == LicenseStatus.Expired ? NormalResource.GetString("LicenseSettingForm.License_Expired")
                : null;
            // Keeps the label transparent so the status image drawn by pnlStatus shows behind the
            // text.
            lblStatus.BackColor = System.Drawing.Color.Transparent;
            lblLicenseType.Text = statusInfo?.LicenseType?.Name;
            // Date and time are joined with one space; with a null statusInfo both parts are null
            // and the label shows a single space.
            lblStartDate.Text = statusInfo?.StartDate.ToShortDateString() + " " + statusInfo?.StartDate.ToString("HH:mm:ss");
            lblEndDate.Text = statusInfo?.EndDate.ToShortDateString() + " " + statusInfo?.EndDate.ToString("HH:mm:ss");

            // Uses the location list from the first call; the call below overwrites infoList, but
            // it is not used after that.
            BackupLocationInfo(infoList);

            //予備ライセンスリストの取得
            List<LicenseStatusInfo> preList;
            // Its request code output overwrites the local variable only; the text box already
            // holds the value from the first call.
            InterfaceDllWrapper.GetLicenseOtherInfo(out requestCode, out preList, out infoList);
            // The grid is cleared before refilling so repeated reloads do not pile up rows; row i
            // carries type, status, start and end of preList[i].
            dgvPreLicense.Rows.Clear();
            for (int i = 0; i < preList.Count; i++)
            {
                dgvPreLicense.Rows.Add();
                dgvPreLicense[0, i].Value = preList[i]?.LicenseType?.Name;
                dgvPreLicense[1, i].Value = preList[i].Status;
                dgvPreLicense[2, i].Value = preList[i]?.StartDate.ToShortDateString() + " " + preList[i]?.StartDate.ToString("HH:mm:ss");
                dgvPreLicense[3, i].Value = preList[i]?.EndDate.ToShortDateString() + " " + preList[i]?.EndDate.ToString("HH:mm:ss");
            }

            //ライセンス種別の取得
            cmbInputType.Items.Clear();
            // The type list is rebuilt on every reload, and index 0 is then selected as the
            // default.
            foreach   (LicenseType type in InterfaceDllWrapper.LicenseTypeList)
	        {
		        cmbInputType.Items.Add(type);
	        }
            cmbInputType.SelectedIndex = 0;

            //ライセンス開始・終了日のリセット
            dtpInputStartDate.Value = DateTime.Now.Date;
            // The end date is reset to the start date, so a freshly reset form already passes the
            // end-not-before-start check.
            dtpInputEndDate.Value = dtpInputStartDate.Value;

            txtActivationCode.Text = string.Empty;

            // The error dialog is placed 50 pixels right and below the form through the shared
            // DialogBase.DEFAULT_LOCATION value.
            if (result != ErrorId.Success)
            {
                var error = new SetupResult(result);
                DialogBase.DEFAULT_LOCATION = new Point(this.Location.X + 50, this.Location.Y + 50);
                LicenseErrorDialog.ShowError(error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Stops the file watcher, so no Reload can be marshalled onto a form that is closing.
        /// </summary>
        private void LicenseSettingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.CheckLicenseFileFinish();
        }

        /// <summary>
        /// リクエストコードコピーボタンを押すと、クリップボードにリクエストコードをコピーする
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                Clipboard.SetText(txtRequestCode.Text);
            }
            catch (Exception)
            {
                //何もしない
            }
        }

        /// <summary>
        /// ライセンス開始日ピッカーの値が変わった
        /// </summary>
        private void dtpInputStartDate_ValueChanged(object sender, EventArgs e)
        {
            // Because the text becomes the CustomFormat, the picker shows the current value in
            // short date form after each change.
            dtpInputStartDate.CustomFormat = dtpInputStartDate.Value.ToShortDateString();
        }

        /// <summary>
        /// ライセンス終了日ピッカーの値が変わった
        /// </summary>
        private void dtpInputEndDate_ValueChanged(object sender, EventArgs e)
        {
            dtpInputEndDate.CustomFormat = dtpInputEndDate.Value.ToShortDateString();
        }

        /// <summary>
        /// 更新ボタンを押すと、ライセンス情報取得を再度実行する
        /// </summary>
        private void btnReload_Click(object sender, EventArgs e)
        {
            Reload();
        }

        /// <summary>
        /// license filesをAddボタンを押すと
        /// </summary>
        private void btnFileImport_Click(object sender, EventArgs e)
        {
            // Dialogs opened during this import appear 100 pixels offset from the form's corner.
            DialogBase.DEFAULT_LOCATION = new Point(this.Location.X + 100, this.Location.Y + 100);

            string path;
            using (var dialog = new OpenFileDialog())
            {
                dialog.Title = "Add License";
                dialog.Filter = Settings.Default.RmLicenseFileFilter;
                dialog.CheckFileExists = true;
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                dialog.RestoreDirectory = true;
                // Cancelling the file picker ends the import with no further calls.
                if (DialogResult.OK != dialog.ShowDialog(this))
                {
                    return;
                }
                path = dialog.FileName;
            }

            try
            {
                //ライセンス有効化情報の取得
                LicenseSetupInfoPlus preinfo;
                // Reads the license setup info from the chosen file without registering it yet.
                var result = InterfaceDllWrapper.GetActivationInfoPlusFromFile(path, out preinfo);
                if (!result.IsSuccess)
                {
                    LicenseErrorDialog.ShowError(result);
                    return;
                }

                //ライセンスサーバ情報の上書確認（ロケーションIDを上書きするためにサーバアドレスが必要）
                LicenseSetupInfo info;
                if (null != preinfo)
                {
                    // The file's URL becomes the cached server address that BackupLocationInfo
                    // falls back on when a location entry has no address of its own.
                    this._serverAddress = preinfo.URL;
                    if (this._serverAddress == DEFAULT_SERVER_ADDRESS)
                    {
                        //ロケーション変更変更時はサーバーのアドレスをデフォルトのため復元する
                        object[] dataList = null;
                        // Element 1 of the reply is read as the gateway server info; its address
                        // replaces the default one taken from the file.
                        _client.SendData("GetGwServerInfo", out dataList);
                        var gwInfoList = (GwServerInfo)dataList[1];
                        this._serverAddress = gwInfoList.ServerAddress;
                    }

                    //接続しているロケーションIDとライセンスロケーションIDの比較チェック
                    if (preinfo.LocationID != this._locationId &&
                        preinfo.LocationID != DEFAULT_LOCATION_ID.ToString() &&
                        this._locationId != string.Empty)
                    {
                        DialogResult res = IxritecMessageBox.Show(NormalResource.GetString("LicenseSettingForm.License_DifferentLocationID"), ApplicationInfo.GetAppName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, FormStartPosition.CenterScreen);
                        if (DialogResult.Cancel == res)
                        {
                            // Cancel leaves the existing license data untouched and ends the
                            // import.
                            this._locationChangeFlag = false;
                            return;
                        }
                        //ライセンス情報クリア
                        result = InterfaceDllWrapper.ClearLicenseInfo();
                        this._locationChangeFlag = true;
                    }
                }
                
                // A blank setup info is used when the file gave none, so the detail dialog still
                // opens.
                info = new LicenseSetupInfo();
                if (null != preinfo)
                {
                    info.LicenseType = preinfo.LicenseType;
                    info.StartDate = preinfo.StartDate;
                    info.EndDate = preinfo.EndDate;
                }

                //詳細情報ダイアログを表示
                if (SetupDetailDialog.ShowDetail(info) != DialogResult.OK)
                {
                    return;
                }
                
                //ライセンスファイル登録
                result = InterfaceDllWrapper.SetLicenseWithFile(path, info);
                
                
                //登録結果のダイアログを表示
                if (result.IsSuccess)
                {
                    // After success the form reloads, which also pushes any new location entry to
                    // the server.
                    SetupCompleteDialog.ShowResult(info);
                    Reload();
                }
                else if (result.IsError)
                {
                    // A license that already exists is reported as information rather than through
                    // the error dialog.
                    if (result.ErrorId == ErrorId.LicenseExisted)
                    {
                        string title = NormalResource.GetString("LicenseSettingForm.License_SetupResult");
                        string message = NormalResource.GetString("Msg.LicenseSettingForm.MessageLicenseExisted");
                        SetupLicenseInfoDialog.ShowErrorMessage(title, Properties.Resources.information1, "Information", message);
                    }
                    else
                    {
                        LicenseErrorDialog.ShowError(result);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception in the import, including a failed pipe request, shows the
                // Undefined error.
                LicenseErrorDialog.ShowError(new SetupResult(ErrorId.Undefined));
            }

            
        }

        /// <summary>
        /// Activation codeのAddボタンを押すと、入力内容の精査と必要なDll処理を実行する
        /// </summary>
        private void btnInputCode_Click(object sender, EventArgs e)
        {
            // Input is validated before any wrapper call; on a validation error only the input
            // error dialog is shown.
            DialogBase.DEFAULT_LOCATION = new Point(this.Location.X + 100, this.Location.Y + 100);

            //入力内容の確認
            LicenseInputError inputError = CheckInputCode();
            if (inputError != LicenseInputError.None)
            {
                SetupLicenseInfoDialog.ShowError(inputError);
                return;
            }

            // For example, pickers at 2024-03-15 and 2024-04-10 14:20 give StartDate 2024-03-15
            // 00:00:00 and EndDate 2024-04-10 23:59:59, so the whole last day is covered.
            try
            {
                //ライセンス有効化情報の取得
                LicenseSetupInfo info = new LicenseSetupInfo()
                {
                    LicenseType = cmbInputType.SelectedItem as LicenseType,
                    StartDate = dtpInputStartDate.Value.Date,
                    EndDate = new DateTime(dtpInputEndDate.Value.Year, dtpInputEndDate.Value.Month, dtpInputEndDate.Value.Day, 23, 59, 59),//ライセンス終了日時は23:59:59とする
                    ActivationCode = txtActivationCode.Text,
                };
                // Checks the activation info for the typed code; a failure ends the process before
                // the detail dialog.
                var result = InterfaceDllWrapper.GetActivationInfoFromCode(info);
                if (!result.IsSuccess)
                {
                    LicenseErrorDialog.ShowError(result);
                    return;
                }

                //詳細情報ダイアログを表示
                if (SetupDetailDialog.ShowDetail(info) != DialogResult.OK)
                {
                    return;
                }
                
                //ライセンス登録
                result = InterfaceDllWrapper.SetupLicenseWithCode(info);
                
                
                //登録結果のダイアログを表示
                if (result.IsSuccess)
                {
                    SetupCompleteDialog.ShowResult(info);
                    Reload();
                }
                else if (result.IsError)
                {
                    if (result.ErrorId == ErrorId.LicenseExisted)
                    {
                        string title = NormalResource.GetString("LicenseSettingForm.License_SetupResult");
                        string message = NormalResource.GetString("Msg.LicenseSettingForm.MessageLicenseExisted");
                        SetupLicenseInfoDialog.ShowErrorMessage(title, Properties.Resources.information1, "Information", message);
                    }
                    else
                    {
                        LicenseErrorDialog.ShowError(result);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception in the code path shows the Undefined error.
                LicenseErrorDialog.ShowError(new SetupResult(ErrorId.Undefined));
            }
        }

        /// <summary>
        /// 入力内容の確認
        /// </summary>
        private LicenseInputError CheckInputCode()
        {
            //ライセンス開始日の確認
            if (dtpInputStartDate.Value.Date < new DateTime(2023,1,1))
                return LicenseInputError.StartDateInvalid;
            //ライセンス開始日の確認
            if (dtpInputStartDate.Value.Date > new DateTime(2202,5,31))
                return LicenseInputError.StartDateInvalid;

            //ライセンス終了日の確認
            if (dtpInputEndDate.Value.Date < new DateTime(2023, 1, 1))
                return LicenseInputError.EndDateInvalid;
            //ライセンス終了日の確認
            if (dtpInputEndDate.Value.Date > new DateTime(2202, 5, 31))
                return LicenseInputError.EndDateInvalid;

            //終了日は開始日より後か
            if (dtpInputEndDate.Value.Date < dtpInputStartDate.Value.Date)
                return LicenseInputError.EndDateAfterStartDateInvalid;

            //期間は10年以下か(開始日から10年後の日付と終了日値の大小を比較)
            if (dtpInputStartDate.Value.Date.AddYears( 10) < dtpInputEndDate.Value.Date)
                return LicenseInputError.EndDate10YearsInvalid;

            //アクティベーションコードの確認
            if (string.IsNullOrWhiteSpace(txtActivationCode.Text))
                return LicenseInputError.ActivationCodeEmpty;

            //アクティベーションコードは8桁か
            if (txtActivationCode.Text.Length != 8 ||
                !Regex.IsMatch(txtActivationCode.Text, "^[0-9a-zA-Z/+=]+$"))
                return LicenseInputError.ActivationCodeInvalid;

            // Checks run in order and the first failure wins, so a blank code is reported as empty
            // and not as invalid. The ten-year check uses AddYears: a start of 2024-01-01 allows
            // an end of 2034-01-01 but rejects 2034-01-02, and a start of 2024-02-29 moves to
            // 2034-02-28. A valid code is exactly eight characters from letters, digits, '/', '+'
            // and '='.
            return LicenseInputError.None;
        }

        /// <summary>
        /// 入力フォームの文字入力を無効化しただけ、フォーム直接触っても反映されないが、フォーム横のボタンを触ると値が変わるので、用途未確認
        /// </summary>
        private void dtDate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking every key press handled blocks typed date edits in both pickers.
            e.Handled = true;
        }

        /// <summary>
        /// ライセンスファイル監視を開始する
        /// </summary>
        private void CheckLicenseFileStart()
        {
            // Watches the file list from the settings at the interval in milliseconds given there.
            _fileChecker = new LicenseFileUpdateChecker(Settings.Default.RmLicenseFiles.Cast<string>().ToArray(),
                                                        Settings.Default.RmLicenseFileCheckIntervalMSec);
            _fileChecker.FileUpdated += _fileChecker_FileUpdated;
            _fileChecker.Start();
        }

        /// <summary>
        /// ライセンスファイル監視を終了する
        /// </summary>
        private void CheckLicenseFileFinish()
        {
            // The null check allows this to run when the watcher was never started, and clearing
            // the field makes a second call do nothing.
            if (null != _fileChecker)
            {
                _fileChecker.Stop();
                // The handler is unhooked before disposal so a late notification does not reach
                // the closing form.
                _fileChecker.FileUpdated -= _fileChecker_FileUpdated;
                _fileChecker.Dispose();
                _fileChecker = null;
            }
        }

        /// <summary>
        /// ライセンスファイル監視イベント
        /// </summary>
        private void _fileChecker_FileUpdated(object sender, EventArgs e)
        {
            // The watcher may raise its event on another thread, so Reload is marshalled onto the
            // UI thread with a blocking Invoke.
            if (InvokeRequired)
            {
                Invoke(new Action(Reload));
                return;
            }
            Reload();
        }

        /// <summary>
        /// 接続しているサーバー情報をバックアップする
        /// </summary>
        /// <param name="infolist"></param>
        private void BackupLocationInfo(List< LocationInfo> infolist)
        {
            //sip情報が変わっているか
            if (this.isChangeLocationInfo(infolist))
            {
                // Runs only when the first location entry differs from the cached fields. It takes
                // the gateway's current address, builds a new GwServerInfo from the entry's ID,
                // user name and password, and sends it with SetLocationInfo.
                string serverAddress = string.Empty;
                object[] dataList = null;
                _client.SendData("GetGwServerInfo", out dataList);
                var gwInfoList = (GwServerInfo)dataList[1];
                serverAddress = gwInfoList.ServerAddress;
                var info = new GwServerInfo();
                info.LocationId = infolist[0].LocationID;
                info.Username = infolist[0].UserName;
                info.Password = infolist[0].Password;
                

                //ロケーション変更機能を使用した時、サーバー情報を上書きしない
                if (infolist[0].ServerAddress != string.Empty && infolist[0].ServerAddress != DEFAULT_SERVER_ADDRESS)
                {
                    info.ServerAddress = infolist[0].ServerAddress;
                }
                else
                {
                    info.ServerAddress = this._serverAddress;
                }

                object[] list;
                _client.SendData("SetLocationInfo", out list, info);
                // Element 0 of the reply carries the result code.
                if ((TALTEREL.ErrorId)list[0] == TALTEREL.ErrorId.None)
                {
                    // The cache is updated whether the send succeeds or fails, so a later Reload
                    // resends only if the cached values still differ from the entry.
                    this._locationId = infolist[0].LocationID;
                    this._userName = infolist[0].UserName;
                    this._password = infolist[0].Password;
                    // After success the cached address is the entry's own when it is usable.
                    // Otherwise it is the entry's address after an accepted location change, or
                    // the gateway address read above.
                    if (infolist[0].ServerAddress != string.Empty && infolist[0].ServerAddress != DEFAULT_SERVER_ADDRESS)
                    {
                        this._serverAddress = infolist[0].ServerAddress;
                    }
                    else if(this._locationChangeFlag)
                    {
                        this._serverAddress = infolist[0].ServerAddress;
                    }
                    else
                    {
                        this._serverAddress = serverAddress;
                    }

                }
                else
                {
                    // After a failed send the entry's address is cached only after an accepted
                    // location change; otherwise the gateway address is kept.
                    this._locationId = infolist[0].LocationID;
                    this._userName = infolist[0].UserName;
                    this._password = infolist[0].Password;
                    //ロケーション変更機能を使用したとき,サーバー情報を上書きする
                    if (this._locationChangeFlag)
                    {
                        this._serverAddress = infolist[0].ServerAddress;
                    }
                    else
                    {
                        this._serverAddress = serverAddress;
                    }
                }
            }            
        }
        /// <summary>
        /// Sip情報が変わっているか
        /// </summary>
        /// <param name="infolist"></param>
        /// <returns>true：変わっている,false:変わっていない</returns>
        private bool isChangeLocationInfo(List< LocationInfo> infolist)
        {
            // Only the first entry is compared, and an empty list never counts as a change, so
            // BackupLocationInfo does nothing for it.
            if (infolist.Count == 0)
                return false;
            //接続情報と同じかをチェックする
            if (infolist[0].LocationID == this._locationId &&
                infolist[0].UserName == this._userName &&
                infolist[0].Password == this._password && 
                infolist[0].ServerAddress == this._serverAddress)
                return false;

            // Any difference in location ID, user name, password or server address counts as a
            // change.
            return true;
        }
    }
}
