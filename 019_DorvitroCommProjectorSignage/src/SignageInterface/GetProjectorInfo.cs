/*
 * Session request for projector info; it adds no fields and only sets InterfaceName.
 */
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	class GetProjectorInfo : SessionCommBase
	{
		#region 実装
		protected override string InterfaceName => "GetProjecterInfoIF.php";
		#endregion

		#region コンストラクタ
		public GetProjectorInfo(SessionCommParam param)
			: base(param)
		{
		}
		#endregion
	}
}
