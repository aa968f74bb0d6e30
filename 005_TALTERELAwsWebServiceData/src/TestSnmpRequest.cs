/*
 * Carries SNMP and trap settings for a test, sent together as two separate objects. The
 * constructor creates both, so a request made with new holds neither as null.
 */
using TALTEREL.RemoteInterface.Data;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// SNMPテストリクエストクラス
    /// </summary>
    [DataContract()]
    public class TestSnmpRequest : SessionRequest
    {
        /// <summary>
        /// オブジェクト コンストラクタ
        /// </summary>
        public TestSnmpRequest()
        {
            this.Snmp = new SnmpSetting();
            this.Trap = new TrapSetting();
        }

        /// <summary>
        /// SNMP設定
        /// </summary>
        [DataMember()]
        public SnmpSetting Snmp { get; set; }

        /// <summary>
        /// TRAP設定
        /// </summary>
        [DataMember()]
        public TrapSetting Trap { get; set; } 
    }
}
