using TALTEREL.RemoteInterface.Data;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// ユーザ一覧取得レスポンスクラス
    /// </summary>
    [DataContract()]
    public class UserListResponse
    {
        /// <summary>
        /// 処理結果
        /// </summary>
        [DataMember()]
        public ErrorId Result { get; set; }

        /// <summary>
        /// ユーザ情報リスト
        /// </summary>
        [DataMember()]
        public List<UserInfo> Info { get; set; }
    }
}
