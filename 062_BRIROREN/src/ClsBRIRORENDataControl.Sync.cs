using System.Collections.Generic;
using TALTEREL.RemoteInterface.Data;

namespace BRIROREN
{
    public partial class ClsBRIRORENDataControl
    {
        /// <summary>
        /// Number of groups in the service's device tree under the given nodes, nested groups included
        /// (compared with the local group list less its base group).
        /// </summary>
        private int GetPJAWGroupCount(List<RemoteTreeNode> nodes)
        {
            int count = 0;
            if (nodes == null)
            {
                return count;
            }
            foreach (RemoteTreeNode node in nodes)
            {
                if (node != null && node.IsGroup)
                {
                    count++;
                    count += GetPJAWGroupCount(node.Sub_node);
                }
            }
            return count;
        }
    }
}
