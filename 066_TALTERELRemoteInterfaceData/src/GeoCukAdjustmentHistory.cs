/*
 * Records one finished GiO-CUK adjustment: its date-time string, project name, integer result,
 * error code string and a flag. Each property is a plain pass-through to its private field and is
 * serialized under the property name.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data {
    /// <summary>
    /// GiO-CUK調整済み履歴情報クラス
    /// </summary>
    [DataContract]
    public class GeoCukAdjustmentHistory {
        #region メンバー変数
        /// <summary>
        /// 調整日時
        /// </summary>
        private string _saveDateTime;

        /// <summary>
        /// プロジェクト名
        /// </summary>
        private string _projectName;

        /// <summary>
        /// 調整結果
        /// </summary>
        private int _adjustmentResult;

        /// <summary>
        /// エラーコード
        /// </summary>
        private string _errorCode;

        /// <summary>
        /// トースト
        /// </summary>
        private bool _notHaveLimitNotification;
        #endregion
        #region プロパティ
        /// <summary>
        /// 調整日時
        /// </summary>
        [DataMember]
        public string SaveDateTime {
            // The date-time is kept as a string with no parsing or format check.
            get { return this._saveDateTime; }
            set { this._saveDateTime = value; }
        }
        /// <summary>
        /// プロジェクト名
        /// </summary>
        [DataMember]
        public string ProjectName {
            get { return this._projectName; }
            set { this._projectName = value; }
        }
        /// <summary>
        /// 調整結果
        /// </summary>
        [DataMember]
        public int AdjustmentResult {
            // The result is a bare int, and this class does not interpret its codes.
            get { return this._adjustmentResult; }
            set { this._adjustmentResult = value; }
        }
        /// <summary>
        /// エラーコード
        /// </summary>
        [DataMember]
        public string ErrorCode {
            // The error code defaults to null here, not to an empty string.
            get { return this._errorCode; }
            set { this._errorCode = value; }
        }
        /// <summary>
        /// トースト
        /// </summary>
        [DataMember]
        public bool NotHaveLimitNotification {
            // Defaults to false when no value is set.
            get { return this._notHaveLimitNotification; }
            set { this._notHaveLimitNotification = value; }
        }
        #endregion
    }
}
