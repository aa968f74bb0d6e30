/*
 * Stores per-device AC current history as XML files, one per device, in day folders named yyyyMMdd
 * inside the ACCurrent data folder, and reads, compresses, converts and prunes them. Save sends
 * each device list to the day folder of its save time through saveOneDevice. The Load overloads
 * and LoadPastMaintenanceLog walk the day folders and read files through loadOneFile.
 * CompressHistory turns the newest folder dated yesterday or earlier into .xzip files. When the
 * CSV mode setting is on, it also writes per-device CSV copies under a CSVLog subfolder via
 * createOneMaintenanceLog, and LoadPastMaintenanceLog later reads those back. Most public methods
 * first call setFolder, which recomputes the shared _logFolderPath field.
 */
using System;
using Privatra.Crypt;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using TALTEREL.DataAccesser;
using TALTEREL.Smtp;
using TALTEREL.ProjectorInformation;
using System.Diagnostics;
using TALTEREL.ACCurrentLog;
using System.Xml.Serialization;
using Ionic.Zip;



namespace TALTEREL.Controller
{
	/// <summary>
	/// Handle the ACCurrentHistory file
	/// </summary>
	public class ACCurrentHistoryFileController
	{
		#region Constant

		/// <summary>
		/// Default log folder name
		/// </summary>
		private const string DEFAULT_LOG_FOLDER_NAME = "ACCurrent";
		/// <summary>
		/// Default folder name with 1 date
		/// </summary>
		private const string DEFAULT_LOG_DATE_FOLDER_FORMAT = "yyyyMMdd";
		/// <summary>
		/// A base part of default log file name
		/// </summary>
		private const string DEFAULT_LOG_FILE_BASE_STRING = "ACCurrent_";
		/// <summary>
		/// Default log file extention
		/// </summary>
		private const string DEFAULT_LOG_FILE_EXTENTION =".xml";
		/// <summary>
		/// zip　extension
		/// </summary>
		private const string DEFAULT_ZIP_FILE_EXTENTION =".zip";
		/// <summary>
		/// .xzip　extension
		/// </summary>
		private const string DEFAULT_XZIP_FILE_EXTENTION = ".xzip";
		/// <summary>
		/// Day to compress the log
		/// </summary>
		private const int SAVED_FILE_DAY = -1;

		/// <summary>
		/// Default CSV log folder name
		/// </summary>
		private const string DEFAULT_CSVLOG_FOLDER_NAME = "CSVLog";		
		/// <summary>
		/// Default CSV log file extention
		/// </summary>
		private const string DEFAULT_CSV_FILE_EXTENTION =".csv";
		#endregion

		#region Member Variables

		/// <summary>
		/// path to the log folder
		/// </summary>
		private string _logFolderPath;
		/// <summary>
		/// Flag to stop the service
		/// </summary>
		private bool _stopServiceFlag;

		#endregion

		#region Properties
		/// <summary>
		/// Flag to stop the service
		/// </summary>
		public bool StopServiceFlag
		{
			get { return _stopServiceFlag; }
			set { _stopServiceFlag = value; }
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public ACCurrentHistoryFileController()
		{
			// Resolves and creates the ACCurrent folder up front, so _logFolderPath is set before
			// any other method runs.
			setFolder();
		}

		#endregion

		#region Reading from the devices
		/// <summary>
		/// Read out all devices log from the ACCurrentHistory files
		/// </summary>
		/// <returns>Device history data list( empty list if there is none) </returns>
		public List<ACCurrentHistoryList> Load()
		{
			// The result holds one entry per DeviceId; files for the same device found in
			// different day folders are merged into that entry.
			List<ACCurrentHistoryList> deviceHistoryList = new List<ACCurrentHistoryList>();

			setFolder();

			// This overload does not parse folder names, so any subfolder that contains
			// ACCurrent_*.xml files is read.
			string[] srcDirs = Directory.GetDirectories(_logFolderPath);
			if (srcDirs == null || srcDirs.Length == 0)
			{
				return deviceHistoryList;
			}
			for (int dirsIndex = 0; dirsIndex < srcDirs.Length; dirsIndex++)
			{
				string filter = DEFAULT_LOG_FILE_BASE_STRING + "*" + DEFAULT_LOG_FILE_EXTENTION;
				string[] srcFiles = Directory.GetFiles(srcDirs[dirsIndex], filter);
				if (srcFiles != null && srcFiles.Length != 0)
				{
					for (int filesIndex = 0; filesIndex < srcFiles.Length; filesIndex++)
					{
						// A file that fails to load is skipped after loadOneFile logs the error,
						// so one bad file does not stop the scan.
						ACCurrentHistoryList loadDeviceHistory = loadOneFile(srcFiles[filesIndex]);
						if (loadDeviceHistory != null)
						{
							// Linear search by DeviceId. Example: three day folders each hold a
							// file for device A; the first A file becomes the list entry and the
							// other two are passed to its Add.
							ACCurrentHistoryList addList = deviceHistoryList.Find(delegate(ACCurrentHistoryList item) { return item.DeviceId.Equals(loadDeviceHistory.DeviceId); });
							if (addList == null)
							{
								deviceHistoryList.Add(loadDeviceHistory);
							}
							else 
							{
								addList.Add(loadDeviceHistory);
							}
						}
					}
				}
			}
			return deviceHistoryList;
		}

		/// <summary>
		/// Read out history of 1 device from the ACCurrentHistory file
		/// </summary>
		/// <param name="deviceId">Id of the device to read the log</param>
		/// <returns>Device history data( empty list if there is none) </returns>
		public ACCurrentHistoryList Load(Guid deviceId, int proc, DateTime dtSeparationDate)
		{
			// Starts with an empty list that carries deviceId, so callers get a non-null result
			// even when no folder matches.
			ACCurrentHistoryList deviceHistoryList = new ACCurrentHistoryList(deviceId);

			setFolder();

			string[] srcDirs = Directory.GetDirectories(_logFolderPath);
			if (srcDirs == null || srcDirs.Length == 0)
			{
				return deviceHistoryList;
			}
			for (int dirsIndex = 0; dirsIndex < srcDirs.Length; dirsIndex++)
			{
				DateTime dtChack;

				// Folders whose names do not parse as yyyyMMdd are skipped; a parsed name yields
				// midnight of that day.
				if (DateTime.TryParseExact(
						Path.GetFileName(srcDirs[dirsIndex]),
						DEFAULT_LOG_DATE_FOLDER_FORMAT,
						DateTimeFormatInfo.InvariantInfo,
						DateTimeStyles.NoCurrentDateDefault,
						out dtChack))
				{
					// SystemManager.IsLogDate decides from proc and dtSeparationDate whether this
					// day belongs to the requested range.
					if (SystemManager.Instance.IsLogDate(proc, dtSeparationDate, dtChack))
					{
						string fileName = createLogFileName(srcDirs[dirsIndex], deviceId);
						string fileNameZip = fileName + DEFAULT_ZIP_FILE_EXTENTION;
						string fileNameXZip = fileName + DEFAULT_XZIP_FILE_EXTENTION;
						// The device counts as present if the plain .xml file exists or either its
						// .zip or .xzip sibling does; loadOneFile repeats the same check.
						if (File.Exists(fileName) || File.Exists(fileNameZip) || File.Exists(fileNameXZip))
						{
							// The plain .xml path is passed even when only a compressed sibling
							// exists, and XmlFileAccess receives that path.
							ACCurrentHistoryList loadDeviceHistory = loadOneFile(fileName);
							if (loadDeviceHistory != null)
							{
								deviceHistoryList.Add(loadDeviceHistory);
							}
						}
					}
				}
			}
			return deviceHistoryList;
		}

		/// <summary>
		/// load 1 file
		/// </summary>
		/// <param name="file">Filename to load</param>
		/// <returns>contents of the file(null if there is no file)</returns>
		private ACCurrentHistoryList loadOneFile(string file)
		{
			// Returns null both when no variant of the file exists and when reading fails, so
			// callers cannot tell the two cases apart.
			if (File.Exists(file) || File.Exists(file + DEFAULT_ZIP_FILE_EXTENTION) || File.Exists(file + DEFAULT_XZIP_FILE_EXTENTION))
			{
				// The using block disposes the accessor on both the success return and the failure
				// return.
				using (XmlFileAccess<ACCurrentHistoryList> fileAccess = new XmlFileAccess<ACCurrentHistoryList>(file, false, true))
				{
					ACCurrentHistoryList deviceHistoryList;
					// A false return or a null object counts as a failure; the logged error id is
					// E4041 in Monitor mode and E4051 otherwise.
					if (fileAccess.GetData(out deviceHistoryList) == false || deviceHistoryList == null)
					{
						if (ApplicationMode.Monitor == ApplicationInfo.Mode)
						{
							Logger.Instance.WriteErrorTrace(string.Format("Failed to read ACCurrentHistory file. ({0})", file), ErrorId.E4041);
						}
						else
						{
							Logger.Instance.WriteErrorTrace(string.Format("Failed to read ACCurrentHistory file. ({0})", file), ErrorId.E4051);
						}
						return null;
					}
					return deviceHistoryList;
				}
			}
			return null;
		}

		/// <summary>
		/// Read past logs from ACCurrentHistory files
		/// </summary>
		/// <param name="deviceId">Id of the device to read the log</param>
		/// <param name="periodSpecFlag">Flag to specify the loading period</param>
		/// <returns>Device history data( empty list if there is none) </returns>
		public List<string> LoadPastMaintenanceLog(Guid deviceId, bool periodSpecFlag = false)
		{
			// Returns the CSV lines for deviceId, one string per line, gathered day folder by day
			// folder; each day's lines keep their order within that day's CSV text.
			List<string> listAlldayLog =  new List<string>();

			setFolder();

			string[] srcDirs = Directory.GetDirectories(_logFolderPath);
			if (srcDirs == null || srcDirs.Length == 0)
			{
				return listAlldayLog;
			}
			// By default the range runs from the earliest date up to the current time minus one
			// day, and folder dates are midnight. Example: at 10:00 today the bound is yesterday
			// 10:00, so yesterday's folder falls inside it and today's does not.
			DateTime fromDate = DateTime.MinValue;
			DateTime toDate = DateTime.Now.AddDays(SAVED_FILE_DAY);
			// With periodSpecFlag the lower bound comes from GetPastDataPeriod and the upper bound
			// becomes yesterday's midnight. Yesterday's folder is still included because the
			// comparison is inclusive.
			if (periodSpecFlag)
			{
				(fromDate, toDate) = GetPastDataPeriod(srcDirs);
			}

			for (int dirsIndex = 0; dirsIndex < srcDirs.Length; dirsIndex++)
			{
				if (DateTime.TryParseExact(
						Path.GetFileName(srcDirs[dirsIndex]),
						DEFAULT_LOG_DATE_FOLDER_FORMAT,
						System.Globalization.DateTimeFormatInfo.InvariantInfo,
						DateTimeStyles.NoCurrentDateDefault, out DateTime dtDate) &&
					fromDate <= dtDate && dtDate <= toDate)
					// DateTime.Now.AddDays(SAVED_FILE_DAY) = 前日まで
				{
					// srcDirs entries already start with the log folder path. When that path is
					// rooted, Path.Combine drops the setFolder() prefix and uses the entry as
					// given. The resulting name matches createCSVLogFileName.
					string fileNameCSV = Path.Combine(setFolder(), srcDirs[dirsIndex], DEFAULT_CSVLOG_FOLDER_NAME, DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + ".csv" + DEFAULT_XZIP_FILE_EXTENTION);
					// When Crypt.IsFilledZeroFile reports false, the stored CSV is read back
					// through Compress.LoadEncryptCompressList. Otherwise, and only in CSV log
					// mode, the CSV is rebuilt from the day's XML.
					if (!Privatra.Crypt.Crypt.IsFilledZeroFile(fileNameCSV))
					{
						string aText = Compress.LoadEncryptCompressList(fileNameCSV);
						if (aText.Length > 0)
						{
							// Splitting on Environment.NewLine with RemoveEmptyEntries drops the
							// empty piece left after the final newline that convertXMLToCSVLog
							// writes.
							foreach (string stOneLog in aText.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
							{
								listAlldayLog.Add(stOneLog);
							}
						}
					}
					else if (AppConfigManager.Instance.Config.MaintenanceCSVLogMode)
					{
						#region HistoryからCSV取得
						// The CSV has to be deleted before createOneMaintenanceLog runs, because
						// that method returns E0 with empty text whenever the .csv.xzip already
						// exists.
						string fileName = createLogFileName(srcDirs[dirsIndex], deviceId);
						string fileNameZip = fileName + DEFAULT_ZIP_FILE_EXTENTION;
						string fileNameXZip = fileName + DEFAULT_XZIP_FILE_EXTENTION;

						// 0ファイル戻し
						Utility.DeleteFile(fileNameCSV);

						// その日の履歴がない場合はやらない
						if (File.Exists(fileName) || File.Exists(fileNameZip) || File.Exists(fileNameXZip))
						{
							string stOneDayLog = string.Empty;
							// On success stOneDayLog holds the newly built CSV text, which has
							// also been written as the new .csv.xzip. On failure this day adds no
							// lines.
							if (createOneMaintenanceLog(fileName, out stOneDayLog) == ErrorId.E0)
							{
								foreach (string stOneLog in stOneDayLog.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
								{
									listAlldayLog.Add(stOneLog);
								}
							}
						}
						#endregion
					}
				}
			}
			return listAlldayLog;
		}
		#endregion

		#region Save in the file
		/// <summary>
		/// Save the logs of all projectors in the ACCurrentHistory file
		/// </summary>
		/// <param name="deviceHistoryList">List of the devices to save</param>
		/// <returns>ErrorId</returns>
		public ErrorId Save(List<ACCurrentHistoryList> deviceHistoryList)
		{
			// Null or empty input means there is nothing to do, and the method reports success.
			if (deviceHistoryList == null || deviceHistoryList.Count <= 0)
			{
				return ErrorId.E0;
			}

			ErrorId result = ErrorId.E0;
			// One timestamp is taken for the whole batch, so every device lands in the same day
			// folder even if midnight passes during the loop.
			DateTime saveDate = DateTime.Now;

			foreach (ACCurrentHistoryList deviceHistory in deviceHistoryList)
			{
				ErrorId id = this.Save(deviceHistory, saveDate);
				// A failure does not stop the loop. The returned id is the last non-E0 result, so
				// an earlier failure is reported only if no later device fails.
				if (id != ErrorId.E0)
				{
					result = id;
				}
			}
			return result;
		}

		/// <summary>
		/// Save the log of 1 projector in the ACCurrentHistory file
		/// </summary>
		/// <param name="deviceHistory">deviceHistory to save</param>
		/// <returns>ErrorId(Device.ERRORID_ACCURRENT_HISTORY_WRITE_FAILURE is returned in case of failure in saving file)</returns>
		public ErrorId Save(ACCurrentHistoryList deviceHistory, DateTime saveDateTime)
		{
			if (deviceHistory == null)
			{
				return ErrorId.E0;
			}

			setFolder();

			ErrorId result = ErrorId.E0;
			try
			{
				// Only the date part picks the folder: any time on a given day maps to that day's
				// yyyyMMdd name, which saveOneDevice resolves under _logFolderPath.
				string folder = saveDateTime.Date.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);
				result = saveOneDevice(folder, deviceHistory);
			}
			catch(Exception ex)
			{
				// Any exception, including one from directory creation or serialization, is logged
				// and reported as E901 instead of propagating.
				Logger.Instance.WriteTrace("Failed to save ACCurrentHistory File.\n", ex);
				result = ErrorId.E901;
			}
			return result;
		}

		/// <summary>
		/// Save the log of 1 projector in the ACCurrentHistory file
		/// </summary>
		/// <param name="deviceHistory">deviceHistory to save</param>
		/// <returns>ErrorId(Device.ERRORID_ACCURRENT_HISTORY_WRITE_FAILURE is returned in case of failure in saving file)</returns>
		private ErrorId saveOneDevice(ACCurrentHistoryList deviceHistory)
		{
			//24時間でまたいでいないか確認
			Dictionary<string, List<ACCurrentHistory>> aHistoryDic = new Dictionary<string, List<ACCurrentHistory>>();
			// Entries are grouped by the calendar day of their SaveDateTime, so a list that spans
			// midnight is split into one file per day.
			foreach (ACCurrentHistory aHistory in deviceHistory.ACCurrentList)
			{
				string key = aHistory.SaveDateTime.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);
				if (aHistoryDic.ContainsKey(key))
				{
					aHistoryDic[key].Add(aHistory);
				}
				else
				{
					aHistoryDic.Add(key, new List<ACCurrentHistory>() { aHistory });
				}
			}
			ErrorId errId = ErrorId.E0;
			// 当日のデータかどうか
			DateTime dtNow = DateTime.Now;
			foreach (string key in aHistoryDic.Keys)
			{
				if (DateTime.TryParseExact(
						key,
						DEFAULT_LOG_DATE_FOLDER_FORMAT,
						DateTimeFormatInfo.InvariantInfo,
						DateTimeStyles.NoCurrentDateDefault,
						out DateTime chkDate))
				{
					// Day keys parse to midnight, so only today's key or a later one passes.
					// Example: at 10:00 today the bound is yesterday 10:00; today's midnight is
					// after it and yesterday's midnight is not, so older groups are not written.
					if (chkDate > dtNow.AddDays(-1))
					{
						// 更新データ
						ACCurrentHistoryList save = new ACCurrentHistoryList(deviceHistory.DeviceId);
						// Each day file receives only that day's entries, written through the
						// overload that takes a folder name.
						save.ACCurrentList = aHistoryDic[key];
						ErrorId ret = saveOneDevice(key, save);
						if (ret != ErrorId.E0)
						{
							errId = ret;
						}
					}
				}
			}
			return errId;
		}

		/// <summary>
		/// Save the log of 1 projector in the ACCurrentHistory file
		/// </summary>
		/// <param name="deviceHistory">deviceHistory to save</param>
		/// <returns>ErrorId(Device.ERRORID_ACCURRENT_HISTORY_WRITE_FAILURE is returned in case of failure in saving file)</returns>
		private ErrorId saveOneDevice(string parentFolder, ACCurrentHistoryList deviceHistory)
		{
			ErrorId result = ErrorId.E0;
			// parentFolder is a day folder name; createLogFileName anchors it under the log
			// folder.
			string fileName = createLogFileName(parentFolder, deviceHistory.DeviceId);
			// The day folder must exist before XmlFileAccess writes the file into it.
			Utility.CreateDirectory(Path.Combine(_logFolderPath, parentFolder));
			using (XmlFileAccess<ACCurrentHistoryList> fileAccess = new XmlFileAccess<ACCurrentHistoryList>(fileName, false, true))
			{
				// A false return from SetData maps to E4040 in Monitor mode and to E4050
				// otherwise.
				if (fileAccess.SetData(deviceHistory) == false)
				{
					if (ApplicationMode.Monitor == ApplicationInfo.Mode)
					{
						result = ErrorId.E4040;
					}
					else
					{
						result = ErrorId.E4050;
					}
					return result;
				}
			}
			return result;
		}

		/// <summary>
		/// For each device, rewrites today's history file from the in-memory list when
		/// Crypt.IsFilledZeroFile reports true for that file. Returns the number of files rewritten
		/// and logged.
		/// </summary>
		public int RecoveryZeroFile(List<ACCurrentHistoryList> deviceHistoryList)
		{
			int result = 0;
			if (deviceHistoryList == null || deviceHistoryList.Count <= 0)
			{
				return result;
			}

			foreach (ACCurrentHistoryList deviceHistory in deviceHistoryList)
			{
				if (deviceHistory == null)
				{
					return result;
				}

				setFolder();

				try
				{
					//24時間でまたいでいないか確認
					Dictionary<string, List<ACCurrentHistory>> aHistoryDic = new Dictionary<string, List<ACCurrentHistory>>();
					// Uses the same day grouping and today-only filter as saveOneDevice, per
					// device. An exception for one device is logged and the loop moves on to the
					// next device.
					foreach (ACCurrentHistory aHistory in deviceHistory.ACCurrentList)
					{
						string key = aHistory.SaveDateTime.ToString(DEFAULT_LOG_DATE_FOLDER_FORMAT);
						if (aHistoryDic.ContainsKey(key))
						{
							aHistoryDic[key].Add(aHistory);
						}
						else
						{
							aHistoryDic.Add(key, new List<ACCurrentHistory>() { aHistory });
						}
					}
					// 当日のデータかどうか
					DateTime dtNow = DateTime.Now;
					foreach (string key in aHistoryDic.Keys)
					{
						if (DateTime.TryParseExact(
								key,
								DEFAULT_LOG_DATE_FOLDER_FORMAT,
								DateTimeFormatInfo.InvariantInfo,
								DateTimeStyles.NoCurrentDateDefault,
								out DateTime chkDate))
						{
							if (chkDate > dtNow.AddDays(-1))
							{
								string fileName = createLogFileName(key, deviceHistory.DeviceId);
								// Only files flagged by this check are rewritten; other existing
								// files are left untouched.
								if (Privatra.Crypt.Crypt.IsFilledZeroFile(fileName))
								{
									ACCurrentHistoryList save = new ACCurrentHistoryList(deviceHistory.DeviceId);
									save.ACCurrentList = aHistoryDic[key];
									if (saveOneDevice(key, save) == ErrorId.E0)
									{
										result++;
										Logger.Instance.WriteInfoTrace("Recover " + key.ToString() + " " + Path.GetFileName(fileName));
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					Logger.Instance.WriteTrace(ex);
				}
				// CSVは見直しのため今回は戻さない
			}
			return result;
		}
		#endregion

		#region Delete Log
		/// <summary>
		/// Delete the log file of the specified projector
		/// </summary>
		/// <param name="deviceId">Id of the device to delete the log</param>
		/// <returns>ErrorId</returns>
		public ErrorId Delete(Guid deviceId)
		{
			setFolder();
			string[] srcDirs = Directory.GetDirectories(_logFolderPath);
			if (srcDirs == null || srcDirs.Length == 0)
			{
				return ErrorId.E0;
			}
			for (int dirsIndex = 0; dirsIndex < srcDirs.Length; dirsIndex++)
			{
				// srcDirs entries are full folder paths; when rooted, Path.Combine inside
				// createLogFileName keeps them as given.
				string fileName = createLogFileName(srcDirs[dirsIndex], deviceId);
				string fileNameXZip = fileName + DEFAULT_XZIP_FILE_EXTENTION;
				if (File.Exists(fileName) || File.Exists(fileNameXZip))
				{
					// .xzipファイルが存在する場合は消す対象
					if (File.Exists(fileNameXZip))
					{
						// When the .xzip exists, it is the file passed to DeleteFile.
						fileName = fileNameXZip;
					}
					// A deletion failure is only logged as a warning; the method continues with
					// the remaining folders and still returns E0.
					if (Utility.DeleteFile(fileName) == false)
					{
						Logger.Instance.WriteTrace(
							EventLogEntryType.Warning,
							ErrorId.E901,
							string.Format("Failed to delete ACCurrentHistory File ({0})", fileName));
					}
				}
				// The encrypted CSV copy under CSVLog is removed whether or not the XML existed.
				string fileNameCSV = createCSVLogFileName(srcDirs[dirsIndex], deviceId);
				if (File.Exists(fileNameCSV))
				{
					if (Utility.DeleteFile(fileNameCSV) == false)
					{
						Logger.Instance.WriteTrace(
							EventLogEntryType.Warning,
							ErrorId.E901,
							string.Format("Failed to delete ACCurrentHistory CSV Log File ({0})", fileNameCSV));
					}
				}

			}

			return ErrorId.E0;
		}

		/// <summary>
		/// Delete old ACCurrentHistory file data
		/// </summary>
		/// <param name="retention">log retention period</param>
		/// <returns>Result of the deletion</returns>
		public ErrorId Delete(TimeSpan retention)
		{
			ErrorId result = ErrorId.E0;
			setFolder();
			string[] dirs = Directory.GetDirectories(_logFolderPath);
			if (dirs == null || dirs.Length == 0)
			{
				return ErrorId.E0;
			}

			for (int idx = 0; idx < dirs.Length; idx++)
			{
				DateTime convertDir;
				// For a yyyyMMdd name without dots, GetFileNameWithoutExtension gives the same
				// text as GetFileName.
				if (DateTime.TryParseExact(
						Path.GetFileNameWithoutExtension(dirs[idx]),
						DEFAULT_LOG_DATE_FOLDER_FORMAT,
						DateTimeFormatInfo.InvariantInfo,
						DateTimeStyles.NoCurrentDateDefault,
						out convertDir))
				{
					// Utility.IsOverSpan decides, from the folder's midnight date and retention,
					// whether the whole day folder is past the retention period.
					if (Utility.IsOverSpan(convertDir, retention))
					{
						string delDir = dirs[idx];
						if (Directory.Exists(delDir))
						{
							// A failed deletion sets E4042 in Monitor mode or E4052 otherwise and
							// is logged. The remaining folders are still processed, and the last
							// failure's id is returned.
							if (Utility.DeleteFolder(delDir) == false)
							{
								if (ApplicationMode.Monitor == ApplicationInfo.Mode)
								{
									result = ErrorId.E4042;
								}
								else
								{
									result = ErrorId.E4052;
								}
								Logger.Instance.WriteTrace(
								EventLogEntryType.Warning,
								ErrorId.E901,
								string.Format("Failed to delete ACCurrentHistory Folder ({0})", delDir));
							}
						}
					}
				}
			}

			return result;
		}
		#endregion

		#region functions
		/// <summary>
		///  Compress the log files
		/// </summary>
		/// <param name="compressFlag"></param>
		/// <returns></returns>
		public ErrorId CompressHistory(bool compressFlag)
		{
			// Each call handles at most one day folder: the newest one dated yesterday or earlier.
			ErrorId result = ErrorId.E0;
			setFolder();
			SystemManager.Instance.DebugLog(">>> ACCurrentHistory Compress Start");
			string[] dirs = Directory.GetDirectories(_logFolderPath);
			if (dirs == null || dirs.Length == 0)
			{
				return ErrorId.E0;
			}
			// The paths share one prefix and differ only in the yyyyMMdd name, so sorting puts
			// them in date order and walking from the end visits the newest day first.
			Array.Sort(dirs);
			int compressedCount = 0;
			for (int idx = dirs.Length - 1; idx >= 0; idx--)
			{
				// StopServiceFlag is checked before each folder, each file and each compression
				// attempt, so a service stop ends the work early. A stop inside the file loop
				// still counts the folder and ends the outer loop.
				if (StopServiceFlag)
				{
					SystemManager.Instance.DebugLog("=== ACCurrentHistory Compress Stop");
					break;
				}
				DateTime convertDir;
				// Folders dated after now minus one day are skipped. Example: at 10:00 today the
				// bound is yesterday 10:00, so yesterday's midnight folder is the newest eligible
				// one and today's folder is never touched.
				if (DateTime.TryParseExact(
						Path.GetFileNameWithoutExtension(dirs[idx]),
						DEFAULT_LOG_DATE_FOLDER_FORMAT,
						DateTimeFormatInfo.InvariantInfo,
						DateTimeStyles.NoCurrentDateDefault,
						out convertDir))
				{
					// 前日以前の最新の日付フォルダを圧縮する
					if (convertDir <= DateTime.Now.AddDays(SAVED_FILE_DAY))
					{
						//Compress deal
						string[] xmlFiles = Directory.GetFiles(dirs[idx], "*" + DEFAULT_LOG_FILE_EXTENTION);
						// Every .xml file in the folder is handled, not only the ACCurrent_ ones.
						foreach (string fileName in xmlFiles)
						{
							if (StopServiceFlag)
							{
								SystemManager.Instance.DebugLog("=== ACCurrentHistory Compress Stop");
								break;
							}
							// メンテナンス情報ファイル
							if (AppConfigManager.Instance.Config.MaintenanceCSVLogMode)
							{
								string aText = string.Empty;
								// The CSV copy is made from the plain XML before compression
								// deletes it. createOneMaintenanceLog skips a file whose .csv.xzip
								// already exists, and its result is ignored here.
								createOneMaintenanceLog(fileName, out aText);
							}

							if (compressFlag)
							{
								//Compress a file
								string outfileName = fileName + DEFAULT_XZIP_FILE_EXTENTION;
								bool ret = false;
								// Compression is tried up to three times. The source XML is
								// deleted only after a successful attempt; otherwise E4043 is
								// recorded and logged, and the remaining files continue.
								for (int cnt = 0; cnt < 3; cnt++)
								{
									if (StopServiceFlag)
										break;

									ret = Compress.CompressForEncryptFile(fileName, outfileName);
									if (ret)
									{
										break;
									}
								}
								if (ret)
								{
									Utility.DeleteFile(fileName);
								}
								else
								{
									result = ErrorId.E4043;
									Logger.Instance.WriteErrorTrace(string.Format("Failed to compress ACCurrentHistory file. ({0})", fileName), result);
								}
							}
						}
						// 圧縮できたら抜ける
						compressedCount++;
						// Any eligible folder counts, even one whose files all failed or that held
						// no files, so the loop stops after the first folder dated yesterday or
						// earlier.
						if (compressedCount >= 1)
						{
							break;
						}
					}
				}
			}
			SystemManager.Instance.DebugLog("<<< ACCurrentHistory Compress End");

			return result;
		}

		/// <summary>
		/// Set the directory path to write in the ACCurrentHistory file
		/// </summary>
		/// <returns>path to the folder</returns>
		private string setFolder()
		{
			// The path is recomputed on every call from ApplicationInfo.DataFolderPath and created
			// if missing, so a later change to that path is picked up.
			_logFolderPath = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_LOG_FOLDER_NAME);
			Utility.CreateDirectory(_logFolderPath);
			return _logFolderPath;
		}

		/// <summary>
		/// Create RelativePath of the specified projector's log file
		/// </summary>
		/// <param name="parentFolder">parentFolder(2014xxxx)</param>		
		///	<returns>Relative path to the log file</returns>
		private string createLogFileName(string parentFolder, Guid deviceId)
		{
			// Example: day folder F and device G give <log folder>/F/ACCurrent_G.xml. The
			// compressed variants append .zip or .xzip to this name.
			string logFileName = DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + DEFAULT_LOG_FILE_EXTENTION;
			string fileName = Path.Combine(parentFolder, logFileName);
			return Path.Combine(setFolder(), fileName);
		}


		/// <summary>
		/// Create RelativePath of the specified projector's CSV log file
		/// </summary>
		/// <param name="deviceId">id of the specified projector</param>		
		/// <returns>Relative path to the csv log file</returns>
		private string createCSVLogFileName(string parentFolder, Guid deviceId)
		{
			// Gives <log folder>/<day>/CSVLog/ACCurrent_<id>.csv.xzip, the same path that
			// createOneMaintenanceLog writes.
			string logFileName = DEFAULT_LOG_FILE_BASE_STRING + deviceId.ToString() + ".csv" + DEFAULT_XZIP_FILE_EXTENTION;
			string fileName = Path.Combine(parentFolder, DEFAULT_CSVLOG_FOLDER_NAME, logFileName);
			return Path.Combine(setFolder(), fileName);
		}

		/// <summary>
		/// Create the log file of the maintenance
		/// </summary>
		/// <returns>ErrorId</returns>
		private ErrorId createOneMaintenanceLog(string xmlFile, out string stOneDayLog)
		{
			ErrorId result = ErrorId.E0;
			stOneDayLog = string.Empty;
			// From .../F/ACCurrent_G.xml this builds csvName ACCurrent_G.csv and the target
			// .../F/CSVLog/ACCurrent_G.csv.xzip.
			string csvName = Path.GetFileNameWithoutExtension(xmlFile) + DEFAULT_CSV_FILE_EXTENTION;
			string csvName_xzip = csvName + DEFAULT_XZIP_FILE_EXTENTION;

			string filePath = Path.GetDirectoryName(xmlFile);
			string csvfilePath = Path.Combine(filePath, DEFAULT_CSVLOG_FOLDER_NAME);

			string fileName = Path.Combine(Path.GetDirectoryName(xmlFile), DEFAULT_CSVLOG_FOLDER_NAME, csvName_xzip);
			// An existing CSV is never rebuilt: the method returns E0 with empty text. This is why
			// LoadPastMaintenanceLog deletes the CSV first when it needs the text.
			if (File.Exists(fileName))
			{
				return result;
			}

			ACCurrentHistoryList historyList = loadOneFile(xmlFile);
			// A missing, unreadable or empty history also returns E0 with empty text and writes no
			// CSV.
			if (historyList != null && historyList.IsExistsHistory)
			{
				stOneDayLog = convertXMLToCSVLog(historyList);

				if (stOneDayLog.Length > 0)
				{
					// The CSV text is encoded as UTF-8 bytes and wrapped in a memory stream for
					// Compress.SaveCompressEncryptFile, which also receives csvName.
					System.IO.MemoryStream mSteam = new System.IO.MemoryStream(
														System.Text.Encoding.GetEncoding("utf-8").GetBytes(stOneDayLog));

					Utility.CreateDirectory(csvfilePath);

					if (Compress.SaveCompressEncryptFile(mSteam, csvName, fileName))
					{
					}
					else
					{
						// A write failure reports E4040 even outside Monitor mode, and stOneDayLog
						// still holds the built text.
						result = ErrorId.E4040;
						Logger.Instance.WriteErrorTrace(string.Format("Failed to UpdatePastLog ACCurrentHistory file. ({0})", xmlFile), result);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// convert XML to CSV
		/// </summary>
		public string convertXMLToCSVLog(ACCurrentHistoryList historyList)
		{
			// Sorts the caller's ACCurrentList in place using the element type's default
			// comparison, then emits one time,current,status line per entry.
			string stCSVLog = string.Empty;
			// ソート
			historyList.ACCurrentList.Sort();

			// The timestamp format comes from SystemManager.getJPCSVFileDateFormat and is applied
			// to every line.
			string saveDateTimeFormat = SystemManager.Instance.getJPCSVFileDateFormat();
			foreach (ACCurrentHistory historyItem in historyList.ACCurrentList)
			{
				string stStatus = string.Empty;
				// Only Error and Warning get a label. Any other status leaves the third column
				// empty, giving a line such as <time>,<current>, with a trailing comma.
				switch (historyItem.ACCurrentStatus)
				{
					case ProjectorInternalData.ErrorStatus.Error:
						stStatus = "Error";
						break;
					case ProjectorInternalData.ErrorStatus.Warning:
						stStatus = "Warning";
						break;
					default:
						stStatus = string.Empty;
						break;
				}
				string stOneLog = string.Format("{0},{1},{2}",
								historyItem.SaveDateTime.ToString(saveDateTimeFormat),
								historyItem.ACCurrentData,
								stStatus);
				// Each line ends with Environment.NewLine, so the result ends with a newline when
				// the list has entries and is empty when the list is empty.
				stCSVLog += stOneLog + Environment.NewLine;
			}
			return stCSVLog;
		}

		/// <summary>
		/// FromDateを算出する
		/// </summary>
		/// <param name="dayFolders">年月日のフォルダ名振り配列</param>
		/// <returns></returns>
		private (DateTime, DateTime) GetPastDataPeriod(string[] dayFolders)
		{
			//過去何日の間というか、昨日までにする
			DateTime fromDate = DateTime.MinValue;
			// The upper bound is yesterday at midnight; folder dates are also midnight, so
			// yesterday's folder is included.
			DateTime toDate = DateTime.Now.Date.AddDays(SAVED_FILE_DAY);
			//ベースする日付
			DateTime baseDay = DateTime.Now.Date;
			List<DateTime> dayList = new List<DateTime>();

			// Any exception leaves fromDate at DateTime.MinValue, so the range falls back to
			// everything up to yesterday.
			try
			{
				//新しい日付から調べていく
				for (int i = dayFolders.Length - 1; i >= 0; i--)
				{
					// The loop walks the array from its end, so dayList holds the parsed dates in
					// the reverse of dayFolders' order; names that are not dates are skipped.
					if (DateTime.TryParseExact(
									Path.GetFileName(dayFolders[i]),
									DEFAULT_LOG_DATE_FOLDER_FORMAT,
									DateTimeFormatInfo.InvariantInfo,
									DateTimeStyles.NoCurrentDateDefault,
									out DateTime convertDate))
					{
						dayList.Add(convertDate);
					}
				}

				//日付の新しいものから指定日数分の日付が入っていればそれを代入
				if (dayList.Count > 0)
				{
					int past = AppConfigManager.Instance.Config.MaintenanceInfoFileHistoryDataOutputPastPeriod;
					// Picks the entry at index past, or the last entry when there are no more than
					// past dates. Example: with past 3 and ten dates, index 3 (the fourth date)
					// becomes fromDate; with two dates, index 1 is used.
					int idx = dayList.Count <= past ? dayList.Count - 1 : past;
					baseDay = dayList[idx];
					fromDate = baseDay.Date;//日付の00:00
				}
			}
			catch
			{
			}
			return (fromDate, toDate);
		}
		#endregion
	}
}
