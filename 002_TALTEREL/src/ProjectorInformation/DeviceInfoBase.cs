using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TALTEREL.ModelInformation;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// 機器情報の基底クラス（機器ツリーの葉）。
    /// A registered device: its connection settings, its model definition, the internal data read
    /// from it (InternalDataList) and its status. The values shown for the device are read from
    /// the internal data of the ids its model defines; a value the model does not read is empty.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(ProjectorInfo))]
    [XmlInclude(typeof(FlatPanelInfo))]
    public abstract class DeviceInfoBase : TreeNodeBase
    {
        #region Events

        [field: NonSerialized]
        public event UpdateFinishedEventHandler UpdateFinished;
        [field: NonSerialized]
        public event ReplaceTreeRequestEventHandler ReplaceTreeRequest;
        [field: NonSerialized]
        public event ModelInfoChangedEventHandler ModelInfoChanged;
        [field: NonSerialized]
        public event NoSignalRecoveredEventHandler NoSignalRecovered;
        [field: NonSerialized]
        public event SosRecoveredEventHandler SosRecovered;
        [field: NonSerialized]
        public event SignalControledEventHandler SignalControled;

        public void RaiseUpdateFinishedEvent(object sender)
        {
            UpdateFinished?.Invoke(sender, new ProjectorEventArgs(this));
        }

        public void RaiseReplaceTreeRequestEvent(object sender, ReplaceTreeRequestEventArgs e)
        {
            ReplaceTreeRequest?.Invoke(sender, e);
        }

        public void RaiseNoSignalRecoveredEvent(object sender)
        {
            NoSignalRecovered?.Invoke(sender, new ProjectorEventArgs(this));
        }

        public void RaiseSosRecoveredEvent(object sender)
        {
            // The SOS errors are recovered together with the event.
            Status.List = Status.List.FindAll(item => ErrorType.SOSError != (ErrorType.SOSError & item.Type));
            SosRecovered?.Invoke(sender, new ProjectorEventArgs(this));
        }

        public void RaiseSignalControledEvent(object sender, SignalControlMode mode)
        {
            SignalControled?.Invoke(sender, new SignalControledEventArgs(this, mode));
        }

        #endregion

        #region Members

        private ModelInfo _modelInformation;
        private List<ProjectorInternalData> _internalDataList = new List<ProjectorInternalData>();
        private ProjectorStatus _status = new ProjectorStatus();
        private DeviceSetting _setting = new DeviceSetting();
        private AroundDeviceInfoList _aroundDeviceInfos = new AroundDeviceInfoList();
        private ConnectWarningData _connectWarningStatus = new ConnectWarningData();

        #endregion

        #region Constructors

        protected DeviceInfoBase() { }

        protected DeviceInfoBase(string ipAddress, string userName, string password, string pjlinkPassword)
            : base(Guid.NewGuid(), string.Empty, string.Empty)
        {
            IpAddress = ipAddress ?? string.Empty;
            UserName = userName ?? string.Empty;
            Password = password ?? string.Empty;
            PJLinkPassword = pjlinkPassword ?? string.Empty;
        }

        #endregion

        #region Settings (kept in the tree file)

        public string IpAddress { get; set; } = string.Empty;

        /// <summary>IpAddress as an address; null when it is not one.</summary>
        [XmlIgnore]
        public IPAddressEx IpAddressEx
        {
            get
            {
                IPAddressEx address;
                return IPAddressEx.TryParse(IpAddress, out address) ? address : null;
            }
        }

        public string UserName { get; set; } = string.Empty;

        public string Password { get; set; } = string.Empty;

        public string PJLinkPassword { get; set; } = string.Empty;

        public string ModelName { get; set; } = string.Empty;

        public string SerialNumber { get; set; } = string.Empty;

        public string Memo2 { get; set; } = string.Empty;

        /// <summary>この機器を使うクライアントソフト</summary>
        public ClientSoftwareType ClientType { get; set; } = ClientSoftwareType.Ews;

        public DeviceSetting Setting
        {
            get { return _setting ?? (_setting = new DeviceSetting()); }
            set { _setting = value; }
        }

        public AroundDeviceInfoList AroundDeviceInfos
        {
            get { return _aroundDeviceInfos ?? (_aroundDeviceInfos = new AroundDeviceInfoList()); }
            set { _aroundDeviceInfos = value; }
        }

        /// <summary>
        /// The model definition. Only its ids are written to the tree file; the definitions are
        /// attached again from the definition set after a load.
        /// </summary>
        public ModelInfo ModelInformation
        {
            get { return _modelInformation; }
            set
            {
                _modelInformation = value;
                ModelInfoChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public List<ProjectorInternalData> InternalDataList
        {
            get { return _internalDataList ?? (_internalDataList = new List<ProjectorInternalData>()); }
            set { _internalDataList = value; }
        }

        /// <summary>The status read at the last poll; not kept in the tree file.</summary>
        [XmlIgnore]
        public ProjectorStatus Status
        {
            get { return _status ?? (_status = new ProjectorStatus()); }
            set { _status = value; }
        }

        public ConnectWarningData ConnectWarningStatus
        {
            get { return _connectWarningStatus ?? (_connectWarningStatus = new ConnectWarningData()); }
            set { _connectWarningStatus = value; }
        }

        /// <summary>最後に状態を取得した日時</summary>
        public DateTime LastUpdateDate { get; set; } = DateTime.MinValue;

        /// <summary>最後にリモートプレビュー画像を取得した日時</summary>
        public DateTime RemotePreviewLastUpdateDate { get; set; } = DateTime.MinValue;

        /// <summary>リモートプレビューの状態コード</summary>
        public int RemotePreviewStatus { get; set; }

        /// <summary>最大輝度（輝度センサーの基準値）</summary>
        public int? MaximumBrightness { get; set; }

        /// <summary>ランプの選択状態（文字列リソースのキー）</summary>
        public string LampMode { get; set; } = string.Empty;

        /// <summary>再生中のコンテンツ</summary>
        public string Contents { get; set; } = string.Empty;

        /// <summary>機器のエラー情報（エラー情報定義で読む文字列）</summary>
        public string ErrorInfo { get; set; } = string.Empty;

        public string UsbCondition { get; set; } = string.Empty;

        public long? UsbCapacity { get; set; }

        public long? UsbUsedArea { get; set; }

        public long? UsbVacantArea { get; set; }

        /// <summary>新形式のシステムログを読む機器か</summary>
        public bool IsNewSystemLog { get; set; }

        #endregion

        #region Run-time state (not kept)

        [XmlIgnore]
        public bool IsAbortedUpdate { get; set; }

        [XmlIgnore]
        public bool IsWaitingForUpdate { get; set; }

        /// <summary>接続が制限されているときの待ち時間</summary>
        [XmlIgnore]
        public string ConnectStatusWaitTime { get; set; } = string.Empty;

        /// <summary>最後に読み出したシステムログ</summary>
        [XmlIgnore]
        public SystemLogData SystemLog { get; set; }

        #endregion

        #region Status

        [XmlIgnore]
        public ProjectorConnectStatus ConnectStatus
        {
            get { return Status.ConnectStatus; }
            set { Status.ConnectStatus = value; }
        }

        [XmlIgnore]
        public ProjectorPowerStatus PowerStatus
        {
            get { return Status.PowerStatus; }
            set { Status.PowerStatus = value; }
        }

        [XmlIgnore]
        public ProjectorAvMuteStatus AvMuteStatus { get; set; } = ProjectorAvMuteStatus.NoInfo;

        public bool IsExistError
        {
            get { return Status.IsExistError; }
        }

        public bool IsExistWarning
        {
            get { return Status.IsExistWarning; }
        }

        public bool IsExistInformation
        {
            get { return Status.IsExistInformation; }
        }

        public bool IsExistAnyInformation
        {
            get { return IsExistError || IsExistWarning || IsExistInformation; }
        }

        public bool IsExistSosError
        {
            get { return Status.List.Exists(item => ErrorType.SOSError == (ErrorType.SOSError & item.Type)); }
        }

        /// <summary>Unknown without a model definition, Pjlink on the PJLink model, else Standard.</summary>
        public ModelDefinitionType ModelType
        {
            get
            {
                if (ModelInformation == null) { return ModelDefinitionType.Unknown; }
                return ModelInformation.IsPjLinkModel ? ModelDefinitionType.Pjlink : ModelDefinitionType.Standard;
            }
        }

        /// <summary>Values of the fan voltage warnings the device has now.</summary>
        [XmlIgnore]
        public List<ErrorStatusValue> VoltageWarningValueList
        {
            get
            {
                return Status.List.FindAll(item => item.Value != null && PartsType.VoltageWarning == (PartsType.VoltageWarning & item.Value.ErrorPartsType))
                                  .ConvertAll(item => item.Value);
            }
        }

        /// <summary>Recovers every error, raising ErrorRecovered for them.</summary>
        public void ClearErrorWithRecoverEvent()
        {
            Status.List = new List<ErrorStatus>();
        }

        /// <summary>Drops every error without raising an event.</summary>
        public void ClearErrorWithoutRecoverEvent()
        {
            Status.List.Clear();
        }

        #endregion

        #region Internal data

        public ProjectorInternalData GetData(InternalDataId id)
        {
            return InternalDataList.Find(item => item.Id == id);
        }

        public bool IsExistsData(InternalDataId id)
        {
            return InternalDataList.Exists(item => item.Id == id);
        }

        /// <summary>The data read together with id (see InternalDataDefinition.AssociatedDataList), in table order.</summary>
        public List<ProjectorInternalData> GetAssociatedData(InternalDataId id)
        {
            List<ProjectorInternalData> result = new List<ProjectorInternalData>();
            AssociatedDataList associated;
            if (InternalDataDefinition.AssociatedDataList.TryGetValue(id, out associated))
            {
                foreach (AssociatedData item in associated)
                {
                    ProjectorInternalData data = GetData(item.Id);
                    if (data != null) { result.Add(data); }
                }
            }
            return result;
        }

        /// <summary>The data of id followed by its associated data.</summary>
        public List<ProjectorInternalData> GetWithAssociatedData(InternalDataId id)
        {
            List<ProjectorInternalData> result = new List<ProjectorInternalData>();
            ProjectorInternalData data = GetData(id);
            if (data != null) { result.Add(data); }
            result.AddRange(GetAssociatedData(id));
            return result;
        }

        /// <summary>The parts data of id that the model defines, or null.</summary>
        public ProjectorInternalData GetDefinedPartsData(InternalDataId id)
        {
            return InternalDataList.Find(item => item.Id == id && item is UpperLimitPartsData);
        }

        /// <summary>The parts data of id when the user keeps the part in use, else null.</summary>
        public ProjectorInternalData GetAvailablePartsData(InternalDataId id)
        {
            UpperLimitPartsData data = GetDefinedPartsData(id) as UpperLimitPartsData;
            return (data != null && data.IsAvailableParts) ? data : null;
        }

        /// <summary>
        /// The code the model's response code table gives for the value read into id; empty when
        /// the value or the code is missing.
        /// </summary>
        public string GetResponseCode(InternalDataId id)
        {
            ProjectorInternalData data = GetData(id);
            if (data == null || ModelInformation?.ResponseCodeList == null) { return string.Empty; }

            return ModelInformation.ResponseCodeList.GetCode(ModelInformation.GetCommandId(id), data.ToValueString()) ?? string.Empty;
        }

        /// <summary>Copies the values of the given data into the data of the same id.</summary>
        public void CopyInternalData(List<ProjectorInternalData> source)
        {
            foreach (ProjectorInternalData item in source)
            {
                ProjectorInternalData data = GetData(item.Id);
                if (data == null || data == item) { continue; }

                data.Value = item.Value;
                data.Status = item.Status;
                data.IsValueValid = item.IsValueValid;
                data.LastUpdate = item.LastUpdate;
            }
        }

        /// <summary>True when at least one value was read.</summary>
        public bool IsValidUpdateInfo()
        {
            return InternalDataList.Exists(item => item.IsValueValid);
        }

        [XmlIgnore]
        public List<FanPartsData> FanPartsList
        {
            get { return InternalDataList.OfType<FanPartsData>().ToList(); }
        }

        /// <summary>Every fan part: voltage/duty (FanPartsData), simple and self-bit fans.</summary>
        public List<UpperLimitPartsData> GetFanPartsData()
        {
            return InternalDataList.OfType<UpperLimitPartsData>().Where(item => item is FanPartsData || item is SimpleFanPartsData || item is SelfBitFanPartsData).ToList();
        }

        [XmlIgnore]
        public List<TemperaturePartsData> TemperaturePartsList
        {
            get { return InternalDataList.OfType<TemperaturePartsData>().ToList(); }
        }

        [XmlIgnore]
        public List<PreWarningPartsData> ReplacePartsList
        {
            get { return getPartsList(PartsType.Replace); }
        }

        [XmlIgnore]
        public List<PreWarningPartsData> CleaningPartsList
        {
            get { return getPartsList(PartsType.Cleaning); }
        }

        [XmlIgnore]
        public List<PreWarningPartsData> OverhaulPartsList
        {
            get { return getPartsList(PartsType.Overhaul); }
        }

        private List<PreWarningPartsData> getPartsList(PartsType type)
        {
            return InternalDataList.OfType<PreWarningPartsData>().Where(item => type == (type & item.Type) && item.IsAvailableParts).ToList();
        }

        /// <summary>Applies the user's part settings to the parts data of the same part.</summary>
        public void SetMaintenanceSetting(MaintenanceSetting setting)
        {
            foreach (UpperLimitPartsData parts in InternalDataList.OfType<UpperLimitPartsData>())
            {
                PartsMaintenanceSetting partsSetting = setting?.PartsSettingList.Find(item => item.PartsDefId == parts.PartsDefId);
                parts.MaintenanceSetting = partsSetting;
                parts.ThresholdData = (partsSetting?.ThresholdDataId != null) ? GetData(partsSetting.ThresholdDataId.Value) : null;
            }
        }

        /// <summary>エアフィルター目詰り情報。null when the model reads no filter clog data.</summary>
        [XmlIgnore]
        public AirFilterClogging AirFilterCloggingData
        {
            get
            {
                FilterClogPartsData parts = InternalDataList.OfType<FilterClogPartsData>().FirstOrDefault();
                return (parts == null) ? null : new AirFilterClogging(parts);
            }
        }

        #endregion

        #region Values read from the internal data

        /// <summary>The value of id as text; empty when it is missing or not read.</summary>
        protected string GetValueString(InternalDataId id)
        {
            ProjectorInternalData data = GetData(id);
            return (data != null && data.IsValueValid) ? data.ToValueString() : string.Empty;
        }

        /// <summary>
        /// The data that the model reads with the first of the commands it defines, or null.
        /// </summary>
        protected ProjectorInternalData GetDataByCommand(params CommandId[] commands)
        {
            InternalDataDefinition definition = ModelInformation?.InternalDataList?.List.Find(item => Array.IndexOf(commands, item.CommandId) >= 0);
            return (definition == null) ? null : GetData(definition.InternalDataId);
        }

        /// <summary>The value read with one of the commands as text; empty when it is missing or not read.</summary>
        protected string GetValueString(params CommandId[] commands)
        {
            ProjectorInternalData data = GetDataByCommand(commands);
            return (data != null && data.IsValueValid) ? data.ToValueString() : string.Empty;
        }

        protected double? GetValueDouble(InternalDataId id)
        {
            ProjectorInternalData data = GetData(id);
            return (data != null && data.IsValueValid) ? data.ToDoubleValue() : null;
        }

        public string MainMiconVersion
        {
            get { return GetValueString(CommandId.P_PJMainVersion, CommandId.NM_PJMainVersion, CommandId.P_FPMainVersion, CommandId.NM_FPMainVersion); }
        }

        public string SubMiconVersion
        {
            get { return GetValueString(CommandId.B_SubVersion1, CommandId.NB_PJSubVersion1, CommandId.NM_FPSubVersion); }
        }

        public string NetworkMiconVersion
        {
            get { return GetValueString(CommandId.P_PJNetworkVersion, CommandId.NM_PJNetworkVersion, CommandId.P_FPNetworkVersion); }
        }

        public string Manufacturer
        {
            get { return GetValueString(CommandId.GetManufacturer); }
        }

        public string MainMiconVersionString
        {
            get { return MainMiconVersion; }
        }

        public string SubMiconVersionString
        {
            get { return SubMiconVersion; }
        }

        public string NetworkMiconVersionString
        {
            get { return NetworkMiconVersion; }
        }

        public string SerialNumberString
        {
            get { return SerialNumber; }
        }

        public string InputChannel
        {
            get { return GetValueString(CommandId.B_InputChannel, CommandId.NB_InputChannel, CommandId.NB_InputChannel2, CommandId.P_PJInputSelect); }
        }

        public string RegisterSignalName
        {
            get { return GetValueString(CommandId.B_RegisterSignalName, CommandId.NB_RegisterSignalName, CommandId.NB_RegisterSignalName2); }
        }

        public string HorizontalClockNumber
        {
            get { return GetValueString(CommandId.B_HorizontalClockNumber, CommandId.NB_HorizontalClockNumber, CommandId.NB_HorizontalClockNumber2); }
        }

        public string VerticalClockNumber
        {
            get { return GetValueString(CommandId.B_VerticalClockNumber, CommandId.NB_VerticalClockNumber, CommandId.NB_VerticalClockNumber2); }
        }

        [XmlIgnore]
        public ProjectorInternalData SelfDiagData
        {
            get { return GetData(InternalDataId.SelfDiag); }
        }

        public string SelfDiagDataString
        {
            get { return SelfDiagData?.ToValueString() ?? string.Empty; }
        }

        /// <summary>The run-time counter (the "__SETRUNTIME__" part), or null.</summary>
        [XmlIgnore]
        public PreWarningPartsData SetRunTimeData
        {
            get { return InternalDataList.OfType<PreWarningPartsData>().FirstOrDefault(item => "__SETRUNTIME__" == item.PartsId); }
        }

        public string SetRunTimeString
        {
            get { return (SetRunTimeData != null && SetRunTimeData.IsValueValid) ? SetRunTimeData.ToIntValue().ToString() : string.Empty; }
        }

        public string PowerOnCountString
        {
            get { return GetValueString(CommandId.B_PowerOnCount, CommandId.NB_PowerOnCount, CommandId.NB_PowerOnCount2); }
        }

        /// <summary>Average run time per day of the run-time counter, when it can be worked out.</summary>
        public double AverageRuntimePerDay
        {
            get { return IsAverageRuntimeAvailable ? SetRunTimeData.AverageHourPerDate : 0; }
        }

        public bool IsAverageRuntimeAvailable
        {
            get { return SetRunTimeData != null && SetRunTimeData.IsAverageAvailable; }
        }

        public string AverageRuntimePerDayString
        {
            get { return IsAverageRuntimeAvailable ? AverageRuntimePerDay.ToString() : string.Empty; }
        }

        private static readonly CommandId[] ACF_WIND_COUNT = { CommandId.M_AcfWindCount, CommandId.NM_PJAcfWindCount };
        private static readonly CommandId[] ACF_REMAIN_TIME = { CommandId.M_AcfRemainTime, CommandId.NM_PJAcfRemainTime };

        /// <summary>Whether the model has an auto cleaning filter (reads its remaining time).</summary>
        public bool IsExistFilter
        {
            get { return GetDataByCommand(ACF_REMAIN_TIME) != null; }
        }

        public bool IsExistAcfWindCount
        {
            get { return GetDataByCommand(ACF_WIND_COUNT) != null; }
        }

        /// <summary>ACF 巻き取り回数</summary>
        public double AcfWindCount
        {
            get { return GetDataByCommand(ACF_WIND_COUNT)?.ToDoubleValue() ?? 0; }
        }

        /// <summary>ACF 残り時間</summary>
        public double AcfRemainTime
        {
            get { return GetDataByCommand(ACF_REMAIN_TIME)?.ToDoubleValue() ?? 0; }
        }

        #endregion

        #region Lamps

        private PreWarningPartsData getLampUsedTime(InternalDataId id)
        {
            return InternalDataList.OfType<PreWarningPartsData>().FirstOrDefault(item => item.Id == id);
        }

        public PreWarningPartsData Lamp1UsedTime { get { return getLampUsedTime(InternalDataId.Lamp1UsedTime); } }
        public PreWarningPartsData Lamp2UsedTime { get { return getLampUsedTime(InternalDataId.Lamp2UsedTime); } }
        public PreWarningPartsData Lamp3UsedTime { get { return getLampUsedTime(InternalDataId.Lamp3UsedTime); } }
        public PreWarningPartsData Lamp4UsedTime { get { return getLampUsedTime(InternalDataId.Lamp4UsedTime); } }

        public bool IsExistLamp1 { get { return Lamp1UsedTime != null; } }
        public bool IsExistLamp2 { get { return Lamp2UsedTime != null; } }
        public bool IsExistLamp3 { get { return Lamp3UsedTime != null; } }
        public bool IsExistLamp4 { get { return Lamp4UsedTime != null; } }

        private bool isLampOn(InternalDataId id)
        {
            ProjectorInternalData data = GetData(id);
            return data != null && data.IsValueValid && data.ToIntValue() != 0;
        }

        public bool IsLamp1On { get { return isLampOn(InternalDataId.LAMP1STATUS); } }
        public bool IsLamp2On { get { return isLampOn(InternalDataId.LAMP2STATUS); } }
        public bool IsLamp3On { get { return isLampOn(InternalDataId.LAMP3STATUS); } }
        public bool IsLamp4On { get { return isLampOn(InternalDataId.LAMP4STATUS); } }

        public double? Lamp1WarnTime { get { return GetValueDouble(InternalDataId.Lamp1WarnTime); } }
        public double? Lamp2WarnTime { get { return GetValueDouble(InternalDataId.Lamp2WarnTime); } }
        public double? Lamp3WarnTime { get { return GetValueDouble(InternalDataId.Lamp3WarnTime); } }
        public double? Lamp4WarnTime { get { return GetValueDouble(InternalDataId.Lamp4WarnTime); } }

        /// <summary>Shut-down time of a lamp: the upper threshold of its used time.</summary>
        private static double? shutTime(PreWarningPartsData lamp)
        {
            return (lamp == null) ? null : lamp.Threshold;
        }

        public double? Lamp1ShutTime { get { return shutTime(Lamp1UsedTime); } }
        public double? Lamp2ShutTime { get { return shutTime(Lamp2UsedTime); } }
        public double? Lamp3ShutTime { get { return shutTime(Lamp3UsedTime); } }
        public double? Lamp4ShutTime { get { return shutTime(Lamp4UsedTime); } }

        private static string usedTimeString(PreWarningPartsData lamp)
        {
            return (lamp != null && lamp.IsValueValid) ? lamp.ToIntValue().ToString() : string.Empty;
        }

        private static string remainTimeString(PreWarningPartsData lamp)
        {
            return (lamp != null && lamp.IsRemainAvailable) ? ((int)lamp.RemainingHour).ToString() : string.Empty;
        }

        public string Lamp1UsedTimeString { get { return usedTimeString(Lamp1UsedTime); } }
        public string Lamp2UsedTimeString { get { return usedTimeString(Lamp2UsedTime); } }
        public string Lamp3UsedTimeString { get { return usedTimeString(Lamp3UsedTime); } }
        public string Lamp4UsedTimeString { get { return usedTimeString(Lamp4UsedTime); } }

        public string Lamp1RemainTimeString { get { return remainTimeString(Lamp1UsedTime); } }
        public string Lamp2RemainTimeString { get { return remainTimeString(Lamp2UsedTime); } }
        public string Lamp3RemainTimeString { get { return remainTimeString(Lamp3UsedTime); } }
        public string Lamp4RemainTimeString { get { return remainTimeString(Lamp4UsedTime); } }

        #endregion

        #region Tree node

        [XmlIgnore]
        public override bool IsGroup
        {
            get { return false; }
        }

        /// <summary>A device has no child nodes.</summary>
        public override void Add(TreeNodeBase node)
        {
            throw new InvalidOperationException("A device has no child nodes.");
        }

        public override bool Remove(TreeNodeBase node)
        {
            return false;
        }

        public override TreeNodeBase Find(Guid id)
        {
            return (id == Id) ? this : null;
        }

        /// <summary>Takes the settings the user can change: name, memos, connection and client.</summary>
        public override void ChangeInfo(TreeNodeBase newInfo)
        {
            base.ChangeInfo(newInfo);
            DeviceInfoBase device = newInfo as DeviceInfoBase;
            if (device == null) { return; }

            Memo2 = device.Memo2;
            IpAddress = device.IpAddress;
            UserName = device.UserName;
            Password = device.Password;
            PJLinkPassword = device.PJLinkPassword;
            ClientType = device.ClientType;
            Setting = device.Setting;
        }

        /// <summary>0 when both devices are of the same model.</summary>
        public int EqualsModel(DeviceInfoBase device)
        {
            return string.CompareOrdinal(ModelName ?? string.Empty, device?.ModelName ?? string.Empty);
        }

        /// <summary>
        /// Takes what a poll read into the given copy of this device: model, values, status and
        /// the device's own data. The node, its settings and the status object stay, so the
        /// status events fire for the errors that changed.
        /// </summary>
        public virtual void UpdateInfo(DeviceInfoBase updated)
        {
            if (updated == null || updated == this) { return; }

            if (_modelInformation != updated.ModelInformation)
            {
                ModelInformation = updated.ModelInformation;
            }
            InternalDataList = updated.InternalDataList;
            ModelName = updated.ModelName;
            SerialNumber = updated.SerialNumber;
            Contents = updated.Contents;
            ErrorInfo = updated.ErrorInfo;
            LampMode = updated.LampMode;
            UsbCondition = updated.UsbCondition;
            UsbCapacity = updated.UsbCapacity;
            UsbUsedArea = updated.UsbUsedArea;
            UsbVacantArea = updated.UsbVacantArea;
            IsNewSystemLog = updated.IsNewSystemLog;
            AvMuteStatus = updated.AvMuteStatus;
            SystemLog = updated.SystemLog ?? SystemLog;
            LastUpdateDate = updated.LastUpdateDate;
            ConnectStatusWaitTime = updated.ConnectStatusWaitTime;

            Status.PowerStatus = updated.Status.PowerStatus;
            Status.ConnectStatus = updated.Status.ConnectStatus;
            Status.AccessWaitTime = updated.Status.AccessWaitTime;
            Status.SosErrorDate = updated.Status.SosErrorDate;
            Status.List = new List<ErrorStatus>(updated.Status.List);
        }

        /// <summary>Marks the values just read as the state of the device now.</summary>
        public void UpdateProperty()
        {
            LastUpdateDate = DateTime.Now;
            ProjectorInternalData power = GetData(InternalDataId.PowerStatus) ?? GetData(InternalDataId.Power);
            if (power != null && power.IsValueValid && power.Value is ProjectorPowerStatus)
            {
                Status.PowerStatus = (ProjectorPowerStatus)power.Value;
            }
            ProjectorInternalData avMute = GetData(InternalDataId.AV_MUTE_STATE);
            if (avMute != null && avMute.IsValueValid && avMute.Value is ProjectorAvMuteStatus)
            {
                AvMuteStatus = (ProjectorAvMuteStatus)avMute.Value;
            }
        }

        /// <summary>Resets what was read from the device, as for a device just registered.</summary>
        public void Initialize()
        {
            InternalDataList.ForEach(item => item.Clear());
            Status.List.Clear();
            Status.ConnectStatus = ProjectorConnectStatus.Disconnected;
            Status.PowerStatus = ProjectorPowerStatus.NoInfo;
            AvMuteStatus = ProjectorAvMuteStatus.NoInfo;
            ConnectWarningStatus.Reset();
            IsAbortedUpdate = false;
            IsWaitingForUpdate = false;
            LastUpdateDate = DateTime.MinValue;
        }

        public void ClearAroundDeviceInfoList()
        {
            AroundDeviceInfos.Clear();
        }

        #endregion
    }
}
