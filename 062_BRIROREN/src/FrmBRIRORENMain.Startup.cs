/*
 * Runs the main window's startup: the Load handler gets the controller singletons and wires their
 * UI callbacks. It then loads activation, license and key data, fills the grids, tree and log
 * view, and starts the timers. Its last step consumes a one-time encrypted server-connection file.
 * ServerConnectProc decrypts that file to a temporary copy and merges its gateway settings into
 * the service database, unless an active license pins a different location, and deletes both files
 * whatever happens. SetEWSAndOtherFuncActiveSetting reshapes tabs and buttons for EWS versus
 * remote-managed mode; Load calls it before activation info is read. UpdateTimerSetting rescales
 * the self-polling timer from the number of selected projectors, and all of these share fields
 * that Load sets first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;

using BRIROREN.AppCommunicator;
using BRIROREN.Window;
using BRIROREN.Resource;
using BRIRORENProjectorProfile;
using SydaLin;
using LicenseStatusInfo = BRIROREN.License.LicenseStatusInfo;
using ServerConnectInfo = TALTEREL.Controller.GwSettingManager.ServerConnectInfo;
using Swa750Info = TALTEREL.Controller.GwSettingManager.Swa750Info;

namespace BRIROREN
{
    public partial class FrmBRIRORENMain : TALTEREL.Gui.Window.AdvanceWarningBaseForm
    {
        /// <summary>
        /// The steps run in a fixed order because later ones read fields set by earlier ones. For
        /// example, ServerConnectProc at the end relies on _lstLicenseStatusInfo loaded midway, and
        /// every step after the null check below assumes _BRIRORENMainControl exists.
        /// </summary>
        private void FrmBRIRORENMain_Load(object sender, System.EventArgs e)
        {
            // グリッド描画速度を向上
            typeof(DataGridView).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(DataGridView_ProjectorInfo, true, null);
            // デバック用メニュー非表示
            this.MainStrip_ToolMenu.Visible = false;
            // The icon image form is hidden at startup along with the debug menu.
            this.iconImageForm.Visible = false;

            // 終了フラグの初期化
            _bFormClosing = false;

            // グリッドに通知
            DataGridView_ProjectorInfo.IsMainFormClosing = false;

            // 暗号化ライブラリ用に、ウィンドウタイトルの事前設定
            SetWindowInitializeInfo();
            // Message dialogs shown through this instance open centred over the main form.
            this._ixritecMessage.StartPosition = FormStartPosition.CenterParent;

            // MainControl初期化
            _BRIRORENMainControl = ClsBRIRORENMainControl.GetInstance();
            // Both controller and command objects are singletons fetched here. Only the controller
            // is checked for null, because the rest of Load dereferences it immediately.
            _BRIRORENCommand = ClsBRIRORENCommand.GetInstance();
            // If the controller could not be created, startup cannot continue. The error message
            // appears only when the database call returns a projector list, but the process exits
            // with code 1 in either case, so nothing below ever runs with a null controller.
            if (_BRIRORENMainControl == null)
            {
                // The list is used only to decide whether to show the error; its contents are not
                // inspected.
                List<TALTEREL.RemoteInterface.Data.ProjectorListInfo> projectorList;
                TALTEREL.AppCommunicator.PJAWDatabaseSender.GetProjectorList(out projectorList);
                if (projectorList != null)
                {
                    ClsBRIRORENMisc.ShowMessage("Msg.FrmBRIRORENMain.CannotReadBRIRORENFiles", "Msg.Title", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                System.Environment.Exit(1);
            }

            // The image lists are handed to both grids before any rows are built, so status, eco
            // and image cells can resolve their icons when the grids are filled later in this
            // method.
            DataGridView_ErrorProjector.ErrStatusImageList = ImageList_ErrorStatus;
            DataGridView_ErrorProjector.ProjStatusImageList = ImageList_ProjectorStatus;
            DataGridView_ProjectorInfo.ErrStatusImageList = ImageList_ErrorStatus;
            DataGridView_ProjectorInfo.ProjStatusImageList = ImageList_ProjectorStatus;
            DataGridView_ProjectorInfo.EcoLevelImageList = ImageList_EcoLevel;
            DataGridView_ProjectorInfo.ImgDistImageList = ImageList_ImageDist;

            // ToolTipを生成
            ToolTip1 = new ToolTip(components)
            {
                InitialDelay = 2000,
                ReshowDelay = 500,
                AutoPopDelay = 10000,
                ShowAlways = true
            };
            // Each tooltip is attached to its grid with empty text and then hidden, so it is
            // registered on the control but shows nothing at startup.
            ToolTip1.SetToolTip(DataGridView_ProjectorInfo, "");
            ToolTip1.Hide(this);

            // ToolTipErr1を生成
            ToolTipErr1 = new ToolTip(components)
            {
                InitialDelay = 2000,
                ReshowDelay = 500,
                AutoPopDelay = 10000,
                ShowAlways = true
            };
            ToolTipErr1.SetToolTip(DataGridView_ErrorProjector, "");
            ToolTipErr1.Hide(this);

            // ToolTipFP1を生成
            ToolTipFP1 = new ToolTip(components)
            {
                InitialDelay = 2000,
                ReshowDelay = 500,
                AutoPopDelay = 10000,
                ShowAlways = true
            };
            // ToolTipFP1 is attached to the same projector grid as ToolTip1, so two tooltip
            // components share that control.
            ToolTipFP1.SetToolTip(DataGridView_ProjectorInfo, "");
            ToolTipFP1.Hide(this);

            // These hook the controller's callbacks to this form's invoke methods. Fields assigned
            // with = hold one handler and replace any earlier one. The brightness icon, finalize
            // and pass-status events use += and accumulate, so running this setup twice would
            // register those three handlers twice.
            _BRIRORENMainControl.UpdateBRIRORENProjName = new ClsBRIRORENMainControl.UpdateBRIRORENProjNameInvoke(_UpdateBRIRORENViewProjNameInvoke);
            _BRIRORENMainControl.AddProjErrInfo = new ClsBRIRORENMainControl.AddProjErrInfoInvoke(_AddProjErrorInfoInvoke);
            _BRIRORENMainControl.UpdateTreeImage = new ClsBRIRORENMainControl.UpdateTreeImageInvoke(_UpdateTreeImageInvoke);
            _BRIRORENMainControl.UpdateTreeInfo = new ClsBRIRORENMainControl.UpdateTreeInfoInvoke(_UpdateTreeInfoInvoke);
            _BRIRORENMainControl.SetStatusLabel = new ClsBRIRORENMainControl.SetStatusLabelInvoke(_SetStatusLabelInvoke);
            _BRIRORENMainControl.UpdateProgress = new ClsBRIRORENMainControl.UpdateProgressInvoke(_UpdateStatusProgressInvoke);
            _BRIRORENMainControl.SetStatusProgressEnable = new ClsBRIRORENMainControl.SetStatusProgressEnableInvoke(_SetStatusProgressEnableInvoke);
            _BRIRORENMainControl.ChangeBrightnessControlIcon += new ClsBRIRORENMainControl.ChangeBrightnessControlIconInvoke(_ChangeBrightnessControlTreeIconInvoke);
            _BRIRORENMainControl.ApplicationFinalize += new ClsBRIRORENMainControl.ApplicationFinalizeInvoke(_FinalizeMainFormInvoke);
            _BRIRORENMainControl.SetStatusLabelForPass += new ClsBRIRORENMainControl.SetStatusLabelInvoke(_SetStatusLabelForPassInvoke);
            _BRIRORENMainControl.AddFirmwareProgressLog = new ClsBRIRORENMainControl.AddBRIRORENLogInvoke(_SetFiremwareProgressLogInvoke);

            // イベントハンドラ登録
            addEventHandler();

            // Gives the worker thread object a reference back to this form.
            _BRIRORENThread.MainForm = this;

            // スケジュールの起動時クリーンアップ
            _BRIRORENMainControl.BRIRORENDataControl.Schedule.Cleanup();

            _manager = TALTEREL.Manager.Activation.ActivationManager.Instance;
            var errorId = TALTEREL.ErrorId.UNDEFINED_ERROR;
            // Activation data must load successfully. Any result other than NO_ERROR aborts Load
            // with an exception whose message is the error id's name.
            errorId = _manager.LoadActivationInfo();
            if (errorId != TALTEREL.ErrorId.NO_ERROR)
            {
                throw new Exception(errorId.ToString());
            }
            // EWS/After USB等のアクティブ機能設定
            SetEWSAndOtherFuncActiveSetting();
            // Activation info is fetched after the EWS/RMPF layout above has already been chosen
            // from IsActiveEWS. If the result is null, the display, the error grid and the thread
            // all skip activation data, because the checks below test it first.
            TALTEREL.AppCommunicator.PJAWServiceSender.GetActivationInfo(out _activationInfo);
            lblRemarks.Visible = false;

            // IPアドレスリストを読み込む
            TALTEREL.Manager.Activation.ActiveLstInfo nowInfo = _manager.GetNewActiveLstInfo();
            if (null != nowInfo)
            {
                // The serial list is only applied when the activation manager returns current list
                // info.
                this.setSerialLst(nowInfo.SerialLstInfo);
            }

            // アクティベーション情報を表示する
            if (null != _activationInfo)
            {
                this.displayActivationInfo(_activationInfo);
            }

            if (null != _activationInfo)
            {
                DataGridView_ErrorProjector.SetActivationInfo(_activationInfo);
                _BRIRORENThread.SetActivationInfo(_activationInfo);
                // WARRANTY status hides the detail column; every other status shows it.
                if (_activationInfo.Status == TALTEREL.Activation.ActivateStatus.WARRANTY)
                {
                    Column_DetailInfo.Visible = false;
                }
                else
                {
                    Column_DetailInfo.Visible = true;
                }
            }

            // ライセンスステータス情報を取得する
            _lstLicenseStatusInfo = _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();

            // 当初ｷｰﾌｧｲﾙが無い可能性も考えて、ｶﾚﾝﾄﾃﾞｨﾚｸﾄﾘの鍵ファイルで初期化
            errorId = _manager.LoadKey();
            // This follows the same rule as the activation load: any failure to load the key
            // throws and stops startup.
            if (errorId != TALTEREL.ErrorId.NO_ERROR)
            {
                throw new Exception(errorId.ToString());
            }

            // EWS非アクティブなら、標準パスワード設定はデフォルト
            if (!_BRIRORENMainControl.BRIRORENDataControl.IsActiveEWS)
            {
                SetEWSDefaultPass();
            }

            // The administrator password fills both the new and confirm boxes so they match by
            // default. The same value is then used for the user lookup and the EWS registration
            // info below, so it must be read after SetEWSDefaultPass may have reset it.
            String password = getAdministratorPassword();
            this.tbxNewPassword.Text = password;
            this.tbxConfirmPassword.Text = password;

            _session_id = ClsBRIRORENDefine.SPECIAL_SESSION_ID;

            TALTEREL.UserList.UserAuth userAuth;

            // The lookup uses the user name currently in tbxAdminUser. It writes userAuth and the
            // _proj_id field as outputs.
            TALTEREL.AppCommunicator.PJAWServiceSender.IsExistUser(this.tbxAdminUser.Text, password, out userAuth, out _proj_id);

            var sessionManager = TALTEREL.UserManager.SessionManager.Instance;

            // _ewsRegistInfo collects the login name, password, the fixed special session id and
            // the group parent id. It is handed to the worker thread through SetEWSInfo a few
            // steps later.
            _ewsRegistInfo.LoginPassword = password;
            _ewsRegistInfo.LoginUserName = this.tbxAdminUser.Text;
            _ewsRegistInfo.SessionID = _session_id;
            _ewsRegistInfo.ParentID = _group_parent_id;

            // GeoCUKの取得
            TALTEREL.RemoteInterface.Data.GeoCukWebServiceAccountSetting geoInfo = new TALTEREL.RemoteInterface.Data.GeoCukWebServiceAccountSetting();
            // The GeoCuk account is read from the service. The host is fixed to "localhost", and
            // the password field is filled from the setting's Request value.
            TALTEREL.AppCommunicator.PJAWServiceSender.GetGeoCukConfiguration(out geoInfo);
            _geometryManagerProServiceInfo.IPAddress = "localhost";
            _geometryManagerProServiceInfo.User = geoInfo.User;
            _geometryManagerProServiceInfo.Pass = geoInfo.Request;

            // The same service info object is both stored on ProjectorInfo and passed to
            // CreateGMPServiceInfo.
            _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GMPServiceInfo = _geometryManagerProServiceInfo;
            _BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.CreateGMPServiceInfo(_geometryManagerProServiceInfo);

            _BRIRORENThread.SetEWSInfo(_ewsRegistInfo);

            List<ClsProjectorInfo> arrProjInfo = new List<ClsProjectorInfo>();
            // The empty list created above is replaced by the controller's result, which is then
            // passed to the thread as the EWS target list.
            arrProjInfo = _BRIRORENMainControl.BRIRORENDataControl.GetProjInfoList("20000");

            _BRIRORENThread.SetEWSTargetProjList(arrProjInfo); // スレッド側へ引き渡し

            setControlEnable();

            // 要素数ゼロ、ヘッダのみの表示状態にしてリスト生成
            DataGridView_ProjectorInfo.RestructProjMonitorInfoGrid(true);

            // メインツリーを作成する
            _BRIRORENMainControl.MakeTreeView(TreeView_Main);

            // 画面下部にﾌﾟﾛｼﾞｪｸﾀ台数を表示
            displayCurrentEWSRegisteredNum();

            // エラー投影機ビューを更新する
            DataGridView_ErrorProjector.SetErrProjInfoList(_BRIRORENMainControl.BRIRORENDataControl.ErrorInfo.ErrProjList);

            //列幅の初期化
            ListView_BRIRORENLog.Columns[0].Width = SplitContainer_Info.Panel2.Width;

            // Automatic polling is armed only when CheckProjInfoInterval is on; the configured
            // minutes are scaled by TIMER_ONE_MINUTES. A poll at startup needs both flags on, and
            // IsInterval is cleared first so the thread treats it as a selected-device update
            // rather than a timed one.
            if (ClsAppConfig.CheckProjInfoInterval == true)
            {
                this.Timer_SelfGetInfo.Interval = ClsAppConfig.CheckProjInfoIntervalTime * TIMER_ONE_MINUTES;
                this.Timer_SelfGetInfo.Enabled = true;

                if (ClsAppConfig.CheckProjInfoStartUp == true)
                {
                    _BRIRORENThread.IsInterval = false;
                    _BRIRORENThread.UpdateEWSDeviceInformation(EnuDeviceUpdateType.SelectDeviceUpdate);
                }
            }

            //スケジュールタイマー開始
            Timer_Schedule.Enabled = true;
            // Both threading timers fire immediately (due time 0) and then every 10000 ms.
            _scheduleTimer.Change(0, 10000);
            _gwConStatusTimer.Change(0, 10000);

            //NT Control初期化
            _NTControl = new ValroLor.tcpcomm();
            // ｺﾏﾝﾄﾞポート番号取得
            if (ClsAppConfig.CommandPortNo != "")
            {
                // int.Parse throws on a non-numeric setting. Values below 1024 are raised to 1024
                // and written back to the config; for example, "80" becomes 1024. An empty setting
                // also gives 1024 but leaves the config empty.
                _NTControl.PortNumber = int.Parse(ClsAppConfig.CommandPortNo);
                if (_NTControl.PortNumber < 1024)
                {
                    _NTControl.PortNumber = 1024;
                    ClsAppConfig.CommandPortNo = "1024";
                }
            }
            else
            {
                _NTControl.PortNumber = 1024;
            }
            //ログ保存用用変数の初期化
            _tempLogData[0] = new ClsLogDataInfo[LOGDATA_SAVE_UNIT];
            _tempLogData[1] = new ClsLogDataInfo[LOGDATA_SAVE_UNIT];
            _saveLogData_Addr = 0;
            _saveLogData_DataCount = 0;
            _LogCount = 0;

            // Three cases follow. An empty log list does nothing. Fewer entries than one unit are
            // all displayed and buffered. Otherwise every full unit is archived to a backup file
            // and only the remainder is displayed.
            if (_BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.LogDataList.Count > 0)
            {
                if (_BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.LogDataList.Count < LOGDATA_SAVE_UNIT)
                {
                    //LogData.xml に認識されているログデータが一行分
                    ListView_BRIRORENLog.BeginUpdate();
                    // Each entry is drawn as "[number] time [device] command message", white when
                    // Result parses true and yellow-green otherwise. bool.Parse and int.Parse
                    // throw on text that is not a boolean or an integer. The buffer count ends
                    // equal to the list count, which stays below one unit.
                    for (int i = 0; i < _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.LogDataList.Count; i++)
                    {
                        StringBuilder strLog = new StringBuilder();
                        ClsLogDataInfo[] arrLog = new ClsLogDataInfo[_BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.LogDataList.Count];
                        arrLog = _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.LogDataList.ToArray();

                        int logNum = int.Parse(arrLog[i].Number);
                        // _LogCount keeps the maximum number rather than the last one, so entries
                        // stored out of order still leave it at the highest value.
                        if (_LogCount < logNum)
                        {
                            _LogCount = logNum;
                        }
                        strLog.Append("[" + arrLog[i].Number + "] ");
                        strLog.Append(arrLog[i].CheckedTime);
                        strLog.Append(" [" + arrLog[i].DeviceName + "] ");
                        strLog.Append(arrLog[i].Command);
                        strLog.Append(" ");
                        strLog.Append(arrLog[i].Message);
                        displayLog(strLog.ToString(), bool.Parse(arrLog[i].Result) ? Color.White : Color.FromArgb(186, 255, 0));
                        _tempLogData[_saveLogData_Addr][_saveLogData_DataCount] = arrLog[i];
                        _saveLogData_DataCount++;
                    }
                    ListView_BRIRORENLog.EndUpdate();
                }
                else
                {
                    //LogData.xml に認識されているログデータが一行分以上
                    ClsLogDataInfo[] arrLog = new ClsLogDataInfo[_BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.LogDataList.Count];
                    arrLog = _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.LogDataList.ToArray();

                    // Backups go to a LogData folder under the common application data path; it is
                    // created on first use.
                    string backupFolderPath = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), LORVOLIN_FOLDERNAME), PJMC_FOLDERNAME), "LogData");
                    if (!Directory.Exists(backupFolderPath))
                    {
                        Directory.CreateDirectory(backupFolderPath);
                    }
                    // This is the number of whole units to archive. With a unit of 100 and 250
                    // entries, two backup files of 100 each are written and entries 200 to 249 are
                    // displayed. With exactly 200 entries, two files are written and nothing is
                    // displayed.
                    int loopNum = _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.LogDataList.Count / LOGDATA_SAVE_UNIT;

                    //Logのバックアップ及び表示
                    String backupFileNameWithoutExt = "LogData_1.xml";
                    String backupFilePath = Path.Combine(backupFolderPath, backupFileNameWithoutExt);
                    for (int fileNum = 0; fileNum < loopNum; fileNum++)
                    {
                        //まずファイルの保存数をチェック(一定数でファイルを1~8回転させる)
                        for (int i = 0; i < 9; i++) //バックアップファイルが9個あるかどうかをチェック
                        {
                            backupFileNameWithoutExt = string.Format("LogData_{0}.xml", (i + 1).ToString());
                            backupFilePath = Path.Combine(backupFolderPath, backupFileNameWithoutExt);
                            if (!File.Exists(backupFilePath))
                            {
                                //空きがあるので、空き順にファイルを格納
                                break;
                            }
                            else if (i == 8)
                            {
                                //ファイルの空きが無いので、順にファイルを位置変換していき(Backup_Index1以外)
                                for (int j = 0; j < 9; j++)
                                {
                                    string tempFileNameWithoutExt = string.Format("LogData_{0}.xml", (j + 1).ToString());
                                    string tempFilePath = Path.Combine(backupFolderPath, tempFileNameWithoutExt);
                                    if (j == 0)
                                    {
                                        File.Delete(tempFilePath);
                                    }
                                    else
                                    {
                                        string prevFileNameWithoutExt = string.Format("LogData_{0}.xml", (j).ToString());
                                        string prevFilePath = Path.Combine(backupFolderPath, prevFileNameWithoutExt);
                                        File.Move(tempFilePath, prevFilePath);
                                    }
                                }
                                //Backup_Index9の前はバックアップの順序を考慮すれば空いているので、終了
                                break;
                            }
                        }

                        //LOGDATA_SAVE_UNIT分の数を取得して保存先で用意したテンポラリに保存
                        for (int index = 0; index < LOGDATA_SAVE_UNIT; index++)
                        {
                            _tempLogData[_saveLogData_Addr][_saveLogData_DataCount] = arrLog[index + (fileNum * LOGDATA_SAVE_UNIT)];
                            _saveLogData_DataCount++;

                            int logNum = int.Parse(arrLog[index + (fileNum * LOGDATA_SAVE_UNIT)].Number);
                            if (_LogCount < logNum)
                            {
                                _LogCount = logNum;
                            }
                        }

                        //バックアップファイルにこれまでの分を保存する前に、LogData.xmlの初期化を行う
                        string logDataFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Xml\\LogData.xml");
                        // The installed LogData.xml serves as the template for the backup file and
                        // overwrites any file already in that slot. If it is missing, LoadBRIRORENFile
                        // gets a path that may not exist.
                        if (File.Exists(logDataFilePath))
                        {
                            //デフォルトで作られるファイルをバックアップ先にコピー
                            File.Copy(logDataFilePath, backupFilePath, true);
                        }
                        XmlDocument xDoc = new XmlDocument();
                        // The slot file is loaded into xDoc, and CreateBackupLogInfo then writes
                        // the buffer's first _saveLogData_DataCount entries into it at the same
                        // path.
                        _BRIRORENMainControl.BRIRORENDataControl.LoadBRIRORENFile(xDoc, backupFilePath, true);

                        //保存
                        _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.CreateBackupLogInfo(
                            xDoc, backupFilePath,
                            _tempLogData[_saveLogData_Addr], _saveLogData_DataCount);

                        //LOGDATA_SAVE_UNIT分の数を取得して保存先で用意したテンポラリに保存→終了したので消去
                        _tempLogData[0] = new ClsLogDataInfo[LOGDATA_SAVE_UNIT];
                        _saveLogData_DataCount = 0;
                    }

                    ListView_BRIRORENLog.BeginUpdate();
                    // Entries left after the last full unit are displayed and buffered in the same
                    // format as the short-list case, leaving the count equal to the remainder.
                    for (int i = loopNum * LOGDATA_SAVE_UNIT; i < _BRIRORENMainControl.BRIRORENDataControl.LogDataInfo.LogDataList.Count; i++)
                    {
                        StringBuilder strLog = new StringBuilder();

                        int logNum = int.Parse(arrLog[i].Number);
                        if (_LogCount < logNum)
                        {
                            _LogCount = logNum;
                        }
                        strLog.Append("[" + arrLog[i].Number + "] ");
                        strLog.Append(arrLog[i].CheckedTime);
                        strLog.Append(" [" + arrLog[i].DeviceName + "] ");
                        strLog.Append(arrLog[i].Command);
                        strLog.Append(" ");
                        strLog.Append(arrLog[i].Message);
                        displayLog(strLog.ToString(), bool.Parse(arrLog[i].Result) ? Color.White : Color.FromArgb(186, 255, 0));
                        _tempLogData[_saveLogData_Addr][_saveLogData_DataCount] = arrLog[i];
                        _saveLogData_DataCount++;
                    }
                    ListView_BRIRORENLog.EndUpdate();
                }
            }
            // After the logs, the SWA700 communication log is loaded and the current gateway
            // connection status is shown.
            LoadSwa700SendIXRITECCommlogFile();
            Boolean status;
            string opeMsg;
            AppCommReciever.Instance.GetGwConnectStatus(out status, out opeMsg);
            DisplayConnectionStatus(status, opeMsg);

            // 起動ダイアログを閉じる
            startDlg.Close();

            // 64bitプロセスの場合はここにパス設定追記
            string currentPath = System.Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Machine) ?? String.Empty;
            if (!(string.IsNullOrEmpty(currentPath)) && (currentPath.IndexOf(@"BsLib") < 0))
            {
                if (!string.IsNullOrEmpty(currentPath) && !currentPath.EndsWith(";"))
                {
                    currentPath += ";";
                }
                currentPath += @"BsLib\x64\";
                System.Environment.SetEnvironmentVariable("PATH", currentPath, EnvironmentVariableTarget.Process);
            }

            DioLibrary.DioLibraryWrapper dioLibothExecFileName = new DioLibrary.DioLibraryWrapper();
            // A failed DIO library check only produces a warning; startup continues.
            if (dioLibothExecFileName.DioLibraryCheck() == false)
            {
                // 起動時DIO異常
                IxritecMessageBox.Show(ClsZendaRa.GetString("FrmBRIRORENMain.DioUpdateWarning"), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Tile counts are the panel size divided by the tile size, floored and raised to at
            // least 1. For example, a 900 by 500 camera panel gives 3 across (900/286) and 1 down
            // (500/266). The LAN preview uses 272 by 202 tiles the same way.
            _cameraViewHorizonMaxNum = this._pnlCameraImage.Width / 286;
            _cameraViewVerticalMaxNum = this._pnlCameraImage.Height / 266;
            if (_cameraViewHorizonMaxNum == 0)
            {
                _cameraViewHorizonMaxNum = 1;
            }
            if (_cameraViewVerticalMaxNum == 0)
            {
                _cameraViewVerticalMaxNum = 1;
            }
            SetCameraViewPage();
            _lanPreviewHorizonMaxNum = this._pnlLANPreview.Width / 272;
            _lanPreviewVerticalMaxNum = this._pnlLANPreview.Height / 202;
            if (_lanPreviewHorizonMaxNum == 0)
            {
                _lanPreviewHorizonMaxNum = 1;
            }
            if (_lanPreviewVerticalMaxNum == 0)
            {
                _lanPreviewVerticalMaxNum = 1;
            }
            SetLANPreviewPage();

            // モニタリング値の履歴をDBに保存するタイマーを起動する
            _saveSystemHistoryTimer.Change(SAVE_SYSTEM_HISTORY_TIME, Timeout.Infinite);

            // Geometry Manager Pro 未インストール
            ContextMenu_Tree_Application_Geo.Enabled = (_BRIRORENMainControl.BRIRORENDataControl.IsInstalledGeometryManagerPro() != string.Empty
                || _BRIRORENMainControl.BRIRORENDataControl.IsInstalledGeometryManagerPro2() != string.Empty);

            if (!ContextMenu_Tree_Application_Geo.Enabled)
            {
                ContextMenu_Tree_Application_Geo.ToolTipText = ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.GeoTooltip");
            }
            else
            {
                ContextMenu_Tree_Application_Geo.ToolTipText = "";
            }

            // geometry manager pro (bta service)
            if (_BRIRORENMainControl.BRIRORENDataControl.IsGeometryManagerProService())
            {
                ContextMenu_Tree_Application_GeoCUK.Enabled = (_BRIRORENMainControl.BRIRORENDataControl.IsInstalledGeometryManagerPro2() != string.Empty);
                if (!ContextMenu_Tree_Application_GeoCUK.Enabled)
                {
                    ContextMenu_Tree_Application_GeoCUK.ToolTipText = ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.GeoCUKTooltip");
                }
                else
                {
                    ContextMenu_Tree_Application_GeoCUK.ToolTipText = "";
                }
            }
            else
            {
                this.coloredTabControl_EWS.TabPages.Remove(this.coloredTabPageEWS_CUK);
                ContextMenu_Tree_Application_GeoCUK.Visible = false;
                ContextMenu_Tree_Application_GeoCUK.ToolTipText = "";
            }


            // 投影機エリアのプロジェクター情報のカラムヘッダメニューの [投影機幾何補正ソフトウェアの表示] を表示する
            ContextMenu_ProjInfo_Geometry.Enabled = (_BRIRORENMainControl.BRIRORENDataControl.IsInstalledGeometryManagerPro() != string.Empty);

            if (!ContextMenu_ProjInfo_Geometry.Enabled)
            {
                ContextMenu_ProjInfo_Geometry.ToolTipText = ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.GeoTooltip");
            }
            else
            {
                ContextMenu_ProjInfo_Geometry.ToolTipText = "";
            }

            //遠隔保守参照ランプ項目の表示可不可
            if (_BRIRORENMainControl.BRIRORENDataControl.IsRemoteMaintenance)
            {
                this.SubMenuItem_Diag.Visible = true;
            }
            else
            {
                this.SubMenuItem_Diag.Visible = false;
            }

            //RMIaペリフェラル登録の表示可不可
            this.RmiaPeripheralRegistrationJudgement();

            // The server connect step runs late, after _lstLicenseStatusInfo has been loaded,
            // because its skip rule reads that list.
            ServerConnectProc();

            // The push notification receiver is started as the final step of Load.
            AppCommunicator.AppCommPushNotificationReceiver.Instance.Start();
        }

        /// <summary>
        /// Both RMIa peripheral menu entries are hidden in every case; no condition is evaluated.
        /// </summary>
        private void RmiaPeripheralRegistrationJudgement()
        {
            this.SubMenuItem_CreateNewProjector_RmiaPeripheral2.Visible = false;
            this.ContextMenu_Tree_CreateNewProjector_RmiaPeripheral.Visible = false;
        }

        private void ServerConnectProc()
        {
            string cloudConnectFile = this._BRIRORENMainControl.BRIRORENDataControl.GetServerConnectFileInfo();
            // An empty path means no hand-off file exists, so the method returns with nothing
            // changed.
            if (cloudConnectFile == string.Empty)
            {
                // 情報受け渡しファイルが生成されていない。
                return;
            }
            // 復号化用ファイルパス
            string tmpCloudConnectFile = cloudConnectFile + ".tmp";
            try
            {
                // A temp file left over from an earlier run is removed so decryption writes a
                // fresh copy.
                if (File.Exists(tmpCloudConnectFile))
                {
                    File.Delete(tmpCloudConnectFile);
                }

                // The decrypted JSON exists only in the .tmp file; the source file stays
                // encrypted.
                Privatra.Crypt.AESCrypt.DecryptCloudConnectInfo(cloudConnectFile, tmpCloudConnectFile, string.Empty);

                using (var fileStream = new FileStream(tmpCloudConnectFile, FileMode.Open))
                using (var sr = new StreamReader(fileStream))
                {
                    // json文字列の取得
                    string jsonString = sr.ReadToEnd();
                    // json -> Object (ServerConnectInfo)へ展開
                    using (var mstream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
                    {
                        // With "as", a type mismatch yields null. A null result or a missing
                        // SWA750 block then throws inside the try, which leads to the catch path
                        // that deletes both files.
                        var serverConnectInfo = new DataContractJsonSerializer(typeof(ServerConnectInfo)).ReadObject(mstream) as ServerConnectInfo;

                        // 展開した情報をここで取得して反映する。
                        Swa750Info swa750Info = new Swa750Info()
                        {
                            URL = serverConnectInfo.SWA750.URL,
                            UserName = serverConnectInfo.SWA750.UserName,
                            Password = serverConnectInfo.SWA750.Password,
                            LocationID = serverConnectInfo.SWA750.LocationID
                        };
                        //DBから現在のGateway情報を取得
                        TALTEREL.AppCommunicator.PJAWServiceSender.GetGwServerInfo(out TALTEREL.RemoteInterface.Data.GwServerInfo gwServerInfo);

                        // Example of the skip rule: the license list has an entry with a
                        // non-default start date, the database location is "A" and the file says
                        // "B", so the database is left alone. If the database location is empty,
                        // or the license has default start and end dates, the file's values
                        // overwrite it.
                        bool skipUpdate = false;
                        // ライセンスアクティベートされている場合
                        if (_lstLicenseStatusInfo != null && _lstLicenseStatusInfo.Count > 0 && gwServerInfo.LocationId != string.Empty
                            && gwServerInfo.LocationId != swa750Info.LocationID)
                        {
                            var activeInfo = _lstLicenseStatusInfo[0];
                            // ライセンス期限
                            DateTime initDate = new DateTime();
                            if (activeInfo.StartDate != initDate || activeInfo.EndDate != initDate)
                            {
                                // 各種更新処理をスキップする
                                skipUpdate = true;
                            }
                        }

                        if (!skipUpdate)
                        {
                            // DBから取得された値を上書きする
                            //現在設定/保存してる設定値が、改ざんで上書きできないように保存されている情報から入力しておく
                            gwServerInfo.Username = swa750Info.UserName;
                            // The username, password, location and server address all come from
                            // the file, replacing the database values.
                            gwServerInfo.Password = swa750Info.Password;
                            gwServerInfo.LocationId = swa750Info.LocationID;
                            gwServerInfo.ServerAddress = swa750Info.URL;
                            //イージーWebサービスは接続タイプ:0
                            gwServerInfo.DestinationType = "0";
                            //DBを更新する
                            TALTEREL.AppCommunicator.PJAWServiceSender.SetGwServerInfo(gwServerInfo);
                            // DBをリロードする
                            TALTEREL.AppCommunicator.PJAWServiceSender.GetGwServerInfo(out gwServerInfo);
                        }
                    }
                }
                // Both success and failure delete the temp and source files, so a hand-off file is
                // processed at most once, even when reading it fails.
                if (File.Exists(tmpCloudConnectFile))
                {
                    File.Delete(tmpCloudConnectFile);
                }
                if (File.Exists(cloudConnectFile))
                {
                    File.Delete(cloudConnectFile);
                }
            }
            catch (Exception)
            {
                // Every exception is caught here, so startup carries on when decryption, parsing
                // or the database update fails.
                if (File.Exists(tmpCloudConnectFile))
                {
                    File.Delete(tmpCloudConnectFile);
                }
                if (File.Exists(cloudConnectFile))
                {
                    File.Delete(cloudConnectFile);
                }
            }
        }

        private void UpdateTimerSetting()
        {
            // The interval adds one 30-second step per started group of five selected projectors.
            // For example, 12 projectors give (12/5 + 1) * 30000 = 90000 ms, and 4 give 30000 ms.
            if (_BRIRORENMainControl.SelectedProjInfoList.Count > 0)
            {
                int interval = (_BRIRORENMainControl.SelectedProjInfoList.Count / 5 + 1) * 30000;
                // The projector-based interval is used only when it is shorter than the configured
                // one, and _updateForceFlag is set in that case only. Disabling the timer before
                // changing Interval and re-enabling it restarts the countdown.
                if (interval < ClsAppConfig.CheckProjInfoIntervalTime * TIMER_ONE_MINUTES)
                {
                    // オート取得の設定価値が機種別取得間隔よりも大きい場合は機種別取得を使用する
                    this.Timer_SelfGetInfo.Enabled = false;
                    this.Timer_SelfGetInfo.Interval = interval;
                    this.Timer_SelfGetInfo.Enabled = true;
                    this.Timer_SelfGetInfo.Start();
                    _updateForceFlag = true;
                }
                else
                {
                    this.Timer_SelfGetInfo.Enabled = false;
                    this.Timer_SelfGetInfo.Interval = ClsAppConfig.CheckProjInfoIntervalTime * TIMER_ONE_MINUTES;
                    this.Timer_SelfGetInfo.Enabled = true;
                    this.Timer_SelfGetInfo.Start();
                    _updateForceFlag = false;
                }
            }
            else
            {
                // With no projectors selected, the configured interval always applies and the
                // force flag is cleared.
                this.Timer_SelfGetInfo.Enabled = false;
                this.Timer_SelfGetInfo.Interval = ClsAppConfig.CheckProjInfoIntervalTime * TIMER_ONE_MINUTES;
                this.Timer_SelfGetInfo.Enabled = true;
                this.Timer_SelfGetInfo.Start();
                _updateForceFlag = false;
            }
        }
        /// <summary>
        /// Chooses one of two layouts from IsActiveEWS. EWS mode shows the early-warning tab text,
        /// icon, import button and settings buttons, and drops the RMPF pages. The other mode drops
        /// the EWS pages and shows the remote-managed service message.
        /// </summary>
        private void SetEWSAndOtherFuncActiveSetting()
        {
            if (_BRIRORENMainControl.BRIRORENDataControl.IsActiveEWS)
            {
                TabPage_EarlyWarning.Text = ClsZendaRa.GetString("FrmBRIRORENMain.TabPage_EarlyWarningSetting");
                TabPage_EarlyWarning.ImageKey = "EWS_Normal.png";
                pbxEarlyWarning.Visible = true;
                SubMenuItem_EWSMessage.Visible = true;
                btn_EWSInfoImport.Visible = true;
                coloredTabPageEWS_Others.Text = ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_OtherSetting");
                this.coloredTabControl_EWS.TabPages.Remove(this.coloredTabPageEWS_RMPFOther);
                this.coloredTabControl_EWS.TabPages.Remove(this.coloredTabPageRMPF_LS);
                this.lblRemotelyManagedServiceMessage.Visible = false;
                this.btnEWSSettingsInfo.Visible = true;
                this.btnEWSSettingsCamera.Visible = true;
                this.btnEWSSettingsUserMgr.Visible = true;
            }
            else
            {
                TabPage_EarlyWarning.Text = ClsZendaRa.GetString("FrmBRIRORENMain.TabPage_RMPFSetting");
                TabPage_EarlyWarning.ImageKey = "";
                pbxEarlyWarning.Visible = false;
                SubMenuItem_EWSMessage.Visible = false;
                btn_EWSInfoImport.Visible = false;
                // Seven pages are removed, and then RMPFOther and RMPF_LS are added back so those
                // two end up last in the tab order. RMPFOther is removed again when no license
                // manager service is found.
                this.coloredTabControl_EWS.TabPages.Remove(this.coloredTabPageEWS_Volume);
                this.coloredTabControl_EWS.TabPages.Remove(this.coloredTabPageEWS_Activation);
                this.coloredTabControl_EWS.TabPages.Remove(this.coloredTabPageEWS_AdminPassword);
                this.coloredTabControl_EWS.TabPages.Remove(this.coloredTabPageEWS_Others);
                this.coloredTabControl_EWS.TabPages.Remove(this.coloredTabPageEWS_RMPFOther);
                this.coloredTabControl_EWS.TabPages.Remove(this.coloredTabPageEWS_CUK);
                this.coloredTabControl_EWS.TabPages.Remove(this.coloredTabPageRMPF_LS);
                this.lblRemotelyManagedServiceMessage.Visible = true;
                this.coloredTabControl_EWS.TabPages.Add(this.coloredTabPageEWS_RMPFOther);
                this.coloredTabControl_EWS.TabPages.Add(this.coloredTabPageRMPF_LS);

                coloredTabPageEWS_Others.Text = ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_NotificationSetting");
                btnLinkToImageAdjust.Visible = false;
                // btnEWSRMPFUser takes the download button's position, and the camera button moves
                // into the user manager button's place once that button is hidden.
                Point rmpfUserLocation = new Point(btnEWSRMPFDownload.Location.X, btnEWSRMPFDownload.Location.Y);
                btnEWSRMPFUser.Location = rmpfUserLocation;
                btnEWSRMPFUser.Visible = true;
                Point wbtnEWSSettingsInfo = new Point(btnEWSSettingsUserMgr.Location.X, btnEWSSettingsUserMgr.Location.Y);
                btnEWSSettingsUserMgr.Visible = false;
                btnEWSSettingsCamera.Location = wbtnEWSSettingsInfo;

                if (!_BRIRORENMainControl.BRIRORENDataControl.IsLicenseManagerService())
                {
                    this.coloredTabControl_EWS.TabPages.Remove(this.coloredTabPageEWS_RMPFOther);
                }

                _BRIRORENMainControl.BRIRORENDataControl.IsGeometryManagerProService();
                List<LicenseStatusInfo> lstLicenseStatusInfo = _BRIRORENMainControl.BRIRORENDataControl.GetLicenseStatusInfo();
                // If the first license has default start and end dates, the four settings buttons
                // are hidden; if either date is set, they are shown. An empty list leaves their
                // visibility unchanged.
                if (lstLicenseStatusInfo.Count > 0)
                {
                    var LicenseStatusInfo = lstLicenseStatusInfo[0];
                    // ライセンス期限
                    DateTime initDate = new DateTime();
                    if (LicenseStatusInfo.StartDate == initDate && LicenseStatusInfo.EndDate == initDate)
                    {
                        this.btnEWSSettingsInfo.Visible = false;
                        this.btnEWSSettingsCamera.Visible = false;
                        this.btnEWSSettingsInfo_Monitor.Visible = false;
                        this.btnEWSSettingsCamera_Monitor.Visible = false;
                    }
                    else
                    {
                        this.btnEWSSettingsInfo.Visible = true;
                        this.btnEWSSettingsCamera.Visible = true;
                        this.btnEWSSettingsInfo_Monitor.Visible = true;
                        this.btnEWSSettingsCamera_Monitor.Visible = true;
                    }
                }
                // スイッチ全てonにして遠隔保守の情報更新
                TALTEREL.RemoteInterface.Data.NotifySetting NotifySettingData = new TALTEREL.RemoteInterface.Data.NotifySetting();
                TALTEREL.RemoteInterface.Data.NotifySetting NotifySettingData_Before = new TALTEREL.RemoteInterface.Data.NotifySetting();
                // The same notify setting is fetched twice into separate objects. For each SNMP or
                // mail flag that is on in the current copy, the "before" copy has it turned off,
                // and both are then sent to SetNotifySetting. Nothing is sent if either fetch
                // returns null.
                TALTEREL.AppCommunicator.PJAWServiceSender.GetNotifySetting(out NotifySettingData);
                TALTEREL.AppCommunicator.PJAWServiceSender.GetNotifySetting(out NotifySettingData_Before);
                if (NotifySettingData != null && NotifySettingData_Before != null)
                {
                    if (NotifySettingData.Snmp.Overhaul == true)
                    {
                        NotifySettingData_Before.Snmp.Overhaul = false;
                    }
                    if (NotifySettingData.Snmp.Replace == true)
                    {
                        NotifySettingData_Before.Snmp.Replace = false;
                    }
                    if (NotifySettingData.Snmp.Cleaning == true)
                    {
                        NotifySettingData_Before.Snmp.Cleaning = false;
                    }
                    if (NotifySettingData.Mail.Overhaul == true)
                    {
                        NotifySettingData_Before.Mail.Overhaul = false;
                    }
                    if (NotifySettingData.Mail.Replace == true)
                    {
                        NotifySettingData_Before.Mail.Replace = false;
                    }
                    if (NotifySettingData.Mail.Cleaning == true)
                    {
                        NotifySettingData_Before.Mail.Cleaning = false;
                    }
                    TALTEREL.AppCommunicator.PJAWServiceSender.SetNotifySetting(NotifySettingData, NotifySettingData_Before);
                }
            }
        }
    }
}
