/*
 * Wraps one telop send process. Its BeforeChecked, per-item done and progress events are relayed
 * to public events, and its running flag and abort calls are passed through. SendFPDeviceList is
 * the entry that reaches the process. It returns false at once for a null or empty device list or
 * telop list, and otherwise returns Execute's result. Nested classes pair a projector array with
 * telop delivery arguments.
 */
using System;

using BRIRORENProjectorProfile;
using BRIROREN.Proc.TelopProcess;
using TelopCommunicator;
using TelopDataManager;

namespace BRIROREN.Proc
{
	/// <summary>
	/// テロップ管理プロセスクラス
	/// </summary>
	public class TelopProcessManager
	{
		ClsBRIRORENDataControl _dataControl = null;
		SendTelopProcess _sendTelopProc = null;

		#region 

		/// <summary>
		/// Each event starts with an empty delegate, so the relay handlers can raise it with no
		/// subscribers.
		/// </summary>
		public event EventHandler<SendTelopProcess.SendTelopEventArgs> SendTelopDone = delegate { };
		public event EventHandler<ProgressChangedEventArgs> SendTelopProgressChanged = delegate { };
		public event EventHandler<TelopProcessBase.BeforeCheckedEventArgs> SendTelopBeforeChecked = delegate { };

		#endregion 

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TelopProcessManager() {
			_dataControl = ClsBRIRORENDataControl.GetInstance();
			_sendTelopProc = new SendTelopProcess();

			// Subscribed once for the manager's lifetime. The relayed sender is the process, not
			// the manager.
			_sendTelopProc.BeforeChecked += new EventHandler<TelopProcessBase.BeforeCheckedEventArgs>(_sendTelopProc_BeforeChecked);
			_sendTelopProc.OneSceduleDone += new EventHandler<SendTelopProcess.SendTelopEventArgs>(_sendTelopProc_OneScheduleDone);
			_sendTelopProc.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(_sendTelopProc_ProgressChanged);
		}

		#region SendTelops
		/// <summary>
		/// 送出
		/// </summary>
		public bool SendFlatLogin()
		{
			bool isSuccess = false;
			return isSuccess;
		}

		public bool SendTelop(ClsProjectorInfo[] pjInfos, TelopDataManager.TelopDeliveryInfoList info)
		{
			bool isSuccess = false;

			return isSuccess;
		}

		/// <summary>
		/// テロップ送出
		/// </summary>
		public bool SendFPDeviceList(FPTelopDeviceList devicelist, TelopList teloplist, TelopDataManager.TelopOperationType opeType) {
			bool rc = false;
			// Both lists must be non-empty. A device list of two with an empty telop list returns
			// false without calling Execute.
			if ( devicelist == null || devicelist.Count == 0 ) return rc;
			if ( teloplist == null || teloplist.Count == 0 ) return rc;

			rc = _sendTelopProc.Execute(devicelist, teloplist, opeType);
			return rc;
		}

		/// <summary>
		/// 送出実行中フラグ取得
		/// </summary>
		public bool IsDoingSendContents
		{
			get
			{
				// Reports the telop send process, whatever the property's name says.
				return _sendTelopProc.IsDoing;
			}
		}
		/// <summary>
		/// 送出実行中止
		/// </summary>
		public void AbortSendContents()
		{
			_sendTelopProc.Abort();
		}

		public void AbortForceSendContents()
		{
			_sendTelopProc.AbortForce();
		}
		#endregion



		/// <summary>
		/// 送出開始要求通知（SendContents）
		/// </summary>
		void _sendTelopProc_BeforeChecked(object sender, TelopProcessBase.BeforeCheckedEventArgs e)
		{
			// Passes the same args instance on, so changes a subscriber makes are visible to the
			// process.
			SendTelopBeforeChecked(sender, e);
		}
		/// <summary>
		/// 送出終了通知（SendContents）
		/// </summary>
		void _sendTelopProc_OneScheduleDone(object obj, SendTelopProcess.SendTelopEventArgs e)
		{
			// Raised per finished item by the telop process and relayed unchanged.
			SendTelopDone(obj, e);
		}

		/// <summary>
		/// プログレスバー更新通知（SendContents）
		/// </summary>
		void _sendTelopProc_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			SendTelopProgressChanged(sender, e);
		}

		#region 処理データ

		/// <summary>
		/// 処理データ基底クラス
		/// </summary>
		public abstract class ProcessDataBase
		{
			private ClsProjectorInfo[] _pjInfos;
			public ClsProjectorInfo[] PjInfos
			{
				get { return _pjInfos; }
			}

			public ProcessDataBase(ClsProjectorInfo[] pjInfos)
			{
				_pjInfos = pjInfos;
			}
		}
		/// <summary>
		/// テロップ送出処理データ
		/// </summary>
		public class SendTelopData : ProcessDataBase
		{
			private CreateTelopDeliveryInfoArgs _args;
			public CreateTelopDeliveryInfoArgs Args
			{
				get { return _args; }
			}

			public SendTelopData(ClsProjectorInfo[] pjInfos, TelopDataManager.TelopDeliveryInfoList args)
				: base(pjInfos)
			{
				// IpAddress and HostName are always empty. Only Info comes from the caller.
				_args = new CreateTelopDeliveryInfoArgs();
				_args.IpAddress = string.Empty;
				_args.HostName = string.Empty;
				_args.Info = args;
			}
		}

		public class CreateTelopDeliveryListArgs {
			private ClsProjectorInfo[] _pjInfos;
			public ClsProjectorInfo[] PJInfo {
				get { return _pjInfos; }
				set { _pjInfos = value; }
			}

			/// <summary>
			/// Starts as an empty list, so reading Info before it is set gives an empty list rather
			/// than null.
			/// </summary>
			private TelopList _info = new TelopList();
			public TelopList Info {
				get { return _info; }
				set { _info = value; }
			}

			private string _filelistDataPath = string.Empty;
			private string _scenarioDataPath = string.Empty;
		}

		/// <summary>
		/// テロップ送出処理データ
		/// </summary>
		public class TelopDeliveryList : ProcessDataBase {
			private CreateTelopDeliveryListArgs _args;
			public CreateTelopDeliveryListArgs Args {
				get { return _args; }
			}

			public TelopDeliveryList(ClsProjectorInfo[] pjInfos, TelopList list) : base(pjInfos) {
				// Args.PJInfo receives the same array reference as the base PjInfos, so both see
				// the same projectors.
				_args = new CreateTelopDeliveryListArgs();
				_args.PJInfo = pjInfos;
				_args.Info = list;
			}
		}

		#endregion
	}
}
