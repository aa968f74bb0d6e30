/*
 * Builds export files for one device or for the whole server: fan-information and menu-settings
 * CSV histories, a snapshot of the current menu settings, copies of stored system-log files, and a
 * maintenance ZIP. Each public exporter runs the same checks in the same order. It looks up the
 * tree node, requires a DeviceInfoBase that is not disconnected, and in demo mode returns a
 * prepared sample file instead. It then collects CSV lines into a list. When beAllInfos is false,
 * that list goes to createHistoryFile and the file name carries the service time; when it is true,
 * it goes to createAllInfoHistoryFile and the name is built from the IP address and device name.
 * CsvLogMode decides whether a history is read as one full list or as past log lines plus today's
 * list. Log files are copied while holding the lock object that Lock.Instance returns for the
 * source path.
 */
using Ionic.Zip;
using TALTEREL.FanInfoLog;
using TALTEREL.MenuSettingsLog;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteInterface.Data.Data_API;
using TALTEREL.Resource;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TALTEREL.RemoteServer
{
    public partial class AwsRemoteServer : AwsRemoteInterface
    {
        /// <summary>
        /// Writes a CSV of voltage, target rpm and rpm for each fan part of one device, keeping
        /// only entries saved between startDateTime and endDateTime inclusive.
        /// </summary>
        public FileResponse CreateFanInfoHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beAllInfos)
        {
            // Every return path below sets Result. FileName stays empty unless the demo branch or
            // a file helper supplies a name.
            FileResponse response = new FileResponse(ErrorId.UNKNOWN_ERROR, "");

            TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(deviceId);
            if (node == null)
            {
                response.Result = ErrorId.NODE_GET_FAILED;    // テーブルがNULLのため、ファイル出力失敗
                return response;
            }

            // A node that exists but is not a DeviceInfoBase is refused with the same error as a
            // missing node.
            DeviceInfoBase device = node as DeviceInfoBase;
            if (device == null)
            {
                response.Result = ErrorId.NODE_GET_FAILED;    // テーブルがNULLのため、ファイル出力失敗
                return response;
            }

            // This check runs before the demo check, so even the demo sample needs a device that
            // is not disconnected.
            if (ProjectorConnectStatus.DisConnected == device.ConnectStatus)
            {
                response.Result = ErrorId.PROJECTOR_OFF_OR_NOT_CONNECTED; // ﾌｧﾝ情報を取得するにはシステムログを取得する必要があります。
                return response;
            }

            if (ApplicationMode.Demo == ApplicationInfo.Mode)
            {
                // Demo mode skips all history reading and returns a prepared sample from the
                // FanInfo data folder. An empty returned name is reported as
                // DEMO_FILE_OUTPUT_FAILED.
                response.FileName = getDemoTemperatureVoltageHistoryFile(Path.Combine(ApplicationInfo.DataFolderPath, "FanInfo"), path);
                response.Result = string.IsNullOrEmpty(response.FileName) ? ErrorId.DEMO_FILE_OUTPUT_FAILED : ErrorId.SUCCESS;
                return response;
            }

            // Format for the date column of every data row, fetched once for the loop below.
            string tempacCsvFileDateFormat = getTempACCSVFileDateFormat();

            // The device's part list fixes the columns and their order in every row. Parts missing
            // from a history entry become blank columns.
            List<FanPartsData> fanPartsList = device.FanPartsList;

            // In CsvLogMode these are ready-made CSV rows, while histories holds parsed entries
            // that still need formatting.
            List<string> dataLineContextPast = new List<string>();      // 過去のファン情報
            FanInfoHistoryList histories = new FanInfoHistoryList();    // 現在のファン情報

            // With CsvLogMode off, one full list is read and an empty list is an error. With it
            // on, past lines and today's list are read separately, and the export fails only when
            // both are empty. For example, no entries today but 30 past lines still gives a file
            // containing those 30 lines.
            if (!CsvLogMode)
            {
                // 全件出力
                histories = AdvanceWarningInterface.Instance.GetFanInfoHistoryList(deviceId);
                if (!histories.IsExistsHistory)
                {
                    response.Result = ErrorId.FAN_INFO_HISTORY_FILE_EXPORT_FAILED; // 書き込むデータがないため、ファイル出力失敗
                    return response;
                }
                // Sorted with FanInfoHistory's own comparison, so rows are written in that order.
                histories.FanInfoList.Sort();
            }
            else
            {
                // デフォルト
                dataLineContextPast = AdvanceWarningInterface.Instance.GetFanInfoPastHistoryLog(deviceId);
                histories = AdvanceWarningInterface.Instance.GetFanInfoTodayHistoryList(deviceId);
                if (histories.IsExistsHistory)
                {
                    histories.FanInfoList.Sort();
                }
                else if (dataLineContextPast.Count == 0)
                {
                    response.Result = ErrorId.FAN_INFO_HISTORY_FILE_EXPORT_FAILED; // 書き込むデータがないため、ファイル出力失敗
                    return response;
                }
            }

            List<string> writeContext = new List<string>();
            // Seven "label,value" device lines followed by a blank line come before the data
            // table.
            writeContext.Add(ResourceManager.Instance.GetString("FanInfoHistory.IPAddress") + "," + device.IpAddress);
            writeContext.Add(ResourceManager.Instance.GetString("FanInfoHistory.ModelName") + "," + device.ModelName);
            writeContext.Add(ResourceManager.Instance.GetString("FanInfoHistory.DeviceName") + "," + device.Name);
            writeContext.Add(ResourceManager.Instance.GetString("FanInfoHistory.SerialNumber") + "," + device.SerialNumber);
            writeContext.Add(ResourceManager.Instance.GetString("FanInfoHistory.GroupName") + "," + device.ParentName);
            writeContext.Add(ResourceManager.Instance.GetString("FanInfoHistory.SetRuntime") + "," + device.SetRunTimeString);
            // The per-day average runtime string passes through getRemovedStringDecimalPoint with
            // argument 2 before it is written.
            writeContext.Add(ResourceManager.Instance.GetString("FanInfoHistory.OneDayAveTime") + "," + getRemovedStringDecimalPoint(device.AverageRuntimePerDayString, 2));
            writeContext.Add("");

            string writeContextItem = "";
            foreach (FanPartsData fanPartsData in fanPartsList)
            {
                writeContextItem += "," + ResourceManager.Instance.GetPartsName(fanPartsData.PartsId) + ResourceManager.Instance.GetString("FanInfoHistory.VoltageOrDuty")
                                    + "," + ResourceManager.Instance.GetPartsName(fanPartsData.PartsId) + ResourceManager.Instance.GetString("FanInfoHistory.TargetRpm")
                                    + "," + ResourceManager.Instance.GetPartsName(fanPartsData.PartsId) + ResourceManager.Instance.GetString("FanInfoHistory.Rpm");
            }
            // The header row is the date label followed by the part columns, each already starting
            // with a comma.
            writeContext.Add(ResourceManager.Instance.GetString("FanInfoHistory.ItemNameDate") + writeContextItem);

            // Past lines go in ahead of the current rows and are not checked against startDateTime
            // or endDateTime.
            if (0 < dataLineContextPast.Count)
            {
                writeContext.AddRange(dataLineContextPast);
            }

            // 現在ログ
            foreach (FanInfoHistory history in histories.FanInfoList)
            {
                string writeContextData = "";

                // The range is inclusive at both ends, so DateTime.MinValue and DateTime.MaxValue
                // export every current entry.
                if ((startDateTime <= history.SaveDateTime) && (history.SaveDateTime <= endDateTime))
                {
                    foreach (FanPartsData partsData in fanPartsList)
                    {
                        // Parts are matched by PartsId, so their order inside a history entry does
                        // not matter.
                        FanPartsData fanPartsDataBuf = history.FanPartsList.Find(x => x.PartsId == partsData.PartsId);
                        if (fanPartsDataBuf != null)
                        {
                            string voltageData = ConvertDoubleToString(fanPartsDataBuf.Voltage);       // 電圧
                            string dutyAndRpmData = ConvertDoubleToString(fanPartsDataBuf.Rpm); // 回転数

                            // Target rpm is rpm divided by rotation efficiency, truncated to an
                            // int. For example, Rpm 1500 with efficiency 0.75 gives 2000. An
                            // efficiency of zero or below writes 0 instead of dividing.
                            int rpmtargetData = 0d >= fanPartsDataBuf.RotationEfficiency ? 0 : (int)(fanPartsDataBuf.Rpm / fanPartsDataBuf.RotationEfficiency);
                            writeContextData += "," + voltageData + "," + rpmtargetData.ToString() + "," + dutyAndRpmData;
                        }
                        else
                        {
                            // Three blank fields keep the row aligned with the header when this
                            // part has no data in the entry.
                            writeContextData += ", , , ";
                        }

                    }

                    // A row is the formatted save time followed by the per-part fields, each of
                    // which already starts with a comma.
                    writeContext.Add(history.SaveDateTime.ToString(tempacCsvFileDateFormat) + writeContextData);
                }

            }
            // With beAllInfos the name is FanInformation_<IP>_<name> with no timestamp; otherwise
            // the service date/time goes in the name. Both helpers return the error id and give
            // back the final file name.
            if (beAllInfos)
            {
                string filePath = "FanInformation_" + device.IpAddress + "_" + device.Name;
                response.Result = createAllInfoHistoryFile(path, filePath, writeContext, out string filename);
                response.FileName = filename;
            }
            else
            {
                string fileName = "FanInformation_" + AdvanceWarningInterface.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT) + "_" + device.Name;
                response.Result = createHistoryFile(path, fileName, writeContext, out string filename);
                response.FileName = filename;
            }

            return response;
        }

        /// <summary>
        /// Formats with the ja-JP culture. If the text contains exactly one comma, it becomes a
        /// period so the value stays in one CSV field; for example "12,5" becomes "12.5". Text with
        /// no comma, or with more than one, is returned as formatted.
        /// </summary>
        private string ConvertDoubleToString(double data)
        {
            String result = String.Empty;
            result = data.ToString(new CultureInfo("ja-JP"));

            if (result.IndexOf(",") >= 0)
            {
                string[] strArr = result.Split(',');
                if (strArr.Length == 2)
                {
                    result = String.Format("{0}.{1}", strArr[0], strArr[1]);
                }
            }

            return result;
        }

        /// <summary>
        /// メニュー設定(Brightness監視)の情報取得
        /// </summary>
        /// <param name="proj_id"></param>
        /// <returns></returns>
        private List<string[]> GetMenuSettingsList(Guid proj_id)
        {
            // Every early exit returns this empty list rather than null, so callers can test
            // Count.
            List<string[]> info = new List<string[]>();
            try
            {
                // Casting to ProjectorInfo makes any node that is not a projector return an empty
                // list.
                DeviceInfoBase device = AdvanceWarningInterface.Instance.GetNode(proj_id) as ProjectorInfo;
                if (device == null)
                {
                    return info;
                }

                // Brightness監視が設定されていない
                if (!device.IsExistsData(InternalDataId.ProjectorIsBrightnessCtrlTarget)
                    || !device.IsExistsData(InternalDataId.ProjectorOneLight)
                    || !device.IsExistsData(InternalDataId.ProjectorOperationLightOutputSetting))
                {
                    return info;
                }

                // プロジェクター情報一覧を取得
                Guid session_id = Guid.Empty;
                // Called with an empty session id.
                RemoteProjectorInfo projInfo = GetProjector(session_id, proj_id, GetNodeType.Projector);

                // Builds one [key, value] pair per MENU_INFO_KEY entry, with the value defaulting
                // to "---". The switch maps a key's position to a property, so MENU_INFO_KEY must
                // list its keys in the order of cases 0 to 9. Any key past index 9 keeps "---".
                for (int itemIndex = 0; itemIndex < MENU_INFO_KEY.Length; itemIndex++)
                {
                    string[] menuSettingItem = new string[2];
                    menuSettingItem[0] = MENU_INFO_KEY[itemIndex];
                    menuSettingItem[1] = "---";

                    string itemValue = null;
                    switch (itemIndex)
                    {
                        case 0:
                            itemValue = projInfo.InputSelect;
                            break;
                        case 1:
                            itemValue = projInfo.OperatingMode;
                            break;
                        case 2:
                            itemValue = projInfo.LightOutput;
                            break;
                        case 3:
                            itemValue = projInfo.BrightnessControl;
                            break;
                        case 4:
                            itemValue = projInfo.MaxLightOutput;
                            break;
                        case 5:
                            itemValue = projInfo.DynamicContrast;
                            break;
                        case 6:
                            itemValue = projInfo.PictureMode;
                            break;
                        case 7:
                            itemValue = projInfo.TotalUsedTime;
                            break;
                        case 8:
                            itemValue = projInfo.LightDevice1MRuntime;
                            break;
                        case 9:
                            itemValue = projInfo.LightDevice2MRuntime;
                            break;
                        default:
                            break;
                    }

                    // A null or empty property leaves the value at "---".
                    if (!string.IsNullOrEmpty(itemValue))
                    {
                        menuSettingItem[1] = itemValue;
                    }

                    info.Add(menuSettingItem);
                }

            }
            catch (Exception e)
            {
                // The exception is logged and the pairs built so far are returned, so the list can
                // be partial.
                Logger.Instance.WriteTrace(e);
            }

            return info;
        }

        /// <summary>
        /// Writes one snapshot of the current menu settings as "key,value" lines, with no date
        /// range and no history.
        /// </summary>
        public FileResponse CreateMenuSettingsFile(Guid deviceId, string path, bool beAllInfos)
        {
            TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(deviceId);

            FileResponse response = new FileResponse(ErrorId.UNKNOWN_ERROR, "");

            if (node == null)
            {
                response.Result = ErrorId.NODE_GET_FAILED;    // テーブルがNULLのため、ファイル出力失敗
                return response;
            }

            DeviceInfoBase device = node as DeviceInfoBase;
            if (device == null)
            {
                response.Result = ErrorId.NODE_GET_FAILED;    // テーブルがNULLのため、ファイル出力失敗
                return response;
            }

            if (ProjectorConnectStatus.DisConnected == device.ConnectStatus)
            {
                response.Result = ErrorId.PROJECTOR_OFF_OR_NOT_CONNECTED; // 輝度情報を取得するにはシステムログを取得する必要があります。
                return response;
            }

            if (ApplicationMode.Demo == ApplicationInfo.Mode)
            {
                // Demo output here also comes from the FanInfo sample folder, the same one the fan
                // export uses.
                response.FileName = getDemoTemperatureVoltageHistoryFile(Path.Combine(ApplicationInfo.DataFolderPath, "FanInfo"), path);
                response.Result = string.IsNullOrEmpty(response.FileName) ? ErrorId.DEMO_FILE_OUTPUT_FAILED : ErrorId.SUCCESS;
                return response;
            }

            // 現在のメニュー設定状態を取得
            List<string[]> menuSettingsList = GetMenuSettingsList(deviceId);
            if (menuSettingsList.Count() <= 0)
            {
                response.Result = ErrorId.HISTORY_FILE_OUTPUT_FAILED; // 監視している輝度項目がないため、ファイル出力失敗
                return response;
            }

            List<string> writeContext = new List<string>();
            // Five device lines and a blank line come before the setting lines.
            writeContext.Add(ResourceManager.Instance.GetString("BrightnessHistory.IPAddress") + "," + device.IpAddress);
            writeContext.Add(ResourceManager.Instance.GetString("BrightnessHistory.ModelName") + "," + device.ModelName);
            writeContext.Add(ResourceManager.Instance.GetString("BrightnessHistory.DeviceName") + "," + device.Name);
            writeContext.Add(ResourceManager.Instance.GetString("BrightnessHistory.SerialNumber") + "," + device.SerialNumber);
            writeContext.Add(ResourceManager.Instance.GetString("BrightnessHistory.GroupName") + "," + device.ParentName);
            writeContext.Add("");

            foreach (string[] item in menuSettingsList)
            {
                // Each pair becomes "key,value"; a setting the projector did not report is written
                // as "key,---".
                string context = string.Format("{0},{1}", item[0], item[1]);
                writeContext.Add(context);
            }

            if (beAllInfos)
            {
                // Named MenuSettings_<IP>_<name> without a timestamp when beAllInfos is set, as in
                // the fan export.
                string filePath = "MenuSettings_" + device.IpAddress + "_" + device.Name;
                response.Result = createAllInfoHistoryFile(path, filePath, writeContext, out string filename);
                response.FileName = filename;
            }
            else
            {
                string fileName = "MenuSettings_" + AdvanceWarningInterface.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT) + "_" + device.Name;
                response.Result = createHistoryFile(path, fileName, writeContext, out string filename);
                response.FileName = filename;
            }

            return response;
        }

        /// <summary>
        /// Writes a CSV history of menu settings for one device, limited to the inclusive date
        /// range, with the same data sources and naming as the fan history.
        /// </summary>
        public FileResponse CreateMenuSettingsHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beAllInfos)
        {
            TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(deviceId);

            FileResponse response = new FileResponse(ErrorId.UNKNOWN_ERROR, "");

            if (node == null)
            {
                response.Result = ErrorId.NODE_GET_FAILED;    // テーブルがNULLのため、ファイル出力失敗
                return response;
            }

            DeviceInfoBase device = node as DeviceInfoBase;
            if (device == null)
            {
                response.Result = ErrorId.NODE_GET_FAILED;    // テーブルがNULLのため、ファイル出力失敗
                return response;
            }

            if (ProjectorConnectStatus.DisConnected == device.ConnectStatus)
            {
                response.Result = ErrorId.PROJECTOR_OFF_OR_NOT_CONNECTED; // 輝度情報を取得するにはシステムログを取得する必要があります。
                return response;
            }

            // Brightness監視が設定されていない
            DeviceInfoBase projDev = AdvanceWarningInterface.Instance.GetNode(deviceId) as ProjectorInfo;
            if (projDev == null || !projDev.IsExistsData(InternalDataId.ProjectorIsBrightnessCtrlTarget)
                                || !projDev.IsExistsData(InternalDataId.ProjectorOneLight)
                                || !projDev.IsExistsData(InternalDataId.ProjectorOperationLightOutputSetting))
            {
                response.Result = ErrorId.BRIGHTNESS_NO_MONITORING;
                return response;
            }

            if (ApplicationMode.Demo == ApplicationInfo.Mode)
            {
                // The demo sample comes from the MenuSettings data folder.
                response.FileName = getDemoTemperatureVoltageHistoryFile(Path.Combine(ApplicationInfo.DataFolderPath, "MenuSettings"), path);
                response.Result = string.IsNullOrEmpty(response.FileName) ? ErrorId.DEMO_FILE_OUTPUT_FAILED : ErrorId.SUCCESS;
                return response;
            }

            string tempacCsvFileDateFormat = getTempACCSVFileDateFormat();

            List<string> dataLineContextPast = new List<string>();      // 過去のメニュー設定情報
            MenuSettingsHistoryList histories = new MenuSettingsHistoryList();    // 現在のメニュー設定情報

            // Same source choice as the fan history: one full list, or past lines plus today's
            // list, failing only when both are empty.
            if (!CsvLogMode)
            {
                // 全件出力
                histories = AdvanceWarningInterface.Instance.GetMenuSettingsHistoryList(deviceId);
                if (!histories.IsExistsHistory)
                {
                    response.Result = ErrorId.MENU_SETTINGS_HISTORY_FILE_EXPORT_FAILED;       // メニュー設定履歴の保存に失敗しました。
                    return response;
                }
                histories.MenuSettingsList.Sort();
            }
            else
            {
                dataLineContextPast = AdvanceWarningInterface.Instance.GetMenuSettingsPastHistoryLog(deviceId);
                histories = AdvanceWarningInterface.Instance.GetMenuSettingsTodayHistoryList(deviceId);
                if (histories.IsExistsHistory)
                {
                    histories.MenuSettingsList.Sort();
                }
                else if (dataLineContextPast.Count == 0)
                {
                    response.Result = ErrorId.MENU_SETTINGS_HISTORY_FILE_EXPORT_FAILED;       // メニュー設定履歴の保存に失敗しました。
                    return response;
                }
            }

            List<string> writeContext = new List<string>();
            writeContext.Add(ResourceManager.Instance.GetString("MenuSettingsHistory.IPAddress") + "," + device.IpAddress);
            writeContext.Add(ResourceManager.Instance.GetString("MenuSettingsHistory.ModelName") + "," + device.ModelName);
            writeContext.Add(ResourceManager.Instance.GetString("MenuSettingsHistory.DeviceName") + "," + device.Name);
            writeContext.Add(ResourceManager.Instance.GetString("MenuSettingsHistory.SerialNumber") + "," + device.SerialNumber);
            writeContext.Add(ResourceManager.Instance.GetString("MenuSettingsHistory.GroupName") + "," + device.ParentName);
            // An extra layout-version line comes before the blank line that separates the device
            // details from the table.
            writeContext.Add("Version,1.0");
            writeContext.Add("");

            // The column header is "DateTime" plus each key with a leading comma; for example,
            // keys A and B give "DateTime,A,B".
            var strkey = "";
            foreach (var key in MENU_INFO_KEY)
            {
                strkey = strkey + ","+key;
            }
            writeContext.Add("DateTime" + strkey);

            // 過去ログ
            if (0 < dataLineContextPast.Count)
            {
                writeContext.AddRange(dataLineContextPast);
            }

            // 現在ログ
            foreach (MenuSettingsHistory history in histories.MenuSettingsList)
            {
                // Inclusive on both ends; past lines added above are not filtered.
                if ((startDateTime <= history.SaveDateTime) && (history.SaveDateTime <= endDateTime))
                {
                    string writeContextData = "";
                    // The date column comes first, followed by ten values in a fixed order that
                    // must match MENU_INFO_KEY, because the header is built from it.
                    writeContextData = writeContextData + history.SaveDateTime.ToString(tempacCsvFileDateFormat) + ",";

                    // Empty values become "---". Each field except the last is followed by a
                    // comma, so a row has ten commas, the same as the header when MENU_INFO_KEY
                    // holds ten keys.
                    writeContextData += String.IsNullOrEmpty(history.InputSelect) ? "---" + "," : history.InputSelect + ",";
                    writeContextData += String.IsNullOrEmpty(history.OperatingMode) ? "---" + "," : history.OperatingMode + ",";
                    writeContextData += String.IsNullOrEmpty(history.LightOutput) ? "---" + "," : history.LightOutput + ",";
                    writeContextData += String.IsNullOrEmpty(history.BrightnessControl) ? "---" + "," : history.BrightnessControl + ",";
                    writeContextData += String.IsNullOrEmpty(history.MaxLightOutput) ? "---" + "," : history.MaxLightOutput + ",";
                    writeContextData += String.IsNullOrEmpty(history.DynamicContrast) ? "---" + "," : history.DynamicContrast + ",";
                    writeContextData += String.IsNullOrEmpty(history.PictureMode) ? "---" + "," : history.PictureMode + ",";
                    writeContextData += String.IsNullOrEmpty(history.TotalUsedTime) ? "---" + "," : history.TotalUsedTime + ",";
                    writeContextData += String.IsNullOrEmpty(history.LightDevice1MRuntime) ? "---" + "," : history.LightDevice1MRuntime + ",";
                    writeContextData += String.IsNullOrEmpty(history.LightDevice2MRuntime) ? "---" : history.LightDevice2MRuntime;

                    writeContext.Add(writeContextData);
                }
            }

            if (beAllInfos)
            {
                // Named MenuSettings_<IP>_<name> when beAllInfos is set; otherwise the service
                // date/time goes in the name.
                string filePath = "MenuSettings_" + device.IpAddress + "_" + device.Name;
                response.Result = createAllInfoHistoryFile(path, filePath, writeContext, out string filename);
                response.FileName = filename;
            }
            else
            {
                string fileName = "MenuSettings_" + AdvanceWarningInterface.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT) + "_" + device.Name;
                response.Result = createHistoryFile(path, fileName, writeContext, out string filename);
                response.FileName = filename;
            }

            return response;
        }

        /// <summary>
        /// Copies the device's stored system-log files into path. It uses the same node, connection
        /// and demo checks as the CSV exports.
        /// </summary>
        public FileResponse CreateLogDataFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beAllInfos)
        {
            FileResponse response = new FileResponse(ErrorId.UNKNOWN_ERROR, "");
            TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(deviceId);
            if (node == null)
            {
                response.Result = ErrorId.NODE_GET_FAILED;  // WebCtl要求の対象デバイス情報が不正なので失敗
                return response;
            }

            DeviceInfoBase device = node as DeviceInfoBase;
            if (device == null)
            {
                response.Result = ErrorId.NODE_GET_FAILED;  // WebCtl要求の対象デバイス情報が不正なので失敗
                return response;
            }

            if (ProjectorConnectStatus.DisConnected == device.ConnectStatus)
            {
                response.Result = ErrorId.PROJECTOR_OFF_OR_NOT_CONNECTED;  // 過去データログ/ｼｽﾃﾑﾛｸﾞを取得するにはDeviceログを取得する必要があります。
                return response;
            }

            if (ApplicationMode.Demo == ApplicationInfo.Mode)
            {
                // The demo sample comes from the FanInfo data folder.
                response.FileName = getDemoTemperatureVoltageHistoryFile(Path.Combine(ApplicationInfo.DataFolderPath, "FanInfo"), path);
                response.Result = string.IsNullOrEmpty(response.FileName) ? ErrorId.DEMO_FILE_OUTPUT_FAILED : ErrorId.SUCCESS;
                return response;
            }
            // With beAllInfos, it first tries the binary SL_<id>.bin as LogData. Only if that
            // fails does it try the text SL_<id>.log as SysLogData. If that succeeds, it also
            // copies BL_<id>.log as BrightnessCtrlData and does not check the result of that copy.
            if (beAllInfos)
            {
                string filePath = "LogData_" + device.IpAddress + "_" + device.Name;
                response.Result = createLogDataFile(path, filePath, device, out string filename);
                if (response.Result != ErrorId.SUCCESS)
                {
                    filePath = "SysLogData_" + device.IpAddress + "_" + device.Name;
                    response.Result = createSysLogDataFile(path, filePath, device, out filename);
                    if (response.Result == ErrorId.SUCCESS)
                    {
                        filePath = "BrightnessCtrlData_" + device.IpAddress + "_" + device.Name;
                        createBrightnessCtrlDataFile(path, filePath, device);
                    }
                }
                // Takes the name from whichever copy set it; it is null if both copies failed.
                response.FileName = filename;
                // Also writes the full menu-settings history into the same folder. Its result is
                // discarded and does not change response.
                CreateMenuSettingsHistoryFile(deviceId, DateTime.MinValue, DateTime.MaxValue, path, beAllInfos);
            }
            else
            {
                // Without beAllInfos, only the binary log is tried, under a timestamped name.
                string fileName = "LogData_" + AdvanceWarningInterface.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT) + "_" + device.Name;
                response.Result = createLogDataFile(path, fileName, device, out string filename);
                response.FileName = filename;
            }
            return response;
        }

        /// <summary>
        /// Copies &lt;data folder&gt;/SystemLog/SL_&lt;id&gt;.bin to file_path/file_name.bin. A
        /// missing source or a failed copy returns HISTORY_FILE_OUTPUT_FAILED and leaves
        /// out_filename null.
        /// </summary>
        private ErrorId createLogDataFile(string file_path, string file_name, DeviceInfoBase device, out string out_filename)
        {
            string extension = ".bin";
            string filename = file_name + extension;
            string filePath = Path.Combine(file_path, filename);
            out_filename = null;

            try
            {
                string targetSystemLogFilePath = Path.Combine(ApplicationInfo.DataFolderPath, "SystemLog", "SL_" + device.Id.ToString() + extension);
                if (File.Exists(targetSystemLogFilePath))
                {
                    // The lock object is chosen per source path, so copies of the same file are
                    // serialized with any other code locking that path through Lock.Instance.
                    object lockObject = Lock.Instance[targetSystemLogFilePath];
                    try
                    {
                        lock (lockObject)
                        {
                            // Success is returned from inside the lock, after the copy has
                            // finished.
                            Utility.CopyFile(targetSystemLogFilePath, filePath);
                            out_filename = filename;
                            return ErrorId.SUCCESS;
                        }
                    }
                    catch (Exception e)
                    {
                        // After a failed copy, the lock entry for that path is removed and control
                        // falls through to the failure return below.
                        Lock.Instance.Remove(targetSystemLogFilePath);
                        Logger.Instance.WriteTrace(e);
                    }
                }
                return ErrorId.HISTORY_FILE_OUTPUT_FAILED;
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                return ErrorId.HISTORY_FILE_OUTPUT_FAILED;
            }
        }

        /// <summary>
        /// Works like createLogDataFile but reads SL_&lt;id&gt;.log and writes the copy with a .bin
        /// extension. For example, file_name SysLogData_&lt;IP&gt;_&lt;name&gt; gives
        /// SysLogData_&lt;IP&gt;_&lt;name&gt;.bin.
        /// </summary>
        private ErrorId createSysLogDataFile(string file_path, string file_name, DeviceInfoBase device, out string out_filename)
        {
            string extension_1 = ".log";
            string extension_2 = ".bin";
            string filename = file_name + extension_2;
            string filePath = Path.Combine(file_path, filename);
            out_filename = null;

            try
            {
                string targetSystemLogFilePath = Path.Combine(ApplicationInfo.DataFolderPath, "SystemLog", "SL_" + device.Id.ToString() + extension_1);
                if (File.Exists(targetSystemLogFilePath))
                {
                    object lockObject = Lock.Instance[targetSystemLogFilePath];
                    try
                    {
                        lock (lockObject)
                        {
                            Utility.CopyFile(targetSystemLogFilePath, filePath);
                            out_filename = filename;
                            return ErrorId.SUCCESS;
                        }
                    }
                    catch (Exception e)
                    {
                        // Here a failed copy returns failure directly after dropping the lock
                        // entry.
                        Lock.Instance.Remove(targetSystemLogFilePath);
                        Logger.Instance.WriteTrace(e);
                        return ErrorId.HISTORY_FILE_OUTPUT_FAILED;
                    }
                }
                return ErrorId.HISTORY_FILE_OUTPUT_FAILED;
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                return ErrorId.HISTORY_FILE_OUTPUT_FAILED;
            }
        }

        /// <summary>
        /// Copies BL_&lt;id&gt;.log to file_name.bin. It gives back no file name, only the error
        /// id.
        /// </summary>
        private ErrorId createBrightnessCtrlDataFile(string file_path, string file_name, DeviceInfoBase device)
        {
            string extension_1 = ".log";
            string extension_2 = ".bin";
            string filename = file_name + extension_2;
            string filePath = Path.Combine(file_path, filename);

            try
            {
                string targetSystemLogFilePath = Path.Combine(ApplicationInfo.DataFolderPath, "SystemLog", "BL_" + device.Id.ToString() + extension_1);
                if (File.Exists(targetSystemLogFilePath))
                {
                    ErrorId ret = ErrorId.SUCCESS;
                    object lockObject = Lock.Instance[targetSystemLogFilePath];
                    try
                    {
                        lock (lockObject)
                        {
                            Utility.CopyFile(targetSystemLogFilePath, filePath);
                            ret = ErrorId.SUCCESS;
                        }
                        // Returned after the lock has been released.
                        return ret;
                    }
                    catch (Exception e)
                    {
                        Lock.Instance.Remove(targetSystemLogFilePath);
                        Logger.Instance.WriteTrace(e);
                        return ErrorId.HISTORY_FILE_OUTPUT_FAILED;
                    }
                }
                return ErrorId.HISTORY_FILE_OUTPUT_FAILED;
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                return ErrorId.HISTORY_FILE_OUTPUT_FAILED;
            }
        }

        /// <summary>
        /// Copies an existing file into an existing directory under the same file name, overwriting
        /// any file already there with that name.
        /// </summary>
        public ErrorId TransferLSDownloadFile(Guid session_id, string srcFilePath, string dstFilePath)
        {
            if (string.IsNullOrEmpty(srcFilePath) || string.IsNullOrEmpty(dstFilePath))
            {
                return ErrorId.TRANSFER_LS_DOWNLOAD_FILE_ERROR;
            }
            // dstFilePath must name a directory, not a target file.
            if (!File.Exists(srcFilePath) || !Directory.Exists(dstFilePath))
            {
                return ErrorId.TRANSFER_LS_DOWNLOAD_FILE_ERROR;
            }

            try
            {
                // For example, source C:\a\x.bin and destination D:\out give D:\out\x.bin.
                dstFilePath = Path.Combine(dstFilePath, Path.GetFileName(srcFilePath));
                File.Copy(srcFilePath, dstFilePath, true);
                return ErrorId.SUCCESS;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                return ErrorId.TRANSFER_LS_DOWNLOAD_FILE_ERROR;
            }
        }
        /// <summary>
        /// Makes either the system history alone, moved into an allhist folder (beAllInfos false),
        /// or a full maintenance ZIP in path (beAllInfos true).
        /// </summary>
        public FileResponse CreateAllInfoHistoryFile(Guid session_id, string path, bool beAllInfos)
        {
            FileResponse response = new FileResponse(ErrorId.UNKNOWN_ERROR, "");

            if (false == beAllInfos)
            {
                // Keeps the path up to "temp" plus the one character after it, then appends
                // allhist; for example, C:\w\temp\job becomes C:\w\temp\allhist. If "temp" is
                // absent, IndexOf returns -1 and only the first four characters are kept.
                path = path.Substring(0, path.IndexOf("temp") + 5) + "allhist";
                string syslogPath = path;
                if (path.IndexOf("allhist") >= 0)
                {
                    syslogPath = path.Substring(0, path.Length - "allhist".Length) + "syshist";
                }

                // The system history is written to syshist first; the folder steps below run only
                // if that succeeds.
                response = CreateSystemHistoryFile(session_id, syslogPath, beAllInfos);
                if (response.Result == ErrorId.SUCCESS)
                {
                    if (false == Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    // Every file in allhist whose path contains ".zip" is deleted before the new
                    // file is moved in.
                    string[] filelist = Directory.GetFiles(path);
                    for (int index = 0; index < filelist.Length; index++)
                    {
                        if (filelist[index].IndexOf(".zip") >= 0)
                        {
                            File.Delete(filelist[index]);
                        }
                    }
                    // Copying and then deleting the source moves the file and overwrites a
                    // same-named file. Paths are joined with a backslash.
                    string sourceName = syslogPath + string.Format("\\{0}", response.FileName);
                    string outName = path + string.Format("\\{0}", response.FileName);
                    File.Copy(sourceName, outName, true);
                    File.Delete(sourceName);
                }
                return response;
            }

            // 一括出力時の処理(allhist/fullhistフォルダー固定)
            response = CreateSystemHistoryFile(session_id, path, beAllInfos);
            createIXRITECCommlogFile(path);
            createCUKAdjustFile(path);

            // This placeholder stays in the ZIP name when no local address is found.
            string ipAddress = "xxx.xxx.xxx.xxx";
            string serverIpAddress = ipAddress;
            string projectorIpAddress = ipAddress;
            // With no WebControl devices, the server address is the first IPv4 address from a DNS
            // lookup of the host name.
            List<DeviceIdInfo> devices = GetDeviceIdList(session_id, ClientSoftwareType.WebControl);
            if (0 >= devices.Count)
            {
                serverIpAddress = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName()).ToList().Find(item => item.AddressFamily == AddressFamily.InterNetwork).ToString();
            }
            else
            {
                // Stops at the first device whose IP address is obtained; projectorIpAddress then
                // holds that value.
                foreach (DeviceIdInfo device in devices)
                {
                    // 機器のＩＰアドレスを取得する。
                    ErrorId ret = GetDeviceIpAddress(session_id, device.DeviceId, out projectorIpAddress);
                    if (ret == ErrorId.SUCCESS)
                    {
                        break;
                    }
                }

                // Subnet matching is skipped when the address reads "...".
                if (false == projectorIpAddress.Equals("..."))
                {
                    byte[] projectorIpAddressArray = IPAddress.Parse(projectorIpAddress).GetAddressBytes();

                    var allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
                    foreach (var networkInterface in allNetworkInterfaces)
                    {
                        var properties = networkInterface.GetIPProperties();

                        if (null != properties)
                        {
                            foreach (var unicastIPAddressInformation in properties.UnicastAddresses)
                            {
                                // IP V4だけの場合
                                if (unicastIPAddressInformation.Address.AddressFamily == AddressFamily.InterNetwork && null != unicastIPAddressInformation.IPv4Mask)
                                {
                                    byte[] machineIpAddressArray = unicastIPAddressInformation.Address.GetAddressBytes();
                                    byte[] subnetMaskAddressArray = unicastIPAddressInformation.IPv4Mask.GetAddressBytes();

                                    for (var i = 0; i < machineIpAddressArray.Length; i++)
                                    {
                                        if ((machineIpAddressArray[i] & subnetMaskAddressArray[i]) != (projectorIpAddressArray[i] & subnetMaskAddressArray[i]))
                                        {
                                            break;
                                        }
                                        // The address is taken only after the last byte has also
                                        // compared equal.
                                        if (i == machineIpAddressArray.Length - 1)
                                        {
                                            serverIpAddress = unicastIPAddressInformation.Address.ToString();
                                        }
                                    }

                                    // Once an address is set, it differs from the placeholder.
                                    // These breaks leave both loops, so the first matching
                                    // interface wins.
                                    if (ipAddress != serverIpAddress)
                                    {
                                        break;
                                    }
                                }
                            }

                            if (ipAddress != serverIpAddress)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            string zipFileName = string.Format("{0}_MaintenanceInformation_{1}", serverIpAddress, AdvanceWarningInterface.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT)) + ".zip";

            // The ZIP is built even when the system history failed.
            FileResponse tempZip = CreateMaintenanceInfoZipWithPassword(session_id, path, zipFileName);

            // The ZIP response is returned only if the system history succeeded. Otherwise the
            // system-history response is returned with its Result set to
            // HISTORY_FILE_OUTPUT_FAILED.
            if (response.Result == ErrorId.SUCCESS)
            {
                return tempZip;
            }

            response.Result = ErrorId.HISTORY_FILE_OUTPUT_FAILED;
            return response;
        }
    }
}
