/*
 * Answers remote requests about the maintenance report, application info, temperature history and
 * AC voltage history, reading live state from the AdvanceWarningInterface singleton. Each
 * per-device request resolves the device's tree node and rejects unknown, non-device or
 * disconnected nodes. Valid requests get a history list, which a builder filters to a time window
 * and groups into sections of records saved in consecutive intervals. Monitor variants take the
 * window end from the service clock truncated to the minute and use the monitor save span. Voltage
 * history can also be written to a CSV file; in CSV log mode, past log lines are combined with
 * today's records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TALTEREL.Configuration;
using TALTEREL.Controller;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteInterface.Data.Data_API;
using TALTEREL.Resource;
using TALTEREL.TemperatureLog;
using TALTEREL.ACVoltageLog;

namespace TALTEREL.RemoteServer
{
	public partial class AwsRemoteServer : AwsRemoteInterface
	{
		/// <summary>
		/// メンテナンスレポートの取得
		/// </summary>
		/// <param name="session_id">session id</param>
		/// <param name="client_type">クライアントソフトの種類</param>
		/// <param name="setting">対象機器設定情報</param>
		/// <param name="report">メンテナンスレポートの一覧</param>
		public ErrorId GetMaintenanceReport(Guid session_id, ClientSoftwareType client_type, MaintenanceReportSetting setting, out MaintenanceReport report)
		{
			// The tree and the error and warning dictionaries, keyed by device, are fetched once
			// and handed to the creator, which builds the report from them.
			TreeNodeBase projector_tree = AdvanceWarningInterface.Instance.GetProjectorTree();
			Dictionary<DeviceInfoBase, double> error_count_occured_device_list = AdvanceWarningInterface.Instance.GetErrorOccurDeviceList();
			Dictionary<DeviceInfoBase, double> warning_count_occured_device_list = AdvanceWarningInterface.Instance.GetWarningOccurDeviceList();

			MaintenanceReportListCreator list_creator = new MaintenanceReportListCreator(client_type, setting, projector_tree, error_count_occured_device_list, warning_count_occured_device_list);
			ErrorId result = list_creator.CreateInfo();
            // The report is taken from the creator whatever CreateInfo returned, so callers should
            // check the returned ErrorId before trusting its contents.
            report = list_creator.List;
            return result;
        }

		public TALTEREL.RemoteInterface.Data.RemoteApplicationInfo GetApplicationInfo()
		{
			string version_str = ApplicationInfo.GetVersionString();
			string copyright_str = ApplicationInfo.GetAppCopyright();
			// The definition file version is read from the folder named by
			// ApplicationInfo.DefinitionsFileFolder, not from the running assembly.
			string definition_ver_str = AdvanceWarningInterface.Instance.GetDefinitionFileVersionString(ApplicationInfo.DefinitionsFileFolder);

			return new TALTEREL.RemoteInterface.Data.RemoteApplicationInfo(version_str, copyright_str, definition_ver_str);
		}

		public ErrorId GetTemperatureTypeList(Guid session_id, Guid deviceId, out List<RemoteTemperatureType> typeList)
		{
			TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(deviceId);
			// Assigned before the first early return, so on every failure path the caller receives
			// an empty list rather than null.
			typeList = new List<RemoteTemperatureType>();
			if (node == null)
			{
				return ErrorId.CannotAcquireInformationBecauseDataIsNotAvailableFromProjector;
			}

			DeviceInfoBase device = node as DeviceInfoBase;
			if (device == null)
			{
				return ErrorId.CannotAcquireInformationBecauseDataIsNotAvailableFromProjector;
			}

			// The error id for a disconnected device is shared with the history calls, so the
			// client sees the same status-is-off code here.
			if (ProjectorConnectStatus.Disconnected == device.ConnectStatus)
			{
				return ErrorId.FailedGetTemperatureHistory_ProjectorStatusIsOff;
			}

			if (device.TemperaturePartsList == null || device.TemperaturePartsList.Count <= 0)
			{
				return ErrorId.NoTemperatureInformation;
			}

			List<TemperaturePartsData> partsList = device.TemperaturePartsList;
			// One type per entry of the device's current parts list, in list order, each paired
			// with its localized part name.
			for (int i = 0; i < partsList.Count; i++){
				TemperaturePartsData data = partsList[i];
				typeList.Add(new RemoteTemperatureType(data.PartsId, ResourceManager.Instance.GetPartsName(data.PartsId)));
			}

			return ErrorId.Success;
		}

		public ErrorId GetTemperatureHistory(Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, out List<RemoteTemperatureInfo> infoList, out TemperatureUnitType unitType)
		{
			infoList = new List<RemoteTemperatureInfo>();

			// The unit type is read before any device check, so it is filled in even when the
			// method returns an error.
			unitType = AdvanceWarningInterface.Instance.GetConfiguration().TemperatureInfo.UnitType;

			TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(deviceId);
			if (node == null)
			{
				return ErrorId.CannotAcquireInformationBecauseDataIsNotAvailableFromProjector;
			}

			DeviceInfoBase device = node as DeviceInfoBase;
			if (device == null)
			{
				return ErrorId.CannotAcquireInformationBecauseDataIsNotAvailableFromProjector;
			}

			if (ProjectorConnectStatus.Disconnected == device.ConnectStatus)
			{
				return ErrorId.FailedGetTemperatureHistory_ProjectorStatusIsOff;
			}

			if (device.TemperaturePartsList == null || device.TemperaturePartsList.Count <= 0)
			{
				return ErrorId.NoTemperatureInformation;
			}

			TemperatureHistoryList historyList = AdvanceWarningInterface.Instance.GetTemperatureHistoryList(deviceId);

			// The history save interval from the application config sets the width of the buckets
			// used to split the records into sections.
			return createRemoteTemperatureHistroy(historyList, startDateTime, endDateTime, AppConfigManager.Instance.Config.TemperatureHistorySaveIntervalSeconds, out infoList);
		}

		public ErrorId createRemoteTemperatureHistroy (TemperatureHistoryList historyList, DateTime start, DateTime end, int saveIntervalSeconds, out List<RemoteTemperatureInfo> infoList)
		{
			infoList = new List<RemoteTemperatureInfo>();

			// In Demo mode, a list without history is not rejected; the loop simply runs over
			// whatever records it holds, possibly none.
			if (ApplicationMode.Demo != ApplicationInfo.Mode)
			{
				if (!historyList.IsExistsHistory)
				{
					return ErrorId.NoTemperatureLogHistory;
				}
			}

			// The gap test below compares each record with the last one appended to its part, so
			// records must be visited in time order for sections to be correct.
			historyList.TemperatureList.Sort();

			foreach(TemperatureHistory history in historyList.TemperatureList)
			{
				DateTime dateTime = history.SaveDateTime;
				
				// Both bounds are inclusive: a record saved exactly at start or end is kept.
				if (dateTime < start || end < dateTime)
				{
					continue;
				}

				foreach (TemperaturePartsData orgPartsData in history.TemperaturePartsList)
				{
					// Records are grouped per PartsId; the first sighting of a part creates its
					// entry, and the second Find fetches that new or existing entry.
					RemoteTemperatureInfo info = infoList.Find(item => item.PartId == orgPartsData.PartsId);
					if (null == info)
					{
						RemoteTemperatureInfo newInfo = new RemoteTemperatureInfo(orgPartsData.PartsId, ResourceManager.Instance.GetPartsName(orgPartsData.PartsId));
						infoList.Add(newInfo);
					}

					info = infoList.Find(item => item.PartId == orgPartsData.PartsId);
					RemoteTemperatureData data = new RemoteTemperatureData(dateTime, orgPartsData);
					RemoteTemperatureSection section = info.GetLastDateTimeSection();
					// With no section yet, DateTime.MinValue yields bucket 0, so for real dates
					// the difference is large and the first record of a part opens section 0.
					DateTime lastDatetime = (null == section) ? DateTime.MinValue : section.GetLastDateTime();
					TimeSpan t1 = new TimeSpan(lastDatetime.Ticks);
					TimeSpan t2 = new TimeSpan(dateTime.Ticks);
					// Both times are turned into interval bucket numbers. With an interval of 60
					// s, a last record at 10:00:30 and a new one at 10:01:45 give buckets that
					// differ by 1, so they share a section. A new record at 10:03:10 differs by 3
					// and starts a new one.
					int nowSeconds = (int)Math.Floor(t2.TotalSeconds / saveIntervalSeconds);
					int lastSeconds = (int)Math.Floor(t1.TotalSeconds / saveIntervalSeconds);
					int valSeconds = nowSeconds - lastSeconds;
					// A difference of 0 or 1 means the record lies in the same or the next save
					// interval. Any larger gap marks missing saves and begins a new section.
					if (0 == valSeconds || 1 == valSeconds)
					{
						section.TemperatureDataList.Add(data);
					}
					else
					{
						int index = 0;
						if (null != section)
						{
							// Section indices count up from 0 per part, each new section taking
							// the previous last index plus one.
							index = section.SectionIndex + 1;
						}

						RemoteTemperatureSection newSection = new RemoteTemperatureSection(index);
						newSection.TemperatureDataList.Add(data);
						info.TemperatureSectionList.Add(newSection);
					}
				}
			}

			return ErrorId.Success;
		}

		/// <summary>
		/// Works like createRemoteTemperatureHistroy but has no Demo-mode exemption and groups
		/// parts by localized name instead of id, so two part ids with the same name merge into one
		/// entry.
		/// </summary>
		public ErrorId CreateGetDeviceTemperatureHistory(TemperatureHistoryList historyList, DateTime start, DateTime end, int saveIntervalSeconds, out List<DeviceTemperature> infoList)
		{
			infoList = new List<DeviceTemperature>();

			if (!historyList.IsExistsHistory)
			{
				return ErrorId.NoTemperatureLogHistory;
			}

			historyList.TemperatureList.Sort();

			foreach (TemperatureHistory history in historyList.TemperatureList)
			{
				DateTime dateTime = history.SaveDateTime;

				// The window test allows records just under one second outside it: with start
				// 10:00:00, a record at 09:59:59.5 gives -0.5 seconds, which is above -1, so it is
				// kept.
				if ((dateTime - start).TotalSeconds <= -1 || (end - dateTime).TotalSeconds <= -1)
				{
					continue;
				}

				foreach (TemperaturePartsData orgPartsData in history.TemperaturePartsList)
				{
					// GetPartsName is called for every existing entry on each lookup, so the cost
					// grows with the number of parts times records.
					DeviceTemperature info = infoList.Find(item => item.Name == ResourceManager.Instance.GetPartsName(orgPartsData.PartsId));
					if (null == info)
					{
						DeviceTemperature newInfo = new DeviceTemperature(ResourceManager.Instance.GetPartsName(orgPartsData.PartsId));
						infoList.Add(newInfo);
					}

					info = infoList.Find(item => item.Name == ResourceManager.Instance.GetPartsName(orgPartsData.PartsId));
					DeviceTemperatureData data = new DeviceTemperatureData(dateTime, orgPartsData);
					DeviceTemperatureSection section = info.GetLastDateTimeSection();
					DateTime lastDatetime = (null == section) ? DateTime.MinValue : section.GetLastDateTime();
					TimeSpan t1 = new TimeSpan(lastDatetime.Ticks);
					TimeSpan t2 = new TimeSpan(dateTime.Ticks);
					int nowSeconds = (int)Math.Floor(t2.TotalSeconds / saveIntervalSeconds);
					int lastSeconds = (int)Math.Floor(t1.TotalSeconds / saveIntervalSeconds);
					int valSeconds = nowSeconds - lastSeconds;
					if (0 == valSeconds || 1 == valSeconds)
					{
						section.TemperatureDataList.Add(data);
					}
					else
					{
						int index = 0;
						if (null != section)
						{
							index = section.SectionIndex + 1;
						}

						DeviceTemperatureSection newSection = new DeviceTemperatureSection(index);
						newSection.TemperatureDataList.Add(data);
						info.TemperatureSectionList.Add(newSection);
					}
				}
			}

			return ErrorId.Success;
		}

		public ErrorId GetDeviceTemperatureHistory(Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, out List<DeviceTemperature> infoList)
		{
			infoList = new List<DeviceTemperature>();
			
			TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(deviceId);
			// The cast comes before the null check; when node is null, as yields null too, so both
			// checks still reject it.
			DeviceInfoBase device = node as DeviceInfoBase;

			if (node == null)
			{
				return ErrorId.CannotAcquireInformationBecauseDataIsNotAvailableFromProjector;
			}

			if (device == null)
			{
				return ErrorId.CannotAcquireInformationBecauseDataIsNotAvailableFromProjector;
			}

			if (ProjectorConnectStatus.Disconnected == device.ConnectStatus)
			{
				return ErrorId.FailedGetTemperatureHistory_ProjectorStatusIsOff;
			}

			if (device.TemperaturePartsList == null || device.TemperaturePartsList.Count <= 0)
			{
				return ErrorId.NoTemperatureInformation;
			}

			TemperatureHistoryList historyList = AdvanceWarningInterface.Instance.GetTemperatureHistoryList(deviceId);

			return CreateGetDeviceTemperatureHistory(historyList, startDateTime, endDateTime, AppConfigManager.Instance.Config.TemperatureHistorySaveIntervalSeconds, out infoList);
		}

		public ErrorId GetTemperatureMonitor(Guid session_id, Guid deviceId, TimeSpan range, out List<RemoteTemperatureInfo> infoList, out TemperatureUnitType unitType, out DateTime serviceDateTime)
		{
			infoList = new List<RemoteTemperatureInfo>();
			// The service time stays at DateTime.MinValue on every failure path and is set only
			// once the monitor list is fetched.
			serviceDateTime = DateTime.MinValue;

			unitType = AdvanceWarningInterface.Instance.GetConfiguration().TemperatureInfo.UnitType;

			TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(deviceId);
			if (node == null)
			{
				return ErrorId.CannotAcquireInformationBecauseDataIsNotAvailableFromProjector;
			}

			DeviceInfoBase device = node as DeviceInfoBase;
			if (device == null)
			{
				return ErrorId.CannotAcquireInformationBecauseDataIsNotAvailableFromProjector;
			}

			if (ProjectorConnectStatus.Disconnected == device.ConnectStatus)
			{
				return ErrorId.FailedGetTemperatureHistory_ProjectorStatusIsOff;
			}

			if (device.TemperaturePartsList == null || device.TemperaturePartsList.Count <= 0)
			{
				return ErrorId.NoTemperatureInformation;
			}

			TemperatureHistoryList historyList = AdvanceWarningInterface.Instance.GetTemperatureMonitorList(deviceId);
			serviceDateTime = AdvanceWarningInterface.Instance.GetServiceDateTime();
			// Seconds and fractions are dropped, so the window ends on a whole minute: a service
			// time of 14:37:52 with a one-hour range gives 13:37:00 to 14:37:00. Records saved
			// after 14:37:00 are left out.
			DateTime end = new DateTime(serviceDateTime.Year, serviceDateTime.Month, serviceDateTime.Day, serviceDateTime.Hour, serviceDateTime.Minute, 0);
			DateTime start = end - range;

			// Monitor data is sectioned with TemperatureMonitorSaveSpanSeconds rather than the
			// history interval, because the monitor list is built from a different save span.
			return createRemoteTemperatureHistroy(historyList, start, end, AppConfigManager.Instance.Config.TemperatureMonitorSaveSpanSeconds, out infoList);
		}

		public ErrorId GetVoltageHistory(Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, out List<RemoteVoltageInfo> infoList)
		{

			infoList = new List<RemoteVoltageInfo>();

			TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(deviceId);
			if (node == null)
			{
				return ErrorId.CannotAcquireInformationBecauseDataIsNotAvailableFromProjector;
			}

			DeviceInfoBase device = node as DeviceInfoBase;
			if (device == null)
			{
				return ErrorId.CannotAcquireInformationBecauseDataIsNotAvailableFromProjector;
			}

			if (ProjectorConnectStatus.Disconnected == device.ConnectStatus)
			{
				return ErrorId.FailedGetTemperatureHistory_ProjectorStatusIsOff;
			}

			// Voltage availability is judged by the presence of the AC_MEASUREMENT internal data
			// rather than by a parts list.
			if (device.GetData(InternalDataId.AC_MEASUREMENT) == null)
			{
				return ErrorId.NoVoltageInformation;
			}

			ACVoltageHistoryList historyList = AdvanceWarningInterface.Instance.GetVoltageHistoryList(deviceId);

			// The AC voltage history interval from the config sets the bucket width for
			// sectioning.
			return createRemoteVoltageHistroy(historyList, startDateTime, endDateTime, AppConfigManager.Instance.Config.AcvoltageHistorySaveIntervalSeconds, out infoList);
		}

		public ErrorId GetVoltageMonitor(Guid session_id, Guid deviceId, TimeSpan range, out List<RemoteVoltageInfo> infoList, out DateTime serviceDateTime)
		{
			infoList = new List<RemoteVoltageInfo>();
			serviceDateTime = DateTime.MinValue;

			TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(deviceId);
			if (node == null)
			{
				return ErrorId.CannotAcquireInformationBecauseDataIsNotAvailableFromProjector;
			}

			DeviceInfoBase device = node as DeviceInfoBase;
			if (device == null)
			{
				return ErrorId.CannotAcquireInformationBecauseDataIsNotAvailableFromProjector;
			}

			if (ProjectorConnectStatus.Disconnected == device.ConnectStatus)
			{
				return ErrorId.FailedGetTemperatureHistory_ProjectorStatusIsOff;
			}

			if (device.GetData(InternalDataId.AC_MEASUREMENT) == null)
			{
				return ErrorId.NoVoltageInformation;
			}

			ACVoltageHistoryList historyList = AdvanceWarningInterface.Instance.GetVoltageMonitorList(deviceId);
			serviceDateTime = AdvanceWarningInterface.Instance.GetServiceDateTime();
			// Same minute truncation as the temperature monitor; the window is the given range
			// ending at the current whole minute.
			DateTime end = new DateTime(serviceDateTime.Year, serviceDateTime.Month, serviceDateTime.Day, serviceDateTime.Hour, serviceDateTime.Minute, 0);
			DateTime start = end - range;

			return createRemoteVoltageHistroy(historyList, start, end, AppConfigManager.Instance.Config.AcvoltageMonitorSaveSpanSeconds, out infoList);
		}

		public ErrorId createRemoteVoltageHistroy(ACVoltageHistoryList historyList, DateTime start, DateTime end, int saveIntervalSeconds, out List<RemoteVoltageInfo> infoList)
		{
			infoList = new List<RemoteVoltageInfo>();

			// As with temperature, Demo mode skips the empty-history check.
			if (ApplicationMode.Demo != ApplicationInfo.Mode)
			{
				if (!historyList.IsExistsHistory)
				{
					return ErrorId.NoACVoltageLogHistory;
				}
			}

			historyList.ACVoltageList.Sort();

			// A single info object collects every section, so on success infoList holds exactly
			// one element, even when no record falls inside the window.
			RemoteVoltageInfo info = new RemoteVoltageInfo();

			foreach (ACVoltageHistory history in historyList.ACVoltageList)
			{
				DateTime dateTime = history.SaveDateTime;

				if (dateTime < start || end < dateTime)
				{
					continue;
				}

				RemoteVoltageData data = new RemoteVoltageData(dateTime, history.ACVoltageData, history.ACVoltageStatus);
				// The same bucket test as for temperature applies, but over all records together
				// because voltage is one series rather than one per part.
				RemoteVoltageSection section = info.GetLastDateTimeSection();
				DateTime lastDatetime = (null == section) ? DateTime.MinValue : section.GetLastDateTime();
				TimeSpan t1 = new TimeSpan(lastDatetime.Ticks);
				TimeSpan t2 = new TimeSpan(dateTime.Ticks);
				int nowSeconds = (int)Math.Floor(t2.TotalSeconds / saveIntervalSeconds);
				int lastSeconds = (int)Math.Floor(t1.TotalSeconds / saveIntervalSeconds);
				int valSeconds = nowSeconds - lastSeconds;
				if (0 == valSeconds || 1 == valSeconds)
				{
					section.Add(data);
				}
				else
				{
					int index = 0;
					if (null != section)
					{
						index = section.SectionIndex + 1;
					}

					RemoteVoltageSection newSection = new RemoteVoltageSection(index);
					newSection.Add(data);
					info.Add(newSection);
				}
				
			}

			infoList.Add(info);

			return ErrorId.Success;
		}

		/// <summary>電圧履歴ログファイルを作成する</summary>
		/// <param name="deviceId">機器ID</param>
		/// <param name="startDateTime">開始日時</param>
		/// <param name="endDateTime">終了日時</param>
		/// <param name="path">保存先のファイル名(フルパス)</param>
		/// <param name="beAllInfos">取得時刻と機種情報も含めるかどうか</param>
		public FileResponse CreateVoltageHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beAllInfos)
		{
			TreeNodeBase deviceNode = AdvanceWarningInterface.Instance.GetNode(deviceId);
			// The response starts as NoSelectedFile with an empty name, and each exit path below
			// overwrites Result before returning.
			FileResponse response = new FileResponse(ErrorId.NoSelectedFile, "");

			if (deviceNode == null)
			{
				response.Result = ErrorId.CannotAcquireInformationBecauseDataIsNotAvailableFromProjector;
				return response;
			}

			DeviceInfoBase device = deviceNode as DeviceInfoBase;
			if (device == null)
			{
				response.Result = ErrorId.CannotAcquireInformationBecauseDataIsNotAvailableFromProjector;
				return response;
			}

			if (ProjectorConnectStatus.Disconnected == device.ConnectStatus)
			{
				response.Result = ErrorId.FailedGetTemperatureHistory_ProjectorStatusIsOff;
				return response;
			}

			// デモ時はサンプルファイルを取得し返す
			if (ApplicationMode.Demo == ApplicationInfo.Mode)
			{
				// In Demo mode, a sample file from the ACVoltage data folder is handed to the
				// helper along with the target path. An empty returned path is reported as a
				// creation failure.
				string sample_file_path = getDemoTemperatureVoltageHistoryFile(Path.Combine(ApplicationInfo.DataFolderPath, "ACVoltage"), path);
				response.FileName = sample_file_path;
				response.Result = string.IsNullOrEmpty(sample_file_path) ? ErrorId.FailedCreateVoltageHistoryLogFile : ErrorId.Success;
				return response;
			}

			// The same date format is used for every data row written below.
			string file_date_time_format = getTempACCSVFileDateFormat();

			List<string> pastLog = new List<string>();
			ACVoltageHistoryList historyList = new ACVoltageHistoryList();
			// Without CSV log mode, the full history list must hold records. In CSV log mode,
			// stored past log lines are combined with today's list, and an error is returned only
			// when both are empty.
			if (! CsvLogMode) 
			{
				historyList = AdvanceWarningInterface.Instance.GetVoltageHistoryList(deviceId);
				if (!historyList.IsExistsHistory)
				{
					response.Result = ErrorId.NoACVoltageLogHistory;
					return response;
				}
				// 履歴リストを日時順にソート
				historyList.ACVoltageList.Sort();
			} else {
				pastLog = AdvanceWarningInterface.Instance.GetACVoltagePastHistoryLog(deviceId);
				historyList = AdvanceWarningInterface.Instance.GetACVoltageTodayHistoryList(deviceId);
				// When today's list is empty but past lines exist, the method goes on and writes a
				// file with only the past lines.
				if (historyList.IsExistsHistory)
				{
					// 履歴リストを日時順にソート
					historyList.ACVoltageList.Sort();
				}else if (pastLog.Count == 0){
					response.Result = ErrorId.NoACVoltageLogHistory;
					return response;
				}
			}
			// 出力ファイルのラベル部分を作成
			List<string> lines = new List<string>();
			// The file begins with label,value rows describing the device, then a blank line, then
			// the column header row for date, voltage and notification.
			lines.Add(ResourceManager.Instance.GetString("ACVoltageHistory.IPAddress") + "," + device.IpAddress);
			lines.Add(ResourceManager.Instance.GetString("ACVoltageHistory.ModelName") + "," + device.ModelName);
			lines.Add(ResourceManager.Instance.GetString("ACVoltageHistory.DeviceName") + "," + device.Name);
			lines.Add(ResourceManager.Instance.GetString("ACVoltageHistory.SerialNumber") + "," + device.SerialNumber);
			lines.Add(ResourceManager.Instance.GetString("ACVoltageHistory.GroupName") + "," + device.ParentName);
			lines.Add(ResourceManager.Instance.GetString("ACVoltageHistory.SetRuntime") + "," + device.SetRunTimeString);
			// The average runtime per day is passed through getRemovedStringDecimalPoint with 2
			// before being written.
			lines.Add(ResourceManager.Instance.GetString("ACVoltageHistory.OneDayAveTime") + "," + getRemovedStringDecimalPoint(device.AverageRuntimePerDayString, 2));
			lines.Add("");
			lines.Add(ResourceManager.Instance.GetString("ACVoltageHistory.ItemNameDate") + "," + ResourceManager.Instance.GetString("ACVoltageHistory.ItemNameACVoltage") + "," + ResourceManager.Instance.GetString("ACVoltageHistory.ItemNameNotification"));

			if (pastLog.Count > 0){
				// Past log lines are written as they are, before today's rows, and are not
				// filtered by the requested date range.
				lines.AddRange(pastLog);
			}
			// CSVデータの部分作成
			foreach (ACVoltageHistory history in historyList.ACVoltageList)
			{
				string errorInfo = "";
				// Only today's records inside the inclusive start and end range become data rows.
				if (startDateTime <= history.SaveDateTime && history.SaveDateTime <= endDateTime)
				{
					// Error and Warning statuses are written as those words; any other status
					// leaves the notification column empty.
					switch (history.ACVoltageStatus)
					{
					case ProjectorInternalData.ErrorStatus.ERROR_STATUS_ERROR:
						errorInfo = "Error";
						break;
					case ProjectorInternalData.ErrorStatus.ERROR_STATUS_WARNING:
						errorInfo = "Warning";
						break;
					default:
						errorInfo = "";
						break;
					}

					string data = string.Format("{0},{1},{2}", history.SaveDateTime.ToString(file_date_time_format), history.ACVoltageData, errorInfo);
					lines.Add(data);
				}
			}

			// ファイル作成
			if (beAllInfos)
			{
				// With beAllInfos, the base name is built from the IP address and device name and
				// written by createAllInfoHistoryFile.
				string filePath = "ACVoltage_" + device.IpAddress + "_" + device.Name;
				string createFilePath;
				response.Result = createAllInfoHistoryFile(path, filePath, lines, out createFilePath);
				response.FileName = createFilePath;
			}
			else
			{
				//ファイル名用
				//現在時刻を取得
				string filePath = "ACVoltage_" + AdvanceWarningInterface.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT) + "_" + device.Name;
				string createFilePath;
				response.Result = createHistoryFile(path, filePath, lines, out createFilePath);
				response.FileName = createFilePath;
			}

			// FileName holds the path the helper reports as created, and Result holds its outcome.
			return response;
		}
	}
}
