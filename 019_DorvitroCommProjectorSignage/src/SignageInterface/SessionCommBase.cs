/*
 * Adds cookies to every request built for session-based signage interfaces: a session id cookie
 * when one is set, and a fixed second cookie in every case. Subclasses call
 * base.CreateRequestParam first and then fill in their own post fields.
 */
using System;
using System.Net;
using Dorvitro.Net.Http;
using HttpClient = Dorvitro.Net.Http.Client.HttpClient;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
    public abstract class SessionCommBase : SignageCommBase
    {
        private const string COOKIE_NAME_SESSIONID = "SignageSessionId";
        private const string COOKIE_NAME_MAGICNUMBER = "jpijjmic";

        public SessionCommBase(SessionCommParam param)
            : base(param)
        {
            // 呼び出し元でnullチェック済みなのでチェックしない
        }

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();

            param.Cookies = new CookieContainer();

            // The cast cannot fail because the only constructor takes a SessionCommParam; with no
            // session id, only the fixed cookie is sent.
            if (((SessionCommParam)Param).SessionId != null)
            {
                // new Uri throws UriFormatException if Param.Uri is not an absolute URI, so a bad
                // address fails here before any connection.
                param.Cookies.Add(
                        new Uri(Param.Uri),
                        new System.Net.Cookie(COOKIE_NAME_SESSIONID, ((SessionCommParam)Param).SessionId));
            }

            param.Cookies.Add(
                        new Uri(Param.Uri),
                        new System.Net.Cookie(COOKIE_NAME_MAGICNUMBER, "ebnlgaeclk"));

            return param;
        }
    }
}
