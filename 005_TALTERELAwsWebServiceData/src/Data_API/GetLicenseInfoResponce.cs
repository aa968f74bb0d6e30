using TALTEREL.RemoteInterface.Data;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// ライセンス情報取得クラス
    /// </summary>
    [DataContract]
    public class GetLicenseInfoResponce
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        [DataMember()]
        public ErrorId Result { get; set; }

        /// <summary>
        /// ライセンス情報
        /// </summary>
        [DataMember()]
        public RemoteLicenseInfo Info { get; set; }
    }
}
