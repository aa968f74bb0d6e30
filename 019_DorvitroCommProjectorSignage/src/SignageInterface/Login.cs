/*
 * Session login request, with no extra fields; only InterfaceName is set.
 */
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	class Login : SessionCommBase
	{
		#region 実装
		protected override string InterfaceName => "LoginIF.php";
		#endregion

		#region コンストラクタ
		public Login(SessionCommParam param)
			: base(param)
		{
		}
		#endregion
	}
}
