/*
 * Holds what MethodBase needs to build a request: URI, optional credentials and cookie container,
 * form parameters, encoding, User-Agent and Accept-Language value. The constructors chain down to
 * the six-argument one, which is the only one that fills fields. PostParams, GetParams and Cookies
 * are set afterwards through their properties.
 */
#region Using Directives

using System;
using System.Net;
using System.Text;

#endregion

namespace Dorvitro.Net.Http
{
	/// <summary>
	/// HTTP(S)リクエストパラメータクラス.
	/// </summary>
	public class HttpRequestParam
	{
		#region Candidate Attributes

		private String _uri;
		private ICredentials _credentials;
		private CookieContainer _cookies;

		private PostParam[] _postParams;
		private GetParam[] _getParams;
		/// <summary>
		/// Starts as UTF-8, but the six-argument constructor overwrites it with its argument, even
		/// a null one.
		/// </summary>
		private Encoding _encoding = DEFAULT_ENCODING;
		private String _userAgent;
		private String _languageCode;

		#endregion

		#region Characteristic Operations

		public String Uri
		{
		    get { return _uri; }
		    set { _uri = value; }
		}

		public ICredentials Credentials
		{
		    get { return _credentials; }
		    set { _credentials = value; }
		}

		public CookieContainer Cookies
		{
			get { return _cookies; }
			set { _cookies = value; }
		}

		public PostParam[] PostParams
		{
		    get { return _postParams; }
		    set { _postParams = value; }
		}

		public GetParam[] GetParams
		{
		    get { return _getParams; }
		    set { _getParams = value; }
		}

		public Encoding Encoding
		{
		    get { return _encoding; }
		    set { _encoding = value; }
		}

		public String UserAgent
		{
		    get { return _userAgent; }
		    set { _userAgent = value; }
		}

		public String LanguageCode
		{
		    get { return _languageCode; }
		    set { _languageCode = value; }
		}

		#endregion

		#region Definitions

		private static readonly Encoding DEFAULT_ENCODING = Encoding.UTF8;

		#endregion

		#region Constructors

		/// <summary>
		/// Passes nulls for everything except the URI, so no credentials are created and UserAgent
		/// and LanguageCode stay null.
		/// </summary>
		public HttpRequestParam(String uri)
			: this(uri, null, null, null, null)
		{
		}

		public HttpRequestParam(String uri, String userId, String password, String userAgent, String langCode)
			: this(uri, userId, password, DEFAULT_ENCODING, userAgent, langCode)
		{
		}

		public HttpRequestParam(String uri, String userId, String password, Encoding encoding, String userAgent, String langCode)
		{
			_uri = uri;

			// Credentials are created only when both user ID and password are non-null; empty
			// strings still count.
			if (userId != null && password != null)
			{
				_credentials = new NetworkCredential(userId, password);
			}

			_encoding = encoding;

			_userAgent = userAgent;
			_languageCode = langCode;
		}

		#endregion
	}
}
