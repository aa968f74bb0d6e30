using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// ライセンスファイルライセンス情報
    /// </summary>
    [DataContract]
    public class FileLicenseInfo
    {
        /// <summary>
        /// License
        /// </summary>
        [DataMember]
        public LMLicense[] License { get; set; }
    }
}
