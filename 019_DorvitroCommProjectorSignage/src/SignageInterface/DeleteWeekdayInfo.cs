/*
 * Builds the session request that deletes one weekday entry, posting its path as
 * weekday_info_path.
 */
using System;
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	class DeleteWeekdayInfo : SessionCommBase
	{
		private String? _weekdayInfoPath;

		#region 実装
		protected override string InterfaceName => "DelWeekdayInfoIF.php";
		#endregion

		#region コンストラクタ
		public DeleteWeekdayInfo(SessionCommParam param, string weekdayInfoPath)
			: base(param)
		{
			// A null path throws ArgumentNullException at construction.
			if (weekdayInfoPath is null)
				throw new ArgumentNullException(nameof(weekdayInfoPath));

			_weekdayInfoPath = weekdayInfoPath;
		}
		#endregion

		#region プロトコル関連
		protected override HttpRequestParam CreateRequestParam()
		{
			HttpRequestParam param = base.CreateRequestParam();

			// The only post field is the path, sent unchanged.
			PostParam[] array = new PostParam[]
			{
				new PostParam("weekday_info_path", _weekdayInfoPath),
			};

			param.PostParams = array;
			return param;
		}
		#endregion
	}
}
