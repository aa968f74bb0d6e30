/*
 * Holds one saved adjustment result record with its save time, project name, integer result, error
 * code and a flag, and orders records by save time. The time is stored as a string formatted
 * "yyyy/MM/dd HH:mm:ss", and CompareTo compares those strings. Every field is zero-padded and runs
 * from year down to second in 24-hour form, so string order matches time order.
 */
using System;

namespace TALTEREL.CukAdjustmentResultLog
{
    [Serializable]
    public class CukAdjustmentResultHistory : IComparable
    {
        /// <summary>
        /// Leaves every field at its default, so SaveDateTime stays null until assigned, and
        /// CompareTo needs it set on this instance.
        /// </summary>
        public CukAdjustmentResultHistory() { }

        public CukAdjustmentResultHistory(DateTime saveDateTime, string projectName, int adjustmentResult, 
            string errorCode, bool notHaveLimitNotification)
        {
            _saveDateTime = saveDateTime.ToString("yyyy/MM/dd HH:mm:ss"); 
            _projectName = projectName;
            _adjustmentResult = adjustmentResult;
            _errorCode = errorCode;
            _notHaveLimitNotification = notHaveLimitNotification;
        }

        /// <summary>
        /// 保存日時
        /// </summary>
        public string SaveDateTime
        {
            get { return _saveDateTime; }
            set { _saveDateTime = value; }
        }

        /// <summary>
        /// プロジェクト名
        /// </summary>
        public string ProjectName
        {
            get { return _projectName; }
            set { _projectName = value; }
        }

        /// <summary>
        /// 調整結果
        /// </summary>
        public int AdjustmentResult
        {
            get { return _adjustmentResult; }
            set { _adjustmentResult = value; }
        }


        /// <summary>
        /// エラーコード
        /// </summary>
        public string ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        /// <summary>
        /// CUK制限値通知情報追加判定
        /// </summary>
        public bool NotHaveLimitNotification
        {
            get { return _notHaveLimitNotification; }
            set { _notHaveLimitNotification = value; }
        }

        #region IComparable メンバ

        public int CompareTo(object obj)
        {
            CukAdjustmentResultHistory left = this;
            // A null obj gives a null right and a NullReferenceException on the next line; an
            // object of any other type throws InvalidCastException here.
            CukAdjustmentResultHistory right = (CukAdjustmentResultHistory)obj;
            return left.SaveDateTime.CompareTo(right.SaveDateTime);
        }

        #endregion

        private string _saveDateTime;
        private string _projectName;
        private int _adjustmentResult;
        private string _errorCode;
        private bool _notHaveLimitNotification;
    }
}
