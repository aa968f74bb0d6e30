/*
 * Session request for the interrupt list; it adds no fields and only sets InterfaceName.
 */
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	class GetInterruptList : SessionCommBase
	{
		#region 実装
		protected override string InterfaceName => "GetInterruptListIF.php";
		#endregion

		#region コンストラクタ
		public GetInterruptList(SessionCommParam param)
			: base(param)
		{
		}
		#endregion
	}
}
