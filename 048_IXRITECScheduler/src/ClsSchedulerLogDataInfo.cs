namespace IXRITECScheduler
{
    /// <summary>
    /// Scheduler log data management class
    /// </summary>
    public class ClsSchedulerLogDataInfo
    {
        #region Instance variable declaration area
        /// <summary>
        /// Number
        /// </summary>
        private string _number;

        /// <summary>
        /// Checked Time
        /// </summary>
        private string _checkedTime;

        /// <summary>
        /// Message
        /// </summary>
        private string _message;
        #endregion

        #region Define property

        ///<summary>Logデータに保存されているNumber.</summary>
        public string Number { get { return _number; } set { _number = value; } }

        ///<summary>Checked time.</summary>
        public string CheckedTime { get { return _checkedTime; } set { _checkedTime = value; } }

        ///<summary>Message.</summary>
        public string Message { get { return _message; } set { _message = value; } }
        #endregion
    }
}
