/*
 * Builds the session request for the content list, with an optional type filter and an optional
 * search term. Both may be null.
 */
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	class GetContentsList : SessionCommBase
	{
		private string? _type;
		private string? _search;

		#region 実装
		protected override string InterfaceName => "GetContentListIF.php";
		#endregion

		#region コンストラクタ
		public GetContentsList(SessionCommParam param, string? type, string? search)
			: base(param)
		{
			_type = type;
			_search = search;
		}
		#endregion

		#region プロトコル関連
		protected override HttpRequestParam CreateRequestParam()
		{
			HttpRequestParam param = base.CreateRequestParam();

			var list = new System.Collections.Generic.List<PostParam>();
			// Each field is added only when set. With neither set, an empty array of post fields
			// is sent.
			if (_type is not null)
				list.Add(new PostParam("type", _type));
			if (_search is not null)
				list.Add(new PostParam("search", _search));

			param.PostParams = list.ToArray();
			return param;
		}
		#endregion
	}
}
