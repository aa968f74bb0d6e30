/*
 * Holds the cancellation, scheduling and device-probing parts of the worker class, plus a few
 * value converters. Abort starts AbortThread on a background thread; it raises the shared Canceled
 * flag, asks each executor and process manager to stop, waits on the worker threads, then clears
 * the busy flags and _AbortThread so a later Abort can run again. AbortForce instead calls
 * Thread.Abort on live threads and leaves the flags as they are. ExecuteScheduleThread brackets a
 * schedule run with status, events and the _maintenanceProcessLock signal.
 * SetScheduleCommandControl shares the devices in _ScheduleProjList across a bounded set of thread
 * slots, each running SetScheduleCommandThread for one device. CheckSetInitialPassword sends one
 * UDP search datagram and maps the reply byte pattern to a result code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using System.Net.Sockets;
using System.Text;
using System.Threading;

using BRIROREN.Proc;
using ValroLor;
using SyvaLin;

namespace BRIROREN
{
    #region クラス

    public partial class ClsBRIRORENThread
    {
        #region メソッド

        // 2012.09.14
        private string ConvertDoubleToString(double data)
        {
            // Formats the value with the ja-JP culture; if the text holds exactly one comma, that
            // comma becomes a period, e.g. "1,5" gives "1.5". Text with no comma or with two or
            // more commas is returned unchanged.
            string ret = string.Empty;

            ret = data.ToString(new CultureInfo("ja-JP"));
            if (ret.IndexOf(",") >= 0)
            {
                string[] buf = ret.Split(',');
                if (buf.Length == 2)
                {
                    ret = string.Format("{0}.{1}", buf[0], buf[1]);
                }
            }
            return ret;
        }

        // 2012.09.14
        /// <summary>
        /// CHG7用のエコレベルのパラメータを取得
        /// </summary>
        /// <param name="ecolevel">エコレベル（10%-99%）</param>
        /// <returns>エコレベル設定値（１～９）</returns>
        private int ConvertEcoLevel(int ecolevel)
        {
            // 入力情報
            int newlevel = ecolevel;
            // 0 and 100 pass through unchanged and give 0 and 10 after the final division by 10.
            // Values from 1 to 99 are mapped to a multiple of ten before dividing. Any other
            // value, such as -5 or 150, is set to -10 and so returns -1.
            if (newlevel == 0 || newlevel == 100)
            {
            }
            else
            {
                if (1 <= newlevel && newlevel <= 10)
                {
                    // エコレベルに1-10のどの値を指定しても設定値は10となる
                    newlevel = 10;
                }
                else if (90 <= newlevel && newlevel <= 99)
                {
                    // エコレベルに90-99のどの値を指定しても設定値は90となる
                    newlevel = 90;
                }
                else if (11 <= newlevel && newlevel <= 89) //エコレベルに上記以外の値を指定
                {
                    // Rounds to the nearest ten, with halves going up: 47 gives 50 (result 5), 44
                    // gives 40 (result 4), and 45 gives 50. Across 11 to 89 the result therefore
                    // lies between 1 and 9.
                    newlevel = getRoundOffValue(newlevel);
                }
                else
                {
                    newlevel = -10;
                }
            }
            //戻り値換算
            return newlevel / 10;
        }
        /// <summary>
        /// Adds 5 and truncates to a multiple of ten through integer division, e.g. 34.0 gives 39,
        /// then 30. The int cast truncates toward zero, so the rounding holds only for non-negative
        /// input, which is the 11 to 89 range the caller passes.
        /// </summary>
        private int getRoundOffValue(double val)
        {
            return ((int)(val + 5.0)) / 10 * 10;
        }

        /// <summary>
        /// 初期パスワードが設定されているかをチェックする
        /// </summary>
        /// <param name="targetIP">機器IPアドレス</param>
        private int CheckSetInitialPassword(string targetIP)
        {
            // Starts as EXECUTE_ERROR and keeps that value unless a reply arrives and is parsed. A
            // bad IP string, a send failure, a 2-second receive timeout, or a short reply that
            // makes CheckInitialPassword throw are all caught and return EXECUTE_ERROR.
            int ret = (int)BRIRORENCheckSetInitialPasswordCode.EXECUTE_ERROR;

            int SEARCH_PORT = 10000;

            // The client binds local port 10000, which is also the destination port. A second
            // check running at the same moment, or another process holding that port, makes this
            // constructor throw. That case is caught here and the method returns EXECUTE_ERROR.
            UdpClient udpClient;
            try
            {
                // The client is created outside the using block so that a bind failure can return
                // straight away. Past this point the using block always disposes the socket.
                udpClient = new UdpClient(SEARCH_PORT);
            }
            catch (SocketException)
            {
                return (ret);
            }
            using (udpClient)
            {
                try
                {
                    // 探索コマンドの送信
                    System.Net.IPAddress IpAddress = System.Net.IPAddress.Parse(targetIP);
                    // Sends the fixed nine-character ASCII command text as UTF-8 bytes in a single
                    // datagram to the same port number the client is bound to.
                    byte[] T = Encoding.UTF8.GetBytes("Z00SEARCH");
                    // Both timeouts are in milliseconds. Receive throws a SocketException after 2
                    // seconds with no datagram, and the catch below absorbs it.
                    udpClient.Client.SendTimeout = 2000;
                    udpClient.Client.ReceiveTimeout = 2000;
                    udpClient.EnableBroadcast = false;
                    // Receive fills ipep with the sender's endpoint. It accepts the first datagram
                    // that reaches port 10000, from whatever host sent it.
                    System.Net.IPEndPoint ep = new System.Net.IPEndPoint(IpAddress, SEARCH_PORT);
                    udpClient.Send(T, T.Length, ep);

                    // 返信の受信
                    System.Net.IPEndPoint ipep = null;

                    // 受信データ取得
                    byte[] buf = udpClient.Receive(ref ipep);

                    // IPEndPoint が null でなければ受信成功とする
                    if (ipep != null)
                    {
                        //結果判定
                        ret = CheckInitialPassword(buf);
                    }
                }
                catch
                {    // とりあえずエラーはスルー
                }
            }
            return (ret);
        }

        /// <summary>
        /// 初期パスワードが設定されているかをチェックする
        /// </summary>
        /// <param name="data">探索応答コマンドのデータ</param>
        private int CheckInitialPassword(byte[] data)
        {
            // Reads bytes at offsets 3 and 5 without checking the length, so the reply must be at
            // least 6 bytes long. A shorter array throws, and the caller's catch turns that into
            // EXECUTE_ERROR.
            int ret;

            if (data[3] == (byte)0x42)
            {//4バイト目が0x42の場合
                // Only bit 0 of the sixth byte matters. For example, 0x03 or 0x01 gives
                // SET_INITIAL_PASSWORD, while 0x02 or 0x00 gives NOT_SET_INITIAL_PASSWORD.
                if ((data[5] & 0x01) == 0x01)
                {//6バイト目(BIT0)が0x01の場合
                    ret = (int)BRIRORENCheckSetInitialPasswordCode.SET_INITIAL_PASSWORD;
                }
                else
                {//6バイト目(BIT0)が0x00の場合
                    ret = (int)BRIRORENCheckSetInitialPasswordCode.NOT_SET_INITIAL_PASSWORD;
                }
            }
            else
            {
                // A reply whose fourth byte is anything other than 0x42 is reported as a response
                // to some other command, and byte 5 is not read.
                ret = (int)BRIRORENCheckSetInitialPasswordCode.OTHER_COMMAND_RESPONCE;
            }

            return (ret);
        }

        /// <summary>
        /// 機器状態更新処理を中止
        /// </summary>
        private void AbortUpdateInfoThread()
        {
            //中止指示
            this.Canceled = true;

            //情報更新中は抜けない
            while (_isProjInfoUpdate == true)
            {
                // Polls every LOOP_WAIT until _isProjInfoUpdate is cleared elsewhere, with no
                // timeout, so the caller stays blocked for as long as an update runs. Canceled is
                // cleared only after the update has finished, so the update sees the flag set the
                // whole time.
                System.Threading.Thread.Sleep(LOOP_WAIT);
            }
            //中止情報を初期化
            this.Canceled = false;
        }

        /// <summary>
        /// 中止処理
        /// </summary>
        private void AbortThread()
        {
            //中止指示
            this.Canceled = true;
            // Each stop request is sent only while that executor reports IsDoing. The requests are
            // all sent before any join below, so the workers can wind down in parallel rather than
            // one after another.
            if (_imageDistExecutor.IsDoing)
            {
                _imageDistExecutor.Abort();
            }
            if (_imageClearExecutor.IsDoing)
            {
                _imageClearExecutor.Abort();
            }

            if (_orderCommandExecuter.IsDoing)
            {
                _orderCommandExecuter.Abort();
            }

            if (_orderCommandScheduleExecuter.IsDoing)
            {
                _orderCommandScheduleExecuter.Abort();
            }

            if (_commandListExecuter.IsDoing)
            {
                _commandListExecuter.Abort();
            }

            if (_signageProcessManager.IsDoingSendContents)
            {
                _signageProcessManager.AbortSendContents();
            }
            if (_signageProcessManager.IsDoingLoadDaySchedules)
            {
                _signageProcessManager.AbortLoadDaySchedules();
            }
            if (_signageProcessManager.IsDoingLoadWeekdaySchedules)
            {
                _signageProcessManager.AbortLoadWeekdaySchedules();
            }
            if (_signageProcessManager.IsDoingDownloadContents)
            {
                _signageProcessManager.AbortDownloadContents();
            }
            if (_signageProcessManager.IsDoingUploadSchedules)
            {
                _signageProcessManager.AbortUploadSchedules();
            }

            if (_flatContentProcessManager.IsDoingSendContents)
            {
                _flatContentProcessManager.AbortSendContents();
            }

            //情報取得処理
            if (_UpdateInfoControlThread != null)
            {
                // The two info-update threads are joined with WAIT_THREAD_TIMEOUT, so this method
                // can move on while they are still running. The schedule thread and the threads
                // joined after it are waited for with no limit.
                if (_UpdateInfoControlThread.IsAlive)
                {
                    //終了待ち
                    _UpdateInfoControlThread.Join(WAIT_THREAD_TIMEOUT);
                }
            }

            //情報取得処理(フラット)
            if (_UpdateInfoFlatPanelControlThread != null)
            {
                if (_UpdateInfoFlatPanelControlThread.IsAlive)
                {
                    //終了待ち
                    _UpdateInfoFlatPanelControlThread.Join(WAIT_THREAD_TIMEOUT);
                }
            }

            //指定時刻コマンド送信処理
            if (_ExecuteScheduleThread != null)
            {
                if (_ExecuteScheduleThread.IsAlive)
                {
                    //終了待ち
                    _ExecuteScheduleThread.Join();
                }
            }

            //明るさ平準化制御スレッド終了
            //　詳細な説明は[bugs.2260]にて説明
            //GCによるスレッド回収の保証はないためスレッド終了するまでループし待機する
            while (true)
            {
                // Polls every LOOP_WAIT until _BrightnessControlThreadList is empty. Nothing in
                // this method removes entries, so it depends on the list being emptied elsewhere
                // and has no timeout.
                if (_BrightnessControlThreadList.Count == 0)
                {
                    //全スレッド終了した
                    break;
                }
                System.Threading.Thread.Sleep(LOOP_WAIT);
            }

            //自動メンテナンスデータ作成スレッド終了待ち
            if (_AutoCreateMaintenanceDataFileThread != null)
            {
                if (_AutoCreateMaintenanceDataFileThread.IsAlive)
                {
                    //終了待ち
                    _AutoCreateMaintenanceDataFileThread.Join();
                }
            }

            //画像配信
            if (_imageDistributionThread != null)
            {
                if (_imageDistributionThread.IsAlive)
                {
                    _imageDistributionThread.Join();
                }
            }

            //画像配信解除

            if (_imageDistributionClearThread != null)
            {
                if (_imageDistributionClearThread.IsAlive)
                {
                    _imageDistributionClearThread.Join();
                }
            }

            //コンテンツ送信
            if (_signageSendContentsThread != null)
            {
                if (_signageSendContentsThread.IsAlive)
                {
                    _signageSendContentsThread.Join();
                }
            }

            //フラットコンテンツ送信
            if (_flatContentSendThread != null)
            {
                if (_flatContentSendThread.IsAlive)
                {
                    _flatContentSendThread.Join();
                }
            }

            //曜日毎スケジュール設定
            if (_signageGetDayScheduleThread != null)
            {
                if (_signageGetDayScheduleThread.IsAlive)
                {
                    _signageGetDayScheduleThread.Join();
                }
            }
            //曜日スケジュール設定
            if (_signageGetWeekdayScheduleThread != null)
            {
                if (_signageGetWeekdayScheduleThread.IsAlive)
                {
                    _signageGetWeekdayScheduleThread.Join();
                }
            }

            //コンテンツダウンロード
            if (_signageDownloadThread != null)
            {
                if (_signageDownloadThread.IsAlive)
                {
                    _signageDownloadThread.Join();
                }
            }
            //スケジュールアップロード
            if (_signageUploadThread != null)
            {
                if (_signageUploadThread.IsAlive)
                {
                    _signageUploadThread.Join();
                }
            }
            //スケジュール削除
            if (_deleteSignageScheduleThread != null)
            {
                if (_deleteSignageScheduleThread.IsAlive)
                {
                    _deleteSignageScheduleThread.Join();
                }
            }
            //スケジュール参照
            if (_readSignageScheduleThread != null)
            {
                if (_readSignageScheduleThread.IsAlive)
                {
                    _readSignageScheduleThread.Join();
                }
            }

            //中断時はすべてフラグをオフにしておく
            _isProjInfoUpdate = false;
            // These flags are cleared only after every join above has returned, so no joined
            // worker is still running when its busy flag goes false.
            _isFlatPanelInfoUpdate = false;
            _IsDispError = false;
            _IsInterval = false;
            _isScheduleExecute = false;
            this.Canceled = false;
            // Clearing the handle last is what lets the next Abort call start a new abort thread.
            // Until this line runs, further Abort calls do nothing.
            _AbortThread = null;
        }
        /// <summary>
        /// 中断 
        /// </summary>
        public void Abort(bool bMessage)
        {
            // Only one abort thread runs at a time: a call made while _AbortThread is set is
            // ignored, including its status message. The call returns at once, and the stopping
            // happens on the background thread, which does not keep the process alive at exit.
            if (_AbortThread == null)
            {
                if (bMessage)
                {
                    SetStatusLabel("FrmBRIRORENMain.StatusLabel_Abort");
                }
                _AbortThread = new Thread(this.AbortThread);
                //バックグラウンドスレッドに設定します。
                _AbortThread.IsBackground = true;
                //中断処理スレッドの開始
                _AbortThread.Start();
            }
        }

        /// <summary>
        /// Stops only the order-command executor. It does not set Canceled and does not wait, so
        /// the executor may still be finishing when this returns.
        /// </summary>
        public void AbortSendOrderCommand()
        {
            if (_orderCommandExecuter.IsDoing)
            {
                _orderCommandExecuter.Abort();
            }

        }
        /// <summary>
        /// Like AbortSendOrderCommand, this stops only the command-list executor, without raising
        /// Canceled and without waiting for it to finish.
        /// </summary>
        public void AbortSendCommandList()
        {
            if (_commandListExecuter.IsDoing)
            {
                _commandListExecuter.Abort();
            }
        }

        // [bugs.2673] コマンドリスト送信中止メッセージの状態管理プロパティ追加
        public bool SendCommandListAbortInfo
        {
            // A plain read and write of _sendCommandListAbort with no validation or locking.
            get { return _sendCommandListAbort; }
            set { _sendCommandListAbort = value; }
        }

        /// <summary>
        /// 強制終了
        /// </summary>
        public void AbortForce()
        {
            //中止指示
            this.Canceled = true;

            //画像配信
            if (_imageDistExecutor.IsDoing)
            {
                // Unlike AbortThread, this runs on the caller's thread and uses the AbortForce
                // variants and Thread.Abort. It never clears Canceled, the busy flags or
                // _AbortThread, so any later reset has to come from other code.
                _imageDistExecutor.AbortForce();
            }

            //画像配信解除

            if (_imageClearExecutor.IsDoing)
            {
                _imageClearExecutor.AbortForce();
            }

            if (_orderCommandExecuter.IsDoing)
            {
                _orderCommandExecuter.AbortForce();
            }

            if (_orderCommandScheduleExecuter.IsDoing)
            {
                _orderCommandScheduleExecuter.AbortForce();
            }

            if (_commandListExecuter.IsDoing)
            {
                _commandListExecuter.AbortForce();
            }

            if (_signageProcessManager.IsDoingSendContents)
            {
                _signageProcessManager.AbortForceSendContents();
            }

            if (_signageProcessManager.IsDoingLoadDaySchedules)
            {
                _signageProcessManager.AbortForceLoadDaySchedules();
            }
            if (_signageProcessManager.IsDoingLoadWeekdaySchedules)
            {
                _signageProcessManager.AbortForceLoadWeekdaySchedules();
            }
            if (_signageProcessManager.IsDoingDownloadContents)
            {
                _signageProcessManager.AbortForceDownloadContents();
            }
            if (_signageProcessManager.IsDoingUploadSchedules)
            {
                _signageProcessManager.AbortForceUploadSchedules();
            }
            //スケジュール削除
            if (_deleteSignageScheduleThread != null)
            {
                // The delete-schedule and read-schedule threads are aborted here, while
                // AbortThread only joins them. The field is read again before Join.
                if (_deleteSignageScheduleThread.IsAlive)
                {
                    _deleteSignageScheduleThread.Abort();
                    if (_deleteSignageScheduleThread != null)
                    {
                        _deleteSignageScheduleThread.Join();
                    }
                }
            }
            //スケジュール参照
            if (_readSignageScheduleThread != null)
            {
                if (_readSignageScheduleThread.IsAlive)
                {
                    _readSignageScheduleThread.Abort();
                    if (_readSignageScheduleThread != null)
                    {
                        _readSignageScheduleThread.Join();
                    }
                }
            }

            //情報取得処理
            if (_UpdateInfoControlThread != null)
            {
                if (_UpdateInfoControlThread.IsAlive)
                {
                    //終了処理
                    _UpdateInfoControlThread.Abort();
                    // After Abort, the info-update threads are joined with WAIT_THREAD_TIMEOUT, as
                    // in AbortThread. The remaining threads are joined with no limit.
                    _UpdateInfoControlThread.Join(WAIT_THREAD_TIMEOUT);
                }
            }

            if (_UpdateInfoFlatPanelControlThread != null)
            {
                if (_UpdateInfoFlatPanelControlThread.IsAlive)
                {
                    //終了処理
                    _UpdateInfoFlatPanelControlThread.Abort();
                    _UpdateInfoFlatPanelControlThread.Join(WAIT_THREAD_TIMEOUT);
                }
            }

            //指定時刻コマンド送信処理
            if (_ExecuteScheduleThread != null)
            {
                if (_ExecuteScheduleThread.IsAlive)
                {
                    //終了処理
                    _ExecuteScheduleThread.Abort();
                    _ExecuteScheduleThread.Join();
                }
            }

            //明るさ平準化制御スレッド終了
            foreach (var item in _BrightnessControlThreadList.ToArray())
            {
                // Iterates over a ToArray snapshot, so entries added to or removed from the list
                // during the loop do not break the enumeration. Entries with no thread instance,
                // or whose thread has already ended, are skipped.
                if (item.ThreadInstance != null)
                {
                    if (item.ThreadInstance.IsAlive == true)
                    {
                        item.ThreadInstance.Abort();
                        item.ThreadInstance.Join();
                    }
                }
            }

            //自動メンテナンスデータ作成スレッド中止
            if (_AutoCreateMaintenanceDataFileThread != null)
            {
                if (_AutoCreateMaintenanceDataFileThread.IsAlive)
                {
                    //終了処理
                    _AutoCreateMaintenanceDataFileThread.Abort();
                    _AutoCreateMaintenanceDataFileThread.Join();
                }
            }

            // The camera and LAN preview threads, including their info threads, are stopped only
            // by this forced path. AbortThread does not touch them.
            if (_cameraImageInfoThread != null)
            {
                if (_cameraImageInfoThread.IsAlive)
                {
                    _cameraImageInfoThread.Abort();
                    _cameraImageInfoThread.Join();
                }
            }

            //カメラ画像
            if (_cameraImageThread != null)
            {
                if (_cameraImageThread.IsAlive)
                {
                    _cameraImageThread.Abort();
                    _cameraImageThread.Join();
                }
            }

            if (_lanPreviewImageInfoThread != null)
            {
                if (_lanPreviewImageInfoThread.IsAlive)
                {
                    _lanPreviewImageInfoThread.Abort();
                    _lanPreviewImageInfoThread.Join();
                }
            }

            //LANプレビュー
            if (_lanPreviewImageThread != null)
            {
                if (_lanPreviewImageThread.IsAlive)
                {
                    _lanPreviewImageThread.Abort();
                    _lanPreviewImageThread.Join();
                }
            }
        }

        /// <summary>
        /// スケジュールコマンド送信
        /// </summary>
        /// <param name="objParam">送信情報</param>
        private void SetScheduleCommandThread(object objParam)
        {
            // Runs on a slot thread for a single device. It sends up to three commands,
            // CommandInfos[0] to [2]; indexes 1 and 2 are read unconditionally, so the array needs
            // at least three entries. ret starts at -11, so a command that is never sent is logged
            // as failed. UpdateProgress is called once, after all three steps.
            int ret = -11;

            ClsScheduleThreadInfo info = (ClsScheduleThreadInfo)objParam;
            ScheduleInfo scheduleInfo = info.ScheduleInfo;
            ClsProjectorInfo projInfo = info.ProjInfo;

            //1回目の実行
            SyvaLin.EnuPJLinkCommand execCommand = ClsBRIRORENMisc.GetEnuPJLinkCommand(scheduleInfo.CommandInfos[0].CmdStr);
            // If the first command is UNKNOWN it is neither sent nor logged. The second and third
            // steps below still log an UNKNOWN command, as failed and unsupported.
            if (execCommand != EnuPJLinkCommand.UNKNOWN)
            {

                string strInputIndex = null;
                bool isSupport = false;
                //DIRECT BUTTON(5030, 5032, 5033, 5034)コマンド
                if (execCommand == EnuPJLinkCommand.DIRECT_BUTTONS)
                {
                    string str = convertToDirectButtonPJLinkDefinedParameter(projInfo.ModelName, scheduleInfo.CommandInfos[0].CmdStr);
                    // An empty or "0" parameter means the model has no matching virtual input. In
                    // that case nothing is sent and the log shows ret -11 with isSupport false.
                    if (!string.IsNullOrEmpty(str) && str != "0")
                    {
                        ret = _BRIRORENCommand.SetPJLinkCommand(projInfo, execCommand, null, str);
                        isSupport = true;
                    }
                    strInputIndex = ClsBRIRORENMisc.ToDirectButtonPJLinkIndexFromCmdStr(scheduleInfo.CommandInfos[0].CmdStr);
                }

                else if ((int)execCommand == (int)ExtendedPJLinkCommand.DIRECT_BUTTONL)
                {
                    SendCommandDirectButtonDigitalLinkBox(projInfo, scheduleInfo.CommandInfos[0].CmdStr, out ret, out strInputIndex, out isSupport);
                }
                else if (scheduleInfo.InputIndex != "0")
                {
                    //NWコマンドテーブルにコマンドが登録されていて、かつ、PJリンクコマンドが送れる機器なら
                    //NWコマンドを送信し、失敗した場合はPJLINKコマンド送信する
                    //NWコマンド対応機器に対応しない場合はPJLINKコマンドを送信する
                    EnuNTControlCommand ntControlCommand;
                    if (_BRIRORENCommand.TryConvertNTControlCommand(projInfo, execCommand, out ntControlCommand))
                    {
                        //ネットワークコマンド
                        ret = _BRIRORENCommand.SetNTControlCommand(projInfo, ntControlCommand);
                        // A non-zero result from the network command counts as failure and leads
                        // to a second attempt over PJLink. The log records only the result of the
                        // last attempt.
                        if(ret != 0)    
                        {
                            ret = _BRIRORENCommand.SetPJLinkCommand(projInfo, execCommand, scheduleInfo.InputIndex, null);
                        }

                    }
                    else
                    {
                          ret = _BRIRORENCommand.SetPJLinkCommand(projInfo, execCommand, scheduleInfo.InputIndex, null);
                    }

                    strInputIndex = scheduleInfo.InputIndex;
                    isSupport = true;
                }

                // The log entry is written from ret and isSupport as they stand after whichever
                // branch ran, whether or not anything was sent.
                this.AddPJLinkLog(projInfo.Name, ClsBRIRORENMisc.GetPJLinkCommandStr(execCommand, strInputIndex), (ret == 0 ? true : false), isSupport, string.Empty);

            }
            
            //2回目以降の実行
            if (scheduleInfo.CommandInfos[1].CmdStr != null)
            {
                //コマンドが電源ONの場合、電源ON待ち処理を行う
                if (execCommand == EnuPJLinkCommand.POWR_1)
                {
                    // The wait is decided by the command that ran just before. If CommandInfos[1]
                    // is null, execCommand still holds the first command when step three checks
                    // it, so a POWR_1 first command also delays step three.
                    System.Threading.Thread.Sleep(POWER_ON_WAIT);
                }

                //1回目のコマンドが入力切替の場合は処理中の場合があるため待ち
                inputSelectWait(execCommand);

                // ret is reset so a result from the previous step cannot be logged as this step's
                // result.
                ret = -11;

                execCommand = ClsBRIRORENMisc.GetEnuPJLinkCommand(scheduleInfo.CommandInfos[1].CmdStr);

                string strInputIndex = null;
                bool isSupport = false;

                //DIRECT BUTTON(5030, 5032, 5033, 5034)コマンド
                if (execCommand == EnuPJLinkCommand.DIRECT_BUTTONS)
                {
                    string str = convertToDirectButtonPJLinkDefinedParameter(projInfo.ModelName, scheduleInfo.CommandInfos[1].CmdStr);
                    if (!string.IsNullOrEmpty(str) && str != "0")
                    {
                        ret = _BRIRORENCommand.SetPJLinkCommand(projInfo, execCommand, null, str);
                        isSupport = true;
                    }
                    strInputIndex = ClsBRIRORENMisc.ToDirectButtonPJLinkIndexFromCmdStr(scheduleInfo.CommandInfos[1].CmdStr);
                }

                else if ((int)execCommand == (int)ExtendedPJLinkCommand.DIRECT_BUTTONL)
                {
                    SendCommandDirectButtonDigitalLinkBox(projInfo, scheduleInfo.CommandInfos[1].CmdStr, out ret, out strInputIndex, out isSupport);
                }
                else if (execCommand != EnuPJLinkCommand.UNKNOWN && scheduleInfo.InputIndex != "0")
                {
                    // コマンドテーブルにコマンドが登録されていて、かつ、PJリンクコマンドが送れる機器ならネットワークコマンドを送信し
                    // 失敗した場合はPJLINKコマンド送信する
                    //ネットワークコマンド対応機器に対応しない場合はPJLINKコマンドを送信する
                    EnuNTControlCommand ntControlCommand;
                    if (_BRIRORENCommand.TryConvertNTControlCommand(projInfo, execCommand, out ntControlCommand))
                    {
                        //ネットワークコマンド
                        ret = _BRIRORENCommand.SetNTControlCommand(projInfo, ntControlCommand);
                        if (ret != 0)
                        {
                            ret = _BRIRORENCommand.SetPJLinkCommand(projInfo, execCommand, scheduleInfo.InputIndex, null);
                        }

                    }
                    else
                    {
                        ret = _BRIRORENCommand.SetPJLinkCommand(projInfo, execCommand, scheduleInfo.InputIndex, null);
                    }


                    strInputIndex = scheduleInfo.InputIndex;
                    isSupport = true;

                }
                this.AddPJLinkLog(projInfo.Name, ClsBRIRORENMisc.GetPJLinkCommandStr(execCommand, strInputIndex), (ret == 0 ? true : false), isSupport, string.Empty);
            }

            // Runs on its own whether or not the second step ran. It reuses whatever execCommand
            // holds at this point to decide the power-on wait and the input wait.
            if (scheduleInfo.CommandInfos[2].CmdStr != null)
            {
                //2回目のコマンドが電源ONの場合、電源ON待ち処理を行う
                if (execCommand == EnuPJLinkCommand.POWR_1)
                {
                    System.Threading.Thread.Sleep(POWER_ON_WAIT);
                }

                //2回目のコマンドが入力切替の場合は処理中の場合があるため待ち
                inputSelectWait(execCommand);

                // Same dispatch as the second step: direct-button PJLink, DigitalLink box, then
                // network command with PJLink fallback when InputIndex is not "0".
                ret = -11;

                execCommand = ClsBRIRORENMisc.GetEnuPJLinkCommand(scheduleInfo.CommandInfos[2].CmdStr);

                string strInputIndex = null;
                bool isSupport = false;

                //DIRECT BUTTON(5030, 5032, 5033, 5034)コマンド
                if (execCommand == EnuPJLinkCommand.DIRECT_BUTTONS)
                {
                    string str = convertToDirectButtonPJLinkDefinedParameter(projInfo.ModelName, scheduleInfo.CommandInfos[2].CmdStr);
                    if (!string.IsNullOrEmpty(str) && str != "0")
                    {
                        ret = _BRIRORENCommand.SetPJLinkCommand(projInfo, execCommand, null, str);
                        isSupport = true;
                    }

                    strInputIndex = ClsBRIRORENMisc.ToDirectButtonPJLinkIndexFromCmdStr(scheduleInfo.CommandInfos[2].CmdStr);
                }

                else if ((int)execCommand == (int)ExtendedPJLinkCommand.DIRECT_BUTTONL)
                {
                    SendCommandDirectButtonDigitalLinkBox(projInfo, scheduleInfo.CommandInfos[2].CmdStr, out ret, out strInputIndex, out isSupport);
                }
                else if (execCommand != EnuPJLinkCommand.UNKNOWN && scheduleInfo.InputIndex != "0")
                {
                    // コマンドテーブルにコマンドが登録されていて、かつ、PJリンクコマンドが送れる機器ならネットワークコマンドを送信し
                    // 失敗した場合はPJLINKコマンド送信する
                    // ネットワークコマンド対応機器に対応しない場合はPJLINKコマンドを送信する
                    EnuNTControlCommand ntControlCommand;
                    if (_BRIRORENCommand.TryConvertNTControlCommand(projInfo, execCommand, out ntControlCommand))
                    {
                        //ネットワークコマンド
                        ret = _BRIRORENCommand.SetNTControlCommand(projInfo, ntControlCommand);
                        if (ret != 0)
                        {
                            ret = _BRIRORENCommand.SetPJLinkCommand(projInfo, execCommand, scheduleInfo.InputIndex, null);
                        }

                    }
                    else
                    {
                        ret = _BRIRORENCommand.SetPJLinkCommand(projInfo, execCommand, scheduleInfo.InputIndex, null);
                    }


                    strInputIndex = scheduleInfo.InputIndex;
                    isSupport = true;
                }
                this.AddPJLinkLog(projInfo.Name, ClsBRIRORENMisc.GetPJLinkCommandStr(execCommand, strInputIndex), (ret == 0 ? true : false), isSupport, string.Empty);
            }

            this.UpdateProgress();
        }

        /// <summary>
        /// isSupport follows only the model's DigitalLink setting, so it is true even when
        /// MODEL_DIFFERENT stops the send. In that case ret stays -11 and a failure is logged.
        /// inputIndex is always filled for the log.
        /// </summary>
        private void SendCommandDirectButtonDigitalLinkBox(ClsProjectorInfo projInfo, string commandStr, out int ret, out string inputIndex, out bool isSupport)//DirectButtonデジタルリンクボックス対応
        {
            ret = -11;
            isSupport = false;

            var modelInfo = ClsBRIRORENDataControl.GetInstance().ModelInfo.GetModelInfo(projInfo.ModelName);

            if (modelInfo != null && modelInfo.DigitalLink != 0)
            {
                isSupport = true;
            }

            // Nothing is sent when the model is unknown, has DigitalLink equal to 0, or the device
            // status is MODEL_DIFFERENT.
            if (modelInfo != null && modelInfo.DigitalLink != 0 && EnuInfoStatus.MODEL_DIFFERENT != projInfo.InfoStatus)
            {
                string str = ClsBRIRORENMisc.ConvertToDirectButtonDigitalLinkBoxDefinedParameter(commandStr);

                if (modelInfo.CategoryStatus != EnuCategoryStatus.FlatPanel)
                {
                    // For models other than flat panels, success is a boolean, so ret becomes 0 on
                    // success and otherwise stays at -11.
                    if (_BRIRORENCommand.SetDigitalLinkBoxInput(projInfo, modelInfo, str))
                    {
                        ret = 0;
                    }

                }
                else
                {
                    string ntStr = "IIS:DL1:" + str;
                    // Flat panels get a raw network command made of "00", the DL1 prefix and the
                    // parameter, ending in a carriage return. For example, parameter p gives
                    // "00IIS:DL1:p\r". The sender's own return code becomes ret.
                    string commandStrNT = string.Format("00{0}\r", ntStr);
                    ret = _BRIRORENCommand.SendNTControlOrderCommand(projInfo, commandStrNT, false, 0);
                }
            }

            inputIndex = ClsBRIRORENMisc.ToDirectButtonDigitalLinkBoxIndexFromCmdStr(commandStr);
        }

        /// <summary>
        /// Maps the number taken from the command string to a 1-based position in the model's
        /// ChParamVirtualInputList. For example, "3" with a five-entry list returns entry [2],
        /// while "6" returns empty. An empty number or an unknown model also returns empty, and the
        /// caller then sends nothing.
        /// </summary>
        private string convertToDirectButtonPJLinkDefinedParameter(string modelName, string commandStr)
        {
            string input = ClsBRIRORENMisc.ToVirtualNumberFromCmdStr(commandStr, 50);

            if (string.IsNullOrEmpty(input))
            {
                return string.Empty;
            }

            var modelInfo = ClsBRIRORENDataControl.GetInstance().ModelInfo.GetModelInfo(modelName);
            if (modelInfo == null)
            {
                return string.Empty;
            }

            string param = string.Empty;

            //送信コマンドの終端情報番号が機器プロファイルシートで定義されている終端名一覧に対応しているかチェックする
            if (int.Parse(input) <= modelInfo.ChParamVirtualInputList.Count)
            {
                param = modelInfo.ChParamVirtualInputList[int.Parse(input) - 1];
            }

            return param;
        }

        /// <summary>
        /// 入力切替が完了していない可能性があるため切替まで待つ処理
        /// </summary>
        private static void inputSelectWait(EnuPJLinkCommand pjlinkCommand)
        {
            // A fixed 5-second sleep after the five INPT commands and after DIRECT_BUTTONS.
            // DIRECT_BUTTONL and every other command return at once.
            if (pjlinkCommand == EnuPJLinkCommand.INPT_1
                || pjlinkCommand == EnuPJLinkCommand.INPT_2
                || pjlinkCommand == EnuPJLinkCommand.INPT_3
                || pjlinkCommand == EnuPJLinkCommand.INPT_4
                || pjlinkCommand == EnuPJLinkCommand.INPT_5
                || pjlinkCommand == EnuPJLinkCommand.DIRECT_BUTTONS)
            {
                System.Threading.Thread.Sleep(5000);
            }
        }

        /// <summary>
        /// スケジュール情報送信制御
        /// </summary>
        /// <param name="clsScheduleInfo">スケジュール情報</param>
        private void SetScheduleCommandControl(ScheduleInfo clsScheduleInfo)
        {
            //プログレスバー表示制御
            SetStatusProgressEnable(true, this._ScheduleProjList.Count);

            //スケジュールコマンドスレッドリストのクリア
            _ScheduleThreadList.Clear();

            // Works as a pool of slots. Each ClsScheduleThreadInfo in _ScheduleThreadList holds at
            // most one running thread. Each device waits for a free slot, and a slot counts as
            // free if it has never been used or its thread has ended.
            int inx;
            int inx2;
            int index;

            //コマンドスレッド数の取得
            int threadCount;
            try
            {
                // A setting that is missing or not a number, or a value outside 1 to 128, falls
                // back to a single thread, so the devices are processed one at a time.
                threadCount = int.Parse(ClsAppConfig.ProjectorControlThreadCount);

                //範囲外の値だった場合は１に設定
                if (threadCount <= 0 || threadCount > 128)
                {
                    threadCount = 1;
                }
            }
            catch
            {
                threadCount = 1;
            }

            //必要コマンドスレッドを作成
            int realCommandThreadCount;
            // Uses no more slots than there are devices. For example, 3 devices with a setting of
            // 8 create 3 slots. With no devices, no slots are created and both loops are skipped.
            realCommandThreadCount = this._ScheduleProjList.Count < threadCount ? this._ScheduleProjList.Count : threadCount;
            //一時保管用コマンドスレッド生成
            for (inx = 0; inx < realCommandThreadCount; inx++)
            {
                ClsScheduleThreadInfo instance = new ClsScheduleThreadInfo();
                this._ScheduleThreadList.Add(instance);
            }

            //空きコマンドスレッドを取得
            for (inx = 0; inx < this._ScheduleProjList.Count; inx++)
            {
                // index -1 means no free slot yet. The loop polls every LOOP_WAIT, and only
                // Canceled can end it without a slot.
                index = -1;
                while (true)
                {
                    //中止指示で抜ける
                    if (this.Canceled == true)
                    {
                        break;
                    }

                    for (inx2 = 0; inx2 < realCommandThreadCount; inx2++)
                    {
                        //スレッド未作成の場合
                        if (this._ScheduleThreadList[inx2].ScheduleThread == null)
                        {
                            index = inx2;
                            break;
                        }
                        
                        //終了している場合
                        if (this._ScheduleThreadList[inx2].ScheduleThread.IsAlive != true)
                        {
                            //既存のスレッドを回収しておく
                            this._ScheduleThreadList[inx2].ScheduleThread = null;
                            index = inx2;
                            break;
                        }
                    }

                    if (index != -1)
                    {
                        //空いているスレッドがあった場合
                        break;
                    }
                    // Every slot is still busy, so the loop sleeps before scanning again.
                    System.Threading.Thread.Sleep(LOOP_WAIT);
                }

                //中止指示で抜ける
                if (this.Canceled == true)
                {
                    // Cancelling stops dispatch, so the remaining devices get no thread. The
                    // threads already started are still joined below before the progress bar is
                    // hidden.
                    break;
                }

                //スレッド数分ループし、一つのスレッドが終了するまで抜けない
                //ex)送信数：20、スレッド数：4だった場合
                //1)最初のスレッド生成では送信機器１～4に対してコマンドを送信するスレッド4つを生成
                //2)スレッドの終了チェック、終わっているスレッドがあれば次の送信機器(5～)に対して
                //　コマンドを送信するスレッドを生成
                _ScheduleThreadList[index].ScheduleInfo = clsScheduleInfo;
                // A slot's info object is rewritten only once its previous thread has ended, so a
                // running thread never sees its device swapped. The object itself is passed to
                // Start, which is how SetScheduleCommandThread receives it.
                _ScheduleThreadList[index].ProjInfo = _ScheduleProjList[inx];
                _ScheduleThreadList[index].ScheduleThread = new System.Threading.Thread(this.SetScheduleCommandThread);
                _ScheduleThreadList[index].ScheduleThread.IsBackground = true;
                //送信機器の待ち受数分スレッド開始
                _ScheduleThreadList[index].ScheduleThread.Start(_ScheduleThreadList[index]);
            }

            //最後のスレッドが終了待ち
            for (inx = 0; inx < realCommandThreadCount; inx++)
            {
                // Joins each slot with no timeout and clears its handle, so the method returns
                // only after every device thread has finished.
                if (this._ScheduleThreadList[inx].ScheduleThread != null)
                {
                    this._ScheduleThreadList[inx].ScheduleThread.Join();
                    this._ScheduleThreadList[inx].ScheduleThread = null;
                }
            }

            //プログレスバー表示制御
            SetStatusProgressEnable(false,0);
        }

        /// <summary>
        /// 指定時刻コマンド送信スレッド
        /// </summary>
        private void ExecuteScheduleThread()
        {
            // The lock signal is reset at the start and set again in finally, so waiters on
            // _maintenanceProcessLock are released however the run ends. An exception still runs
            // ProcessEnded and ScheduleCompleted, even if it was thrown before the start events
            // fired.
            try
            {
                //同時実行制御フラグを占有状態にする。
                this._maintenanceProcessLock.Reset();

                //スケジュール送信中を表示
                SetStatusLabel("FrmBRIRORENMain.StatusLabel_Schedule");

                //スケジュール開始を通知
                ScheduleStarted(this, EventArgs.Empty);
                ProcessStarted(this, EventArgs.Empty);

                _isScheduleExecute = true;

                // Cleared before the run so that only errors from this run decide which final
                // status label is shown.
                _flatContentErrExist = false;

                executeScheduleThreadCore();

            }
            finally
            {
                // Cleared before the end events fire, so their handlers already see the schedule
                // as no longer running.
                _isScheduleExecute = false;

                if (!this._flatContentErrExist)
                {
                    SetStatusLabel("FrmBRIRORENMain.StatusLabel_Ready");
                }
                else
                {
                    SetStatusLabel("StatusLabel_FailedSendFlatContents");
                }

                ProcessEnded(this, EventArgs.Empty);
                ScheduleCompleted(this, EventArgs.Empty);
                // 同時実行制御フラグを開放する
                this._maintenanceProcessLock.Set();
            }
        }

        /// <summary>
        /// Compares each device's Index with the given string using ordinal string equality. An
        /// empty list gives false.
        /// </summary>
        private bool existsProjByIndex(List<ClsProjectorInfo> pjList, string index)
        {
            return pjList.Exists((ClsProjectorInfo pjInfo) => pjInfo.Index == index);
        }

        #endregion
    }
}

#endregion
