/*
 * Builds the session request for what is on air on a given day, sending the date as target_date.
 */
using System;
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	class GetOnAirInfo : SessionCommBase
	{
		private DateTime _targetDate;

		#region 実装
		protected override string InterfaceName => "GetOnAirInfIF.php";
		#endregion

		#region コンストラクタ
		public GetOnAirInfo(SessionCommParam param, DateTime targetDate)
			: base(param)
		{
			_targetDate = targetDate;
		}
		#endregion

		#region プロトコル関連
		protected override HttpRequestParam CreateRequestParam()
		{
			HttpRequestParam param = base.CreateRequestParam();

			// The date goes through ToDateString, so the time part is dropped and the value is
			// sent as yyyyMMdd.
			PostParam[] array = new PostParam[]
			{
				new PostParam("target_date", SignageCommUtility.ToDateString(_targetDate)),
			};

			param.PostParams = array;
			return param;
		}
		#endregion
	}
}
