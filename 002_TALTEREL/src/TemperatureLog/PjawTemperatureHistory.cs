/*
 * Keeps per-device temperature history. A TemperatureHistory is one snapshot: a save time, a list
 * of temperature part data and an air filter clogging value, and its Merge folds a newer snapshot
 * in part by part. A TemperatureHistoryList gathers snapshots for one device id and funnels its
 * Add overloads into AddRange. It returns the newest snapshot and removes snapshots outside a
 * retention span or before a given time. Snapshots sort by save time through IComparable, and the
 * list can be copied through Utility.DeepCopy.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TALTEREL.TemperatureLog
{
    /// <summary>
    /// 温度履歴
    /// </summary>
    [Serializable]
    public class TemperatureHistory : IComparable
    {
        public TemperatureHistory(){}
        
        public TemperatureHistory(
            DateTime saveDateTime, List<TALTEREL.ProjectorInformation.TemperaturePartsData> temperaturePartsList, 
            TALTEREL.ProjectorInformation.AirFilterClogging airFilterCloggingData)
        {
            _saveDateTime = saveDateTime;
            // Each part is cloned, so later changes to the caller's parts do not reach this
            // snapshot; a null list throws.
            _temperaturePartsList = temperaturePartsList.ConvertAll(item => (TALTEREL.ProjectorInformation.TemperaturePartsData)item.Clone());
            _airFilterCloggingData = airFilterCloggingData;
        }

        /// <summary>
        /// 保存日時
        /// </summary>
        public DateTime SaveDateTime
        {
            get { return _saveDateTime; }
            set { _saveDateTime = value; }
        }

        /// <summary>
        /// 温度パーツデータリスト
        /// </summary>
        public List<TALTEREL.ProjectorInformation.TemperaturePartsData> TemperaturePartsList
        {
            get
            {
                return _temperaturePartsList ?? new List<TALTEREL.ProjectorInformation.TemperaturePartsData>();
            }
            set
            {
                _temperaturePartsList = value ?? new List<TALTEREL.ProjectorInformation.TemperaturePartsData>();
            }
        }

        /// <summary>
        /// エアフィルター目詰りデータ
        /// </summary>
        public TALTEREL.ProjectorInformation.AirFilterClogging AirFilterClogData
        {
            get{ return _airFilterCloggingData; }
            set{ _airFilterCloggingData = value; }
        }

        /// <summary>
        /// Takes the incoming save time and clogging value, even a null one. Parts are matched by
        /// Id: existing ones are updated through ChangeData and new ones are added. Parts missing
        /// from the incoming snapshot stay as they were.
        /// </summary>
        public void Merge(TemperatureHistory history)
        {
            if (history == null)
            {
                throw new ArgumentNullException();
            }

            _saveDateTime = history.SaveDateTime;
            foreach (var nowParts in history.TemperaturePartsList)
            {
                var temperaturePartsData = _temperaturePartsList.Find(item => nowParts.Id == item.Id );
                if (temperaturePartsData == null)
                {
                    // The incoming part object itself is added, not a clone, so both snapshots
                    // share it.
                    _temperaturePartsList.Add(nowParts);
                }
                else
                {
                    temperaturePartsData.ChangeData(nowParts);
                }
            }
            _airFilterCloggingData = history.AirFilterClogData;
        }

        #region IComparable メンバ

        public int CompareTo(object obj)
        {
            TemperatureHistory left = this;
            // A null obj leads to a NullReferenceException on the next line, and an object of
            // another type throws InvalidCastException here.
            TemperatureHistory right = (TemperatureHistory)obj;
            return left.SaveDateTime.CompareTo(right.SaveDateTime);
        }

        #endregion

        private DateTime _saveDateTime;
        private TALTEREL.ProjectorInformation.AirFilterClogging _airFilterCloggingData;
        private List<TALTEREL.ProjectorInformation.TemperaturePartsData> _temperaturePartsList 
            = new List<TALTEREL.ProjectorInformation.TemperaturePartsData>();
    }

    /// <summary>
    /// デバイスに対する温度履歴リスト
    /// </summary>
    [Serializable]
    public class TemperatureHistoryList : ICloneable
    {
        public TemperatureHistoryList() { }
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        public TemperatureHistoryList(Guid deviceId)
        {
            _deviceId = deviceId;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="history">温度履歴</param>
        public TemperatureHistoryList(Guid deviceId, TemperatureHistory history)
        {
            _deviceId = deviceId;
            _temperatureList.Add(history);
        }

        /// <summary>
        /// デバイスID
        /// </summary>
        public Guid DeviceId 
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        /// <summary>
        /// 温度履歴リスト
        /// </summary>
        public List<TemperatureHistory> TemperatureList
        {
            get
            {
                return  _temperatureList ?? new List<TemperatureHistory>();
            }
            set 
            { 
                _temperatureList = value ?? new List<TemperatureHistory>(); 
            }
        }

        /// <summary>
        /// デバイスに対する温度履歴リスト
        /// </summary>
        public void Add(TemperatureHistoryList history)
        {
            // Null input and a list for a different device are ignored silently; for example,
            // adding device B's list to device A's adds nothing.
            if (history == null)
            {
                return;
            }
            if (DeviceId != history.DeviceId)
            {
                return;
            }
            AddRange(history.TemperatureList);
        }

        /// <summary>
        /// 温度履歴
        /// </summary>
        public void Add(TemperatureHistory history)
        {
            // A null history is wrapped into a one-item list, so it passes AddRange's count check
            // and is stored as a null entry.
            AddRange(new List<TemperatureHistory>() { history });
        }

        /// <summary>
        /// 温度履歴リスト
        /// </summary>
        public void AddRange(List<TemperatureHistory> historyList) 
        {
            // Null or empty input is ignored; entries are appended in the given order without
            // sorting or de-duplication.
            if (historyList == null || historyList.Count <= 0)
            {
                return;
            }
            _temperatureList.AddRange(historyList);
        }

        /// <summary>
        /// 一番新しい温度履歴を取得
        /// </summary>
        /// <returns>保存日時が最も新しい要素</returns>
        public TemperatureHistory GetLastHistory()
        {
            // An empty list throws a plain Exception rather than returning null.
            if (!IsExistsHistory)
            {
                throw new Exception("TemperatureHistoryList GetLasdHistory History is Nothing.");
            }

            // Max is evaluated inside the predicate, once for each element tested; when several
            // snapshots share the newest time, the first in list order is returned.
            return _temperatureList.Find(
                item1 => item1.SaveDateTime == _temperatureList.Max(item2 => item2.SaveDateTime));
        }

        /// <summary>
        /// デバイスに対する保存保持期間内ではない温度履歴リストを削除
        /// </summary>
        /// <param name="retention">保持期間</param>
        /// <returns>常にTrue</returns>
        public bool DeleteOldDate(TimeSpan retention)
        {
            if(!IsExistsHistory)
            {
                return true;
            }

            // Removes every snapshot for which Utility.IsOverSpan reports the save time as beyond
            // the retention span; the method returns true whether or not anything was removed.
            _temperatureList.RemoveAll(item => Utility.IsOverSpan(item.SaveDateTime, retention));

            return true;
        }

        /// <summary>
        /// デバイスに対する保存保持期間内ではない温度履歴リストを削除
        /// </summary>
        /// <param name="deleteDateTime">削除日時</param>
        /// <returns></returns>
        public bool DeleteOldDateTime(DateTime deleteDateTime)
        {
            if (!IsExistsHistory)
            {
                return true;
            }

            // Only times strictly earlier than deleteDateTime are removed; a snapshot saved
            // exactly at that time is kept.
            _temperatureList.RemoveAll(item => item.SaveDateTime < deleteDateTime);

            return true;
        }

        /// <summary>
        /// 履歴リストが存在するか
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsExistsHistory
        {
            // True only when the list has at least one element.
            get { return (0 >= TemperatureList.Count) ? false : true; }
        }

        #region ICloneable メンバ

        object ICloneable.Clone()
        {
            return Clone();
        }

        public TemperatureHistoryList Clone()
        {
            return Utility.DeepCopy(this);
        }

        #endregion

        private Guid _deviceId;
        private List<TemperatureHistory> _temperatureList = new List<TemperatureHistory>();
    }
}
