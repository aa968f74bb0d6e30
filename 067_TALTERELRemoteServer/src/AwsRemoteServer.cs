/*
 * Hosts a WCF service over basic HTTP at a fixed local address and answers its calls, mostly by
 * forwarding to the AdvanceWarningInterface singleton and converting the device, user and license
 * data it returns into the remote data types. Open creates the ServiceHost once and registers
 * event handlers, and Close sets the stop flag, removes the handlers and disposes of the host;
 * _host being non-null marks the running state. GetDeviceDetail looks up a device, falls back to a
 * test-connection lookup, and then fills in lamp, fan, temperature, maintenance and error data
 * through the private helpers. The license methods check the date range and setup-code characters
 * before asking the singleton to decode a setup code.
 */
using Ionic.Zip;
using TALTEREL.Activation;
using TALTEREL.Configuration;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using TALTEREL.Resource;
using TALTEREL.UserList;
using TALTEREL.RemoteInterface.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;
using Data_API = TALTEREL.RemoteInterface.Data.Data_API;

namespace TALTEREL.RemoteServer
{
    /// <summary>
    /// RemoteService
    /// </summary>
    public partial class AwsRemoteServer : RemoteInterface.AwsRemoteInterface
    {
        #region public property
        /// <summary>
        /// _stopServiceFlag, getter(),setter()
        /// </summary>
        public bool StopServiceFlag
        {
            // Close sets this to true before it removes the event handlers and closes the host,
            // and only when a host exists.
            get => _stopServiceFlag;
            set => _stopServiceFlag = value;
        }

        /// <summary>
        /// _cscLogMode, getter(),setter()
        /// </summary>
        public bool CsvLogMode
        {
            get => _cscLogMode;
            set => _cscLogMode = value;
        }

        /// <summary>
        /// _createMainteInfoTargetCnt, getter(),setter()
        /// </summary>
        public int CreateTargetCount
        {
            get => _createMainteInfoTargetCnt;
            set => _createMainteInfoTargetCnt = value;
        }

        /// <summary>
        /// _createMainteInfoFinishCnt, getter(),setter()
        /// </summary>
        public int CreateFinishCount
        {
            get => _createMainteInfoFinishCnt;
            set => _createMainteInfoFinishCnt = value;
        }
        #endregion

        #region private define

        /// <summary>
        /// The only endpoint address that Open registers, so clients must call this exact URI and
        /// port.
        /// </summary>
        private const string REMOTE_ACCESS_URI = "http://localhost:50300/AwsRemoteInterface";
        private const double _FUN_DUTY_MAX = 101.0;
        private const double _VOLTAGE_MAX = 20.0;
        private const double _FUN_DUTY_MODEL_THRESHOLD = 50.0;

        private const string NETWORK_CAMERA_FOLDER = "Camera";
        private const string REMOTE_PREVIEW_FOLDER = "RemotePreview";
        private const string PREVIEW_FOLDER = "preview";
        private const string DIO_RESULT_HISTORY_FOLDER = "DioResultHistory";
        private const int _MAX_DAY_USE_TIME = 30;
        private const int PREVIEW_SAVE_FILE_SUFFIXES_MAX = 250;
        /// <summary>
        /// Starts with a comma so that it can be appended to an existing CSV header row, and adds
        /// six air-filter column names.
        /// </summary>
        private const string HEADER_AIRFILTER_CLOGGING = ",[AirFilterClog] Temperature difference," +
                                                        "[AirFilterClog] Temperature difference-Warning," +
                                                        "[AirFilterClog] Validity," +
                                                        "[AirFilterClog] Fan mode," +
                                                        "[AirFilterClog] Altitude," +
                                                        "[AirFilterClog] Clog count";

        // TemPAC Format
        private const string _TEMPAC_FILENAME_DATE_FORMAT = "yyyyMMddHHmmss";
        /// <summary>
        /// Formats for dates written inside data: JP and ZH put the year first and EN puts the day
        /// first, and the _MR variants keep only the date part.
        /// </summary>
        private const string _TEMPAC_FILEDATA_DATE_FORMAT_JP = "yyyy/MM/dd HH:mm:ss";
        private const string _TEMPAC_FILEDATA_DATE_FORMAT_EN = "dd/MM/yyyy HH:mm:ss";
        private const string _TEMPAC_FILEDATA_DATE_FORMAT_ZH = "yyyy/MM/dd HH:mm:ss";
        private const string _TEMPAC_FILEDATA_DATE_FORMAT_JP_MR = "yyyy年MM月dd日";
        private const string _TEMPAC_FILEDATA_DATE_FORMAT_EN_MR = "dd/MM/yyyy";
        private const string _TEMPAC_FILEDATA_DATE_FORMAT_ZH_MR = "yyyy/MM/dd";

        private const string MENUSETTINGS_HISTORY_FILE_FORMAT_VERSION = "1.0";

        private const string DEFAULT_ICON_NAME = "Projector1";

        #endregion

        #region private member

        /// <summary>
        /// Null while the server is stopped. Open sets it, and Close or a failed Open resets it, so
        /// it also serves as the running flag that makes repeated Open calls do nothing.
        /// </summary>
        private ServiceHost _host = null;

        #endregion

        #region public function
        /// <summary>
        /// Constructor
        /// </summary>
        public AwsRemoteServer()
        {
            // Sets the culture of the thread running the constructor, so culture-dependent
            // formatting and parsing on that thread follow the shared culture setting.
            _host = null;
            System.Threading.Thread.CurrentThread.CurrentCulture = AdvanceWarningInterface.Instance.Culture;
        }

        /// <summary>
        /// Start Remote Server.
        /// </summary>
        /// <returns>E.g., Error Code</returns>
        public ErrorId Open()
        {
            ErrorId errorId = ErrorId.NoError;
            // A host is already running, so NoError is returned without creating a second host or
            // registering the handlers again.
            if (_host != null)
            {
                return errorId;
            }
            try
            {
                // The host is built from the type, so WCF creates its own AwsRemoteServer
                // instances to serve calls; those instances are not the object that called Open,
                // and state they need must live in shared objects such as the singleton.
                _host = new ServiceHost(typeof(AwsRemoteServer));
                System.ServiceModel.BasicHttpBinding binding = new System.ServiceModel.BasicHttpBinding();
                // Message size and send timeout come from the shared data define, and maximum
                // reader quotas lift the XML reader limits so large payloads can be deserialized.
                binding.MaxReceivedMessageSize = RemoteInterface.AwsRemoteInterfaceDataDefine.MaxReceivedMessageSize;
                binding.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                binding.SendTimeout = RemoteInterface.AwsRemoteInterfaceDataDefine.MaxSendTimeOut;
                _host.AddServiceEndpoint(typeof(RemoteInterface.AwsRemoteInterface), binding, new Uri(REMOTE_ACCESS_URI));
                _host.Open();
                // Runs after the host is opened. Only one endpoint was added, so index 0 is the
                // endpoint created above.
                RemoteInterface.AwsRemoteInterfaceDataDefine.SetAllMaxItemsInObjectGraph(this._host.Description.Endpoints[0]);
                // Handlers are registered only after the host opened without throwing; Close
                // removes them again.
                this.addEventHandler();
            }
            catch (Exception ex)
            {
                // The reference is cleared so a later Open tries again from scratch. Every
                // exception, whatever its cause, is reported as RemoteConnectionTimeout and
                // traced.
                _host = null;
                errorId = ErrorId.RemoteConnectionTimeout;
                Logger.Instance.WriteTrace("Failed to remote service open.", ex);
            }
            return errorId;
        }

        /// <summary>
        /// Stop Remote Server.
        /// </summary>
        public ErrorId Close()
        {
            if (_host != null)
            {
                // The flag is set first, then the handlers are removed, then the host is closed.
                // Close returns NoError even when nothing was open.
                this.StopServiceFlag = true;
                this.removeEventHandler();
                _host.Close();
                _host = null;
            }
            return ErrorId.NoError;
        }

        /// <summary>
        /// UpdateDeviceId.
        /// </summary>
        public ErrorId UpdateDeviceId(Guid sessionId, string userName, Guid deviceId)
        {
            // The session id is not used by this or the other user-management wrappers; each one
            // forwards only the user data to the singleton and returns its error code unchanged.
            return AdvanceWarningInterface.Instance.UpdateDeviceId(userName, deviceId);
        }

        /// <summary>
        /// Check that users exist.
        /// </summary>
        /// <returns>E.g., Error Code</returns>
        public ErrorId IsExistUser(Guid sessionId, string userName, string password, out TALTEREL.UserList.UserAuth auth, out Guid deviceId)
        {
            return AdvanceWarningInterface.Instance.IsExistUser(userName, password, out auth, out deviceId);
        }

        /// <summary>
        /// Add users.
        /// </summary>
        /// <returns>E.g., Error Code</returns>
        public ErrorId AddUser(Guid sessionId, string userName, String password, TALTEREL.UserList.UserAuth auth)
        {
            return AdvanceWarningInterface.Instance.AddUser(userName, password, auth);
        }

        /// <summary>
        /// Change users.
        /// </summary>
        /// <returns>E.g., Error Code</returns>
        public ErrorId ChangeUser(Guid sessionId, string userName, String password, TALTEREL.UserList.UserAuth auth)
        {
            return AdvanceWarningInterface.Instance.ChangeUser(userName, password, auth);
        }

        /// <summary>
        /// Delete users.
        /// </summary>
        /// <returns>E.g., Error Code</returns>
        public ErrorId DeleteUser(Guid sessionId, string userName)
        {
            return AdvanceWarningInterface.Instance.DeleteUser(userName);
        }

        /// <summary>
        /// Get user list.
        /// @param [out]list. A List of users.  It is different from the one in AdvanceWarningInterface.
        /// </summary>
        /// <returns>E.g., Error Code</returns>
        public ErrorId GetUserList(Guid sessionId, string userName, TALTEREL.UserList.UserAuth auth, out List<TALTEREL.RemoteInterface.Data.UserInfo> list)
        {
            List<RegistUserInfo> userList;
            // On failure, the singleton's error code is returned and list is set to null, so
            // callers must check the code before using the list.
            ErrorId errorId = AdvanceWarningInterface.Instance.GetUserList(userName, auth, out userList);
            if (ErrorId.NoError == errorId)
            {
                list = new List<RemoteInterface.Data.UserInfo>();
                //管理者ユーザーは除く
                foreach (RegistUserInfo info in userList)
                {
                    // Only the exact, case-sensitive name "Administrator" is dropped. For example,
                    // users [Administrator, op1] produce a list holding only op1.
                    if (info.UserName != "Administrator")
                    {
                        // Each entry is sent with an empty password; only the name and authority
                        // leave the server.
                        list.Add(new TALTEREL.RemoteInterface.Data.UserInfo(info.UserName, string.Empty, info.UserAuth));
                    }
                }
            }
            else
            {
                list = null;
            }

            return errorId;
        }
        /// <summary>
        /// Check the user password.
        /// </summary>
        /// <returns>E.g., Error Code</returns>
        public ErrorId CheckUserPassword(Guid sessionId, string userName, string password)
        {
            return AdvanceWarningInterface.Instance.CheckUserPassword(userName, password);
        }

        /// <summary>
        /// Change user password
        /// </summary>
        /// <returns>E.g., Error Code</returns>
        public ErrorId ChangeUserPassword(Guid sessionId, string userName, string oldPassword, String newPassword)
        {
            return AdvanceWarningInterface.Instance.ChangeUserPassword(userName, oldPassword, newPassword);
        }

        /// <summary>
        /// Obtains the tree information of the device.
        /// E.g., RemoteProjectorInfo
        /// </summary>
        public RemoteTreeNode GetProjectorTree(Guid session_id, ClientSoftwareType client_type)
        {
            // The root's icon is set here, and then setTreeNode, given the client type, fills the
            // rest of the remote node from the same root.
            var root_node = AdvanceWarningInterface.Instance.GetProjectorTree();
            var node = new RemoteTreeNode(root_node);
            node.IconId = getNodeImage(root_node);

            setTreeNode(client_type, node, root_node);
            
            return node;
        }

        /// <summary>
        /// Gets the device information of the specified device ID.
        /// E.g., RemoteProjectorInfo
        /// </summary>
        public RemoteProjectorInfo GetProjector(Guid session_id, Guid proj_id, GetNodeType type)
        {
            // The node type and session id are not used; whatever the singleton returns for the id
            // is passed back.
            var device_info = AdvanceWarningInterface.Instance.GetProjector(proj_id);
            return device_info;
        }

        /// <summary>
        /// Gets the detailed information of the specified device ID.
        /// E.g., Error Code
        /// </summary>
        /// <param name="session_id">session id</param>
        /// <param name="proj_id">デバイスID</param>
        /// <param name="info">保守情報</param>
        /// <returns>エラーコード</returns>
        public ErrorId GetDeviceDetail(Guid session_id, Guid proj_id, Data_API.DeviceNodeType type, out Data_API.DeviceDetailInfo info)
        {
            // Starts as an empty object so the out value is never null, even on the not-found
            // path.
            info = new Data_API.DeviceDetailInfo();

            var node = AdvanceWarningInterface.Instance.GetNode(proj_id);
            // The test-connection lookup is used when the id is not registered, and also whenever
            // type is Default, even if a registered node exists.
            if (node is null || Data_API.DeviceNodeType.Default == type)
            {
                // デバイス情報が存在しない場合は、接続テストで接続確認したプロジェクタの情報を取得する。
                node = getProjectorInfoFromTestConnectionCommand(session_id, proj_id);
            }

            // The is-check also rejects null. A missing or non-device node returns
            // TimeoutRemoteProjectorCommunication with the empty info.
            if (node != null && node is DeviceInfoBase)
            {
                var device = node as DeviceInfoBase;

                //データ作成
                info = new Data_API.DeviceDetailInfo(device, proj_id);

                // Any status other than Connect, or a noncompliant model, returns NoError with
                // cleared info, so callers can tell this case only by the content and not by the
                // code.
                if (device.ConnectStatus != ProjectorConnectStatus.Connect ||
                    device.ModelType == ModelDefinitionType.Noncompliant)
                {
                    info.Clear();
                    return ErrorId.NoError;
                }

                // Indices 0 to 3 map to Lamp1 to Lamp4, which is the range GetDeviceLampInfo
                // accepts.
                info.Lamp1 = GetDeviceLampInfo(device, 0);
                info.Lamp2 = GetDeviceLampInfo(device, 1);
                info.Lamp3 = GetDeviceLampInfo(device, 2);
                info.Lamp4 = GetDeviceLampInfo(device, 3);
                info.FanParts = GetDeviceFanParts(device);
                info.Temperature = GetDeviceTemperature(device);
                // These two calls look up proj_id in the singleton again rather than using device.
                // For a node found only through the test connection, maintenance can come back
                // null and the error list empty.
                info.Filter = GetDeviceMaintenanceInfo(session_id, proj_id);
                info.Error = GetDeviceError(session_id, proj_id);

                return ErrorId.NoError;
            }
            // デバイスIDに紐づくデバイスが見つからなかった
            return ErrorId.TimeoutRemoteProjectorCommunication;
        }

        /// <summary>
        /// プロジェクタの冷却部情報取得
        /// </summary>
        /// <param name="device">プロジェクタ情報</param>
        /// <returns>プロジェクタの冷却部情報</returns>
        private List<Data_API.DeviceFanParts> GetDeviceFanParts(
                                                        DeviceInfoBase device)
        {
            // Three fan data types are mapped and any other item type is skipped.
            // SimpleFanPartsData has no speed reading, so its Rpm is set to the sentinel -1.0.
            var fanlist = new List<Data_API.DeviceFanParts>();

            foreach (ProjectorInternalData item in device.GetFanPartsData())
            {
                if (item is FanPartsData)
                {
                    FanPartsData data = item as FanPartsData;
                    Data_API.DeviceFanParts fan_parts = new Data_API.DeviceFanParts();
                    fan_parts.Name = ResourceManager.Instance.GetPartsName(data.PartsId);
                    fan_parts.Status = this.convertDeviceFanStatus(data.Status);
                    fan_parts.Rpm = data.Rpm;
                    fanlist.Add(fan_parts);
                }
                else if (item is SimpleFanPartsData)
                {
                    SimpleFanPartsData data = item as SimpleFanPartsData;
                    Data_API.DeviceFanParts fan_parts = new Data_API.DeviceFanParts();
                    fan_parts.Name = ResourceManager.Instance.GetPartsName(data.PartsId);
                    fan_parts.Status = this.convertDeviceFanStatus(data.Status);
                    fan_parts.Rpm = -1.0;
                    fanlist.Add(fan_parts);
                }
                else if (item is SelfBitFanPartsData)
                {
                    SelfBitFanPartsData data = item as SelfBitFanPartsData;
                    Data_API.DeviceFanParts fan_parts = new Data_API.DeviceFanParts();
                    fan_parts.Name = ResourceManager.Instance.GetPartsName(data.PartsId);
                    fan_parts.Status = this.convertDeviceFanStatus(data.Status);
                    fan_parts.Rpm = data.Rpm;
                    fanlist.Add(fan_parts);
                }
            }

            return fanlist;
        }

        /// <summary>
        /// Only Stop maps to Error. Both Unavailable and any value not listed map to Unknown.
        /// </summary>
        private Data_API.DeviceFanParts.FanStatus convertDeviceFanStatus(ProjectorInternalData.ErrorStatus status)
        {
            switch (status)
            {
                case ProjectorInternalData.ErrorStatus.Normal:
                    return Data_API.DeviceFanParts.FanStatus.Normal;
                case ProjectorInternalData.ErrorStatus.Unavailable:
                    return Data_API.DeviceFanParts.FanStatus.Unknown;
                case ProjectorInternalData.ErrorStatus.Stop:
                    return Data_API.DeviceFanParts.FanStatus.Error;
                default:
                    return Data_API.DeviceFanParts.FanStatus.Unknown;
            }
        }

        /// <summary>
        /// プロジェクタの温度情報取得
        /// </summary>
        /// <param name="device">プロジェクタ情報</param>
        /// <returns>プロジェクタの温度情報</returns>
        private List<Data_API.DeviceTemperatureParts> GetDeviceTemperature(DeviceInfoBase device)
        {
            var templist = new List<Data_API.DeviceTemperatureParts>();
            foreach (TemperaturePartsData temp in device.TemperaturePartsList)
            {
                Data_API.DeviceTemperatureParts dataTemp;
                // IsValueValid selects between real readings and placeholder values.
                if (temp.IsValueValid)
                {
                    dataTemp = this.getValidDeviceTemperature(temp);
                }
                else
                {
                    dataTemp = this.getInvalidDeviceTemperature(temp);
                }

                templist.Add(dataTemp);
            }

            return templist;
        }

        private Data_API.DeviceTemperatureParts getValidDeviceTemperature(TemperaturePartsData partsData)
        {
            // Current temperatures are sent as integer strings in both °C and °F, but the warning
            // and shutdown thresholds are sent as °C doubles only.
            var dataTemp = new Data_API.DeviceTemperatureParts()
            {
                Name = ResourceManager.Instance.GetPartsName(partsData.PartsId),
                TemperatureC = Utility.GetIntString(partsData.CurrentTemperature.DegC),
                TemperatureF = Utility.GetIntString(partsData.CurrentTemperature.DegF),
                Threshold = {
                    Warning = partsData.WarningTemperature.DegC,
                    Error = partsData.ShutdownTemperature.DegC
                }
            };

            return dataTemp;
        }

        private Data_API.DeviceTemperatureParts getInvalidDeviceTemperature(TemperaturePartsData partsData)
        {
            // Unreadable parts are shown as "---", with both thresholds fixed at 100.0.
            var dataTemp = new Data_API.DeviceTemperatureParts()
            {
                Name = ResourceManager.Instance.GetPartsName(partsData.PartsId),
                TemperatureC = "---",
                TemperatureF = "---",
                Threshold = {
                    Warning = 100.0,
                    Error = 100.0
                }
            };

            return dataTemp;
        }

        /// <summary>
        /// プロジェクタのランプ情報取得
        /// </summary>
        /// <param name="device">プロジェクタ情報</param>
        /// <param name="lampIndex">ランプカウンタ</param>
        /// <returns>プロジェクタのランプ情報</returns>
        private TALTEREL.RemoteInterface.Data.DeviceLampStatus GetDeviceLampInfo(DeviceInfoBase device, int lampIndex)
        {
            // The three arrays are indexed by lampIndex, so a value outside 0 to 3 throws
            // IndexOutOfRangeException. Index 0 reads LampTime, and indices 1 to 3 read LampTime1
            // to LampTime3.
            Boolean[] existList = { device.IsExistLamp1, device.IsExistLamp2, device.IsExistLamp3, device.IsExistLamp4 };
            Boolean[] onList = { device.IsLamp1On, device.IsLamp2On, device.IsLamp3On, device.IsLamp4On };

            ProjectorInternalData[] dataList1 = { device.GetDefinedPartsData(InternalDataId.LampTime),
                                                  device.GetDefinedPartsData(InternalDataId.LampTime1),
                                                  device.GetDefinedPartsData(InternalDataId.LampTime2),
                                                  device.GetDefinedPartsData(InternalDataId.LampTime3)};

            DeviceLampStatus lampInfo = new DeviceLampStatus {
                IsExist = existList[lampIndex],
                IsOn = onList[lampIndex]
            };

            // If the part data is missing, Time is -1; otherwise it is the value converted to a
            // double.
            lampInfo.Time = dataList1[lampIndex]?.ToDoubleValue() ?? -1;
            return lampInfo;
        }

        /// <summary>
        /// プロジェクタの交換部品情報取得
        /// </summary>
        /// <param name="session_id">session id</param>
        /// <param name="proj_id">デバイスID</param>
        /// <returns>プロジェクタの交換部品情報</returns>
        public Data_API.DeviceMaintenanceInfo GetDeviceMaintenanceInfo(Guid session_id, Guid proj_id)
        {
            var maintenance_info = new Data_API.DeviceMaintenanceInfo();
            // The as-cast turns a missing or non-device node into null, and that case returns
            // null.
            var device = AdvanceWarningInterface.Instance.GetNode(proj_id) as DeviceInfoBase;
            var config = AdvanceWarningInterface.Instance.GetConfiguration().Notification;
            // Unlike GetDeviceDetail, only Disconnect is excluded here, so other non-Connect
            // statuses still produce data.
            if (device == null || ProjectorConnectStatus.Disconnect == device.ConnectStatus ||
                ModelDefinitionType.Noncompliant == device.ModelType)
            {
                return null;
            }

            var dev = device;

            maintenance_info.AveTimePer1Day = dev.AverageRuntimePerDay;
            // Each list is sorted by PartsId into a new list, so the device's own lists keep their
            // order. Each category uses its own notification threshold in days from the
            // configuration.
            GetDeviceMaintenancePartsList(dev.ReplacePartsList.OrderBy(item=>item.PartsId).ToList(),
                                          maintenance_info.ReplaceParts, config.NotifySettingPartsReplacement.NotifyThresholdDays);
            GetDeviceMaintenancePartsList(dev.CleaningPartsList.OrderBy(item=>item.PartsId).ToList(),
                                          maintenance_info.CleaningParts, config.NotifySettingPartsCleaning.NotifyThresholdDays);
            GetDeviceMaintenancePartsList(dev.OverhaulPartsList.OrderBy(item=>item.PartsId).ToList(),
                                          maintenance_info.OverhaulParts, config.NotifySettingOverhaul.NotifyThresholdDays);

            return maintenance_info;
        }

        /// <summary>
        /// プロジェクタの交換部品情報から交換部品情報を取得
        /// </summary>
        /// <param name="src_list">プロジェクタの交換部品情報</param>
        /// <param name="dst_list">取得後格納用</param>
        private void GetDeviceMaintenancePartsList(List<PreWarningPartsData> src_list, 
                                                   List<Data_API.DevicePartsTimeInfo> dst_list,
                                                   uint notifyThresholdDays)
        {
            foreach (var data in src_list)
            {
                var item = new Data_API.DevicePartsTimeInfo();
                item.PartsName = ResourceManager.Instance.GetPartsName(data.PartsId);
                // UsedTime is the hours counted since the last reset, not the lifetime total.
                item.UsedTime = data.ResetTotalUseHour;
                // A negative threshold marks a part with no limit, and it yields the sentinel
                // -1.0. Otherwise calcNotifyTime works from the threshold, the average hours per
                // day and the notify-days setting.
                item.NotifyTime = data.Threshold < 0.0 ? -1.0 :
                    this.calcNotifyTime(data.Threshold, data.AverageHourPerDate, notifyThresholdDays);

                dst_list.Add(item);
            }
        }

        /// <summary>
        /// 指定デバイスのエラー情報取得
        /// </summary>
        /// <param name="session_id">session id</param>
        /// <param name="proj_id">デバイスID</param>
        /// <returns>プロジェクタのエラー情報。エラーがなかった場合空</returns>
        public List<Data_API.DeviceErrorDetailInfo> GetDeviceError(Guid session_id, Guid proj_id)
        {
            // A missing or non-device id yields an empty list, never null.
            var error_info = new List<Data_API.DeviceErrorDetailInfo>();

            var node = AdvanceWarningInterface.Instance.GetNode(proj_id);
            if (node is DeviceInfoBase)
            {
                var dst = (node as DeviceInfoBase);
                // One entry is made for each top-level status, and sub-statuses are nested inside
                // it by the recursive helper.
                foreach (var status in dst.Status.List)
                {
                    var error = new Data_API.DeviceErrorDetailInfo();
                    GetDeviceErrorDetailInfo(status, ref error);
                    error_info.Add(error);
                }
            }

            return error_info;
        }

        /// <summary>
        /// Recursive. The depth of the result follows the SubStatusList nesting, and each child is
        /// built into its own new object.
        /// </summary>
        private void GetDeviceErrorDetailInfo(ErrorStatus error_status, ref Data_API.DeviceErrorDetailInfo info)
        {
            info.Status = error_status.Type;
            info.Detail = ResourceManager.Instance.GetDetailMessage(error_status.DetailMessageId, error_status.Value);
            info.DetailMessageId = error_status.DetailMessageId;

            // One combined string is added for each procedure message id, in the same order.
            foreach (var message in error_status.ProcedureMessageId)
            {
                string procedureMessage = string.Empty;
                string orgMessage = ResourceManager.Instance.GetProcedureMessage(message, error_status.Value);
                // The "\\n" literal is the two-character sequence backslash then n, not a newline.
                // For example, "Check fan.\\n  Clean filter." becomes "Check fan." and "Clean
                // filter.", each followed by Environment.NewLine.
                string[] splitString1 = { "\\n" };
                 var splitString =  orgMessage.Split(splitString1, StringSplitOptions.None);
                for (int i = 0; i < splitString.Length; i++)
                {
                    // Empty segments are dropped. A segment of only spaces is not empty, so it
                    // produces a blank line after TrimStart. The last kept line also ends with a
                    // newline.
                    if (string.Empty != splitString[i])
                    {
                        procedureMessage += splitString[i].TrimStart();
                        procedureMessage += Environment.NewLine;
                    }
                }
                info.ProcedureMessage.Add(procedureMessage);
            }

            foreach (var child in error_status.SubStatusList)
            {
                var subinfo = new Data_API.DeviceErrorDetailInfo();
                GetDeviceErrorDetailInfo(child, ref subinfo);
                info.SubMessage.Add(subinfo);
            }
        }

        /// <summary>
        /// Get Projector list.    E.g., List of RemoteProjectorInfo
        /// </summary>
        public List<ProjectorListInfo> GetProjectorList(Guid session_id, ClientSoftwareType client_type)
        {
            var root_node = AdvanceWarningInterface.Instance.GetProjectorTree();
            // CreateInfo is called before List is read, following the same pattern as
            // GetDeviceIdList below.
            var projList = new AssetManagementListCreator(client_type, root_node);
            projList.CreateInfo();

            return projList.List;
        }

        /// <summary>
        /// Obtains a list of DeviceIds.
        /// </summary>
        public List<Data_API.DeviceIdInfo> GetDeviceIdList(Guid session_id, ClientSoftwareType client_type)
        {
            var root_node = AdvanceWarningInterface.Instance.GetProjectorTree();
            var projList = new DeviceIdListCreator(client_type, root_node);
            projList.CreateInfo();

            return projList.List;
        }

        /// <summary>
        /// Gets a list of group information.
        /// </summary>
        /// <param name="session_id"></param>
        /// <returns></returns>
        public Data_API.GroupTreeInfo GetGroupTreeInfo(Guid session_id)
        {
            // The group tree is built from the current projector tree on every call.
            return new Data_API.GroupTreeInfo(AdvanceWarningInterface.Instance.GetProjectorTree());
        }

        /// <summary>
        /// Obtains an IP address based on a device ID.
        /// </summary>
        public ErrorId GetDeviceIpAddress(Guid session_id, Guid deviceId, out string ipAddress)
        {
            // The "..." placeholder is what the caller receives on every error path, so the
            // ErrorId must be checked first.
            ipAddress = "...";
            var node = AdvanceWarningInterface.Instance.GetNode(deviceId);
            if (node == null)
            {
                // A missing id and a non-device node both return
                // TimeoutRemoteProjectorCommunication.
                return ErrorId.TimeoutRemoteProjectorCommunication;
            }

            var device = node as DeviceInfoBase;
            if (device == null)
            {
                return ErrorId.TimeoutRemoteProjectorCommunication;
            }

            // Only Disconnect is refused; any other status returns the stored address.
            if (ProjectorConnectStatus.Disconnect == device.ConnectStatus)
            {
                return ErrorId.RemoteProjectorNotConnect;
            }

            ipAddress = device.IpAddress;
            return ErrorId.NoError;
        }

        /// <summary>
        /// Obtains IP addresses of nearby devices.
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="deviceId"></param>
        /// <param name="aroundDeviceInfo"></param>
        /// <returns></returns>
        public ErrorId GetAroundDeviceInfo(Guid sessionId, Guid deviceId, out RemoteAroundDeviceInfo aroundDeviceInfo)
        {
            aroundDeviceInfo = null;
            // A missing or non-device node returns AroundDeviceNotFound. There is no
            // connection-status check, so stored neighbour data is returned even for a
            // disconnected device.
            var device = AdvanceWarningInterface.Instance.GetNode(deviceId) as DeviceInfoBase;
            if (device == null)
            {
                return ErrorId.AroundDeviceNotFound;
            }

            aroundDeviceInfo = RemoteProjectorInfo.ConvertRemoteAroundDeviceInfo(device.AroundDeviceInfos);
            return ErrorId.NoError;
        }

        /// <summary>
        /// Obtains activation information.
        /// </summary>
        /// <returns></returns>
        public RemoteActivationInfo GetActivationInfo()
        {
            var remote_info = new RemoteActivationInfo();

            ActivationInfo info = AdvanceWarningInterface.Instance.GetActivationInfo();
            LicenseInfo licInfo = AdvanceWarningInterface.Instance.GetLicenseInfo();

            bool isRMSLicense = AdvanceWarningInterface.Instance.IsRMSLicense();

            // The grade text comes from the resource key "ActivationGrade.<grade>" only when
            // activated and is otherwise "---". GradeValue always carries the raw grade.
            if (info.IsActivated())
            {
                remote_info.Grade = ResourceManager.Instance.GetString("ActivationGrade." + info.Grade.ToString());
            }
            else
            {
                remote_info.Grade = "---";
            }
            remote_info.GradeValue = info.Grade;

            // The limit date is formatted with the short date pattern "d" of the shared culture.
            remote_info.LimitDate = info.LimitDate.ToString("d", AdvanceWarningInterface.Instance.Culture);
            remote_info.LimitDateValue = info.LimitDate;
            remote_info.Status = info.Status;
            remote_info.RegisterableDeviceNum = info.RegistaerableDeviceNum;
            remote_info.StockNumber = info.StockNumber;
            remote_info.RegisteredDeviceNum = AdvanceWarningInterface.Instance.RegisteredEwsProjectorCount;
            remote_info.SerialVolume = info.SerialVolume;
            remote_info.VersionInfo = info.VersionInfo;

            // With an RMS license, the status, device limit and limit date reported from
            // activation are overridden.
            if (isRMSLicense == true)
            {
                // OPシリアル入力画面を表示させないため、ActivationInfo.StatusにアクティベートOKをセットする。
                remote_info.Status = ActivateStatus.ActivateOk;

                // ダイアログを表示させないため最大台数を「2048」とする。
                remote_info.RegisterableDeviceNum = 2048;

                // RMSライセンスの終了日付をアクティベート終了日にセットする。
                var dateTime = DateTime.ParseExact(licInfo.EndDate, _TEMPAC_FILENAME_DATE_FORMAT, null);
                // The date is parsed with the exact fourteen-digit pattern, and ParseExact throws
                // FormatException on any other shape. ToShortDateString uses the current thread
                // culture, whereas the non-RMS path above uses the shared culture.
                remote_info.LimitDate = dateTime.ToShortDateString();
                remote_info.LimitDateValue = dateTime;
            }

            return remote_info;
        }

        /// <summary>
        /// Get License Status on Server.
        /// </summary>
        /// <returns></returns>
        public LicenseType GetLicenseStatus()
        {
            return AdvanceWarningInterface.Instance.GetLicenseStatus();
        }

        /// <summary>
        /// Get License Information on Server.
        /// </summary>
        public ErrorId GetLicenseInfo(out RemoteLicenseInfo remoteInfo)
        {
            ErrorId ret = ErrorId.NoError;

            remoteInfo = new RemoteLicenseInfo();

            LicenseInfo licInfo = AdvanceWarningInterface.Instance.GetLicenseInfo();
            // A null license info returns FailedLicenseInfoUpdate and leaves remoteInfo as a
            // default, non-null object.
            if (licInfo != null)
            {
                remoteInfo.ErrorID = licInfo.ErrorID;
                remoteInfo.Version = licInfo.Version;
                remoteInfo.RequestCode = licInfo.RequestCode;
                remoteInfo.TypeName = licInfo.TypeName;
                remoteInfo.Status = licInfo.Status;
                // ライセンス起動日を表示用文字列に変換して「設定」する。
                remoteInfo.StartDate = RMStringToDispString(licInfo.StartDate);

                // ライセンス終了日を表示用文字列に変換して「設定」する。
                remoteInfo.EndDate = RMStringToDispString(licInfo.EndDate);

                // A non-zero license ErrorID still copies every field but reports
                // FailedLicenseInfoUpdate.
                if (licInfo.ErrorID != 0)
                {
                    // licenseCode情報から作成したライセンスが有効でない場合
                    ret = ErrorId.FailedLicenseInfoUpdate;
                }
            }
            else
            {
                // licenseCode情報から作成したライセンスが有効でない場合
                ret = ErrorId.FailedLicenseInfoUpdate;
            }

            return ret;
        }

        /// <summary>
        /// Check validity in License Setup Code on Server.
        /// </summary>
        public ErrorId CheckLicenseWithCode(SetupLicenseCodeRequest req, out SetupLicenseCodeResult info)
        {
            // Checks run in this order, and the first failure wins: start date range, end date
            // range, start not after end, at most ten years, then setup-code characters.
            ErrorId ret = ErrorId.NoError;

            // info stays null whenever validation fails, and it is created only once the singleton
            // has been called.
            info = null;

            // 表示用文字列から日付に変換
            DateTime startDate = DispStringToDateTime( req.StartDate);
            DateTime endDate = DispStringToDateTime(req.EndDate);
            // DateTime.Parse uses the current culture. The bounds are inclusive because the checks
            // use strict < and >, and a date equal to DateTime.MinValue counts as a failed
            // conversion.
            DateTime validDateMin = DateTime.Parse("2023/01/01"); // UI設定ライセンス終了日 入力制限の最小の日付
            DateTime validDateMax = DateTime.Parse("2202/05/31"); // UI設定ライセンス終了日 入力制限の最大の日付

            if ( startDate == DateTime.MinValue ||      // ライセンス開始日の変換に失敗した
                 startDate < validDateMin ||            // [終了日入力制限（最小）＜開始日]でないとき
                 startDate > validDateMax )             // [開始日＜終了日入力制限（最大）]でないとき
            {
                // 起動日 不正（日付の大小チェックの結果、日付が入力制限の範囲外にあり）
                ret = ErrorId.InvalidLicenseStartDate;
            }
            else if ( endDate == DateTime.MinValue ||       // ライセンス終了日の変換に失敗した
                      endDate < validDateMin ||             // [終了日入力制限（最小）＜終了日]でないとき
                      endDate > validDateMax )              // [終了日＜終了日入力制限（最大）]でないとき
            {
                // 終了日 不正（日付の大小チェックの結果、日付が入力制限の範囲外にあり）
                ret = ErrorId.InvalidLicenseEndDate;
            }
            else if ( startDate > endDate )         // 開始日=10/01, 終了日=9/30のとき
            {
                // 起動日は終了日以前にして下さい。（日付の大小チェックの結果、入力された日付が不正）
                ret = ErrorId.InvalidLicenseDateRelation;
            }
            else if ( startDate.AddYears( 10 ) < endDate )
            {
                // 期間は10年以内にして下さい。
                ret = ErrorId.LicensePeriodIsTooLong;
            }

            // 追加情報の内容が不正（ライセンスコードに使用されている文字列の範囲外にあり）
            if ( ret == ErrorId.NoError && Regex.IsMatch(req.SetupCode, "[^/+=a-zA-Z0-9]") )
            {
                ret = ErrorId.IllegalLicenseSetupCode;
            }

            int resultCode = 0;             // ライセンス認証の結果
            int restUnlockAttempts = 0;     // ロック解除をあと何回試行できるか
            string unavailableUntil = null; // 試行回数を満了した場合、Webベースライセンス認証が有効になるかを示す日付
            // Only input that passed validation reaches the singleton, and ret then becomes the
            // singleton's result. The messages and info are built whatever that result is.
            if (ret == ErrorId.NoError)
            {
                // 入力情報から、ライセンス情報を取得する。
                ret = AdvanceWarningInterface.Instance.GetActivationInfoFromCode(
                        req.SetupCode,              // 追加情報
                        req.LicenseType,            // ライセンスタイプ
                        DispStringToRMString(req.StartDate),  // ライセンス起動日
                        DispStringToRMString(req.EndDate),    // ライセンス終了日
                        out resultCode,             // ライセンス認証の結果
                        out restUnlockAttempts,     // ロック解除をあと何回試行できるか
                        out unavailableUntil        // 試行回数を満了した場合、Webベースライセンス認証が有効になるかを示す日付
                        );

                // 残り試行回数成型
                string multiTrialLimitMsg = string.Format(ResourceManager.Instance.GetString("License.RemainingAttempts"), restUnlockAttempts);

                // ロック解除が利用できるまでの残り時間成型
                string licenseLockLimitMsg = string.Format(ResourceManager.Instance.GetString("License.UnavailableUntil"), RMStringToDispString(unavailableUntil));

                // 結果
                info = new SetupLicenseCodeResult();
                // The license check result code is returned in info separately from the ErrorId
                // returned by the method.
                info.ErrorId = resultCode;
                info.StringRemainingAtempts = multiTrialLimitMsg;
                info.StringUnavailableUntil = licenseLockLimitMsg;
            }

            return ret;
        }
        #endregion
    }
}
