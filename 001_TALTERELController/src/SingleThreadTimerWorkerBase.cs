namespace TALTEREL.Controller
{
    /// <summary>
    /// Provides timer worker functionality, ensuring that only one timer operation is processed at any given time.
    /// </summary>
    /// <remarks>If the timer elapses while a previous operation is still in progress, the new event is ignored,
    /// preventing multiple simultaneous operations. Exceptions thrown by the operation are swallowed.</remarks>
    internal abstract class SingleThreadTimerWorkerBase : TimerWorkerBase
    {
        protected bool _isBusy = false;
        private object syncObj = new object();

        public SingleThreadTimerWorkerBase(int interval) : base(interval)
        {
        }

        /// <summary>
        /// Runs on a thread-pool thread per tick, so ticks can arrive concurrently; a tick finding
        /// _isBusy set returns at once and is skipped, never queued.
        /// </summary>
        protected override void _timer_Elapsed(object source, System.Timers.ElapsedEventArgs e)
        {
            lock (syncObj)
            {
                if (_isBusy)
                    return;

                _isBusy = true;
            }

            try
            {
                base._timer_Elapsed(source, e);
            }
            catch
            {

            }
            finally
            {
                // Cleared under the same lock so the next tick sees the reset; without this
                // finally, one exception would leave every later tick skipped.
                lock (syncObj)
                    _isBusy = false;
            }
        }
    }
}
