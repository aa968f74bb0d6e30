/*
 * Result of one request: a ResultCode, the response body text, the session ID the server returned,
 * and a settable Command value.
 */
using System;

namespace FlatContentCommunicator.comm
{
    /// <summary>
    /// レスポンス
    /// </summary>
    public class FlatContentResponse
    {
        #region フィールド

        private ResultCode _resultCode;
        private String _result;
        /// <summary>
        /// The empty-string initializer is overwritten by every constructor, so SessionID is null
        /// when the response is built from a code alone.
        /// </summary>
        private String _sessionID = String.Empty;
        private String _command = String.Empty;

        #endregion


        #region プロパティ

        /// <summary>
        /// 結果コード
        /// </summary>
        public ResultCode ResultCode
        {
            // Read-only; fixed at construction.
            get { return _resultCode; }
        }

        public String Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// セッションID
        /// </summary>
        public String SessionID
        {
            get { return _sessionID; }
            set { _sessionID = value; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="resultCode"></param>
        public FlatContentResponse(ResultCode resultCode)
            : this(resultCode, null, null)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="resultCode"></param>
        /// <param name="result"></param>
        public FlatContentResponse(ResultCode resultCode, String result, String sessionid)
        {
            _resultCode = resultCode;
            _result = result;
            _sessionID = sessionid;
            if(_result != null)
            {
                // Trailing NUL characters are removed from the body: OK followed by two NULs
                // becomes OK.
                _result = _result.TrimEnd('\0');
            }
        }

        #endregion

        #region プロパティ

        public String Command
        {
            get { return _command; }
            set { _command = value; }
        }

        #endregion
    }
}
