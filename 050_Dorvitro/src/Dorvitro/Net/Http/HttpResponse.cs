/*
 * Serializable result of one send, filled by MethodBase: error id, status code, body text, cookies
 * and a session ID taken from Set-Cookie.
 */
#region Using Directives

using System;
using System.Net;

#endregion

namespace Dorvitro.Net.Http
{
	/// <summary>
	/// HTTP(S)レスポンスクラス.
	/// </summary>
	[Serializable]
	public class HttpResponse
	{
		#region Candidate Attributes

		/// <summary>
		/// Starts as Undefined; MethodBase.Send reports an Undefined id on a stopped request as
		/// Canceled.
		/// </summary>
		private ErrorId _errorId = Http.ErrorId.Undefined;
		private String _result;
		private HttpStatusCode _statusCode;
		private CookieCollection _cookies;
		private String _sessionId;

		#endregion

		#region Characteristic Operations

		public ErrorId ErrorId
		{
			get { return _errorId; }
			set { _errorId = value; }
		}

		public String Result
		{
			get { return _result; }
			set { _result = value; }
		}

		public HttpStatusCode StatusCode
		{
			get { return _statusCode; }
			set { _statusCode = value; }
		}

		public CookieCollection Cookies
		{
			get { return _cookies; }
			set { _cookies = value; }
		}

		public String SessionID
		{
			get { return _sessionId; }
			set { _sessionId = value; }
		}

		#endregion

	}
}
