/*
 * Connection settings for session requests: the shared settings plus a session ID, which the
 * session base class turns into cookies. An empty ID means no cookies; a null ID means only the
 * fixed cookie is sent.
 */
using System;

namespace FlatContentCommunicator.comm
{
    /// <summary>
    /// セッション共通アップロードパラメータ
    /// </summary>
    public class FlatContentSessionCommParam : FlatContentCommParam
    {
        #region フィールド

        private String _sessionId;

        #endregion


        #region プロパティ

        /// <summary>
        /// セッションID
        /// </summary>
        public String SessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }

        #endregion


        #region コンストラクタ

        public FlatContentSessionCommParam(String uri, String userId, String password, String sessionId, string userAgent, string langCode)
            : base(uri, userId, password, userAgent, langCode)
        {
            _sessionId = sessionId;
        }

        #endregion
    }
}
