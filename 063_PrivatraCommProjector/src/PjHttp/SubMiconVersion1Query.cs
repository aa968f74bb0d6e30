/*
 * Sends a fixed binary query and formats reply bytes 3 to 5 as a version string.
 */
using System;

namespace Privatra.Comm.Projector.PjHttp
{
	/// <summary>
	/// 外部からの制御、副マイコンバージョン1
	/// </summary>
	public class SubMiconVersion1Query : PjHttpBinCommandBase
	{
        private string _subMiconVersion = string.Empty;

		public string SubMiconVersion
		{
			get
			{
				return _subMiconVersion;
			}
		}

		public override string GetCommandBody()
		{
			return "02008b03";
		}

		public override bool OnSetBinResponse(Byte[] response)
		{
			try
			{
				int high = response[3];
                int low1 = (int)response[4];
                int low2 = (int)response[5];

				// 16進数表示のバージョンを10進数に変換して表示する
				_subMiconVersion = String.Format("{0}.{1}{2}", high, low1, low2);

				return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
