using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// パーツレポート情報クラス
    /// </summary>
    [DataContractAttribute]
    public class PartsReportInfo
    {
        /// <summary>
        /// パーツID
        /// </summary>
        [DataMemberAttribute]
        public string PartsId { get; set; }

        /// <summary>
        /// パーツ名
        /// </summary>
        [DataMemberAttribute]
        public string Name { get; set; }

        /// <summary>
        /// 有効
        /// </summary>
        [DataMemberAttribute]
        public bool Valid { get; set; }

        /// <summary>
        /// 値
        /// </summary>
        [DataMemberAttribute]
        public double Value { get; set; }
    }
}
