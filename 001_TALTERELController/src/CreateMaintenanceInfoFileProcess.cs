/*
 * Builds one maintenance archive from the projectors registered with ProjectorManager and from the
 * host PC. CreateMaintenanceInfoFile creates and empties the working folder, then
 * CreateZipTargetFile fills it with several kinds of file: a system history CSV, per-device
 * history CSVs and log copies, the PC state, event logs and collected adjustment files.
 * CreateMaintenanceInfoZipWithPassword then packs them into one encrypted zip and deletes the
 * loose files. The per-kind Create...HistoryFile methods share one shape: check the device, copy a
 * sample in demo mode, merge past CSV rows with today's records, and hand the rows to
 * createAllInfoHistoryFile or the zipping createHistoryFile. StopServiceFlag is polled between
 * steps, and a stop ends the run with ErrorId.DoNotSavePasswordMemo. Failures of single sources
 * are logged and skipped, so the rest of the archive is still made.
 */
using System;
using Privatra.Crypt;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.Management;
using Ionic.Zip;
using Ionic.Zlib;
using System.Linq;
using TALTEREL.ErrorLog;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.Resource;
using TALTEREL.RemoteInterface.Data.Data_API;
using System.Xml.Serialization;
using TALTEREL.GatewayConfig;

namespace TALTEREL.Controller
{
    /// <summary>
    /// One instance carries one export run: the constructor fixes the working folder and the three
    /// flags. The public Create... methods can also be called on their own to produce a single
    /// history file outside the full run.
    /// </summary>
    public sealed class CreateMaintenanceInfoFileProcess
    {
        #region Property

        /// <summary>
        /// Chooses the history source. False reads the full in-memory history list and fails when
        /// it is empty. True merges stored past CSV rows with today's records. The backing field is
        /// static, so setting this on one instance changes it for every instance.
        /// </summary>
        public bool CsvLogMode
        {
            get { return _cscLogMode; }
            set { _cscLogMode = value; }
        }

        /// <summary>
        /// Working folder for the whole run. CreateMaintenanceInfoFile creates it, empties it,
        /// fills it and zips its files, so it must not hold anything that has to survive. A name
        /// ending in "allhist" switches the archive to the IP-prefixed name.
        /// </summary>
        public string TempFolder
        {
            get { return _tempFolder; }
            set { _tempFolder = value; }
        }

        private string _tempFolder = string.Empty;

        /// <summary>
        /// Stop request read between export steps. When it is true, the next check returns
        /// ErrorId.DoNotSavePasswordMemo and ends the run. The run reads this flag but never clears
        /// it.
        /// </summary>
        public bool StopServiceFlag
        {
            get { return _stopServiceFlag; }
            set { _stopServiceFlag = value; }
        }

        /// <summary>
        /// Passed unchanged to each SystemManager ...PastHistoryLog call in CSV log mode. Nothing
        /// in this class interprets it.
        /// </summary>
        public bool PeriodSpecFlag
        {
            get { return _periodSpecFlag; }
            set { _periodSpecFlag = value; }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Stores the four settings. Because _cscLogMode is static, the first argument also
        /// replaces CsvLogMode for every other instance.
        /// </summary>
        public CreateMaintenanceInfoFileProcess(bool cscLogMode, string tempFolder, bool stopServiceFlag, bool periodSpecFlag)
        {
            _cscLogMode = cscLogMode;
            _tempFolder = tempFolder;
            _stopServiceFlag = stopServiceFlag;
            _periodSpecFlag = periodSpecFlag;
        }
        #endregion


        /// <summary>
        /// Runs the whole export. It returns ErrorId.OK only when the final zip was saved, and on
        /// success downloadFileInfo.ZipFileName holds the archive's file name inside TempFolder.
        /// Any exception is logged and reported as MaintenancetoolErrorCreatefileAll.
        /// </summary>
        public ErrorId CreateMaintenanceInfoFile(DownloadMaintenanceInfo downloadFileInfo)
        {
            try
            {
                Guid session_id = new Guid();

                // The folder is created before the cleanup so the cleanup has a folder to clear.
                // Files left from an earlier run would otherwise be packed into this archive.
                Utility.CreateDirectory(TempFolder);
                Utility.CleanupFolder(TempFolder);
                if (StopServiceFlag == true)
                {
                    return ErrorId.DoNotSavePasswordMemo;
                }

                // Failures of single files inside this call are logged and swallowed; it returns a
                // non-OK value only when a stop was requested.
                ErrorId ret = CreateZipTargetFile(session_id, TempFolder, downloadFileInfo);
                // Progress is forced to complete here even when the step failed or was stopped, so
                // a progress display reaches its end in every case.
                downloadFileInfo.DoneNum = downloadFileInfo.TotalNum;
                if (ret != ErrorId.OK)
                {
                    return ret;
                }

                if (StopServiceFlag == true)
                {
                    return ErrorId.DoNotSavePasswordMemo;
                }
                // If every source failed and nothing landed in the folder, no empty archive is
                // made and the generic create error is returned.
                if (Directory.GetFiles(TempFolder).Count() == 0) // 取得できるファイルなし
                {
                    return ErrorId.MaintenancetoolErrorCreatefileAll;
                }

                string createfilename = string.Empty;

                if (TempFolder.EndsWith("allhist"))
                {
                    string ipAddress = getServerIPAdress(); 
                    createfilename = String.Format("{0}_MaintenanceInformation_{1}.zip", ipAddress, SystemManager.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT));
                }
                else
                {
                    createfilename = String.Format("{0}_maintenance.zip", SystemManager.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT));
                }

                // The archive is written into TempFolder itself, next to the files it packs. Those
                // files are deleted after a successful save.
                ErrorId errorCode_Zip = CreateMaintenanceInfoZipWithPassword(session_id, TempFolder, createfilename);
                if (errorCode_Zip == ErrorId.OK)
                {
                    // ZipFileName is set only on success, so callers keep its previous value when
                    // zipping fails or is stopped.
                    downloadFileInfo.ZipFileName = createfilename;
                }
                return errorCode_Zip;

            }
            catch (Exception ex)
            {
                // Exceptions raised outside the per-source try blocks end up here. The caller sees
                // only the generic create-file error, and the details go to the debug log.
                SystemManager.Instance.DebugLog("CreateMaintenanceInfoFile Error:" + ex.ToString()); ;
                //エラーが起きた場合
                return ErrorId.MaintenancetoolErrorCreatefileAll;
            }

        }

        /// <summary>
        /// Picks the local IPv4 address used to name the archive. Without CSC devices it takes the
        /// first IPv4 address of this host. Otherwise it takes the first connected CSC device's
        /// address and returns the local interface address on the same subnet. If no interface
        /// matches, the literal "xxx.xxx.xxx.xxx" is returned.
        /// </summary>
        private string getServerIPAdress()
        {
            string ipAddress = "xxx.xxx.xxx.xxx";
            string logIp =ipAddress;
            string projectorIp = ipAddress;

            // The list is ordered by device id, so the device tried first is the same from one run
            // to the next.
            List<DeviceIdInfo> cscProId = GetDeviceIdList(ClientSoftwareType.CSC);

            if(cscProId.Count <= 0)
            {
                logIp = Dns.GetHostAddresses(Dns.GetHostName()).ToList<IPAddress>().Find(item =>  {return item.AddressFamily == AddressFamily.InterNetwork;}).ToString();
            }
            else
            {
                // Stops at the first device that exists and is not disconnected. If none
                // qualifies, projectorIp keeps the "..." that GetDeviceIpAddress writes on
                // failure.
                foreach(DeviceIdInfo info in cscProId)
                {
                    if(GetDeviceIpAddress(info.DeviceId, out projectorIp) == ErrorId.OK)
                    {
                        break;
                    }
                }

                // "..." marks that no device address was found. The subnet search is then skipped
                // and the "xxx.xxx.xxx.xxx" result stays.
                if(!projectorIp.Equals("..."))
                {

                    byte[] projectorAdress = IPAddress.Parse(projectorIp).GetAddressBytes();
                    foreach (var iface in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        var ipProperties = iface.GetIPProperties();
                        if (ipProperties == null)
                        {
                            continue;
                        }

                        foreach (var ifAddr in ipProperties.UnicastAddresses)
                        {
                            // Only IPv4 addresses with a known mask can be compared byte by byte
                            // with the device address.
                            if (ifAddr.Address.AddressFamily != AddressFamily.InterNetwork ||
                                ifAddr.IPv4Mask == null)
                            {
                                continue;
                            }

                            var ifAddrBytes = ifAddr.Address.GetAddressBytes();

                            var maskBytes = ifAddr.IPv4Mask.GetAddressBytes();

                            for (int i = 0; i < ifAddrBytes.Length; i++)
                            {
                                if ((ifAddrBytes[i] & maskBytes[i]) != (projectorAdress[i] & maskBytes[i]))
                                {
                                    break;
                                }

                                // Reaching the last byte without a break means the whole masked
                                // address matched.
                                if (i == ifAddrBytes.Length - 1)
                                {
                                    logIp = ifAddr.Address.ToString();
                                }
                            }

                            // logIp differs from the initial placeholder only after a match, so
                            // this check and the one after it leave both loops at the first
                            // matching interface.
                            if (logIp != ipAddress)
                            {
                                break;
                            }
                        }

                        if (logIp != ipAddress)
                        {
                            break;
                        }
                    }
                }

            }
            return logIp;
        }


        /// <summary>
        /// Collects the leaf devices of the projector tree whose client type includes every bit of
        /// client_type, then sorts them by device id.
        /// </summary>
        public List<DeviceIdInfo> GetDeviceIdList(ClientSoftwareType client_type)
        {
            List<DeviceIdInfo> list = new List<DeviceIdInfo>();

            TreeNodeBase tree = ProjectorManager.Instance.ProjectorTree;
            setProjectorList(client_type, tree, list);
            list = list.OrderBy(item => { return item.DeviceId; }).ToList();

            return list;
        }


        /// <summary>
        /// Depth-first walk that adds only nodes without sub-nodes. A node with children is never
        /// added itself even if it is a device, and a leaf that is not a DeviceInfoBase is skipped.
        /// </summary>
        private void setProjectorList(ClientSoftwareType type, TreeNodeBase tree, List<DeviceIdInfo> list)
        {
            if (0 < tree.SubNodes.Count)
            {
                foreach (TreeNodeBase node in tree.SubNodes)
                {
                    setProjectorList(type, node, list);
                }
            }
            else
            {
                if (tree is DeviceInfoBase)
                {
                    DeviceInfoBase info = tree as DeviceInfoBase;
                    // Flag test: the device passes only when all bits of type are set in its
                    // ClientType; extra bits on the device do not matter.
                    if (type != (info.ClientType & type))
                    {
                        return;
                    }

                    DeviceIdInfo data = new DeviceIdInfo();
                    data.DeviceId = info.Id;
                    list.Add(data);
                }
            }
        }


        /// <summary>
        /// Returns OK and the device's address only for a known, connected DeviceInfoBase. Every
        /// failure leaves ipAddress as "...", which getServerIPAdress uses as its no-address
        /// marker.
        /// </summary>
        public ErrorId GetDeviceIpAddress(Guid deviceId, out string ipAddress)
        {
            ipAddress = "...";

            TreeNodeBase node = ProjectorManager.Instance.GetNode(deviceId);
            if (node == null)
            {
                return ErrorId.InvalidProjectorId;
            }

            DeviceInfoBase info = node as DeviceInfoBase;
            if (info == null)
            {
                return ErrorId.InvalidProjectorId;
            }

            if (ProjectorConnectStatus.Disconnect == info.ConnectStatus)
            {
                return ErrorId.DisconnectProjector;
            }

            ipAddress = info.IpAddress;

            return ErrorId.OK;
        }


        /// <summary>
        /// Fills outputdir with every source for the archive. The ErrorId results of the per-device
        /// methods are ignored, so a device with no history simply adds no file. It returns
        /// DoNotSavePasswordMemo if a stop is seen after the device loop or after the commlog copy.
        /// The later PC steps are not checked, and the method then returns OK.
        /// </summary>
        public ErrorId CreateZipTargetFile(Guid session_id,
           string outputdir, DownloadMaintenanceInfo downloadFileInfo)
        {

            string wk_file_name = string.Empty;

            try
            {
                // SystemHistory(存在しない可能性があるので、別のエラーは出さない)
                CreateSystemHistoryFile(session_id, outputdir, true, out wk_file_name);
            }
            catch (Exception log_Ex)
            {
                Logger.Instance.WriteTrace("CreateSystemHistoryFile Error", log_Ex);
            }

            // The stop flag is checked before each of the eight per-device files, so a stop takes
            // effect within one file rather than after a whole device.
            foreach (DeviceInfoBase devInfoBase in ProjectorManager.Instance.RegisteredProjectors)
            {
                if (StopServiceFlag == true)
                {
                    break;
                }

                // Every per-device file is written with the full DateTime range and beAllInfos set
                // to true. That gives unzipped files named by device address and name, and
                // CreateMaintenanceInfoZipWithPassword later reads that address to place each file
                // in a per-device folder.
                try
                {
                    // WarmingCoolingLog
                    CreateVoltageHistoryFile(devInfoBase.Id, DateTime.MinValue, DateTime.MaxValue, outputdir, true, out wk_file_name);
                }
                catch (Exception log_Ex)
                {
                    Logger.Instance.WriteTrace("CreateVoltageHistoryFile Error", log_Ex);
                }

                if (StopServiceFlag == true)
                {
                    break;
                }

                try
                {
                    // WarmingCurrentLog
                    CreateCurrentHistoryFile(devInfoBase.Id, DateTime.MinValue, DateTime.MaxValue, outputdir, true, out wk_file_name);
                }
                catch (Exception log_Ex)
                {
                    Logger.Instance.WriteTrace("CreateCurrentHistoryFile Error", log_Ex);
                }

                if (StopServiceFlag == true)
                {
                    break;
                }

                try
                {
                    // TemperatureLog
                    CreateTemperatureHistoryFile(devInfoBase.Id, DateTime.MinValue, DateTime.MaxValue, outputdir, true, out wk_file_name);
                }
                catch (Exception log_Ex)
                {
                    Logger.Instance.WriteTrace("CreateTemperatureHistoryFile Error", log_Ex);
                }


                if (StopServiceFlag == true)
                {
                    break;
                }

                try
                {
                    // BrightnessLog
                    CreateBrightnessHistoryFile(devInfoBase.Id, DateTime.MinValue, DateTime.MaxValue, outputdir, true, out wk_file_name);
                }
                catch (Exception log_Ex)
                {
                    Logger.Instance.WriteTrace("CreateBrightnessHistoryFile Error", log_Ex);
                }

                if (StopServiceFlag == true)
                {
                    break;
                }

                try
                {
                    // FanInfoLog
                    CreateFanInfoHistoryFile(devInfoBase.Id, DateTime.MinValue, DateTime.MaxValue, outputdir, true, out wk_file_name);
                }
                catch (Exception log_Ex)
                {
                    Logger.Instance.WriteTrace("CreateFanInfoHistoryFile Error", log_Ex);
                }

                if (StopServiceFlag == true)
                {
                    break;
                }

                try
                {
                    // SystemLog
                    CreateLogDataFile(devInfoBase.Id, DateTime.MinValue, DateTime.MaxValue, outputdir, true, out wk_file_name);
                }
                catch (Exception log_Ex)
                {
                    Logger.Instance.WriteTrace("CreateLogDataFile Error", log_Ex);
                }

                if (StopServiceFlag == true)
                {
                    break;
                }

                try
                {
                    // MenuSettingsLog
                    CreateMenuSettingsHistoryFile(devInfoBase.Id, DateTime.MinValue, DateTime.MaxValue, outputdir, true, out wk_file_name);
                }
                catch (Exception log_Ex)
                {
                    Logger.Instance.WriteTrace("CreateMenuSettingsHistoryFile Error", log_Ex);
                }

                if (StopServiceFlag == true)
                {
                    break;
                }

                try
                {
                    // BrightnessSensorLightDriveLog
                    CreateBrightnessSensorLightDriveHistoryFile(devInfoBase.Id, DateTime.MinValue, DateTime.MaxValue, outputdir, true, out wk_file_name);
                }
                catch (Exception log_Ex)
                {
                    Logger.Instance.WriteTrace("CreateBrightnessSensorLightDriveHistoryFile Error", log_Ex);
                }

                // Progress counts a device only when all its steps ran; a stop breaks out before
                // this increment.
                if (downloadFileInfo != null) downloadFileInfo.DoneNum++;
            }

            // ここまでで完了が強制中止された場合
            if (StopServiceFlag == true)
            {
                SystemManager.Instance.DebugLog("=== CreateMaintenanceZip Stop");
                return ErrorId.DoNotSavePasswordMemo;
            }

            // Ixritec_Commlog.xml
            try
            {
                createIXRITECCommlogFile(outputdir);    // メンテナンス情報取得ツール → IXRITEC_commlog.xml
            }
            catch (Exception log_Ex)
            {
                Logger.Instance.WriteTrace("createIXRITECCommlogFile Error", log_Ex);
            }

            // ここまでで完了が強制中止された場合
            if (StopServiceFlag == true)
            {
                return ErrorId.DoNotSavePasswordMemo;
            }

            // From here on the stop flag is no longer checked, so the adjustment, PC info and
            // event log steps all run once the commlog copy has been taken.
            try
            {
                createCUKAdjustFile(outputdir);     // メンテナンス情報取得ツール → 日付ごと最新のzipファイル
            }
            catch (Exception log_Ex)
            {
                Logger.Instance.WriteTrace("createCUKAdjustFile Error", log_Ex);
            }

            try
            {
                createPCInfoFile(outputdir);        // メンテナンス情報取得ツール → PCInfo.log
            }
            catch (Exception log_Ex)
            {
                Logger.Instance.WriteTrace("createEnvironmentInfoFile Error", log_Ex);
            }

            try
            {
                createPCEventInfoFile(outputdir);   // メンテナンス情報取得ツール → PCEventZip
            }
            catch (Exception log_Ex)
            {
                Logger.Instance.WriteTrace("createEventInfoFile Error", log_Ex);
            }


            // OK here means only that the run was not stopped; whether any file was produced is
            // checked by the caller.
            return ErrorId.OK;
        }


        // デフォルト名で保存
        // SystemHistory
        public ErrorId CreateSystemHistoryFile(Guid session_id,
            string path, bool needAllInfo, out string file_name)
        {
            // With needAllInfo true the result is the fixed SystemHistory.csv with the runtime
            // columns; otherwise it is a timestamped zip of the shorter CSV. file_name receives
            // the name relative to path, or empty on failure.
            List<SystemHistoryInfo> systemHistoryList = GetSystemHistory(session_id);

            file_name = string.Empty;
            return createSystemHistoryFile(systemHistoryList,
                path, getSystemHistoryFileName(), out file_name, needAllInfo);
        }


        // データ取得
        // Systemhistory処理
        private List<SystemHistoryInfo> GetSystemHistory(Guid session_id)
        {
            // Copies each entry of ErrorLogManager.Instance.AllLog into a SystemHistoryInfo row,
            // in log order. A null AllLog yields an empty list, which still produces a CSV with
            // headers only.
            List<SystemHistoryInfo> list = new List<SystemHistoryInfo>();
            ErrorLogList allhist = ErrorLogManager.Instance.AllLog;
            if (null != allhist)
            {
                foreach (ErrorLogInfo info in allhist.Infos)
                {
                    SystemHistoryInfo data = new SystemHistoryInfo();
                    // Zero-padded yyyy/MM/dd HH:mm:ss built from the parts rather than a culture
                    // format. Single-digit months, days and hours keep two digits, so the text
                    // sorts in time order.
                    data.Date = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}",
                        info.DateTime.Year, info.DateTime.Month, info.DateTime.Day,
                        info.DateTime.Hour, info.DateTime.Minute, info.DateTime.Second);
                    data.Group = info.ProjectorInfo.ParentGroupName;
                    data.ParentId = info.ProjectorInfo.ParentId;
                    data.Projector = info.ProjectorInfo.ProjectorName;
                    data.DeviceId = info.ProjectorId;
                    data.IpAddr = info.ProjectorInfo.IpAddress;
                    // An empty model or serial becomes "---" so the column is never blank.
                    data.ModelName = string.IsNullOrEmpty(info.ProjectorInfo.ModelName) ? "---" : info.ProjectorInfo.ModelName;
                    data.SerialNumber = string.IsNullOrEmpty(info.ProjectorInfo.SerialNumber) ? "---" : info.ProjectorInfo.SerialNumber;
                    data.ErrorLog.ErrorLogId = info.Status.ErrorReadInfo.Id;
                    data.ErrorLog.Status = info.Status.Type;
                    data.ErrorLog.ErrorStatusId = info.Status.Value.Id;
                    data.ErrorLog.Detail = ResourceManager.Instance.GetDetailMessage(info.Status.DetailMessageId, info.Status.Value);
                    data.ErrorLog.DetailMessageId = info.Status.DetailMessageId;
                    data.ErrorLog.ReadStatus = convertReadStatusType(info.Status.ErrorReadInfo.ReadStatus);


                    // Each sub-status becomes its own SystemErrorLog, and the CSV writers emit one
                    // row per sub-log.
                    foreach (ErrorStatus err_status in info.Status.SubStatusList)
                    {
                        SystemErrorLog sublog = new SystemErrorLog();
                        sublog.ErrorLogId = err_status.ErrorReadInfo.Id;
                        sublog.Status = err_status.Type;
                        sublog.ErrorStatusId = err_status.Value.Id;
                        sublog.Detail = ResourceManager.Instance.GetDetailMessage(err_status.DetailMessageId, err_status.Value);
                        sublog.DetailMessageId = err_status.DetailMessageId;
                        sublog.ReadStatus = convertReadStatusType(err_status.ErrorReadInfo.ReadStatus);
                        data.SubErrorLog.Add(sublog);
                    }

                    list.Add(data);
                }

                return list;

            }
            return list;
        }

        /// <summary>
        /// Maps the error log's read state onto the data model's enum. Any state other than UNREAD
        /// or READ becomes None.
        /// </summary>
        private ReadStatusType convertReadStatusType(ErrorReadInfo.Status status)
        {
            switch (status)
            {
                case ErrorReadInfo.Status.UNREAD:
                    return ReadStatusType.UNREAD;
                case ErrorReadInfo.Status.READ:
                    return ReadStatusType.READ;
                default:
                    return ReadStatusType.None;
            }
        }

        /// <summary>
        /// Local-time 14-digit yyyyMMddHHmmss name without extension; the caller adds ".csv" or
        /// ".zip". Unlike the history file names, it uses DateTime.Now instead of the service
        /// clock.
        /// </summary>
        private string getSystemHistoryFileName()
        {
            return String.Format("{0:yyyyMMddHHmmss}", DateTime.Now);
        }

        // file save 1
        private ErrorId createSystemHistoryFile(List<SystemHistoryInfo> list,
            string file_path, string file_name, out string out_file, bool needAllInfo)
        {
            // needAllInfo picks both the content and the packaging. True writes the fixed name
            // SystemHistory.csv with the runtime columns and leaves it unzipped for the outer
            // archive. False writes <stamp>.csv with the shorter layout, zips it to <stamp>.zip
            // and deletes the CSV.
            string wk_file = string.Empty;

            if (needAllInfo)
            {
                wk_file = "SystemHistory.csv";
            }
            else
            {
                wk_file = file_name + ".csv";
            }

            string wk_fullfile = Path.Combine(file_path, wk_file);
            string zip_file_name = file_name + ".zip";
            string zip_fullfile = Path.Combine(file_path, zip_file_name);
            try
            {
                if (!Directory.Exists(file_path))
                {
                    Directory.CreateDirectory(file_path);
                }
                // Encoding.Default is the system's ANSI code page, so how the localized headers
                // are encoded depends on the PC's settings. The false argument overwrites any
                // existing file.
                using (StreamWriter sw = new StreamWriter(wk_fullfile, false, Encoding.Default))
                {
                    if (needAllInfo)
                    {
                        List<DeviceInfoBase> devInfoList = ProjectorManager.Instance.RegisteredProjectors;
                        writeSystemHistory(sw, list, devInfoList);
                    }
                    else
                    {
                        writeSystemHistory(sw, list);
                    }
                }

                // AddFile is given the full path and an empty folder, so the entry sits at the
                // archive root with no folder path and the process-wide current directory is left
                // alone.
                if (!needAllInfo)
                {
                    using (ZipFile zip = new ZipFile())
                    {
                        zip.AddFile(wk_fullfile, "");
                        zip.Save(zip_fullfile);
                    }
                    File.Delete(wk_fullfile);
                }

                // out_file names the surviving file relative to file_path.
                out_file = needAllInfo ? wk_file : zip_file_name;
                return ErrorId.OK;
            }
            catch (Exception ex)
            {
                // On failure both possible outputs are removed so no partial file is packed.
                out_file = string.Empty;
                Logger.Instance.WriteTrace(ex);
                Utility.DeleteFile(wk_fullfile);
                Utility.DeleteFile(zip_fullfile);
                return ErrorId.MaintenancetoolErrorCreatefileWH;
            }
        }


        // システム履歴・・・CSCから
        private void writeSystemHistory(StreamWriter sw, List<SystemHistoryInfo> list)
        {
            // Writes three title rows, a blank row and the eight-column header, then the records.
            // A record with sub-logs gives one row per sub-log: the first sub-log's detail is
            // appended to the record's row, and each further one repeats the record's fields.
            // Example: two sub-logs give two rows, and none gives one row ending in an empty
            // column.
            sw.WriteLine("{0},{1}",
                ResourceManager.Instance.GetString("SystemHistory.ApplicationNameTitle"),
                ResourceManager.Instance.GetString("SystemHistory.ApplicationName"));
            sw.WriteLine("{0},{1}",
                ResourceManager.Instance.GetString("SystemHistory.VersionInfo"), ApplicationInfo.GetVersionString());
            sw.WriteLine("{0},{1}",
                ResourceManager.Instance.GetString("SystemHistory.SaveDateTime"), DateTime.Now);
            sw.WriteLine();

            sw.Write("{0}", ResourceManager.Instance.GetString("SystemHistory.CheckDateTime"));
            sw.Write(",{0}", ResourceManager.Instance.GetString("SystemHistory.GroupName"));
            sw.Write(",{0}", ResourceManager.Instance.GetString("SystemHistory.ProjectorName"));
            sw.Write(",{0}", ResourceManager.Instance.GetString("SystemHistory.IpAddress"));
            sw.Write(",{0}", ResourceManager.Instance.GetString("SystemHistory.ModelName"));
            sw.Write(",{0}", ResourceManager.Instance.GetString("SystemHistory.SerialNumber"));
            sw.Write(",{0}", ResourceManager.Instance.GetString("SystemHistory.Status"));
            sw.WriteLine(",{0}", ResourceManager.Instance.GetString("SystemHistory.Detail"));

            for (int i = 0; i < list.Count; i++)
            {
                writeSystemHistoryMsg(sw, list[i]);
                for (int j = 0; j < list[i].SubErrorLog.Count; j++)
                {
                    // For j = 0 the record fields were already written just above, so only later
                    // sub-logs write them again.
                    if (j != 0)
                    {
                        writeSystemHistoryMsg(sw, list[i]);
                    }
                    sw.Write(",\"{0}\"", list[i].SubErrorLog[j].Detail);
                    sw.WriteLine();
                }

                if (list[i].SubErrorLog.Count == 0)
                {
                    // Without sub-logs the row is closed with an empty trailing field, so it has
                    // as many columns as the rows with a detail.
                    sw.WriteLine(",");
                }
            }
        }


        // システム履歴・・・System
        private void writeSystemHistoryMsg(StreamWriter sw, SystemHistoryInfo info)
        {
            // Writes the leading fields of one row without a line end; the caller appends the
            // sub-log detail and ends the line. Group, projector name and detail are wrapped in
            // double quotes so commas inside them stay in one field.
            sw.Write("{0}", info.Date);
            sw.Write(",\"{0}\"", info.Group);
            sw.Write(",\"{0}\"", info.Projector);
            sw.Write(",{0}", info.IpAddr);
            sw.Write(",{0}", info.ModelName);
            sw.Write(",{0}", string.IsNullOrEmpty(info.SerialNumber) ? "---" : info.SerialNumber);
            sw.Write(",{0}", getErrorTypeString(info.ErrorLog.Status));
            sw.Write(",\"{0}\"", info.ErrorLog.Detail);
        }

        // メンテナンス用機能のみ
        // システム履歴・・・メンテナンス用機能
        private void writeSystemHistory(StreamWriter sw, List<SystemHistoryInfo> list, List<DeviceInfoBase> devInfoBaseList)
        {
            // 2013/6/4 修正：外部仕様変更
            // メンテナンス情報取得ツール、情報取得機能「システム履歴」CSV デザインルール外部仕様書6.4.ﾄﾅ
            // information.csv
            sw.WriteLine("{0},{1}",
                ResourceManager.Instance.GetString("SystemHistory.ApplicationNameTitle"),
                ResourceManager.Instance.GetString("SystemHistory.ApplicationName"));
            sw.WriteLine("{0},{1}",
                ResourceManager.Instance.GetString("SystemHistory.VersionInfo"), ApplicationInfo.GetVersionString());
            sw.WriteLine("{0},{1}",
                ResourceManager.Instance.GetString("SystemHistory.SaveDateTime"), DateTime.Now);
            sw.WriteLine();

            // The extended header inserts set runtime and average runtime per day between serial
            // number and status, giving ten columns. The writeSystemHistoryMsg overload that takes
            // the device list must write its fields in the same order.
            sw.Write("{0}", ResourceManager.Instance.GetString("SystemHistory.CheckDateTime"));
            sw.Write(",{0}", ResourceManager.Instance.GetString("SystemHistory.GroupName"));
            sw.Write(",{0}", ResourceManager.Instance.GetString("SystemHistory.ProjectorName"));
            sw.Write(",{0}", ResourceManager.Instance.GetString("SystemHistory.IpAddress"));
            sw.Write(",{0}", ResourceManager.Instance.GetString("SystemHistory.ModelName"));
            sw.Write(",{0}", ResourceManager.Instance.GetString("SystemHistory.SerialNumber"));
            sw.Write(",{0}", ResourceManager.Instance.GetString("SystemHistory.SetRuntime"));
            sw.Write(",{0}", ResourceManager.Instance.GetString("SystemHistory.OneDayAveTime"));
            sw.Write(",{0}", ResourceManager.Instance.GetString("SystemHistory.Status"));
            sw.WriteLine(",{0}", ResourceManager.Instance.GetString("SystemHistory.Detail"));

            // Same row-per-sub-log layout as the shorter writer, with the two runtime fields in
            // each row.
            for (int i = 0; i < list.Count; i++)
            {
                writeSystemHistoryMsg(sw, list[i], devInfoBaseList);
                for (int j = 0; j < list[i].SubErrorLog.Count; j++)
                {
                    if (j != 0)
                    {
                        writeSystemHistoryMsg(sw, list[i], devInfoBaseList);
                    }
                    sw.Write(",\"{0}\"", list[i].SubErrorLog[j].Detail);
                    sw.WriteLine();
                }

                if (list[i].SubErrorLog.Count == 0)
                {
                    sw.WriteLine(",");
                }
            }
        }

        /// <summary>
        /// Adds the set runtime and the average runtime per day of the first registered device
        /// whose address equals the record's address. A record with no registered device at that
        /// address gets two empty fields instead.
        /// </summary>
        private void writeSystemHistoryMsg(StreamWriter sw, SystemHistoryInfo info, List<DeviceInfoBase> devInfoBaseList)
        {
            sw.Write("{0}", info.Date);
            sw.Write(",\"{0}\"", info.Group);
            sw.Write(",\"{0}\"", info.Projector);
            sw.Write(",{0}", info.IpAddr);
            sw.Write(",{0}", info.ModelName);
            sw.Write(",{0}", string.IsNullOrEmpty(info.SerialNumber) ? "---" : info.SerialNumber);

            // 2013/6/4 修正：外部仕様変更
            // メンテナンス情報取得ツール、情報取得機能「システム履歴」CSV デザインルール外部仕様書6.4.ﾄﾅ
            DeviceInfoBase item = devInfoBaseList.Find(
                delegate(DeviceInfoBase device)
                {
                    return device.IpAddress.Equals(info.IpAddr);
                }
                );

            // A null SetRunTimeData is written as 0. The average is cut to two decimals, so
            // "3.14159" becomes "3.14".
            if (item != null)
            {
                if (item.SetRunTimeData == null)
                    sw.Write(",{0}", 0);
                else
                    sw.Write(",{0}", item.SetRunTimeData.ToIntValue());

                sw.Write(",{0}", getRemovedStringDecimalPoint(item.AverageRuntimePerDayString, 2));
            }
            else
            {
                sw.Write(",,");
            }

            sw.Write(",{0}", getErrorTypeString(info.ErrorLog.Status));
            sw.Write(",\"{0}\"", info.ErrorLog.Detail);
        }

        /// <summary>
        /// ErrorType is tested as flags with Error first, then Warning, then Information, so a
        /// value carrying both Error and Warning reads as Error. A value with none of these flags
        /// gives an empty string.
        /// </summary>
        private string getErrorTypeString(ErrorType type)
        {
            string ret = string.Empty;
            if (ErrorType.Error == (ErrorType.Error & type))
            {
                ret = ResourceManager.Instance.GetString("SystemHistory.Error");
            }
            else if (ErrorType.Warning == (ErrorType.Warning & type))
            {
                ret = ResourceManager.Instance.GetString("SystemHistory.Warning");
            }
            else if (ErrorType.Information == (ErrorType.Information & type))
            {
                ret = ResourceManager.Instance.GetString("SystemHistory.Information");
            }
            else
            {
                ret = string.Empty;
            }

            return ret;
        }

        /// <summary>
        /// 2013/6/4 修正：外部仕様変更
        /// 小数点以下　指定桁数以下切り捨て
        /// 指定桁数まる文字列になる場合はそのまま
        /// 指定桁数ない場合はそのまま
        /// </summary>
        /// <param name="decimal_string">小数点以下で文字列</param>
        /// <param name="num_of_decimal_place">小数点以下の桁数</param>
        /// <returns>小数点以下　指定桁数以下切り捨て済み文字列</returns>
        private string getRemovedStringDecimalPoint(string decimal_string, int num_of_decimal_place)
        {
            // Truncates and never rounds. Example with 2 places: in "12.3456" the dot is at index
            // 2 and 5 characters remain from it, more than 3, so Substring(0, 5) gives "12.34".
            // "12.3" (2 characters from the dot) and "12" (no dot) come back unchanged. The input
            // must not be null.
            string temp = null;
            int idx = decimal_string.IndexOf('.');
            if (idx >= 0 &&
                ((decimal_string.Length - idx) > (num_of_decimal_place + 1)))
            {
                temp = decimal_string.Substring(0, idx + num_of_decimal_place + 1);
            }
            else
            {
                temp = decimal_string;
            }

            return temp;
        }


        /// <summary>
        /// Builds the AC voltage history CSV for one device. Rows are the header block, then past
        /// rows as stored (CSV mode only), then current records whose SaveDateTime lies in
        /// [startDateTime, endDateTime], both ends included. outFilename is the written file's name
        /// relative to path, or null when nothing was written.
        /// </summary>
        public ErrorId CreateVoltageHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beAllInfos, out string outFilename)
        {
            ErrorId ret = ErrorId.OK;
            outFilename = null;

            // Same precondition chain as the other history methods, run before any file is
            // touched: an unknown id or a non-device node gives InvalidProjectorId, and a
            // disconnected device gives DisconnectProjector.
            TreeNodeBase node = ProjectorManager.Instance.GetNode(deviceId);
            if (node == null)
            {
                ret = ErrorId.InvalidProjectorId;
                return ret;
            }

            DeviceInfoBase info = node as DeviceInfoBase;
            if (info == null)
            {
                ret = ErrorId.InvalidProjectorId;
                return ret;
            }

            if (ProjectorConnectStatus.Disconnect == info.ConnectStatus)
            {
                ret = ErrorId.DisconnectProjector;
                return ret;
            }

            // Demo mode skips real history and copies the first sample file for the current
            // language. A copy already in path is kept, and a failed copy maps to the error code.
            if (ApplicationMode.Demo == ApplicationInfo.Mode)
            {
                outFilename = getDemoTemperatureVoltageHistoryFile(Path.Combine(ApplicationInfo.DataFolderPath, "ACVoltage"), path);
                ret = string.IsNullOrEmpty(outFilename) ? ErrorId.MaintenancetoolErrorCreatefileAcv : ErrorId.OK;
                return ret;
            }

            string date_filedata_format =  getTempACCSVFileDateFormat();

            // 過去分
            List<String> past_itemList = new List<String>();

            ACVoltageLog.ACVoltageHistoryList tmpList = new ACVoltageLog.ACVoltageHistoryList();

            // Without CSV log mode the in-memory history must exist. With it, only the combination
            // of past rows and today's list must be non-empty, and either part may be empty.
            if (!CsvLogMode)
            {
                tmpList = SystemManager.Instance.GetACVoltageHistoryList(deviceId);
                if (!tmpList.IsExistsHistory)
                {
                    ret = ErrorId.MaintenancetoolErrorAcvNoHistory;
                    return ret;
                }
                tmpList.ACVoltageList.Sort();
            }
            else
            {
                // 過去ログ
                past_itemList = SystemManager.Instance.GetACVoltagePastHistoryLog(deviceId, PeriodSpecFlag);

                // 本日分
                tmpList = SystemManager.Instance.GetACVoltageTodayHistoryList(deviceId);

                if (tmpList.IsExistsHistory)
                {
                    tmpList.ACVoltageList.Sort();
                }
                else
                {
                    if (past_itemList.Count == 0)
                    {
                        ret = ErrorId.MaintenancetoolErrorAcvNoHistory;
                        return ret;
                    }
                }
            }

            // ヘッダ情報
            List<String> itemList = new List<String>();
            // Seven label/value rows, a blank row and the column header come before the data. They
            // all pass through Distinct in the writer, so a later row identical to one of them
            // would be dropped.
            itemList.Add(ResourceManager.Instance.GetString("ACVoltageHistory.IPAddress") + ',' + info.IpAddress);
            itemList.Add(ResourceManager.Instance.GetString("ACVoltageHistory.ModelName") + ',' + info.ModelName);
            itemList.Add(ResourceManager.Instance.GetString("ACVoltageHistory.DeviceName") + ',' + info.Name);
            itemList.Add(ResourceManager.Instance.GetString("ACVoltageHistory.SerialNumber") + ',' + info.SerialNumber);
            itemList.Add(ResourceManager.Instance.GetString("ACVoltageHistory.GroupName") + ',' + info.ParentName);
            itemList.Add(ResourceManager.Instance.GetString("ACVoltageHistory.SetRuntime") + ',' + info.SetRunTimeString);
            itemList.Add(ResourceManager.Instance.GetString("ACVoltageHistory.OneDayAveTime") + ',' + getRemovedStringDecimalPoint(info.AverageRuntimePerDayString, 2));
            itemList.Add(string.Empty);
            itemList.Add(ResourceManager.Instance.GetString("ACVoltageHistory.ItemNameDate") + ',' + ResourceManager.Instance.GetString("ACVoltageHistory.ItemNameACVoltage") + ',' + ResourceManager.Instance.GetString("ACVoltageHistory.ItemNameNotification"));

            // 過去分 挿入
            if (past_itemList.Count > 0)
            {
                // Past rows are inserted as already formatted text; only today's records are
                // filtered by the date range.
                itemList.AddRange(past_itemList);
            }

            // 本日分
            foreach (ACVoltageLog.ACVoltageHistory data in tmpList.ACVoltageList)
            {
                string ACVoltageErrorStatus = "";
                if (startDateTime <= data.SaveDateTime && data.SaveDateTime <= endDateTime)
                {
                    // Only Error and Warning statuses are named; any other status leaves the
                    // notification column empty.
                    switch (data.ACVoltageStatus)
                    {
                        case ProjectorInternalData.ErrorStatus.Error:
                            ACVoltageErrorStatus = "Error";
                            break;
                        case ProjectorInternalData.ErrorStatus.Warning:
                            ACVoltageErrorStatus = "Warning";
                            break;
                        default:
                            ACVoltageErrorStatus = "";
                            break;
                    }
                    // Each row is date,value,status. The date text follows
                    // getTempACCSVFileDateFormat, so the same record prints year-first for
                    // Japanese or Chinese and day-first otherwise.
                    string listRow = string.Format("{0},{1},{2}",
                        data.SaveDateTime.ToString(date_filedata_format), data.ACVoltageData, ACVoltageErrorStatus);
                    itemList.Add(listRow);
                }
            }

            // beAllInfos gives an unzipped ACVoltage_<address>_<name>.csv for the outer archive.
            // Otherwise the result is ACVoltage_<stamp>_<name>.zip, stamped from the service
            // clock.
            if (beAllInfos)
            {
                string file_name = "ACVoltage_" + info.IpAddress + "_" + info.Name;
                ret = createAllInfoHistoryFile(path, file_name, itemList, out outFilename);
            }
            else
            {
                string file_name = "ACVoltage_" + SystemManager.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT) + "_" + info.Name;
                ret = createHistoryFile(path, file_name, itemList, out outFilename);
            }

            return ret;

        }



        /// <summary>
        /// Same flow and layout as CreateVoltageHistoryFile, reading the AC current logs instead.
        /// Only the resource keys, the error codes and the file name prefix differ.
        /// </summary>
        public ErrorId CreateCurrentHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beAllInfos, out string outFilename)
        {
            ErrorId ret = ErrorId.OK;
            outFilename = null;

            TreeNodeBase node = ProjectorManager.Instance.GetNode(deviceId);
            if (node == null)
            {
                ret = ErrorId.InvalidProjectorId;
                return ret;
            }

            DeviceInfoBase info = node as DeviceInfoBase;
            if (info == null)
            {
                ret = ErrorId.InvalidProjectorId;
                return ret;
            }

            if (ProjectorConnectStatus.Disconnect == info.ConnectStatus)
            {
                ret = ErrorId.DisconnectProjector;
                return ret;
            }


            if (ApplicationMode.Demo == ApplicationInfo.Mode)
            {
                outFilename = getDemoTemperatureVoltageHistoryFile(Path.Combine(ApplicationInfo.DataFolderPath, "ACCurrent"), path);
                ret = string.IsNullOrEmpty(outFilename) ? ErrorId.MaintenancetoolErrorCreatefileAcv : ErrorId.OK;
                return ret;
            }

            string date_filedata_format = getTempACCSVFileDateFormat();

            List<String> past_itemList = new List<String>();
            ACCurrentLog.ACCurrentHistoryList tmpList = new ACCurrentLog.ACCurrentHistoryList();

            if (!CsvLogMode)
            {
                tmpList = SystemManager.Instance.GetACCurrentHistoryList(deviceId);
                if (!tmpList.IsExistsHistory)
                {
                    ret = ErrorId.MaintenancetoolErrorAccNoHistory;
                    return ret;
                }
                tmpList.ACCurrentList.Sort();
            }
            else
            {
                // 過去ログ取得
                past_itemList = SystemManager.Instance.GetACCurrentPastHistoryLog(deviceId, PeriodSpecFlag);

                // 本日分
                tmpList = SystemManager.Instance.GetACCurrentTodayHistoryList(deviceId);
                if (tmpList.IsExistsHistory)
                {
                    tmpList.ACCurrentList.Sort();
                }
                else
                {
                    if (past_itemList.Count == 0)
                    {
                        ret = ErrorId.MaintenancetoolErrorAccNoHistory;
                        return ret;
                    }
                }
            }

            // ヘッダ情報
            List<String> itemList = new List<String>();
            itemList.Add(ResourceManager.Instance.GetString("ACCurrentHistory.IPAddress") + ',' + info.IpAddress);
            itemList.Add(ResourceManager.Instance.GetString("ACCurrentHistory.ModelName") + ',' + info.ModelName);
            itemList.Add(ResourceManager.Instance.GetString("ACCurrentHistory.DeviceName") + ',' + info.Name);
            itemList.Add(ResourceManager.Instance.GetString("ACCurrentHistory.SerialNumber") + ',' + info.SerialNumber);
            itemList.Add(ResourceManager.Instance.GetString("ACCurrentHistory.GroupName") + ',' + info.ParentName);
            itemList.Add(ResourceManager.Instance.GetString("ACCurrentHistory.SetRuntime") + ',' + info.SetRunTimeString);
            itemList.Add(ResourceManager.Instance.GetString("ACCurrentHistory.OneDayAveTime") + ',' + getRemovedStringDecimalPoint(info.AverageRuntimePerDayString, 2));
            itemList.Add(string.Empty);
            itemList.Add(ResourceManager.Instance.GetString("ACCurrentHistory.ItemNameDate") + ',' + ResourceManager.Instance.GetString("ACCurrentHistory.ItemNameACCurrent") + ',' + ResourceManager.Instance.GetString("ACCurrentHistory.ItemNameNotification"));

            // 過去分　挿入
            if (past_itemList.Count > 0)
            {
                itemList.AddRange(past_itemList);
            }

            // 本日分
            foreach (ACCurrentLog.ACCurrentHistory data in tmpList.ACCurrentList)
            {
                string ACCurrentErrorStatus = "";
                if (startDateTime <= data.SaveDateTime && data.SaveDateTime <= endDateTime)
                {
                    switch (data.ACCurrentStatus)
                    {
                        case ProjectorInternalData.ErrorStatus.Error:
                            ACCurrentErrorStatus = "Error";
                            break;
                        case ProjectorInternalData.ErrorStatus.Warning:
                            ACCurrentErrorStatus = "Warning";
                            break;
                        default:
                            ACCurrentErrorStatus = "";
                            break;
                    }
                    string listRow = string.Format("{0},{1},{2}",
                        data.SaveDateTime.ToString(date_filedata_format), data.ACCurrentData, ACCurrentErrorStatus);
                    itemList.Add(listRow);
                }
            }

            if (beAllInfos)
            {
                string file_name = "ACCurrent_" + info.IpAddress + "_" + info.Name;
                ret = createAllInfoHistoryFile(path, file_name, itemList, out outFilename);
            }
            else
            {
                string file_name = "ACCurrent_" + SystemManager.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT) + "_" + info.Name;
                ret = createHistoryFile(path, file_name, itemList, out outFilename);
            }

            return ret;

        }

        /// <summary>
        /// Builds the temperature CSV for one device. The device's TemperaturePartsList fixes the
        /// columns: for each part a current and a warning value in Celsius, then the same pairs in
        /// Fahrenheit, optionally followed by six air filter clog columns. Because the device's
        /// list and not each record's decides the order, records that lack a part still line up.
        /// </summary>
        public ErrorId CreateTemperatureHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beAllInfos, out string outFilename)
        {
            ErrorId ret = ErrorId.OK;
            outFilename = null;

            // Suffix for the warning column headers, giving names like "<part>-<suffix>(DegC)".
            string StringWarning = "-" + ResourceManager.Instance.GetString("TemperatureHistory.WarningSuffix");
            TreeNodeBase node = ProjectorManager.Instance.GetNode(deviceId);
            if (node == null)
            {
                ret = ErrorId.InvalidProjectorId;
                return ret;
            }

            DeviceInfoBase info = node as DeviceInfoBase;
            if (info == null)
            {
                ret = ErrorId.InvalidProjectorId;
                return ret;
            }

            if (ProjectorConnectStatus.Disconnect == info.ConnectStatus)
            {
                ret = ErrorId.DisconnectProjector;
                return ret;
            }


            if (ApplicationMode.Demo == ApplicationInfo.Mode)
            {
                outFilename = getDemoTemperatureVoltageHistoryFile(Path.Combine(ApplicationInfo.DataFolderPath, "Temperature"), path);
                ret = string.IsNullOrEmpty(outFilename) ? ErrorId.MaintenancetoolErrorCreatefileAcv : ErrorId.OK;
                return ret;
            }

            string date_filedata_format = getTempACCSVFileDateFormat();

            // Header and row cells are both built from this one list, so their column counts
            // agree.
            List<TemperaturePartsData> partsList = info.TemperaturePartsList;

            string str_parts_name_c = string.Empty;
            string str_parts_name_f = string.Empty;

            List<String> past_itemList = new List<String>();

            TemperatureLog.TemperatureHistoryList tmpList = new TemperatureLog.TemperatureHistoryList();

            if (!CsvLogMode)
            {
                tmpList = SystemManager.Instance.GetTemperatureHistoryList(deviceId);

                if (!tmpList.IsExistsHistory)
                {
                    ret = ErrorId.MaintenancetoolErrorTempNoHistory;
                    return ret;
                }
                tmpList.TemperatureList.Sort();
            }
            else
            {
                // 過去ログ
                past_itemList = SystemManager.Instance.GetTemperaturePastHistoryLog(deviceId, PeriodSpecFlag);

                // 本日分
                tmpList = SystemManager.Instance.GetTemperatureTodayHistoryList(deviceId);
                if (tmpList.IsExistsHistory)
                {
                    tmpList.TemperatureList.Sort();
                }
                else
                {
                    if (past_itemList.Count == 0)
                    {
                        //エラー
                        ret = ErrorId.MaintenancetoolErrorTempNoHistory;
                        return ret;
                    }
                }
            }

            // ヘッダ情報
            List<String> itemList = new List<String>();
            itemList.Add(ResourceManager.Instance.GetString("TemperatureHistory.IPAddress") + ',' + info.IpAddress);
            itemList.Add(ResourceManager.Instance.GetString("TemperatureHistory.ModelName") + ',' + info.ModelName);
            itemList.Add(ResourceManager.Instance.GetString("TemperatureHistory.DeviceName") + ',' + info.Name);
            itemList.Add(ResourceManager.Instance.GetString("TemperatureHistory.SerialNumber") + ',' + info.SerialNumber);
            itemList.Add(ResourceManager.Instance.GetString("TemperatureHistory.GroupName") + ',' + info.ParentName);
            itemList.Add(ResourceManager.Instance.GetString("TemperatureHistory.SetRuntime") + ',' + info.SetRunTimeString);
            itemList.Add(ResourceManager.Instance.GetString("TemperatureHistory.OneDayAveTime") + ',' + getRemovedStringDecimalPoint(info.AverageRuntimePerDayString, 2));
            itemList.Add(string.Empty);

            // Example with parts A and B: the Celsius block is
            // ,A(DegC),A-w(DegC),B(DegC),B-w(DegC) and the Fahrenheit block is the same with DegF.
            // A row therefore has 1 + 4 × parts fields before any clog columns.
            foreach (TemperaturePartsData data in partsList)
            {
                str_parts_name_c += ',' + ResourceManager.Instance.GetPartsName(data.PartsId) + "(DegC)";
                str_parts_name_c += ',' + ResourceManager.Instance.GetPartsName(data.PartsId) + StringWarning + "(DegC)";
                str_parts_name_f += ',' + ResourceManager.Instance.GetPartsName(data.PartsId) + "(DegF)";
                str_parts_name_f += ',' + ResourceManager.Instance.GetPartsName(data.PartsId) + StringWarning + "(DegF)";
            }

            // 20130117m2_csv_03_02 仕様変更 ※本体ログは持っておく
            bool nodata = false;
            // nodata is set when the header includes the clog columns; the rows below then append
            // six clog fields so header and rows agree. When current records exist, the newest one
            // decides.
            if (tmpList.IsExistsHistory)
            {
                if (null == tmpList.GetLastHistory().AirFilterClogData)
                    itemList.Add(ResourceManager.Instance.GetString("TemperatureHistory.ItemNameDate") + str_parts_name_c + str_parts_name_f);
                else
                {
                    itemList.Add(ResourceManager.Instance.GetString("TemperatureHistory.ItemNameDate") + str_parts_name_c + str_parts_name_f + HEADER_AIRFILTER_CLOGGING);
                    nodata = true;
                }
            }
            else
            {
                //過去ログヘッダーのチェック（フィルター情報有り無し判定）
                if (past_itemList[0].Split(',').Count() <= (partsList.Count * 4) + 1)     //　次フレーズがあるか
                {
                    // This branch is taken when the first past row has at most 1 + 4 × parts
                    // fields (13 or fewer for 3 parts), meaning no clog columns; more fields
                    // select the clog header below. past_itemList cannot be empty here, because an
                    // empty past list with no current history already returned.
                    itemList.Add(ResourceManager.Instance.GetString("TemperatureHistory.ItemNameDate") + str_parts_name_c + str_parts_name_f);
                }
                else
                {
                    itemList.Add(ResourceManager.Instance.GetString("TemperatureHistory.ItemNameDate") + str_parts_name_c + str_parts_name_f + HEADER_AIRFILTER_CLOGGING);
                    nodata = true;
                }

            }


            // 過去分 挿入
            if (past_itemList.Count > 0)
            {
                itemList.AddRange(past_itemList);
            }

            // 本日分
            foreach (TemperatureLog.TemperatureHistory data in tmpList.TemperatureList)
            {
                string str_item = string.Empty;
                string str_item_f = string.Empty;

                if (startDateTime <= data.SaveDateTime && data.SaveDateTime <= endDateTime)
                {
                    foreach (TemperaturePartsData partsData in partsList)
                    {
                        // Values are looked up by part id. A part the record lacks gets ", ,"
                        // blanks in each unit block instead of shifting later columns.
                        TemperaturePartsData tmpData = data.TemperaturePartsList.Find(x => x.PartsId == partsData.PartsId);

                        if (tmpData != null)
                        {
                            str_item += ',' + tmpData.CurrentTemperature.DegC.ToString();
                            str_item += ',' + tmpData.WarningTemperature.DegC.ToString();
                            str_item_f += ',' + tmpData.CurrentTemperature.DegF.ToString();
                            str_item_f += ',' + tmpData.WarningTemperature.DegF.ToString();
                        }
                        else
                        {
                            str_item += ", , ";
                            str_item_f += ", , ";
                        }

                    }


                    if (!nodata)
                    {
                        string listRow = string.Format("{0}{1}{2}",
                            data.SaveDateTime.ToString(date_filedata_format), str_item, str_item_f);
                        itemList.Add(listRow);
                    }
                    else
                    {
                        string filterInfo = "";

                        // A temperature difference at or below -1000.0, or any other clog value at
                        // or below -1, is left blank. Numbers use the ja-JP culture, which writes
                        // a dot as decimal separator, so the comma-separated row stays aligned.
                        if (null != data.AirFilterClogData)
                        {
                            filterInfo += ',';
                            if (data.AirFilterClogData.TemperatueDifference > -1000.0)
                                filterInfo += data.AirFilterClogData.TemperatueDifference.ToString(new CultureInfo("ja-JP"));
                            filterInfo += ',';
                            if (data.AirFilterClogData.TemperatueDifferenceWarning > -1000.0)
                                filterInfo += data.AirFilterClogData.TemperatueDifferenceWarning.ToString(new CultureInfo("ja-JP"));
                            filterInfo += ',';
                            if (data.AirFilterClogData.Validity > -1)
                                filterInfo += data.AirFilterClogData.Validity.ToString(new CultureInfo("ja-JP"));
                            filterInfo += ',';
                            if (data.AirFilterClogData.FanMode > -1)
                                filterInfo += data.AirFilterClogData.FanMode.ToString(new CultureInfo("ja-JP"));
                            filterInfo += ',';
                            if (data.AirFilterClogData.Altitude > -1)
                                filterInfo += data.AirFilterClogData.Altitude.ToString(new CultureInfo("ja-JP"));
                            filterInfo += ',';
                            if (data.AirFilterClogData.ClogCount > -1)
                                filterInfo += data.AirFilterClogData.ClogCount.ToString(new CultureInfo("ja-JP"));
                        }
                        else
                        {
                            // A record without clog data still gets six blank fields to match the
                            // header.
                            filterInfo = ", , , , , ,";
                        }
                        string listRow = string.Format("{0}{1}{2}{3}",
                            data.SaveDateTime.ToString(date_filedata_format), str_item, str_item_f, filterInfo);
                        itemList.Add(listRow);
                    }
                }
            }

            // ファイル保存
            if (beAllInfos)
            {
                string file_name = "Temperature_" + info.IpAddress + "_" + info.Name;
                ret = createAllInfoHistoryFile(path, file_name, itemList, out outFilename);
            }
            else
            {
                string file_name = "Temperature_" + SystemManager.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT) + "_" + info.Name;
                ret = createHistoryFile(path, file_name, itemList, out outFilename);
            }

            return ret;

        }



        /// <summary>
        /// Brightness CSV. The header block adds the device's maximum brightness, and each current
        /// record gives date, Y (SensorLY), x (SensorSX) and y (SensorSY).
        /// </summary>
        public ErrorId CreateBrightnessHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beAllInfos, out string outFilename)
        {
            ErrorId ret = ErrorId.OK;
            outFilename = null;

            TreeNodeBase node = ProjectorManager.Instance.GetNode(deviceId);
            if (node == null)
            {
                ret = ErrorId.InvalidProjectorId;
                return ret;
            }

            DeviceInfoBase info = node as DeviceInfoBase;
            if (info == null)
            {
                ret = ErrorId.InvalidProjectorId;
                return ret;
            }

            if (ProjectorConnectStatus.Disconnect == info.ConnectStatus)
            {
                ret = ErrorId.DisconnectProjector;
                return ret;
            }


            if (ApplicationMode.Demo == ApplicationInfo.Mode)
            {
                outFilename = getDemoTemperatureVoltageHistoryFile(Path.Combine(ApplicationInfo.DataFolderPath, "Brightness"), path);
                ret = string.IsNullOrEmpty(outFilename) ? ErrorId.MaintenancetoolErrorCreatefileBrow : ErrorId.OK;
                return ret;
            }


            string date_filedata_format = getTempACCSVFileDateFormat();

            List<String> past_itemList = new List<String>();

            BrightnessLog.BrightnessHistoryList tmpList = new BrightnessLog.BrightnessHistoryList();

            #region 過去ログ

            if (!CsvLogMode)
            {
                tmpList = SystemManager.Instance.GetBrightnessHistoryList(deviceId);
                if (!tmpList.IsExistsHistory)
                {
                    ret = ErrorId.MaintenancetoolErrorBrowNoHistory;
                    return ret;
                }
                tmpList.BrightnessList.Sort();
            }
            else
            {
                // 過去ログ
                past_itemList = SystemManager.Instance.GetBrightnessPastHistoryLog(deviceId, PeriodSpecFlag);

                // 本日分
                tmpList = SystemManager.Instance.GetBrightnessTodayHistoryList(deviceId);

                if (tmpList.IsExistsHistory)
                {
                    tmpList.BrightnessList.Sort();
                }
                else
                {
                    if (past_itemList.Count == 0)
                    {
                        ret = ErrorId.MaintenancetoolErrorBrowNoHistory;
                        return ret;
                    }
                }

            }

            #endregion


            // Used in this method only for the MaximumYValue header row.
            int max_y = info.MaximumBrightness.Value;


            // ヘッダ情報
            List<String> itemList = new List<String>();
            itemList.Add(ResourceManager.Instance.GetString("BrightnessHistory.IPAddress") + ',' + info.IpAddress);
            itemList.Add(ResourceManager.Instance.GetString("BrightnessHistory.ModelName") + ',' + info.ModelName);
            itemList.Add(ResourceManager.Instance.GetString("BrightnessHistory.DeviceName") + ',' + info.Name);
            itemList.Add(ResourceManager.Instance.GetString("BrightnessHistory.SerialNumber") + ',' + info.SerialNumber);
            itemList.Add(ResourceManager.Instance.GetString("BrightnessHistory.GroupName") + ',' + info.ParentName);
            itemList.Add(ResourceManager.Instance.GetString("BrightnessHistory.SetRuntime") + ',' + info.SetRunTimeString);
            itemList.Add(ResourceManager.Instance.GetString("BrightnessHistory.OneDayAveTime") + ',' + getRemovedStringDecimalPoint(info.AverageRuntimePerDayString, 2));
            itemList.Add(ResourceManager.Instance.GetString("BrightnessHistory.MaximumYValue") + ',' + max_y.ToString());
            itemList.Add(string.Empty);
            itemList.Add(ResourceManager.Instance.GetString("BrightnessHistory.ItemNameDate") + ",Y,x,y");

            // 過去分 挿入
            if (past_itemList.Count > 0)
            {
                itemList.AddRange(past_itemList);
            }

            // 本日分
            foreach (BrightnessLog.BrightnessHistory data in tmpList.BrightnessList)
            {
                if (startDateTime <= data.SaveDateTime && data.SaveDateTime <= endDateTime)
                {
                    string listRow = string.Format("{0},{1},{2},{3}",
                    data.SaveDateTime.ToString(date_filedata_format), data.SensorLY, data.SensorSX, data.SensorSY);
                    itemList.Add(listRow);
                }
            }

            if (beAllInfos)
            {
                string file_name = "BrightnessInformation_" + info.IpAddress + "_" + info.Name;
                ret = createAllInfoHistoryFile(path, file_name, itemList, out outFilename);
            }
            else
            {
                string file_name = "BrightnessInformation_" + SystemManager.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT) + "_" + info.Name;
                ret = createHistoryFile(path, file_name, itemList, out outFilename);
            }

            return ret;

        }

        /// <summary>
        /// SystemManager supplies both the column header and the text of each row. The header is
        /// built from today's list when it has records and otherwise from the device's past
        /// history. This method adds the usual header block and puts the date in front of each row.
        /// </summary>
        public ErrorId CreateBrightnessSensorLightDriveHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beAllInfos, out string outFilename)
        {
            ErrorId ret = ErrorId.OK;
            outFilename = null;

            TreeNodeBase node = ProjectorManager.Instance.GetNode(deviceId);
            if (node == null)
            {
                ret = ErrorId.InvalidProjectorId;
                return ret;
            }

            DeviceInfoBase info = node as DeviceInfoBase;
            if (info == null)
            {
                ret = ErrorId.InvalidProjectorId;
                return ret;
            }

            if (ProjectorConnectStatus.Disconnect == info.ConnectStatus)
            {
                ret = ErrorId.DisconnectProjector;
                return ret;
            }

            if (ApplicationMode.Demo == ApplicationInfo.Mode)
            {
                outFilename = getDemoTemperatureVoltageHistoryFile(Path.Combine(ApplicationInfo.DataFolderPath, "BrightnessSensorLightDrive"), path);
                ret = string.IsNullOrEmpty(outFilename) ? ErrorId.MaintenancetoolErrorCreatefileBrow : ErrorId.OK;
                return ret;
            }


            string date_filedata_format = getTempACCSVFileDateFormat();

            List<String> past_itemList = new List<String>();

            #region 過去ログ

            BrightnessLog.BrightnessSensorLightDriveHistoryList tmpList = new BrightnessLog.BrightnessSensorLightDriveHistoryList();
            if (!CsvLogMode)
            {
                tmpList = SystemManager.Instance.GetBrightnessSensorLightDriveHistoryList(deviceId);
                if (!tmpList.IsExistsHistory)
                {
                    ret = ErrorId.MaintenancetoolErrorBrowNoHistory;
                    return ret;
                }
                else
                {
                    tmpList.BrightnessSensorLightDriveList.Sort();
                }
            }
            else
            {
                // 過去ログ
                past_itemList = SystemManager.Instance.GetBrightnessSensorLightDrivePastHistoryLog(deviceId, PeriodSpecFlag);

                // 本日分
                tmpList = SystemManager.Instance.GetBrightnessSensorLightDriveTodayHistoryList(deviceId);

                if (tmpList.IsExistsHistory)
                {
                    tmpList.BrightnessSensorLightDriveList.Sort();
                }
                else
                {
                    if (past_itemList.Count == 0)
                    {
                        ret = ErrorId.MaintenancetoolErrorBrowNoHistory;
                        return ret;
                    }
                }

            }

            #endregion

            // ヘッダ情報
            List<String> itemList = new List<String>();
            itemList.Add(ResourceManager.Instance.GetString("BrightnessSensorHistory.IPAddress") + ',' + info.IpAddress);
            itemList.Add(ResourceManager.Instance.GetString("BrightnessSensorHistory.ModelName") + ',' + info.ModelName);
            itemList.Add(ResourceManager.Instance.GetString("BrightnessSensorHistory.DeviceName") + ',' + info.Name);
            itemList.Add(ResourceManager.Instance.GetString("BrightnessSensorHistory.SerialNumber") + ',' + info.SerialNumber);
            itemList.Add(ResourceManager.Instance.GetString("BrightnessSensorHistory.GroupName") + ',' + info.ParentName);
            itemList.Add(ResourceManager.Instance.GetString("BrightnessSensorHistory.SetRuntime") + ',' + info.SetRunTimeString);
            itemList.Add(ResourceManager.Instance.GetString("BrightnessSensorHistory.OneDayAveTime") + ',' + getRemovedStringDecimalPoint(info.AverageRuntimePerDayString, 2));
            itemList.Add(string.Empty);

            // ヘッダー項目作成
            if (tmpList.IsExistsHistory)
            {
                string oneSideBrHeader = SystemManager.Instance.GetBrightnessSensorLightDriveHistoryHeader(tmpList);
                itemList.Add(oneSideBrHeader);
            }
            else
            {
                // センサ値情報が無い場合は過去ログから作成
                string oneSideBrHeader = SystemManager.Instance.GetBrightnessSensorLightDriveHistoryHeaderFromPastHistory(info.Id);
                itemList.Add(oneSideBrHeader);
            }

            // 過去分 挿入
            if (past_itemList.Count > 0)
            {
                itemList.AddRange(past_itemList);
            }

            // 本日分
            foreach (BrightnessLog.BrightnessSensorLightDriveHistory data in tmpList.BrightnessSensorLightDriveList)
            {
                if (startDateTime <= data.SaveDateTime && data.SaveDateTime <= endDateTime)
                {
                    string oneSideItem = SystemManager.Instance.GetBrightnessSensorLightDriveHistoryData(tmpList, data);
                    string wrkItem = data.SaveDateTime.ToString(date_filedata_format) + "," + oneSideItem;

                    itemList.Add(wrkItem);
                }
            }

            // ファイル保存
            if (beAllInfos)
            {
                string file_name = "BrightSensorLightDrive_" + info.IpAddress + "_" + info.Name;
                ret = createAllInfoHistoryFile(path, file_name, itemList, out outFilename);
            }
            else
            {
                string file_name = "BrightSensorLightDrive_" + SystemManager.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT) + "_" + info.Name;
                ret = createHistoryFile(path, file_name, itemList, out outFilename);
            }
            return ret;
        }


        /// <summary>
        /// Fan CSV: for each fan part in info.FanPartsList there are three columns, voltage or
        /// duty, target rpm and measured rpm.
        /// </summary>
        public ErrorId CreateFanInfoHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beAllInfos, out string outFilename)
        {
            ErrorId ret = ErrorId.OK;
            outFilename = null;

            TreeNodeBase node = ProjectorManager.Instance.GetNode(deviceId);
            if (node == null)
            {
                ret = ErrorId.InvalidProjectorId;
                return ret;
            }

            DeviceInfoBase info = node as DeviceInfoBase;
            if (info == null)
            {
                ret = ErrorId.InvalidProjectorId;
                return ret;
            }

            if (ProjectorConnectStatus.Disconnect == info.ConnectStatus)
            {
                ret = ErrorId.DisconnectProjector;
                return ret;
            }


            if (ApplicationMode.Demo == ApplicationInfo.Mode)
            {
                outFilename = getDemoTemperatureVoltageHistoryFile(Path.Combine(ApplicationInfo.DataFolderPath, "FanInfo"), path);
                ret = string.IsNullOrEmpty(outFilename) ? ErrorId.MaintenancetoolErrorCreatefileBrow : ErrorId.OK;
                return ret;
            }

            string date_filedata_format = getTempACCSVFileDateFormat();

            // The device's fan part list fixes the column order for the header and for every row.
            List<FanPartsData> partsList = info.FanPartsList;
            string str_parts_name = string.Empty;

            List<String> past_itemList = new List<String>();

            FanInfoLog.FanInfoHistoryList tmpList = new FanInfoLog.FanInfoHistoryList();

            if (!CsvLogMode)
            {
                tmpList = SystemManager.Instance.GetFanInfoHistoryList(deviceId);
                if (!tmpList.IsExistsHistory)
                {
                    ret = ErrorId.MaintenancetoolErrorFiNoHistory;
                    return ret;
                }
                tmpList.FanInfoList.Sort();
            }
            else
            {
                // 過去ログ
                past_itemList = SystemManager.Instance.GetFanInfoPastHistoryLog(deviceId, PeriodSpecFlag);

                // 本日分
                tmpList = SystemManager.Instance.GetFanInfoTodayHistoryList(deviceId);

                if (tmpList.IsExistsHistory)
                {
                    tmpList.FanInfoList.Sort();
                }
                else
                {
                    if (past_itemList.Count == 0)
                    {
                        ret = ErrorId.MaintenancetoolErrorFiNoHistory;
                        return ret;
                    }
                }
            }

            // ヘッダ情報
            List<String> itemList = new List<String>();
            itemList.Add(ResourceManager.Instance.GetString("FanInfoHistory.IPAddress") + ',' + info.IpAddress);
            itemList.Add(ResourceManager.Instance.GetString("FanInfoHistory.ModelName") + ',' + info.ModelName);
            itemList.Add(ResourceManager.Instance.GetString("FanInfoHistory.DeviceName") + ',' + info.Name);
            itemList.Add(ResourceManager.Instance.GetString("FanInfoHistory.SerialNumber") + ',' + info.SerialNumber);
            itemList.Add(ResourceManager.Instance.GetString("FanInfoHistory.GroupName") + ',' + info.ParentName);
            itemList.Add(ResourceManager.Instance.GetString("FanInfoHistory.SetRuntime") + ',' + info.SetRunTimeString);
            itemList.Add(ResourceManager.Instance.GetString("FanInfoHistory.OneDayAveTime") + ',' + getRemovedStringDecimalPoint(info.AverageRuntimePerDayString, 2));
            itemList.Add(string.Empty);

            foreach (FanPartsData data in partsList)
            {
                str_parts_name += ',' + ResourceManager.Instance.GetPartsName(data.PartsId) +
                    ResourceManager.Instance.GetString("FanInfoHistory.VoltageOrDuty") + ',' + ResourceManager.Instance.GetPartsName(data.PartsId) + ResourceManager.Instance.GetString("FanInfoHistory.TargetRpm") +
                    ',' + ResourceManager.Instance.GetPartsName(data.PartsId) + ResourceManager.Instance.GetString("FanInfoHistory.Rpm");
            }
            itemList.Add(ResourceManager.Instance.GetString("FanInfoHistory.ItemNameDate") + str_parts_name);

            // 過去分 挿入
            if (past_itemList.Count > 0)
            {
                itemList.AddRange(past_itemList);
            }

            // 本日分 
            foreach (FanInfoLog.FanInfoHistory data in tmpList.FanInfoList)
            {
                string str_item = string.Empty;
                if (startDateTime <= data.SaveDateTime && data.SaveDateTime <= endDateTime)
                {
                    foreach (FanPartsData partsData in partsList)
                    {
                        FanPartsData tmpData = data.FanPartsList.Find(x => x.PartsId == partsData.PartsId);
                        if (tmpData != null)
                        {
                            string item_voltageOrDutyRatio = ConvertDoubleToString(tmpData.Voltage);
                            string item_rotationSpeed = ConvertDoubleToString(tmpData.Rpm);
                            // Target rpm is the measured rpm divided by RotationEfficiency and
                            // truncated to int, so 1800 rpm at efficiency 0.5 gives 3600. An
                            // efficiency of zero or below writes "0" instead of dividing.
                            str_item += ',' + item_voltageOrDutyRatio + ',' +
                                ((0 < tmpData.RotationEfficiency) ? ((int)(tmpData.Rpm / tmpData.RotationEfficiency)).ToString() : "0") +
                                ',' + item_rotationSpeed;
                        }
                        else
                        {
                            // A missing part gives three blank fields so the later columns stay
                            // aligned.
                            str_item += ", , , ";
                        }
                    }
                    string listRow = string.Format("{0}{1}", data.SaveDateTime.ToString(date_filedata_format), str_item);
                    itemList.Add(listRow);
                }
            }

            // ファイル保存
            if (beAllInfos)
            {
                string file_name = "FanInformation_" + info.IpAddress + "_" + info.Name;
                ret = createAllInfoHistoryFile(path, file_name, itemList, out outFilename);
            }
            else
            {
                string file_name = "FanInformation_" + SystemManager.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT) + "_" + info.Name;
                ret = createHistoryFile(path, file_name, itemList, out outFilename);
            }

            return ret;

        }

        // 小数点はそのままで文字列として取得する処理
        private string ConvertDoubleToString(double data)
        {
            // Formats with the ja-JP culture. If the text contains exactly one comma, that comma
            // becomes a dot, so "12,5" becomes "12.5". Text without a comma, or with more than
            // one, is returned as formatted.
            string str_wrk = string.Empty;
            str_wrk = data.ToString(new CultureInfo("ja-JP"));
            if (str_wrk.IndexOf(",") >= 0)
            {
                string[] values = str_wrk.Split(',');
                if (values.Length == 2)
                {
                    str_wrk = string.Format("{0}.{1}", values[0], values[1]);
                }
            }

            return str_wrk;
        }



        /// <summary>
        /// Copies the device's stored system log files into path instead of building a CSV. With
        /// beAllInfos false only the SL_&lt;id&gt;.bin source is tried, and the copy is named
        /// LogData_&lt;stamp&gt;_&lt;name&gt;.bin.
        /// </summary>
        public ErrorId CreateLogDataFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime,
            string path, bool beAllInfos, out string outFilename)
        {
            // SystemLogMode、BrightnessCtrlMode導入により仕様変更 20130717
            ErrorId ret = ErrorId.OK;
            outFilename = null;

            TreeNodeBase node = ProjectorManager.Instance.GetNode(deviceId);
            if (node == null)
            {
                ret = ErrorId.InvalidProjectorId;
                return ret;
            }

            DeviceInfoBase info = node as DeviceInfoBase;
            if (info == null)
            {
                ret = ErrorId.InvalidProjectorId;
                return ret;
            }

            if (ProjectorConnectStatus.Disconnect == info.ConnectStatus)
            {
                ret = ErrorId.DisconnectProjector;
                return ret;
            }

            if (ApplicationMode.Demo == ApplicationInfo.Mode)
            {
                outFilename = getDemoTemperatureVoltageHistoryFile(Path.Combine(ApplicationInfo.DataFolderPath, "FanInfo"), path);
                ret = string.IsNullOrEmpty(outFilename) ? ErrorId.MaintenancetoolErrorCreatefileBrow : ErrorId.OK;
                return ret;
            }




            // The full export names copies by address and device name, while the single-file
            // request uses the service clock stamp.
            if (beAllInfos)
            {
                string file_name = "LogData_" + info.IpAddress + "_" + info.Name;
                ret = createLogDataFile(path, file_name, info, out outFilename);
                // If there is no SL_<id>.bin, the newer pair SL_<id>.log and BL_<id>.log is tried
                // instead. The system log result is the return value, and outFilename names its
                // copy; a missing brightness control log does not fail the export.
                if (ret != ErrorId.OK)
                {
                    // For Test SystemLog10.5 onwards
                    file_name = "SysLogData_" + info.IpAddress + "_" + info.Name;
                    ret = createSysLogDataFile(path, file_name, info, out outFilename);
                    if (ret == ErrorId.OK)
                    {
                        // Brightness ControlLog
                        file_name = "BrightnessCtrlData_" + info.IpAddress + "_" + info.Name;
                        createBrightnessCtrlDataFile(path, file_name, info);
                    }
                }
            }
            else
            {
                string file_name = "LogData_" + SystemManager.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT) + "_" + info.Name;
                ret = createLogDataFile(path, file_name, info, out outFilename);
            }

            return ret;

        }


        /// <summary>
        /// Menu settings CSV: a version row in the header block, then DateTime and the ten
        /// MENU_INFO_KEY columns, and one row per record in range. A device without the light
        /// source 1, light source 2 and total use time data gets
        /// MaintenancetoolErrorUnsupportedInfo, and this check runs before demo mode is considered.
        /// </summary>
        public ErrorId CreateMenuSettingsHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beAllInfos, out string outFilename)
        {
            ErrorId ret = ErrorId.OK;
            outFilename = null;

            TreeNodeBase node = ProjectorManager.Instance.GetNode(deviceId);
            if (node == null)
            {
                ret = ErrorId.InvalidProjectorId;
                return ret;
            }

            DeviceInfoBase info = node as DeviceInfoBase;
            if (info == null)
            {
                ret = ErrorId.InvalidProjectorId;
                return ret;
            }

            if (ProjectorConnectStatus.Disconnect == info.ConnectStatus)
            {
                ret = ErrorId.DisconnectProjector;
                return ret;
            }

            // The node is fetched again as ProjectorInfo because IsExistsData is read on that
            // type. A DeviceInfoBase that is not a ProjectorInfo is treated as unsupported.
            ProjectorInfo tmpProInfo = ProjectorManager.Instance.GetNode(deviceId) as ProjectorInfo;
            // ModelInformationのエラーによって、IsExistsDataが正常に動作しないため
            if (null == tmpProInfo ||
                !tmpProInfo.IsExistsData(InternalDataId.PT_LIGHT1_TIME) || 
                !tmpProInfo.IsExistsData(InternalDataId.PT_LIGHT2_TIME) || 
                !tmpProInfo.IsExistsData(InternalDataId.M_TOTAL_USE_TIME))
            {
                ret = ErrorId.MaintenancetoolErrorUnsupportedInfo;
                return ret;
            }

            if (ApplicationMode.Demo == ApplicationInfo.Mode)
            {
                outFilename = getDemoTemperatureVoltageHistoryFile(Path.Combine(ApplicationInfo.DataFolderPath, "MenuSettings"), path);
                ret = string.IsNullOrEmpty(outFilename) ? ErrorId.MaintenancetoolErrorCreatefileBrow : ErrorId.OK;
                return ret;
            }

            string date_filedata_format = getTempACCSVFileDateFormat();

            List<String> past_itemList = new List<String>();

            MenuSettingsLog.MenuSettingsHistoryList tmpList = new MenuSettingsLog.MenuSettingsHistoryList();

            if (!CsvLogMode)
            {
                tmpList = SystemManager.Instance.GetMenuSettingsHistoryList(deviceId);
                if (!tmpList.IsExistsHistory)
                {
                    ret = ErrorId.MaintenancetoolErrorMenuNotExist;
                    return ret;
                }
                tmpList.MenuSettingsList.Sort();
            }
            else
            {
                // 過去ログ
                past_itemList = SystemManager.Instance.GetMenuSettingsPastHistoryLog(deviceId, PeriodSpecFlag);

                // 本日分
                tmpList = SystemManager.Instance.GetMenuSettingsTodayHistoryList(deviceId);

                if (tmpList.IsExistsHistory)
                {
                    tmpList.MenuSettingsList.Sort();
                }
                else
                {
                    if (past_itemList.Count == 0)
                    {
                        ret = ErrorId.MaintenancetoolErrorAcvNoHistory;
                        return ret;
                    }
                }
            }

            // ヘッダ情報
            List<String> itemList = new List<String>();
            itemList.Add(ResourceManager.Instance.GetString("MenuSettingsHistory.IPAddress") + ',' + info.IpAddress);
            itemList.Add(ResourceManager.Instance.GetString("MenuSettingsHistory.ModelName") + ',' + info.ModelName);
            itemList.Add(ResourceManager.Instance.GetString("MenuSettingsHistory.DeviceName") + ',' + info.Name);
            itemList.Add(ResourceManager.Instance.GetString("MenuSettingsHistory.SerialNumber") + ',' + info.SerialNumber);
            itemList.Add(ResourceManager.Instance.GetString("MenuSettingsHistory.GroupName") + ',' + info.ParentName);
            // Fixed format version "1.0" of this layout, written as its own header row.
            itemList.Add("Version," + MENUSETTINGS_HISTORY_FILE_FORMAT_VERSION);
            itemList.Add(string.Empty);

            string tmp_item_h = string.Empty;
            // The header names come from MENU_INFO_KEY, while the row fields below are written in
            // a fixed order, and the two must stay in the same sequence. For example, the eighth
            // key SetRuntime pairs with TotalUsedTime, and the last two keys with the light device
            // runtimes.
            foreach (string str in MENU_INFO_KEY) // 履歴情報ヘッダー定義固定部を作成しておく
            {
                tmp_item_h += ',' + str;
            }
            itemList.Add("DateTime"+ tmp_item_h);

            // 過去分 挿入
            if (past_itemList.Count > 0)
            {
                itemList.AddRange(past_itemList);
            }

            foreach (MenuSettingsLog.MenuSettingsHistory data in tmpList.MenuSettingsList)
            {

                if (startDateTime <= data.SaveDateTime && data.SaveDateTime <= endDateTime)
                {
                    string menuInfo = "";
                    menuInfo += data.SaveDateTime.ToString(date_filedata_format) + ',';
                    // Empty values print as "---". The last field has no trailing comma, so each
                    // row has 11 fields, like the header.
                    menuInfo += (string.IsNullOrEmpty(data.InputSelect) ? "---" : data.InputSelect) + ',';               // 入力選択
                    menuInfo += (string.IsNullOrEmpty(data.OperatingMode) ? "---" : data.OperatingMode) + ',';           // 動作モード
                    menuInfo += (string.IsNullOrEmpty(data.LightOutput) ? "---" : data.LightOutput) + ',';               // 光量出力設定
                    menuInfo += (string.IsNullOrEmpty(data.BrightnessControl) ? "---" : data.BrightnessControl) + ',';   //明るさ制御
                    menuInfo += (string.IsNullOrEmpty(data.MaxLightOutput) ? "---" : data.MaxLightOutput) + ',';         // 最大光量出力
                    menuInfo += (string.IsNullOrEmpty(data.DynamicContrast) ? "---" : data.DynamicContrast) + ',';       // ダイナミックレンジ
                    menuInfo += (string.IsNullOrEmpty(data.PictureMode) ? "---" : data.PictureMode) + ',';               // 画質調整メニュー
                    menuInfo += (string.IsNullOrEmpty(data.TotalUsedTime) ? "---" : data.TotalUsedTime) + ',';           // Total Used Time
                    menuInfo += (string.IsNullOrEmpty(data.LightDevice1MRuntime) ? "---" : data.LightDevice1MRuntime) + ',';// Light Source1 Life
                    menuInfo += (string.IsNullOrEmpty(data.LightDevice2MRuntime) ? "---" : data.LightDevice2MRuntime);  // Light Source2 Life

                    itemList.Add(menuInfo);
                }

            }

            if (beAllInfos)
            {
                string file_name = "MenuSettings_" + info.IpAddress + "_" + info.Name;
                ret = createAllInfoHistoryFile(path, file_name, itemList, out outFilename);
            }
            else
            {
                string file_name = "MenuSettings_" + SystemManager.Instance.GetServiceDateTime().ToString(_TEMPAC_FILENAME_DATE_FORMAT) + "_" + info.Name;
                ret = createHistoryFile(path, file_name, itemList, out outFilename);
            }

            return ret;
        }

        /// <summary>
        /// Copies &lt;data folder&gt;\SystemLog\SL_&lt;id&gt;.bin to &lt;file_name&gt;.bin. The
        /// copy runs under the lock object that Lock.Instance gives for the source path. A missing
        /// source returns MaintenancetoolErrorCreatefileAll. A failed copy also removes that lock
        /// entry and returns the same error.
        /// </summary>
        private ErrorId createLogDataFile(string file_path, string file_name, DeviceInfoBase device, out string out_filename)
        {
            string file_extension = ".bin";
            string wk_file = file_name + file_extension;
            string wk_fullfile = Path.Combine(file_path, wk_file);
            out_filename = null;
            try
            {
                string copydataFullPath = Path.Combine(ApplicationInfo.DataFolderPath, "SystemLog", "SL_" + device.Id.ToString() + file_extension);

                if (File.Exists(copydataFullPath))
                {
                    // Locking on the per-path object keeps this copy from running at the same time
                    // as any code that locks the object returned for the same path.
                    object lobj = Lock.Instance[copydataFullPath];
                    try
                    {
                        lock (lobj)
                        {
                            Utility.CopyFile(copydataFullPath, wk_fullfile);
                            out_filename = wk_file;
                            return ErrorId.OK;
                        }

                    }
                    catch (System.Exception err)
                    {
                        Lock.Instance.Remove(copydataFullPath);
                        Logger.Instance.WriteTrace(err);
                        return ErrorId.MaintenancetoolErrorCreatefileAll;
                    }
                }
                return ErrorId.MaintenancetoolErrorCreatefileAll;
            }
            catch (Exception ex)
            {
                //作成中にエラー発生
                Logger.Instance.WriteTrace(ex);
                return ErrorId.MaintenancetoolErrorCreatefileAll;
            }
        }


        /// <summary>
        /// SL_XXXX.log    xxxxはデバイスID
        /// </summary>
        /// <param name="file_path"></param>
        /// <param name="file_name"></param>
        /// <param name="device"></param>
        /// <param name="out_filename"></param>
        /// <returns></returns>
        private ErrorId createSysLogDataFile(string file_path, string file_name, DeviceInfoBase device, out string out_filename)
        {
            //  出力ファイル：SysLogData_IPアドレス_デバイス名.bin

            string file_extension = ".log";  //　Source元ファイル拡張子
            // Same copy pattern as createLogDataFile, but the source is SL_<id>.log while the
            // output keeps the .bin extension.
            string out_file_extension = ".bin";  // 出力ファイル拡張子
            string wk_file = file_name + out_file_extension;
            string wk_fullfile = Path.Combine(file_path, wk_file);
            out_filename = null;
            try
            {

                string copydataFullPath = Path.Combine(ApplicationInfo.DataFolderPath, "SystemLog", "SL_" + device.Id.ToString() + file_extension);

                if (File.Exists(copydataFullPath))
                {
                    object lobj = Lock.Instance[copydataFullPath];
                    try
                    {
                        lock (lobj)
                        {
                            Utility.CopyFile(copydataFullPath, wk_fullfile);
                            out_filename = wk_file;
                            return ErrorId.OK;
                        }

                    }
                    catch (System.Exception err)
                    {
                        Lock.Instance.Remove(copydataFullPath);
                        Logger.Instance.WriteTrace(err);
                        return ErrorId.MaintenancetoolErrorCreatefileAll;
                    }
                }
                return ErrorId.MaintenancetoolErrorCreatefileAll;
            }
            catch (Exception ex)
            {
                //作成中にエラー発生
                Logger.Instance.WriteTrace(ex);
                return ErrorId.MaintenancetoolErrorCreatefileAll;
            }
        }

        /// <summary>
        /// BL_XXXX.log  xxxxはデバイスID
        /// </summary>
        /// <param name="file_path"></param>
        /// <param name="file_name"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        private ErrorId createBrightnessCtrlDataFile(string file_path, string file_name, DeviceInfoBase device)
        {
            //  出力ファイル：　BrightnessCtrlData_IPアドレス_デバイス名.bin
            string file_extension = ".log";
            // Copies BL_<id>.log to <file_name>.bin under the same per-path lock. Unlike the two
            // system log copies it returns no file name, and CreateLogDataFile does not check its
            // result.
            string out_file_extension = ".bin";
            string wk_file = file_name + out_file_extension;
            string wk_fullfile = Path.Combine(file_path, wk_file);

            try
            {

                string copydataFullPath = Path.Combine(ApplicationInfo.DataFolderPath, "SystemLog", "BL_" + device.Id.ToString() + file_extension);

                if (File.Exists(copydataFullPath))
                {
                    ErrorId ret = ErrorId.OK;
                    object lobj = Lock.Instance[copydataFullPath];
                    try
                    {
                        lock (lobj)
                        {
                            Utility.CopyFile(copydataFullPath, wk_fullfile);
                            ret = ErrorId.OK;
                        }

                    }
                    catch (System.Exception err)
                    {
                        Lock.Instance.Remove(copydataFullPath);
                        ret = ErrorId.MaintenancetoolErrorCreatefileAll;
                        Logger.Instance.WriteTrace(err);
                    }
                    return ret;
                }
                return ErrorId.MaintenancetoolErrorCreatefileAll;
            }
            catch (Exception ex)
            {
                //作成中にエラー発生
                Logger.Instance.WriteTrace(ex);
                return ErrorId.MaintenancetoolErrorCreatefileAll;
            }
        }




        // Ixritec_Commlog.xml
        //  メンテナンス情報取得ツール → メンテナ ンス情報保存　： ※ファイル名はCSCでリネーム
        public void createIXRITECCommlogFile(string path)
        {
            // Copies commlog.xml from a fixed folder under the common application data folder into
            // path under a new name, replacing an earlier copy. A missing source writes nothing
            // and is not an error.
            string wk_fullfile = Path.Combine(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin\\Advance Warning\\PJMC"), "commlog.xml");
            string save_fullfile = Path.Combine(path, "IXRITEC_commlog.xml");

            if (File.Exists(wk_fullfile))
            {
                File.Copy(wk_fullfile, save_fullfile, true);
            }

        }
        // Adjustフォルダ内の一番新しいHistoryまたはRMIA_Resultのみ抽出(コピー)
        // 日付ごと最新のzipファイル
        public void createCUKAdjustFile(string path)
        {


            // Collects adjustment results from a fixed tree under common application data. Each
            // first-level folder holds date folders, and in each date folder only the last
            // subdirectory returned by GetDirectories is read. Files there start with a 14-digit
            // yyyyMMddHHmmss stamp, and the newest file is kept. Other files with the same stamp
            // are kept when their name contains "history" or "RMIA_Result". A missing root returns
            // without copying.
            string detailFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin\\Advance Warning\\ForSwa700Logsend\\CUK100Log");
            if (!Directory.Exists(detailFilePath))
            {
                return;
            }
            string[] twkCompanyFilesPath = Directory.GetDirectories(detailFilePath);

            List<String> lstHistoryFullFileName = new List<String>();

            List<String> lstHistoryFileName = new List<String>();

            try
            {
                #region 更新日一覧の取得

                for (int i = 0; i < twkCompanyFilesPath.Length; i++)
                {
                    string[] twkDateFilesPath = Directory.GetDirectories(twkCompanyFilesPath[i]);
                    foreach (string dateFilesPath in twkDateFilesPath)
                    {
                        string[] twkFilesPath = Directory.GetDirectories(dateFilesPath);
                        DateTime newDate = new DateTime();
                        List<String> tmpfullFile = new List<String>();
                        List<String> tmpFile = new List<String>();

                        // 存在していないスジはとおさない
                        int maxCon = twkFilesPath.Length - 1;
                        // maxCon is -1 when the date folder has no subdirectory, and such a folder
                        // is skipped.
                        if (0 <= maxCon)
                        {
                            // Directory.GetFiles gives no guaranteed order; the stamp comparison
                            // below picks the newest files.
                            string[] twkFiles = Directory.GetFiles(twkFilesPath[maxCon], "*");
                            for (int j = 0; j < twkFiles.Length; j++)
                            {
                                string file = Path.GetFileName(twkFiles[j]);
                                // A file whose first 14 characters are not a stamp in that format
                                // throws, which ends the whole scan in the empty catch below.
                                // Files collected before it are still copied.
                                DateTime newDateWk = DateTime.ParseExact(file.Substring(0, 14), _TEMPAC_FILENAME_DATE_FORMAT, null);

                                // The first file sets the newest stamp, and a newer file replaces
                                // the whole set. An equal stamp joins the set only with the listed
                                // name parts. Example: A with stamp S and B_history with S are
                                // both kept, and a later C with a stamp one second after S
                                // replaces them with C alone.
                                if (0 == tmpfullFile.Count)
                                {
                                    newDate = newDateWk;
                                    tmpfullFile.Clear();
                                    tmpFile.Clear();

                                    tmpfullFile.Add(twkFiles[j]);
                                    tmpFile.Add(file);
                                }
                                else if (newDate < newDateWk)
                                {
                                    newDate = newDateWk;
                                    tmpfullFile.Clear();
                                    tmpFile.Clear();

                                    tmpfullFile.Add(twkFiles[j]);
                                    tmpFile.Add(file);
                                }
                                else if (newDate == newDateWk)
                                {
                                    // IndexOf > 0 requires the text to start after the first
                                    // character, which holds for names that begin with the stamp.
                                    if (file.IndexOf("history") > 0 || file.IndexOf("RMIA_Result") > 0)
                                    {
                                        newDate = newDateWk;
                                        tmpfullFile.Add(twkFiles[j]);
                                        tmpFile.Add(file);
                                    }
                                }
                            }

                            for (int j = 0; j < tmpfullFile.Count; j++)
                            {
                                string wk = twkCompanyFilesPath[i] + "_" + tmpFile[j];
                                lstHistoryFileName.Add(wk);

                                string temwork = tmpfullFile[j];
                                //ファイル情報履歴格納用ファル名を作成

                                lstHistoryFullFileName.Add(temwork);
                            }
                        }
                    }
                }
                #endregion

                #region ファイル情報履歴格納
            }
            catch
            {
            }

            // Each copy has its own try block, so one failing file does not stop the others.
            if (lstHistoryFileName.Count > 0)
            {

                for (int i = 0; i < lstHistoryFileName.Count; i++)
                {
                    string filename = lstHistoryFullFileName[i];
                    string saveFile = Path.Combine(path, Path.GetFileName(lstHistoryFileName[i]));
                    try
                    {
                        if (File.Exists(filename))
                        {
                            File.Copy(filename, saveFile, true);
                            // RMIA_Resultだった場合展開する。
                            if (saveFile.Contains("RMIA_Result.zip"))
                            {
                                // 解凍するパス作成
                                string he = Path.Combine(path, "RMIA_Result");
                                bool a = Compress.DecompressFolder(saveFile, he, false);
                                if (a)
                                {
                                    string[] twkFiles = Directory.GetFiles(he);
                                    for (int j = 0; j < twkFiles.Length; j++)
                                    {
                                        // 情報採取元のフォルダを調べる。
                                        for (int k = 0; k < twkCompanyFilesPath.Length; k++)
                                        {
                                            string[] temp = twkCompanyFilesPath[k].Split('\\');
                                            int index = temp.Length - 1;
                                            // The prefix is the first first-level folder whose
                                            // name appears anywhere in the source path.
                                            if (0 <= filename.IndexOf(temp[index]))
                                            {
                                                // 情報採取元のファイルがRMIA_Resultだったときは解凍したファイルをユーザー名をファイル名に加え保存ディレクトリにコピーする。
                                                string file = Path.Combine(path, temp[index]) + "_" + Path.GetFileName(twkFiles[j]);
                                                File.Copy(twkFiles[j], file, true);
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (Directory.Exists(he))
                                {
                                    Directory.Delete(he, true);
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                }


                #endregion
            }
        }


        // メンテナンス情報取得ツール → PCInfo.log　PCの状態をまとめたファイル
        public void createPCInfoFile(string path)
        {
            // Measures the PC, writes PCInfo.csv into a fixed folder under common application
            // data, then copies it into path, replacing an older copy. The CPU sample makes this
            // step take about one second.
            string detailFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), PC_INFO_FOLDER_PATH);
            if (!Directory.Exists(detailFilePath))
            {
                Directory.CreateDirectory(detailFilePath);
            }

            // PCDiagログ情報取得
            PCInfoLog log;
            CheckPCDiagInfo(detailFilePath, out log);
            SavePCInfoFile(detailFilePath, log);

            // 取得したログ情報をメンテナンスツール格納先にコピー
            string logFile = Path.Combine(detailFilePath, PC_INFO_FILENANE);
            string saveFile = Path.Combine(path, PC_INFO_FILENANE);
            if (File.Exists(logFile))
            {
                File.Copy(logFile, saveFile, true);
            }

        }

        // PCの性能を元に取得
        private void CheckPCDiagInfo(string path, out PCInfoLog log)
        {
            // Fills a PCInfoLog with formatted text: CPU, memory and system drive usage, plus the
            // gateway destination and its log folder size. Fields whose source is unavailable stay
            // null and are written as empty by SavePCInfoFile.
            PCInfoLog tempLog = new PCInfoLog();

            using (PerformanceCounter cpuUsageCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total"))
            {
                // The first NextValue of a rate counter has no earlier sample to compare with, so
                // a second reading one second later gives the real load. Ceiling rounds up, so
                // 12.3 becomes "13%".
                float dummy = cpuUsageCounter.NextValue();
                System.Threading.Thread.Sleep(1000);
                float cpuUsage = cpuUsageCounter.NextValue();

                tempLog.CpuUsage = Math.Ceiling((double)cpuUsage).ToString() + "%";
            }

            using (ManagementClass cls = new ManagementClass("Win32_OperatingSystem"))
            {
                using (ManagementObjectCollection collObj = cls.GetInstances())
                {
                    foreach (ManagementObject mo in collObj)
                    {
                        using (mo)
                        {
                            object totalMemorySize = mo["TotalVisibleMemorySize"];
                            object freeMemorySize = mo["FreePhysicalMemory"];

                            // Integer arithmetic truncates: a total of 8000 and free 2000 give
                            // used 6000 and 6000 × 100 / 8000 = 75, written as "75% (6000Byte)".
                            ulong memUsage = ((ulong)totalMemorySize - (ulong)freeMemorySize) * 100 / (ulong)totalMemorySize;
                            tempLog.MemoryUsage = String.Format("{0}% ({1}Byte)", memUsage.ToString(), ((ulong)totalMemorySize - (ulong)freeMemorySize).ToString());
                            tempLog.MemoryTotal = String.Format("{0}Byte", (ulong)totalMemorySize);
                        }
                    }
                }
            }

            // GetPathRoot of the system directory gives the drive root such as "C:\"; an empty
            // root leaves both disk fields unset.
            string systemDriveName = Path.GetPathRoot(Environment.SystemDirectory);
            if (systemDriveName != string.Empty)
            {
                DriveInfo systemDriveInfo = new DriveInfo(systemDriveName);
                ulong allSize = (ulong)systemDriveInfo.TotalSize;
                ulong availableSize = (ulong)systemDriveInfo.TotalFreeSpace;

                // Same truncating percentage as for memory: 500 total and 123 free give 377 × 100
                // / 500 = 75.
                ulong diskUsage = (allSize - availableSize) * 100 / allSize;

                tempLog.DiskUsage = String.Format("{0}% ({1}Byte)", diskUsage.ToString(), allSize - availableSize);
                tempLog.DiskTotal = allSize.ToString() + "Byte";
            }


            // A null configuration leaves the connection and log capacity fields unset.
            GwSettingManager gwManager = new GwSettingManager();

            GwSettingConfig tmpConfig = gwManager.GetServerInfo(false);
            if (null != tmpConfig)
            {
                // DestinationType "2" marks the gateway as unused, "0" as cloud and any other
                // value as local. Folder capacity is measured only for "1".
                if ("2" == tmpConfig.DestinationType)
                {
                    tempLog.ConnectType = "Unused";
                    tempLog.LSDataCapacityTotal = "---";
                    tempLog.LSDataCapacityUsage = "---";
                }
                else
                {
                    tempLog.ConnectType = ("0" == tmpConfig.DestinationType) ? "Cloud" : "Local";
                    if ("1" == tmpConfig.DestinationType)
                    {
                        // When the type is "1" but LsDataSaveFolder is empty, the two capacity
                        // fields stay unset and appear blank.
                        if (string.Empty != tmpConfig.LsDataSaveFolder)
                        {
                            if (Directory.Exists(tmpConfig.LsDataSaveFolder))
                            {
                                DirectoryInfo dirInfo = new DirectoryInfo(tmpConfig.LsDataSaveFolder);
                                long usedSize = GetDirectorySize(dirInfo);
                                // The first two characters of the folder path name the WMI logical
                                // disk, so "D:\Data" queries "D:". The percentage describes the
                                // whole drive, while the byte count is the folder's own total from
                                // GetDirectorySize.
                                using (ManagementObject driveInfo = new ManagementObject("Win32_LogicalDisk=\"" + tmpConfig.LsDataSaveFolder.Substring(0, 2) + "\""))
                                {
                                    ulong allSize = (ulong)driveInfo.Properties["Size"].Value;
                                    ulong availableSize = (ulong)driveInfo.Properties["FreeSpace"].Value;

                                    ulong diskUsage = (allSize - availableSize) * 100 / allSize;

                                    tempLog.LSDataCapacityUsage = String.Format("{0}% ({1}Byte)", diskUsage.ToString(), usedSize);
                                    tempLog.LSDataCapacityTotal = allSize.ToString() + "Byte";
                                }
                            }
                            else
                            {
                                tempLog.LSDataCapacityTotal = "---";
                                tempLog.LSDataCapacityUsage = "---";
                            }
                        }
                    }
                    else
                    {
                        tempLog.LSDataCapacityTotal = "---";
                        tempLog.LSDataCapacityUsage = "---";
                    }
                }
            }


            log = tempLog;
        }



        /// <summary>
        /// Sums file lengths recursively through all subfolders. A folder that cannot be listed
        /// throws, and the exception leaves the whole PC info step.
        /// </summary>
        private long GetDirectorySize(DirectoryInfo info)
        {

            long size = 0;

            FileInfo[] twkFileInfo = info.GetFiles();
            DirectoryInfo[] twkDirInfo = info.GetDirectories();

            for (int i = 0; i < twkFileInfo.Length; i++)
            {
                size += twkFileInfo[i].Length;
            }

            for (int i = 0; i < twkDirInfo.Length; i++)
            {
                size += GetDirectorySize(twkDirInfo[i]);
            }

            return size;
        }


        private void SavePCInfoFile(string path, PCInfoLog log)
        {
            // Writes one header row and one value row of eight comma-separated fields in UTF-8.
            // The values must follow the header order, which lists memory and drive totals before
            // their usage.
            string saveFilePath = Path.Combine(path, PC_INFO_FILENANE);
            if (File.Exists(saveFilePath))
            {
                File.Delete(saveFilePath);
            }

            using (StreamWriter sw = new StreamWriter(saveFilePath, false, Encoding.UTF8))
            {
                StringBuilder titleSb = new StringBuilder();
                titleSb.Append("Cpu usage");
                titleSb.Append(",");
                titleSb.Append("Memory total");
                titleSb.Append(",");
                titleSb.Append("Memory usage");
                titleSb.Append(",");
                titleSb.Append("SystemDrive total");
                titleSb.Append(",");
                titleSb.Append("SystemDrive usage");
                titleSb.Append(",");
                titleSb.Append("Connect destnation");
                titleSb.Append(",");
                titleSb.Append("LSData total");
                titleSb.Append(",");
                titleSb.Append("LSData usage");

                sw.WriteLine(titleSb.ToString());

                StringBuilder infoSb = new StringBuilder();
                infoSb.Append(log.CpuUsage);
                infoSb.Append(",");
                infoSb.Append(log.MemoryTotal);
                infoSb.Append(",");
                infoSb.Append(log.MemoryUsage);
                infoSb.Append(",");
                infoSb.Append(log.DiskTotal);
                infoSb.Append(",");
                infoSb.Append(log.DiskUsage);
                infoSb.Append(",");
                infoSb.Append(log.ConnectType);
                infoSb.Append(",");
                infoSb.Append(log.LSDataCapacityTotal);
                infoSb.Append(",");
                infoSb.Append(log.LSDataCapacityUsage);

                sw.WriteLine(infoSb.ToString());
            }

            return;
        }

        /// <summary>
        /// Plain holder of already formatted text for one PCInfo.csv row. Percentages and byte
        /// counts are stored as strings such as "75% (6000Byte)".
        /// </summary>
        public class PCInfoLog
        {
            /// <summary>
            /// CPU使用率
            /// </summary>
            public string CpuUsage { get; set; }

            /// <summary>
            /// メモリ使用率
            /// </summary>
            public string MemoryUsage { get; set; }

            /// <summary>
            /// メモリ搭載量
            /// </summary>
            public string MemoryTotal { get; set; }

            /// <summary>
            /// HDD使用率
            /// </summary>
            public string DiskUsage { get; set; }

            /// <summary>
            /// HDD搭載量
            /// </summary>
            public string DiskTotal { get; set; }

            /// <summary>
            /// 接続先種別
            /// </summary>
            public string ConnectType { get; set; }

            /// <summary>
            /// ログ保存先フォルダ使用率
            /// </summary>
            public string LSDataCapacityUsage { get; set; }

            /// <summary>
            /// ログ保存先フォルダ搭載量
            /// </summary>
            public string LSDataCapacityTotal { get; set; }
        }

        // メンテナンス情報取得ツール → PCEventZip.log　前日分のイベントログをまとめたファイル
        public void createPCEventInfoFile(string path)
        {
            //保存場所作成
            string detailFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), PC_EVENT_FOLDER_PATH);
            // Exports yesterday's entries from five event logs on this machine ("." is the local
            // computer), one XML file per log. It packs them into PCEventZip.log and copies the
            // result into path. Logs that do not exist are skipped and produce no file.
            string eventFilePath = Path.Combine(detailFilePath, "PCEvent");
            if (!Directory.Exists(eventFilePath))
            {
                Directory.CreateDirectory(eventFilePath);
            }
            string[] logName = new string[]{
                "Application",
                "System",
                "PJAW",
                "PJAWRm",
                "LicenseManager"
            };
            string computerName = ".";

            // Only entries whose TimeGenerated date equals yesterday by the local clock are kept,
            // newest first.
            DateTime checkDate = DateTime.Today.AddDays(-1);
            List<PCEventLog> list = new List<PCEventLog>();

            for (int i = 0; i < logName.Length; i++)
            {
                // The list is reused for each log and cleared first, so each file holds only its
                // own log's entries.
                list.Clear();
                // 存在するイベントログのみ取得する
                if (!EventLog.Exists(logName[i], computerName))
                {
                    continue;
                }

                //イベントログ情報
                using (EventLog log = new EventLog(logName[i], computerName))
                {
                    foreach (EventLogEntry entry in log.Entries.Cast<EventLogEntry>().Where(entry => entry.TimeGenerated.Date == checkDate).OrderByDescending(entry => entry.TimeGenerated))
                    {
                        PCEventLog infoLog = new PCEventLog();

                        infoLog.Date = entry.TimeGenerated.ToString();
                        infoLog.Type = entry.EntryType.ToString();
                        infoLog.ID = entry.InstanceId.ToString();
                        infoLog.Message = entry.Message;
                        list.Add(infoLog);
                    }
                }

                //ファイル保存
                string saveFileName = string.Format("PCEvent_{0}.log", logName[i]);
                string eventFile = Path.Combine(eventFilePath, saveFileName);
                // XmlSerializer writes the List<PCEventLog> with each public field as an element.
                // UTF8Encoding(false) leaves out the byte order mark.
                XmlSerializer serializer = new XmlSerializer(typeof(List<PCEventLog>));
                using (StreamWriter sw = new StreamWriter(eventFile, false, new UTF8Encoding(false)))
                {
                    serializer.Serialize(sw, list);
                }
            }

            //サブファイルZIP化
            string saveZipFile = Path.Combine(detailFilePath, "PCEventZip.log");
            // The per-log files are zipped first and their folder removed afterwards, so only the
            // zip and any other files already in the folder remain.
            CreateEventZipFile(detailFilePath, saveZipFile);

            //サブファイルの消去。
            if (Directory.Exists(eventFilePath))
            {
                Directory.Delete(eventFilePath, true);
            }

            //PCEventZip.log格納先にコピー
            string[] dirLog = Directory.GetFiles(detailFilePath, "*" , SearchOption.AllDirectories);
            // Every file left under the event folder, including files in subfolders, is copied
            // into path under its bare file name.
            for (int i = 0; i < dirLog.Length; i++)
            {
                string temp = Path.GetFileName(dirLog[i]);
                string saveFile = Path.Combine(path, temp);

                if (File.Exists(dirLog[i]))
                {
                    File.Copy(dirLog[i], saveFile, true);
                }
            }
        }

        /// <summary>
        /// One event log entry in text form. All four fields are public, so XmlSerializer writes
        /// each as an element.
        /// </summary>
        public struct PCEventLog
        {
            /// <summary>
            /// ログの発生時刻
            /// </summary>
            public string Date;
            /// <summary>
            /// ログの種類
            /// </summary>
            public string Type;
            /// <summary>
            /// ログのイベントID
            /// </summary>
            public string ID;
            /// <summary>
            /// ログのイベントメッセージ
            /// </summary>
            public string Message;
        }

        /// <summary>
        /// zipFileName arrives as a full path, and Path.Combine returns a rooted second argument
        /// unchanged, so the zip is saved exactly there. Files from the PCEvent subfolder go to the
        /// archive root with best compression and no encryption; names containing ".zip" are
        /// skipped.
        /// </summary>
        private void CreateEventZipFile(string targetDir, string zipFileName)
        {
            // ZIPファイル作成
            string zipFile = Path.Combine(targetDir, zipFileName);
            string[] files = Directory.GetFiles(Path.Combine(targetDir, "PCEvent"));

            using (ZipFile zip = new ZipFile())
            {
                zip.CompressionLevel = CompressionLevel.BestCompression;
                zip.Password = "";
                zip.Encryption = EncryptionAlgorithm.None;
                foreach (string file in files)
                {
                    if (!file.Contains(".zip"))
                    {
                        zip.AddFile(file, "");
                    }
                }
                zip.Save(zipFile);
            }
        }

        /// <summary>
        /// Writes the rows as given, except that Distinct drops repeated rows, to an unzipped
        /// &lt;file_name&gt;.csv in the system ANSI code page. On failure the partial file is
        /// deleted and out_filename stays null.
        /// </summary>
        private ErrorId createAllInfoHistoryFile(string file_path, string file_name, List<string> str_list, out string out_filename)
        {
            out_filename = null;
            string wk_file = file_name + ".csv";
            string wk_fullfile = Path.Combine(file_path, wk_file);
            try
            {
                ErrorId ret = ErrorId.OK;
                if (!Directory.Exists(file_path))
                {
                    Directory.CreateDirectory(file_path);
                }

                // A blank row counts like any other, so only the first blank row survives; the
                // header block has exactly one.
                str_list = str_list.Distinct().ToList<string>();

                using (StreamWriter sw = new StreamWriter(wk_fullfile, false, Encoding.Default))
                {
                    foreach (string str in str_list)
                    {
                        sw.WriteLine(str);
                    }
                }
                out_filename = wk_file;

                return ret;

            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                Utility.DeleteFile(wk_fullfile);
                return ErrorId.MaintenancetoolErrorCreatefileAll;
            }
        }

        /// <summary>
        /// Writes the same CSV as createAllInfoHistoryFile, packs it into &lt;file_name&gt;.zip at
        /// the archive root and deletes the CSV; out_filename names the zip. A failure removes both
        /// files.
        /// </summary>
        private ErrorId createHistoryFile(string file_path, string file_name, List<string> str_list, out string out_filename)
        {
            out_filename = null;
            string zip_file_name = file_name + ".zip";
            string wk_file = file_name + ".csv";
            string zip_fullfile = Path.Combine(file_path, zip_file_name);
            string wk_fullfile = Path.Combine(file_path, wk_file);
            try
            {
                ErrorId ret = ErrorId.OK;
                if (!Directory.Exists(file_path))
                {
                    Directory.CreateDirectory(file_path);
                }

                str_list = str_list.Distinct().ToList<string>();

                using (StreamWriter sw = new StreamWriter(wk_fullfile, false, Encoding.Default))
                {
                    foreach (string str in str_list)
                    {
                        sw.WriteLine(str);
                    }
                }

                using (ZipFile zip = new ZipFile())
                {
                    zip.AddFile(wk_fullfile, "");
                    zip.Save(zip_fullfile);
                }

                File.Delete(wk_fullfile);
                out_filename = zip_file_name;

                return ret;

            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                Utility.DeleteFile(zip_fullfile);
                Utility.DeleteFile(wk_fullfile);
                return ErrorId.MaintenancetoolErrorCreatefileAll;
            }
        }


        /// <summary>
        /// Japanese and Chinese use year-first yyyy/MM/dd HH:mm:ss, and every other language uses
        /// day-first dd/MM/yyyy HH:mm:ss. In .NET custom formats the slash is the current culture's
        /// date separator.
        /// </summary>
        private string getTempACCSVFileDateFormat()
        {
            LanguageKind lk = ResourceManager.Instance.ResourceInfo.GetLanguage();

            string date_filedata_format = _TEMPAC_FILEDATA_DATE_FORMAT_EN;

            if (lk == LanguageKind.Japanese)
            {
                date_filedata_format = _TEMPAC_FILEDATA_DATE_FORMAT_JP;
            }
            else if (lk == LanguageKind.Chinese)
            {
                date_filedata_format = _TEMPAC_FILEDATA_DATE_FORMAT_ZH;
            }
            else
            {
                date_filedata_format = _TEMPAC_FILEDATA_DATE_FORMAT_EN;
            }

            return date_filedata_format;
        }

        /// <summary>
        /// Packs every file in targetDir whose path does not contain ".zip" into one uncompressed
        /// archive, using the maintenance password and traditional PKZip encryption. It then
        /// deletes all listed source files. The file list is taken before saving, so the new
        /// archive itself is neither packed nor deleted.
        /// </summary>
        public ErrorId CreateMaintenanceInfoZipWithPassword(Guid session_id, string targetDir, string zipFileName)
        {
            // ZIPファイル作成
            string zipFile = Path.Combine(targetDir, zipFileName);
            List<DeviceInfoBase> list = ProjectorManager.Instance.RegisteredProjectors;
            try
            {
                if (!Directory.Exists(targetDir))
                {
                    Directory.CreateDirectory(targetDir);
                }

                string[] files = Directory.GetFiles(targetDir);
                using (ZipFile zip = new ZipFile())
                {
                    zip.CompressionLevel = CompressionLevel.None;
                    zip.Password = MAINTENANCE_ZIP_PASSWORD;
                    zip.Encryption = EncryptionAlgorithm.PkzipWeak;
                    foreach (string file in files)
                    {
                        // A stop here returns before Save, and the using block disposes the
                        // archive without writing it.
                        if (StopServiceFlag == true)
                        {
                            return ErrorId.DoNotSavePasswordMemo;
                        }

                        if (!file.Contains(".zip"))
                        {
                            // ipアドレス取得
                            string stTmp = string.Empty;
                            int start = file.IndexOf("_");
                            if (start >= 0)
                            {
                                int end = file.IndexOf("_", start + 1);
                                if (end >= 0)
                                {
                                    stTmp = file.Substring(start + 1, end - start - 1);
                                }
                            }
                            DeviceInfoBase info = (list.Count <= 0) ? null : list.Find(delegate(DeviceInfoBase item)
                                {
                                    return stTmp.Equals(item.IpAddress);
                                }
                            );

                            if (null == info)
                            {
                                zip.AddFile(file, "");
                            }
                            else
                            {
                                zip.AddFile(file, string.Format("{0}_{1}",
                                    info.IpAddress, info.Name));
                            }
                        }
                    }
                    zip.Save(zipFile);
                }

                // Deletion runs only after a successful save. A stop here leaves the remaining
                // source files in place, and the saved archive stays.
                foreach (string file in files)
                {
                    if (StopServiceFlag == true)
                    {
                        return ErrorId.DoNotSavePasswordMemo;
                    }

                    try
                    {
                        // A file that cannot be deleted is logged and skipped, and the result is
                        // still OK.
                        File.Delete(file);
                    }
                    catch (System.Exception exp_)
                    {
                        SystemManager.Instance.DebugLog("*** CreateMaintenanceInfoZipWithPassword File.Delete:" + exp_.Message.ToString());

                        Logger.Instance.WriteTrace(exp_);
                    }
                }
                return ErrorId.OK;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                // On any failure the partly written archive is removed.
                Utility.DeleteFile(zipFile);
                return ErrorId.MaintenancetoolErrorCreatefileAll;
            }
        }


        /// <summary>
        /// Demo sample source: takes the first file in the "ja" or "en" subfolder of srcfolder,
        /// chosen by UI language. It copies the file to dstfolder unless a file of that name
        /// already exists, and returns the bare name. Any failure, including an empty folder,
        /// returns null, which callers turn into an error code.
        /// </summary>
        private string getDemoTemperatureVoltageHistoryFile(string srcfolder, string dstfolder)
        {
            try
            {
                string tmpSrcFolder = Path.Combine(srcfolder, ResourceManager.Instance.ResourceInfo.GetLanguage() == LanguageKind.Japanese ? "ja" : "en");
                string srcFile = Directory.GetFiles(tmpSrcFolder)[0];
                string dstFile = Path.Combine(dstfolder, Path.GetFileName(srcFile));
                if (!Directory.Exists(dstfolder))
                {
                    Directory.CreateDirectory(dstfolder);
                }
                if (!File.Exists(dstFile))
                {
                    File.Copy(srcFile, dstFile);
                }
                return Path.GetFileName(dstFile);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Column names that follow DateTime in the menu settings CSV, in the order the row fields
        /// are written; the ten entries match the ten row fields.
        /// </summary>
        public static string[] MENU_INFO_KEY = new string[] {
            "InputSignal", "OperatingMode", "LightOutput", "BrigntnessControl", "MaxLightOutput",
            "DynamicContrast", "PictureMode", "SetRuntime", "LightOpeTime1", "LightOpeTime2"
        };




        //// フラグ制御
        // CSC仕様変更にて追加

        #region Members

        /// <summary>
        /// CSV Log取得　メーカー毎仕様制御flag true;本機初期状態　false;非初期状態
        /// </summary>
        static private bool _cscLogMode = false;


        private bool _stopServiceFlag;

        private bool _periodSpecFlag;

        #endregion

        #region Constants

        /// <summary>
        /// 確認用クライアント生存確認電文の送信間隔（秒）
        /// </summary>
        private const int CONFIRM_CLIENT_ALIVE_INTERVAL_SECONDS = 30;

        /// <summary>
        /// 確認用クライアント生存確認電文の送信誤差（ミリ秒）
        /// </summary>
        private const int CONFIRM_CLIENT_ALIVE_DELAY_MILLISECONDS = 0;

        #endregion

        #region Strings

        /// <summary>
        /// Stamp format for file names and for parsing the 14-digit prefixes of adjustment files.
        /// It has no separators, so names sort in time order.
        /// </summary>
        private const string _TEMPAC_FILENAME_DATE_FORMAT = "yyyyMMddHHmmss";

        /// <summary>
        /// Row date formats chosen by getTempACCSVFileDateFormat; the English one is day-first, and
        /// the other two are year-first.
        /// </summary>
        private const string _TEMPAC_FILEDATA_DATE_FORMAT_JP = "yyyy/MM/dd HH:mm:ss";

        private const string _TEMPAC_FILEDATA_DATE_FORMAT_EN = "dd/MM/yyyy HH:mm:ss";

        private const string _TEMPAC_FILEDATA_DATE_FORMAT_ZH = "yyyy/MM/dd HH:mm:ss";

        private const string MENUSETTINGS_HISTORY_FILE_FORMAT_VERSION = "1.0";

        /// <summary>
        /// Folder for PCInfo.csv, relative to the common application data folder.
        /// </summary>
        private const string PC_INFO_FOLDER_PATH = "Lorvolin\\Advance Warning\\Temp\\PCInfoLog";
        private const string PC_INFO_FILENANE = "PCInfo.csv";

        /// <summary>
        /// Event log work folder, relative to the common application data folder. Its PCEvent
        /// subfolder is created and deleted on each export.
        /// </summary>
        private const string PC_EVENT_FOLDER_PATH = "Lorvolin\\Advance Warning\\Temp\\PCEventLog";

        /// <summary>
        /// Password applied to the final maintenance archive.
        /// </summary>
        private const string MAINTENANCE_ZIP_PASSWORD = "ZIP_PASSWORD_PLACEHOLDER";


        #region AN7 #2012

        /// <summary>
        /// Six air filter clog column names appended to the temperature header. Each starts with a
        /// comma, and their order matches the six fields built for each row in
        /// CreateTemperatureHistoryFile.
        /// </summary>
        private const string HEADER_AIRFILTER_CLOGGING = ",[AirFilterClog] Temperature difference" +
                                                        ",[AirFilterClog] Temperature difference-Warning" +
                                                        ",[AirFilterClog] Validity" +
                                                        ",[AirFilterClog] Fan mode" +
                                                        ",[AirFilterClog] Altitude" +
                                                        ",[AirFilterClog] Clog count";

        #endregion
        #endregion
    }

}
