using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace RennoTo.Data
{
    [Serializable]
    public sealed class MenuSettingsList
        : DataForSendBase<MenuSettingsList>
        , IEnumerable<MenuSettings>
    {
        private List<MenuSettings> _menuSettings
            = new List<MenuSettings>();

        /// <summary>
        /// 値の比較を行います。
        /// </summary>
        /// <param name="data">比較対象のデータ</param>
        /// <returns>一致する場合は True</returns>
        public override bool EqualsCore(MenuSettingsList data)
        {
            // This compares the raw list, invalid entries included, in order.
            return _menuSettings.SequenceEqual(data._menuSettings);
        }


        /// <summary>
        /// 送信データのDiff取得
        /// </summary>
        /// <param name="latestData">DB上の最新データ</param>
        /// <param name="lastData">前回送信データ</param>
        /// <returns>送信データ</returns>
        public static MenuSettingsList GetDiffData(MenuSettingsList latestData, MenuSettingsList lastData)
        {
            // No latest data, or data equal to the last send, means nothing to send.
            if (latestData == null) { return null; }
            if (latestData == lastData) { return null; }

            // Except goes through the filtered enumerator and uses the value equality of
            // MenuSettings, so only valid entries not present in the last send remain, with
            // duplicates removed. A null lastData is treated as an empty last send.
            var diffData = latestData.Except(lastData ?? Enumerable.Empty<MenuSettings>());
            // An empty difference is returned as null, not as an empty list.
            if (diffData.Count() == 0)
            {
                return null;
            }

            MenuSettingsList list = new MenuSettingsList();

            foreach (var data in diffData)
            {
                // Each entry is copied into a new MenuSettings rather than shared with latestData.
                list.Add(new MenuSettings(data.DeviceId, data.LastUpdateDate, data.Settings));
            }

            return list;
        }

        /// <summary>
        /// メニューをリストに追加します。
        /// </summary>
        public void Add(MenuSettings menuSetting)
        {
            _menuSettings.Add(menuSetting);
        }

        /// <summary>
        /// Entries with every setting empty are left out here, so anything built by enumeration
        /// never sees them.
        /// </summary>
        public IEnumerator<MenuSettings> GetEnumerator()
        {
            foreach (var menu in _menuSettings)
            {
                if (!menu.IsInvalidObject())
                {
                    yield return menu;
                }
            }
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
