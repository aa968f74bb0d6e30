/*
 * Keeps per-device AC voltage samples in three in-memory caches (today's history, a short rolling
 * monitor window, and earlier days) and persists them through ACVoltageHistoryFileController. Add
 * validates the device and the sample. It then feeds the same sample into the history list at the
 * history interval and into the monitor list at the monitor interval, merging samples that fall
 * into the same interval slot, and finally trims the monitor window. Readers copy entries out
 * under _lockObj, loading today's or past data from files the first time a device has no cache
 * entry. DeleteOldACVoltageHistory rolls finished days from today's list into the past cache,
 * trims old data, deletes old files and compresses history. The add, read, clear and cleanup paths
 * all take _lockObj around cache access.
 */
using Privatra;
using TALTEREL.ACVoltageLog;
using TALTEREL.ProjectorInformation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;

namespace TALTEREL.Controller
{
	/// <summary>
	/// 交流電圧履歴Dataクラス
	/// </summary>
	public class ACVoltageHistoryManager
	{
		/// <summary>
		/// Does all file reading, writing, deleting and compressing for this class; the
		/// StopServiceFlag property below is stored here rather than in this class.
		/// </summary>
		private ACVoltageHistoryFileController _fileController = new ACVoltageHistoryFileController();

		//交流電圧履歴リスト(保存リスト)
		//複数デバイスが接続された場合、この交流電圧履歴リストは、接続された台数分作成される。
		private List<ACVoltageHistoryList> _acvoltageHistoryList = new List<ACVoltageHistoryList>();

		//交流電圧履歴モニターリスト(通信モニター用リスト)
		private List<ACVoltageHistoryList> _acvoltageMonitorList = new List<ACVoltageHistoryList>();

		//lock object
		private object _lockObj = new object();

		//前日以前のデータのリスト
		private List<ACVoltageHistoryList> _pastHistoryList = new List<ACVoltageHistoryList>();

		/// <summary>
		/// 交流電圧初回取得時に履歴データをロードするかどうか
		/// </summary>
		public const bool DEFAULT_INITIAL_LOAD_HISTORY = true;

		/// <summary>
		/// 交流電圧履歴保存最大保存日数(MAX)                   30日
		/// </summary>
		public const int DEFAULT_ACVOLTAGE_HISTORY_MAX_SAVE_DAYS = 30;

		/// <summary>
		/// 交流電圧履歴保存間隔秒数(default)                   300秒
		/// </summary>
		public const int DEFAULT_ACVOLTAGE_HISTORY_SAVE_INTERVAL_SECONDS = 300;

		/// <summary>
		/// 交流電圧モニター保存間隔秒数(default)               60秒
		/// </summary>
		public const int DEFAULT_ACVOLTAGE_MONITOR_SAVE_INTERVAL_SECONDS = 60;

		/// <summary>
		/// 交流電圧モニター保存対象期間秒数(defalut)           3960秒(1時間6分) 
		/// </summary>
		public const int DEFAULT_ACVOLTAGE_MONITOR_SAVE_SPAN_SECONDS = 66 * 60;

		//singleton
		private static ACVoltageHistoryManager _instance = new ACVoltageHistoryManager();
		public static ACVoltageHistoryManager Instance
		{
			get { return _instance; }
		}

		public ACVoltageHistoryManager()
		{
		}

		/// <summary>
		/// サービス停止フラグ
		/// </summary>
		public bool StopServiceFlag
		{
			// Only forwards to the file controller, so the flag's value lives there.
			get { return _fileController.StopServiceFlag; }
			set { _fileController.StopServiceFlag = value; }
		}

		#region public methods

		/// <summary>
		/// 交流電圧履歴の読み込み
		/// </summary>
		/// <returns></returns>
		public ErrorId Load()
		{
			// Replaces today's cache wholesale with the file result. A null result becomes an
			// empty list so later Find calls do not fail, and the monitor list is left as it is.
			_acvoltageHistoryList = _fileController.Load();
			if (_acvoltageHistoryList == null)
			{
				_acvoltageHistoryList = new List<ACVoltageHistoryList>();
			}
			if (_acvoltageMonitorList == null)
			{
				_acvoltageMonitorList = new List<ACVoltageHistoryList>();
			}
			return ErrorId.Success;
		}

		/// <summary>
		/// 交流電圧履歴の保存
		/// </summary>
		/// <returns></returns>
		public ErrorId Save()
		{
			List<ACVoltageHistoryList> tmpACVoltageList = null;
			// Only the outer list is copied under the lock. The per-device ACVoltageHistoryList
			// objects are shared, so the copy guards the file write against devices being added or
			// removed, not against samples changing.
			lock (_lockObj)
			{
				//_acvoltageHistoryListは、クローン化
				tmpACVoltageList = new List<ACVoltageHistoryList>(_acvoltageHistoryList);
			}
			return _fileController.Save(tmpACVoltageList);
		}

		/// <summary>
		/// 交流電圧履歴の保存
		/// </summary>
		/// <returns></returns>
		public ErrorId Save(Guid deviceId, DateTime saveDateTime)
		{
			ACVoltageHistoryList tmpACVoltageList = null;
			lock (_lockObj)
			{
				// Copies the device's entries for today into a detached list so the file write at
				// the end runs outside the lock. getTodayHistory may load the device from file and
				// cache it if it was not cached yet.
				tmpACVoltageList = new ACVoltageHistoryList(deviceId);
				tmpACVoltageList.ACVoltageList.AddRange(getTodayHistory(deviceId).ACVoltageList);
			}
			// When the device has no samples today, nothing is written and the call still reports
			// Success.
			if (tmpACVoltageList.IsExistsHistory == false)
				return ErrorId.Success;

			return _fileController.Save(tmpACVoltageList, saveDateTime);
		}

		/// <summary>
		/// ゼロバイトファイルが存在するなら、リカバリーする
		/// </summary>
		/// <returns></returns>
		public int RecoveryZeroFile()
		{
			List<ACVoltageHistoryList> tmpACVoltageList = null;
			lock (_lockObj)
			{
				//_acvoltageHistoryListは、クローン化
				tmpACVoltageList = new List<ACVoltageHistoryList>(_acvoltageHistoryList);
			}
			// Uses the same shallow snapshot as Save() and returns the file controller's int
			// result unchanged.
			return _fileController.RecoveryZeroFile(tmpACVoltageList);
		}

		/// <summary>
		/// Unlike GetTodayHistory, this returns the cached list object itself rather than a copy,
		/// so later Add calls show up in it and the caller reads it outside the lock.
		/// </summary>
		public ACVoltageHistoryList GetFirstHistory(Guid deviceId)
		{
			ACVoltageHistoryList ret = null;
			lock (_lockObj)
			{
				ret = getTodayHistory(deviceId);
			}
			return ret;
		}

		/// <summary>
		/// WebUIのために当日の交流電圧履歴を取得する。
		/// </summary>
		/// <param name="deviceId"></param>
		/// <returns></returns>
		public ACVoltageHistoryList GetTodayHistory(Guid deviceId)
		{
			// Returns a fresh list holding today's entries, so callers can enumerate it while Add
			// keeps writing to the cache.
			ACVoltageHistoryList ret = new ACVoltageHistoryList(deviceId);
			lock (_lockObj)
			{
				ACVoltageHistoryList lstTodayDataMem = getTodayHistory(deviceId);
				ret.ACVoltageList.AddRange(lstTodayDataMem.ACVoltageList);
			}
			return ret;
		}

		/// <summary>
		/// WebUIのために当日＋前日の交流電圧履歴を取得する
		/// このメソッドをコールするとき必ず、呼び出し側で
		/// SystemManager.Instance.LOG_HISTORY_LOCK_OBJと
		/// ProjectorLogManager.Instance.LOG_HISTORY_LOCK_OBJをlockしている。
		/// </summary>
		/// <param name="deviceId"></param>
		/// <returns></returns>
		public ACVoltageHistoryList GetHistory(Guid deviceId)
		{
			ACVoltageHistoryList ret = new ACVoltageHistoryList(deviceId);
			lock (_lockObj)
			{
				ACVoltageHistoryList lstTodayDataMem = getTodayHistory(deviceId);
				ret.ACVoltageList.AddRange(lstTodayDataMem.ACVoltageList);
				// Past data is looked up relative to the newest sample from today, or to the
				// current time when today is empty; for example, a last sample at 09:55 today
				// leads to getPastHistory(deviceId, today 09:55).
				DateTime tagDateTime = DateTime.Now;
				if (lstTodayDataMem.IsExistsHistory == true)
				{
					tagDateTime = lstTodayDataMem.ACVoltageList[lstTodayDataMem.ACVoltageList.Count - 1].SaveDateTime;
				}
				ACVoltageHistoryList lstPastDataMem = getPastHistory(deviceId, tagDateTime);
				// Past entries are inserted in front, so the result runs from past days to today
				// as long as each part is in time order.
				ret.ACVoltageList.InsertRange(0, lstPastDataMem.ACVoltageList);
			}
			return ret;
		}

		/// <summary>
		/// WebUIのために前日分の交流電圧履歴(Swa700の出荷履歴含む)を取得する
		/// </summary>
		/// <param name="deviceId"></param>
		/// <returns></returns>
		public List<string> GetPastMaintenanceLog(Guid deviceId, bool periodSpecFlag = false)
		{
			List<string> ret = null;
			lock (_lockObj)
			{
				// The file read happens under _lockObj, while the US log conversion of the
				// returned lines runs after the lock is released.
				ret = _fileController.LoadPastMaintenanceLog(deviceId, periodSpecFlag);
			}
			SystemManager.Instance.ConvertUSLog(ref ret);
			return ret;
		}

		/// <summary>
		/// WebUIのためにモニターデータを取得する
		/// </summary>
		/// <param name="deviceId"></param>
		/// <returns></returns>
		public ACVoltageHistoryList GetMonitorData(Guid deviceId)
		{
			ACVoltageHistoryList ret = new ACVoltageHistoryList(deviceId);
			lock (_lockObj)
			{
				ACVoltageHistoryList lstMonitorDataMem = getMonitorData(deviceId);
				ret.ACVoltageList.AddRange(lstMonitorDataMem.ACVoltageList);
			}
			return ret;
		}

		/// <summary>
		/// 交流電圧履歴に追加し、次に
		/// モニターリストにも追加する
		/// </summary>
		/// <param name="deviceInfo"></param>
		/// <param name="saveDateTime"></param>
		/// <param name="acVoltageData"></param>
		/// <returns></returns>
		public ErrorId Add(DeviceInfoBase deviceInfo, DateTime saveDateTime, ProjectorInternalData acVoltageData)
		{
			// Rejects a null device, or one whose status is not Connected, before the sample
			// itself is checked.
			ErrorId ret = checkSave(deviceInfo);
			if (ret != ErrorId.Success)
				return ret;
			if (acVoltageData == null || acVoltageData.IsValueValid == false)
				return ErrorId.ClassACVoltageParameterError;

			//交流電圧履歴に追加
			add(ref _acvoltageHistoryList, deviceInfo, saveDateTime, acVoltageData, AppConfigManager.Instance.Config.AcvoltageHistorySaveIntervalSeconds, true);
			//モニターリストに追加
			add(ref _acvoltageMonitorList, deviceInfo, saveDateTime, acVoltageData, AppConfigManager.Instance.Config.AcvoltageMonitorSaveIntervalSeconds, false);

			//一個のモニターデータに追加するのが終わったあとは、古いモニターデータを削除する
			deleteMonitorData();

			// The ErrorId values from the two add calls are not passed on; only the validation
			// failures above reach the caller.
			return ErrorId.Success;
		}

		/// <summary>
		/// 指定した装置の交流電圧履歴をクリアする。
		/// </summary>
		/// <param name="deviceId"></param>
		/// <returns></returns>
		public ErrorId Clear(Guid deviceId)
		{
			ErrorId ret = ErrorId.Success;
			lock (_lockObj)
			{
				// Each of the three caches is cleared on its own, and RemoveAll drops every entry
				// with this id, including duplicates.
				ACVoltageHistoryList pastHistory = _pastHistoryList.Find(item => item.DeviceId.Equals(deviceId));
				if (pastHistory != null)
				{
					_pastHistoryList.RemoveAll(item => item.DeviceId.Equals(deviceId));
				}

				ACVoltageHistoryList acvoltageHistory = _acvoltageHistoryList.Find(item => item.DeviceId.Equals(deviceId));
				if (acvoltageHistory != null)
				{
					_acvoltageHistoryList.RemoveAll(item => item.DeviceId.Equals(deviceId));
				}

				ACVoltageHistoryList monitorHistory = _acvoltageMonitorList.Find(item => item.DeviceId.Equals(deviceId));
				if (monitorHistory != null)
				{
					_acvoltageMonitorList.RemoveAll(item => item.DeviceId.Equals(deviceId));
				}
			}
			lock (_lockObj)
			{
				// Clear returns the result of deleting the device's files. By this point memory
				// has already been cleared, whatever that result is.
				ret = _fileController.Delete(deviceId);
			}

			return ret;
		}
		#endregion public methods

		#region 設定最大日数を超える古い交流電圧履歴データを削除

		/// <summary>
		/// 設定最大日数を超える古い交流電圧履歴データを削除する。
		/// </summary>
		public ErrorId DeleteOldACVoltageHistory()
		{
			ErrorId ret = ErrorId.Success;
			// Builds a days-only span, so a setting of 30 gives 30.00:00:00. The same span is used
			// for trimming memory and for deleting files.
			TimeSpan deleteTimeSpan = new TimeSpan(AppConfigManager.Instance.Config.AcvoltageHistoryMaxSaveDays, 0, 0, 0);
			lock (_lockObj)
			{
				//前日以前
				//1. 先ず、前日以前のデータの削除処理を行う
				for (int i = 0; i < _pastHistoryList.Count; i++)
				{
					// Trims each past list by age through DeleteOldDate; today's lists are handled
					// by the rollover loop below instead.
					_pastHistoryList[i].DeleteOldDate(deleteTimeSpan);
				}
				//2. 当日以降、_acvoltageHistoryListの各プロジェクタのデータ中
				//    最後の交流電圧の保存日: localDateTimeと異なっていたら→別の日付と判断し、
				//_pastHisttoryListにaddし、_acvoltageHistirylist中のデータを削除する。
				DateTime now = DateTime.Now;
				for (int i = 0; i < _acvoltageHistoryList.Count; i++)
				{
					ACVoltageHistoryList deviceHistory = _acvoltageHistoryList[i];
					if (deviceHistory != null && deviceHistory.IsExistsHistory == true)
					{
						// The last sample's date decides rollover. For example, a last sample at
						// 23:58 yesterday with now at 00:05 gives different dates, so the samples
						// are appended to the device's past list when one exists, and the list is
						// emptied.
						if (deviceHistory.ACVoltageList[deviceHistory.ACVoltageList.Count - 1].SaveDateTime.Date != now.Date)
						{
							ACVoltageHistoryList find = _pastHistoryList.Find(item => item.DeviceId.Equals(deviceHistory.DeviceId));
							if (find != null)
							{
								find.ACVoltageList.AddRange(deviceHistory.ACVoltageList);
							}
							deviceHistory.ACVoltageList.Clear();
						}
					}
				}
			}
			lock (_lockObj)
			{
				// Old files are deleted with the same span after the memory work, and compression
				// then follows in its own lock using the SaveHistoryCompress setting.
				ret = _fileController.Delete(deleteTimeSpan);
			}
			lock (_lockObj)
			{
				_fileController.CompressHistory(AppConfigManager.Instance.Config.SaveHistoryCompress);
			}
			return ret;
		}
		#endregion 設定最大日数を超える古い交流電圧履歴データを削除

		//private functions ----------------------
		private ErrorId checkSave(DeviceInfoBase deviceInfo)
		{
			if (deviceInfo == null)
				return ErrorId.DeviceBaseInfoError;
			// Samples are accepted only from a device whose connection status is Connected.
			if (deviceInfo.Status.ConnectStatus != ProjectorConnectStatus.Connected)
				return ErrorId.ClassProjectorNotConnectedToSave;
			return ErrorId.Success;
		}

		/// <summary>
		/// データのaddを行うメソッド　
		/// public methodから呼ぶこと
		/// </summary>
		/// <param name="acvoltageList"></param>
		/// <param name="deviceInfo"></param>
		/// <param name="saveDateTime"></param>
		/// <param name="acVoltageData"></param>
		/// <param name="saveIntervalSeconds"></param>
		/// <param name="crossDayCheck"></param>
		/// <returns></returns>
		private ErrorId add(ref List<ACVoltageHistoryList> acvoltageList, DeviceInfoBase deviceInfo, DateTime saveDateTime, ProjectorInternalData acVoltageData, int saveIntervalSeconds, bool crossDayCheck)
		{
			ErrorId ret = ErrorId.Success;
			// The sample is wrapped once and is then either appended to the device's list or
			// merged into its last entry.
			ACVoltageHistory acvoltageHistory = new ACVoltageHistory(saveDateTime, acVoltageData);
			lock (_lockObj)
			{
				try
				{
					// A device with no list yet gets one seeded with this sample, so no day check
					// or merge applies to its first sample.
					ACVoltageHistoryList acvoltageHistoryList = acvoltageList.Find(item => item.DeviceId.Equals(deviceInfo.Id));
					if (acvoltageHistoryList == null)
					{
						//交流電圧履歴リストは、新規device分の交流電圧履歴リストの追加
						ACVoltageHistoryList lh = new ACVoltageHistoryList(deviceInfo.Id, acvoltageHistory);
						acvoltageList.Add(lh);
					}
					else
					{
						if (acvoltageHistoryList.IsExistsHistory == false)
						{
							acvoltageHistoryList.Add(acvoltageHistory);
						}
						else
						{
							//最終データの取得
							ACVoltageHistory lastHistory = acvoltageHistoryList.GetLastHistory();
							//時刻が日をまたいでいたら、新規データを登録する。(日付チェック対象なら交流電圧データをクリアする)
							if (lastHistory.SaveDateTime.Date < saveDateTime.Date)
							{
								// A sample on a later calendar day than the last one is always
								// appended. Only the history list (crossDayCheck true) first moves
								// the earlier day's samples to the past cache and clears them; the
								// monitor list keeps them and relies on deleteMonitorData for
								// trimming.
								if (crossDayCheck == true)
								{
									ACVoltageHistoryList find = _pastHistoryList.Find(item => item.DeviceId.Equals(deviceInfo.Id));
									if (find != null)
									{
										find.ACVoltageList.AddRange(acvoltageHistoryList.ACVoltageList);
									}
									acvoltageHistoryList.ACVoltageList.Clear();
								}
								acvoltageHistoryList.Add(acvoltageHistory);
								return ErrorId.Success;
							}

							//マージする必要があるかどうかのチェック
							TimeSpan lastSpan = lastHistory.SaveDateTime.TimeOfDay;
							TimeSpan nowSpan = saveDateTime.TimeOfDay;
							// Both times are mapped to interval slots within the day, and a sample
							// in the same or an earlier slot is merged into the last entry. With
							// an interval of 300 and a last sample at 10:03:00, the last slot is
							// 36180/300 = 120. A sample at 10:04:30 gives 36270/300 = 120 and is
							// merged; one at 10:05:10 gives 36310/300 = 121 and is appended.
							int nowSeconds = (int)Math.Floor(nowSpan.TotalSeconds / saveIntervalSeconds);
							int lastSeconds = (int)Math.Floor(lastSpan.TotalSeconds / saveIntervalSeconds);
							if (nowSeconds <= lastSeconds)
							{
								//前回分とマージする
								lastHistory.Merge(acvoltageHistory);
							}
							else
							{
								//末尾に今回分を追加する
								acvoltageHistoryList.Add(acvoltageHistory);
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Any exception is logged and reported as Unknown, and the lock statement
					// still releases _lockObj.
					SystemManager.Instance.DebugLog("AddACVoltageHistory Error:" + ex.ToString());
					ret = ErrorId.Unknown;
				}
			}
			return ret;
		}

		/// <summary>
		/// 当日分の交流電圧履歴情報を取得
		/// </summary>
		/// <param name="deviceId"></param>
		/// <returns></returns>
		public ACVoltageHistoryList getTodayHistory(Guid deviceId)
		{
			// Takes no lock itself, and the callers shown invoke it inside _lockObj. On a cache
			// miss it loads today's file data, or creates an empty list, and caches either one, so
			// later calls are served from memory.
			var tmp = _acvoltageHistoryList.Find(item => item.DeviceId.Equals(deviceId));
			if (tmp == null)
			{
				//保存ファイルから取得する。
				tmp = _fileController.Load(deviceId, (int)HistoryType.Today, DateTime.Now);
				if (tmp == null)
				{
					tmp = new ACVoltageHistoryList(deviceId);
				}
				_acvoltageHistoryList.Add(tmp);
			}
			return tmp;
		}

		/// <summary>
		/// 前日以前の交流電圧履歴情報を取得
		/// </summary>
		/// <param name="deviceId"></param>
		/// <returns></returns>
		private ACVoltageHistoryList getPastHistory(Guid deviceId, DateTime now)
		{
			// Checks the cache first and then loads past data as of the given time. A loaded list
			// is cached only when it has samples and fewer than PastHistoryMaxCount devices are
			// cached; otherwise it is returned uncached and loaded again on the next call.
			var tmp = _pastHistoryList.Find(item => item.DeviceId.Equals(deviceId));
			if (tmp == null)
			{
				//保存ファイルから取得する。
				lock (_lockObj)
				{
					tmp = _fileController.Load(deviceId, (int)HistoryType.Past, now);
					if (tmp.IsExistsHistory == true)
					{
						if (_pastHistoryList.Count < AppConfigManager.Instance.Config.PastHistoryMaxCount)
						{
							_pastHistoryList.Add(tmp);
						}
					}
				}
			}
			return tmp;
		}

		/// <summary>
		/// モニターデータを取得
		/// </summary>
		/// <param name="deviceId"></param>
		/// <returns></returns>
		private ACVoltageHistoryList getMonitorData(Guid deviceId)
		{
			// On a miss an empty list is registered, and the recursive call below then finds it,
			// so the recursion goes only one level deep.
			var tmp = _acvoltageMonitorList.Find(item => item.DeviceId.Equals(deviceId));
			if (tmp != null)
			{
				return tmp;
			}

			//取得不成功なら、新規登録
			//次回以降は、存在するので問題ない。
			ACVoltageHistoryList lst = new ACVoltageHistoryList(deviceId);
			(_acvoltageMonitorList).Add(lst);
			return getMonitorData(deviceId);
		}

		/// <summary>
		/// モニターリストから古いデータの削除を行う
		/// </summary>
		private void deleteMonitorData()
		{
			// The cutoff is the service time truncated to the minute minus the span; for example,
			// 14:37:45 with 3960 s gives 13:31:00, which is passed to each device list's
			// DeleteOldDateTime.
			DateTime now = SystemManager.Instance.GetServiceDateTime();
			//現在より1時間6分前は保存データを消すする
			DateTime deleteDateTime = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
			deleteDateTime = deleteDateTime.Subtract(new TimeSpan(0, 0, AppConfigManager.Instance.Config.AcvoltageMonitorSaveSpanSeconds));
			lock (_lockObj)
			{
				_acvoltageMonitorList.ForEach(item =>
				{ item.DeleteOldDateTime(deleteDateTime); });
			}
		}
	}
}
