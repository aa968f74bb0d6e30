/*
 * Outputs the name of the group object passed in, without the quotes that GroupNameStringConverter
 * adds. Any exception while reading the name yields an empty string.
 */
using System;
using BRIROREN.Data;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// グループ名 ⇒ 文字列
    /// </summary>
    public class GroupNameWMStringConverter : IStringConverter
    {
        private ProjectorInfoDataManager _projInfoManager;
        /// <summary>
        /// グループ情報
        /// </summary>
        private ClsGroupInfo _groupInfo;
        private ClsProjectorInfo _projInfo;

        public GroupNameWMStringConverter(ProjectorInfoDataManager projInfoManager, ClsGroupInfo groupInfo ,ClsProjectorInfo projInfo)
        {
            _projInfoManager = projInfoManager;
            _groupInfo = groupInfo;
            _projInfo = projInfo;
        }

        #region IStringConverter メンバ

        public string Convert()
        {
            string groupNames = string.Empty;
            try
            {
                // Reading Name throws when _groupInfo is null; the catch turns that into an empty
                // field instead of aborting the whole line.
                groupNames = _groupInfo.Name;
            }
            catch
            {
                groupNames = string.Empty;
            }

            // Formatting with "{0}" renders a null name as an empty string, so this method never
            // returns null.
            return string.Format("{0}", groupNames);
        }

        #endregion
    }
}
