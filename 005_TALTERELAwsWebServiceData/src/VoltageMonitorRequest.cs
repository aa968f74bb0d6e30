/*
 * Asks for the latest voltage readings of one device within a window given in whole minutes. Range
 * converts that count to a TimeSpan and is not itself serialized. The private constructor keeps
 * outside code from using new.
 */
using System;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// 電圧モニタリクエストクラス
    /// </summary>
    [DataContract]
    public class VoltageMonitorRequest : SessionRequest
    {
        #region データメンバ
        /// <summary>
        /// デバイスID
        /// </summary>
        private Guid _deviceId;

        /// <summary>
        /// 取得する電圧情報の範囲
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
        /// 取得する電圧情報の範囲分取得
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
        /// 電圧情報取得範囲取得
        /// </summary>
        public TimeSpan Range
        {
            get
            {
                // The count goes into the minutes slot with zero hours and seconds. So 45 gives
                // 0:45:00, 150 gives 2:30:00, and a negative count gives a negative span.
                return (new TimeSpan(0, _rangeMinutes, 0));
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        private VoltageMonitorRequest()
        {
        }
        #endregion
    }
}
