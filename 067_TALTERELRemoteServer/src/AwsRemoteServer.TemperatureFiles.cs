/*
 * Builds downloadable CSV histories of a device's AC current readings and temperature readings for
 * the remote interface. Both public methods follow the same path: look up the node, reject missing
 * or invalid-status devices, return a prepared file in demo mode, then gather history. That
 * history comes either from one in-memory list or, when CsvLogMode is set, from already formatted
 * past log lines plus today's entries. They then build header lines from resource strings and
 * device properties, append the past lines and today's in-range rows, and hand the list to a file
 * helper chosen by beAllInfos. The private helper writes a list of lines to a CSV, packs it into a
 * zip with the same base name and removes the CSV.
 */
using System;
using System.Text;
using System.IO;
using System.ServiceModel;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;

using TALTEREL.ACCurrentLog;
using TALTEREL.Resource;
using TALTEREL.ProjectorInformation;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.TemperatureLog;

namespace TALTEREL.RemoteServer
{
    /// <summary>リモートIF</summary>
    public partial class AwsRemoteServer : AwsRemoteInterface
    {
        /// <summary>電流値の履歴ファイル作成</summary>
        public FileResponse CreateCurrentHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beAllInfos)
        {
            // A node that is null, or that is not a DeviceInfoBase, is reported as
            // ERROR_NOT_FOUND.
            var node = AdvanceWarningInterface.Instance.GetNode(deviceId);
            // The response starts as ERROR_UNKNOWN with an empty name, and each early exit
            // overwrites only Result, leaving FileName empty.
            var response = new FileResponse(ErrorId.ERROR_UNKNOWN, "");
            if (node == null) {
                response.Result = ErrorId.ERROR_NOT_FOUND;
                return response;
            }
            // The `as` cast yields null for other node types, so they are reported exactly like a
            // missing device.
            var target_node = node as DeviceInfoBase;
            if (target_node == null) {
                response.Result = ErrorId.ERROR_NOT_FOUND;
                return response;
            }
            // A device with Invalid connect status is rejected before any history is read.
            if (ProjectorConnectStatus.Invalid == target_node.ConnectStatus) {
                response.Result = ErrorId.ERROR_DEVICE_NOT_ON;
                return response;
            }
            // Demo mode returns a prepared file from the ACCurrent subfolder of the data folder;
            // an empty name maps to ERROR_CREATE_TEMPERATURE_FILE_FAILED even for current history.
            if (ApplicationMode.Demo == ApplicationInfo.Mode) {
                response.FileName = getDemoTemperatureVoltageHistoryFile(Path.Combine(ApplicationInfo.DataFolderPath, "ACCurrent"), path);
                response.Result = string.IsNullOrEmpty(response.FileName) ? ErrorId.ERROR_CREATE_TEMPERATURE_FILE_FAILED : ErrorId.SUCCESS;
                return response;
            }

            // This format is used for the timestamp of every data row this method writes itself;
            // past log lines keep whatever format they already have.
            var file_datetime_format = getTempACCSVFileDateFormat();

            // Stays empty outside CsvLogMode, so the later AddRange adds nothing there.
            var logsBefore = new List<string>();            
            // ACC
            ACCurrentHistoryList accurrentHistoryList = new ACCurrentHistoryList();
            // Without CsvLogMode the whole history comes from one list, and having none is an
            // error.
            if (!CsvLogMode)
            {
                accurrentHistoryList = AdvanceWarningInterface.Instance.GetACCurrentHistoryList(deviceId);
                if (!accurrentHistoryList.IsExistsHistory)
                {
                    response.Result = ErrorId.ERROR_ACV_HISTORY_NOT_FOUND;
                    return response;
                }
                // Sorting in place orders the rows by the element type's default comparison before
                // they are written.
                accurrentHistoryList.ACCurrentList.Sort();
            }
            else
            {
                // In CsvLogMode, past days arrive as ready-made lines and today as objects; the
                // method fails only when both are empty, so an export may hold past lines alone.
                logsBefore = AdvanceWarningInterface.Instance.GetACCurrentPastHistoryLog(deviceId);
                accurrentHistoryList = AdvanceWarningInterface.Instance.GetACCurrentTodayHistoryList(deviceId);
                if (accurrentHistoryList.IsExistsHistory)
                {
                    accurrentHistoryList.ACCurrentList.Sort();
                }
                else
                {
                    if (logsBefore.Count == 0)
                    {
                        response.Result = ErrorId.ERROR_ACV_HISTORY_NOT_FOUND;
                        return response;
                    }
                }
            }


            // =================================
            // CSV ファイル作成
            // =================================
            // ヘッダ1行目
            var strFileData = new List<String>();
            // The header block is seven "label,value" lines, a blank line, then the column header
            // row of date, current and notification.
            strFileData.Add(Resource.ResourceManager.Instance.GetString("ACCurrentHistory.IPAddress") + "," + target_node.IpAddress);
            strFileData.Add(Resource.ResourceManager.Instance.GetString("ACCurrentHistory.ModelName") +     "," + target_node.ModelName);
            strFileData.Add(Resource.ResourceManager.Instance.GetString("ACCurrentHistory.DeviceName") + "," + target_node.Name);
            strFileData.Add(Resource.ResourceManager.Instance.GetString("ACCurrentHistory.SerialNumber") + "," + target_node.SerialNumber);
            strFileData.Add(Resource.ResourceManager.Instance.GetString("ACCurrentHistory.GroupName") + "," + target_node.ParentName);
            strFileData.Add(Resource.ResourceManager.Instance.GetString("ACCurrentHistory.SetRuntime") + "," + target_node.SetRunTimeString);
            strFileData.Add(Resource.ResourceManager.Instance.GetString("ACCurrentHistory.OneDayAveTime") + "," + getRemovedStringDecimalPoint(target_node.AverageRuntimePerDayString, 2) );
            strFileData.Add("");
            strFileData.Add(Resource.ResourceManager.Instance.GetString("ACCurrentHistory.ItemNameDate") + "," +
                             Resource.ResourceManager.Instance.GetString("ACCurrentHistory.ItemNameACCurrent") + "," + 
                             Resource.ResourceManager.Instance.GetString("ACCurrentHistory.ItemNameNotification"));

            // Past lines are copied verbatim ahead of today's rows and are not checked against the
            // start and end times.
            if (logsBefore.Count > 0)
            {
                strFileData.AddRange(logsBefore);
            }
            
            // Each entry's status becomes the third column: ERROR gives "Error", WARNING gives
            // "Warning", and any other status leaves the column empty.
            foreach (ACCurrentHistory accurrent in accurrentHistoryList.ACCurrentList)
            {
                var accurrentStatusText = "";                
                switch (accurrent.ACCurrentStatus)
                {
                    case ProjectorInternalData.ErrorStatus.ERROR:
                        accurrentStatusText = "Error";
                        break;
                    case ProjectorInternalData.ErrorStatus.WARNING:
                        accurrentStatusText = "Warning";
                        break;
                    default:
                        accurrentStatusText = "";
                        break;
                }
                // The range is inclusive at both ends, so with start 10:00 and end 12:00 an entry
                // saved at exactly 12:00 is written, while one at 12:01 is skipped.
                if (startDateTime <= accurrent.SaveDateTime && accurrent.SaveDateTime <= endDateTime)
                {
                    var data = string.Format("{0},{1},{2}", accurrent.SaveDateTime.ToString(file_datetime_format), accurrent.ACCurrentData, accurrentStatusText);
                    strFileData.Add(data);
                }
            }

            // With beAllInfos the base name is "ACCurrent_" plus IP address and device name;
            // otherwise it is the service date-time in _TEMPAC_FILENAME_DATE_FORMAT plus the
            // device name. The helper's result becomes the response result.
            if (beAllInfos)
            {
                // 対象装置一覧に表示されている情報全てが格納されたCSVファイルを作成
                string fileName = "ACCurrent_" + target_node.IpAddress + "_" + target_node.Name;
                string outFileName = "";
                response.Result = createAllInfoHistoryFile(path, fileName, strFileData, out outFileName);
                response.FileName = outFileName;
            }
            else
            {              
                string fileName = "ACCurrent_" + AdvanceWarningInterface.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT) + "_" + target_node.Name;
                string outFileName = "";
                response.Result = createHistoryFile(path, fileName, strFileData, out outFileName);
                response.FileName = outFileName;
            }
            return response;
        }

        /// <summary>温度の履歴ファイル作成</summary>
        public FileResponse CreateTemperatureHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beAllInfos)
        {
            // The localized suffix is appended to each part's name to label its
            // warning-temperature column.
            var warning_suffix = "-" + Resource.ResourceManager.Instance.GetString("TemperatureHistory.WarningSuffix");
            var response = new FileResponse(ErrorId.ERROR_UNKNOWN, "");
            var node = AdvanceWarningInterface.Instance.GetNode(deviceId);
            if (node == null)
            {
                response.Result = ErrorId.ERROR_NOT_FOUND;
                return response;
            }
            var target_node = node as DeviceInfoBase;
            if (target_node == null)
            {
                response.Result = ErrorId.ERROR_NOT_FOUND;
                return response;
            }
            if (ProjectorConnectStatus.Invalid == target_node.ConnectStatus)
            {
                response.Result = ErrorId.ERROR_DEVICE_NOT_ON;
                return response;
            }
            if (ApplicationMode.Demo == ApplicationInfo.Mode)
            {
                response.FileName = getDemoTemperatureVoltageHistoryFile(Path.Combine(ApplicationInfo.DataFolderPath, "Temperature"), path);
                response.Result = string.IsNullOrEmpty(response.FileName) ? ErrorId.ERROR_CREATE_TEMPERATURE_FILE_FAILED : ErrorId.SUCCESS;
                return response;
            }

            var file_datetime_format = getTempACCSVFileDateFormat();

            // The device's current parts list fixes the temperature columns and their order, and
            // every data row is aligned to it by PartsId.
            var templates = target_node.TemperaturePartsList;
            var logsBefore = new List<string>();
            // 温度
            TemperatureHistoryList temperatureHistoryList = new TemperatureHistoryList();
            // History is gathered the same way as for AC current, with the temperature error code
            // when nothing is found.
            if (!CsvLogMode)
            {
                temperatureHistoryList = AdvanceWarningInterface.Instance.GetTemperatureHistoryList(deviceId);
                if (!temperatureHistoryList.IsExistsHistory)
                {
                    response.Result = ErrorId.ERROR_TEMPERATURE_HISTORY_NOT_FOUND;
                    return response;
                }
                temperatureHistoryList.TemperatureList.Sort();

            }
            else
            {
                logsBefore = AdvanceWarningInterface.Instance.GetTemperaturePastHistoryLog(deviceId);
                temperatureHistoryList = AdvanceWarningInterface.Instance.GetTemperatureTodayHistoryList(deviceId);
                if (temperatureHistoryList.IsExistsHistory)
                {
                    temperatureHistoryList.TemperatureList.Sort();
                }
                else
                {
                    if (logsBefore.Count == 0)
                    {
                        response.Result = ErrorId.ERROR_TEMPERATURE_HISTORY_NOT_FOUND;
                        return response;
                    }
                }
            }

            // =================================
            // CSV ファイル作成
            // =================================
            // ヘッダ1行目
            List<String> strFileData = new List<string>();
            strFileData.Add(Resource.ResourceManager.Instance.GetString("TemperatureHistory.IPAddress") + "," + target_node.IpAddress);
            strFileData.Add(Resource.ResourceManager.Instance.GetString("TemperatureHistory.ModelName")+"," + target_node.ModelName);
            strFileData.Add(Resource.ResourceManager.Instance.GetString("TemperatureHistory.DeviceName")+"," + target_node.Name);
            strFileData.Add(Resource.ResourceManager.Instance.GetString("TemperatureHistory.SerialNumber")+"," + target_node.SerialNumber);
            strFileData.Add(Resource.ResourceManager.Instance.GetString("TemperatureHistory.GroupName")+ "," + target_node.ParentName);
            strFileData.Add(Resource.ResourceManager.Instance.GetString("TemperatureHistory.SetRuntime")+"," + target_node.SetRunTimeString);
            strFileData.Add(Resource.ResourceManager.Instance.GetString("TemperatureHistory.OneDayAveTime")+"," + getRemovedStringDecimalPoint(target_node.AverageRuntimePerDayString, 2) );
            strFileData.Add("");

            // Each part adds a current and a warning column in Celsius and the same pair in
            // Fahrenheit; all Celsius columns come first. For example, three parts give six
            // Celsius and six Fahrenheit columns, thirteen counting the date.
            var dataStr = "";    // 温度ヘッダ（摂氏）
            var dataStrF = "";    // 温度ヘッダ（華氏）
            foreach (var temper in templates)
            {
                dataStr += "," + ResourceManager.Instance.GetPartsName(temper.PartsId) +"(DegC),"+ResourceManager.Instance.GetPartsName(temper.PartsId) + warning_suffix+"(DegC)";
                dataStrF += "," + ResourceManager.Instance.GetPartsName(temper.PartsId) + "(DegF)," + ResourceManager.Instance.GetPartsName(temper.PartsId) + warning_suffix + "(DegF)";
            }

            // Decides whether the six air-filter columns are added; the header and every new row
            // must agree on this or the columns shift.
            bool isWriteAirFilterClog = false;
            // When today's history exists, the choice follows whether the most recent entry
            // carries AirFilterClogData.
            if (temperatureHistoryList.IsExistsHistory) // HistoryCollector経由で取得した履歴が存在する
            {
                if (temperatureHistoryList.GetLastHistory().AirFilterClogData != null)
                {
                    strFileData.Add(Resource.ResourceManager.Instance.GetString("TemperatureHistory.ItemNameDate") + dataStr + dataStrF + HEADER_AIRFILTER_CLOGGING);
                    isWriteAirFilterClog = true;
                }
                else
                {
                    strFileData.Add(Resource.ResourceManager.Instance.GetString("TemperatureHistory.ItemNameDate") + dataStr + dataStrF);
                }
            }
            else if ((logsBefore[0].Split(',').Count()) <= (templates.Count * 4 + 1))  // 一世代前のみ取得。1世代前のカラム数でエアフィルタお掃除機能測定データ有無判定
            {
                strFileData.Add(Resource.ResourceManager.Instance.GetString("TemperatureHistory.ItemNameDate") + dataStr + dataStrF);
            }
            else
            {
                strFileData.Add(Resource.ResourceManager.Instance.GetString("TemperatureHistory.ItemNameDate") + dataStr + dataStrF + HEADER_AIRFILTER_CLOGGING);
                isWriteAirFilterClog = true;
            }
            // Past lines follow the header verbatim, with no date-range filtering.
            if (logsBefore.Count > 0)
            {
                strFileData.AddRange(logsBefore);
            }

            // Entries outside the inclusive start–end range produce no row at all.
            foreach (var tempData in temperatureHistoryList.TemperatureList)
            {
                var dataStrBuilder = new StringBuilder();    // 温度データ（摂氏）
                var dataStrBuilderF = new StringBuilder();    // 温度データ（華氏）
                if (startDateTime <= tempData.SaveDateTime && tempData.SaveDateTime <= endDateTime) // 履歴取得対象ならformatする
                {
                    foreach (var template in templates)
                    {
                        // A part missing from this entry is written as ", ", giving two blank
                        // fields in each unit so later columns stay aligned.
                        var temperature = tempData.TemperaturePartsList.Find(x => x.PartsId == template.PartsId);
                        if (temperature != null)
                        {
                            // Formatting with the ja-JP culture keeps "." as the decimal separator
                            // whatever the server culture, so a value never brings its own comma
                            // into the CSV.
                            dataStrBuilder.Append(","+temperature.CurrentTemperature.DegC.ToString(new System.Globalization.CultureInfo("ja-JP")) + "," + temperature.WarningTemperature.DegC.ToString(new System.Globalization.CultureInfo("ja-JP")) );
                            dataStrBuilderF.Append("," + temperature.CurrentTemperature.DegF.ToString(new System.Globalization.CultureInfo("ja-JP")) + "," + temperature.WarningTemperature.DegF.ToString(new System.Globalization.CultureInfo("ja-JP")) );

                        }
                        else
                        {
                            dataStrBuilder.Append(", , ");    // 取得した履歴に部品情報が存在しない場合は欠損値として記録
                            dataStrBuilderF.Append(", , ");    // 取得した履歴に部品情報が存在しない場合は欠損値として記録
                        }
                    }

                    // Without air-filter columns a row is the date, then all Celsius pairs, then
                    // all Fahrenheit pairs.
                    if (!isWriteAirFilterClog)
                    {
                        strFileData.Add(tempData.SaveDateTime.ToString(file_datetime_format) + dataStrBuilder.ToString() + dataStrBuilderF.ToString());
                    }
                    else
                    {

                        var dataStrBuilderAF = new StringBuilder();

                        // Each of the six fields is preceded by a comma. Temperature differences
                        // at or below -1000 and other values at or below -1 are left blank. Both
                        // branches add exactly six commas, so the column count matches the header.
                        if (tempData.AirFilterClogData != null)
                        {
                            dataStrBuilderAF.Append("," );
                            if (tempData.AirFilterClogData.TemperatueDifference > -1000)
                            {
                                dataStrBuilderAF.Append(tempData.AirFilterClogData.TemperatueDifference.ToString(new System.Globalization.CultureInfo("ja-JP")));
                            }
                            dataStrBuilderAF.Append(",");
                            if (tempData.AirFilterClogData.TemperatueDifferenceWarning > -1000)
                            {                                
                                dataStrBuilderAF.Append(tempData.AirFilterClogData.TemperatueDifferenceWarning.ToString(new System.Globalization.CultureInfo("ja-JP")));
                            }
                            dataStrBuilderAF.Append(",");
                            if (tempData.AirFilterClogData.Validity > -1)
                            {
                                dataStrBuilderAF.Append(tempData.AirFilterClogData.Validity.ToString(new System.Globalization.CultureInfo("ja-JP")));
                            }
                            dataStrBuilderAF.Append(",");
                            if (tempData.AirFilterClogData.FanMode > -1)
                            {
                                dataStrBuilderAF.Append(tempData.AirFilterClogData.FanMode.ToString(new System.Globalization.CultureInfo("ja-JP")));
                            }
                            dataStrBuilderAF.Append(",");
                            if (tempData.AirFilterClogData.Altitude > -1)
                            {
                                dataStrBuilderAF.Append(tempData.AirFilterClogData.Altitude.ToString(new System.Globalization.CultureInfo("ja-JP")));
                            }
                            dataStrBuilderAF.Append(",");
                            if (tempData.AirFilterClogData.ClogCount > -1)
                            {
                                dataStrBuilderAF.Append(tempData.AirFilterClogData.ClogCount.ToString(new System.Globalization.CultureInfo("ja-JP")));
                            }

                        }
                        else
                        {
                            dataStrBuilderAF.Append(", , , , , ,");    // 取得した履歴に部品情報が存在しない場合は欠損値として記録
                        }

                        strFileData.Add(tempData.SaveDateTime.ToString(file_datetime_format) + dataStrBuilder.ToString() + dataStrBuilderF.ToString() + dataStrBuilderAF.ToString());

                    }
                }
            }

            // File naming follows the same two patterns as the current history, with the
            // "Temperature_" prefix.
            if (beAllInfos)
            {
                // 対象装置一覧に表示されている情報全てが格納されたCSVファイルを作成
                string fileName = "Temperature_" + target_node.IpAddress + "_" + target_node.Name;
                string outFileName = "";
                response.Result = createAllInfoHistoryFile(path, fileName, strFileData, out outFileName);
                response.FileName = outFileName;
            }
            else
            {
                string fileName = "Temperature_" + AdvanceWarningInterface.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT) + "_" + target_node.Name;
                string outFileName = "";
                response.Result = createHistoryFile(path, fileName, strFileData, out outFileName);
                response.FileName = outFileName;
            }

            return response;
        }

        /// <summary>温度電圧の履歴ファイルを作成</summary>
        private ErrorId createTemperatureVoltageHistoryFile(string file_path, string file_name, List<string> str_list, out string out_filename)
        {
            // The zip and the temporary CSV share one base name inside file_path; an existing CSV
            // of that name is overwritten.
            string outZipFileName = file_name + ".zip";
            string outCsvFileName = file_name + ".csv";
            string zipPath = Path.Combine(file_path, outZipFileName);
            string csvPath = Path.Combine(file_path, outCsvFileName);
            // Stays null unless the zip is saved and the CSV is deleted, so callers see a name
            // only on success.
            out_filename = null;
            try
            {
                ErrorId errorId = ErrorId.SUCCESS;

                // The target folder is created when absent, so callers may pass a new path.
                if (!Directory.Exists(file_path))
                {
                    Directory.CreateDirectory(file_path);
                }

                //  ファイルを作成
                using (StreamWriter writer = new StreamWriter(csvPath, false, System.Text.Encoding.Default))
                {
                    // Lines are written in the system default encoding, and the using block closes
                    // the writer so the CSV is complete and unlocked before it is zipped.
                    foreach (string str in str_list)
                    {
                        writer.WriteLine(str);
                    }
                }
                // ZIPファイル作成
                using (Ionic.Zip.ZipFile fileZip = new Ionic.Zip.ZipFile())
                {
                    // Passing "" as the directory puts the CSV at the root of the archive instead
                    // of under its full folder path.
                    fileZip.AddFile(csvPath, "");
                    fileZip.Save(zipPath);
                }
                // tmpファイルを削除
                File.Delete(csvPath);

                // Only the zip file name is reported, not the full path; the caller already knows
                // file_path.
                out_filename = outZipFileName;

                return errorId;
            }
            catch (Exception exception)
            {
                // Any failure is logged, both output paths are passed to Utility.DeleteFile to
                // clear partial files, and a fixed file-creation error is returned.
                Logger.Instance.WriteTrace(exception);

                Utility.DeleteFile(zipPath);
                Utility.DeleteFile(csvPath);
                return ErrorId.ERROR_CREATE_TEMPERATURE_FILE_FAILED;
            }
        }
    }
}
