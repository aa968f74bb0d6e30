/*
 * Holds one timestamped AC voltage sample as an integer, plus its error status, built from a
 * projector internal data item whose Id must be ACVoltage. Values are exposed through public
 * read/write properties, so the type can be serialized and filled back in. Merge overwrites an
 * entry in place with another entry's values. CompareTo orders entries by SaveDateTime alone.
 * ACVoltageHistoryList collects these entries for one device.
 */
using System;
using System.Xml.Serialization;



namespace TALTEREL.ACVoltageLog
{
    /// <summary>
    /// 交流電圧履歴クラス
    /// </summary>
    [Serializable]
    public class ACVoltageHistory : IComparable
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
        /// 交流電圧
        /// </summary>
        private int _acVoltageData;

        /// <summary>
        /// 交流電圧
        /// </summary>
        public int ACVoltageData
        {
            get { return _acVoltageData; }
            set { _acVoltageData = value; }
        }

        /// <summary>
        /// 交流電圧状態
        /// </summary>
        private ProjectorInformation.ProjectorInternalData.ErrorStatus _acVoltageStatus; 

        /// <summary>
        /// 交流電圧状態
        /// </summary>
        public ProjectorInformation.ProjectorInternalData.ErrorStatus ACVoltageStatus
        {
            get { return _acVoltageStatus; }
            set { _acVoltageStatus = value; }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public ACVoltageHistory()
        {
        }

        /// <summary>
        /// 指定コンストラクタ
        /// </summary>
        /// <param name="saveDateTime">記録日時</param>
        /// <param name="acvoltageData">交流電圧データ</param>
        public ACVoltageHistory(DateTime saveDateTime, ProjectorInformation.ProjectorInternalData acvoltageData)
        {
            // An item with any other Id makes the constructor return at once, leaving every field
            // at its default: DateTime.MinValue, 0 and the zero value of ErrorStatus.
            if (acvoltageData.Id != ModelInformation.InternalDataId.ACVoltage)
            {
                return;
            }

            // The time is stored before the validity check, so an invalid item still yields an
            // entry with a real timestamp but a value of 0 and the default status.
            _saveDateTime = saveDateTime;

            //交流電圧
            if (acvoltageData.IsValueValid)
            {
                // Runs only for a valid item. The value is parsed as an integer from its string
                // form, and a failed parse leaves 0. For example, "100" stores 100, while "100.5"
                // does not parse and stores 0. The status is copied only on this path.
                int.TryParse(acvoltageData.Value.ToString(), out _acVoltageData);
                _acVoltageStatus = acvoltageData.Status;
            }
        }

        /// <summary>
        /// 交流電圧履歴をマージする。
        /// </summary>
        /// <param name="history">交流電圧履歴</param>
        public void Merge(ACVoltageHistory history)
        {
            // A null argument throws ArgumentNullException. Otherwise all three fields are
            // overwritten by the incoming entry's time, voltage and status.
            if (history == null)
            {
                throw new ArgumentNullException();
            }
            _saveDateTime = history.SaveDateTime;
            _acVoltageData = history.ACVoltageData;
            _acVoltageStatus = history.ACVoltageStatus;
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
            // Compares by SaveDateTime only, so two entries at the same time return 0. The
            // argument must be an ACVoltageHistory; any other type makes the cast throw
            // InvalidCastException.
            ACVoltageHistory history = this;
            ACVoltageHistory another = (ACVoltageHistory)obj;
            return history.SaveDateTime.CompareTo(another.SaveDateTime); //日時
        }

        #endregion
    }

}
