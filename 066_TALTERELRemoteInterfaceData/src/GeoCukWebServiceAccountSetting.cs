using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// CUK用WebサービスアカウントSCP格納用クラス
    /// </summary>
    [DataContract]
    public class GeoCukWebServiceAccountSetting
    {
        /// <summary>
        /// CUK用Webサービスユーザ
        /// </summary>
        /// <remarks>GET command</remarks>
        [DataMember]
        public string User { get; set; }

        /// <summary>
        /// CUK用Webサービスリクエスト
        /// </summary>
        /// <remarks>SET command</remarks>
        [DataMember]
        public string Request { get; set; }
    }
}
