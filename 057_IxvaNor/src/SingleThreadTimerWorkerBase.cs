/*
 * Keeps timer ticks from overlapping. A tick that arrives while the previous one is still running
 * is dropped, not queued.
 */
namespace IxvaNor
{
    public abstract class SingleThreadTimerWorkerBase : TimerWorkerBase
    {
        protected bool _isBusy;
        private object syncObj = new object();

        public SingleThreadTimerWorkerBase(int interval)
            : base(interval)
        {
        }

        protected override void _timer_Elapsed(object source, System.Timers.ElapsedEventArgs e)
        {
            lock (syncObj)
            {
                if (_isBusy)
                {
                    return;
                }

                _isBusy = true;
            }

            try
            {
                // Exceptions are swallowed, and the finally block clears the flag, so one failure
                // never blocks later ticks.
                base._timer_Elapsed(source, e);
            }
            catch
            {
            }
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
