/*
 * Builds the session request that deletes one interrupt entry, sending its path as the
 * interrupt_info_path post field.
 */
using System;
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	class DeleteInterrupt : SessionCommBase
	{
		private String? _interruptInfoPath;

		#region 実装
		protected override string InterfaceName => "DelInterruptIF.php";
		#endregion

		#region コンストラクタ
		public DeleteInterrupt(SessionCommParam param, string interruptInfoPath)
			: base(param)
		{
			// A null path is refused here with ArgumentNullException.
			if (interruptInfoPath is null)
				throw new ArgumentNullException(nameof(interruptInfoPath));

			_interruptInfoPath = interruptInfoPath;
		}
		#endregion

		#region プロトコル関連
		protected override HttpRequestParam CreateRequestParam()
		{
			HttpRequestParam param = base.CreateRequestParam();
			// The post fields are set to this single field.
			param.PostParams = new[] { new PostParam("interrupt_info_path", _interruptInfoPath) };
			return param;
		}
		#endregion
	}
}
