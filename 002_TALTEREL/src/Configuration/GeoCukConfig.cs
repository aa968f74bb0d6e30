/*
 * Holds a service user name, initially "Administrator", and a request string, initially empty;
 * both properties store any value as given, null included.
 */
using System;

namespace TALTEREL.Configuration
{
    /// <summary>
    /// サービスユーザー情報設定情報
    /// </summary>
    [System.Serializable]
    public class GeoCukConfig
    {
        /// <summary>サービスユーザー情報設定の初期値にAdministratorを指定</summary>
        public const string DEFAULT_USER = "Administrator";

        /// <summary>サービスユーザー情報を保持</summary>
        private string _userName = DEFAULT_USER;

        /// <summary>使用許可リクエストを保持</summary>
        private string _requestData = string.Empty;

        /// <summary>
        /// サービスユーザー情報設定処理
        /// </summary>
        public string User
        {
            set { _userName = value; }

            get { return _userName; }
        }

        /// <summary>
        /// リクエスト設定処理
        /// </summary>
        public string Request
        {
            // No length limit is applied here, unlike the string settings that go through
            // Utility.GetLimitedString.
            set { _requestData = value; }

            get { return _requestData; }
        }
    }
}
