/*
 * Carries a device temperature history query: the session ID inherited from EndRequest, a device
 * ID, and the start and end times as text. Only the text crosses the wire. StartDate and EndDate
 * have no DataMember; each read parses the text with one fixed invariant-culture pattern and falls
 * back to the widest bound when parsing fails. The private constructor keeps outside code from
 * creating instances with new.
 */
using TALTEREL.RemoteInterface.Data.Data_API;
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// デバイス温度履歴情報リクエスト
    /// </summary>
    [DataContract]
    public class DeviceTemperatureHistoryRequest : EndRequest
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
        public Guid DeviceId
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
                // TryParseExact needs the whole string to match the pattern, so a null value, a
                // missing seconds part or a different separator all fail. It returns false in
                // these cases rather than throwing.
                if (!DateTime.TryParseExact(
                    _startDateTime,
                    DATE_TIME_FORMAT,
                    DateTimeFormatInfo.InvariantInfo,
                    DateTimeStyles.NoCurrentDateDefault,
                    out date))
                {
                    // A start that cannot be parsed becomes the earliest possible DateTime, so it
                    // sets no lower limit on the range.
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
                    // An end that cannot be parsed becomes the latest possible DateTime; if both
                    // bounds fail, the range covers every time.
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
        private DeviceTemperatureHistoryRequest()
        {
        }
        #endregion
    }
}
