/*
 * Queries a version string by text command and keeps whatever follows the request key in the
 * reply; replies that do not begin with the key are rejected.
 */
using System;

namespace Privatra.Comm.Projector.PjHttp
{
	/// <summary>
	/// 外部からの制御、副マイコンバージョン (FP)
	/// </summary>
	class FPSubMiconVersionQuery : PjHttpMisCommandBase
	{
        private string _subMiconVersion = string.Empty;
        protected string _reqKey = "STB";

		public string SubMiconVersion
		{
			get
			{
				return _subMiconVersion;
			}
		}

		public override string GetCommandBody()
		{
			return String.Format("QRV:{0}", _reqKey);
		}

		public override bool OnSetMisResponse(string response)
		{
			try
			{
				// レスポンスチェック
				if (!response.StartsWith(_reqKey)) { return false; }
                
                // 情報取得
                _subMiconVersion = response.Substring(_reqKey.Length);
				
				// 正常
				return true;
			}
			catch
			{
				// A null reply makes StartsWith throw, which ends here as a failure.
				return false;
			}
		}
	}
}
