/*
 * Reports one status read of a linked device: a result code, model name, input and output lists,
 * and unsigned readings and settings.
 */
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data.DigitalLink
{
    /// <summary>
    /// No constructor sets the lists, so both status lists are null until assigned.
    /// </summary>
    [DataContract]
    public class DigitalLinkStatus
    {
        [DataMember]
        public DigitalLinkComStatus Result { get; set; }

        [DataMember]
        public string ModelName { get; set; }

        /// <summary>
        /// 入力ステータスリスト
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<InputStatus> InputStatusList { get; set; }

        /// <summary>
        /// 出力ステータスリスト
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<OutputStatus> OutputStatusList { get; set; }

        /// <summary>
        /// FanRpm and FanWarningRpm are unsigned, so neither can hold a negative value.
        /// </summary>
        [DataMember]
        public uint FanRpm { get; set; } //ファン回転数

        [DataMember]
        public uint FanWarningRpm { get; set; } //ファン回転数下限値設定

        [DataMember]
        public uint ClosedCaption { get; set; }

        [DataMember]
        public uint Computer1Input { get; set; } //パソコン1端子入力指定
    }
}
