/*
 * Carries a temperature history query for one device, whose ID is stored under the Id property,
 * with start and end times sent as text. StartDate and EndDate are not serialized. Each read
 * parses the text with the fixed invariant-culture pattern and falls back to the widest bound on
 * failure. The private constructor leaves no way to create an instance with new outside the class.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// 温度履歴リクエストクラス
    /// </summary>
    [DataContract]
    public class TemperatureHistoryRequest : SessionRequest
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
                // The pattern must match in full. Text holding both a date and a time in the
                // yyyy/MM/dd HH:mm:ss layout parses. Null, empty text, or a value with only hours
                // and minutes makes the call return false without throwing.
                if (!DateTime.TryParseExact(
                    _startDateTime,
                    DATE_TIME_FORMAT,
                    DateTimeFormatInfo.InvariantInfo,
                    DateTimeStyles.NoCurrentDateDefault,
                    out date))
                {
                    // An unparsable start becomes DateTime.MinValue, placing no lower limit on the
                    // requested period.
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
                    // An unparsable end becomes DateTime.MaxValue; with neither bound readable,
                    // the period runs from the earliest to the latest DateTime.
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
        private TemperatureHistoryRequest()
        {
        }
        #endregion
    }
}
