/*
 * Records cooling-fan snapshots over time for each device. A FanInfoHistory is a timestamped list
 * of FanPartsData, and histories can be merged part by part using Id. FanInfoHistoryList collects
 * the histories for one DeviceId. It accepts batches only from the same device, returns the latest
 * snapshot, and prunes entries by age or by cutoff time. Histories sort by SaveDateTime through
 * IComparable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TALTEREL;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.FanInfoLog
{
    /// <summary>
    /// 冷却ファン情報履歴
    /// </summary>
    [Serializable]
    public class FanInfoHistory : IComparable
    {
        public FanInfoHistory()
        { }

        public FanInfoHistory(DateTime saveDateTime, List<FanPartsData> fanPartsList)
        {
            _saveDateTime = saveDateTime;
            // Each part is cloned, so later changes to the caller's list or parts do not affect
            // this snapshot.
            _fanPartsList = fanPartsList.ConvertAll(item => (FanPartsData)item.Clone());
        }

        private DateTime _saveDateTime;
        public DateTime SaveDateTime
        {
            get
            {
                return _saveDateTime;
            }
            set
            {
                _saveDateTime = value;
            }
        }

        private List<FanPartsData> _fanPartsList = new List<FanPartsData>();
        public List<FanPartsData> FanPartsList
        {
            get
            {
                return _fanPartsList ?? new List<FanPartsData>();
            }
            set
            {
                _fanPartsList = value ?? new List<FanPartsData>();
            }
        }

        /// <summary>
        /// 冷却ファン情報履歴の統合
        /// </summary>
        /// <param name="history"></param>
        public void Merge( FanInfoHistory history )
        {
            // The merged history takes the incoming timestamp even if it is older than the current
            // one.
            if(history == null) throw new ArgumentNullException();
            this._saveDateTime = history.SaveDateTime;

            foreach( FanPartsData nowParts in history.FanPartsList )
            {
                // Parts are matched by Id. A match is updated in place through ChangeData; a new
                // part is added as the incoming object itself, not a clone.
                FanPartsData parts = _fanPartsList.Find(item => nowParts.Id == item.Id);

                if(parts == null)
                    _fanPartsList.Add(nowParts);
                else
                    parts.ChangeData(nowParts);
            }
        }

        /// <summary>
        /// Orders by SaveDateTime only. Passing an object of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public int CompareTo( object obj )
        {
            FanInfoHistory item = this;
            FanInfoHistory comparison = (FanInfoHistory)obj;
            return item.SaveDateTime.CompareTo(comparison.SaveDateTime);
        }
    }

    /// <summary>
    /// 冷却ファン情報リストクラス
    /// </summary>
    [Serializable]
    public class FanInfoHistoryList : ICloneable
    {

        public FanInfoHistoryList()
        { }

        public FanInfoHistoryList( Guid deviceId )
        { 
            _deviceId = deviceId;
        }

        public FanInfoHistoryList( Guid deviceId, FanInfoHistory history )
        {
            _deviceId = deviceId;

            _fanInfoList.Add(history);
        }

        private Guid _deviceId;
        public Guid DeviceId
        {
            get
            {
                return _deviceId;
            }
            set
            {
                _deviceId = value;
            }
        }


        private List<FanInfoHistory> _fanInfoList = new List<FanInfoHistory>();
        public List<FanInfoHistory> FanInfoList
        {
            get
            {
                return _fanInfoList ?? new List<FanInfoHistory>();
            }
            set
            {
                _fanInfoList = value ?? new List<FanInfoHistory>();
            }
        }

        /// <summary>
        /// XmlIgnore keeps this computed flag out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public bool IsExistsHistory
        {
            get
            {
                return ( 0 < FanInfoList.Count ) ? true : false;
            }
        }

        public void Add( FanInfoHistoryList history )
        {
            if(history == null) return;
            // A batch from a different device, or a null batch, is ignored without error.
            if(this.DeviceId != history.DeviceId) return;
            AddRange(history.FanInfoList);
        }

        public void Add( FanInfoHistory history )
        {
            AddRange(new List<FanInfoHistory>{ history });
        }

        public void AddRange( List<FanInfoHistory> historyList )
        {
            // A null or empty list leaves the history unchanged.
            if(historyList == null || historyList.Count <= 0) return;

            _fanInfoList.AddRange(historyList);
        }

        public FanInfoHistory GetLastHistory()
        {
            if(!IsExistsHistory)
                throw new Exception("FanInfoHistoryList GetLasdHistory History is Nothing.");
            // Returns the first entry in list order whose SaveDateTime equals the maximum, so ties
            // go to the earlier-added entry.
            return _fanInfoList.Find(item1 =>
                item1.SaveDateTime == _fanInfoList.Max(item2 => item2.SaveDateTime)
            );
        }

        public bool DeleteOldDate( TimeSpan retention )
        {
            if(!IsExistsHistory) return true;

            // Utility.IsOverSpan decides which entries are dropped; both delete methods report
            // true whatever they remove.
            _fanInfoList.RemoveAll(item =>
                Utility.IsOverSpan(item.SaveDateTime, retention)
            );

            return true;
        }

        public bool DeleteOldDateTime( DateTime deleteDateTime )
        {
            if(!IsExistsHistory) return true;

            // Only entries strictly earlier than deleteDateTime are removed; an entry at exactly
            // that time is kept.
            _fanInfoList.RemoveAll(item =>
                ( item.SaveDateTime < deleteDateTime ));

            return true;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public FanInfoHistoryList Clone()
        {
            return Utility.DeepCopy<FanInfoHistoryList>(this);
        }
    }
}
