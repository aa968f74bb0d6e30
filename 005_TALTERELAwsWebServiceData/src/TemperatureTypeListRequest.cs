/*
 * Asks for the list of temperature kinds of one device. The device ID travels under the Id
 * property. The private constructor stops outside code from creating instances with new.
 */
using System;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// 温度種類リストリクエストクラス
    /// </summary>
    [DataContract]
    public class TemperatureTypeListRequest : SessionRequest
    {
        #region データメンバ
        /// <summary>
        /// デバイスID
        /// </summary>
        private Guid _deviceId;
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
        #endregion
        #region コンストラクタ
        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        private TemperatureTypeListRequest()
        {
        }
        #endregion
    }
}
