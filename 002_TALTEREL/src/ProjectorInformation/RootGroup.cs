using System;

namespace TALTEREL.ProjectorInformation
{
    [Serializable]
    public class RootGroup : GroupInfo
    {
        const string DEFAULT_ROOT_GROUP_NAME = "Group";

        /// <summary>
        /// The root's id, which the GUI names as the parent of the top-level nodes.
        /// </summary>
        static readonly Guid ROOT_GROUP_ID = new Guid("c481a02c-47bf-4581-8e29-60167a1a9d65");

        /// <summary>
        /// The root has an empty memo, and its permission overrides block delete, move and rename.
        /// </summary>
        public RootGroup() : base(DEFAULT_ROOT_GROUP_NAME, string.Empty, false) { _id = ROOT_GROUP_ID; }

        public override bool CanDelete { get { return false; } }
        public override bool CanMove { get { return false; } }
        public override bool CanChange { get { return false; } }
    }
}
