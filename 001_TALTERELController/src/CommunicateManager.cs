/*
 * Runs queued communication processes, keeping at most ThreadMax running at once and starting only
 * one per busy device. EnQueue refuses duplicates, keeps the queue sorted by priority and calls
 * beginQueue; each started process's Finished event removes it from the running list and calls
 * beginQueue again, so the queue drains as processes end. Subclasses decide what counts as
 * running, queued or a busy device. Where both locks are held, the _queue lock is taken first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALTEREL.Controller.Process;

namespace TALTEREL.Controller
{
	abstract class CommunicateManager<T> where T : CommunicateProcessBase
	{
		private const int DEFAULT_THREAD_MAX = 10;
		protected List<T> _queue = new List<T>();
		protected List<T> _runningProcess = new List<T>();
		private int _threadMax = DEFAULT_THREAD_MAX;

		protected CommunicateManager(){
		}

		public int ThreadMax{
			get { return _threadMax;}
			set { _threadMax = value;}
		}

		public bool IsCommunicate{
			get { return isCommunicate();}
		}

		/// <summary>
		/// Queued processes are finished and dropped without starting; running ones are only
		/// signalled and leave the running list through their own Finished event.
		/// </summary>
		public void StopAllProjectorUpdate(){
			try{
				lock (_queue)
				{
					foreach (T queueItem in _queue)
					{
						queueItem.OnFinished();
					}
					_queue.Clear();
				}
				lock (_runningProcess)
				{
					foreach (T processItem in _runningProcess)
					{
						processItem.SetCancellationTokenSource();
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Instance.WriteTrace(ex);
			}
		}

		/// <param name="process"></param>
		/// <returns></returns>
		public bool EnQueue(T process)
		{
			lock (_queue)
			{
				if(isAlreadyRunning(process) == true || isAlreadyQueuing(process) == true)
				{
					return false;
				}

				_queue.Add(process);
				// OrderByDescending is stable, so processes of equal priority keep their arrival
				// order.
				var sortQueue = _queue.OrderByDescending(item => item.Priority).ToList();
				_queue.Clear();
				_queue.AddRange(sortQueue);

				beginQueue();
			}
			return true;
		}

		/// <param name="process"></param>
		/// <returns></returns>
		protected  abstract bool isAlreadyRunning(T process);

		/// <param name="process"></param>
		/// <returns></returns>
		protected  abstract bool isAlreadyQueuing(T process);

		/// <param name="process"></param>
		/// <returns></returns>
		protected  abstract bool isRunningDevice(T process);

		private void beginQueue()
		{
			// Stops when the queue is empty or ThreadMax processes are running; a ThreadMax of 0
			// starts nothing.
			while (0 < _queue.Count && _runningProcess.Count < _threadMax)
			{
				T process = _queue[0];
				if (isAlreadyRunning(process) == true)
				{
					process.OnFinished();
					_queue.Remove(process);
					continue;
				}
				// The highest-priority queued process whose device is idle is taken, even when it
				// is not at the head; if every queued device is busy, the loop ends until the next
				// Finished event.
				process = getNotRunningProjectorProcess();
				if (process == null)
				{
					return;
				}
				// The handler is attached before Start, so a process that finishes quickly still
				// reaches process_Finished.
				process.Finished += new CommunicateProcessBase.ProcessFinishedEventHandler(process_Finished);
				_queue.Remove(process);
				lock (_runningProcess)
				{
					_runningProcess.Add(process);
				}
				process.Start();
			}
		}

		/// <returns></returns>
		private T getNotRunningProjectorProcess ()
		{
			List<T> queue = _queue.FindAll (item => {
				return (isRunningDevice(item) == false);
			});
			if (0 < queue.Count)
			{
				queue = queue.OrderByDescending (item => item.Priority).ToList ();
				return queue[0];
			}
			return null;
		}

		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void process_Finished(object sender, EventArgs e)
		{
			T process = sender as T;
			lock (_queue)
			{
				if (process != null)
				{
					process.Finished -= new CommunicateProcessBase.ProcessFinishedEventHandler(process_Finished);
					lock (_runningProcess)
					{
						_runningProcess.Remove(process);
					}
				}
				beginQueue();
			}
		}

		/// <returns></returns>
		private bool isCommunicate()
		{
			lock (_queue)
			{
				if (0 < _queue.Count)
				{
					return true;
				}
			}
			lock (_runningProcess)
			{
				if (0 < _runningProcess.Count)
				{
					return true;
				}
			}
			return false;
		}
	}
}
