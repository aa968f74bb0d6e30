/*
 * Posts default settings text to the default-update endpoint through a session request, as one
 * required field.
 */
using System;
using Dorvitro.Net.Http;

namespace TelopCommunicator.comm.TelopInterface {
	/// <summary>
	/// 最終設定情報更新
	/// </summary>
	internal class UpdateTelopDefault : TelopSessionCommBase {
		private string _defaultInfo;

		protected override string InterfaceName {
			get { return ("UpdDefaultIF.php"); }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="param"></param>
		/// <param name="defaultInfo"></param>
		public UpdateTelopDefault(TelopSessionCommParam param, string defaultInfo) : base(param) {
			// Checked after the base constructor, so a null param is reported before a null
			// defaultInfo.
			if (defaultInfo == null) {
				throw (new ArgumentNullException("defaultInfo"));
			}

			_defaultInfo = defaultInfo;
		}

		/// <summary>
		/// 通信情報を作成する。
		/// </summary>
		/// <returns></returns>
		protected override HttpRequestParam CreateRequestParam() {
			var param = base.CreateRequestParam();
            // The text is sent exactly as given, replacing the base's empty list.
            var list = new PostParam[] {
                new PostParam("default_info", _defaultInfo)
            };
			param.PostParams = list;
			return (param);
		}
	}
}
