/*
 * Holds the device part of a payload: a tree-node list and a device base-data list. GetDiffData
 * builds a section that carries only the lists that changed since the last send. One constructor
 * takes ready-made lists, either of which may be null in a diff; the other joins projector-list
 * entries with remote projector details by device id. The DeviceBaseData getter reports an empty
 * list as null, so the key is omitted, but only while ToJson is running.
 */
using TALTEREL.RemoteInterface.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// 装置情報セクション
    /// </summary>
    [Serializable]
    public sealed class DeviceDataSection : DataForSendBase<DeviceDataSection>
    {
        /// <summary>
        /// ツリー構造データ
        /// </summary>
        [JsonPropertyName(@"TreeNode")]
        public List<TreeNodeForSend> TreeNode { get; } = new List<TreeNodeForSend>();

        /// <summary>
        /// 装置基本情報データ
        /// </summary>
        [JsonPropertyName(@"DeviceBaseData")]
        private readonly List<DeviceBaseDataForSend> _deviceBaseData = new List<DeviceBaseDataForSend>();

        public DeviceDataSection(List<TreeNodeForSend> diffTreeNode, List<DeviceBaseDataForSend> diffDeviceBaseData)
        {
            this.TreeNode = diffTreeNode;
            this._deviceBaseData = diffDeviceBaseData;
        }

        /// <summary>
        /// This is a nested-loop join that adds one entry for each pair whose DeviceId equals the
        /// remote Id, in projectorLists order. A projector with no matching remote entry is
        /// skipped, and a repeated remote Id yields repeated entries.
        /// </summary>
        public DeviceDataSection(List<TreeNodeForSend> treeNode, List<ProjectorListInfo> projectorLists, List<RemoteProjectorInfo> projectorInfos, string lastUpdateDate)
        {
            this.TreeNode = treeNode;
            foreach (ProjectorListInfo projectorInfo in projectorLists)
            {
                foreach (RemoteProjectorInfo remoteProjectorInfo in projectorInfos)
                {
                    if (projectorInfo.DeviceId != remoteProjectorInfo.Id)
                    {
                        continue;
                    }

                    // The Add goes through the getter to the backing list. Names, memos, sub
                    // version and address come from the list entry; update date, main and network
                    // versions, manufacturer and mode flags come from the remote info. An empty or
                    // null MainVersion is sent as "---".
                    this.DeviceBaseData.Add(
                        new DeviceBaseDataForSend(
                            deviceId: projectorInfo.DeviceId,
                            lastUpdateDate: remoteProjectorInfo.LastUpdateDate,
                            groupName: projectorInfo.GroupName,
                            projectorName: projectorInfo.ProjectorName,
                            modelName: projectorInfo.ModelName,
                            serialNumber: projectorInfo.SerialNumber,
                            ipAddress: projectorInfo.IpAddress,
                            mainVersion: string.IsNullOrEmpty(remoteProjectorInfo.MainVersion) ? @"---" : remoteProjectorInfo.MainVersion,
                            subVersion: projectorInfo.SubVersion,
                            networkVersion: remoteProjectorInfo.NetworkVersion,
                            memo1: projectorInfo.Memo1,
                            memo2: projectorInfo.Memo2,
                            manufacturer: remoteProjectorInfo.Manufacturer,
                            isOperatingMode: remoteProjectorInfo.IsOperatingMode,
                            isPowerReductionSetting: remoteProjectorInfo.IsPowerReductionSetting,
                            isLongLifeSetting: remoteProjectorInfo.IsLongLifeSetting,
                            supportPartsType: remoteProjectorInfo.SupportPartsType));
                }
            }
        }

        public List<DeviceBaseDataForSend> DeviceBaseData
        {
            get
            {
                // Example: with zero devices, ToJson sees null and omits the key. EqualsCore and
                // GetDiffData run outside ToJson, so they still get the empty list.
                if (AllDataForSend.CalledFromJsonSerializer())
                {
                    if (this._deviceBaseData == null)
                    {
                        return null;
                    }

                    return this._deviceBaseData.Count == 0 ? null : this._deviceBaseData;
                }

                return this._deviceBaseData;
            }
        }

        public override bool EqualsCore(DeviceDataSection data)
        {
            if (data == null)
            {
                return false;
            }

            // Both lists are compared element by element in order, so the same devices in a
            // different order count as a change. SequenceEqual throws on a null list, so both
            // sections need non-null lists here.
            return this.TreeNode.SequenceEqual(data.TreeNode) && this.DeviceBaseData.SequenceEqual(data.DeviceBaseData);
        }

        /// <summary>
        /// 装置情報セクションの差分作成
        /// </summary>
        /// <param name="latestData">最新データ</param>
        /// <param name="lastSendData">前回差分データ</param>
        /// <returns>装置情報セクション</returns>
        public static DeviceDataSection GetDiffData(DeviceDataSection latestData, DeviceDataSection lastSendData)
        {
            DeviceDataSection diffData = null;
            // Equal sections give null, which means there is nothing to send. Otherwise both
            // arguments must be non-null, because their lists are read below.
            if (latestData == lastSendData)
            {
                return diffData;
            }

            List<TreeNodeForSend> diffTreeNode = null;
            if (!latestData.TreeNode.SequenceEqual(lastSendData.TreeNode))
            {
                diffTreeNode = latestData.TreeNode;
            }

            List<DeviceBaseDataForSend> diffDeviceBaseData = null;
            if (!latestData.DeviceBaseData.SequenceEqual(lastSendData.DeviceBaseData))
            {
                diffDeviceBaseData = latestData.DeviceBaseData;
            }

            // Device data that changed but is now empty is dropped, so removing every device sends
            // no DeviceBaseData key.
            if (diffDeviceBaseData != null)
            {
                if (diffDeviceBaseData.Count == 0)
                {
                    diffDeviceBaseData = null;
                }
            }

            // Example: the tree changed and the devices did not. The result has TreeNode set and
            // DeviceBaseData null, and ToJson writes only the TreeNode array.
            if (diffTreeNode == null && diffDeviceBaseData == null)
            {
                return null;
            }
            else
            {
                return new DeviceDataSection(diffTreeNode, diffDeviceBaseData);
            }
        }
    }
}
