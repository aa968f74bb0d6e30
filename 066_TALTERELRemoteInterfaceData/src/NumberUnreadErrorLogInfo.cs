using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// 未読エラーログの数
    /// </summary>
    [DataContractAttribute]
    public class NumberUnreadErrorLogInfo
    {
        /// <summary>
        /// 未読エラーログの数
        /// </summary>
        [DataMemberAttribute]
        public int Number { get; set; }
    }
}
