/*
 * Carries a voltage history query for one device, whose ID is held under the Id property. The
 * start and end of the period are sent as text in a fixed yyyy/MM/dd HH:mm:ss layout. StartDate
 * and EndDate are computed on every read and are not serialized. The private constructor keeps
 * outside code from creating instances with new.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// 電圧履歴リクエストクラス
    /// </summary>
    [DataContract]
    public class VoltageHistoryRequest : SessionRequest
    {
        #region データ定数
        /// <summary>
        /// 日時 文字列フォーマット
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyy/MM/dd HH:mm:ss";
        #endregion

        #region データメンバ
        /// <summary>
        /// デバイスID
        /// </summary>
        private Guid _deviceId;

        /// <summary>
        /// 取得開始日時
        /// </summary>
        private String _startDateTime;

        /// <summary>
        /// 取得終了日時
        /// </summary>
        private String _endDateTime;
        #endregion

        #region プロパティ
        /// <summary>
        /// デバイスID取得
        /// </summary>
        [DataMember()]
        public Guid Id
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        /// <summary>
        /// 取得開始日時取得
        /// </summary>
        [DataMember()]
        public String StartDateTime
        {
            get
            {
                return (_startDateTime);
            }
            set
            {
                _startDateTime = value;
            }
        }

        /// <summary>
        /// 取得開始日時DateTime取得
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                DateTime date;
                // Exact parsing with the invariant culture accepts only text in that layout, with
                // slash and colon separators under any server locale. Null, empty or partial text
                // returns false rather than throwing. The format always includes a date, so
                // NoCurrentDateDefault does not change the result for text that parses.
                if (!DateTime.TryParseExact(
                    _startDateTime,
                    DATE_TIME_FORMAT,
                    DateTimeFormatInfo.InvariantInfo,
                    DateTimeStyles.NoCurrentDateDefault,
                    out date))
                {
                    // A failed start parse gives DateTime.MinValue, so the period has no lower
                    // limit.
                    date = DateTime.MinValue;
                }
                return (date);
            }
        }

        /// <summary>
        /// 取得終了日時取得
        /// </summary>
        [DataMember()]
        public string EndDateTime
        {
            get
            {
                return (_endDateTime);
            }
            set
            {
                _endDateTime = value;
            }
        }

        /// <summary>
        /// 取得終了日時DateTime取得
        /// </summary>
        public DateTime EndDate
        {
            get
            {
                DateTime date;
                if (!DateTime.TryParseExact(
                    _endDateTime,
                    DATE_TIME_FORMAT,
                    DateTimeFormatInfo.InvariantInfo,
                    DateTimeStyles.NoCurrentDateDefault,
                    out date))
                {
                    // A failed end parse gives DateTime.MaxValue; if both fail, the period runs
                    // from the earliest to the latest DateTime.
                    date = DateTime.MaxValue;
                }
                return (date);
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        private VoltageHistoryRequest()
        {
        }
        #endregion
    }
}
