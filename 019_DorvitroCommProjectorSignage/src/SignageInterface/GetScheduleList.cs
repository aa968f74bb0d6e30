/*
 * Builds the session request for the schedule list, with an optional start date and end date.
 */
using System.Collections.Generic;
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	class GetScheduleList : SessionCommBase
	{
		private string? _startDate;
		private string? _endDate;

		#region 実装
		protected override string InterfaceName => "GetScheduleListIF.php";
		#endregion

		#region コンストラクタ
		public GetScheduleList(SessionCommParam param, string? startDate, string? endDate)
			: base(param)
		{
			_startDate = startDate;
			_endDate = endDate;
		}
		#endregion

		#region プロトコル関連
		protected override HttpRequestParam CreateRequestParam()
		{
			HttpRequestParam param = base.CreateRequestParam();

			var list = new List<PostParam>();
			// The dates are posted exactly as the caller's strings, with no formatting. A missing
			// one is simply left out, and with both missing an empty array is sent.
			if (_startDate is not null)
				list.Add(new PostParam("start_date", _startDate));
			if (_endDate is not null)
				list.Add(new PostParam("end_date", _endDate));

			param.PostParams = list.ToArray();
			return param;
		}
		#endregion
	}
}
