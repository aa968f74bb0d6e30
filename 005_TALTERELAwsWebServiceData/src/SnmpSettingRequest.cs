/*
 * Sends an SNMP setting change as a pair of settings: the values before the change and the values
 * after it.
 */
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// SNMP設定リクエストクラス
    /// </summary>
    [DataContract]
    public class SnmpSettingRequest : SessionRequest
    {
        /// <summary>
        /// オブジェクトコンストラクタ
        /// </summary>
        public SnmpSettingRequest()
        {
            // Both sides start as new empty setting objects, so a request built with new never
            // holds null for either.
            this.SrcData = new RemoteInterface.Data.SnmpSetting();
            this.ChangedData = new RemoteInterface.Data.SnmpSetting();
        }

        /// <summary>
        /// SNMP設定-変更前情報
        /// </summary>
        [DataMember()]
        public RemoteInterface.Data.SnmpSetting SrcData { get; set; }

        /// <summary>
        /// SNMP設定-変更後情報
        /// </summary>
        [DataMember()]
        public RemoteInterface.Data.SnmpSetting ChangedData { get; set; }
    }
}
