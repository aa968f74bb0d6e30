/*
 * Session request for the history; it adds no fields and only sets InterfaceName.
 */
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	class GetHistory : SessionCommBase
	{
		#region 実装
		protected override string InterfaceName => "GetHistoryIF.php";
		#endregion

		#region コンストラクタ
		public GetHistory(SessionCommParam param)
			: base(param)
		{
		}
		#endregion
	}
}
