/*
 * Posts login data text to the login-data update endpoint through a session request, as one
 * required field.
 */
using System;
using Dorvitro.Net.Http;

namespace TelopCommunicator.comm.TelopInterface {
	/// <summary>
	/// Telopログインデータ更新
	/// </summary>
	internal class UpdateTelopLoginData : TelopSessionCommBase {
		private string _loginInfo;

		protected override string InterfaceName {
			get { return ("UpdLoginDataIF.php"); }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="param"></param>
		/// <param name="loginInfo"></param>
		public UpdateTelopLoginData(TelopSessionCommParam param, string loginInfo) : base(param) {
			// Checked after the base constructor, so a null param is reported before a null
			// loginInfo.
			if (loginInfo == null) {
				throw (new ArgumentNullException("loginInfo"));
			}

			_loginInfo = loginInfo;
		}

		/// <summary>
		/// 通信情報を作成する。
		/// </summary>
		/// <returns></returns>
		protected override HttpRequestParam CreateRequestParam() {
			var param = base.CreateRequestParam();
            // The text is sent exactly as given under login_info, replacing the base's empty list.
            var list = new PostParam[] {
                new PostParam("login_info", _loginInfo)
            };
			param.PostParams = list;
			return (param);
		}
	}
}
