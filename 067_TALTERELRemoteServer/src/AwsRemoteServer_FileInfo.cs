/*
 * Builds three kinds of CSV export for one projector: a monthly report that is zipped on disk, a
 * brightness-sensor history, and a brightness-sensor light-drive history. Each public method
 * validates the device the same way: it looks up the node through AdvanceWarningInterface,
 * requires it to be a DeviceInfoBase, and rejects offline devices. It then collects one string per
 * CSV line into a list, taking labels from ResourceManager and values from the device and history
 * sources. Finally it hands the list to a writer helper that returns an ErrorId and the produced
 * file name. getFileNameString makes the device name usable in every generated file name.
 */
using System;
using Ionic.Zip;
using IoPath = System.IO.Path;
using IoDirectory = System.IO.Directory;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.ServiceModel;
using TALTEREL.BrightnessLog;
using TALTEREL.ProjectorInformation;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.Resource;
// The system history's error log status (Error/Warning/Info bits) is the projector ErrorType.
using ErrorCategory = TALTEREL.ProjectorInformation.ErrorType;

namespace TALTEREL.RemoteServer
{
    partial class AwsRemoteServer
    {
        #region ファイル生成処理

        #region 月報生成処理

        #region メソッド

        #region 公開メソッド

        /// <summary>
        /// 月報ファイル生成
        /// </summary>
        /// <param name="session_id">セッションID</param>
        /// <param name="deviceId">機器ID</param>
        /// <param name="startDateTime">開始日時</param>
        /// <param name="endDateTime">終了日時</param>
        /// <param name="path">ファイル名</param>
        /// <returns>FileResponse</returns>
        public FileResponse CreateMonthlyReportFile(Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path)
        {
            // The response starts as success with an empty file name. Every early return below
            // overwrites only Result, so a caller sees an empty FileName on any validation
            // failure.
            FileResponse response = new FileResponse(ErrorId.S0000001, "");

            // A missing node and a node that is not a device both end with E2025121, so a caller
            // cannot tell the two cases apart.
            TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(deviceId);
            if (node == null)
            {
                response.Result = ErrorId.E2025121;
                return response;
            }

            DeviceInfoBase device = node as DeviceInfoBase;
            if (device == null)
            {
                response.Result = ErrorId.E2025121;
                return response;
            }

            // Only the Offline status stops the report. Any other connection status carries on to
            // the history and error queries.
            if (ProjectorConnectStatus.Offline == device.ConnectStatus)
            {
                response.Result = ErrorId.E8021011;
                return response;
            }

            // The format depends on the current UI language. It is used only for the period line,
            // not for the history dates written further down.
            string adminDateFormat = getMonthlyReportDateFormat();

            // Each element becomes one CSV line in the order added. Values are joined with bare
            // commas and no quoting, so a value containing a comma spills into an extra column.
            List<string> historyList = new List<string>();

            // カテゴリ毎にエラーログを抜き出す
            List<SystemHistoryInfo> history = GetSystemHistory(session_id).FindAll(x => x.DeviceId == deviceId);
            // string.Compare orders entries by the text of Date. Rows therefore follow time order
            // only when the stored date text sorts that way.
            history.Sort((a, b) => string.Compare(a.Date, b.Date));

            // Only the date parts are compared, so the range covers whole days at both ends. A
            // start at 15:30 still keeps entries from earlier that same day, and an end at 08:00
            // keeps entries from later that day.
            DateTime start_day = startDateTime.Date;
            DateTime end_day = endDateTime.Date;

            // Each Date is parsed with DateTime.Parse under the current culture. Text it cannot
            // parse throws, and no handler in this method catches it.
            history.RemoveAll(x => DateTime.Parse(x.Date).Date < start_day || DateTime.Parse(x.Date).Date > end_day);

            // Categories are tested by masking single bits, so one entry can land in several
            // lists. An entry whose Status has both the Error and Warning bits is listed and
            // counted in both sections, and an entry with none of the three bits appears in no
            // section.
            List<SystemHistoryInfo> errorList = history.FindAll(x => ErrorCategory.Error == (x.ErrorLog.Status & ErrorCategory.Error));
            List<SystemHistoryInfo> warningList = history.FindAll(x => ErrorCategory.Warning == (x.ErrorLog.Status & ErrorCategory.Warning));
            List<SystemHistoryInfo> infoList = history.FindAll(x => ErrorCategory.Info == (x.ErrorLog.Status & ErrorCategory.Info));

            // リソースからタイトルを取得
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.FileTitle"));

            // 期間
            string period = ResourceManager.Instance.GetString("MonthlyReport.Period") + string.Format("{0}{1}{2}", startDateTime.ToString(adminDateFormat), ResourceManager.Instance.GetString("MonthlyReport.PeriodSign"), endDateTime.ToString(adminDateFormat));
            historyList.Add(period);

            // 機器情報
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.DeviceInformation"));

            // 項目,内容
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.Item") + "," + ResourceManager.Instance.GetString("MonthlyReport.Content"));
            // The rows in this block are "label,value" pairs filled straight from properties of
            // the device node.
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.GroupName") + "," + device.ParentName);
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.ModelName") + "," + device.ModelName);
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.DeviceName") + "," + device.Name);
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.IpAddress") + "," + device.IpAddress);
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.SerialNumber") + "," + device.SerialNumberString);
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.PowerOnCount") + "," + device.PowerOnCountString);
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.MainVersion") + "," + device.MainMiconVersionString);
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.SubVersion") + "," + device.SubMiconVersionString);
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.NetworkVersion") + "," + device.NetworkMiconVersionString);
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.SetRuntime") + "," + device.SetRunTimeString);
            // Only the exact text "0" is replaced with "---". The same averageTime value is
            // written again in the one-day average section further down.
            string averageTime = device.AverageRuntimePerDayString;
            if (0 == device.AverageRuntimePerDayString.CompareTo("0"))
            {
                averageTime = "---";
            }
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.OneDayAveTime") + "," + averageTime);
            // The LampRunTime resource is a format string whose {0} receives the lamp number. All
            // four lamp rows are always written.
            historyList.Add(string.Format(ResourceManager.Instance.GetString("MonthlyReport.LampRunTime"), 1) + "," + device.Lamp1UsedTimeString);
            historyList.Add(string.Format(ResourceManager.Instance.GetString("MonthlyReport.LampRunTime"), 2) + "," + device.Lamp2UsedTimeString);
            historyList.Add(string.Format(ResourceManager.Instance.GetString("MonthlyReport.LampRunTime"), 3) + "," + device.Lamp3UsedTimeString);
            historyList.Add(string.Format(ResourceManager.Instance.GetString("MonthlyReport.LampRunTime"), 4) + "," + device.Lamp4UsedTimeString);
            // An empty string writes a blank line, which separates the sections of the CSV.
            historyList.Add("");

            //機器状況
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.CurrentNotification"));

            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.No") + "," + ResourceManager.Instance.GetString("MonthlyReport.Status") + "," + ResourceManager.Instance.GetString("MonthlyReport.Content") + "," + ResourceManager.Instance.GetString("MonthlyReport.Remarks"));

            // This section shows the projector's current error state from GetProjectorError, not
            // the filtered history, so the start and end range has no effect on it.
            List<ProjectorErrorDetailInfo> errorInfo = GetProjectorError(session_id, deviceId).Error;

            for (int i = 0; i < errorInfo.Count(); i++)
            {
                // strSubDetail starts as null, and concatenation treats null as empty. With sub
                // messages "A" and "B" it becomes ",A,B", putting each sub detail in its own
                // column; with none, nothing is appended.
                string strSubDetail = null;
                if (errorInfo[i].SubMessage.Count != 0)
                {
                    for (int j = 0; j < errorInfo[i].SubMessage.Count; j++)
                    {
                        strSubDetail = strSubDetail + "," + errorInfo[i].SubMessage[j].Detail;
                    }
                }

                // Row numbers are 1-based, so the first error is written as "1".
                historyList.Add(string.Format("{0}", i + 1) + "," + getErrorTypeString(errorInfo[i].Status) + "," + errorInfo[i].Detail + strSubDetail);
            }

            // ブランク行
            historyList.Add("");

            // エラー情報
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.ErrorMonthly"));
            // The count is the size of the day-filtered errorList, so it equals the number of rows
            // written below.
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.OccurCount") + "," + string.Format("{0}", errorList.Count));
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.No") + "," + ResourceManager.Instance.GetString("MonthlyReport.OccurDate") + "," + ResourceManager.Instance.GetString("MonthlyReport.ErrorType") + "," + ResourceManager.Instance.GetString("MonthlyReport.Remarks"));

            // Sub logs are appended as extra columns the same way as the sub messages of the
            // current errors above.
            for (int i = 0; i < errorList.Count; i++)
            {
                string strHistory = null;
                if (errorList[i].SubErrorLog.Count != 0)
                {
                    for (int j = 0; j < errorList[i].SubErrorLog.Count; j++)
                    {
                        strHistory = strHistory + "," + errorList[i].SubErrorLog[j].Detail;
                    }
                }

                // Date is already a string, so ToString returns the stored text unchanged. Dates
                // appear in their stored form, not in adminDateFormat.
                historyList.Add(string.Format("{0}", i + 1) + "," + errorList[i].Date.ToString() + "," + errorList[i].ErrorLog.Detail + strHistory);
            }

            // ブランク行
            historyList.Add("");

            //警告情報
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.WarningMonthly"));
            // The warning section has the same layout and numbering as the error section, but is
            // built from warningList.
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.OccurCount") + "," + string.Format("{0}", warningList.Count));
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.No") + "," + ResourceManager.Instance.GetString("MonthlyReport.OccurDate") + "," + ResourceManager.Instance.GetString("MonthlyReport.WarningType") + "," + ResourceManager.Instance.GetString("MonthlyReport.Remarks"));

            for (int i = 0; i < warningList.Count; i++)
            {
                string strHistory = null;
                if (warningList[i].SubErrorLog.Count != 0)
                {
                    for (int j = 0; j < warningList[i].SubErrorLog.Count; j++)
                    {
                        strHistory = strHistory + "," + warningList[i].SubErrorLog[j].Detail;
                    }
                }

                historyList.Add(string.Format("{0}", i + 1) + "," + warningList[i].Date.ToString() + "," + warningList[i].ErrorLog.Detail + strHistory);
            }

            // ブランク行
            historyList.Add("");

            //情報情報
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.InformationMonthly"));
            // The information section repeats the same pattern for infoList.
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.OccurCount") + "," + string.Format("{0}", infoList.Count));
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.No") + "," + ResourceManager.Instance.GetString("MonthlyReport.Status") + "," + ResourceManager.Instance.GetString("MonthlyReport.InfoType") + "," + ResourceManager.Instance.GetString("MonthlyReport.Remarks"));

            for (int i = 0; i < infoList.Count; i++)
            {
                string strHistory = null;
                if (infoList[i].SubErrorLog.Count != 0)
                {
                    for (int j = 0; j < infoList[i].SubErrorLog.Count; j++)
                    {
                        strHistory = strHistory + "," + infoList[i].SubErrorLog[j].Detail;
                    }
                }

                historyList.Add(string.Format("{0}", i + 1) + "," + infoList[i].Date.ToString() + "," + infoList[i].ErrorLog.Detail + strHistory);
            }

            // The three part lists come from the device node. Their order decides the row order in
            // each maintenance section.
            List<PreWarningPartsData> replaceParts = device.ReplacePartsList;
            List<PreWarningPartsData> cleaningParts = device.CleaningPartsList;
            List<PreWarningPartsData> overhaulParts = device.OverhaulPartsList;

            // ブランク行
            historyList.Add("");

            // 一日平均使用時間
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.OnedayAveTimeTitle") + "," + averageTime);

            // ブランク行
            historyList.Add("");

            // メンテ部品情報
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.MaintenacePartsInfo"));

            // 消耗部品
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.PartsConsumable"));
            // 部品名称,状態,使用時間,残り日数
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.PartsName") + "," + ResourceManager.Instance.GetString("MonthlyReport.Status") + "," + ResourceManager.Instance.GetString("MonthlyReport.PartsRuntime") + "," + ResourceManager.Instance.GetString("MonthlyReport.PartsRemainingDay"));

            // Maintenance info is fetched once. Its ReplaceParts, CleaningParts and OverhaulParts
            // lists are each passed to getStatusErrorTypeString, together with the matching device
            // part, to produce the status column.
            MaintenanceInfoResponse parts = GetMaintenanceInfo(session_id, deviceId);

            for (int i = 0; i < replaceParts.Count; i++)
            {
                string status = getStatusErrorTypeString(replaceParts[i], parts.Info.ReplaceParts);

                // A negative RemainingDate prints as "---". Zero is still printed as "0".
                string strRemainingDay = string.Format("{0}", replaceParts[i].RemainingDate);
                if (replaceParts[i].RemainingDate < 0)
                {
                    strRemainingDay = "---";
                }

                // The part name is looked up by PartsId. TotalUseHour is printed with its default
                // formatting.
                historyList.Add(ResourceManager.Instance.GetPartsName(replaceParts[i].PartsId) + "," + status + "," + string.Format("{0}", replaceParts[i].TotalUseHour) + "," + strRemainingDay);
            }

            // ブランク行
            historyList.Add("");

            // 定期清掃部品
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.PeriodicCleaning"));
            // Cleaning parts use the same row layout and "---" rule as the consumable parts.
            for (int i = 0; i < cleaningParts.Count; i++)
            {
                string status = getStatusErrorTypeString(cleaningParts[i], parts.Info.CleaningParts);

                string strRemainingDay = string.Format("{0}", cleaningParts[i].RemainingDate);
                if (cleaningParts[i].RemainingDate < 0)
                {
                    strRemainingDay = "---";
                }

                historyList.Add(ResourceManager.Instance.GetPartsName(cleaningParts[i].PartsId) + "," + status + "," + string.Format("{0}", cleaningParts[i].TotalUseHour) + "," + strRemainingDay);
            }

            // ブランク行
            historyList.Add("");

            // 定期点検部品
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.PartsNonConsumable"));
            // Overhaul parts use the same row layout and "---" rule as the other two part groups.
            for (int i = 0; i < overhaulParts.Count; i++)
            {
                string status = getStatusErrorTypeString(overhaulParts[i], parts.Info.OverhaulParts);

                string strRemainingDay = string.Format("{0}", overhaulParts[i].RemainingDate);
                if (overhaulParts[i].RemainingDate < 0)
                {
                    strRemainingDay = "---";
                }

                historyList.Add(ResourceManager.Instance.GetPartsName(overhaulParts[i].PartsId) + "," + status + "," + string.Format("{0}", overhaulParts[i].TotalUseHour) + "," + strRemainingDay);
            }

            // ブランク行
            historyList.Add("");

            // 注記
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.Note"));

            // EWSアプリケーション情報
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.EwsAppName"));
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.Item") + "," + ResourceManager.Instance.GetString("MonthlyReport.Content"));
            // GetActivationInfo is called separately for the license number, the expiration date
            // and the remaining-days check.
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.LicenseNo") + "," + GetActivationInfo().StockNumber);
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.ExpirationDate") + "," + GetActivationInfo().LimitDate);
            // limit is the fractional number of days from now to the parsed LimitDate. For
            // example, -0.2 adds Expired, 12.5 adds ExpireSoon, 30.0 still adds ExpireSoon because
            // 30 >= limit, and 30.1 adds nothing.
            double limit = (DateTime.Parse(GetActivationInfo().LimitDate) - DateTime.Now).TotalDays;
            if (0 > limit)
            {
                // The leading comma puts the note in the second column, under the expiration date
                // value.
                historyList.Add("," + ResourceManager.Instance.GetString("MonthlyReport.Expired"));
            }
            else if (30 >= limit)
            {
                historyList.Add("," + ResourceManager.Instance.GetString("MonthlyReport.ExpireSoon"));
            }

            // The address comes from getSeverIpAddress, which may return the "---.---.---.---"
            // placeholder.
            historyList.Add(ResourceManager.Instance.GetString("MonthlyReport.IpAddress") + "," + getSeverIpAddress(session_id));

            // 一時ファイルのフォルダと作成するファイル
            string filepath = AdvanceWarningInterface.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT);
            // Only the base name is built here. The helper adds the .csv and .zip extensions.
            string filename = "MonthlyReport_" + filepath + "_" + getFileNameString(device.Name);

            string out_file;
            // out_file receives just the ZIP file name without a directory, or an empty string on
            // failure.
            response.Result = createMonthlyReportFile(historyList, path, filename, out out_file);
            response.FileName = out_file;

            return response;
        }

        #endregion 公開メソッド

        #region 非公開メソッド

        /// <summary>
        ///月報ファイル生成(サブルーチン)
        /// </summary>
        /// <param name="list">生成するファイルの内容</param>
        /// <param name="file_path">ファイルパス</param>
        /// <param name="file_name">ファイル名</param>
        /// <param name="out_file">生成されたファイル名</param>
        /// <returns>月報ファイル生成の実行結果((ZIP)圧縮ファイル生成の成否)</returns>
        private ErrorId createMonthlyReportFile(List<string> list, string file_path, string file_name, out string out_file)
        {
            //圧縮された(月報の)ファイルの名称の生成(圧縮形式としてはZIP形式)
            string outfile = file_name + ".zip";
            //(月報の)ファイルの名称の生成
            string filename = file_name + ".csv";

            //一時ファイルのパス
            string tempLogPath = IoPath.Combine(file_path, filename);

            //圧縮された時(月報の)ファイルの保存先
            string tempLogPath2 = IoPath.Combine(file_path, outfile);

            // Creating the folder, writing, zipping and deleting share one try, so a failure at
            // any step reaches the same catch.
            try
            {
                // CreateDirectory also creates any missing parent folders of file_path.
                if (!IoDirectory.Exists(file_path))
                {
                    IoDirectory.CreateDirectory(file_path);
                }

                // append false overwrites an existing CSV with the same name. Encoding.Default
                // picks the runtime's default encoding, so the CSV's byte encoding depends on the
                // platform.
                using (StreamWriter writer = new StreamWriter(tempLogPath, false, System.Text.Encoding.Default))
                {
                    foreach (string item in list)
                    {
                        writer.WriteLine(item);
                    }
                }

                // Passing "" as the archive directory puts the CSV at the root of the ZIP, without
                // the folder structure of tempLogPath.
                using (ZipFile zip = new ZipFile())
                {
                    zip.AddFile(tempLogPath, "");
                    zip.Save(tempLogPath2);
                }

                // The CSV is deleted only after the ZIP has been saved, so a successful run leaves
                // just the .zip in file_path.
                File.Delete(tempLogPath);

                //月報ファイルを生成して終了
                out_file = outfile;
                return ErrorId.S0000001;
            }
            catch (Exception e)
            {
                // As an out parameter, out_file must be set on every path. On failure it is empty.
                out_file = string.Empty;
                Logger.Instance.WriteTrace(e);
                // Removal of both the CSV and the ZIP is attempted, since the failure may have
                // happened before or after either one was written.
                Utility.DeleteFile(tempLogPath);
                Utility.DeleteFile(tempLogPath2);

                //生成に失敗していた場合は、「ファイルに対しのライトが失敗」なのかそうでないのか分からないので、
                //「それ以外(E4007は「IO操作の失敗」を表している)」として扱う
                return ErrorId.E4007;
            }
        }

        /// <summary>
        /// 各言語の月報用日付書式を取得する
        /// </summary>
        /// <returns>月報用日付書式</returns>
        private string getMonthlyReportDateFormat()
        {
            // The language is read on every call, so a language change applies to the next report.
            LanguageKind lang = ResourceManager.Instance.ResourceInfo.GetLanguage();

            // English is the format for every language other than Japanese and Chinese.
            string format = _TEMPAC_FILEDATA_DATE_FORMAT_EN_MR;

            if (LanguageKind.Japanese == lang)
            {
                format = _TEMPAC_FILEDATA_DATE_FORMAT_JP_MR;
            }
            else if (LanguageKind.Chinese == lang)
            {
                format = _TEMPAC_FILEDATA_DATE_FORMAT_ZH_MR;
            }
            else
            {
                format = _TEMPAC_FILEDATA_DATE_FORMAT_EN_MR;
            }

            return format;
        }

        /// <summary>
        /// 月報に出力するサーバIPアドレスを取得
        /// </summary>
        /// <param name="session_id">セッションID</param>
        /// <returns>サーバIPアドレス</returns>
        private string getSeverIpAddress(Guid session_id)
        {
            // This placeholder is returned when no address is found. It also serves as the marker
            // the loops below check to know that a match was made.
            string noIpAddress = "---.---.---.---";
            string ret = noIpAddress;


            string deviceIp = noIpAddress;

            // 一つずつマップしているデバイスのPCのIPアドレスを取得する
            List<TALTEREL.RemoteInterface.Data.Data_API.DeviceIdInfo> devices = GetDeviceIdList(session_id, ClientSoftwareType.ClientUtility);

            // With no mapped devices, the first IPv4 address registered for the local host name is
            // used instead.
            if (0 >= devices.Count)
            {
                // マップ情報がない場合は取得できないため、アクセスのあったサーバのIPアドレスで仮代入する(サードPCの可能性もあり)
                ret = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName()).ToList().Find(item => item.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).ToString();
            }
            else
            {
                // 一つだけマップ情報が取得できればそれを利用する
                GetDeviceIpAddress(session_id, devices[0].DeviceId, out deviceIp);

                // Only the first mapped device's address is used for the subnet match.
                // IPAddress.Parse throws FormatException if deviceIp is not valid address text.
                byte[] sendIpAddress = System.Net.IPAddress.Parse(deviceIp).GetAddressBytes();

                // ローカルPCのIPアドレス一覧を取得し、そのIPアドレスとデバイスのPCのIPアドレスを比較しあったものをサーバIPアドレスと仮定する
                foreach (System.Net.NetworkInformation.NetworkInterface adapter in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    System.Net.NetworkInformation.IPInterfaceProperties adapterProperties = adapter.GetIPProperties();
                    if (null != adapterProperties)
                    {
                        foreach (System.Net.NetworkInformation.UnicastIPAddressInformation uniIpInfo in adapterProperties.UnicastAddresses)
                        {
                            // Only IPv4 addresses that have a mask take part. IPv6 addresses are
                            // skipped.
                            if (uniIpInfo.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && null != uniIpInfo.IPv4Mask)
                            {
                                byte[] ipAddressBytes = uniIpInfo.Address.GetAddressBytes();
                                byte[] subnetMaskBytes = uniIpInfo.IPv4Mask.GetAddressBytes();

                                // Each byte is compared after masking, and a mismatch breaks out
                                // early. With mask bytes 255,255,255,0, two addresses that differ
                                // only in the last byte match, because that byte is masked to 0 on
                                // both sides.
                                for (int i = 0; i < ipAddressBytes.Length; i++)
                                {
                                    if ((ipAddressBytes[i] & subnetMaskBytes[i]) != (sendIpAddress[i] & subnetMaskBytes[i]))
                                    {
                                        break;
                                    }

                                    // Reaching the last byte without a mismatch means both
                                    // addresses are on the same subnet, so this local address is
                                    // taken.
                                    if (i == ipAddressBytes.Length - 1)
                                    {
                                        ret = uniIpInfo.Address.ToString();
                                    }
                                }

                                // This break and the one on the adapter loop below stop at the
                                // first match. The first matching address in enumeration order
                                // wins.
                                if (ret != noIpAddress)
                                {
                                    break;
                                }
                            }
                        }

                        if (ret != noIpAddress)
                        {
                            break;
                        }
                    }
                }
            }

            // The result is the host's first IPv4 address, the matched local address, or the
            // placeholder.
            return ret;
        }

        /// <summary>
        /// ファイル名に使用できない文字を置き換えた文字列を取得
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>ファイル名用の文字列</returns>
        private static string getFileNameString(string name)
        {
            // Null and empty names are returned as they are. A null result adds nothing when
            // concatenated into a file name.
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }

            // Each character in the platform's invalid file-name set becomes '_' and all others
            // are kept, so the length is preserved. For example, "Hall A/B" becomes "Hall A_B".
            char[] invalidChars = IoPath.GetInvalidFileNameChars();
            return new string(name.Select(c => invalidChars.Contains(c) ? '_' : c).ToArray());
        }
        #endregion 非公開メソッド

        #endregion メソッド

        #endregion 月報生成処理

        #region 明るさセンサーログ生成処理

        #region メソッド

        #region 公開メソッド
        /// <summary>
        /// 明るさセンサ履歴ファイル出力
        /// </summary>
        /// <param name="deviceId">機器ID</param>
        /// <param name="startDateTime">開始日時</param>
        /// <param name="endDateTime">終了日時</param>
        /// <param name="path">出力パス</param>
        /// <param name="beAllInfos">機器情報を含める</param>
        /// <returns>FileResponse</returns>
        public FileResponse CreateBrightnessHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beAllInfos)
        {
            // 引数をチェック
            TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(deviceId);
            FileResponse response = new FileResponse(ErrorId.S0000001, "");
            // The validation and its error codes match CreateMonthlyReportFile.
            if (node == null)
            {
                response.Result = ErrorId.E2025121;
                return response;
            }

            DeviceInfoBase device = node as DeviceInfoBase;
            if (device == null)
            {
                response.Result = ErrorId.E2025121;
                return response;
            }

            if (ProjectorConnectStatus.Offline == device.ConnectStatus)
            {
                response.Result = ErrorId.E8021011;
                return response;
            }

            // The demo check comes after the offline check, so an offline device fails even in
            // demo mode. In demo mode the name returned for the "Brightness" sample folder is
            // used, and an empty name maps to E4049.
            if (ApplicationMode.DemoMode == ApplicationInfo.Mode)
            {
                // 明るさセンサ履歴ファイルサンプル取得
                response.FileName = getDemoTemperatureVoltageHistoryFile(IoPath.Combine(ApplicationInfo.DataFolderPath, "Brightness"), path);
                response.Result = string.IsNullOrEmpty(response.FileName) ? ErrorId.E4049 : ErrorId.S0000001;
                return response;
            }

            // This format applies to the date column of every row built below from the history
            // list.
            string fileDateFormat = getTempACCSVFileDateFormat();

            // pastLogList stays empty unless CsvLogMode is on, so the AddRange further down then
            // adds nothing.
            List<string> pastLogList = new List<string>();
            BrightnessHistoryList HistoryInfo = new BrightnessHistoryList();

            // 履歴取得
            if (false == CsvLogMode)
            {
                // Outside CSV log mode, the whole history comes from a single list. If it has no
                // history the method ends with E0019004.
                HistoryInfo = AdvanceWarningInterface.Instance.GetBrightnessHistoryList(deviceId);

                if (false == HistoryInfo.IsExistsHistory)
                {
                    response.Result = ErrorId.E0019004;
                    return response;
                }

                // Sort uses the default comparison of BrightnessHistory entries.
                HistoryInfo.BrightnessList.Sort();
            }
            else
            {
                // In CSV log mode, past history arrives as ready-made lines and today's history as
                // entries. E0019004 is returned only when both are empty.
                pastLogList = AdvanceWarningInterface.Instance.GetBrightnessPastHistoryLog(deviceId);

                HistoryInfo = AdvanceWarningInterface.Instance.GetBrightnessTodayHistoryList(deviceId);

                if (true == HistoryInfo.IsExistsHistory)
                {
                    HistoryInfo.BrightnessList.Sort();
                }
                else if (0 == pastLogList.Count)
                {
                    response.Result = ErrorId.E0019004;
                    return response;
                }
            }

            // The device's maximum brightness is written into the header as the maximum Y value.
            int maxY = device.MaximumBrightness.Value;

            List<string> fileHistoryList = new List<string>();

            //明るさセンサー履歴ファイルのヘッダー部分
            fileHistoryList.Add(ResourceManager.Instance.GetString("BrightnessHistory.IPAddress") + "," + device.IpAddress);
            fileHistoryList.Add(ResourceManager.Instance.GetString("BrightnessHistory.ModelName") + "," + device.ModelName);
            fileHistoryList.Add(ResourceManager.Instance.GetString("BrightnessHistory.DeviceName") + "," + device.Name);
            fileHistoryList.Add(ResourceManager.Instance.GetString("BrightnessHistory.SerialNumber") + "," + device.SerialNumber);
            fileHistoryList.Add(ResourceManager.Instance.GetString("BrightnessHistory.GroupName") + "," + device.ParentName);
            fileHistoryList.Add(ResourceManager.Instance.GetString("BrightnessHistory.SetRuntime") + "," + device.SetRunTimeString);
            fileHistoryList.Add(ResourceManager.Instance.GetString("BrightnessHistory.OneDayAveTime") + "," + getRemovedStringDecimalPoint(device.AverageRuntimePerDayString, 2));

            fileHistoryList.Add(ResourceManager.Instance.GetString("BrightnessHistory.MaximumYValue") + "," + maxY.ToString());

            fileHistoryList.Add("");

            //明るさセンサー履歴ファイルの明るさセンサー履歴部分
            fileHistoryList.Add(ResourceManager.Instance.GetString("BrightnessHistory.ItemNameDate") + ",Y,x,y");

            //過去に記録したログがある場合、そのログを追加
            if (0 != pastLogList.Count)
            {
                // Past log lines are added exactly as stored, before today's rows, without the
                // start and end range check applied below.
                fileHistoryList.AddRange(pastLogList);
            }

            //明るさセンサー履歴の生成
            foreach (BrightnessHistory list in HistoryInfo.BrightnessList)
            {
                // Both ends are inclusive and compare full timestamps, unlike the monthly report,
                // which compares whole days.
                if (startDateTime <= list.SaveDateTime && endDateTime >= list.SaveDateTime)
                {
                    //明るさセンサーのデータ
                    string data = string.Format("{0},{1},{2},{3}", list.SaveDateTime.ToString(fileDateFormat), list.SensorLY, list.SensorSX, list.SensorSY);

                    //明るさセンサー履歴ファイルの明るさセンサー履歴データ部分
                    fileHistoryList.Add(data);
                }
            }

            //明るさセンサー履歴ファイルを生成する
            if (beAllInfos)
            {
                //機器情報を全て出力
                string defaultfilename = "BrightnessInformation_" + device.IpAddress + "_" + getFileNameString(device.Name);

                string outFileName;
                response.Result = createAllInfoHistoryFile(path, defaultfilename, fileHistoryList, out outFileName);
                response.FileName = outFileName;
            }
            else
            {
                //明るさセンサー履歴ファイルの、履歴データの部分のみ出力
                string defaultfilename = "BrightnessInformation_" + AdvanceWarningInterface.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT) + "_" + getFileNameString(device.Name);

                string outFileName;
                response.Result = createHistoryFile(path, defaultfilename, fileHistoryList, out outFileName);
                response.FileName = outFileName;
            }

            return response;
        }

        /// <summary>
        /// 明るさセンサスイッチ調光履歴ファイル出力
        /// </summary>
        /// <param name="deviceId">機器ID</param>
        /// <param name="startDateTime">開始日時</param>
        /// <param name="endDateTime">終了日時</param>
        /// <param name="path">出力パス</param>
        /// <param name="beAllInfos">機器情報を含める</param>
        /// <returns>FileResponse</returns>
        public FileResponse CreateBrightnessSensorLightDriveHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beAllInfos)
        {
            // 引数をチェック
            TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(deviceId);
            FileResponse response = new FileResponse(ErrorId.S0000001, "");
            // Validation and demo handling mirror CreateBrightnessHistoryFile. Only the sample
            // folder, the history source and the column layout differ.
            if (node == null)
            {
                response.Result = ErrorId.E2025121;
                return response;
            }

            DeviceInfoBase device = node as DeviceInfoBase;
            if (device == null)
            {
                response.Result = ErrorId.E2025121;
                return response;
            }

            if (ProjectorConnectStatus.Offline == device.ConnectStatus)
            {
                response.Result = ErrorId.E8021011;
                return response;
            }

            if (ApplicationMode.DemoMode == ApplicationInfo.Mode)
            {
                // 明るさセンサースイッチ制御履歴ファイルサンプル取得
                response.FileName = getDemoTemperatureVoltageHistoryFile(IoPath.Combine(ApplicationInfo.DataFolderPath, "BrightnessSensorLightDrive"), path);
                response.Result = string.IsNullOrEmpty(response.FileName) ? ErrorId.E4049 : ErrorId.S0000001;
                return response;
            }

            string fileDateFormat = getTempACCSVFileDateFormat();

            List<string> pastLogList = new List<string>();
            BrightnessSensorLightDriveHistoryList HistoryInfo = new BrightnessSensorLightDriveHistoryList();

            // 履歴取得
            if (false == CsvLogMode)
            {
                // Outside CSV log mode, a missing history ends the method with E0019004, so the
                // header branch below then always uses today's list.
                HistoryInfo = AdvanceWarningInterface.Instance.GetBrightnessSensorLightDriveHistoryList(deviceId);

                if (false == HistoryInfo.IsExistsHistory)
                {
                    response.Result = ErrorId.E0019004;
                    return response;
                }

                HistoryInfo.BrightnessSensorLightDriveList.Sort();
            }
            else
            {
                // In CSV log mode, the method carries on if either past lines or today's entries
                // exist.
                pastLogList = AdvanceWarningInterface.Instance.GetBrightnessSensorLightDrivePastHistoryLog(deviceId);

                HistoryInfo = AdvanceWarningInterface.Instance.GetBrightnessSensorLightDriveTodayHistoryList(deviceId);

                if (true == HistoryInfo.IsExistsHistory)
                {
                    HistoryInfo.BrightnessSensorLightDriveList.Sort();
                }
                else if (0 == pastLogList.Count)
                {
                    response.Result = ErrorId.E0019004;
                    return response;
                }
            }

            List<string> fileHistoryList = new List<string>();

            // 明るさセンサー履歴ファイルのヘッダー部分
            fileHistoryList.Add(ResourceManager.Instance.GetString("BrightnessSensorHistory.IPAddress") + "," + device.IpAddress);
            fileHistoryList.Add(ResourceManager.Instance.GetString("BrightnessSensorHistory.ModelName") + "," + device.ModelName);
            fileHistoryList.Add(ResourceManager.Instance.GetString("BrightnessSensorHistory.DeviceName") + "," + device.Name);
            fileHistoryList.Add(ResourceManager.Instance.GetString("BrightnessSensorHistory.SerialNumber") + "," + device.SerialNumber);
            fileHistoryList.Add(ResourceManager.Instance.GetString("BrightnessSensorHistory.GroupName") + "," + device.ParentName);
            fileHistoryList.Add(ResourceManager.Instance.GetString("BrightnessSensorHistory.SetRuntime") + "," + device.SetRunTimeString);
            // Unlike the brightness file, this header has no maximum Y row.
            fileHistoryList.Add(ResourceManager.Instance.GetString("BrightnessSensorHistory.OneDayAveTime") + "," + getRemovedStringDecimalPoint(device.AverageRuntimePerDayString, 2));
            fileHistoryList.Add("");

            //当日の履歴がある場合はその履歴から、ない場合は過去の履歴からヘッダー部分を生成
            if (HistoryInfo.IsExistsHistory)
            {
                //明るさセンサー履歴ファイルの履歴部分のヘッダー
                string fileHeaderHistoryList = AdvanceWarningInterface.Instance.GetBrightnessSensorLightDriveHistoryHeader(HistoryInfo);

                fileHistoryList.Add(fileHeaderHistoryList);
            }
            else
            {
                //明るさセンサー履歴ファイルの履歴部分のヘッダー
                string fileHeaderHistoryList = AdvanceWarningInterface.Instance.GetBrightnessSensorLightDriveHistoryHeaderFromPastHistory(device.Id);

                // This branch runs only in CSV log mode when today has no history but past log
                // lines exist. In every other case without history the method has already
                // returned.
                fileHistoryList.Add(fileHeaderHistoryList);
            }

            //過去に記録したログがある場合、そのログを追加
            if (0 != pastLogList.Count)
            {
                fileHistoryList.AddRange(pastLogList);
            }

            // 明るさセンサスイッチ調光履歴の生成
            foreach (BrightnessSensorLightDriveHistory list in HistoryInfo.BrightnessSensorLightDriveList)
            {
                // The range check is inclusive at both ends and uses full timestamps. Past log
                // lines added above are not filtered.
                if (startDateTime <= list.SaveDateTime && endDateTime >= list.SaveDateTime)
                {
                    //明るさセンサースイッチ調光履歴のデータ部分
                    string fileData = AdvanceWarningInterface.Instance.GetBrightnessSensorLightDriveHistoryData(HistoryInfo, list);
                    string data = list.SaveDateTime.ToString(fileDateFormat) + "," + fileData;

                    // 明るさセンサスイッチ調光履歴ファイルのデータ部分
                    fileHistoryList.Add(data);
                }
            }

            // 明るさセンサスイッチ調光履歴ファイルを生成する
            if (beAllInfos)
            {
                //機器情報を全て出力
                string defaultfilename = "BrightSensorLightDrive_" + device.IpAddress + "_" + getFileNameString(device.Name);

                string outFileName;
                response.Result = createAllInfoHistoryFile(path, defaultfilename, fileHistoryList, out outFileName);
                response.FileName = outFileName;
            }
            else
            {
                //明るさセンサー履歴ファイルの、履歴データの部分のみ出力
                string defaultfilename = "BrightSensorLightDrive_" + AdvanceWarningInterface.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT) + "_" + getFileNameString(device.Name);

                string outFileName;
                response.Result = createHistoryFile(path, defaultfilename, fileHistoryList, out outFileName);
                response.FileName = outFileName;
            }

            return response;
        }
        #endregion 公開メソッド

        #endregion メソッド

        #endregion 明るさセンサーログ生成処理

        #endregion ファイル生成処理

    }
}
