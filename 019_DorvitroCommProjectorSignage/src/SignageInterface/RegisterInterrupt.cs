/*
 * Builds the session request that registers an interrupt, sending its info as the interrupt_info
 * post field.
 */
using System;
using Dorvitro.Net.Http;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	class RegisterInterrupt : SessionCommBase
	{
		private String? _interruptInfo;

		#region 実装
		protected override string InterfaceName => "RegInterruptIF.php";
		#endregion

		#region コンストラクタ
		public RegisterInterrupt(SessionCommParam param, string interruptInfo)
			: base(param)
		{
			// A null info string throws ArgumentNullException at construction, so the posted field
			// always has a value.
			if (interruptInfo is null)
				throw new ArgumentNullException(nameof(interruptInfo));

			_interruptInfo = interruptInfo;
		}
		#endregion

		#region プロトコル関連
		protected override HttpRequestParam CreateRequestParam()
		{
			HttpRequestParam param = base.CreateRequestParam();
			param.PostParams = new[] { new PostParam("interrupt_info", _interruptInfo) };
			return param;
		}
		#endregion
	}
}
