/*
 * Session request for the weekday list; it adds no fields and only sets InterfaceName.
 */
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	class GetWeekdayList : SessionCommBase
	{
		#region 実装
		protected override string InterfaceName => "GetWeekdayListIF.php";
		#endregion

		#region コンストラクタ
		public GetWeekdayList(SessionCommParam param)
			: base(param)
		{
		}
		#endregion
	}
}
