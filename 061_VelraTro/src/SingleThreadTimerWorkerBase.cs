/*
 * Lets only one run of the base timer handler happen at a time. A tick that arrives while a run is
 * still busy is dropped, not queued. Any exception from the run is swallowed.
 */
namespace VelraTro
{
    /// <summary>
    /// 前回実行が完了していない場合にスキップ可能なワーカー
    /// 使用例）一定時間ごとに制御終了処理を行い、遅延する場合は次の処理をスキップ可能
    /// 
    /// シングルスレッドで強制動作する
    /// 
    /// 継承クラスは、Execute() を実装すること
    /// </summary>
    public abstract class SingleThreadTimerWorkerBase:TimerWorkerBase
    {
        private  object syncObj = new object();
        protected bool  _isBusy = false;

        public SingleThreadTimerWorkerBase(int interval) : base(interval)
        {
        }

        /// <summary>
        /// オーバーライドメソッド
        /// 
        /// 二重起動している場合は処理をスキップする
        /// シングルスレッドで強制動作させる
        /// </summary>
        protected override void _timer_Elapsed(object source, System.Timers.ElapsedEventArgs e)
        {
            lock (syncObj)
            {
                // Testing and setting the flag under one lock keeps two overlapping ticks from
                // both getting through.
                if (_isBusy)
                {
                    return;
                }
                _isBusy = true;
            }

            // The finally clears the busy flag even when the run throws. Without it, one exception
            // would block every later tick.
            try
            {
                //デリゲート実行
                base._timer_Elapsed(source, e);
            }
            catch 
            {
                //デリゲート内で例外が発生しても、それ以上例外発生させない
                return;
            }
            finally 
            {
                //busyフラグをリセットする
                lock (syncObj)
                {
                    _isBusy = false;
                }

            }


            return;
            
        }
    }
}
