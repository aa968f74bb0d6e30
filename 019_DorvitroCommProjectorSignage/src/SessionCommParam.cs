/*
 * Adds an optional session id to the shared connection settings. SignageClient builds one for each
 * session-bound request, with Uri set to its API address.
 */
using System;
namespace Dorvitro.Comm.Projector.Signage
{
	public class SessionCommParam : SignageCommParam
	{
		#region プロパティ
		private String? _sessionId;
		public String? SessionId
		{
			get { return _sessionId; }
			set { _sessionId = value; }
		}
		#endregion

		public SessionCommParam(string uri, string userId, string password, string? sessionId, string? userAgent, string? langCode)
			: base(uri, userId, password, userAgent, langCode)
		{
			_sessionId = sessionId;
		}
	}
}
