using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data.DigitalLink
{
    /// <summary>
    /// 入力ステータスデータ
    /// </summary>
    [DataContract]
    public class InputStatus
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

        /// <summary>
        /// 入力選択
        /// </summary>
        [DataMember]
        public bool SelectInput { get; set; }
    }
}
