/*
 * Holds one calibration history record as an immutable value built from database values. All five
 * fields are set once in the constructor and exposed as read-only properties. Four of them carry
 * explicit JSON names. EqualsCore and GetHashCode both cover all five fields, so two records built
 * from the same values compare equal and hash alike. That is what lets set operations such as the
 * list's difference step match records across snapshots. IsInvalidObject is the filter the list
 * enumerator consults before yielding a record.
 */
using System;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// 校正履歴情報クラス
    /// </summary>
    [Serializable]
    public sealed class AdjustmentHistoryInfo : DataForSendBase<AdjustmentHistoryInfo>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="saveDateTime">校正完了日時データベース値</param>
        /// <param name="projectName">校正プロジェクト名称データベース値</param>
        /// <param name="adjustmentResult">校正結果データベース値</param>
        /// <param name="errorCode">エラーコードデータベース値</param>
        /// <param name="notHaveLimitNotification">上下限警報件数データベース値</param>
        public AdjustmentHistoryInfo(string saveDateTime, string projectName, int adjustmentResult, string errorCode, bool notHaveLimitNotification)
        {
            SaveDateTime = saveDateTime;
            ProjectName = projectName;
            AdjustmentResult = adjustmentResult;
            ErrorCode = errorCode;
            NotHaveLimitNotification = notHaveLimitNotification;
        }

        /// <summary>
        /// 校正完了日時
        /// </summary>
        [JsonPropertyName("SaveDateTime")]
        public string SaveDateTime { get; }

        /// <summary>
        /// 校正プロジェクト名称
        /// </summary>
        [JsonPropertyName("ProjectName")]
        public string ProjectName { get; }

        /// <summary>
        /// 校正結果
        /// </summary>
        [JsonPropertyName("AdjustmentResult")]
        public int AdjustmentResult { get; }

        /// <summary>
        /// 上下限警報
        /// </summary>
        public bool NotHaveLimitNotification { get; }

        /// <summary>
        /// エラーコード
        /// </summary>
        [JsonPropertyName("ErrorCode")]
        public string ErrorCode { get; }

        /// <summary>
        /// 送らない履歴情報かどうか取得
        /// </summary>
        /// <returns></returns>
        internal bool IsInvalidObject()
        {
            // Every record counts as valid, so the list enumerator and the difference step yield
            // all stored records.
            return false;
        }

        /// <summary>
        /// EqualsメソッドのコアとなるEqualsメソッド
        /// </summary>
        /// <param name="other">比較先の自身クラスオブジェクト</param>
        public override bool EqualsCore(AdjustmentHistoryInfo other)
        {
            // Strings compare by value with ==, so two null names match; this method dereferences
            // other without its own null check.
            return SaveDateTime == other.SaveDateTime
                && ProjectName == other.ProjectName
                && AdjustmentResult == other.AdjustmentResult
                && ErrorCode == other.ErrorCode
                && NotHaveLimitNotification == other.NotHaveLimitNotification;
        }

        public override int GetHashCode()
        {
            // Hashes exactly the fields EqualsCore compares, so equal records get equal hashes;
            // the tuple tolerates null strings.
            return (SaveDateTime, ProjectName, AdjustmentResult, ErrorCode, NotHaveLimitNotification).GetHashCode();
        }
    }
}
