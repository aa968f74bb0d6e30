/*
 * Mirrors the group hierarchy of a device tree as a serializable structure of group ids and names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteInterface.Data.Data_API
{
    [DataContract]
    public class GroupTreeInfo
    {
        [DataMember]
        public Guid GroupId { get; set; }

        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        public List<GroupTreeInfo> Sub_node { get; set; } = new List<GroupTreeInfo>();

        public GroupTreeInfo()
        {
        }

        /// <summary>
        /// Recurses into subnodes but keeps only those marked IsGroup, so a non-group node and
        /// everything below it are dropped; with no subnodes, Sub_node stays the empty list from
        /// its initializer.
        /// </summary>
        public GroupTreeInfo(TreeNodeBase node)
        {
            GroupId = node.Id;
            GroupName = node.Name;
            if (node.SubNodes != null && node.SubNodes.Any())
            {
                Sub_node = (from n in node.SubNodes
                            where n.IsGroup
                            select new GroupTreeInfo(n)).ToList();
            }
        }
    }
}
