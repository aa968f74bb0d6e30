/*
 * Builds the quoted group path of a projector. It asks the data manager for the group names from
 * the root group down to the projector's parent group and joins them with ':'. Any failure during
 * lookup or joining leaves an empty path, so the output is at least a pair of quotes.
 */
using System;
using BRIROREN.Data;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// グループ名 ⇒ 文字列
    /// </summary>
    public class GroupNameStringConverter : IStringConverter
    {
        private ProjectorInfoDataManager _projInfoManager;
        private ClsProjectorInfo _projInfo;

        public GroupNameStringConverter(ProjectorInfoDataManager projInfoManager, ClsProjectorInfo projInfo)
        {
            _projInfoManager = projInfoManager;
            _projInfo = projInfo;
        }

        #region IStringConverter メンバ

        public string Convert()
        {
            string groupNames = string.Empty;
            try
            {
                // ParentGroupIndex selects the deepest group; the array is ordered root first, so
                // ["Root", "Floor1"] becomes Root:Floor1.
                string[] groupNameList = _projInfoManager.GetGroupNamesRootGroupToSelectGroup(_projInfo.ParentGroupIndex);
                groupNames = string.Join(":", groupNameList);
            }
            catch
            {
                groupNames = string.Empty;
            }

            // The path is wrapped in double quotes, giving "Root:Floor1" for the example above, or
            // "" after a failure.
            return string.Format("\"{0}\"", groupNames);
        }

        #endregion
    }
}
