using System;
using System.Linq;
using System.Xml.Serialization;
using TALTEREL.ModelInformation;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// プロジェクタの機器情報。
    /// </summary>
    [Serializable]
    public class ProjectorInfo : DeviceInfoBase
    {
        /// <summary>The client bits a device can carry (see DeviceInfoBase.ClientType).</summary>
        public static class ClientTypeFlags
        {
            public const ClientSoftwareType Ews = ClientSoftwareType.Ews;
            public const ClientSoftwareType Ixritec = ClientSoftwareType.Ixritec;
        }

        private static readonly CommandId[] LAMP_POWER = { CommandId.M_LampPower, CommandId.NM_PJLampPower };

        protected ProjectorInfo() { }

        public ProjectorInfo(string ipAddress, string userName, string password, string pjlinkPassword)
            : base(ipAddress, userName, password, pjlinkPassword)
        {
        }

        /// <summary>輝度劣化ログ</summary>
        [XmlIgnore]
        public BrightDeteriorationLogData BrightDeteriorationLog
        {
            get { return InternalDataList.OfType<BrightDeteriorationLogData>().FirstOrDefault(); }
        }

        public string BrightnessControl { get { return GetValueString(InternalDataId.BrightnessControl); } }
        public string DynamicContrast { get { return GetValueString(InternalDataId.DynamicContrast); } }
        public string LightOutput { get { return GetValueString(InternalDataId.LightOutput); } }
        public string MaxLightOutput { get { return GetValueString(InternalDataId.MaxLightOutput); } }
        public string LightDevice1MRuntime { get { return GetValueString(InternalDataId.LightDevice1MRuntime); } }
        public string LightDevice2MRuntime { get { return GetValueString(InternalDataId.LightDevice2MRuntime); } }
        public string PictureMode { get { return GetValueString(InternalDataId.PictureMode); } }
        public string Ch1InputSignal { get { return GetValueString(InternalDataId.Ch1InputSignal); } }
        public string InputVoltageString { get { return GetValueString(InternalDataId.InputVoltage); } }

        public string ClosedCaption { get { return GetValueString(CommandId.M_PJClosedCaption, CommandId.NM_PJClosedCaption); } }
        public string OsdMenuSetting { get { return GetValueString(CommandId.M_PJOsdMenuSetting, CommandId.NM_PJOsdMenuSetting); } }
        public string WirelessSetting { get { return GetValueString(CommandId.M_PJWirelessSetting, CommandId.NM_PJWirelessSetting); } }

        /// <summary>ランプ(光源)の出力設定</summary>
        public string LampPower { get { return GetValueString(LAMP_POWER); } }

        public string OperatingMode { get { return LampPower; } }

        public bool IsExistOperatingMode { get { return GetDataByCommand(LAMP_POWER) != null; } }

        /// <summary>光源の出力設定の段階</summary>
        public int? EcoSettingLevel
        {
            get
            {
                double? value = GetValueDouble(InternalDataId.ProjectorOperationLightOutputSetting);
                return value.HasValue ? (int)value.Value : null;
            }
        }

        /// <summary>光源1の運転時間</summary>
        public double? LD1OpeTime
        {
            get { return GetDataByCommand(CommandId.B_LD1OpeTime, CommandId.NB_LD1OpeTime, CommandId.NB_LD1OpeTime2)?.ToDoubleValue(); }
        }

        /// <summary>光源2の運転時間</summary>
        public double? LD2OpeTime
        {
            get { return GetDataByCommand(CommandId.B_LD2OpeTime, CommandId.NB_LD2OpeTime, CommandId.NB_LD2OpeTime2)?.ToDoubleValue(); }
        }
    }
}
