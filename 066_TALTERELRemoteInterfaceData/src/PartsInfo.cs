using System.Xml.Serialization;
using System.Runtime.Serialization;
using TALTEREL.ModelInformation;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// メンテナンス情報
    /// </summary>
    [DataContractAttribute]
    public class PartsInfo
    {
        /// <summary>
        /// パーツID
        /// </summary>
        [DataMemberAttribute]
        public string PartsID { get; set; }

        /// <summary>
        /// パーツのタイプ
        /// </summary>
        [DataMemberAttribute]
        public PartsType PartsType { get; set; }
    }
}
