/*
 * Overrides the parent's command and parsing: the reply's header bytes are checked first, then
 * four 32-bit counters are read at offsets 4, 8, 12 and 16 into the inherited fields.
 */
using System;

namespace Privatra.Comm.Projector.PjHttp
{
    public class UsedTimeExQuery : UsedTimeQuery
    {
        public UsedTimeExQuery()
            : base()
        { }

        public override string GetCommandBody()
        {
            // 2バイトバイナリ取得
            return "02008e1303";
        }
        
        public override bool OnSetBinResponse(Byte[] response)
        {
            // レスポンスのチェック
            if (!checkFormat(response)) { return false; }
            
            _lamp1Time = bytesToUInt32(response, 4);
            _lamp2Time = bytesToUInt32(response, 8);
            _setUsedTime = bytesToUInt32(response, 12);
            _powerOnCount = bytesToUInt32(response, 16);

            return true;
        }

        /// <summary>
        /// Accepts a reply only when bytes 0, 2 and 3 match the expected header; byte 1 is ignored.
        /// </summary>
        bool checkFormat(byte[] response)
        {
            if (null == response) { return false; }
            // Checking the length first keeps the index reads below from throwing.
            if (response.Length < 4) { return false; }

            // 0 : 0x02, 2 : 0x8e, 3 : 0x13
            if ((0x02 == response[0])
             && (0x8e == response[2])
             && (0x13 == response[3]))
            {
	            // 正常なレスポンス
                return true;
            }
            return false;
        }
    }
}
