/*
 * A base class for periodic workers. A subclass supplies an interval and implements Execute. Start
 * creates a System.Timers.Timer that calls Execute on each tick, and Stop or Dispose tears the
 * timer down. Exceptions from Execute are swallowed, so a failing tick does not stop later ticks.
 */
using System;
using System.Timers;

namespace IXRITECScheduler{
    /// <summary>
    /// A worker base that executes periodically using a timer.For details, see Execute.
    /// </summary>
    public abstract class TimerWorkerBase : IDisposable
    {
        //Constant
        const int DEFAULT_INTERVAL = 1000;
        Timer _timer;
        protected int _interval = DEFAULT_INTERVAL;
        //Process executed periodically
        protected abstract void Execute();

        public TimerWorkerBase(int interval)
        {
            // Zero or a negative value falls back to the default. For example, 0 gives 1000 ms and
            // 500 stays 500 ms.
            _interval = 0 < interval ? interval : DEFAULT_INTERVAL;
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

        /// <summary>
        /// Elapsed runs on pool threads, so ticks can overlap when Execute takes longer than the
        /// interval.
        /// </summary>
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
            // The field is cleared even when no timer existed, so calling Stop or Dispose again
            // has no effect.
            _timer = null;
        }

        protected virtual void _timer_Elapsed(Object source, ElapsedEventArgs e)
        {
            try
            {
                Execute();
            }
            catch { }
        }

    }
}
