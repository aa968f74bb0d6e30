/*
 * Lets a timer-driven worker run one tick at a time. A tick that fires while the previous one is
 * still running is dropped rather than queued. The busy flag is cleared in finally, so an
 * exception cannot leave the worker permanently marked busy.
 */
using System.Timers;

namespace TALTEREL.DatabaseService
{
    public abstract class SingleThreadTimerWorkerBase : TimerWorkerBase
    {
        protected bool _isBusy = false;

        // Timer_Elapsedの再入防止用の排他オブジェクト
        private object syncObj = new object();

        public SingleThreadTimerWorkerBase(int interval) : base(interval)
        {
        }

        protected override void _timer_Elapsed(object source, ElapsedEventArgs e)
        {
            lock (syncObj)
            {
                if (_isBusy) return;
                _isBusy = true;
            }

            try
            {
                base._timer_Elapsed(source, e);
            }
            catch { }
            finally
            {
                lock (syncObj)
                {
                    _isBusy = false;
                }
            }
        }
    }
}
