using System.Runtime.Serialization;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// ライセンスファイル取得操作要求
    /// </summary>
    [DataContract]
    public class CheckLicenseWithFileRequest
    {
        /// <summary>
        /// ライセンスファイルパス
        /// </summary>
        [DataMember]
        public string LicenseFilePath { get; set; }
    }
}
