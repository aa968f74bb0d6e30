/*
 * Sends a command list to many projectors in parallel and forwards each sender's events upward.
 * sendOrderCommand builds one CommandListSenderData per projector and scans each projector's
 * commands in order. Only the first projector whose commands contain GeometryGUI.exe gets
 * IsGeoProcessValid true, and its address is passed on to later ones. Likewise, the first batch
 * file path and its projector's address are shared with later entries naming the same path. The
 * list goes to MultiThreadingProcess, whose worker callback runs one CommandListSender per item
 * and forwards its StartOnce, DoneOnce and SendCommandListNo events. The calling thread blocks on
 * _waitFinish until Finished sets it or IsDoing turns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace BRIROREN.Proc
{
    /// <summary>
    /// コマンドリストの実行時のデータ
    /// </summary>
    public class CommandListExecuteData
    {
        /// <summary>
        /// コマンドリスト設定情報
        /// </summary>
        private BRIROREN.Data.CommandListSetting _setting;

        /// <summary>
        /// プロジェクター情報
        /// </summary>
        private ClsProjectorInfo[] _projInfos;

        /// <summary>
        /// コマンドリスト設定情報
        /// </summary>
        public BRIROREN.Data.CommandListSetting Setting
        {
            get { return _setting; }
        }

        /// <summary>
        /// プロジェクター情報
        /// </summary>
        public ClsProjectorInfo[] ProjInfos
        {
            get { return _projInfos; }
        }

        /// <summary>
        /// CommandListExecuteDataクラスのインスタンスを初期化する。
        /// </summary>
        /// <param name="setting">コマンドリスト設定情報</param>
        /// <param name="projInfos">プロジェクター情報</param>
        public CommandListExecuteData(BRIROREN.Data.CommandListSetting setting, ClsProjectorInfo[] projInfos)
        {
            // References are stored as given; sendOrderCommand passes the same Setting object into
            // every projector's sender data.
            _setting = setting;
            _projInfos = projInfos;
        }
    }

    /// <summary>
    /// 複数台へのコマンドリスト実行を行うプロセス
    /// </summary>
    public class CommandListExecuteProcess
    {
        #region メンバ定数/変数

        /// <summary>
        /// スレッドの起動数
        /// </summary>
        const int THREAD_MAX = 128;

        /// <summary>スレッドが終わらない時のタイムアウト</summary>
        private const int FAILSAFE_THREAD_TIMEOUT = 180000;

        /// <summary>プロジェクター情報データ</summary>
        private ClsBRIRORENDataControl _brirorenDataControl;

        #region ジオ関連
        /// <summary>
        /// ジオ関連
        /// GeometryManagerのexe名
        /// </summary>
        private const string _geometryManagerExeName = "GeometryGUI.exe";
        #endregion

        /// <summary>
        /// すべての通信が終わったかどうか
        /// </summary>
        public bool IsDoing
        {
            get { return this._multiThreading.IsDoing; }
        }

        #endregion

        #region イベント

        /// <summary>
        /// 各プロジェクター通信開始時のイベント
        /// </summary>
        public event EventHandler<BRIROREN.Proc.CommandList.CommandListSender.OnceEventArgs> StartOnce
            = (o, e) => { };

        /// <summary>
        /// 各プロジェクター通信終了時のイベント
        /// </summary>
        public event EventHandler<BRIROREN.Proc.CommandList.CommandListSender.OnceEventArgs> DoneOnce
            = (o, e) => { };

        /// <summary>
        /// 実行ステップが進んだ時のイベント
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged
            = (o, e) => { };

        /// <summary>
        /// 機能実行番号送信時に上がるイベント
        /// </summary>
        public event EventHandler<BRIROREN.Proc.CommandList.CommandListSender.OnceEventArgs> SendCommandListNo
            = (o, e) => { };

        /// <summary>
        /// 同時実行に関する実処理
        /// </summary>
        private MultiThreadingProcess _multiThreading = new MultiThreadingProcess();

        /// <summary>実行終了を待つためのイベント</summary>
        private System.Threading.AutoResetEvent _waitFinish = new System.Threading.AutoResetEvent(false);
        #endregion

        #region 初期化処理

        /// <summary>
        /// CommandListExecuteProcessクラスのインスタンスを初期化する。
        /// </summary>
        public CommandListExecuteProcess()
        {
            // Handlers are attached once per instance and serve every Execute call; ThreadMax caps
            // parallel workers at 128.
            _brirorenDataControl = BRIROREN.ClsBRIRORENDataControl.GetInstance();
            _multiThreading.ThreadMax = THREAD_MAX;
            _multiThreading.ThreadStarted += _multiThreading_ThreadStarted;
            _multiThreading.Finished += _multiThreading_Finished;
        }

        #endregion

        #region 公開プロパティ/関数

        /// <summary>
        /// コマンドリストを実行する。
        /// </summary>
        /// <param name="executeData">コマンドリスト実行時のデータ</param>
        /// <returns></returns>
        public bool Execute(CommandListExecuteData executeData)
        {
            //必要な値を調べる
            bool ret = false;

            #region コマンドリストの送信チェック

            // ※クローニングなら保存データファイルの存在を確認するが、コマンドリストは単体でも実行出来るので必要性無し

            #endregion

            //コマンドリスト送信チェックここまで
            try
            {
                #region コマンドリストの送信

                // An exception thrown while preparing or waiting is swallowed, and the caller then
                // gets false.
                ret = sendOrderCommand(executeData);

                #endregion
            }
            catch (Exception)
            {
                //ここにエラーが来ることは基本ない。
            }

            return ret;
        }

        /// <summary>
        /// コマンドリストの送信処理を行う
        /// </summary>
        /// <param name="executeData">コマンドリスト実行時のデータ</param>
        /// <returns></returns>
        private bool sendOrderCommand(CommandListExecuteData executeData)
        {
            // Gets one entry for every projector, whether or not it has usable commands, so the
            // count equals ProjInfos.Length and threads start whenever any projector is given.
            System.Collections.Generic.List<CommandList.CommandListSenderData> stateDataList = new List<CommandList.CommandListSenderData>();

            // Clears a signal left from an earlier run, so that the wait below reflects only this
            // run.
            _waitFinish.Reset();

            //送信の必要な情報を確認する
            bool retOK = true;

            //ジオバッチファイルの存在チェックを行う。（バッチ実行は1回とする為）
            bool execGeoFlag = false;

            // These values persist across the projector loop, so the first projector in ProjInfos
            // order to meet a rule claims it for every later projector.
            string geoBatFilePath = string.Empty;

            string sendIpAddress = string.Empty;

            string sendGeoIpAddress = string.Empty;

            //プロジェクター情報
            foreach (var pjInfo in executeData.ProjInfos)
            {
                //プロジェクター情報毎のコマンドリストデータ
                var stateData = new CommandList.CommandListSenderData(pjInfo, executeData.Setting);

                // Walks every setting row and its input commands. The first GeometryGUI.exe hit
                // overall ends this projector's scan entirely, while later hits end only the
                // current row.
                for (int i = 0; i < stateData.Setting.SettingList.Count; i++)
                {
                    bool breakFlg = false;

                    for (int j = 0; j < stateData.Setting.SettingList[i].InputCommand.Count; j++)
                    {
                        // A command is skipped when its text is null or empty, or when its
                        // Interval is exactly empty; a null Interval is not skipped.
                        if ((string.IsNullOrEmpty(stateData.Setting.SettingList[i].InputCommand[j].Command))||
                            (stateData.Setting.SettingList[i].InputCommand[j].Interval == string.Empty))
                        {
                            //空欄
                            continue;
                        }
                        else
                        {
                            //要求時間を加味した待機要求
                            ClsCommandListInfo commandListInfo = new ClsCommandListInfo();

                            commandListInfo = stateData.Setting.SettingList[i].InputCommand[j];

                            // Example: projectors A and then B both list GeometryGUI.exe. A comes
                            // first, so it gets IsGeoProcessValid true and
                            // ActionGeoProcessSetIPAddress set to A's address. B takes the else
                            // branch and gets IsGeoProcessValid false with A's address. In both
                            // branches the break skips the batch check below for this command.
                            if (commandListInfo.Command.IndexOf(_geometryManagerExeName) >= 0)
                            {
                                if (execGeoFlag == false)
                                {
                                    execGeoFlag = true;

                                    //更新担当のIPアドレスチェックを行う
                                    stateData.IsGeoProcessValid = true;

                                    // When execGeoFlag is still false, sendGeoIpAddress has never
                                    // been assigned, so this first projector's address is taken.
                                    if (sendGeoIpAddress == string.Empty)
                                    {
                                        sendGeoIpAddress = pjInfo.IPAddressStr;

                                        //対象機器のIPアドレスを保存する
                                        stateData.ActionGeoProcessSetIPAddress = sendGeoIpAddress;
                                    }

                                    //Geoの情報が一度送信されたら、ループを抜ける
                                    breakFlg = true;

                                    //for文を抜ける
                                    break;
                                }
                                else if (execGeoFlag == true)
                                {
                                    stateData.IsGeoProcessValid = false;

                                    if (sendGeoIpAddress == string.Empty)
                                    {
                                        // Only reached if the first projector's address was empty,
                                        // in which case this projector's address is used instead.
                                        sendGeoIpAddress = pjInfo.IPAddressStr;
                                    }

                                    //対象機器のIPアドレスを保存する
                                    stateData.ActionGeoProcessSetIPAddress = sendGeoIpAddress;

                                    // Leaves the row loop running, so later rows of this projector
                                    // are still scanned.
                                    breakFlg = false;

                                    //for文を抜ける
                                    break;
                                }
                                
                            }

                            //バッチファイルが指定されているか？
                            if (commandListInfo.Command.IndexOf(".bat") >= 0)
                            {
                                // The first command anywhere that contains .bat becomes the shared
                                // path, and its projector's address becomes ActionIPAddress. For
                                // example, if A and B both list run.bat, both carry run.bat with
                                // A's address, while an entry in B naming other.bat sets nothing.
                                if (geoBatFilePath == string.Empty)
                                {
                                    geoBatFilePath = commandListInfo.Command;

                                    stateData.GeoBatFilePath = commandListInfo.Command;


                                    if (sendIpAddress == string.Empty)
                                    {
                                        sendIpAddress = pjInfo.IPAddressStr;

                                        stateData.ActionIPAddress = sendIpAddress;
                                    }

                                }
                                else if (geoBatFilePath == commandListInfo.Command)
                                {
                                    stateData.GeoBatFilePath = commandListInfo.Command;

                                    if(sendIpAddress == string.Empty)
                                    {
                                        sendIpAddress = pjInfo.IPAddressStr;
                                    }
                                    stateData.ActionIPAddress = sendIpAddress;
                                }
                                else
                                {
                                    //同じバッチファイルじゃない場合は何もしない
                                }
                            }
                        }
                    }

                    //Geoの情報が一度送信されたら、ループを抜ける
                    if (breakFlg)
                    {
                        //for文を抜ける
                        break;
                    }
                }

                //リストに追加
                stateDataList.Add(stateData);
            }

            //1件以上送信の必要な情報があった時
            if (0 < stateDataList.Count){
                #region 複数スレッド処理

                // Each queued CommandListSenderData reaches _multiThreading_ThreadStarted as obj.
                _multiThreading.Start(new List<object>(stateDataList));

                //終了待ち
                while (true){
                    // Waits in 180-second slices and stops once Finished sets the event or a
                    // timeout finds IsDoing false; otherwise it waits again.
                    if (_waitFinish.WaitOne(FAILSAFE_THREAD_TIMEOUT, false)
                        || (_multiThreading.IsDoing == false)){
                        break;
                    }
                }

                #endregion
            }

            // retOK is not changed after its initial value, so a completed wait returns true; the
            // outcome for each projector reaches callers only through the forwarded events.
            return retOK;
        }

        /// <summary>
        /// 処理の中止
        /// </summary>
        public void Abort() {
            this._multiThreading.Abort();
        }

        /// <summary>
        /// 通信の強制中止
        /// </summary>
        public void AbortForce() {
            this._multiThreading.AbortForce();
        }
        #endregion

        #region スレッド関連

        /// <summary>
        /// スレッド実行中に行う処理
        /// </summary>
        /// <param name="obj">コマンドリスト送信時の使用データ</param>
        void _multiThreading_ThreadStarted(object obj)
        {
            // Items of any other type return at once without raising any event.
            var stateData = obj as BRIROREN.Proc.CommandList.CommandListSenderData;
            if (stateData == null)
            {
                return;
            }
            
            // A new sender is created for each projector, and its events are attached only for the
            // duration of Execute.
            BRIROREN.Proc.CommandList.CommandListSender sender = new BRIROREN.Proc.CommandList.CommandListSender(stateData);
            try
            {
                sender.StartOnce += sender_StartOnce;
                sender.DoneOnce += sender_DoneOnce;
                sender.SendCommandListNo += sender_SendCommandListNo;
                sender.Execute();
            }
            finally
            {
                // Detaching in finally releases this process's handlers even if Execute throws.
                sender.StartOnce -= sender_StartOnce;
                sender.DoneOnce -= sender_DoneOnce;
                sender.SendCommandListNo -= sender_SendCommandListNo;
                // Reports finished workers over queued items, raised as each sender ends; for
                // example, DoneCount 3 with 4 queued items gives (3, 4).
                ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(_multiThreading.DoneCount, _multiThreading.AllDataList.Count));
            }
        }

        /// <summary>スレッド終了時に行う処理</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _multiThreading_Finished(object sender, EventArgs e)
        {
            // Releases the wait loop in sendOrderCommand.
            _waitFinish.Set();
        }

        /// <summary>
        /// 個別の送信処理開始時に実行するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sender_StartOnce(object sender, BRIROREN.Proc.CommandList.CommandListSender.OnceEventArgs e)
        {
            // Invoked without a null check; each event starts with an anonymous empty handler that
            // outside code cannot remove. The sender passed on is the CommandListSender, not this
            // process.
            StartOnce(sender, e);
        }

        /// <summary>
        /// 個別の送信処理終了時に実行するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sender_DoneOnce(object sender, BRIROREN.Proc.CommandList.CommandListSender.OnceEventArgs e)
        {
            // Forwarded on the worker thread, with the CommandListSender as sender.
            DoneOnce(sender, e);
        }

        /// <summary>
        /// 機能実行番号送信時に実行するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sender_SendCommandListNo(object sender, BRIROREN.Proc.CommandList.CommandListSender.OnceEventArgs e)
        {
            // Forwarded on the worker thread in the same way, with the CommandListSender as
            // sender.
            SendCommandListNo(sender, e);
        }

        #endregion
    }
}
