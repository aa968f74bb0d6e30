/*
 * Holds the shared state of a controller that runs device work on background threads: request
 * formats and timeouts for camera, LAN preview and cloning access, a Thread handle and a busy flag
 * for each job, and the projector target lists that callers hand in through the Set methods. The
 * on... methods raise the schedule-loading events, but only when a handler is attached. The status
 * properties read the busy flags without locking, while Canceled reads and writes its flag under
 * _AccessLock. IsEWSProcExecuting combines the busy flags with a live communication check that
 * matches the registered projectors against the device list returned by PJAWDatabaseSender.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.AppCommunicator;


using SignageDataManager;
using SignageXml;
using FlatContentsDataManager;
using FlatContentXml;
using FlatContentCommunicator;
using TelopDataManager;
using TelopXml;
using TelopCommunicator;
using SyvaLin;
using Ionic.Zip;
using static BRIROREN.ClsBRIRORENDefine;
using Microsoft.Win32;
using System.Xml.Serialization;

namespace BRIROREN
{
	// 【ClsBRIRORENThread】クラスです。
	public partial class ClsBRIRORENThread
	{
		//----------------------------------------------------
		// 定数
		//----------------------------------------------------
		#region 定数
		// PJMCスケジュールの配置先
		private const string LORVOLIN_FOLDERNAME = "Lorvolin\\Advance Warning";
		private const string PJMC_FOLDERNAME = "PJMC";

		private const int CAMERAIMAGE_DEFAULT_TIME_OUT = 5000;
		/// <summary>
		/// The device address goes into {0} when this string is formatted.
		/// </summary>
		private const string CAMERAIMAGE_COMMAND_FORMAT = "http://{0}/cgi-bin/camera?&quality=3";

		private const int LANPREVIEWIMAGE_DEFAULT_TIME_OUT = 5000;
		private const string LANPREVIEWIMAGE_COMMAND_FORMAT = "http://{0}/cgi-bin/capture_preview.cgi";
		private const string LANPREVIEWSTATUS_COMMAND_FORMAT = "http://{0}/cgi-bin/capture_preview_status.cgi";
		private const int LANPREVIEWIMAGE_ERROR_COUNT_LIMIT = 2;

		private const int CLONINGDATA_DEFAULT_TIME_OUT = 60000;
		private const string CLONINGDATA_GETLIST_FORMAT = "http://{0}/cgi-bin/datadownload.cgi?request=getlist&type=0101";
		/// <summary>
		/// {0} takes the device address and {1} the file name; both cloning requests ask for type
		/// 0101.
		/// </summary>
		private const string CLONINGDATA_GETFILE_FORMAT = "http://{0}/cgi-bin/datadownload.cgi?request=download&type=0101&name={1}";
		/// <summary>
		/// 20971520 * 10 is 209715200 bytes, which is 200 MiB, and the product still fits in an
		/// int.
		/// </summary>
		private const int CLONING_DATA_MAXSIZE = 20971520 * 10;

		private const string DEVICE_STATUS_NORMAL = "000000";

		private const int LOOP_WAIT = 100;
		/// <summary>
		/// 70 * 1000 gives 70000 and 5 * 1000 gives 5000, which is the same scale as the 5000
		/// timeouts above.
		/// </summary>
		private const int POWER_ON_WAIT = 70 * 1000;
		private const int INPUT_SELECT_WAIT = 5 * 1000;
		private const int _fpCopyFileNum = 3;
		#endregion

		// 共有変数
		//----------------------------------------------------
		#region 共有変数
		private Thread _UpdateInfoControlThread = null;
		private Thread _ExecuteScheduleThread = null;
		private Thread _AbortThread = null;
		private Thread _UpdateInfoFlatPanelControlThread = null;
		private Thread _UpdateDeviceInfoGEOControlThread = null;
        private Thread _AutoCreateMaintenanceDataFileThread = null;
        private Thread _ManualCreateMaintenanceDataFileThread = null;

		/// <summary>
		/// Read and written only through the Canceled property, which takes _AccessLock.
		/// </summary>
		private bool _Canceled;
		private bool _isProjInfoUpdate = false;
		private bool _isFlatPanelInfoUpdate = false;
		private bool _isGEODeviceInfoUpdate = false;
		private bool _isScheduleExecute = false;
		private bool _isBrightnessControl = false;
		private bool _isAutoCreateMaintenanceFile = false;
		private bool _IsManualCreateMaintenanceFile = false;
		private bool _isImageDist = false;
		private bool _IsDispError = false;
		private bool _IsInterval = false;
		private bool _isElectricPowerMonitor = false;
		private bool _isSimpleInfoOutput = false;
		private bool _isSignageProcess = false;
		private bool _isFlatContentProcess = false;
		private bool _isFlatStandbyMode = false;
		private	 bool _flatContentErrExist = false;
		private	 bool _isFlatSTBInfo = false;
		private bool _isTelopProcess = false;
		private bool _telopErrExist = false;

        private bool _isLoadSignageSchedule = false;
		private bool _cancelLoadSignageSchedule = false;
		/// <summary>
		/// Both lists stay null until a schedule download stores them.
		/// </summary>
		private ScheduleInfoList _downloadedDayScheduleList = null;
		private ScheduleInfoList _downloadedWeekScheduleList = null;
		// LoadSignageScheduleStarted, ProgressChangedGetDownloadedSchedule and
		// LoadSignageScheduleEnded are declared in ClsBRIRORENThread.InfoUpdate.cs.
		private Form _mainForm = null;


		/// <summary>
		/// The PJ size, 51200000, is five times this value.
		/// </summary>
		public const int SEPARATE_FILESIZE = 10240000;
		public const int SEPARATE_FILESIZE_PJ = 51200000;
		/// <summary>
		/// ダウンロードスケジュールロード開始イベントを
		/// 発生させます。
		/// </summary>
		/// <param name="e">イベント情報オブジェクト</param>
		private void onLoadSignageScheduleStarted(EventArgs e)
		{
			// Raising an event that has no subscribers would throw a NullReferenceException, so
			// the handler is checked first.
			if (LoadSignageScheduleStarted != null)
				LoadSignageScheduleStarted(this, e);
		}

		/// <summary>
		/// ダウンロードスケジュールロード進捗イベントを
		/// 発生させます。
		/// </summary>
		/// <param name="e">イベント情報オブジェクト</param>
		private void onProgressChangedGetDownloadedSchedule(ProgressEventArgs e)
		{
			if (ProgressChangedGetDownloadedSchedule != null)
				ProgressChangedGetDownloadedSchedule(this, e);
		}

		/// <summary>
		/// ダウンロードスケジュールロード終了イベントを
		/// 発生させます。
		/// </summary>
		/// <param name="e">イベント情報オブジェクト</param>
		private void onLoadSignageScheduleEnded(EventArgs e)
		{
			if (LoadSignageScheduleEnded != null)
				LoadSignageScheduleEnded(this, e);
		}

		/// <summary>
		/// PJAWから送られてきたアクティベーション情報をセットする
		/// </summary>
		/// <param name="activationInfo"></param>
		public void SetActivationInfo(RemoteActivationInfo activationInfo)
		{
			_activationInfo = activationInfo;

			// Every status other than OK marks the activation invalid, and a null activationInfo
			// throws when Status is read.
			if(_activationInfo.Status == TALTEREL.Activation.ActivateStatus.OK)
			{
				_bInvalidActivation = false;
			}
			else
			{
				_bInvalidActivation = true;
			}
		}


		// 「警報内容履歴」情報取得用変数
		private List<SystemHistoryInfo> _oldLstSystemHistory = new List<SystemHistoryInfo>();

		// カメラ画像情報の取得
		private bool _isCameraImageInfo = false;
		private Thread _cameraImageInfoThread = null;     // カメラ画像更新コントロール用スレッド
		private Thread _cameraImageThread = null;         // カメラ画像更新スレッド(ディレイ中断用)

		// LAN Preview画像情報の取得
		private bool _isLANPreviewImageInfo = false;
		private Thread _lanPreviewImageInfoThread = null; // LAN Preview画像更新コントロール用スレッド
		private Thread _lanPreviewImageThread = null;     // LAN Preview画像更新スレッド(ディレイ中断用)
		/// <summary>
		/// Stays null until SetLanPreviewTargetProjList is called.
		/// </summary>
		private List<ClsProjectorInfo> _lanPreviewTargetList = null;
		/// <summary>
		/// EWSで登録されているプロジェクタ情報をセットする
		/// </summary>
		/// <param name="info"></param>
		public void SetEWSInfo(EWSRegistInfo info)
		{
			_ewsRegistInfo = info;
		}
		/// <summary>
		/// Each Set method stores the caller's list reference, so any later change the caller makes
		/// to that list is seen here.
		/// </summary>
		public void SetEWSTargetProjList(List<ClsProjectorInfo> info)
		{
			_lstTargetProjInfo = info;
		}
		
		public void SetMainteTargetProjList(List<ClsProjectorInfo> info)
		{
			_lstMainteTargetProjInfo = info;
		}
		public void SetLanPreviewTargetProjList(List<ClsProjectorInfo> info)
		{
			_lanPreviewTargetList = info;
		}
		public void SetCloningTargetProjList(List<ClsProjectorInfo> info)
		{
			_lstCloningTargetProjInfo = info;
		}

		// プッシュ通知のプロジェクタ情報を取得する
		private Thread _UpdatePushNotifyInfoControlThread = null;
		private bool _isPushNotifyProjInfoUpdate = false;

		// クローニング処理
		private bool _isCloningProcess = false;
		private Thread _getCloningDataInfoThread = null;
		private Thread _setCloningDataInfoThread = null;

		// ファームアップデート処理
		private bool _isFirmwareUpdateProcess = false;
		private Thread _setFirmwareUpdateThread = null;	// ファームアップデートコントロール用スレッド

		// 製品アクティベーション情報
		private RemoteActivationInfo _activationInfo;

		// 不正なアクティベーション情報かどうか
		private bool _bInvalidActivation;


		// コマンド処理中の中断フラグ
		private bool _sendCommandListAbort = false;
#endregion

		// 排他用共通オブジェクト
		//----------------------------------------------------
		// _AccessLock and the registration fields (_ewsRegistInfo, _lstTargetProjInfo,
		// _lstMainteTargetProjInfo, _lstCloningTargetProjInfo) are declared in
		// ClsBRIRORENThread.InfoUpdate.cs.

		//----------------------------------------------------
		// 共通子メソッド
		//----------------------------------------------------
		#region 共通子メソッド

		/// <summary>
		/// キャンセル要求が出されているか判定します。
		/// また、このメソッドは排他処理を行います。（値を書き込みます）
		/// </summary>
		private bool Canceled
		{
			// The lock makes each read and write of the flag exclusive with other users of
			// _AccessLock.
			get { lock (_AccessLock) { return _Canceled; } }
			set { lock (_AccessLock) { _Canceled = value; } }
		}
#endregion

		// オプションに渡された値
		//----------------------------------------------------
		public bool IsDispError
		{
			// These option values are read and written without locking, unlike Canceled.
			get { return _IsDispError; }
			set {  _IsDispError = value; }
		}
		public bool IsInterval
		{
			get { return _IsInterval; }
			set { _IsInterval = value; }
		}

		// スレッド進捗情報
		//----------------------------------------------------
		public bool IsProjInfoUpdate
		{
			get { return _isProjInfoUpdate; }
		}
		public bool IsFlatPanelInfoUpdate
		{
			get { return _isFlatPanelInfoUpdate; }
		}
		public bool IsScheduleExecute
		{
			get { return _isScheduleExecute; }
		}
		public bool IsBrightnessControl
		{
			get { return _isBrightnessControl; }
		}
		public bool IsAutoCreateMaintenanceFile
		{
			get { return _isAutoCreateMaintenanceFile; }
		}
		public bool IsManualCreateMaintenanceFile
		{
			get { return _IsManualCreateMaintenanceFile; }
		}
		public bool IsImageDist
		{
			get { return _isImageDist; }
		}
		public bool IsSimpleInfoOutput
		{
			get { return _isSimpleInfoOutput; }
		}
		public bool IsSignageProcess
		{
			get { return _isSignageProcess; }
		}
		public bool IsLoadSignageSchedule
		{
			get { return _isLoadSignageSchedule; }
		}
		public bool IsFlatContentProcess
		{
			get { return _isFlatContentProcess; }
		}
		public bool IsTelopProcess
		{
			get { return _isTelopProcess; }
		}
		public bool IsImageDistProcess
		{
			get { return _isImageDist; }
		}

		public bool IsExecuting
		{
			get
			{
				// True when any of these nine flags is set; the telop, GEO, cloning, firmware,
				// camera and push-notify flags are not included.
				return (_isProjInfoUpdate 
					|| _isScheduleExecute 
					|| _isBrightnessControl 
					|| _isAutoCreateMaintenanceFile 
					|| _isImageDist
					|| _isElectricPowerMonitor
					|| _isSignageProcess
					|| _isFlatContentProcess
					|| _isFlatPanelInfoUpdate);
			}
		}

		public bool IsEWSProcExecuting()
		{
			// Stays false unless a device reports that it can communicate, and after a true result
			// both loops stop.
			bool _isCommunication = false;

			// リストにコピー
			List<ClsProjectorInfo> lstTargetProjInfo = new List<ClsProjectorInfo>();
			// _lstTargetProjInfo must be set before this call, because a null list throws at the
			// foreach.
			foreach (var itm in _lstTargetProjInfo)
			{
				lstTargetProjInfo.Add(itm);
			}


			// プロジェクタ一覧を取得
			List<ProjectorListInfo> lstDeviceInfo;
			// If the device list comes back null, no projector is checked and only the busy flags
			// decide the result.
			PJAWDatabaseSender.GetProjectorList(out lstDeviceInfo);
			foreach (var itmCls in lstTargetProjInfo)
			{
				// プロジェクタ毎に通信状態が正常のプロジェクタがいるか
				// ※通信可能と判定したらそこで処理を止める

				if (lstDeviceInfo != null)
				{
					foreach (var itmDevice in lstDeviceInfo)
					{
						//EWSInfoクラス（アプリ保持のプロジェクタ情報)にIDがあればIDで判定をする
						if (itmCls.EWSDeviceID != string.Empty)     //トラッキング対応の機種
						{
							//最後に取得したセッションID以外はチェックしない
							if (itmCls.EWSDeviceID != NEW_SESSION_ID.ToString())
							{
								if (itmDevice.DeviceId.ToString() != itmCls.EWSDeviceID)
								{
									continue;
								}
								PJAWServiceSender.IsCommunicateDevice(itmDevice.DeviceId, out _isCommunication);
								if (_isCommunication == false)
								{
									continue;
								}
								else
	{
									// This break leaves the device loop, and the check after that
									// loop then ends the projector loop.
									break;
								}
							}
						}
						if (itmCls.IPAddressStr == itmDevice.IpAddress)
						{
							PJAWServiceSender.IsCommunicateDevice(itmDevice.DeviceId, out _isCommunication);
							if (_isCommunication == true)
							{
								break;
							}
						}
					}

					if (_isCommunication == true)
					{
						break;
					}
				}
			}
            // Unlike IsExecuting, this uses the live communication result in place of
            // _isProjInfoUpdate.
            return (_isCommunication == true)
                || _isScheduleExecute 
                || _isBrightnessControl 
                || _isAutoCreateMaintenanceFile 
                || _isImageDist
                || _isElectricPowerMonitor
                || _isSignageProcess
                || _isFlatContentProcess
                || _isFlatPanelInfoUpdate;
		}

        public bool IsCloningProcess()
        {
            // Read without locking, so a caller may see a value from shortly before.
            return _isCloningProcess;
		}

		public bool IsFirmwareUpdateProcess()
		{
			return _isFirmwareUpdateProcess;
		}

		// スレッドオブジェクト格納用プロパティ
		//----------------------------------------------------
		public Thread UpdateInfoControlThreadObj
		{
			// The caller stores the thread it created here so that it can be reached again later.
			get { return _UpdateInfoControlThread; }
			set { _UpdateInfoControlThread = value; }
		}
		public Thread ExecuteScheduleThreadObj
		{
			get { return _ExecuteScheduleThread; }
			set { _ExecuteScheduleThread = value; }
		}

		public Form MainForm
		{
			get { return _mainForm; }
			set { _mainForm = value; }
		}
    }
}
