/*
 * Base for periodic workers. Start creates a System.Timers.Timer that calls the subclass's Execute
 * every interval milliseconds, and Stop or Dispose disables and releases it. Exceptions from
 * Execute are swallowed inside the Elapsed handler, so they never escape it.
 */
using System;
using System.Timers;

namespace RmLMMonitor
{
    public abstract class TimerWorkerBase : IDisposable
    {
        private const int DEFAULT_INTERVAL = 1000;

        protected int _interval = DEFAULT_INTERVAL;

        private Timer _timer;

        public TimerWorkerBase(int interval)
        {
            // A zero or negative interval falls back to 1000 ms; for example, 0 becomes 1000 and
            // 500 stays 500.
            _interval = (0 < interval) ? interval : DEFAULT_INTERVAL;
        }

        ~TimerWorkerBase()
        {
            Dispose();
        }

        public void Dispose()
        {
            StopTimer();
        }

        public void Start()
        {
            StartTimer();
        }

        public void Stop()
        {
            StopTimer();
        }

        protected void StartTimer()
        {
            _timer = new Timer();
            _timer.Elapsed += _timer_Elapsed;
            _timer.Interval = _interval;
            _timer.Enabled = true;
        }

        protected void StopTimer()
        {
            if (null != _timer)
            {
                _timer.Enabled = false;
                _timer.Close();
                _timer.Dispose();
            }
            // Clearing the field lets StopTimer run again safely and lets Start create a fresh
            // timer.
            _timer = null;
        }

        protected virtual void _timer_Elapsed(object source, ElapsedEventArgs e)
        {
            try
            {
                Execute();
            }
            catch
            {
            }
        }

        protected abstract void Execute();
    }
}
