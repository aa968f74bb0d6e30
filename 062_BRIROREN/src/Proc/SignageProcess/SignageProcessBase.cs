/*
 * Shared driver for signage jobs sent to several projectors at once. Execute asks the subclass for
 * each projector's execution data and runs the model, support and subclass checks, reporting each
 * outcome through BeforeChecked. It then hands the accepted projectors to the threading helper and
 * blocks until its Finished event fires. For each projector, _multiThreading_ThreadStarted runs
 * every schedule's actor data through a state machine starting at InitState, raising progress and
 * per-schedule events, and finally folds the schedule results into one projector result. Abort and
 * AbortForce also set a flag that stops a projector before its next schedule.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Xml;
using Dorvitro.Comm.Projector;
using Dorvitro.Comm.Projector.Signage;
using Privatra.Crypt;
using BRIROREN.Proc.SignageProcess.Actor;
using BRIROREN.Proc.SignageProcess.Data;
using SignageDataManager;
using SignageDataManager.Data.SupportContents;
using FlatContentXml;
using SignageXml;
using SignageXml.Info;

namespace BRIROREN.Proc.SignageProcess
{
	/// <summary>
	/// プロジェクタコミュニケーションモニタのデジタルサイネージ処理ベース
	/// </summary>
	public abstract class SignageProcessBase
	{
		#region  public event, class

		public event EventHandler<BeforeCheckedEventArgs> BeforeChecked = delegate { };
		public event EventHandler<OneProjectorEventArgs> OneProjectorDone = delegate { };
		public event EventHandler<ProgressChangedEventArgs> ProgressChanged = delegate { };

		public class BeforeCheckedEventArgs : EventArgs
		{
			private ClsProjectorInfo _pjInfo;
			public ClsProjectorInfo PjInfo { get { return _pjInfo; } }

			public ProcessResults ExecuteResult { get { return _procResult; } }
			private ProcessResults _procResult = ProcessResults.Undifined;

			public BeforeCheckedEventArgs(ClsProjectorInfo pjInfo, ProcessResults procResult)
			{
				_pjInfo = pjInfo;
				_procResult = procResult;
			}
		}

		public class OneProjectorEventArgs : EventArgs
		{
			private ClsProjectorInfo _pjInfo;
			public ClsProjectorInfo PjInfo { get { return _pjInfo; } }

			public ProcessResults ExecuteResult { get { return _procResult; } set { _procResult = value; } }
			private ProcessResults _procResult = ProcessResults.Undifined;

			public OneProjectorEventArgs(ClsProjectorInfo pjInfo)
			{
				_pjInfo = pjInfo;
			}
		}

		public class OneScheduleEventArgsBase : EventArgs
		{
			private ClsProjectorInfo _pjInfo;
			private ResultCode _signageCommResult;
			private ErrorCode _signageErrorDetail;

			public ClsProjectorInfo PjInfo { get { return _pjInfo; } }

			public ProcessResults ExecuteResult { get { return _procResult; } set { _procResult = value; } }
			private ProcessResults _procResult = ProcessResults.Undifined;

			public ResultCode SignageCommResult { get { return _signageCommResult; } set { _signageCommResult = value; } }
			public ErrorCode SignageErrorDetail { get { return _signageErrorDetail; } set { _signageErrorDetail = value; } }

			public OneScheduleEventArgsBase(ClsProjectorInfo pjInfo)
			{
				_pjInfo = pjInfo;
			}
		}

		#endregion

		#region  protected field

		/// <summary>
		/// Passed as ThreadMax to the threading helper in the constructor.
		/// </summary>
		protected const int THREAD_MAX = 10;
		/// <summary>
		/// 5 × 3600 × 1000 = 18,000,000 ms; Execute re-waits in slices of this length while the
		/// helper still reports work.
		/// </summary>
		protected const int FAILSAFE_THREAD_TIMEOUT = 5 * 3600 * 1000;//5時間に設定

		#endregion

		#region  private field

		/// <summary>
		/// Being const true, getXmlRoot always reads files through the decrypt stream.
		/// </summary>
		private const bool _is_crypt = true;

		#endregion

		#region  constructor

		public SignageProcessBase()
		{
			_dataControl = ClsBRIRORENDataControl.GetInstance();
			_multiThreading.ThreadMax = THREAD_MAX;
			// ThreadStarted receives one SignageExecuteData per projector, and Finished releases
			// the wait in Execute.
			_multiThreading.ThreadStarted += new System.Threading.ParameterizedThreadStart(_multiThreading_ThreadStarted);
			_multiThreading.Finished += new EventHandler(_multiThreading_Finished);
		}

		#endregion

		#region  protected properties

		protected ClsBRIRORENDataControl _dataControl;
		protected MultiThreadingProcess _multiThreading = new MultiThreadingProcess();
		protected AutoResetEvent _waitFinish = new AutoResetEvent(false);
		/// <summary>
		/// Read after each schedule in ThreadStarted; Execute clears it at start and end, so an
		/// abort only affects the run in progress.
		/// </summary>
		protected bool _isAbort;

		#endregion

		#region  public properties

		public bool IsDoing
		{
			get
			{
				return _multiThreading.IsDoing;
			}
		}

		#endregion

		#region  protected abstract method

		protected abstract SignageExecuteData CreateExecuteData(ClsProjectorInfo pjInfo, object obj);

		#endregion

		#region  public method

		public void Abort()
		{
			_isAbort = true;
			_multiThreading.Abort();
		}

		public void AbortForce()
		{
			_isAbort = true;
			_multiThreading.AbortForce();
		}

		/// <summary>
		/// Returns false only when a queued projector ends with a result other than Completed;
		/// projectors rejected by the checks are reported solely through BeforeChecked, so if none
		/// are queued it returns true.
		/// </summary>
		public virtual bool Execute(ClsProjectorInfo[] pjInfos, object obj)
		{
			_isAbort = false;
			List<SignageExecuteData> exeDataList = new List<SignageExecuteData>();
			bool res = true;
			foreach (ClsProjectorInfo pjInfo in pjInfos)
			{
				// Built before the checks, because the model check reads the projector info from
				// it and the empty-list check reads its actor data.
				SignageExecuteData exeData = CreateExecuteData(pjInfo, obj);

				ClsBRIRORENModelInfo modelInfo = _dataControl.ModelInfo.GetModelInfo(exeData.PjInfo.ModelName);
				if (null == modelInfo)
				{
					BeforeChecked(this, new BeforeCheckedEventArgs(pjInfo, ProcessResults.Error_UnknownProjector));
					continue;
				}
				if (0 == modelInfo.SignageSupport)
				{
					BeforeChecked(this, new BeforeCheckedEventArgs(pjInfo, ProcessResults.Error_SignageNotSupport));
					continue;
				}

				if (EnuInfoStatus.MODEL_DIFFERENT == exeData.PjInfo.InfoStatus)
				{
					BeforeChecked(this, new BeforeCheckedEventArgs(pjInfo, ProcessResults.Error_ModelDifferent));
					continue;
				}
				if (0 == exeData.ExeActorDataList.Count)
				{
					BeforeChecked(this, new BeforeCheckedEventArgs(pjInfo, ProcessResults.Error_Unexecuted));
					continue;
				}
				// Runs last, so subclasses may assume a non-empty actor data list.
				ProcessResults preCheckResult = CheckBeforeExecute(exeData);
				if (ProcessResults.Completed != preCheckResult)
				{
					BeforeChecked(this, new BeforeCheckedEventArgs(pjInfo, preCheckResult));
					continue;
				}
				BeforeChecked(this, new BeforeCheckedEventArgs(pjInfo, ProcessResults.Completed));
				exeDataList.Add(exeData);
			}

			if (0 < exeDataList.Count)
			{
				// Each projector's data is one work item; its schedules run one after another
				// inside ThreadStarted.
				_multiThreading.Start(new List<object>(exeDataList));

				// WaitOne returns true when Finished fires and the loop ends; after a 5-hour
				// timeout it waits again only while the helper still reports IsDoing.
				do
				{
				} while (false == _waitFinish.WaitOne(FAILSAFE_THREAD_TIMEOUT) && _multiThreading.IsDoing);

				foreach (SignageExecuteData exeData in exeDataList)
				{
					if (ProcessResults.Completed != exeData.OneProjectorResult)
					{
						res = false;
					}
				}
			}
			_isAbort = false;
			return res;
		}

		/// <summary>
		/// Default accepts every projector; returning anything but Completed makes Execute report
		/// that result and skip the projector.
		/// </summary>
		protected virtual ProcessResults CheckBeforeExecute(SignageExecuteData data)
		{
			return ProcessResults.Completed;
		}

		#endregion

		#region  protected method

		protected virtual void OnOneProjectorDone(SignageExecuteData exeData)
		{
			OneProjectorEventArgs e = new OneProjectorEventArgs(exeData.PjInfo);
			e.ExecuteResult = exeData.OneProjectorResult;
			OneProjectorDone(this, e);
		}

		/// <summary>
		/// Called once per schedule from the finally block, so it fires even after an exception or
		/// an early stop.
		/// </summary>
		protected virtual void OnOneScheduleDone(ClsProjectorInfo pjInfo, ExecuteActorDataBase actorData)
		{
		}

		#endregion

		#region  private method

		private void _multiThreading_ThreadStarted(object obj)
		{
			SignageExecuteData exeData = (SignageExecuteData)obj;

			foreach (ExecuteActorDataBase actorData in exeData.ExeActorDataList)
			{
				// Each schedule starts fresh at InitState and steps until a state reports IsEnd;
				// progress is published before every step.
				SignageExecuteStateBase state = new InitState(actorData);
				try
				{
					while (false == state.IsEnd)
					{
						onProgressChanged();
						state = state.Execute();
					}

					if (state is CompleteState)
					{
						actorData.OneScheduleResult = ProcessResults.Completed;
					}
					else if (state is CancelState)
					{
						actorData.OneScheduleResult = ProcessResults.Aborted;
					}
					else
					{
						//何らかの超えている可能性がある場合には後続のスケジュール処理を行わないからbreakすべき
						if (ProcessResults.Error_CapacityOver == actorData.OneScheduleResult || ProcessResults.Error_NoFreeSpace == actorData.OneScheduleResult)
						{
							break;
						}

						// Busy, authentication and reset errors mark the schedule Error_Unexecuted
						// and also skip the rest.
						if (ErrorCode.ERR_AP_BUSY == actorData.SignageErrorDetail ||
							ErrorCode.ERR_AP_AUTHEN == actorData.SignageErrorDetail ||
							ErrorCode.ERR_AP_RESET == actorData.SignageErrorDetail)
						{
							actorData.OneScheduleResult = ProcessResults.Error_Unexecuted;
							break;
						}
						// Keeps any specific error a state already stored and only fills in a
						// generic one.
						if (ProcessResults.Undifined == actorData.OneScheduleResult)
						{
							actorData.OneScheduleResult = ProcessResults.Error_Incompleted;
						}

					}
				}
				catch
				{
					// Any exception from a state or actor counts as incomplete; the loop then goes
					// on to the next schedule unless aborted.
					actorData.OneScheduleResult = ProcessResults.Error_Incompleted;
				}
				finally
				{
					onProgressChanged();
					OnOneScheduleDone(exeData.PjInfo, actorData);
				}

				if (_isAbort)
				{
					break;
				}
			}
			// Runs even when the loop broke early, so every projector gets a result and a
			// OneProjectorDone event.
			updateProcessResult(ref exeData);
			OnOneProjectorDone(exeData);
		}

		private void _multiThreading_Finished(object sender, EventArgs e)
		{
			_waitFinish.Set();
		}

		/// <summary>
		/// Returns Empty for any read, decrypt or parse failure and for unsupported root names,
		/// because convStringToXmlRoot throws NotSupportedException and the general catch swallows
		/// it.
		/// </summary>
		protected XmlRoot getXmlRoot(string filePath)
		{
			try
			{
				XmlElement xmlElement = getXmlElement(filePath, _is_crypt);
				return convStringToXmlRoot(xmlElement.Name);
			}
			catch (XmlException)
			{
			}
			catch (CryptographicException)
			{
			}
			catch (Exception)
			{
			}
			return XmlRoot.Empty;
		}

		/// <summary>
		/// 'interrupt' and 'loginaccount' both map to Interrupt; any other non-empty name throws
		/// NotSupportedException, which getXmlRoot turns into Empty.
		/// </summary>
		protected XmlRoot convStringToXmlRoot(string rootName)
		{
			if (string.IsNullOrEmpty(rootName))
			{
				return XmlRoot.Empty;
			}
			switch (rootName)
			{
				case "item":
					return XmlRoot.Item;
				case "playlist":
					return XmlRoot.PlayList;
				case "day":
					return XmlRoot.Day;
				case "schedule":
					return XmlRoot.Schedule;
				case "weekday":
					return XmlRoot.Weekday;
				case "interrupt":
				case "loginaccount":
					return XmlRoot.Interrupt;
				case "environment":
					return XmlRoot.Environment;
				case "default":
					return XmlRoot.Default;
				default:
					throw new NotSupportedException();
			}
		}

		protected WeekdayCode getWeekdayCode(string filePath)
		{
			string fileName = Path.GetFileNameWithoutExtension(filePath);
			// Enum.Parse is case-sensitive here and throws when the file name matches no
			// WeekdayCode name or number.
			return (WeekdayCode)Enum.Parse(typeof(WeekdayCode), fileName);
		}

		private XmlElement getXmlElement(string filePath, bool isCrypt)
		{
			XmlDocument xmlDocument = new XmlDocument();
			if (isCrypt)
			{
				using (Stream stream = Crypt.GetDecryptStream(filePath))
				{
					xmlDocument.Load(stream);
				}
			}
			else
			{
				xmlDocument.Load(filePath);
			}

			return xmlDocument.DocumentElement;
		}

		private void updateProcessResult(ref SignageExecuteData exeData)
		{
			// Results are taken in schedule order, so the first failure wins: for [Completed,
			// Error_Unexecuted, Aborted] the projector gets Error_Unexecuted; only all-Completed
			// gives Completed.
			List<ProcessResults> erroCodeList = exeData.ExeActorDataList.FindAll(item => ProcessResults.Completed != item.OneScheduleResult).ConvertAll(item => item.OneScheduleResult);
			if (0 < erroCodeList.Count)
			{
				exeData.OneProjectorResult = erroCodeList[0];
			}
			else
			{
				exeData.OneProjectorResult = ProcessResults.Completed;
			}
		}

		/// <summary>
		/// Recomputed from a snapshot of every work item each time, counting 100 points per
		/// schedule.
		/// </summary>
		private void onProgressChanged()
		{
			int currentProgress = 0;
			int totalProgress = 0;
			object[] dataList = _multiThreading.AllDataList.ToArray();
			foreach (object data in dataList)
			{
				SignageExecuteData exeData = data as SignageExecuteData;
				if (null != exeData)
				{
					// E.g. two projectors with 3 and 1 schedules give a total of 400; one schedule
					// in RunningState at 60 with the rest at 0 gives 60 of 400.
					totalProgress += exeData.ExeActorDataList.Count * 100;
					foreach (ExecuteActorDataBase actorData in exeData.ExeActorDataList)
					{
						currentProgress += actorData.ProgressStep;
					}
				}
			}
			ProgressChanged(this, new ProgressChangedEventArgs(currentProgress, totalProgress));
		}

		#endregion
	}
}
