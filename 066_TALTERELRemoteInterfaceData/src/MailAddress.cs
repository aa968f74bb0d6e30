using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// メールアドレスクラス
    /// </summary>
    [DataContractAttribute]
    public class MailAddress
    {
        /// <summary>
        /// 使用
        /// </summary>
        [DataMemberAttribute]
        public bool UseAddress { get; set; }

        /// <summary>
        /// アドレス
        /// </summary>
        [DataMemberAttribute]
        public string Address { get; set; }
    }
}
