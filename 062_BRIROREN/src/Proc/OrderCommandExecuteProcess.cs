/*
 * Runs a projector control request against every projector in an execute data object, one thread
 * per projector, and returns only after the batch ends. sendOrderCommand turns each projector info
 * into sender data and starts them through a MultiThreadingProcess limited to 128 concurrent
 * threads. It then loops on a three-minute wait of an AutoResetEvent that is set from the pool's
 * Finished event. Worker threads drive OrderCommandSender, relay its per-item events and report
 * progress, while Abort and AbortForce act on the same pool from another thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BRIROREN.Data;
using BRIROREN.Proc.OrderCommand;

//
//	プロジェクター制御要求を管理するクラス
//

namespace BRIROREN.Proc
{
    /// <summary>
    /// プロジェクター制御要求処理クラス
    /// </summary>
    public class OrderCommandExecuteProcess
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

        public event EventHandler<OrderCommandSender.OnceEventArgs> StartOnce = (o, e) => { };
        /// <summary>
        /// Relayed from each sender, so subscribers are called from worker threads and must handle
        /// concurrent calls.
        /// </summary>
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

        /// <summary>
        /// プロジェクター制御要求処理クラスのコンストラクタ
        /// </summary>
        public OrderCommandExecuteProcess()
        {
            _brirorenDataControl = ClsBRIRORENDataControl.GetInstance();

            // マルチスレッド管理インスタンスへのパラメータ設定
            _multiThreading.ThreadMax = THREAD_MAX;
            _multiThreading.ThreadStarted += new ParameterizedThreadStart(_multiThreading_ThreadStarted);
            // Subscribed once here; since _multiThreading is per instance, overlapping Execute
            // calls on one instance would share and clear the same queue lists.
            _multiThreading.Finished += new EventHandler(_multiThreading_Finished);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// プロジェクター制御要求リクエストの実行
        /// </summary>
        public bool Execute(OrderCommandExecuteData executeData)
        {
            bool isSuccess = false;
            try
            {
                isSuccess = sendOrderCommand(executeData);
            }
            catch (Exception e)
            {

            }
            // False only when an exception escaped sendOrderCommand; otherwise true.
            return isSuccess;

        }

        /// <summary>
        /// プロジェクター制御要求リクエストの実行
        /// </summary>
        private bool sendOrderCommand(OrderCommandExecuteData executeData)
        {
            List<OrderCommandSenderData> sendList = new List<OrderCommandSenderData>();
            // Cleared so a Set left over from a previous run does not release this wait before the
            // new items finish.
            _waitFinish.Reset();

            bool isSuccess = true;
            
            #region 送信データ作成

            foreach (var info in executeData.ProjInfos)
            {
                // Each item gets the same Setting paired with its own projector info.
                OrderCommandSenderData commandData = new OrderCommandSenderData(info,executeData.Setting);
                sendList.Add(commandData);
            }

            #endregion

            #region マルチスレッド実行
            
            if (0 < sendList.Count)
            {
                // A copy typed as List<object>. The pool queues it in one locked pass, so Finished
                // cannot fire before the final item is in.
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
            _multiThreading.Abort();
        }

        /// <summary>
        /// プロジェクター制御要求処理の強制アボート
        /// </summary>
        /// <remarks>スレッドを残置しないよう、稼動中の処理があれば強制終了してアボートする</remarks>
        public void AbortForce()
        {
            // Calls Thread.Abort and then Join on each running worker, so this returns only after
            // those threads have stopped.
            _multiThreading.AbortForce();
        }

        #region EventHandlers

        private void _multiThreading_ThreadStarted(object obj)
        {
            OrderCommandSenderData data = obj as OrderCommandSenderData;
            // Data of another type is skipped without running a sender or raising ProgressChanged.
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
                // Detached in finally so that, even if Execute throws, no handlers from this
                // instance stay on the sender.
                sender.StartOnce -= sender_StartOnce;
                sender.DoneOnce -= sender_DoneOnce;
                // Read before the pool files the current item as done, so DoneCount lags by this
                // item. For example, with two items both in flight, the first to end reports 0 of
                // 2.
                ProgressChanged(this, new ProgressChangedEventArgs(_multiThreading.DoneCount, _multiThreading.AllDataList.Count));
            }
        }

        /// <summary>
        /// Fires once every queued item is done; the wait loop also checks IsDoing.
        /// </summary>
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
