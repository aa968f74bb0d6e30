/*
 * Posts environment settings text to the environment-update endpoint through a session request, as
 * one required field.
 */
using System;
using Dorvitro.Net.Http;

namespace TelopCommunicator.comm.TelopInterface {
	/// <summary>
	/// 環境設定情報更新
	/// </summary>
	internal class UpdateTelopEnvironment : TelopSessionCommBase {
		private string _environmentInfo;

		protected override string InterfaceName {
			get { return ("UpdEnvironmentIF.php"); }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="param"></param>
		/// <param name="environmentInfo"></param>
		public UpdateTelopEnvironment(TelopSessionCommParam param, string environmentInfo) : base(param) {
			// Checked after the base constructor, so a null param is reported before a null
			// environmentInfo.
			if (environmentInfo == null) {
				throw (new ArgumentNullException("environmentInfo"));
			}
			_environmentInfo = environmentInfo;
		}

		/// <summary>
		/// 通信情報を作成する。
		/// </summary>
		/// <returns></returns>
		protected override HttpRequestParam CreateRequestParam() {
			var param = base.CreateRequestParam();
            // The text is sent exactly as given under environment_info, replacing the base's empty
            // list.
            var list = new PostParam[] {
                new PostParam("environment_info", _environmentInfo)
            };
			param.PostParams = list;
			return (param);
		}
	}
}
