using System;
using TelopCommunicator.comm.TelopInterface;

namespace TelopCommunicator.comm {
	/// <summary>
	/// Telopとの通信情報オブジェクト
	/// </summary>
	public class TelopCommParam {
		/// <summary>
		/// Every field starts null and is only set through the constructor or the setters, so any
		/// of them may still be null when a request is built.
		/// </summary>
		private string _uri = null;
		private string _userId = null;
		private string _password = null;
		private string _userAgent = null;
		private string _langCode = null;

		/// <summary>
		/// 接続先URI
		/// </summary>
		public string Uri {
			set { _uri = value; }
			get { return _uri; }
		}

		/// <summary>
		/// ユーザID
		/// </summary>
		public string UserId {
			set { _userId = value; }
			get { return _userId; }
		}

		/// <summary>
		/// パスワード
		/// </summary>
		public string Password {
			set { _password = value; }
			get { return _password; }
		}

		/// <summary>
		/// ユーザーエージェント
		/// </summary>
		public string UserAgent {
			set { _userAgent = value; }
			get { return _userAgent; }
		}

		/// <summary>
		/// 言語コード
		/// </summary>
		public string LanguageCode {
			set { _langCode = value; }
			get { return _langCode; }
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="userId"></param>
		/// <param name="password"></param>
		/// <param name="userAgent"></param>
		/// <param name="langCode"></param>
		public TelopCommParam(string uri, string userId, string password, string userAgent, string langCode)
        {
			// Values are stored as given, with no null checks or trimming; the request URI is
			// built later from Uri, so a null Uri fails only at that point.
			_uri = uri;
			_userId = userId;
			_password = password;
			_userAgent = userAgent;
			_langCode = langCode;
		}
	}

	/// <summary>
	/// Telop通信の応答結果オブジェクト
	/// </summary>
	public class TelopResponse {
		/// <summary>
		/// Undefined is the default, and it is also what a missing HTTP response maps to.
		/// </summary>
		private ResultCode _resultCode = ResultCode.Undefined;
		private string _result = null;

		/// <summary>
		/// 処理結果
		/// </summary>
		public ResultCode ResultCode {
			get { return _resultCode; }
		}

		/// <summary>
		/// 応答内容
		/// </summary>
		public string Result {
			set { _result = value; }
			get { return _result; }
		}

		/// <summary>
		/// Defaults to empty, but the three-argument constructor assigns whatever it is given, so a
		/// null session id replaces this default.
		/// </summary>
		public string SessionID { set; get; } = string.Empty;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="resultCode"></param>
		public TelopResponse(ResultCode resultCode) : this(resultCode, null, null) {
		}

		private string _command = string.Empty;
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="resultCode"></param>
		/// <param name="result"></param>
		public TelopResponse(ResultCode resultCode, string result, string sessionid) {
			_resultCode = resultCode;
			_result = result;
			SessionID = sessionid;
			// Trailing NUL characters are stripped from the body, so "OK\0\0" becomes "OK"; a null
			// result stays null.
			if (_result != null) {
				_result = _result.TrimEnd('\x00');
			}
		}

		public string Command {
			set { _command = value; }
			get { return _command; }
		}

    }


	/// <summary>
	/// Telopとの通信情報オブジェクト
	/// </summary>
	public class TelopSessionCommParam : TelopCommParam {
		/// <summary>
		/// The session id decides whether any cookies are sent: null sends only the fixed cookie,
		/// and an empty string sends none.
		/// </summary>
		private string _sessionId = null;

		/// <summary>
		/// セッションID
		/// </summary>
		public string SessionId {
			set { _sessionId = value; }
			get { return _sessionId; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="uri"></param>
		/// <param name="userId"></param>
		/// <param name="password"></param>
		/// <param name="sessionId"></param>
		/// <param name="userAgent"></param>
		/// <param name="langCode"></param>
		public TelopSessionCommParam(string uri, string userId, string password, string sessionId, string userAgent, string langCode) : base(uri, userId, password, userAgent, langCode) {
			_sessionId = sessionId;
		}
	}
}
