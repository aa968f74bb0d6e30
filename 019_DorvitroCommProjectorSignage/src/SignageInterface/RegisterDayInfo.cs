/*
 * Builds the session request that registers a day entry, sending its info as the day_info post
 * field.
 */
using System;
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	class RegisterDayInfo : SessionCommBase
	{
		private String? _dayInfo;

		#region 実装
		protected override string InterfaceName => "RegDayInfoIF.php";
		#endregion

		#region コンストラクタ
		public RegisterDayInfo(SessionCommParam param, string dayInfo)
			: base(param)
		{
			// A null info string throws ArgumentNullException here, so the field is always present
			// when posted.
			if (dayInfo is null)
				throw new ArgumentNullException(nameof(dayInfo));

			_dayInfo = dayInfo;
		}
		#endregion

		#region プロトコル関連
		protected override HttpRequestParam CreateRequestParam()
		{
			HttpRequestParam param = base.CreateRequestParam();
			param.PostParams = new[] { new PostParam("day_info", _dayInfo) };
			return param;
		}
		#endregion
	}
}
