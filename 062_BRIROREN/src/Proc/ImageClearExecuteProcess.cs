/*
 * Clears images on a set of projectors in parallel and blocks the caller until the worker reports
 * it has finished. Execute reports each projector whose model is unknown or does not support image
 * distribution through DoneOnce, then hands the rest to a MultiThreadingProcess. Each worker
 * thread checks power, runs a DelImgExecutor against the projector's IP address, sets its
 * image-distribution state and raises DoneOnce. The Finished event signals the AutoResetEvent that
 * Execute waits on, and every thread shares _isSuccess.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using BRIROREN.Proc.ImageDist;

namespace BRIROREN.Proc
{
	public class ImageClearExecuteProcess  
	{
		public event EventHandler<DoneOnceEventArgs> DoneOnce = delegate {};

		private ClsBRIRORENDataControl	_brirorenDataControl;

		/// <summary>
		/// Set to true at the start of Execute; worker threads only ever write false, so a single
		/// failed projector makes the whole run return false.
		/// </summary>
		private bool				_isSuccess;

		private MultiThreadingProcess _multiThreading = new MultiThreadingProcess();
		private AutoResetEvent _waitFinish = new AutoResetEvent( false );

		public ImageClearExecuteProcess()
		{
			this._brirorenDataControl = ClsBRIRORENDataControl.GetInstance();

			this._multiThreading.ThreadStarted += new ParameterizedThreadStart( this._multiThreading_ThreadStarted );
			this._multiThreading.Finished += new EventHandler( this._multiThreading_Finished );
		}

		public bool IsDoing
		{
			get { return this._multiThreading.IsDoing; }
		}
		public void Abort()
		{
			this._multiThreading.Abort();
		}

		public void AbortForce()
		{
			this._multiThreading.AbortForce();
		}

		/// <summary>
		/// Projectors skipped as not supported raise DoneOnce with NotSupporting but do not make
		/// the result false when others are queued. When the worker reports a TotalCount of zero,
		/// for example because every projector was unsupported, it does not wait and returns false.
		/// </summary>
		public bool Execute(ClsProjectorInfo[] projInfos)
		{
			this._isSuccess = true;
			// Clears any signal left over from an earlier run, so the WaitOne below waits for this
			// run's Finished.
			this._waitFinish.Reset();

			List<object> queList = new List<object>();
			foreach (ClsProjectorInfo projInfo in projInfos )
			{
				ClsBRIRORENModelInfo modelInfo = _brirorenDataControl.ModelInfo.GetModelInfo( projInfo.ModelName );
				if ( modelInfo == null )
				{
					this.DoneOnce( this, new DoneOnceEventArgs( projInfo, DoneOnceEventArgs.Results.NotSupporting ) ); continue ;
				}
				if ( modelInfo.ImageDistSupport == EnuImageDistSupport.NotSupporting )
				{
					this.DoneOnce( this, new DoneOnceEventArgs( projInfo, DoneOnceEventArgs.Results.NotSupporting ) ); continue ;
				}
				queList.Add( projInfo );
			}
			this._multiThreading.Start( queList );
			if ( 0 < this._multiThreading.TotalCount )
			{
				// Blocks the calling thread, with no timeout, until Finished sets the event.
				this._waitFinish.WaitOne();
			}
			else
			{
				this._isSuccess	= false;
			}

			return this._isSuccess;
		}

		/// <summary>
		/// Runs on a worker thread for one queued item; an item that is not a ClsProjectorInfo is
		/// ignored without raising DoneOnce.
		/// </summary>
		private void _multiThreading_ThreadStarted( object obj )
		{
			ClsProjectorInfo projInfo = (obj as ClsProjectorInfo);
			if ( projInfo == null )
			{
				return;
			}

			// A failed power query and a power state other than POWER_ON are both errors: the
			// state becomes ERROR, DoneOnce reports Error and no delete is tried.
			if ( !ClsBRIRORENCommand.GetInstance().GetPowerInfo( projInfo ) )
			{
				this._isSuccess = false;
				projInfo.ImageDistState = EnuImageDistState.ERROR;
				this.DoneOnce( this, new DoneOnceEventArgs( projInfo, DoneOnceEventArgs.Results.Error ) );
				return ;
			}
			if ( projInfo.PowerInfo != EnmPowerInfos.POWER_ON )
			{
				this._isSuccess = false;
				projInfo.ImageDistState = EnuImageDistState.ERROR;
				this.DoneOnce( this, new DoneOnceEventArgs( projInfo, DoneOnceEventArgs.Results.Error ) );
				return ;
			}

			DelImgExecutor delImgerExec= new DelImgExecutor( _brirorenDataControl.ExecuteFolderPath );
			delImgerExec.IpAddress = projInfo.IPAddressStr;

			if ( delImgerExec.Execute() )
			{
				// After a successful delete the projector is marked as holding no image.
				projInfo.ImageDistState = EnuImageDistState.NO_IMAGE;
				this.DoneOnce( this, new DoneOnceEventArgs( projInfo, DoneOnceEventArgs.Results.Complete ) );
			}
			else
			{
				this._isSuccess = false;
				projInfo.ImageDistState = EnuImageDistState.ERROR;
				this.DoneOnce( this, new DoneOnceEventArgs( projInfo, DoneOnceEventArgs.Results.Error ) );
			}

		}

		private void _multiThreading_Finished( object sender, EventArgs e )
		{
			this._waitFinish.Set();
		}

		public class DoneOnceEventArgs : EventArgs
		{
			public enum Results
			{
				NotExecute,
				NotSupporting,
				Error,
				Complete,
			}
			private ClsProjectorInfo _projInfo;
			public ClsProjectorInfo ProjInfo
			{
				get { return this._projInfo; }
			}
			private Results _result;
			public Results Result
			{
				get { return this._result; }
			}
			public DoneOnceEventArgs( ClsProjectorInfo projInfo, Results result )
			{
				this._projInfo = projInfo;
				this._result = result;
			}
		}
	}
}
