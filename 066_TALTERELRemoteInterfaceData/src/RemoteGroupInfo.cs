using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// グループ登録用情報クラス
    /// </summary>
    [DataContractAttribute]
    public class RemoteGroupInfo
    {
        /// <summary>
        /// グループ名
        /// </summary>
        [DataMemberAttribute]
        public string Name { get; set; }

        /// <summary>
        /// メモ1
        /// </summary>
        [DataMemberAttribute]
        public string Memo1 { get; set; }
    }
}
