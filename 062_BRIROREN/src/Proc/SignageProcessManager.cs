/*
 * Runs five signage jobs, each through its own process object created in the constructor: sending
 * content, loading day schedules, loading weekday schedules, downloading contents and uploading
 * schedules. Each public entry turns a request-data object into the argument its process needs and
 * passes it, with the projector array, to that process's Execute. Send, download and upload first
 * build that argument through the shared data control's Signage object. The manager returns
 * Execute's bool. Every process's BeforeChecked, per-schedule done and ProgressChanged events pass
 * through private handlers to matching public events, so callers subscribe to the manager alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRIRORENProjectorProfile;
using BRIROREN.Proc.SignageProcess;
using SignageDataManager;
using FileListCreator = SignageDataManager.FileListCreator;

namespace BRIROREN.Proc
{
    using ScheduleInfo = SignageDataManager.ScheduleInfo;
	/// <summary>
	/// サイネージ管理プロセスクラス
	/// </summary>
	public class SignageProcessManager
	{
		/// <summary>
		/// Singleton from GetInstance. Its Signage object builds the content delivery info, the
		/// per-projector download lists and the upload list before the matching process runs.
		/// </summary>
		ClsBRIRORENDataControl _dataControl = null;
		SendContentsProcess _sendContentProc = null;
		LoadDaySchedulesProcess _loadDayScheduleProc = null;
		LoadWeekdaySchedulesProcess _loadWeekdayScheduleProc = null;
		DownloadContentsProcess _downloadContentsProc = null;
		UploadSchedulesProcess _uploadContentsProc = null;

		/// <summary>
		/// Every public event starts with an empty delegate, so the relay handlers below can raise
		/// it without a null check when nobody has subscribed.
		/// </summary>
		public event EventHandler<SendContentsProcess.SendContentEventArgs> SendContentDone = delegate { };
		public event EventHandler<ProgressChangedEventArgs> SendContentProgressChanged = delegate { };
		public event EventHandler<SignageProcessBase.BeforeCheckedEventArgs> SendContentBeforeChecked = delegate { };

		public event EventHandler<LoadDaySchedulesProcess.LoadDayScheduleEventArgs> LoadDayScheduleDone = delegate { };
		public event EventHandler<ProgressChangedEventArgs> LoadDayScheduleProgressChanged = delegate { };
		public event EventHandler<SignageProcessBase.BeforeCheckedEventArgs> LoadDayScheduleBeforeChecked = delegate { };

		public event EventHandler<LoadWeekdaySchedulesProcess.LoadWeekdayScheduleEventArgs> LoadWeekdayScheduleDone = delegate { };
		public event EventHandler<ProgressChangedEventArgs> LoadWeekdayScheduleProgressChanged = delegate { };
		public event EventHandler<SignageProcessBase.BeforeCheckedEventArgs> LoadWeekdayScheduleBeforeChecked = delegate { };

		public event EventHandler<DownloadContentsProcess.DownloadEventArgs> DownloadOneScheduleDone = delegate { };
		public event EventHandler<ProgressChangedEventArgs> DownloadProgressChanged = delegate { };
		public event EventHandler<SignageProcessBase.BeforeCheckedEventArgs> DownloadBeforeChecked = delegate { };

		public event EventHandler<UploadSchedulesProcess.UploadEventArgs> UploadOneScheduleDone = delegate { };
		public event EventHandler<ProgressChangedEventArgs> UploadProgressChanged = delegate { };
		public event EventHandler<SignageProcessBase.BeforeCheckedEventArgs> UploadBeforeChecked = delegate { };

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SignageProcessManager() {
			// Each process object is created once per manager and reused by every call to its
			// entry method, so its IsDoing flag and abort calls always refer to the same instance.
			_dataControl = ClsBRIRORENDataControl.GetInstance();
			_sendContentProc = new SendContentsProcess();
			_loadDayScheduleProc = new LoadDaySchedulesProcess();
			_loadWeekdayScheduleProc = new LoadWeekdaySchedulesProcess();
			_downloadContentsProc = new DownloadContentsProcess();
			_uploadContentsProc = new UploadSchedulesProcess();


			// Subscriptions are made once and never removed. The relayed sender is the process
			// object, not this manager, so subscribers must not assume sender is the manager.
			_sendContentProc.BeforeChecked += new EventHandler<SignageProcessBase.BeforeCheckedEventArgs>(_sendContentProc_BeforeChecked);
			_sendContentProc.OneSceduleDone += new EventHandler<SendContentsProcess.SendContentEventArgs>(_sendContentProc_OneScheduleDone);
			_sendContentProc.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(_sendContentProc_ProgressChanged);
			
			_loadDayScheduleProc.BeforeChecked += new EventHandler<SignageProcessBase.BeforeCheckedEventArgs>(_loadDayScheduleProc_BeforeChecked);
			_loadDayScheduleProc.OneScheduleDone += new EventHandler<LoadDaySchedulesProcess.LoadDayScheduleEventArgs>(_loadDayScheduleProc_OneScheduleDone);
			_loadDayScheduleProc.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(_loadDayScheduleProc_ProgressChanged);

			_loadWeekdayScheduleProc.BeforeChecked += new EventHandler<SignageProcessBase.BeforeCheckedEventArgs>(_loadWeekdayScheduleProc_BeforeChecked);
			_loadWeekdayScheduleProc.OneScheduleDone += new EventHandler<LoadWeekdaySchedulesProcess.LoadWeekdayScheduleEventArgs>(_loadWeekdayScheduleProc_OneScheduleDone);
			_loadWeekdayScheduleProc.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(_loadWeekdayScheduleProc_ProgressChanged);
			
			_downloadContentsProc.BeforeChecked += new EventHandler<SignageProcessBase.BeforeCheckedEventArgs>(_downloadContentsProc_BeforeChecked);
			_downloadContentsProc.OneScheduleDone += new EventHandler<DownloadContentsProcess.DownloadEventArgs>(_downloadContentsProc_OneScheduleDone);
			_downloadContentsProc.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(_downloadContentsProc_ProgressChanged);

			_uploadContentsProc.BeforeChecked += new EventHandler<SignageProcessBase.BeforeCheckedEventArgs>(_uploadContentsProc_BeforeChecked);
			_uploadContentsProc.OneScheduleDone += new EventHandler<UploadSchedulesProcess.UploadEventArgs>(_uploadContentsProc_OneScheduleDone);
			_uploadContentsProc.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(_uploadContentsProc_ProgressChanged);
		}

		#region SendContents
		/// <summary>
		/// 送出
		/// </summary>
		public bool SendContent(SendContentData data)
		{
			// Stays false when no delivery info can be built, because the send process is then
			// never started.
			bool isSuccess = false;

			// Builds the delivery info from data.Args, which SendContentData fills with empty
			// IpAddress and HostName and the caller's ContentDeliveryInformationArgs. A null
			// result skips sending.
			ContentDeliveryInfo info = _dataControl.Signage.CreateContentDeliveryInformation(data.Args);
			if (info != null)
			{
				// 送出実行
				isSuccess = _sendContentProc.Execute(data.PjInfos, info);
			}
			return isSuccess;
		}
		/// <summary>
		/// 送出実行中フラグ取得
		/// </summary>
		public bool IsDoingSendContents
		{
			get
			{
				// Reflects only the send process, so other jobs may still be running while this
				// reads false.
				return _sendContentProc.IsDoing;
			}
		}
		/// <summary>
		/// 送出実行中止
		/// </summary>
		public void AbortSendContents()
		{
			_sendContentProc.Abort();
		}

		public void AbortForceSendContents()
		{
			_sendContentProc.AbortForce();
		}
		#endregion

		#region LoadDaySchedules
		/// <summary>
		/// DaySchedule読込実行
		/// </summary>
		public bool LoadDaySchedules(LoadDaySchedulesData data)
		{
			// TargetDate carries start and end as eight-digit year-month-day strings built by
			// ParamDate, so any time of day in the caller's DateTime values is dropped.
			return _loadDayScheduleProc.Execute(data.PjInfos, data.TargetDate);
		}
		/// <summary>
		/// DaySchedule読込実行中フラグ取得
		/// </summary>
		public bool IsDoingLoadDaySchedules
		{
			get
			{
				return _loadDayScheduleProc.IsDoing;
			}
		}
		/// <summary>
		/// DaySchedule読込中止
		/// </summary>
		public void AbortLoadDaySchedules()
		{
			_loadDayScheduleProc.Abort();
		}
		public void AbortForceLoadDaySchedules()
		{
			_loadDayScheduleProc.AbortForce();
		}
		#endregion

		#region LoadWeekdaySchedules
		/// <summary>
		/// WeekdaySchedule読込実行
		/// </summary>
		public bool LoadWeekdaySchedules(LoadWeekdaySchedulesData data)
		{
			// The weekday load takes no date range, so only the projector array is read from data.
			return _loadWeekdayScheduleProc.Execute(data.PjInfos, new object());
		}
		/// <summary>
		/// WeekdaySchedule読込実行中フラグ取得
		/// </summary>
		public bool IsDoingLoadWeekdaySchedules
		{
			get
			{
				return _loadWeekdayScheduleProc.IsDoing;
			}
		}
		/// <summary>
		/// WeekdaySchedule読込中止
		/// </summary>
		public void AbortLoadWeekdaySchedules()
		{
			_loadWeekdayScheduleProc.Abort();
		}
		public void AbortForceLoadWeekdaySchedules()
		{
			_loadWeekdayScheduleProc.AbortForce();
		}
		#endregion

		#region DownloadContents

		public bool DownloadContents(PrepareDownloadData data)
		{
			// Holds one download list per entry in data.Args. PrepareDownloadData builds one entry
			// per projector, so three projectors give three lists in the same order as PjInfos.
			List<FileListCreator.DownloadListCreator> ioList = new List<FileListCreator.DownloadListCreator>();
			// ダウンロード子プロセス毎にデータ作成
			for (int i = 0; i < data.Args.Length; i++)
			{
				// Whatever PrepareDownload returns is added as it is, including null.
				FileListCreator.DownloadListCreator io = _dataControl.Signage.PrepareDownload(data.Args [ i ]);
				ioList.Add(io);
			}
			// With zero projectors, Args is empty, the list stays empty and false is returned
			// without starting the download process.
			if (ioList == null || ioList.Count == 0) return false;
			// コンテンツの受信
			bool ret = _downloadContentsProc.Execute(data.PjInfos, ioList);
			return ret;
		}

		public bool IsDoingDownloadContents
		{
			get
			{
				return _downloadContentsProc.IsDoing;
			}
		}
		public void AbortDownloadContents()
		{
			_downloadContentsProc.Abort();
		}
		public void AbortForceDownloadContents()
		{
			_downloadContentsProc.AbortForce();
		}
		#endregion DownloadContents

		#region UploadSchedules

		public bool UploadSchedules(PrepareUploadData data)
		{
			// Unlike download, a single upload list is prepared from one shared args object
			// covering every projector. A null list returns false before anything is transferred.
			FileListCreator.UploadListCreator io = _dataControl.Signage.PrepareUpload(data.Args);
			if (io == null) return false;
			// コンテンツの転送
			bool ret = _uploadContentsProc.Execute(data.PjInfos, io);
			return ret;
		}
		public bool IsDoingUploadSchedules
		{
			get
			{
				return _uploadContentsProc.IsDoing;
			}
		}
		public void AbortUploadSchedules()
		{
			_uploadContentsProc.Abort();
		}
		public void AbortForceUploadSchedules()
		{
			_uploadContentsProc.AbortForce();
		}
		#endregion UploadSchedules

		/// <summary>
		/// 送出開始要求通知（SendContents）
		/// </summary>
		void _sendContentProc_BeforeChecked(object sender, SignageProcessBase.BeforeCheckedEventArgs e)
		{
			// Relays the process's event unchanged, with the process as sender and the same args
			// instance, so any value a subscriber sets on e is visible to the process.
			SendContentBeforeChecked(sender, e);
		}
		/// <summary>
		/// 送出終了通知（SendContents）
		/// </summary>
		void _sendContentProc_OneScheduleDone(object obj, SendContentsProcess.SendContentEventArgs e)
		{
			// Raised once per finished item by the send process and passed on unchanged.
			SendContentDone(obj, e);
		}
		/// <summary>
		/// プログレスバー更新通知（SendContents）
		/// </summary>
		void _sendContentProc_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			SendContentProgressChanged(sender, e);
		}

		/// <summary>
		/// 送出開始要求通知（LoadDaySchedules）
		/// </summary>
		void _loadDayScheduleProc_BeforeChecked(object sender, SignageProcessBase.BeforeCheckedEventArgs e)
		{
			// Same unchanged relay pattern for the day-schedule load.
			LoadDayScheduleBeforeChecked(sender, e);
		}
		/// <summary>
		/// 送出終了通知（LoadDaySchedules）
		/// </summary>
		void _loadDayScheduleProc_OneScheduleDone(object obj, LoadDaySchedulesProcess.LoadDayScheduleEventArgs e)
		{
			LoadDayScheduleDone(obj, e);
		}
		/// <summary>
		/// プログレスバー更新通知（LoadDaySchedules）
		/// </summary>
		void _loadDayScheduleProc_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			LoadDayScheduleProgressChanged(sender, e);
		}

		/// <summary>
		/// 送出開始要求通知（LoadWeekdaySchedules）
		/// </summary>
		void _loadWeekdayScheduleProc_BeforeChecked(object sender, SignageProcessBase.BeforeCheckedEventArgs e)
		{
			// Same unchanged relay pattern for the weekday-schedule load.
			LoadWeekdayScheduleBeforeChecked(sender, e);
		}
		/// <summary>
		/// 送出終了通知（LoadWeekdaySchedules）
		/// </summary>
		void _loadWeekdayScheduleProc_OneScheduleDone(object obj, LoadWeekdaySchedulesProcess.LoadWeekdayScheduleEventArgs e)
		{
			LoadWeekdayScheduleDone(obj, e);
		}
		/// <summary>
		/// プログレスバー更新通知（LoadWeekdaySchedules）
		/// </summary>
		void _loadWeekdayScheduleProc_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			LoadWeekdayScheduleProgressChanged(sender, e);
		}

		void _downloadContentsProc_BeforeChecked(object sender, SignageProcessBase.BeforeCheckedEventArgs e)
		{
			// Download and upload use the same relay pattern with their own public events.
			DownloadBeforeChecked(sender, e);
		}
		void _downloadContentsProc_OneScheduleDone(object obj, DownloadContentsProcess.DownloadEventArgs e)
		{
			DownloadOneScheduleDone(obj, e);
		}
		void _downloadContentsProc_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			DownloadProgressChanged(sender, e);
		}

		void _uploadContentsProc_BeforeChecked(object sender, SignageProcessBase.BeforeCheckedEventArgs e)
		{
			// Upload BeforeChecked passes the same args instance on, so subscriber changes reach
			// the upload process.
			UploadBeforeChecked(sender, e);
		}
		void _uploadContentsProc_OneScheduleDone(object obj, UploadSchedulesProcess.UploadEventArgs e)
		{
			UploadOneScheduleDone(obj, e);
		}
		void _uploadContentsProc_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Last relay. Progress events from the upload process reach only UploadProgressChanged
			// subscribers.
			UploadProgressChanged(sender, e);
		}

		/// <summary>
		/// 処理データ基底クラス
		/// </summary>
		public abstract class ProcessDataBase
		{
			/// <summary>
			/// Keeps the caller's array reference, so later changes to that array are seen by the
			/// process that reads PjInfos.
			/// </summary>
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
		/// 送出処理データ
		/// </summary>
		public class SendContentData : ProcessDataBase
		{
			/// <summary>
			/// Wraps the caller's delivery arguments in the form CreateContentDeliveryInformation
			/// expects.
			/// </summary>
			private CreateContentDeliveryInfoArgs _args;
			public CreateContentDeliveryInfoArgs Args
			{
				get { return _args; }
			}

			public SendContentData(ClsProjectorInfo[] pjInfos, ContentDeliveryInformationArgs args)
				: base(pjInfos)
			{
				// IpAddress and HostName are always empty here. Only Info comes from the caller.
				_args = new CreateContentDeliveryInfoArgs();
				_args.IpAddress = string.Empty;
				_args.HostName = string.Empty;
				_args.Info = args;
			}
		}

		public class LoadDaySchedulesData : ProcessDataBase
		{
			public class ParamDate
			{
				/// <summary>
				/// Gives eight digits for year, month and day, with no separators and no time part.
				/// </summary>
				private const string DATE_STRING_FORMAT = "yyyyMMdd";
				private string _startDate = string.Empty;
				private string _endDate = string.Empty;
				public string StartDate { get { return _startDate; } }
				public string EndDate { get { return _endDate; } }

				public ParamDate(DateTime startDate, DateTime endDate)
				{
					_startDate = startDate.ToString(DATE_STRING_FORMAT);
					_endDate = endDate.ToString(DATE_STRING_FORMAT);
				}
			} // ParamDate

			private ParamDate _targetDate;
			public ParamDate TargetDate { get { return _targetDate; } }

			public LoadDaySchedulesData(ClsProjectorInfo[] pjInfos, DateTime startDate, DateTime endDate)
				: base(pjInfos)
			{
				// Both dates are formatted once at construction, so TargetDate never changes
				// afterward.
				_targetDate = new ParamDate(startDate, endDate);
			}
		} // LoadDaySchedulesData

		public class LoadWeekdaySchedulesData : ProcessDataBase
		{
			public LoadWeekdaySchedulesData(ClsProjectorInfo[] pjInfos) : base(pjInfos) { }
		}

		public class PrepareDownloadData : ProcessDataBase
		{
			private List<PrepareDownloadArgs> _argslist;
			/// <summary>
			/// Every read builds a new array from the list, so writing to the returned array does
			/// not change the stored arguments.
			/// </summary>
			public PrepareDownloadArgs[] Args { get { return _argslist.ToArray(); } }
			public PrepareDownloadData(ClsProjectorInfo[] pjInfos, List<ScheduleInfo> dayInfos, List<ScheduleInfo> weekdayInfos)
				: base(pjInfos)
			{
				_argslist = new List<PrepareDownloadArgs>();
				// Creates one args object per projector, keyed by the projector's Index. A null
				// pjInfos throws here.
				for (int i = 0; i < pjInfos.Length; i++)
				{
					PrepareDownloadArgs args = new PrepareDownloadArgs();
					args.ProjectorIndex = pjInfos[i].Index;
					// Every projector's args refers to the same dayInfos and weekdayInfos lists,
					// not copies of them.
					args.Day.List = dayInfos;
					args.Weekday.List = weekdayInfos;
					_argslist.Add(args);
				}
			}
		}
		public class PrepareUploadData : ProcessDataBase
		{
			/// <summary>
			/// Created at field initialisation so the constructor can assign the Day and Weekday
			/// lists on an existing object.
			/// </summary>
			private PrepareUploadArgs _args = new PrepareUploadArgs();
			public PrepareUploadArgs Args { get { return _args; } }

			public PrepareUploadData(ClsProjectorInfo[] pjInfos, List<ScheduleInfo> dayInfos, List<ScheduleInfo> weekdayInfos)
				: base(pjInfos)
			{
				// One args object serves every projector, which matches UploadSchedules preparing
				// a single upload list.
				_args.Day.List = dayInfos;
				_args.Weekday.List = weekdayInfos;
			}
		}
	}
}
