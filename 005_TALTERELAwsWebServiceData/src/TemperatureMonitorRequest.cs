/*
 * Asks for recent temperature readings of one device, given a device ID and a window length in
 * whole minutes. Range has no DataMember, so only the minute count is sent. Range turns that count
 * into a TimeSpan on each read. The private constructor keeps outside code from using new.
 */
using System;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// 温度モニタリクエストクラス
    /// </summary>
    [DataContract]
    public class TemperatureMonitorRequest : SessionRequest
    {
        #region データメンバ
        /// <summary>
        /// デバイスID
        /// </summary>
        private Guid _deviceId;

        /// <summary>
        /// 取得する温度情報の範囲
        /// </summary>
        private int _rangeMinutes;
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
        /// 取得する温度情報の範囲分取得
        /// </summary>
        [DataMember()]
        public int RangeMinutes
        {
            get
            {
                return (_rangeMinutes);
            }
            set
            {
                _rangeMinutes = value;
            }
        }

        /// <summary>
        /// 温度情報取得範囲取得
        /// </summary>
        public TimeSpan Range
        {
            get
            {
                // The count goes into the minutes argument with zero hours and seconds. So 90
                // gives 1:30:00, 0 gives an empty span, and a negative value gives a negative
                // span.
                return (new TimeSpan(0, _rangeMinutes, 0));
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        private TemperatureMonitorRequest()
        {
        }
        #endregion
    }
}
