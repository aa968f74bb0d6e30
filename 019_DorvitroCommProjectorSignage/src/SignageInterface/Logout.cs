/*
 * Session logout request, with no extra fields; only InterfaceName is set.
 */
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	class Logout : SessionCommBase
	{
		#region 実装
		protected override string InterfaceName => "LogoutIF.php";
		#endregion

		#region コンストラクタ
		public Logout(SessionCommParam param)
			: base(param)
		{
		}
		#endregion
	}
}
