/*
 * Serializable wrapper holding an ordered list of OneCommandListSetting entries; it can be built
 * empty, from one entry or from an array.
 */
using System;
using System.Collections.Generic;

namespace BRIROREN.Data
{
    [Serializable]
    public class CommandListSetting
    {
        /// <summary>
        /// Created at declaration, so every constructor, the parameterless one included, starts
        /// from an empty list.
        /// </summary>
        private List<OneCommandListSetting> _settingList = new List<OneCommandListSetting>();

        /// <summary>
        /// プロジェクターコマンド設定一覧
        /// </summary>
        public List<OneCommandListSetting> SettingList
        {
            get { return _settingList; }
            set { _settingList = value; }
        }

        /// <summary>
        /// プロジェクターコマンド設定一覧（基本）
        /// </summary>
        public CommandListSetting() 
        { 
        }
        /// <summary>
        /// プロジェクターコマンド設定一覧
        /// </summary>
        public CommandListSetting(OneCommandListSetting oneSetting)
        {
            _settingList.Add(oneSetting);
        }
        /// <summary>
        /// プロジェクターコマンド設定一覧
        /// </summary>
        public CommandListSetting(OneCommandListSetting[] oneSettings)
        {
            // AddRange appends the array's elements in order; a null array throws
            // ArgumentNullException.
            _settingList.AddRange(oneSettings);
        }
    }
}
