using System;

namespace TALTEREL.ProjectorInformation
{
    [Serializable]
    public class RootGroup : GroupInfo
    {
        const string DEFAULT_ROOT_GROUP_NAME = "Group";

        /// <summary>
        /// The root has an empty memo, and its permission overrides block delete, move and rename.
        /// </summary>
        public RootGroup() : base(DEFAULT_ROOT_GROUP_NAME, string.Empty, false) { }

        public override bool CanDelete { get { return false; } }
        public override bool CanMove { get { return false; } }
        public override bool CanChange { get { return false; } }
    }
}
