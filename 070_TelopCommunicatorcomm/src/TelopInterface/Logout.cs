/*
 * Sends a logout command to the same command endpoint that Login uses, through a session request.
 */
using Dorvitro.Net.Http;

namespace TelopCommunicator.comm.TelopInterface
{
	/// <summary>
	/// Telopログアウト
	/// </summary>
	internal class Logout : TelopSessionCommBase
	{
		private string _logout;

		protected override string InterfaceName {
            get { return ("CU_CommandIF.php"); }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="param"></param>
        /// <param name="logout"></param>
        public Logout(TelopSessionCommParam param, string logout) : base(param) {
			_logout = logout;
		}

        /// <summary>
        /// 通信情報を作成する。
        /// </summary>
        /// <returns></returns>
        protected override HttpRequestParam CreateRequestParam() {
			var param = base.CreateRequestParam();
            // The logout value is posted under the key "login", so this request differs from Login
            // only in the string it carries.
            var list = new PostParam[] {
                new PostParam("login", _logout)
            };

            param.PostParams = list;
			return (param);
		}
	}
}
