/*
 * Sends a command to each projector on its own thread and blocks the caller until the run ends.
 * Execute pairs every projector info with the shared setting and queues the list in a
 * MultiThreadingProcess capped at 128 threads. It then waits on an AutoResetEvent that the pool's
 * Finished event sets. Each worker runs an OrderCommandSender, forwards its StartOnce and DoneOnce
 * events, and then raises ProgressChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BRIROREN.Data;
using BRIROREN.Proc.OrderCommand;

//
//	LightID 受け取りコマンド実行クラス
//

namespace BRIROREN.Proc
{
    /// <summary>
    /// LightID 受け取りコマンド実行クラス
    /// </summary>
    public class LightIDCommandExecuteProcess
    {
        /// <summary>
        /// 最大同時起動スレッド数
        /// </summary>
        private const int THREAD_MAX = 128;

        /// <summary>
        /// スレッドを失った場合の処理
        /// </summary>
        private const int FAILSAFE_THREAD_TIMEOUT = 3 * 60 * 1000; // 3

        /// <summary>
        /// PCT情報へのアクセスインスタンスを示すメンバ
        /// </summary>
        private ClsBRIRORENDataControl _brirorenDataControl;

        /// <summary>
        /// 実行中フラグ
        /// </summary>
        public bool IsDoing { get { return _multiThreading.IsDoing; } }

        #region イベント定義

        /// <summary>
        /// Raised on worker threads, by up to 128 senders at once; the empty lambdas let them be
        /// raised with no subscriber.
        /// </summary>
        public event EventHandler<OrderCommandSender.OnceEventArgs> StartOnce = (o, e) => { };
        public event EventHandler<OrderCommandSender.OnceEventArgs> DoneOnce = (o, e) => { };

        /// <summary>
        /// 進捗変化イベント
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged = (o, e) => { };
        #endregion

        #region メンバ変数

        /// <summary>
        /// マルチスレッド管理インスタンス格納メンバ
        /// </summary>
        private MultiThreadingProcess _multiThreading = new MultiThreadingProcess();

        /// <summary>
        /// 全スレッド終了を受け止めるためのインスタンス格納メンバ
        /// </summary>
        private AutoResetEvent _waitFinish = new AutoResetEvent(false);

        #endregion

        #region コンストラクタ

        public LightIDCommandExecuteProcess()
        {
            _brirorenDataControl = ClsBRIRORENDataControl.GetInstance();

            // マルチスレッド管理インスタンスへのパラメータ設定
            _multiThreading.ThreadMax = THREAD_MAX;
            _multiThreading.ThreadStarted += new ParameterizedThreadStart(_multiThreading_ThreadStarted);
            // The pool and its handlers belong to the instance, so run one Execute at a time: a
            // second Start would clear the lists of a run in progress.
            _multiThreading.Finished += new EventHandler(_multiThreading_Finished);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// プロジェクター受け取りコマンドの実行
        /// </summary>
        public bool Execute(OrderCommandExecuteData executeData)
        {
            bool isSuccess = false;
            // Any exception, such as a null ProjInfos making the foreach throw, is swallowed and
            // reported as false.
            try
            {
                isSuccess = sendLightIDCommand(executeData);
            }
            catch (Exception e)
            {

            }
            return isSuccess;

        }

        /// <summary>
        /// プロジェクター受け取りコマンドの実行
        /// </summary>
        private bool sendLightIDCommand(OrderCommandExecuteData executeData)
        {
            List<OrderCommandSenderData> sendList = new List<OrderCommandSenderData>();
            // Reset first so a signal left by an earlier run cannot end this wait at once.
            _waitFinish.Reset();

            // Never changed: true means the run ended, not that each projector took its command.
            bool isSuccess = true;
            
            #region 送信データ作成

            foreach (var info in executeData.ProjInfos)
            {
                OrderCommandSenderData commandData = new OrderCommandSenderData(info,executeData.Setting);
                sendList.Add(commandData);
            }

            #endregion

            #region マルチスレッド実行
            
            // With no projectors nothing is queued, no event fires and true is returned at once.
            if (0 < sendList.Count)
            {
                // The loop after this wakes every three minutes. It stops when Finished sets the
                // event, or when a wake finds no thread running.
                _multiThreading.Start(new List<object>(sendList));

                // スレッドが最後まで通さずに完了すると終了イベントが通知されないので作った。
                // なおこの関数を非同期で呼びたい人は勝手に作る事
                do
                {
                } while (!_waitFinish.WaitOne(FAILSAFE_THREAD_TIMEOUT) && _multiThreading.IsDoing);
            }

            #endregion

            return isSuccess;
        }

        /// <summary>
        /// プロジェクター制御要求処理のアボート
        /// </summary>
        /// <remarks>スレッドを残置せず、実行処理が完了するまで待機してアボートする</remarks>
        public void Abort()
        {
            // Only sets the abort flag: running sends finish, ready items stay unstarted, and
            // Finished fires when the last running thread ends.
            _multiThreading.Abort();
        }

        /// <summary>
        /// プロジェクター制御要求処理の強制アボート
        /// </summary>
        /// <remarks>スレッドを残置しないよう、稼動中の処理があれば強制終了してアボートする</remarks>
        public void AbortForce()
        {
            _multiThreading.AbortForce();
        }

        #region EventHandlers

        private void _multiThreading_ThreadStarted(object obj)
        {
            OrderCommandSenderData data = obj as OrderCommandSenderData;
            if (data == null)
            {
                return;
            }
            OrderCommandSender sender = new OrderCommandSender(data);
            try
            {
                sender.StartOnce += sender_StartOnce;
                sender.DoneOnce += sender_DoneOnce;
                sender.Execute();
            }
            finally
            {
                sender.StartOnce -= sender_StartOnce;
                sender.DoneOnce -= sender_DoneOnce;
                // Raised before the pool moves this item to its done list, so the count excludes
                // it: of three items, the first to finish reports 0 of 3.
                ProgressChanged(this, new ProgressChangedEventArgs(_multiThreading.DoneCount, _multiThreading.AllDataList.Count));
            }
        }

        private void _multiThreading_Finished(object sender, EventArgs e)
        {
            _waitFinish.Set();
        }


        private void sender_StartOnce(object sender, OrderCommandSender.OnceEventArgs e)
        {
            StartOnce(sender, e);
        }

        private void sender_DoneOnce(object sender, OrderCommandSender.OnceEventArgs e)
        {
            DoneOnce(sender, e);
        }

        #endregion

        #endregion

    }
}
