using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// メンテナンス情報レスポンスクラス
    /// </summary>
    [DataContractAttribute]
    public class MaintenanceInfoResponse
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        [DataMemberAttribute]
        public ErrorId Result { get; set; }

        /// <summary>
        ///  メンテナンス情報
        /// </summary>
        [DataMemberAttribute]
        public MaintenanceInfo Info { get; set; }
    }
}
