/*
 * Keeps per-device brightness-sensor and light-drive readings in memory and hands them to a file
 * controller for loading, saving, deletion and compression. Readings of the current day sit in one
 * list of per-device histories, filled through Add and add, which either start a new reading or
 * merge one into the last reading of the same save interval. Earlier days read from files are
 * cached in a second list whose size is capped by configuration, and GetHistory places those past
 * readings in front of today's. The header and data methods turn a history into comma-separated
 * text whose columns follow the history's color and segment lists, and access to both lists is
 * mainly serialized through _lockObj.
 */
using System;
using System.Collections.Generic;
using TALTEREL.BrightnessLog;
using TALTEREL.ProjectorInformation;
using TALTEREL.Resource;
using TALTEREL.ModelInformation;
using System.Linq;

namespace TALTEREL.Controller
{
	/// <summary>明るさ・光量グラフデータの管理クラス</summary>
	public class BrightnessSensorLightDriveHistoryManager
	{
		/// <summary>明るさ・光量ログをロードするかどうか デフォルト値</summary>
		public const bool DEFAULT_INITIAL_LOAD_HISTORY = true;

		/// <summary>明るさ・光量ログを保管する最大日数 デフォルト値</summary>
		public const int DEFAULT_BRIGHTNESS_HISTORY_MAX_SAVE_DAYS = 30;

		/// <summary>明るさ・光量ログを保管する時間間隔(秒) デフォルト値</summary>
		public const int DEFAULT_BRIGHTNESS_HISTORY_SAVE_INTERVAL_SECONDS = 1800;

		/// <summary>
		/// Shared instance returned by Instance, created when the class is first used.
		/// </summary>
		private static BrightnessSensorLightDriveHistoryManager _instance = new BrightnessSensorLightDriveHistoryManager();

		private BrightnessSensorLightDriveHistoryFileController _fileController = new BrightnessSensorLightDriveHistoryFileController();

		/// <summary>
		/// Today's readings, one entry per device id; getTodayHistory adds an entry, possibly
		/// empty, for any device it is asked about, so later lookups find it without reading files.
		/// </summary>
		private List<BrightnessSensorLightDriveHistoryList> _brightnessHistoryList = new List<BrightnessSensorLightDriveHistoryList>();

		private object _lockObj = new object();

		/// <summary>
		/// Earlier days' readings per device, filled lazily by getPastHistory; at a day change, add
		/// and DeleteOldBrightnessHistory append the finished day's readings to a device's entry
		/// here only when that device is already cached.
		/// </summary>
		private List<BrightnessSensorLightDriveHistoryList> _pastHistoryList = new List<BrightnessSensorLightDriveHistoryList>();

		/// <summary>*コンストラクタ*</summary>
		public BrightnessSensorLightDriveHistoryManager()
		{
		}

		public static BrightnessSensorLightDriveHistoryManager Instance{get{ return _instance; }}

		/// <summary>
		/// Passes straight through to the file controller; the manager itself never reads this
		/// flag.
		/// </summary>
		public bool StopServiceFlag
		{
			get { return _fileController.StopServiceFlag;}
			set { _fileController.StopServiceFlag = value;}
		}

		/// <summary>　明るさ・光量ログ読み込みを行う</summary>
		/// <returns>成功:SUCCESS　失敗:エラーコード</returns>
		public ErrorId Load()
		{
			// Replaces the whole today list with what the file controller returns, without taking
			// the lock; a null result becomes an empty list so later Find calls have a list to
			// search. The method returns SUCCESS in every case.
			_brightnessHistoryList = _fileController.Load();
			if(_brightnessHistoryList==null){
				_brightnessHistoryList = new List<BrightnessSensorLightDriveHistoryList>();
			}
			return ErrorId.SUCCESS;
		}

		/// <summary> 明るさ・光量ログ保存を行う</summary>
		/// <returns>成功:SUCCESS　失敗:エラーコード</returns>
		public ErrorId Save()
		{
			List<BrightnessSensorLightDriveHistoryList> brightnessHistoryList = null;

			lock (_lockObj)
			{
				// The copy is made under the lock so the file write can run outside it while add
				// keeps changing the original list; the entries themselves are shared with the
				// copy, not cloned.
				brightnessHistoryList = new List<BrightnessSensorLightDriveHistoryList>(_brightnessHistoryList);
			}

			return _fileController.Save(brightnessHistoryList);
		}

		/// <summary> 明るさ・光量ログ保存を行う</summary>
		/// <returns>成功:SUCCESS　失敗:エラーコード</returns>
		public ErrorId Save(Guid deviceId, DateTime saveDateTime)
		{
			BrightnessSensorLightDriveHistoryList history = null;
			lock (_lockObj)
			{
				// getTodayHistory may load the device from file or create an empty entry; an entry
				// with no readings writes nothing and still reports SUCCESS. The write itself runs
				// while the lock is held.
				history = getTodayHistory(deviceId);

				if (history.IsExistsHistory == false)
				{
					return ErrorId.SUCCESS;
				}

				return _fileController.Save(history, saveDateTime);
			}
		}


		public int RecoveryZeroFile()
		{
			List<BrightnessSensorLightDriveHistoryList> brightnessHistoryList = null;

			lock (_lockObj)
			{
				// Same snapshot approach as Save: copy under the lock, then hand the copy to the
				// file controller outside it.
				brightnessHistoryList = new List<BrightnessSensorLightDriveHistoryList>(_brightnessHistoryList);
			}

			return _fileController.RecoveryZeroFile(brightnessHistoryList);
		}

		/// <param name="deviceId">明るさ・光量ログを取得する機器のDeviceId</param>
		/// <returns>明るさ・光量ログのリスト</returns>
		public BrightnessSensorLightDriveHistoryList GetFirstHistory(Guid deviceId)
		{
			BrightnessSensorLightDriveHistoryList history = null;
			lock (_lockObj)
			{
				// Returns the cached entry itself rather than a copy, so the caller sees readings
				// that add appends afterwards.
				history = getTodayHistory(deviceId);
			}

			return history;
		}

		/// <param name="deviceId">明るさ・光量ログを取得する機器のDeviceId</param>
		/// <returns>明るさ・光量ログのリスト</returns>
		public BrightnessSensorLightDriveHistoryList GetTodayHistory(Guid deviceId)
		{
			// A new list object receives the elements of the four inner lists under the lock, so
			// the caller can enumerate the result while add keeps changing the cached entry; the
			// element objects are still shared.
			BrightnessSensorLightDriveHistoryList showHistory = new BrightnessSensorLightDriveHistoryList(deviceId);
			lock(_lockObj){
				BrightnessSensorLightDriveHistoryList todayHistory = getTodayHistory(deviceId);
				showHistory.BrightnessSensorLightDriveList.AddRange(todayHistory.BrightnessSensorLightDriveList);
				showHistory.LightColorNameList.AddRange(todayHistory.LightColorNameList);
				showHistory.ColorSegmentWheelStateList.AddRange(todayHistory.ColorSegmentWheelStateList);
				showHistory.ColorSegmentNameList.AddRange(todayHistory.ColorSegmentNameList);
			}
			return showHistory;
		}

		public List<string> GetPastMaintenanceLog(Guid deviceId, bool periodSpecFlag = false)
		{
			List<string> maintenanceLog = null;

			lock(_lockObj){
				// The file read is serialized with the other file-controller calls; the conversion
				// afterwards runs outside the lock and receives the list by ref, so it may replace
				// the returned list.
				maintenanceLog = _fileController.LoadPastMaintenanceLog(deviceId, periodSpecFlag);
			}

			SystemManager.Instance.ConvertUSLog(ref maintenanceLog);

			return maintenanceLog;
		}

		/// <param name="deviceId">明るさ・光量ログを取得する機器のDeviceId</param>
		/// <returns>明るさ・光量ログのリスト</returns>
		public BrightnessSensorLightDriveHistoryList GetHistory (Guid deviceId)
		{
			BrightnessSensorLightDriveHistoryList showHistory = new BrightnessSensorLightDriveHistoryList(deviceId);
			lock (_lockObj)
			{
				BrightnessSensorLightDriveHistoryList todayHistory = getTodayHistory(deviceId);
				showHistory.BrightnessSensorLightDriveList.AddRange(todayHistory.BrightnessSensorLightDriveList);
				showHistory.LightColorNameList.AddRange(todayHistory.LightColorNameList);
				showHistory.ColorSegmentWheelStateList.AddRange(todayHistory.ColorSegmentWheelStateList);
				showHistory.ColorSegmentNameList.AddRange(todayHistory.ColorSegmentNameList);
				// End point for loading past readings: the time of today's last reading when there
				// is one, otherwise the current time.
				DateTime endDateTime = DateTime.Now;
				if (todayHistory.IsExistsHistory == true)
				{
					endDateTime = todayHistory.BrightnessSensorLightDriveList[todayHistory.BrightnessSensorLightDriveList.Count - 1].SaveDateTime;
				}
				BrightnessSensorLightDriveHistoryList pastHistory = getPastHistory(deviceId, endDateTime);
				// Past readings go in front of today's, so the combined list shows the earlier
				// days first.
				showHistory.BrightnessSensorLightDriveList.InsertRange(0, pastHistory.BrightnessSensorLightDriveList);
				// Names and wheel states come from today when today has any and from the past
				// history otherwise; the two are never merged. Example: today holds 3 color names
				// and the past holds 2, so the result keeps today's 3.
				if (showHistory.LightColorNameList.Count == 0)
				{
					showHistory.LightColorNameList.AddRange(pastHistory.LightColorNameList);
				}

				if (showHistory.ColorSegmentWheelStateList.Count == 0)
				{
					showHistory.ColorSegmentWheelStateList.AddRange(pastHistory.ColorSegmentWheelStateList);
				}

				if (showHistory.ColorSegmentNameList.Count == 0)
				{
					showHistory.ColorSegmentNameList.AddRange(pastHistory.ColorSegmentNameList);
				}
			}
			return showHistory;
		}

		/// <param name="deviceInfo">明るさ・光量ログを保存する機器のDeviceInfo</param>
		/// <returns>成功:SUCCESS　失敗:エラーコード</returns>
		public ErrorId Add (DeviceInfoBase deviceInfo, DateTime saveDateTime)
		{
			ErrorId err = checkSave(deviceInfo);
			if (ErrorId.SUCCESS != err)
			{
				return err;
			}

			// A reading is stored only when the device reports brightness-sensor data and also
			// color brightness-sensor information; missing either returns CannotGetInfo.
			if (0 < deviceInfo.GetAssociatedData(InternalDataId.BrightnessSensorInfo).Count)
			{
				if (deviceInfo.GetAssociatedData(InternalDataId.ColorBrightnessSensorInformationInfo).Count <= 0)
				{
					return ErrorId.BrightnessSensorLightDriveHistoryManager_CannotGetInfo;
				}
			}
			else
			{
				return ErrorId.BrightnessSensorLightDriveHistoryManager_CannotGetInfo;
			}

			// The error code of add is not passed back; once the checks above pass, Add returns
			// SUCCESS.
			add(ref _brightnessHistoryList, deviceInfo, saveDateTime, AppConfigManager.Instance.Config.BrightnessSensorLightDriveHistorySaveIntervalSeconds);



			return ErrorId.SUCCESS;
		}

		/// <param name="deviceHistory">ヘッダーを解析する明るさ・光量ログ</param>
		public string GetBrightnessSensorLightDriveHistoryHeader(BrightnessSensorLightDriveHistoryList deviceHistory)
		{
			string ret = string.Empty;

			if (deviceHistory != null)
			{
				// Seven fixed columns come first; rows from
				// GetBrightnessSensorLightDriveHistoryData start at the set-runtime column and do
				// not write the date column.
				string setRuntime = ResourceManager.Instance.GetString("BrightnessSensorHistory.ItemNameDate") + ","
					+ ResourceManager.Instance.GetString("BrightnessSensorHistory.ItemNameSetRuntime") + ","
					+ ResourceManager.Instance.GetString("BrightnessSensorHistory.ItemNameLightOutput") + ","
					+ ResourceManager.Instance.GetString("BrightnessSensorHistory.ItemNameBrightnessControl") + ","
					+ ResourceManager.Instance.GetString("BrightnessSensorHistory.ItemNameDynamicContrast") + ","
					+ ResourceManager.Instance.GetString("BrightnessSensorHistory.ItemNameLIGHT1Runtime") + ","
					+ ResourceManager.Instance.GetString("BrightnessSensorHistory.ItemNameLIGHT2Runtime");
				string colorName = ResourceManager.Instance.GetString("BrightnessSensorHistory.ItemNameLightDrive");
				string lightSensor = ResourceManager.Instance.GetString("BrightnessSensorHistory.ItemNameBrightnessSensor");
				string speed = ResourceManager.Instance.GetString("BrightnessSensorHistory.ItemNameColorBrightnessSensorWheel");
				string segmentName = ResourceManager.Instance.GetString("BrightnessSensorHistory.ItemNameColorBrightnessSensorValue");
				ret = setRuntime;
				// After the fixed columns come one drive column per color, one sensor column per
				// color, one column per wheel state and one per segment. Example: 2 colors, 1
				// wheel state and 3 segments give 7+2+2+1+3 = 15 columns.
				foreach (var itemColorName in deviceHistory.LightColorNameList)
				{
						ret += "," + itemColorName.ColorName + colorName;
				}
				foreach (var itemColorName in deviceHistory.LightColorNameList)
				{
						ret += "," + itemColorName.ColorName + lightSensor;
				}
				foreach (var colorbrightnessSensorWheelStatus in deviceHistory.ColorSegmentWheelStateList)
				{
						// Every wheel state gets the same label; the loop variable serves only to
						// count.
						ret += "," + speed;
				}

				foreach (var itemSegmentName in deviceHistory.ColorSegmentNameList)
				{
						ret += "," + itemSegmentName.SegmentName + segmentName;
				}
			}

			return ret;
		}

		/// <param name="deviceId">明るさ・光量ログを取得する機器のDeviceId</param>
		public string GetBrightnessSensorLightDriveHistoryHeaderFromPastHistory(Guid deviceId)
		{
			// Reads straight from the file controller without using or filling the past cache; a
			// null result gives an empty header.
			BrightnessSensorLightDriveHistoryList deviceHistory = _fileController.Load(deviceId, 2, DateTime.Now, 1);
			return GetBrightnessSensorLightDriveHistoryHeader(deviceHistory);
		}

		/// <param name="deviceHistory">データを参照する明るさ・光量ログ</param>
		public string GetBrightnessSensorLightDriveHistoryData(BrightnessSensorLightDriveHistoryList deviceHistory, BrightnessSensorLightDriveHistory history)
		{
			string ret = string.Empty;
			// A reading with none of the four per-column lists filled yields an empty string, not
			// a row of empty fields.
			if (history.LightDriveRatioList.Count > 0 || history.BrightnessSensorList.Count > 0 ||
				history.ColorBrightnessSensorWheelStatusList.Count > 0 || history.ColorBrightnessSensorValueList.Count > 0)
			{ 
				ret += history.SetRuntime.ToString();
				ret += ",";
				// -1 marks a missing value and leaves the field empty; light output is held in
				// tenths, so 875 is written as 87.5.
				if(history.LightOutput != -1)
				{
					double lightOutput = history.LightOutput / 10.0;
					ret += lightOutput.ToString();
				}
				ret += ",";
				if(history.BrightnessControl != -1)
				{
					ret += history.BrightnessControl.ToString();
				}
				ret += ",";
				if(history.DynamicContrast != -1)
				{
					ret += history.DynamicContrast.ToString();
				}
				ret += ",";
				// Only the first two runtime entries are written, matching the LIGHT1 and LIGHT2
				// header columns; any further entries are ignored.
				if(history.LightRuntimeList.Count > 0)
				{
					if(history.LightRuntimeList[0].Runtime != -1)
					{
						ret += history.LightRuntimeList[0].Runtime.ToString();
					}
				}
				ret += ",";
				if(history.LightRuntimeList.Count > 1)
				{
					if(history.LightRuntimeList[1].Runtime != -1)
					{
						ret += history.LightRuntimeList[1].Runtime.ToString();
					}
				}

				// Column counts come from deviceHistory, not from the reading, so every row
				// matches the header's width; missing values become empty fields. Example: 3
				// colors but 2 drive ratios give ",a,b,".
				for (int count = 0; count < deviceHistory.LightColorNameList.Count; count++)
				{
					if (count < history.LightDriveRatioList.Count)
					{
						// Drive ratio is also held in tenths, so 500 is written as 50.
						double lightDriveRatio = history.LightDriveRatioList[count].DriveRatio / 10.0;
						ret += "," + lightDriveRatio.ToString();
					}
					else
					{
						ret += ",";
					}
				}

				// Sensor columns are counted by the color-name list as well, the same count used
				// for the drive columns above.
				for(int count = 0; count < deviceHistory.LightColorNameList.Count; count++)
				{
					if(count < history.BrightnessSensorList.Count)
					{
						ret += "," + history.BrightnessSensorList[count].SensorValue.ToString();
					}
					else
					{
						ret += ",";
					}
				}

				for (int count = 0; count < deviceHistory.ColorSegmentWheelStateList.Count; count++)
				{
					if (count < history.ColorBrightnessSensorWheelStatusList.Count)
					{
						ret += "," + history.ColorBrightnessSensorWheelStatusList[count].ColorBrightnessSensorWheelInfo.ToString();
					}
					else
					{
						ret += ",";
					}
				}

				for(int count = 0; count < deviceHistory.ColorSegmentNameList.Count; count++)
				{
					if(count < history.ColorBrightnessSensorValueList.Count)
					{
						ret += "," + history.ColorBrightnessSensorValueList[count].ColorBrightnessSensorValue.ToString();
					}
					else
					{
						ret += ",";
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// 設置プロジェクタの明るさ・光量グラフデータの削除
		/// </summary>
		/// <param name="deviceId"></param>
		/// <returns></returns>
		public ErrorId Clear(Guid deviceId)
		{
			ErrorId ret = ErrorId.SUCCESS;
			lock (_lockObj)
			{
				// Drops the device from both caches, so the next getTodayHistory or getPastHistory
				// call for it goes back to the file controller.
				BrightnessSensorLightDriveHistoryList pastItem = _pastHistoryList.Find(item => item.DeviceId.Equals(deviceId));
				if (pastItem != null)
				{
					_pastHistoryList.RemoveAll(item => item.DeviceId.Equals(deviceId));
				}

				BrightnessSensorLightDriveHistoryList todayItem = _brightnessHistoryList.Find(item => item.DeviceId.Equals(deviceId));
				if (todayItem != null)
				{
					_brightnessHistoryList.RemoveAll(item => item.DeviceId.Equals(deviceId));
				}
			}
			lock (_lockObj)
			{
				// The result of the file deletion is what Clear returns.
				ret = _fileController.Delete(deviceId);
			}
			return ret;
		}

		/// <summary>
		/// 古い明るさグラフデータを削除する
		/// </summary>
		/// <returns></returns>
		public ErrorId DeleteOldBrightnessHistory()
		{
			ErrorId ret = ErrorId.SUCCESS;

			// Maximum save days as a whole-day span, e.g. 30 gives 30 days, used both for the
			// cached past readings and for file deletion.
			TimeSpan span = new TimeSpan(AppConfigManager.Instance.Config.BrightnessSensorLightDriveHistoryMaxSaveDays, 0, 0, 0);

			DateTime now;
			lock (_lockObj)
			{
				for (int count = 0; count < _pastHistoryList.Count; count++)
				{
					_pastHistoryList[count].DeleteOldDate(span);
				}

				now = DateTime.Now;
				// Handles the day change for devices that got no new reading today: an entry whose
				// last reading has another date than now is appended to the past cache when that
				// device is cached there, and is cleared in either case.
				for (int count = 0; count < _brightnessHistoryList.Count; count++)
				{
					BrightnessSensorLightDriveHistoryList history = _brightnessHistoryList[count];
					if (history != null)
					{
						if (history.IsExistsHistory == true)
						{
							if (history.BrightnessSensorLightDriveList[history.BrightnessSensorLightDriveList.Count - 1].SaveDateTime.Date != now.Date)
							{
								BrightnessSensorLightDriveHistoryList pastHistory = _pastHistoryList.Find(item => item.DeviceId.Equals(history.DeviceId));
								if (pastHistory != null)
								{
									pastHistory.BrightnessSensorLightDriveList.AddRange(history.BrightnessSensorLightDriveList);
								}
								history.BrightnessSensorLightDriveList.Clear();
							}
						}
					}
				}
			}

			lock (_lockObj)
			{
				// The file-deletion result is returned; the result of the compression step below
				// is ignored.
				ret = _fileController.Delete(span);
			}
			lock (_lockObj)
			{
				_fileController.CompressHistory(AppConfigManager.Instance.Config.SaveHistoryCompress);
			}


			return ret;
		}

		/// <summary>
		/// 保存処理実施可能かのチェック
		/// </summary>
		/// <param name="deviceInfo"></param>
		/// <returns></returns>
		private ErrorId checkSave(DeviceInfoBase deviceInfo)
		{
			if (deviceInfo == null)
			{
				return ErrorId.DEVICE_INFO_IS_NULL;
			}

			// Only a device whose connection status is CONNECTED may store a reading.
			if (deviceInfo.Status.ConnectStatus != ProjectorConnectStatus.CONNECTED)
			{
				return ErrorId.PLUGIN_DEVICE_NOT_CONNECTED;
			}

			return ErrorId.SUCCESS;
		}

		/// <summary>
		/// 明るさ・光量ログデータを保管クラスに反映する
		/// </summary>
		/// <param name="brightnessList">明るさ・光量ログを格納するリスト</param>
		/// <param name="deviceInfo">明るさ・光量ログを保管する機器のDeviceInfo</param>
		/// <param name="saveDateTime">現在の日時</param>
		/// <param name="saveIntervalSeconds">明るさ・光量ログを保管する時間間隔</param>
		/// <returns>成功:SUCCESS　失敗:エラーコード</returns>
		private ErrorId add(ref List<BrightnessSensorLightDriveHistoryList> brightnessList, DeviceInfoBase deviceInfo,
							DateTime saveDateTime, int saveIntervalSeconds)
		{
			ErrorId ret = ErrorId.SUCCESS;
			// The reading is built and filled from deviceInfo before the lock is taken; when
			// SetLightInformation fails, nothing is stored.
			BrightnessSensorLightDriveHistory newHistory = new BrightnessSensorLightDriveHistory(saveDateTime);
			if (newHistory.SetLightInformation(deviceInfo) == false)
			{
				return ErrorId.BrightnessSensorLightDriveHistoryManager_CannotGetInfo;
			}
			lock (_lockObj)
			{
				try{
					BrightnessSensorLightDriveHistoryList list = brightnessList.Find(item => item.DeviceId.Equals(deviceInfo.Id));

					if (list == null)
					{
						// The first reading of an unknown device creates its entry and sets color
						// and segment names from deviceInfo.
						BrightnessSensorLightDriveHistoryList newList = new BrightnessSensorLightDriveHistoryList(deviceInfo.Id, newHistory);
						brightnessList.Add(newList);
						newList.SetLightColorName(deviceInfo);
						newList.SetColorSegmentName(deviceInfo);
					}
					else
					{
						// An entry with no readings, e.g. one created empty by getTodayHistory or
						// cleared at a day change, takes the reading as its first.
						if (list.IsExistsHistory == false)
						{
							list.Add(newHistory);
							list.SetLightColorName(deviceInfo);
							list.SetColorSegmentName(deviceInfo);
						}
						else
						{
							BrightnessSensorLightDriveHistory lastFirstHistory = list.GetLastHistory();
							// The first reading of a new day moves the stored readings of the
							// previous day to the past cache when that device is cached there.
							if (lastFirstHistory.SaveDateTime.Date < saveDateTime.Date)
							{
								BrightnessSensorLightDriveHistoryList pastHistory = _pastHistoryList.Find(item => item.DeviceId.Equals(deviceInfo.Id));
								if (pastHistory != null)
								{
									pastHistory.BrightnessSensorLightDriveList.AddRange(list.BrightnessSensorLightDriveList);
								}
								list.BrightnessSensorLightDriveList.Clear();
								list.Add(newHistory);
								list.SetLightColorName(deviceInfo);
								list.SetColorSegmentName(deviceInfo);
								return ErrorId.SUCCESS;
							}

							// Each time is mapped to an interval slot: seconds since midnight
							// divided by the interval, then floored. With 1800: 10:14:00 is 36840
							// s, slot 20; 10:29:59 is 37799 s, slot 20; 10:30:00 is 37800 s, slot
							// 21.
							TimeSpan lastFirstSpan = lastFirstHistory.SaveDateTime.TimeOfDay;
							TimeSpan newFirstSpan = saveDateTime.TimeOfDay;
							int newFirstIndex = (int)Math.Floor(newFirstSpan.TotalSeconds / saveIntervalSeconds);
							int lastFirstIndex = (int)Math.Floor(lastFirstSpan.TotalSeconds / saveIntervalSeconds);
							// A reading in the same slot as the last one, or an earlier slot on
							// the same day, is merged into the last reading instead of being
							// added.
							if (newFirstIndex <= lastFirstIndex)
							{
								lastFirstHistory.Merge(newHistory);
							}
							else
							{
								// A later slot appends a new reading, and the color and segment
								// names are refreshed from deviceInfo.
								list.Add(newHistory);
								list.SetLightColorName(deviceInfo);
								list.SetColorSegmentName(deviceInfo);
							}
						}
					}
				}
				catch (Exception e)
				{
					// Any exception inside the lock is logged and reported as AddError.
					SystemManager.Instance.DebugLog("AddBrightnessSensorLightDriveHistory Error:" + e.ToString());
					ret = ErrorId.BrightnessSensorLightDriveHistoryManager_AddError;
				}
			}


			return ret;
		}

		/// <param name="deviceId">明るさ・光量ログを取得する機器のDeviceId</param>
		private BrightnessSensorLightDriveHistoryList getTodayHistory(Guid deviceId)
		{
			// Callers hold the lock. An uncached device is loaded from file, or given an empty
			// entry when that returns null, and is cached either way, so the file is not read
			// again for it.
			BrightnessSensorLightDriveHistoryList history = _brightnessHistoryList.Find(item => item.DeviceId.Equals(deviceId));
			if (history == null)
			{
				history = _fileController.Load(deviceId, 1, DateTime.Now, 0);
				if( history == null)
				{
					history = new BrightnessSensorLightDriveHistoryList(deviceId);
				}
				_brightnessHistoryList.Add(history);
			}

			return history;
		}

		/// <param name="deviceId">明るさ・光量ログを取得する機器のDeviceId</param>
		/// <param name="now">明るさ・光量ログを取得する開始日時</param>
		private BrightnessSensorLightDriveHistoryList getPastHistory(Guid deviceId, DateTime now)
		{
			// The lookup runs without taking the lock itself; GetHistory already holds it, and C#
			// locks can be re-entered by the same thread.
			BrightnessSensorLightDriveHistoryList history = _pastHistoryList.Find(item => item.DeviceId.Equals(deviceId));
			if (history == null)
			{
				lock (_lockObj)
				{
					history = _fileController.Load(deviceId, 2, now, 0);
					if (history.IsExistsHistory == true)
					{
						// A loaded history is cached only when it has readings and the cache is
						// below PastHistoryMaxCount; otherwise it is returned uncached and is read
						// from file again on the next call.
						if (_pastHistoryList.Count < AppConfigManager.Instance.Config.PastHistoryMaxCount)
						{
							_pastHistoryList.Add(history);
						}
					}
				}
			}
			return history;
		}
	}
}
