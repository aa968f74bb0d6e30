/*
 * Sends a login command to the command endpoint through a session request, posting one field.
 */
using Dorvitro.Net.Http;

namespace TelopCommunicator.comm.TelopInterface
{
	/// <summary>
	/// Telopログイン
	/// </summary>
	internal class Login : TelopSessionCommBase
	{
		private string _login;

		protected override string InterfaceName {
            get { return ("CU_CommandIF.php"); }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="param"></param>
        /// <param name="login"></param>
        public Login(TelopSessionCommParam param, string login) : base(param) {
			_login = login;
		}

        /// <summary>
        /// 通信情報を作成する。
        /// </summary>
        /// <returns></returns>
        protected override HttpRequestParam CreateRequestParam() {
			var param = base.CreateRequestParam();
            // Replaces the base's empty array with the single login field; a null value is passed
            // through unchecked.
            var list = new PostParam[] {
                new PostParam("login", _login)
            };

            param.PostParams = list;
			return (param);
		}
	}
}
