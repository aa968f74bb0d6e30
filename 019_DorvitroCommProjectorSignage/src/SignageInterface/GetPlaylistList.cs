/*
 * Session request for the playlist list; it adds no fields and only sets InterfaceName.
 */
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	class GetPlaylistList : SessionCommBase
	{
		#region 実装
		protected override string InterfaceName => "GetPlayListListIF.php";
		#endregion

		#region コンストラクタ
		public GetPlaylistList(SessionCommParam param)
			: base(param)
		{
		}
		#endregion
	}
}
