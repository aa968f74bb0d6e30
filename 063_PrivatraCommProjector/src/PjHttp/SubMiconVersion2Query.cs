/*
 * Sends the same binary command as SubMiconVersion1Query but reads bytes 3 and 4 as two-digit
 * packed decimal values.
 */
using System;

namespace Privatra.Comm.Projector.PjHttp
{
	/// <summary>
	/// 外部からの制御、副マイコンバージョン2
	/// </summary>
	public class SubMiconVersion2Query : PjHttpBinCommandBase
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
				// Byte 0x12 becomes 1*10+2=12, and 0x05 in byte 4 gives 5, printed "05", so the
				// pair yields "12.05".
				int high = (response[3] >> 4) * 10 + (response[3] & 0x0f);
                int low = (response[4] >> 4) * 10 + (response[4] & 0x0f);

				// 16進数表示のバージョンを10進数に変換して表示する
				_subMiconVersion = String.Format("{0}.{1:00}", high, low);
                return true;
			}
			catch
			{
				return false;
			}
		}
	}
}
