/*
 * Adds session cookies to the common request for interfaces that need a logged-in session. It
 * reuses the base request and, unless the session id is the empty string, attaches a cookie
 * container scoped to the connection URI. Its constructor only accepts a TelopSessionCommParam,
 * which the casts below rely on.
 */
using System;
using System.Net;
using Dorvitro.Net.Http;

namespace TelopCommunicator.comm.TelopInterface {
    /// <summary>
    /// Telopとのセッション付共通通信生成クラス
    /// </summary>
    public abstract class TelopSessionCommBase : TelopCommBase {
        /// <summary>
        /// Cookie情報SessionID定義
        /// </summary>
        private const string COOKIE_NAME_SESSIONID = "FlatContentSessionId";

        /// <summary>
        /// Cookie情報マジックナンバー定義
        /// </summary>
        private const string COOKIE_NAME_MAGICNUMBER = "jpijjmic";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="param"></param>
        public TelopSessionCommBase(TelopSessionCommParam param) : base(param) {
        }

        /// <summary>
        /// 通信情報を作成する。
        /// </summary>
        protected override HttpRequestParam CreateRequestParam() {
            var param = base.CreateRequestParam();

            // セッションIDがあるならクッキーをセット。
            if (((TelopSessionCommParam)Param).SessionId != "") {
                // A null session id also gets here, because null is not equal to "".
                param.Cookies = new CookieContainer();

                // The session cookie is added only for a non-null id; with null, only the second
                // cookie is sent.
                if (((TelopSessionCommParam)Param).SessionId != null) {
                    param.Cookies.Add(new Uri(Param.Uri), new Cookie(COOKIE_NAME_SESSIONID, ((TelopSessionCommParam)Param).SessionId));
                }
                // This cookie goes with every request whose session id is not the empty string.
                // new Uri throws if Param.Uri is not an absolute URI.
                param.Cookies.Add(new Uri(Param.Uri), new Cookie(COOKIE_NAME_MAGICNUMBER, "MAGIC_NUMBER_PLACEHOLDER"));
            }

			return (param);
        }
    }
}
