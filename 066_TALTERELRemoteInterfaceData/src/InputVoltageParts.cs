using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    [DataContract]
    public class InputVoltageParts
    {
        /// <summary>
        /// 入力電圧ステータス
        /// </summary>
        public enum InputVoltageStatus
        {
            /// <summary>正常</summary>
            Normal = 0,
            /// <summary>異常</summary>
            Abnormal = 1,
            // The name that other versions of the callers use for the same value.
            AnyError = Abnormal,
        }

        [DataMember]
        public string InputVoltage { get; set; }

        [DataMember]
        public InputVoltageStatus Status { get; set; }

        /// <summary>
        /// These defaults apply only to objects built in code. DataContractSerializer skips
        /// constructors, so an omitted InputVoltage deserializes as null.
        /// </summary>
        public InputVoltageParts()
        {
            InputVoltage = "---";
            Status = InputVoltageStatus.Normal;
        }
    }
}
