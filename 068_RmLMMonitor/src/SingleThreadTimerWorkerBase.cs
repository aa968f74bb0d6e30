/*
 * Keeps timer ticks from overlapping: a tick that fires while the previous tick's work is still
 * running is dropped, not queued.
 */
using System;
using System.Timers;

namespace RmLMMonitor
{
    public abstract class SingleThreadTimerWorkerBase : TimerWorkerBase
    {
		#region Member variables
		protected bool _isBusy;
		private object syncObj = new object();
		#endregion

		public SingleThreadTimerWorkerBase(int interval)
			: base(interval)
		{
		}

		#region Private methods
		#region Overrided-methods  by TimerWorkerBase
		protected override void _timer_Elapsed(object source, ElapsedEventArgs e)
		{
			// Checking and setting the flag under one lock means only one of two concurrent ticks
			// can claim the run.
			lock (this.syncObj) {
				if (this._isBusy) {
					return;
				}
				this._isBusy = true;
			}

			try {
				base._timer_Elapsed(source, e);
			} catch(Exception) {
			} finally {
				// Clearing the flag in finally lets later ticks run even when the base handler
				// throws.
				lock (this.syncObj) {
					this._isBusy = false;
				}
			}
		}
		#endregion
		#endregion
	}
}
