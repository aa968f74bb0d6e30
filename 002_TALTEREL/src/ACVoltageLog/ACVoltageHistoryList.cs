/*
 * Keeps the AC voltage history of one device, identified by DeviceId, as a list of
 * ACVoltageHistory entries that callers append to, trim by age and query for the newest entry.
 * Entries arrive one at a time, as a list, or from another list object for the same device.
 * Nothing is sorted or deduplicated, so the list stays in insertion order. IsExistsHistory guards
 * GetLastHistory and both delete methods. Clone hands the whole object to Utility.DeepCopy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;



namespace TALTEREL.ACVoltageLog
{
    /// <summary>
    /// 交流電圧履歴リストクラス
    /// </summary>
    [Serializable]
    public class ACVoltageHistoryList : ICloneable
    {
        #region メンバ
        
        /// <summary>
        /// 装置ID
        /// </summary>
        private Guid _deviceId;
        /// <summary>
        /// 装置ID
        /// </summary>
        public Guid DeviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        /// <summary>
        /// 交流電圧履歴
        /// </summary>
        private List<ACVoltageHistory> _acvoltageList = new List<ACVoltageHistory>();
        /// <summary>
        /// The setter turns null into an empty list, so the field stays non-null when it is
        /// assigned through the property. The getter's fallback returns a new list that is not
        /// attached to this object.
        /// </summary>
        public List<ACVoltageHistory> ACVoltageList
        {
            get { return _acvoltageList ?? new List<ACVoltageHistory>(); }
            set { _acvoltageList = value ?? new List<ACVoltageHistory>(); }
        }

        /// <summary>
        /// 交流電圧履歴が存在するか
        /// プロパティをシリアライズ対象にしない
        /// </summary>
        [XmlIgnore]
        public bool IsExistsHistory
        {
            get
            {
                // Reads through ACVoltageList, so a null field counts as empty instead of
                // throwing.
                if (0 >= ACVoltageList.Count)
                {
                    return false;
                }

                return true;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public ACVoltageHistoryList()
        {
        }

        /// <summary>
        /// 装置指定コンストラクタ
        /// </summary>
        /// <param name="deviceId">装置ID</param>
        public ACVoltageHistoryList(Guid deviceId)
        {
            _deviceId = deviceId;
        }

        /// <summary>
        /// 指定コンストラクタ
        /// </summary>
        /// <param name="history">交流電圧履歴</param>
        public ACVoltageHistoryList(Guid deviceId, ACVoltageHistory history)
        {
            _deviceId = deviceId;
            // Appends directly to the field and bypasses AddRange.
            _acvoltageList.Add(history);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 交流電圧履歴リストをマージする。
        /// </summary>
        /// <param name="history">交流電圧履歴リスト</param>
        public void Add(ACVoltageHistoryList history)
        {
            //もしnullだったらなにもしない
            if (history == null) return;

            //装置IDが異なっていたらなにもしない
            if (DeviceId != history.DeviceId) return;
            // Only a list with the same DeviceId is merged; a list for another device is ignored
            // without any signal. Its entries are appended by reference, in their existing order,
            // after the current ones. Entries with times already held are kept as duplicates.
            AddRange(history.ACVoltageList);
        }

        /// <summary>
        /// 交流電圧履歴をマージする。
        /// </summary>
        /// <param name="history">交流電圧履歴</param>
        public void Add(ACVoltageHistory history)
        {
            // Wraps the single entry in a one-element list so that it goes through the same path
            // as AddRange.
            AddRange(new List<ACVoltageHistory> { history });
        }

        /// <summary>
        /// 交流電圧履歴を追加する。
        /// </summary>
        /// <param name="historyList">交流電圧履歴リスト</param>
        public void AddRange(List<ACVoltageHistory> historyList)
        {
            //もしnullだったらなにもしない
            if (historyList == null || historyList.Count <= 0) return;

            // An empty list also returns early, not only null. Appending keeps references, so
            // later changes to an entry through the source list also show up here.
            _acvoltageList.AddRange(historyList);
        }

        /// <summary>
        /// 最新の交流電圧履歴を取得する
        /// </summary>
        /// <returns>交流電圧履歴</returns>
        public ACVoltageHistory GetLastHistory()
        {
            // An empty history throws a plain Exception, so callers test IsExistsHistory first.
            if (!IsExistsHistory)
            {
                throw new Exception("TemperatureHistoryList GetLasdHistory History is Nothing.");
            }

            // Finds the largest SaveDateTime and returns the first entry in list order that has
            // it. Example: with entries at 10:00, 09:00 and a later-added 10:00, the first 10:00
            // entry is returned.
            return _acvoltageList.Find(item1 => item1.SaveDateTime == _acvoltageList.Max(item2 => item2.SaveDateTime));
        }

        /// <summary>
        /// 古い交流電圧履歴を削除する。
        /// </summary>
        /// <param name="retention">保持する時間幅</param>
        /// <returns>
        /// true：正常完了
        /// </returns>
        public bool DeleteOldDate(TimeSpan retention)
        {
            // An empty list returns true without calling Utility.IsOverSpan. The result is true on
            // every path.
            if (!IsExistsHistory)
            {
                return true;
            }

            // Removes every entry for which Utility.IsOverSpan returns true, given that entry's
            // save time and the retention span.
            _acvoltageList.RemoveAll(item => Utility.IsOverSpan(item.SaveDateTime, retention));
            return true;
        }

        /// <summary>
        /// 指定した日時より古い交流電圧履歴を削除する。
        /// </summary>
        /// <param name="deleteDateTime">削除する基準の日時</param>
        /// <returns>
        /// true：正常完了
        /// </returns>
        public bool DeleteOldDateTime(DateTime deleteDateTime)
        {
            if (!IsExistsHistory)
            {
                return true;
            }

            // The comparison is strict. With deleteDateTime at 12:00, an entry saved at 12:00
            // stays and one saved at 11:59 is removed.
            _acvoltageList.RemoveAll(item => item.SaveDateTime < deleteDateTime);
            return true;
        }
        #endregion

        #region ICloneable メンバ

        /// <summary>
        /// The explicit interface member forwards to the typed Clone, so both return the same copy.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// オブジェクトのディープコピーを作成します。
        /// </summary>
        /// <returns>
        /// ディープコピーで作成されたオブジェクト
        /// </returns>
        public ACVoltageHistoryList Clone()
        {
            // Copying is left entirely to Utility.DeepCopy, with this object as the source.
            return Utility.DeepCopy<ACVoltageHistoryList>(this);
        }


        #endregion
    }
}
