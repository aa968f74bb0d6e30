/*
 * Requests the content list through a session request, sending the type and search filters only
 * when they are given. Both filters may be null, and then the request posts no fields.
 */
using System.Collections.Generic;
using Dorvitro.Net.Http;

namespace TelopCommunicator.comm.TelopInterface {
	/// <summary>
	/// コンテンツ一覧取得
	/// </summary>
	internal class GetTelopContentsList : TelopSessionCommBase {
		private string _type;
		private string _search;

		protected override string InterfaceName {
			get { return ("GetContentListIF.php"); }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="param"></param>
		public GetTelopContentsList(TelopSessionCommParam param, string type, string search) : base(param) {
			_type = type;
			_search = search;
		}

		/// <summary>
		/// 通信情報を作成する。
		/// </summary>
		/// <returns></returns>
		protected override HttpRequestParam CreateRequestParam() {
			var param = base.CreateRequestParam();
			var ret = new List<PostParam>();
			// Each filter is optional, so the posted array holds zero, one or two entries, with
			// type always first.
			if(_type!=null){
				ret.Add(new PostParam("type", _type));
			}
			if(_search!=null){
				ret.Add(new PostParam("search", _search));
			}

			param.PostParams = ret.ToArray();
			return param;
		}
	}
}
