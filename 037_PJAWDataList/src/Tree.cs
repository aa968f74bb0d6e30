/*
 * Places a device in the tree by parent Guid, with a group flag, model name, network camera flag
 * defaulting to false, icon ID and refresh timestamp.
 */
using System;

namespace PJAWDataList
{
    [Serializable]
    public class Tree
    {
        /// <summary>Listのデータが最後に更新された日付</summary>
        public DateTime LastUpdateDate { get; set; }

        /// <summary>親ID</summary>
        public Guid ParentId { get; set; }
        /// <summary>グループフラグ</summary>
        public bool IsGroup { get; set; }
        /// <summary>機種名称</summary>
        public string ModelName { get; set; }

        /// <summary>ネットワークカメラを使用するかどうか </summary>
        public bool UseNetworkCamera { get; set; } = false;

        public string IconId { get; set; }
    }
}
