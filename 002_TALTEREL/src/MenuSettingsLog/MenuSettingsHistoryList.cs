/*
 * Collects the menu-settings snapshots recorded for one device, identified by a Guid. Entries come
 * in through the constructors, Add and AddRange. They are appended in the order given, with no
 * sorting and no duplicate check. Later queries rely only on each entry's SaveDateTime.
 * GetLastHistory finds the newest entry, and the two delete methods prune entries by age.
 * IsExistsHistory guards both, so an empty list throws in GetLastHistory and is a no-op for the
 * deletes. Clone hands the whole object to Utility.DeepCopy, not to the entries' own Clone.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;

namespace TALTEREL.MenuSettingsLog
{
    /// <summary>
    /// クラス＜MenuSettingsHistoryList＞:プロジェクタ装置のメニューリストのログ情報を保持するクラスです。
    /// </summary>
    [Serializable()]
    public class MenuSettingsHistoryList : ICloneable
    {
        #region フィールド
        /// <summary>
        /// The device identity checked by Add(MenuSettingsHistoryList). Lists from a different
        /// device are ignored without any error.
        /// </summary>
        private Guid _deviceId;                                     // デバイスIDを取得設定
        /// <summary>
        /// Created at declaration so the constructors can append directly.
        /// </summary>
        private List<MenuSettingsHistory> _menuSettingsList = new List<MenuSettingsHistory>();          // メニューリスト
        #endregion

        #region プロパティ
        /// <summary>
        /// プロパティ＜DeviceId＞:デバイスIDを取得設定します。
        /// </summary>
        public Guid DeviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }
        /// <summary>
        /// プロパティ＜MenuSettingsHistory＞:メニューリストを取得設定します。
        /// </summary>
        public List<MenuSettingsHistory> MenuSettingsList
        {
            // The getter never returns null: a null backing field yields a new empty list, and
            // anything added to that temporary list is not kept. The setter turns a null
            // assignment into an empty list.
            get { return _menuSettingsList ?? new List<MenuSettingsHistory>(); }
            set { _menuSettingsList = value ?? new List<MenuSettingsHistory>(); }
        }

        /// <summary>
        /// プロパティ＜IsExistsHistory＞:履歴が存在するかを取得します。
        /// </summary>
        [XmlIgnore]
        public bool IsExistsHistory
        {
            get
            {
                bool bResult = false;
                // True when at least one entry is stored. The count is read through
                // MenuSettingsList, so a null backing field counts as empty.
                if (0 < MenuSettingsList.Count)
                {
                    bResult = true;
                }
                return bResult;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ＜MenuSettingsHistoryList＞:デフォルトコンストラクタです。
        /// </summary>
        public MenuSettingsHistoryList()
        {
        }

        public MenuSettingsHistoryList(Guid deviceId)
        {
            _deviceId = deviceId;
        }

        /// <summary>
        /// コンストラクタ＜MenuSettingsHistoryList＞:メニュー履歴情報より生成するためのコンストラクタです。
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="history">メニュー履歴</param>
        public MenuSettingsHistoryList(Guid deviceId, MenuSettingsHistory history)
        {
            _deviceId = deviceId;
            // The given history is appended as is, without a null check.
            _menuSettingsList.Add(history);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Merges another device list's entries into this one. It does nothing when the argument is
        /// null or belongs to a different DeviceId.
        /// </summary>
        public void Add(MenuSettingsHistoryList history)
        {
            if (history == null)
            {
                return;
            }
            if (DeviceId != history.DeviceId)
            {
                return;
            }
            // The other list's entry objects are appended themselves, not copies, so both lists
            // then share them.
            AddRange(history.MenuSettingsList);
        }

        public void Add(MenuSettingsHistory history)
        {
            // Wraps the single entry in a one-element list. That list always passes AddRange's
            // empty check, so the entry is always appended.
            AddRange(new List<MenuSettingsHistory>() { history });
        }

        public void AddRange(List<MenuSettingsHistory> historyList)
        {
            // A null or empty list is a no-op. Otherwise the entries are appended after the
            // existing ones in their given order.
            if (historyList == null || historyList.Count <= 0)
            {
                return;
            }
            _menuSettingsList.AddRange(historyList);
        }
        /// <summary>
        /// メソッド＜GetLastHistory＞:最新のメニュー履歴情報を取得を行います。
        /// </summary>
        /// <returns>メニュー履歴情報</returns>
        public MenuSettingsHistory GetLastHistory()
        {
            if (!IsExistsHistory)
            {
                // An empty history is an error here, unlike DeleteOldDate and DeleteOldDateTime,
                // which return true.
                throw new Exception("MenuSettingsHistoryList GetLastHistory History is Nothing.");
            }
            // Max finds the latest SaveDateTime, and Find returns the first entry in list order
            // with that value, so on a tie the earlier-added entry wins. Example: entries saved at
            // 10:00, 12:00 (A) and 12:00 (B) return A. Max is evaluated inside the predicate, once
            // for each entry inspected.
            return _menuSettingsList.Find(item1 => item1.SaveDateTime == _menuSettingsList.Max(item2 => item2.SaveDateTime));
        }

        /// <summary>
        /// メソッド＜DeleteOldDate＞:古い日付のメニュー履歴情報を削除します。
        /// </summary>
        /// <param name="retention">保持期間</param>
        /// <returns>true/false</returns>
        public bool DeleteOldDate(TimeSpan retention)
        {
            if (!IsExistsHistory)
            {
                return true;
            }

            // Removes every entry for which Utility.IsOverSpan reports true, given the entry's
            // save time and the retention period. The method returns true in every case.
            _menuSettingsList.RemoveAll(item => Utility.IsOverSpan(item.SaveDateTime, retention));

            return true;
        }
        /// <summary>
        /// メソッド＜DeleteOldDateTime＞:古い日付のメニュー履歴情報を削除します。
        /// </summary>
        /// <param name="deleteDateTime">削除日時</param>
        /// <returns>true/false</returns>
        public bool DeleteOldDateTime(DateTime deleteDateTime)
        {
            if (!IsExistsHistory)
            {
                return true;
            }
            // The comparison is strict, so an entry saved exactly at deleteDateTime is kept.
            // Example: with a cutoff of 12:00, entries at 11:59 are removed and entries at 12:00
            // remain.
            _menuSettingsList.RemoveAll(item => item.SaveDateTime < deleteDateTime);

            return true;
        }

        /// <summary>
        /// The explicit ICloneable member forwards to the typed Clone below, so both paths give the
        /// same result.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// メソッド＜Clone＞:複製インスタンスを返します。
        /// </summary>
        /// <returns>コピー先インスタンス</returns>
        public MenuSettingsHistoryList Clone()
        {
            // The whole list, with its DeviceId and entries, is passed to Utility.DeepCopy, and
            // the result is returned already typed.
            return Utility.DeepCopy<MenuSettingsHistoryList>(this);
        }
        #endregion
    }
}
