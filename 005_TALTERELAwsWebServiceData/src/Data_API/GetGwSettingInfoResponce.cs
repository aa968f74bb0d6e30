using TALTEREL.RemoteInterface.Data;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// ゲートウェイ設定情報取得レスポンスクラス
    /// </summary>
    [DataContract]
    public class GetGwSettingInfoResponce
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        [DataMember()]
        public ErrorId Result { get; set; }

        /// <summary>
        /// ゲートウェイ設定情報
        /// </summary>
        [DataMember()]
        public GwSetting Info { get; set; }
    }
}
