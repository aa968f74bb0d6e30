/*
 * Adds session cookies to the request parameters of every session request. A non-empty session ID
 * sends both a session cookie and a second fixed cookie. A null ID sends only the fixed cookie,
 * and an empty ID creates no cookie container at all.
 */
using System;
using System.Net;
using Dorvitro.Net.Http;

namespace FlatContentCommunicator.comm.FlatContentInterface
{
    /// <summary>
    /// 案内表示連携IFセッションクラス
    /// </summary>
    public abstract class FlatContentSessionCommBase : FlatContentCommBase
    {
        #region フィールド

        private const String COOKIE_NAME_SESSIONID = "FlatContentSessionId";
        private const String COOKIE_NAME_MAGICNUMBER = "jpijjmic";

        #endregion


        #region コンストラクタ

        public FlatContentSessionCommBase(FlatContentSessionCommParam param)
            : base(param)
        {
        }

        #endregion


        #region プロテクテドメソッド

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();
            // Only the empty string skips cookies; null still passes this test.
            if (((FlatContentSessionCommParam)Param).SessionId != "") {
                param.Cookies = new CookieContainer();
                if (((FlatContentSessionCommParam)Param).SessionId != null)
                    param.Cookies.Add(new Uri(Param.Uri), new Cookie(COOKIE_NAME_SESSIONID, ((FlatContentSessionCommParam)Param).SessionId));
                // Both cookies are scoped to the base address, which must be absolute, or new Uri
                // throws UriFormatException while the request is built.
                param.Cookies.Add(new Uri(Param.Uri), new Cookie(COOKIE_NAME_MAGICNUMBER, "ebnlgaeclk"));
            }
            return param;
        }

        #endregion
    }
}
