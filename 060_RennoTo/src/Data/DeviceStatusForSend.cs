/*
 * Builds a send-ready snapshot of one projector's status, either from a device list entry or from
 * a status update notice. IDs, dates and enum values become strings and ints, and lamps and daily
 * usage are wrapped in their own send types. EqualsCore compares two snapshots on every field
 * except LastUpdateDate. GetDiffData uses that comparison to pick the devices in the current list
 * that are new or changed against the previous one. For a changed device it sends a DeepCopy from
 * which lamp and day entries already present last time are removed, so only their changes are
 * sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using TALTEREL.RemoteInterface.Data;
using PJAWDataList;
using RennoTo.Helper;

namespace RennoTo.Data
{
    [Serializable]
    public sealed class DeviceStatusForSend : DataForSendBase<DeviceStatusForSend>
    {
        /// <summary>
        /// リモート機器一覧取得から生成
        /// </summary>
        /// <param name="projectorInfo">リモート機器情報</param>
        public DeviceStatusForSend(RemoteProjectorInfo projectorInfo)
        {
            // ID and date go through the same helpers in both public constructors, so a DeviceId
            // string from either source can be paired by GetDiffData.
            DeviceId = GuidHelper.ToForSendValue(projectorInfo.Id);
            LastUpdateDate = DateTimeHelper.ToForSendValue(projectorInfo.LastUpdateDate);
            // Enum states are stored as their integer values; ErrorForSend.GetDiffData compares
            // PowerStatus with the integer value of ProjectorPowerStatus.Error.
            PowerStatus = Convert.ToInt32(projectorInfo.PowerStatus);
            // Goes through the substitution helper at the end of the class; the notice constructor
            // takes its status string as it is.
            PowerStatusString = ReplaceNoInfoPowerStatusString(projectorInfo);
            ConnectStatus = Convert.ToInt32(projectorInfo.ConnectStatus);
            PowerOnCount = projectorInfo.PowerOnCount;
            LampSelect = projectorInfo.LampSelect;
            LampPower = projectorInfo.LampPower;
            OperatingMode = projectorInfo.OperatingMode;
            PowerReductionSetting = projectorInfo.PowerReductionSetting;
            LongLifeSetting = projectorInfo.LongLifeSetting;
            AvMuteStatus = Convert.ToInt32(projectorInfo.AvMuteStatus);
            // This source always yields exactly four entries, named Lamp1 to Lamp4, and the
            // assignment replaces the empty list from the property initializer.
            LampStatus = new List<LampStatusForSend>()
            {
                new LampStatusForSend("Lamp1", projectorInfo.Lamp1),
                new LampStatusForSend("Lamp2", projectorInfo.Lamp2),
                new LampStatusForSend("Lamp3", projectorInfo.Lamp3),
                new LampStatusForSend("Lamp4", projectorInfo.Lamp4),
            };

            TotalUsedTime = projectorInfo.TotalUsedTime;
            // Each day's Day is reformatted in place on the caller's DayUsedTime object before it
            // is copied, so the projector info's list holds the send form afterwards.
            projectorInfo.DayUsed.ForEach(d =>
            {
                d.Day = DateTimeHelper.ToForSendValueDay(d.Day);
                DayUsedForSend.Add(new DayUsedTimeForSend(d));
            });
            SelfDiag = projectorInfo.SelfDiag;
            ErrorInfo = projectorInfo.ErrorInfo;
            WirelessSetting = projectorInfo.WirelessSetting;
            OsdMenuSetting = projectorInfo.OsdMenuSetting;
            ClosedCaption = projectorInfo.ClosedCaption;
            // The value is turned into its ToString() text here, while the notice constructor
            // assigns info.EcoSettingLevel directly.
            EcoSettingLevel = projectorInfo.EcoSettingLevel.ToString();
            LightDevice1Runtime = projectorInfo.LightDevice1Runtime;
            LightDevice2Runtime = projectorInfo.LightDevice2Runtime;
            Contents = projectorInfo.Contents;
            UsbCapacity = projectorInfo.UsbCapacity;
            UsbUsedArea = projectorInfo.UsbUsedArea;
            UsbVacantArea = projectorInfo.UsbVacantArea;
            UsbCondition = projectorInfo.UsbCondition;
        }

        /// <summary>
        /// 機器情報更新通知から生成
        /// </summary>
        /// <param name="id">機器ID</param>
        /// <param name="info">更新通知情報</param>
        public DeviceStatusForSend(Guid id, DeviceStatus info)
        {
            DeviceId = GuidHelper.ToForSendValue(id);
            LastUpdateDate = DateTimeHelper.ToForSendValue(info.LastUpdateDate);
            PowerStatus = Convert.ToInt32(info.PowerStatus);
            PowerStatusString = info.PowerStatusString;
            ConnectStatus = Convert.ToInt32(info.ConnectStatus);
            PowerOnCount = info.PowerOnCount;
            LampSelect = info.LampSelect;
            LampPower = info.LampPower;
            // A "---" operating mode is replaced with the LampPower value, and any other value is
            // kept. Example: OperatingMode "---" with LampPower "Normal" gives "Normal".
            OperatingMode = (info.OperatingMode != "---") ? info.OperatingMode : info.LampPower;
            // The notice field PowerSaveMode fills PowerReductionSetting, so both sources send it
            // under the same JSON name.
            PowerReductionSetting = info.PowerSaveMode;
            LongLifeSetting = info.LongLifeSetting;
            AvMuteStatus = Convert.ToInt32(info.AvMuteStatus);
            // Lamp entries follow the notice: one per LampStatusInfo, in its order and with its
            // own name. The count can therefore differ from the fixed four of the other
            // constructor.
            foreach (LampStatusInfo lampInfo in info.LampStatus)
            {
                LampStatus lampStatus = new LampStatus();
                lampStatus.IsOn = lampInfo.IsOn;
                lampStatus.IsExist = lampInfo.IsExist;
                lampStatus.Time = lampInfo.Time;
                // Thresholds are kept only when both are present. If either is missing, Threshold
                // is set to null, and LampStatusForSend then sends both thresholds as null.
                if (lampInfo.WarningThreshold != null && lampInfo.ErrorThreshold != null)
                {
                    lampStatus.Threshold.Warning = lampInfo.WarningThreshold.Value;
                    lampStatus.Threshold.Error = lampInfo.ErrorThreshold.Value;
                }
                else
                {
                    lampStatus.Threshold = null;
                }
                LampStatus.Add(new LampStatusForSend(lampInfo.Name, lampStatus));
            }
            TotalUsedTime = info.TotalUsedTime;
            // Days are copied into new DayUsedTime objects, so the notice's objects are not
            // changed, and Day is taken without the reformatting the other constructor applies.
            foreach (DayUsed du in info.DayUsed)
            {
                DayUsedTime dut = new DayUsedTime();
                dut.Day = du.Day;
                dut.UsedTime = du.UsedTime;
                DayUsedForSend.Add(new DayUsedTimeForSend(dut));
            }
            SelfDiag = info.SelfDiag;
            ErrorInfo = info.ErrorInfo;
            WirelessSetting = info.WirelessSetting;
            OsdMenuSetting = info.OsdMenuSetting;
            ClosedCaption = info.ClosedCaption;
            EcoSettingLevel = info.EcoSettingLevel;
            LightDevice1Runtime = info.LightDevice1Runtime;
            LightDevice2Runtime = info.LightDevice2Runtime;
            Contents = info.Contents;
            UsbCapacity = info.UsbCapacity;
            UsbUsedArea = info.UsbUsedArea;
            UsbVacantArea = info.UsbVacantArea;
            UsbCondition = info.UsbCondition;
        }

        /// <summary>
        /// 複製元から生成
        /// </summary>
        /// <param name="source">複製元</param>
        private DeviceStatusForSend(DeviceStatusForSend source)
        {
            DeviceId = source.DeviceId;
            LastUpdateDate = source.LastUpdateDate;
            PowerStatus = source.PowerStatus;
            PowerStatusString = source.PowerStatusString;
            ConnectStatus = source.ConnectStatus;
            PowerOnCount = source.PowerOnCount;
            LampSelect = source.LampSelect;
            LampPower = source.LampPower;
            OperatingMode = source.OperatingMode;
            PowerReductionSetting = source.PowerReductionSetting;
            LongLifeSetting = source.LongLifeSetting;
            AvMuteStatus = source.AvMuteStatus;
            // New list instances let GetDiffData call RemoveAll on the copy without touching the
            // source lists. The entries themselves are shared, but LampStatusForSend and
            // DayUsedTimeForSend expose only getters, so they cannot be changed through either
            // list.
            LampStatus = new List<LampStatusForSend>(source.LampStatus);
            TotalUsedTime = source.TotalUsedTime;
            DayUsedForSend = new List<DayUsedTimeForSend>(source.DayUsedForSend);
            SelfDiag = source.SelfDiag;
            ErrorInfo = source.ErrorInfo;
            WirelessSetting = source.WirelessSetting;
            OsdMenuSetting = source.OsdMenuSetting;
            ClosedCaption = source.ClosedCaption;
            EcoSettingLevel = source.EcoSettingLevel;
            LightDevice1Runtime = source.LightDevice1Runtime;
            LightDevice2Runtime = source.LightDevice2Runtime;
            Contents = source.Contents;
            UsbCapacity = source.UsbCapacity;
            UsbUsedArea = source.UsbUsedArea;
            UsbVacantArea = source.UsbVacantArea;
            UsbCondition = source.UsbCondition;
        }

        [JsonPropertyName("DeviceId")]
        public string DeviceId { get; }

        /// <summary>
        /// This date is sent but left out of EqualsCore, so a snapshot that differs only in this
        /// date counts as unchanged.
        /// </summary>
        [JsonPropertyName("LastUpdateDate")]
        public string LastUpdateDate { get; }

        [JsonPropertyName("PowerStatus")]
        public int PowerStatus { get; }

        [JsonPropertyName("PowerStatusString")]
        public string PowerStatusString { get; }

        [JsonPropertyName("ConnectStatus")]
        public int ConnectStatus { get; }

        [JsonPropertyName("PowerOnCount")]
        public string PowerOnCount { get; }

        [JsonPropertyName("LampSelect")]
        public string LampSelect { get; }

        [JsonPropertyName("LampPower")]
        public string LampPower { get; }

        [JsonPropertyName("OperatingMode")]
        public string OperatingMode { get; }

        [JsonPropertyName("PowerReductionSetting")]
        public string PowerReductionSetting { get; }

        [JsonPropertyName("LongLifeSetting")]
        public string LongLifeSetting { get; }

        [JsonPropertyName("AvMuteStatus")]
        public int AvMuteStatus { get; }

        /// <summary>
        /// Starts empty; the device-list constructor replaces the list and the notice constructor
        /// appends to it.
        /// </summary>
        [JsonPropertyName("LampStatus")]
        public List<LampStatusForSend> LampStatus { get; } = new List<LampStatusForSend>();

        [JsonPropertyName("TotalUsedTime")]
        public string TotalUsedTime { get; }

        /// <summary>
        /// Sent under the JSON name "DayUsed". Both public constructors fill it by appending, and
        /// GetDiffData may trim it on a copy.
        /// </summary>
        [JsonPropertyName("DayUsed")]
        public List<DayUsedTimeForSend> DayUsedForSend { get; } = new List<DayUsedTimeForSend>();

        [JsonPropertyName("SelfDiag")]
        public string SelfDiag { get; }

        [JsonPropertyName("ErrorInfo")]
        public string ErrorInfo { get; }

        [JsonPropertyName("WirelessSetting")]
        public string WirelessSetting { get; }

        [JsonPropertyName("OsdMenuSetting")]
        public string OsdMenuSetting { get; }

        [JsonPropertyName("ClosedCaption")]
        public string ClosedCaption { get; }

        [JsonPropertyName("EcoSettingLevel")]
        public string EcoSettingLevel { get; }

        [JsonPropertyName("LightDevice1Runtime")]
        public string LightDevice1Runtime { get; }

        [JsonPropertyName("LightDevice2Runtime")]
        public string LightDevice2Runtime { get; }

        [JsonPropertyName("Contents")]
        public string Contents { get; }

        [JsonPropertyName("UsbCapacity")]
        public string UsbCapacity { get; }

        [JsonPropertyName("UsbUsedArea")]
        public string UsbUsedArea { get; }

        [JsonPropertyName("UsbVacantArea")]
        public string UsbVacantArea { get; }

        [JsonPropertyName("UsbCondition")]
        public string UsbCondition { get; }

        /// <summary>
        /// 機器状態同士を比較
        /// </summary>
        /// <param name="data">比較元データ</param>
        /// <returns>結果</returns>
        public override bool EqualsCore(DeviceStatusForSend data)
        {
            if (data == null)
            {
                return false;
            }

            // Every field except LastUpdateDate must match. The two lists are compared in order
            // with SequenceEqual, so the same lamps or days in another order count as a
            // difference.
            if (DeviceId == data.DeviceId
                && PowerStatus == data.PowerStatus
                && PowerStatusString == data.PowerStatusString
                && ConnectStatus == data.ConnectStatus
                && PowerOnCount == data.PowerOnCount
                && LampSelect == data.LampSelect
                && LampPower == data.LampPower
                && OperatingMode == data.OperatingMode
                && PowerReductionSetting == data.PowerReductionSetting
                && LongLifeSetting == data.LongLifeSetting
                && AvMuteStatus == data.AvMuteStatus
                && LampStatus.SequenceEqual(data.LampStatus)
                && TotalUsedTime == data.TotalUsedTime
                && DayUsedForSend.SequenceEqual(data.DayUsedForSend)
                && SelfDiag == data.SelfDiag
                && ErrorInfo == data.ErrorInfo
                && WirelessSetting == data.WirelessSetting
                && OsdMenuSetting == data.OsdMenuSetting
                && ClosedCaption == data.ClosedCaption
                && EcoSettingLevel == data.EcoSettingLevel
                && LightDevice1Runtime == data.LightDevice1Runtime
                && LightDevice2Runtime == data.LightDevice2Runtime
                && Contents == data.Contents
                && UsbCapacity == data.UsbCapacity
                && UsbUsedArea == data.UsbUsedArea
                && UsbVacantArea == data.UsbVacantArea
                && UsbCondition == data.UsbCondition
                )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 差分データを返却
        /// </summary>
        /// <param name="latestData">現在</param>
        /// <param name="lastData">前回</param>
        /// <returns>差分データ</returns>
        public static List<DeviceStatusForSend> GetDiffData(IReadOnlyList<DeviceStatusForSend> latestData, IReadOnlyList<DeviceStatusForSend> lastData)
        {
            // When both lists are equal element by element and in the same order, there is nothing
            // to send, and this is signalled by null rather than an empty list.
            if (latestData.SequenceEqual(lastData))
            {
                return null;
            }

            List<DeviceStatusForSend> diffData = new List<DeviceStatusForSend>();
            foreach (DeviceStatusForSend latest in latestData)
            {
                // Each current entry is paired with every previous entry of the same DeviceId
                // whose != test reports a difference, and each such pair adds one copy.
                foreach (DeviceStatusForSend last in lastData)
                {
                    if (latest.DeviceId == last.DeviceId && latest != last)
                    {
                        // Works on a copy so that RemoveAll below does not change the lists held
                        // by the objects in latestData.
                        DeviceStatusForSend send = latest.DeepCopy();
                        // Lamp and day entries equal to ones in the previous snapshot are dropped.
                        // Example: previous days A and B and current days A, B and C send only C.
                        // A lamp whose Time changed stays, because it no longer equals its old
                        // entry.
                        send.LampStatus.RemoveAll(item => last.LampStatus.Contains(item));
                        send.DayUsedForSend.RemoveAll(item => last.DayUsedForSend.Contains(item));

                        diffData.Add(send);
                    }
                }

                // A DeviceId absent from the previous list is sent whole, as the current object
                // itself rather than a copy; devices that appear only in lastData produce nothing.
                if (!lastData.Any(d => d.DeviceId == latest.DeviceId))
                {
                    diffData.Add(latest);
                }
            }

            // Also returns null when the loop found nothing, so callers see a single value for "no
            // change".
            if (diffData.Count == 0) { return null; }
            return diffData;
        }

        /// <summary>
        /// ディープコピーで返却
        /// </summary>
        /// <returns>ディープコピー結果</returns>
        public DeviceStatusForSend DeepCopy()
        {
            // Copies through the private constructor, which decides which parts get new lists and
            // which are shared.
            return new DeviceStatusForSend(this);
        }

        private string ReplaceNoInfoPowerStatusString(RemoteProjectorInfo projectorInfo)
        {
            // "---" is substituted only for the Error state with a null string; a null string in
            // any other state is returned as null.
            if (projectorInfo.PowerStatus == TALTEREL.ProjectorInformation.ProjectorPowerStatus.Error && projectorInfo.PowerStatusString == null)
            {
                return "---";
            }
            else
            {
                return projectorInfo.PowerStatusString;
            }
        }
    }
}
