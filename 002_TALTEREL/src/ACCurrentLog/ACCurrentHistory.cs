/*
 * Holds one timestamped AC current sample and its error status, built from a projector internal
 * data item whose Id must be ACCurrentValue. Values are exposed through public read/write
 * properties, so the type can be serialized and filled back in. Merge overwrites an entry in place
 * with another entry's values. CompareTo orders entries by SaveDateTime alone, so a list of them
 * sorts chronologically. ACCurrentHistoryList collects these entries for one device.
 */
using System;
using System.Xml.Serialization;



namespace TALTEREL.ACCurrentLog
{
    /// <summary>
    /// 交流電流履歴クラス
    /// </summary>
    [Serializable]
    public class ACCurrentHistory : IComparable
    {
        #region メンバ

        /// <summary>
        /// 記録日時
        /// </summary>
        private DateTime _saveDateTime;

        /// <summary>
        /// 記録日時
        /// </summary>
        public DateTime SaveDateTime
        {
            get { return _saveDateTime; }
            set { _saveDateTime = value; }
        }
        
        /// <summary>
        /// 交流電流
        /// </summary>
        private double _acCurrentData;

        /// <summary>
        /// 交流電流
        /// </summary>
        public double ACCurrentData
        {
            get { return _acCurrentData; }
            set { _acCurrentData = value; }
        }

        /// <summary>
        /// 交流電流状態
        /// </summary>
        private ProjectorInformation.ProjectorInternalData.ErrorStatus _acCurrentStatus; 

        /// <summary>
        /// 交流電流状態
        /// </summary>
        public ProjectorInformation.ProjectorInternalData.ErrorStatus ACCurrentStatus
        {
            get { return _acCurrentStatus; }
            set { _acCurrentStatus = value; }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public ACCurrentHistory()
        {
        }

        /// <summary>
        /// 指定コンストラクタ
        /// </summary>
        /// <param name="saveDateTime">記録日時</param>
        /// <param name="acCurrentData">交流電流データ</param>
        public ACCurrentHistory(DateTime saveDateTime, ProjectorInformation.ProjectorInternalData acCurrentData)
        {
            // An item with any other Id makes the constructor return at once, leaving every field
            // at its default: DateTime.MinValue, 0.0 and the zero value of ErrorStatus.
            if (acCurrentData.Id != ModelInformation.InternalDataId.ACCurrentValue)
            {
                return;
            }

            // The time is stored before the validity check, so an invalid item still yields an
            // entry with a real timestamp but a value of 0.0 and the default status.
            _saveDateTime = saveDateTime;

            //交流電流
            if (acCurrentData.IsValueValid)
            {
                // Runs only for a valid item. The value is parsed from its string form using the
                // current culture, and a failed parse leaves 0.0 in the field. For example, a
                // value whose string is "1.25" stores 1.25 under a culture that uses '.' as the
                // decimal separator. The status is copied only on this path.
                double.TryParse(acCurrentData.Value.ToString(), out _acCurrentData);
                _acCurrentStatus = acCurrentData.Status;
            }
        }

        /// <summary>
        /// 交流電流履歴をマージする。
        /// </summary>
        /// <param name="history">交流電流履歴</param>
        public void Merge(ACCurrentHistory history)
        {
            // A null argument throws ArgumentNullException. Otherwise all three fields are
            // overwritten, so the incoming entry's time, value and status fully replace this
            // entry's.
            if (history == null)
            {
                throw new ArgumentNullException();
            }
            _saveDateTime = history.SaveDateTime;
            _acCurrentData = history.ACCurrentData;
            _acCurrentStatus = history.ACCurrentStatus;
        }
        #endregion

        #region IComparable メンバ

        /// <summary>
        /// 同じ型の別のオブジェクトと相対順序について、
        /// 現在のインスタンスを比較します。
        /// </summary>
        /// <param name="obj">比較する別のオブジェクト</param>
        /// <returns>
        /// このインスタンスが <paramref name="obj"/> より小さい場合は -1。
        /// このインスタンスと <paramref name="obj"/>が等しい場合は、 0。
        /// このインスタンスが <paramref name="obj"/> より大きい場合は、 1。
        /// </returns>
        public int CompareTo(object obj)
        {
            // Compares by SaveDateTime only, so two entries at the same time return 0 whatever
            // their values. The argument must be an ACCurrentHistory; any other type makes the
            // cast throw InvalidCastException.
            ACCurrentHistory history = this;
            ACCurrentHistory another = (ACCurrentHistory)obj;
            return history.SaveDateTime.CompareTo(another.SaveDateTime); //日時
        }

        #endregion
    }

}
