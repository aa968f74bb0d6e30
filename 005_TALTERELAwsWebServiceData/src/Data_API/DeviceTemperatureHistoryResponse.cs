/*
 * Returns a device temperature history as a result code plus a list of entries. The list field
 * starts empty, and the setter turns null into a new empty list.
 */
using TALTEREL.RemoteInterface.Data.Data_API;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// デバイス温度履歴情報リクエストサーバーのレスポンスクラス
    /// </summary>
    [DataContract]
    public class DeviceTemperatureHistoryResponse
    {
        #region データメンバ
        /// <summary>
        /// 処理結果
        /// </summary>
        private ErrorId _result;
        #endregion

        #region プロパティ
        /// <summary>
        /// 処理結果取得・設定
        /// </summary>
        [DataMember()]
        public ErrorId Result
        {
            get
            {
                return (_result);
            }
            set
            {
                _result = value;
            }
        }

        /// <summary>
        /// 温度情報リスト取得・設定
        /// </summary>
        [DataMember()]
        public List<DeviceTemperatureHistoryInfo> Info
        {
            get
            {
                // When the field is null, the getter hands back a new empty list without storing
                // it, so items added to that returned list are not kept.
                return
                    _info != null ?
                    _info :
                    new List<DeviceTemperatureHistoryInfo>();
            }
            set
            {
                _info = value != null ?
                    value :
                    new List<DeviceTemperatureHistoryInfo>();
            }
        }

        List<DeviceTemperatureHistoryInfo> _info = new List<DeviceTemperatureHistoryInfo>();
        #endregion
    }
}
