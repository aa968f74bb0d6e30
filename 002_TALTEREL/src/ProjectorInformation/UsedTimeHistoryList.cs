/*
 * Holds, for one projector ID, a UsedTimeHistory per string key, creating a key's history on its
 * first Add and forwarding later readings to it.
 */
using System;
using System.Xml.Serialization;

namespace TALTEREL.ProjectorInformation
{
    [Serializable]
    [XmlInclude(typeof(UsedTimeHistory))]
    public class UsedTimeHistoryList : IConfigData
    {
        Guid _projectorId;
        /// <summary>プロジェクターのＩＤ</summary>
        public Guid ProjectorId
        {
            get { return _projectorId; }
            set { _projectorId = value; }
        }

        KeyValueDataCollection<string, UsedTimeHistory> _history = new KeyValueDataCollection<string, UsedTimeHistory>();

        public KeyValueDataCollection<string, UsedTimeHistory> History
        {
            get { return _history ?? new KeyValueDataCollection<string, UsedTimeHistory>(); }
            set { _history = value ?? new KeyValueDataCollection<string, UsedTimeHistory>(); }
        }

        /// <summary>
        /// Starts true and is not serialized; nothing in this class changes it.
        /// </summary>
        private bool _isSaved = true;
        [XmlIgnore]
        public bool IsSaved
        {
            get { return _isSaved; }
            set { _isSaved = value; }
        }


        UsedTimeHistoryList() { }
        public UsedTimeHistoryList(Guid projectorId)
        {
            _projectorId = projectorId;
        }

        public void Add(string key, double value, bool isDailyStart = false)
        {
            // An existing key forwards the reading to its history; a new key gets a fresh history
            // whose first reading, with the daily-start flag, is recorded before the history is
            // stored.
            if (_history.ContainsKey(key))
            {
                _history[key].Add(value, isDailyStart);
            }
            else
            {
                UsedTimeHistory newHistory = new UsedTimeHistory();
                newHistory.Add(value, isDailyStart);
                _history.Add(key, newHistory);
            }
        }
    }
}
