/*
 * Describes one node of the device tree for sending, with a flag for group nodes. Its ids are
 * turned into send strings by GuidHelper, and all values are fixed at construction.
 * DeviceDataSection uses EqualsCore, through SequenceEqual, to decide whether the tree has
 * changed.
 */
using System;
using RennoTo.Helper;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// ツリーノード情報
    /// </summary>
    [Serializable]
    public sealed class TreeNodeForSend : DataForSendBase<TreeNodeForSend>
    {
        /// <summary>コンストラクタ</summary>
        public TreeNodeForSend(Guid id, Guid parentId, string name, string parentName, bool isGroup, string modelName, bool useNetworkCamera, string iconId, string lastUpdateDate)
        {
            // The ids go through GuidHelper.ToForSendValue, the same helper TempForSend uses for
            // DeviceId.
            LastUpdateDate = lastUpdateDate;
            NodeId = GuidHelper.ToForSendValue(id);
            ParentId = GuidHelper.ToForSendValue(parentId);
            Name = name;
            ParentName = parentName;
            IsGroup = isGroup;
            ModelName = modelName;
            UseNetworkCamera = useNetworkCamera;
            IconId = iconId;
        }

        /// <summary>最終更新日時</summary>
        [JsonPropertyName(@"LastUpdateDate")]
        public string LastUpdateDate { get; }

        /// <summary>ノードID</summary>
        [JsonPropertyName(@"NodeId")]
        public string NodeId { get; }

        /// <summary>親ノードID</summary>
        [JsonPropertyName(@"ParentId")]
        public string ParentId { get; }

        /// <summary>ノード名</summary>
        [JsonPropertyName(@"Name")]
        public string Name { get; }

        /// <summary>親ノード名</summary>
        [JsonPropertyName(@"ParentName")]
        public string ParentName { get; }

        /// <summary>ノードフラグ</summary>
        [JsonPropertyName(@"IsGroup")]
        public bool IsGroup { get; }

        /// <summary>機種名</summary>
        [JsonPropertyName(@"ModelName")]
        public string ModelName { get; }

        /// <summary>ネットワークカメラ有無</summary>
        [JsonPropertyName(@"UseNetworkCamera")]
        public bool UseNetworkCamera { get; }

        /// <summary>アイコンＩＤ</summary>
        [JsonPropertyName(@"IconId")]
        public string IconId { get; }

        /// <summary>
        /// ツリーノードクラスの内容比較
        /// </summary>
        /// <param name="data">比較対象クラスの値</param>
        public override bool EqualsCore(TreeNodeForSend data)
        {
            if (data == null)
            {
                return false;
            }

            // LastUpdateDate is left out, so a node whose only change is its timestamp is not
            // treated as changed and does not by itself cause the tree to be resent. Every other
            // field, ParentName included, does count.
            return
                NodeId == data.NodeId
                && ParentId == data.ParentId
                && Name == data.Name
                && ParentName == data.ParentName
                && IsGroup == data.IsGroup
                && ModelName == data.ModelName
                && UseNetworkCamera == data.UseNetworkCamera
                && IconId == data.IconId;
        }
    }
}
