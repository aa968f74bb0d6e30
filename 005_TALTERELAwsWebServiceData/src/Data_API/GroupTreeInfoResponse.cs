using TALTEREL.RemoteInterface.Data.Data_API;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// グループツリー取得レスポンスクラス
    /// </summary>
    [DataContract]
    public class GroupTreeInfoResponse
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        [DataMember()]
        public ErrorId Result { get; set; }

        /// <summary>
        /// グループツリー情報
        /// </summary>
        [DataMember()]
        public GroupTreeInfo TreeInfo { get; set; }
    }
}
