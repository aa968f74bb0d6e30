/*
 * Groups any number of single order command settings in one list so they can be stored and loaded
 * together as one XML object.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BRIROREN.Data
{
    [Serializable()]

    public class OrderCommandSetting
    {
        public List<OneOrderCommandSetting> SettingList
        {
            get
            {
                return _settingList;
            }
            set
            {
                _settingList = value;
            }
        }

        private List<OneOrderCommandSetting> _settingList = new List<OneOrderCommandSetting>();

        public OrderCommandSetting()
        {
        }

        public OrderCommandSetting(OneOrderCommandSetting oneSetting)
        {
            _settingList.Add(oneSetting);
        }

        public OrderCommandSetting(OneOrderCommandSetting[] oneSettings)
        {
            // AddRange throws ArgumentNullException for a null array, while the single-setting
            // constructor adds even a null item.
            _settingList.AddRange(oneSettings);
        }
    }
}
