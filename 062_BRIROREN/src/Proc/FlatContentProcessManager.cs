/*
 * Wraps one SendFlatContentsProcess that sends flat content to FP devices, checking inputs first
 * and re-raising the worker's three events as its own, so callers only subscribe here. The
 * constructor wires the worker's BeforeChecked, OneSceduleDone and ProgressChanged events to
 * private handlers. Those handlers forward the sender and arguments unchanged. The busy flag,
 * Abort and the forced abort all pass straight through to the same worker instance. The nested
 * classes pair an array of projector infos with the arguments for a delivery request.
 */
using System;
using BRIROREN.Data;

namespace BRIROREN.Proc
{
	public class FlatContentProcessManager
	{
		private ClsBRIRORENDataControl	_dataControl;

		private BRIROREN.Proc.FlatContentProcess.SendFlatContentsProcess	_sendFlatContentProc;
		/// <summary>
		/// Starts with an empty delegate, so raising it needs no null check even when nobody has
		/// subscribed.
		/// </summary>
		public event EventHandler<FlatContentProcess.FlatContentProcessBase.BeforeCheckedEventArgs> SendContentBeforeChecked = delegate {};
		public event EventHandler<BRIROREN.Proc.FlatContentProcess.SendFlatContentsProcess.SendFlatContentEventArgs> SendContentDone = delegate {};
		public event EventHandler<ProgressChangedEventArgs> SendContentProgressChanged = delegate {};


		public FlatContentProcessManager()
		{
			_dataControl	= ClsBRIRORENDataControl.GetInstance();

			_sendFlatContentProc = new BRIROREN.Proc.FlatContentProcess.SendFlatContentsProcess();
			// These subscriptions are made once, in the constructor, so every manager instance
			// forwards events for its own worker for as long as it lives.
			_sendFlatContentProc.BeforeChecked	+= new EventHandler<BRIROREN.Proc.FlatContentProcess.FlatContentProcessBase.BeforeCheckedEventArgs>(_sendFlatContentProc_BeforeChecked);
			_sendFlatContentProc.OneSceduleDone += new EventHandler<BRIROREN.Proc.FlatContentProcess.SendFlatContentsProcess.SendFlatContentEventArgs>(_sendFlatContentProc_OneScheduleDone);
			_sendFlatContentProc.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(_sendFlatContentProc_ProgressChanged);
		}

		public bool SendFlatLogin()
		{
			return false;
		}
		public bool SendFlatContent(ClsProjectorInfo[] pjInfos, FlatContentsDataManager.FlatContentDeliveryInfoList info)
		{
			return false;
		}
		/// <summary>
		/// Returns false without calling the worker when either list is null or empty; otherwise it
		/// returns whatever the worker's Execute reports. For example, three devices with zero
		/// contents give false and start no send.
		/// </summary>
		public bool SendFPDeviceList( FPDeviceList devicelist, FPContentManagementList contentslist, FlatContentsDataManager.FlatOperationType opeType  )
		{
			bool retParam = false;

			if( devicelist == null || devicelist.Count == 0)
			{
				return retParam;
			}

			if( contentslist == null || contentslist.Count == 0)
			{
				return retParam;
			}

			retParam = this._sendFlatContentProc.Execute( devicelist, contentslist, opeType );

			return retParam;
		}
		/// <summary>
		/// Reads the worker's own flag, so it is true while a send started through SendFPDeviceList
		/// is still running.
		/// </summary>
		public bool IsDoingSendContents
		{
			get { return this._sendFlatContentProc.IsDoing; }
		}
		public void AbortSendContents()
		{
			this._sendFlatContentProc.Abort();
		}
		public void AbortForceSendContents()
		{
			this._sendFlatContentProc.AbortForce();
		}

		/// <summary>
		/// Passes on the worker's sender unchanged, so subscribers see the worker as the event
		/// source, not this manager.
		/// </summary>
		private void _sendFlatContentProc_BeforeChecked(object sender, BRIROREN.Proc.FlatContentProcess.FlatContentProcessBase.BeforeCheckedEventArgs e)
		{
			this.SendContentBeforeChecked(sender, e);
		}
		private void _sendFlatContentProc_OneScheduleDone(object obj, BRIROREN.Proc.FlatContentProcess.SendFlatContentsProcess.SendFlatContentEventArgs e)
		{
			this.SendContentDone(obj, e);
		}
		private void _sendFlatContentProc_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			this.SendContentProgressChanged(sender, e);
		}

		/// <summary>
		/// Base for request data. It stores the projector-info array reference exactly as given,
		/// with no copy and no null check.
		/// </summary>
		public abstract class ProcessDataBase
		{
			private ClsProjectorInfo[] _pjInfos;
			public ClsProjectorInfo[] PjInfos
			{
				get { return _pjInfos; }
			}
			public ProcessDataBase( ClsProjectorInfo[] pjInfos )
			{
				this._pjInfos = pjInfos;
			}
		}
		public class SendContentData : FlatContentProcessManager.ProcessDataBase
		{
			private FlatContentsDataManager.CreateFlatContentDeliveryInfoArgs _args;
			public FlatContentsDataManager.CreateFlatContentDeliveryInfoArgs Args
			{
				get { return _args; }
			}
			/// <summary>
			/// Builds delivery arguments with an empty IP address, an empty host name and the given
			/// list as Info.
			/// </summary>
			public SendContentData( ClsProjectorInfo[] pjInfos, FlatContentsDataManager.FlatContentDeliveryInfoList args
								  ) : base( pjInfos )
			{
				this._args			= new FlatContentsDataManager.CreateFlatContentDeliveryInfoArgs();
				this._args.IpAddress= string.Empty;
				this._args.HostName	= string.Empty;
				this._args.Info		= args;
			}
		}

		/// <summary>
		/// Mutable argument holder. Info starts as a new empty FPContentsList and both paths start
		/// empty, so reading any member before a setter runs gives non-null values, except PJInfo.
		/// </summary>
		public class CreateFlatContentDeliveryListArgs
		{
			private ClsProjectorInfo[] _pjInfos;
			public ClsProjectorInfo[] PJInfo
			{
				get{ return _pjInfos; }
				set{ _pjInfos = value; }
			}
			private FPContentsList _info = new FPContentsList();
			public FPContentsList Info
			{
				get{ return _info; }
				set{ _info = value; }
			}
			private string _filelistDataPath = string.Empty;
			public string FilelistDataPath
			{
				get { return _filelistDataPath; }
				set { _filelistDataPath = value; }
			}
			private string _scenarioDataPath= string.Empty;
			public string ScenarioDataPath
			{
				get { return _scenarioDataPath; }
				set { _scenarioDataPath = value; }
			}
			public CreateFlatContentDeliveryListArgs( 
								)
			{
			}
		}

		public class FlatContentsDeliveryList : FlatContentProcessManager.ProcessDataBase
		{
			private FlatContentProcessManager.CreateFlatContentDeliveryListArgs _args;
			public FlatContentProcessManager.CreateFlatContentDeliveryListArgs Args
			{
				get { return _args; }
			}
			/// <summary>
			/// The same array ends up in two places, the base class's PjInfos and Args.PJInfo, and
			/// both refer to one instance.
			/// </summary>
			public FlatContentsDeliveryList( ClsProjectorInfo[] pjInfos,
										FPContentsList list) : base( pjInfos )
			{
				this._args			= new FlatContentProcessManager.CreateFlatContentDeliveryListArgs();
				this._args.PJInfo	= pjInfos;
				this._args.Info		= list;

				this._args.FilelistDataPath = string.Empty;
				this._args.ScenarioDataPath = string.Empty;
			}
		}
	}
}
