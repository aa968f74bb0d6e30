/*
 * Carries a device's display name and its parent's name as plain strings.
 */
using System;

namespace PJAWDataList
{
    [Serializable]
    public class DeviceCommon
    {
        /// <summary>名称</summary>
        public String Name { get; set; }

        /// <summary>親名称</summary>
        public String ParentName { get; set; }
    }
}
