using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// 最終接続日時クラス
    /// </summary>
    [DataContractAttribute]
    public class LastUpdateDate
    {
        /// <summary>
        /// 日付
        /// </summary>
        [DataMemberAttribute]
        public string Date { get; set; }
    }
}
