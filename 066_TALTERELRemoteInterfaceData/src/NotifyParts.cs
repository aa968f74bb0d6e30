using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// 障害予兆通知パーツクラス
    /// </summary>
    [DataContractAttribute]
    public class NotifyParts
    {
        /// <summary>
        /// 交換
        /// </summary>
        [DataMemberAttribute]
        public bool Replace { get; set; }

        /// <summary>
        /// 清掃
        /// </summary>
        [DataMemberAttribute]
        public bool Cleaning { get; set; }

        /// <summary>
        /// オーバーホール
        /// </summary>
        [DataMemberAttribute]
        public bool Overhaul { get; set; }
    }

}
