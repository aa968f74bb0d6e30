/*
 * Holds the connection settings that one request needs: the base address, credentials, user agent
 * and language code. The constructor copies them without checks, and every property can also be
 * set. Request classes keep a reference to this object and read it when Execute builds the
 * request, so changes made before that point take effect.
 */
using System;

namespace FlatContentCommunicator.comm
{
    public class FlatContentCommParam
    {
        #region フィールド
        
        private String _uri;
        private String _userId;
        private String _password;
        private String _userAgent;
        private String _langCode;

        #endregion


        #region プロパティ

        /// <summary>
        /// sまもろうくんひょうじαへのURI
        /// </summary>
        public String Uri
        {
            // Base address; request classes trim its trailing slashes and append their interface
            // name.
            get { return _uri; }
            set { _uri = value; }
        }

        /// <summary>
        /// ユーザID
        /// </summary>
        public String UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        /// <summary>
        /// パスワード
        /// </summary>
        public String Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// ユーザエージェント
        /// </summary>
        public String UserAgent
        {
            get { return _userAgent; }
            set { _userAgent = value; }
        }
        /// <summary>
        /// 言語コード
        /// </summary>
        public String LanguageCode
        { 
            // Passed to the HTTP request parameters together with the user agent; no format is
            // enforced here.
            get { return _langCode; } 
            set { _langCode = value; }
        }

        #endregion


        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="uri"></param>
        public FlatContentCommParam(String uri, String userId, String password, string userAgent, string langCode)
        {
            _uri = uri;
            _userId = userId;
            _password = password;
            _userAgent = userAgent;
            _langCode = langCode;
        }

        #endregion

    }
}
