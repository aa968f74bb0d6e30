/*
 * Sends a temperature information setting change as two settings objects: the values before the
 * change and the values after it.
 */
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// 温度情報設定リクエストクラス
    /// </summary>
    [DataContract]
    public class TemperatureInfoSettingRequest : SessionRequest
    {
        /// <summary>
        /// オブジェクトコンストラクタ
        /// </summary>
        public TemperatureInfoSettingRequest()
        {
            // Both objects are created here, so a request made with new holds no null settings on
            // either side.
            this.SrcData = new RemoteInterface.Data.TemperatureInfoSetting();
            this.ChangedData = new RemoteInterface.Data.TemperatureInfoSetting();
        }

        /// <summary>
        /// 温度情報設定-変更前情報
        /// </summary>
        [DataMember()]
        public RemoteInterface.Data.TemperatureInfoSetting SrcData { get; set; }

        /// <summary>
        /// 温度情報設定-変更後情報
        /// </summary>
        [DataMember()]
        public RemoteInterface.Data.TemperatureInfoSetting ChangedData { get; set; }
    }
}
