using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// 言語情報
    /// </summary>
    [DataContractAttribute]
    public class LanguageInfo
    {
        /// <summary>
        /// 言語
        /// </summary>
        [DataMemberAttribute]
        public LanguageKind Language { get; set; }
    }
}
