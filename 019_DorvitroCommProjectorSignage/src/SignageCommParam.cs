/*
 * Holds the connection settings a request needs: a target address, credentials and an optional
 * user agent and language code. SignageClient fills one per call from its stored fields.
 */
using System;

namespace Dorvitro.Comm.Projector.Signage
{
	public class SignageCommParam
	{
		#region プロパティ
		/// <summary>
		/// SignageClient puts its API address here for session requests and its content address for
		/// file downloads.
		/// </summary>
		private String _uri;
		public String Uri
		{
			get { return _uri; }
			set { _uri = value;  }
		}

		private String _userId;
		public String UserId 
		{
			get { return _userId; }
			set { _userId = value; }
		}

		private String _password;
		public String Password
		{
			get { return _password; }
			set { _password = value; }
		}

		/// <summary>
		/// User agent and language code may be null, unlike the address and credentials.
		/// </summary>
		private string? _userAgent;
		public string? UserAgent
		{
			get { return _userAgent; }
			set { _userAgent = value; }
		}

		private string? _langCode;
		public string? LanguageCode
		{
			get { return _langCode; }
			set { _langCode = value; }
		}
		#endregion

		public SignageCommParam(string uri, string userId, string password, string? userAgent, string? langCode)
		{
			_uri = uri;
			_userId = userId;
			_password = password;
			_userAgent = userAgent;
			_langCode = langCode;
		}
	}
}
