using System.Runtime.Serialization;

namespace TALTEREL.AwsWebService.Data.Data_API
{
    /// <summary>
    /// 認証 リクエスト
    /// </summary>
    [DataContract]
    public class StartRequest
    {
        #region プロパティ
        /// <summary>
        /// ユーザ
        /// </summary>
        [DataMember()]
        public string user { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        [DataMember()]
        public string password { get; set; }
        #endregion
    }
}
