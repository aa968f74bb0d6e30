/*
 * Calls a subclass's Execute on a System.Timers.Timer at a fixed interval and drops any exception
 * it throws. Stop and Dispose both run the StopElapsed hook before disabling and disposing the
 * timer.
 */
using System;
using System.Timers;

namespace TALTEREL.Controller
{
    abstract class TimerWorkerBase : IDisposable
    {
        const int DEFAULT_INTERVAL = 1000;
        protected int _interval = DEFAULT_INTERVAL;

        private Timer _timer;

        public TimerWorkerBase(int interval)
        {
            // Zero or negative values fall back to 1000 ms, so 0 gives 1000 and 250 stays 250.
            _interval = 0 < interval ? interval : DEFAULT_INTERVAL;
        }

        ~TimerWorkerBase()
        {
            Dispose();
        }

        public void Dispose()
        {
            StopElapsed();
            StopTimer();
        }

        public void Start()
        {
            StartTimer();
        }

        public void Stop()
        {
            StopElapsed();
            StopTimer();
        }

        protected void StartTimer()
        {
            _timer = new Timer();
            _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
            _timer.Interval = _interval;
            _timer.Enabled = true;
        }

        protected void StopTimer()
        {
            if (_timer != null)
            {
                _timer.Enabled = false;
                _timer.Close();
                _timer.Dispose();
            }
            // Nulling the field lets StopTimer run again harmlessly, as it does when Dispose
            // follows Stop.
            _timer = null;
        }

        protected virtual void _timer_Elapsed(object source, ElapsedEventArgs e)
        {
            try
            {
                Execute();
            }
            catch { }
        }

        protected abstract void Execute();
        /// <summary>
        /// Runs before the timer is torn down; by default it does nothing.
        /// </summary>
        protected virtual void StopElapsed() { }

    }
}
