/*
 * Runs a firmware update over the targeted projectors on a background worker thread, and reports
 * progress and results to the main form. SetFirmwareUpdate filters the tool list, copies the
 * targets and tools into a FirmwareUpdateExecuteData and starts SetFirmwareUpdateThread. That
 * worker claims the shared _isFirmwareUpdateProcess flag under _firmwareUpdateLock, stops and
 * delays projector-info updates through PJAWServiceSender, runs the executor, and then reschedules
 * those updates relative to the start time it read earlier. The StartedOnce and DoneOnce handlers
 * turn each per-projector executor event into a PJLink log line and a projector-info reload. The
 * class also declares shared static fields, small data classes and delegate types for main-form
 * updates.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using TALTEREL.AppCommunicator;
using SyvaLin;
using BRIROREN.Resource;
using BRIROREN.Proc;

namespace BRIROREN
{
    /// <summary>
    /// スレッド処理を行うクラスです。
    /// ※Singletonパターンです
    /// </summary>
    public partial class ClsBRIRORENThread
    {

        #region フィールド
        /// <summary>
        /// スタティックなインスタンス
        /// </summary>
        private static ClsBRIRORENThread _myInstance = null;

        /// <summary>
        /// 画面で利用されるデータを管理するクラス
        /// </summary>
        private static ClsBRIRORENDataControl _BRIRORENDataControl = null;
        /// <summary>
        /// コマンド処理を行うクラス
        /// </summary>
        private static ClsBRIRORENCommand _BRIRORENCommand = null;
        /// <summary>
        /// PCTのメインコントロールクラス
        /// </summary>
        private static ClsBRIRORENMainControl _BRIRORENMainControl = null;
        
        /// <summary>
        /// 画像配信処理パス
        /// </summary>
        private static ImageDistExecuteProcess _imageDistExecutor = null;

        /// <summary>
        /// 画像配信クリア処理パス
        /// </summary>
        private static ImageClearExecuteProcess _imageClearExecutor = null;

        /// <summary>
        /// 画像配信処理のスレッド
        /// </summary>
        private static Thread _imageDistributionThread = null;

        /// <summary>
        /// 画像配信クリア処理のスレッド
        /// </summary>
        private static Thread _imageDistributionClearThread = null;

        /// <summary>
        /// 電力監視処理を行うクラス
        /// </summary>
        private static ElectricPowerLogExecuteProcess _electricPowerLogExecuter = null;

        /// <summary>
        /// 電力監視処理用スレッド
        /// </summary>
        private static Thread _electricPowerMonitorThread = null;

        /// <summary>
        /// サイネージプロジェクトスレッド処理を行うクラス
        /// </summary>
        private static SignageProcessManager _signageProcessManager = null;


        /// <summary>
        /// サイネージプロジェクト送信スレッド
        /// </summary>
        private static Thread _signageSendContentsThread = null;

        /// <summary>
        /// 日スケジュール取得スレッド
        /// </summary>
        private static Thread _signageGetDayScheduleThread = null;

        /// <summary>
        /// 週スケジュール取得スレッド
        /// </summary>
        private static Thread _signageGetWeekdayScheduleThread = null;

        /// <summary>
        /// ダウンロードスレッド
        /// </summary>
        private static Thread _signageDownloadThread = null;


        /// <summary>
        /// アップロードスレッド
        /// </summary>
        private static Thread _signageUploadThread = null;

        /// <summary>
        /// サイネージスケジュール削除スレッド
        /// </summary>
        private static Thread _deleteSignageScheduleThread = null;
        
        /// <summary>
        /// サイネージスケジュール読み込みスレッド
        /// </summary>
        private static Thread _readSignageScheduleThread = null;

        /// <summary>
        /// 照明LIDコマンド処理を行うクラス
        /// </summary>
        private static LightIDCommandExecuteProcess _lightIDCommandExecuter = null;

        /// <summary>
        /// フラットコンテンツプロジェクトスレッド処理を行うクラス
        /// </summary>
        private static FlatContentProcessManager _flatContentProcessManager = null;

        /// <summary>
        /// フラットコンテンツ送信スレッド
        /// </summary>
        private static Thread _flatContentSendThread = null;

        /// <summary>
        /// フラットコンテンツ転送スレッド
        /// </summary>
        private static Thread _flatContentFileCopyThread = null;

        /// <summary>
        /// フラットデバイスコンテンツファイル転送スレッド
        /// </summary>
        private static Thread _flatDeviceContentFileCopyThread = null;

        /// <summary>
        /// テロスプロジェクトスレッド処理を行うクラス
        /// </summary>
        private static TelopProcessManager _telopProcessManager = null;


        /// <summary>
        /// テロス送信スレッド
        /// </summary>
        private static Thread _telopSendThread = null;

        /// <summary>
        /// テロスクリアスレッド
        /// </summary>
        private static Thread _telopClearThread = null;

        /// <summary>
        /// テロスクリア処理を行うクラス
        /// </summary>
        private static TelopClearExecuteProcess _telopClearExecutor = null;

        /// <summary>
        /// その他の音声操作処理を行うクラス
        /// </summary>
        private static OrderCommandExecuteProcess _orderCommandExecuter = null;

        /// <summary>
        /// コマンド送信処理を行うクラス
        /// </summary>
        private static CommandListExecuteProcess _commandListExecuter = null;

        /// <summary>
        /// スケジュール実行時のその他の音声操作処理を行うクラス
        /// </summary>
        private static OrderCommandExecuteProcess _orderCommandScheduleExecuter = null;

        /// <summary>
        /// 画像配信、その他の音声操作、アイドルストック止めるタイミングの調整用オブジェクト
        /// </summary>
        private static object _doneOnceLock = new object();

        /// <summary>
        /// コマンド送信、アイドルストック止めるタイミングの調整用オブジェクト
        /// </summary>
        private static object _doneListOnceLock = new object();

        /// <summary>
        /// 電力監視処理用のデータクラス
        /// </summary>
        public class ElectricPowerMonitorData
        {
            //監視対象のプロジェクター
            public ClsProjectorInfo[] PjInfos;
            //進捗表示オブジェクト
            public Privatra.Windows.Forms.SimpleProgressForm ProgressDialog;
            //処理の結果
            public Results Result;

            /// <summary>
            /// Result starts as NONE, so a caller reading it before any processing sees the
            /// undefined state rather than a completed or aborted one.
            /// </summary>
            public ElectricPowerMonitorData(ClsProjectorInfo[] pjInfos, Privatra.Windows.Forms.SimpleProgressForm pd)
            {
                this.PjInfos = pjInfos;
                this.ProgressDialog = pd;
                this.Result = Results.NONE;
            }

            /// <summary>
            /// Only NONE is assigned in the code here. The other values describe outcomes that the
            /// monitoring code is expected to store in Result.
            /// </summary>
            public enum Results
            {
                COMPLETED,                  //全ての対象プロジェクタに対して完了した
                ABORTED_BY_INTERRUPT_SCHEDULE,         //中断ボタンにより中止された？　実行スケジュールにより電力監視が中止された場合に使用する
                ABORTED_BY_APPLICATION_END,       //上記以外の理由で中断
                UNEXECUTED,         //処理未実行
                INCOMPLATE,         //途中まで実行した
                ERROR,              //内部エラー発生
                NONE                  //初期状態などの未定義
            }

        }

        /// <summary>
        /// クローニング処理用のデータクラス
        /// </summary>
        public class CloningData
        {
            private List<ClsProjectorInfo> _lstPjInfo;
            private string _filePath;

            /// <summary>
            /// LstPJInfo and FilePath are plain pass-through properties with no validation. Both
            /// stay null until they are set.
            /// </summary>
            public List<ClsProjectorInfo> LstPJInfo
            {
                get { return _lstPjInfo; }
                set { _lstPjInfo = value; }
            }

            public string FilePath
            {
                get { return _filePath; }
                set { _filePath = value; }
            }
        }
        /// <summary>
        /// クローニング処理用KeyBlockデータ
        /// </summary>
        private static CloningExecuteProcess _cloningExecutor = null;

        /// <summary>
        /// ファームウェアアップデート処理用の実行クラス
        /// </summary>
        private static FirmwareUpdateExecuteProcess _firmwareUpdateExecutor = null;

        /// <summary>
        /// ファームウェアアップデート実行中フラグの確認と設定を排他する用のオブジェクト
        /// </summary>
        private static object _firmwareUpdateLock = new object();

        //*★*ここから追加 2020/10/06
        /// <summary>
        /// 日本語モード
        /// </summary>
        private static bool _language_JP = false;
        //*★*ここまで追加 2020/10/06

        //*★*ここから追加 2020/09/11
        /// <summary>
        /// ファームウェアバージョンデータを保存するディレクトリ名
        /// </summary>
        public static string _directryName = string.Empty;

        /// <summary>
        /// ファームウェアバージョンデータを保存するファイル名
        /// </summary>
        public static string _outputName = string.Empty;
        //*★*ここまで追加 2020/09/11
        #endregion

        //*★*ここから追加(コピー) 2020/05/13
        #region メソッド

        /// <summary>
        /// ステータスバーのラベルを設定するデリゲート
        /// </summary>
        /// <param name="labelInfo">ラベルのリソースIDまたは、文字列情報</param>
        public delegate void SetStatusLabelInvoke(string labelInfo);

        /// <summary>
        /// ステータスバーのプログレスを設定するデリゲート
        /// </summary>
        /// <param name="enabled"></param>
        /// <param name="projCount"></param>
        public delegate void SetStatusProgressEnableInvoke(bool enabled, int projCount);

        /// <summary>
        /// ステータスバーのプログレスを更新するデリゲート
        /// </summary>
        public delegate void UpdateProgressInvoke();
        #endregion
        //*★*ここまで追加 2020/05/13

        #region MainForm用メソッド

        /// <summary>
        /// プロジェクタ選択から起動時の進捗のプロジェクトを設定するデリゲート
        /// </summary>
        /// <param name="projInfo">プロジェクタ情報</param>
        public delegate void UpdateBRIRORENProjNameInvoke(ClsProjectorInfo projInfo);

        /// <summary>
        /// メッセージログに表示するデリゲート
        /// </summary>
        /// <param name="errorInfo">エラー情報</param>
        public delegate void AddProjErrInfoInvoke(ClsErrorProjectorInfo errorInfo);

        /// <summary>
        /// メッセージログに表示するデリゲート
        /// </summary>
        /// <param name="projName">プロジェクタ名</param>
        /// <param name="commandName">実行したコマンド名</param>
        /// <param name="success">成功の場合はtrue、失敗の場合はfalseをセットします。</param>
        /// <param name="isSupport">対応機種の場合はtrue、未対応機種の場合はfalseをセットします。</param>
        /// <param name="message">処理結果（PJLink）メッセージのパラメータです。※空の場合は処理成否に合わせて表示されます。</param>
        public delegate void AddPJLinkLogInvoke(string projName, string commandName, bool success, bool isSupport, string message);

        /// <summary>
        /// メッセージログに表示するデリゲート
        /// </summary>
        /// <param name="projName">情報を出したプロジェクタ名</param>
        /// <param name="message">表示する情報</param>
        public delegate void AddMessageLogInvoke(string projName, string message);

        /// <summary>
        /// メッセージログに表示するデリゲート
        /// </summary>
        /// <param name="projName">プロジェクタ名</param>
        /// <param name="commandName">実行したコマンド名</param>
        /// <param name="success">成功の場合はtrue、失敗の場合はfalseをセットします。</param>
        /// <param name="isSupport">対応機種の場合はtrue、未対応機種の場合はfalseをセットします。</param>
        /// <param name="message">処理メッセージのパラメータです。※空の場合は処理成否に合わせて表示されます。</param>
        public delegate void AddPJCommandLogInvoke(string projName, string commandName, bool success, bool isSupport, string message);

        /// <summary>
        /// 未処理スケジュール情報を表示するデリゲート
        /// </summary>
        /// <param name="message">スケジュールIDや詳細情報が入ったメッセージ</param>
        /// <param name="scheduleTime">スケジュールの実行時間</param>
        public delegate void AddNoExecuteScheduleLogInvoke(string message, DateTime scheduleTime);

        /// <summary>
        /// ツリー表示のプロジェクタ名称幅と変更を促す表示を表示するデリゲート
        /// </summary>
        /// <param name="projInfo">プロジェクタ情報</param>
        public delegate void UpdateTreeImageInvoke(ClsProjectorInfo projInfo);

        /// <summary>
        /// ツリービューの内の色取得に隕来する表示を変更するデリゲート
        /// </summary>
        /// <param name="lstProjInfo">プロジェクタ情報のリスト</param>
        public delegate void UpdateTreeInfoInvoke(List<ClsProjectorInfo> lstProjInfo);

        /// <summary>
        /// 画面の表示状態を変更するデリゲート
        /// </summary>
        /// <param name="index">画面のアイコンのインデックスを表現する文字列</param>
        /// <param name="isError">エラーの場合はtrue、エラー以外（清掃中なども含む）はfalseをセットしてください。</param>
        public delegate void ChangeBrightnessControlIconInvoke(string index, bool isError);

        /// <summary>
        /// メイン画面を表示するデリゲート
        /// </summary>
        public delegate void VisibleMainFormEventHandler();

        /// <summary>
        /// プロジェクタ情報のリロードを行うデリゲート
        /// </summary>
        public delegate void ReloadProjectorInfomationEventHandler();

        /// <summary>
        /// アプリケーションの書き換えが発生したときに呼ばれます。
        /// </summary>
        public delegate void RefreshMainFormEventHandler();

        /// <summary>
        /// メッセージを表示するデリゲート
        /// </summary>
        public delegate void ShowMessageEventHandler(string message, string title, MessageBoxButtons button, MessageBoxIcon icon);

        /// <summary>
        /// エラープロジェクタリストの更新を行うデリゲート
        /// </summary>
        public delegate void UpdateErrorProjectorInvoke();

        /// <summary>
        /// 出荷前点灯コマンドの実行、停止ボタンの選択処理を変更するデリゲート
        /// </summary>
        /// <param name="status">実行の状態</param>
        /// <param name="bStart">実行と停止</param>
        public delegate void UpdateCommandListInvoke(int status, bool bStart);
        #endregion

        #region ファームウエアアップデート

        /// <summary>
        /// ファームウエアアップデートの対象のファームウエアアップデートツールをセットします。
        /// </summary>
        /// <param name="list"></param>
        public void SetFirmwareUpdate(List<FirmwareUpdate> list)
        {
            // An empty list returns before _lstFirmwareTargetInfo is cleared, so the targets from
            // the previous call remain. A null list would throw on Count.
            if (list.Count == 0)
            {
                return;
            }
            //空のファームウエアアップデート情報が存在していたらリストから除いた状態で
            //ファームウエアアップデート処理を実処理する。
            _lstFirmwareTargetInfo.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                // Entries whose ToolPath is exactly "---" are treated as unset and dropped. For
                // example, [A, "---", B] leaves two targets, A and B.
                if (list[i].ToolPath != "---")
                {
                    _lstFirmwareTargetInfo.Add(list[i]);
                }
            }
            //ディレクトリが未入力の場合、ここで終了
            if (_lstFirmwareTargetInfo.Count == 0)
            {
                // If every entry was "---", the cleared list stays empty and no thread starts.
                return;
            }

            //ファームウエアアップデートを実行していない場合は、処理を始める。
            if (false == _isFirmwareUpdateProcess)
            {
                // ToArray copies both lists into arrays, so later changes to _lstTargetProjInfo or
                // _lstFirmwareTargetInfo do not affect a run that is already in progress.
                FirmwareUpdateExecuteData data = new FirmwareUpdateExecuteData();
                data.ProjInfos = _lstTargetProjInfo.ToArray();
                data.UpdateList = _lstFirmwareTargetInfo.ToArray();
                // IsBackground lets the process exit without waiting for this thread. The flag
                // check above is done without a lock, so the worker checks it again under
                // _firmwareUpdateLock.
                _setFirmwareUpdateThread = new Thread(new ParameterizedThreadStart(SetFirmwareUpdateThread));
                _setFirmwareUpdateThread.IsBackground = true;
                _setFirmwareUpdateThread.Start(data);
            }
        }

        /// <summary>
        /// ファームウエアアップデート処理用の実行スレッド
        /// </summary>
        /// <param name="obj"></param>
        private void SetFirmwareUpdateThread(object obj)
        {
            // The cast assumes the object passed to Start is a FirmwareUpdateExecuteData. Any
            // other type would throw InvalidCastException on the worker thread.
            FirmwareUpdateExecuteData data = (FirmwareUpdateExecuteData)obj;

            //ファームウエアアップデート情報が存在していなかったらここで終了
            if (data.UpdateList.Length == 0)
            {
                // This path warns the user and returns before the busy flag is claimed, so there
                // is nothing to reset.
                ShowMessageEvent(ClsZendaRa.GetString("Msg.ClsBRIRORENThread.NotSet_FirmwareUpdateTool"), 
                    ClsZendaRa.GetString("Msg.Title"), 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The result stays false unless Execute returns true. It also stays false if Execute
            // throws, because the empty catch leaves it untouched.
            Boolean isSuccessful = false;
            // Checked again on the worker thread and set under a lock, so only one of two threads
            // started close together can pass.
            lock (_firmwareUpdateLock)
            {
                // A worker that loses the race returns here without touching the flag, the update
                // service or the UI, so the run already in progress keeps sole ownership.
                if (true == _isFirmwareUpdateProcess)
                {
                    return;
                }
                _isFirmwareUpdateProcess = true;
            }

            // AWDevChk2の情報更新処理を停止
            PJAWServiceSender.StopUpdateProjectorInfo();

            // AWDevChk2の情報更新時刻の停止
            bool isUpdateStop = false;
            string stdatetime = string.Empty;
            // A delay of 0 returns a date-time string. A non-empty result means there is a start
            // time to restore later, and isUpdateStop tells the finally block to reschedule
            // updates from that time.
            PJAWServiceSender.DelayUpdateProjectorInfo(0, out stdatetime);
            if (stdatetime != string.Empty)
            {
                isUpdateStop = true;

                DateTime start_stdatetime = DateTime.Parse(stdatetime);
                string updatetime = string.Empty;

                // This requests a delay of 15, in the same units as the minute counts passed in
                // the finally block, to keep the update service out of the way while the firmware
                // runs.
                PJAWServiceSender.DelayUpdateProjectorInfo(15, out updatetime);
            }

            try
            {
                //ファームウエアアップデート処理をスレッドで動作させる。
                _isFirmwareUpdateProcess = true;

                // The progress bar is sized by the number of update tools, not the number of
                // projectors.
                this.SetStatusProgressEnable(true, data.UpdateList.Length);

                // The executor receives the main form handle before Execute runs, and
                // UpdateProgress advances the bar once before the first projector is processed.
                _firmwareUpdateExecutor.SetFormHandle(_mainForm);
                this.UpdateProgress();

                // Execute runs synchronously on this worker thread, so the finally block runs only
                // after every projector has been handled or an exception is thrown.
                isSuccessful = _firmwareUpdateExecutor.Execute(data);
            }
            catch
            {
            }
            finally
            {
                // The restore step runs only if a start time was read earlier, so it never parses
                // an empty string.
                if (isUpdateStop)
                {
                    string updatetime = string.Empty;

                    DateTime start_stdatetime = DateTime.Parse(stdatetime);
                    // Compare > 0 means the saved start time is still in the future, so updates
                    // are delayed until that time instead of resuming immediately.
                    if (DateTime.Compare(start_stdatetime, DateTime.Now) > 0)    //開始時刻よりも現在時刻が前であった場合
                    {
                        TimeSpan ts = start_stdatetime.Subtract(DateTime.Now);

                        // When less than a minute remains, a delay of 1 is requested rather than a
                        // rounded-down 0.
                        if (ts.TotalMinutes < 1)
                        {
                            PJAWServiceSender.DelayUpdateProjectorInfo(1, out updatetime); //強制更新の要求
                        }
                        else
                        {
                            // Only the Hours and Minutes components of ts are used. For example, 1
                            // hour 20 minutes remaining gives 20 + 60 = 80, and 10 minutes
                            // remaining gives 10.
                            PJAWServiceSender.DelayUpdateProjectorInfo(ts.Hours > 0 ? ts.Minutes + 60 : ts.Minutes, out updatetime);
                        }
                    }
                    else
                    {
                        // If the start time has already passed, a delay of 1 is requested so
                        // updates resume almost at once.
                        PJAWServiceSender.DelayUpdateProjectorInfo(1, out updatetime); //強制更新の要求
                    }
                }
                
                // The flag is cleared in finally, so a later call to SetFirmwareUpdate can start a
                // new run after a failure or an exception.
                _isFirmwareUpdateProcess = false;
                
                // The status label takes a resource key. The message box text is looked up through
                // ClsZendaRa before it is shown.
                if (isSuccessful)
                {
                    this.SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
                    ShowMessageEvent(ClsZendaRa.GetString("Msg.ClsBRIRORENThread.Success_FirmwareUpdateData"), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    this.SetStatusLabel("StatusLabel_FailedFirmwareUpdateData");
                    ShowMessageEvent(ClsZendaRa.GetString("Msg.ClsBRIRORENThread.Failed_FirmwareUpdateData"), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return;
        }

        /// <summary>
        /// ファームウエアアップデート更新情報配布スレッド開始メッセージ（詳細）
        /// </summary>
        /// <param name="sender"></param>
        private void FirmwareUpdateExecutor_StartedOnce(object sender, BRIROREN.Proc.FirmwareUpdateExecuteProcess.OnceEventArgs e)
        {
            // UPDAT is rendered with an empty parameter, giving the command name that both
            // firmware handlers use in the log.
            string commandName = ClsBRIRORENMisc.GetPJLinkCommandStr(EnuPJLinkCommand.UPDAT, string.Empty);

            // Logs a successful, supported start for the projector named in the event, with
            // "Start" as the message text.
            this.AddPJLinkLog(e.ProjInfo.Name, commandName, true, true, "Start");

            // Reloading projector info lets the main form show the projector's new state as soon
            // as its update begins.
            this.ReloadProjectorInfomation();
        }

        /// <summary>
        /// ファームウエアアップデート更新情報配布スレッド実行中（１つのファームウエアアップデート情報）メッセージ
        /// </summary>
        /// <param name="sender"></param>
        private void FirmwareUpdateExecutor_DoneOnce(object sender, BRIROREN.Proc.FirmwareUpdateExecuteProcess.OnceEventArgs e)
        {
            string commandName = ClsBRIRORENMisc.GetPJLinkCommandStr(EnuPJLinkCommand.UPDAT, string.Empty);

            // Both values default to true, so a Result value not listed in the switch is logged as
            // a success.
            bool success = true;
            bool isSupport = true;
            switch (e.Result)
            {
                // Complete maps to success. Error maps to a failure on a supported model.
                // NotSupporting maps to a failure on an unsupported model.
                case BRIROREN.Proc.FirmwareUpdateExecuteProcess.OnceEventArgs.Results.Complete:
                    success = true;
                    isSupport = true;
                    break;
                case BRIROREN.Proc.FirmwareUpdateExecuteProcess.OnceEventArgs.Results.Error:
                    success = false;
                    isSupport = true;
                    break;
                case BRIROREN.Proc.FirmwareUpdateExecuteProcess.OnceEventArgs.Results.NotSupporting:
                    success = false;
                    isSupport = false;
                    break;
            }
            // An empty message lets the log choose its text from the success and support flags, as
            // the AddPJLinkLogInvoke parameters describe.
            this.AddPJLinkLog(e.ProjInfo.Name, commandName, success, isSupport, string.Empty);

            // 画面の表示内容を更新
            this.ReloadProjectorInfomation();
        }
        #endregion
   }
}
