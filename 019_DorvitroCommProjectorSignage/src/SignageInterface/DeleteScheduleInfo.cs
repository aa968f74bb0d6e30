/*
 * Builds the session request that deletes one schedule entry, posting its path as
 * schedule_info_path.
 */
using System;
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	class DeleteScheduleInfo : SessionCommBase
	{
		private String? _scheduleInfoPath;

		#region 実装
		protected override string InterfaceName => "DelScheduleInfoIF.php";
		#endregion

		#region コンストラクタ
		public DeleteScheduleInfo(SessionCommParam param, string scheduleInfoPath)
			: base(param)
		{
			// A null path throws ArgumentNullException at construction.
			if (scheduleInfoPath is null)
				throw new ArgumentNullException(nameof(scheduleInfoPath));

			_scheduleInfoPath = scheduleInfoPath;
		}
		#endregion

		#region プロトコル関連
		protected override HttpRequestParam CreateRequestParam()
		{
			HttpRequestParam param = base.CreateRequestParam();

			// The only post field is the path, sent unchanged.
			PostParam[] array = new PostParam[]
			{
				new PostParam("schedule_info_path", _scheduleInfoPath),
			};

			param.PostParams = array;
			return param;
		}
		#endregion
	}
}
