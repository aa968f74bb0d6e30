using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// GiO-CUKWebサービス起動状況クラス
    /// </summary>
    [DataContract]
    public class GeoCukWebServiceState
    {
        /// <summary>
        /// GiO-CUK Webサービス起動中
        /// </summary>
        [DataMember]
        public bool IsRunningCukWebService { get; set; }
    }
}
