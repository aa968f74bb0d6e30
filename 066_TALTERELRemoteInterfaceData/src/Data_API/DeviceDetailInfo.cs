/*
 * Builds a serializable status snapshot of one device for the remote interface. It copies fields
 * from a DeviceInfoBase and puts "---" or empty text where the source has no value. The converting
 * constructor first takes Name and ModelName through GetDeviceTreeNode, then createInstance
 * supplies fresh nested objects before any of them is written. Signal text and signal status come
 * from two private helpers that read the same device. Clear returns the readings to placeholders
 * but keeps the name, address, group and connection fields.
 */
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data.Data_API
{
    [DataContract]
    public class DeviceDetailInfo : DeviceIdInfo
    {
		public enum DeviceType
        {
            /// <summary>
            /// LCDプロジェクタ
            /// </summary>
            Projector,
            /// <summary>
            /// フラットパネル
            /// </summary>
            FlatPanel
        }

        public const int _MAX_DAY_USE_TIME = 30;

        public const double _DEFAULT_TEMPERATURE_THRESHOLD = 100.0;

        /// <summary>
        /// Exposes _MAX_DAY_USE_TIME on instances; it has no DataMember attribute, so it is not
        /// part of the serialized contract.
        /// </summary>
        public int MAX_DAY_USE_TIME => _MAX_DAY_USE_TIME;

        [DataMember]
		public string ModelName { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string IPAddress { get; set; }
        [DataMember]
        public string ParentGroupName { get; set; }
        [DataMember]
        public Guid ParentGroupId { get; set; }
        [DataMember]
        public ProjectorAvMuteStatus AvMuteStatus { get; set; }
        [DataMember]
        public ProjectorConnectStatus ConnectStatus { get; set; }
        [DataMember]
        public string ErrorInfo { get; set; }
        [DataMember]
        public List<DeviceFanParts> FanParts { get; set; }
        [DataMember]
        public DeviceMaintenanceInfo Filter { get; set; }
        [DataMember]
        public string InputSelect { get; set; }
        [DataMember]
        public string InputSignal { get; set; }
        [DataMember]
        public DeviceSignalFreqParts SignalFreq { get; set; }
        [DataMember]
        public DeviceLampStatus Lamp1 { get; set; }
        [DataMember]
        public DeviceLampStatus Lamp2 { get; set; }
        [DataMember]
        public DeviceLampStatus Lamp3 { get; set; }
        [DataMember]
        public DeviceLampStatus Lamp4 { get; set; }
        [DataMember]
        public string LightDevice1Runtime { get; set; }
        [DataMember]
        public string LightDevice2Runtime { get; set; }
        [DataMember]
        public string MainVersion { get; set; }
        [DataMember]
        public ProjectorPowerStatus PowerStatus { get; set; }
        [DataMember]
        public string SerialNumber { get; set; }
        [DataMember]
		public List<DeviceTemperatureParts> Temperature { get; set; }
        [DataMember]
        public string TotalUsedTime { get; set; }
		[DataMember]
		public List<DeviceErrorDetailInfo> Error { get; set; }

		/// <summary>
		/// Leaves every reference member null, unlike the converting constructor and Clear, which
		/// both fill the nested objects.
		/// </summary>
		public DeviceDetailInfo()
        {
        }

        /// <summary>
        /// Copies state from device; deviceId is passed separately and stored in the inherited
        /// DeviceId.
        /// </summary>
        public DeviceDetailInfo(DeviceInfoBase device, Guid deviceId)
        {
            GetDeviceTreeNode(device);
            DeviceId = deviceId;
            ProjectorInfo projectorInfo = device as ProjectorInfo;
            // Must run before the SignalFreq assignments below, because SignalFreq is null until
            // this creates it; the lamps, filter, temperature and fan members keep the empty
            // defaults it creates.
            createInstance();
            SerialNumber = !string.IsNullOrEmpty(device.SerialNumber) ? device.SerialNumber : "---";
            PowerStatus = device.PowerStatus;
            IPAddress = device.IpAddress;
            ParentGroupName = device.ParentName;
            ParentGroupId = device.ParentId;
            ConnectStatus = device.ConnectStatus;
            AvMuteStatus = device.AvMuteStatus;
            InputSelect = ((device.InputChannel != "") ? device.InputChannel : "---");
            InputSignal = ((device.RegisterSignalName != "") ? device.RegisterSignalName : "---");
            // getSignalFreq joins the two clock values into one text, while the next two lines
            // keep each value on its own.
            SignalFreq.SignalFreq = getSignalFreq(device);
            SignalFreq.HorizontalClockNumber = !string.IsNullOrEmpty(device.HorizontalClockNumber) ? device.HorizontalClockNumber : "---";
            SignalFreq.VerticalClockNumber = !string.IsNullOrEmpty(device.VerticalClockNumber) ? device.VerticalClockNumber : "---";
            SignalFreq.Status = getSignalFreqStatus(device);
            MainVersion = !string.IsNullOrEmpty(device.MainMiconVersion) ? (device.MainMiconVersion) : "---";
            // Shows "---" when there is no runtime data, or when the total is zero and flagged
            // invalid; a zero flagged valid is shown as "0".
            if (null == device.SetRunTimeData || (0.0 == device.SetRunTimeData.TotalUseHour && !device.SetRunTimeData.IsValueValid))
            {
                TotalUsedTime = "---";
            }
            else
            {
                // The "0" format rounds to a whole number, so 12.6 hours becomes "13".
                TotalUsedTime = device.SetRunTimeData.TotalUseHour.ToString("0");
            }
            ErrorInfo = (!string.IsNullOrEmpty(device.ErrorInfo) ? device.ErrorInfo : string.Empty);
            // Light-device runtimes exist only on ProjectorInfo; other device types, or a
            // projector with no value, give an empty string rather than "---".
            LightDevice1Runtime = ((projectorInfo != null && projectorInfo.LD1OpeTime.HasValue) ? projectorInfo.LD1OpeTime.Value.ToString() : string.Empty);
            LightDevice2Runtime = ((projectorInfo != null && projectorInfo.LD2OpeTime.HasValue) ? projectorInfo.LD2OpeTime.Value.ToString() : string.Empty);
        }

        /// <summary>
        /// Name, ModelName, IPAddress, the group fields, ConnectStatus and DeviceId keep their
        /// values; InputSelect, InputSignal and MainVersion become null rather than the "---" the
        /// constructor writes.
        /// </summary>
        public void Clear()
        {
            createInstance();
            SerialNumber = "---";
            PowerStatus = ProjectorPowerStatus.Unknown;
            AvMuteStatus = ProjectorAvMuteStatus.Unknown;
            InputSelect = null;
            InputSignal = null;
            MainVersion = null;
            TotalUsedTime = "---";
            ErrorInfo = string.Empty;
            LightDevice1Runtime = string.Empty;
            LightDevice2Runtime = string.Empty;
        }

        /// <summary>
        /// Replaces each nested object and list with a new empty instance, so earlier contents are
        /// dropped rather than cleared in place.
        /// </summary>
        private void createInstance()
        {
            SignalFreq = new DeviceSignalFreqParts();
            Lamp1 = new DeviceLampStatus();
            Lamp2 = new DeviceLampStatus();
            Lamp3 = new DeviceLampStatus();
            Lamp4 = new DeviceLampStatus();
            Filter = new DeviceMaintenanceInfo();
            Temperature = new List<DeviceTemperatureParts>();
            FanParts = new List<DeviceFanParts>();
        }
        private string getSignalFreq(DeviceInfoBase pj)
        {
            // Either clock being an empty string makes the whole value "---"; otherwise "31.5" and
            // "60" give "31.5/60".
            if ("" == pj.HorizontalClockNumber || "" == pj.VerticalClockNumber)
            {
                return "---";
            }

            return pj.HorizontalClockNumber + "/" + pj.VerticalClockNumber;
        }

        private DeviceSignalFreqParts.SignalFreqStatus getSignalFreqStatus(DeviceInfoBase pj) 
        {
            // Reads the horizontal and vertical sync error entries from the device's internal
            // data.
            ProjectorInternalData horSyncData = pj.GetData(InternalDataId.SignalErrHorSync);
            ProjectorInternalData verSyncData = pj.GetData(InternalDataId.SignalErrVerSync);

            // A missing entry counts as Normal, so a device without this data is never reported
            // Abnormal.
            if (horSyncData == null || verSyncData == null)
            {
                return DeviceSignalFreqParts.SignalFreqStatus.Normal;
            }

            if (horSyncData.Status == ProjectorInternalData.ErrorStatus.OK && verSyncData.Status == ProjectorInternalData.ErrorStatus.OK)
            {
                return DeviceSignalFreqParts.SignalFreqStatus.Normal;
            }

            // Reached only when both entries exist and at least one status is other than OK.
            return DeviceSignalFreqParts.SignalFreqStatus.Abnormal;
        }

        /// <summary>
        /// Accepts any tree node: a non-device node gets an empty ModelName, while a device with no
        /// model name gets "---".
        /// </summary>
        public void GetDeviceTreeNode(TreeNodeBase node)
        {
            Name = node.Name;
            if (node is DeviceInfoBase)
            {
                var projector = node as DeviceInfoBase;
                ModelName = (!string.IsNullOrEmpty(projector.ModelName) ? projector.ModelName : "---");
            }
            else
            {
                ModelName = "";
            }
        }
    }
}
