using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data.DigitalLink
{
    /// <summary>
    /// 出力ステータスデータ
    /// </summary>
    [DataContract]
    public class OutputStatus
    {
        /// <summary>
        /// ショート名
        /// </summary>
        [DataMember]
        public string ShortName { get; set; }

        /// <summary>
        /// ロング名
        /// </summary>
        [DataMember]
        public string LongName { get; set; }

        /// <summary>
        /// 信号名
        /// </summary>
        [DataMember]
        public string SignalName { get; set; }
    }
}
