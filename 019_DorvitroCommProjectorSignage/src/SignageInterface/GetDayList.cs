/*
 * Builds the session request for the day list, with an optional search term.
 */
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	class GetDayList : SessionCommBase
	{
		private string? _search;

		#region 実装
		protected override string InterfaceName => "GetDayListIF.php";
		#endregion

		#region コンストラクタ
		public GetDayList(SessionCommParam param, string? search)
			: base(param)
		{
			_search = search;
		}
		#endregion

		#region プロトコル関連
		protected override HttpRequestParam CreateRequestParam()
		{
			HttpRequestParam param = base.CreateRequestParam();
			// When search is null, PostParams is left as the base request set it.
			if (_search is not null)
				param.PostParams = new[] { new PostParam("search", _search) };

			return param;
		}
		#endregion
	}
}
