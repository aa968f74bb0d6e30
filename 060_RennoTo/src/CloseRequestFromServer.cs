/*
 * Handles a 56-byte logoff request sent by the server and always answers it. Execute validates the
 * request with chkCloseCmd. createCloseCompCmd then builds a reply that echoes REQ_CMD_LGOF and
 * carries REQ_RES_CMD_LGOK when validation passed or REQ_RES_CMD_LGNG when it did not. Send
 * failures are logged as warnings and swallowed.
 */
using RennoTo.Exceptions;
using RennoTo.Loggers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RennoTo
{
    /// <summary>
    /// 切断要求
    /// </summary>
    public sealed class CloseRequestFromServer : CommandBase
    {
        /// <summary> 切断要求コマンドサイズ </summary>
        private const int REQ_CMD_CLOSE_SIZE = 56;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CloseRequestFromServer(string locationId, DateTime receiveDate)
            : base(locationId, receiveDate)
        {
        }

        /// <summary>
        /// 切断要求応答送信処理
        /// </summary>
        /// <param name="recData">受信データ</param>
        public override async Task Execute(byte[] recData)
        {
            // A malformed request still gets a reply; only the result code changes, and that same
            // code is passed to SendResponce and used in the warning.
            string close = this.chkCloseCmd(recData) ? REQ_RES_CMD_LGOK : REQ_RES_CMD_LGNG;

            // 切断応答送信
            try
            {
                byte[] cmd = this.createCloseCompCmd(close);
                await this.SendResponce(new ArraySegment<byte>(cmd), close);
            }
            catch (Exception)
            {
                EventLogger.Instance.WriteWarningTrace(new FailedToSendControlException(close).Message);
            }

        }

        /// <summary>
        ///  切断要求のコマンドを解析
        /// </summary>
        /// <param name="cmd">TCPで送受信する切断要求</param>
        /// <returns>true: OK， false: NG</returns>
        private bool chkCloseCmd(byte[] cmd)
        {
            // Expected layout: header 0, size 4, location ID 8 to 47, REQ_CMD_LGOF at 48, bottom
            // at 52, for 56 bytes in all. A request naming another location yields LGNG.
            if (REQ_CMD_HEAD != Utility.ByteToString(4, 0, ENCODE_NAME, cmd)) { return false; }
            if (REQ_CMD_CLOSE_SIZE != Utility.ByteToInt32(4, 4, cmd)) { return false; }
            if (this._locationId != Utility.ByteToString(40, 8, ENCODE_NAME, cmd)) { return false; }    //GUIDは40バイト確保を仕様
            if (REQ_CMD_LGOF != Utility.ByteToString(REQ_CMD_CODE_LENGTH, 48, ENCODE_NAME, cmd)) { return false; }
            if (REQ_CMD_BOTTOM != Utility.ByteToString(BOTTOM_CODE_LENGTH, 52, ENCODE_NAME, cmd)) { return false; }

            return true;
        }

        /// <summary>
        ///  切断応答作成処理
        /// </summary>
        /// <returns></returns>
        private byte[] createCloseCompCmd(string close)
        {
            // The reply uses the response header and bottom rather than the request ones. Its size
            // is the sum of the parts plus BOTTOM_CODE_LENGTH for the size field: 4+40+4+4+4+4 =
            // 60 with four-byte codes, the length CloseResponse checks for.
            int recSize = 0;

            // 共通ヘッダ部
            byte[] reqHead = Utility.StringToByte(4, ENCODE_NAME, RES_CMD_HEAD);
            recSize += reqHead.Length;

            // 拠点ID
            byte[] locationId = Utility.StringToByte(40, ENCODE_NAME, this._locationId); //GUIDは40バイト確保を仕様
            recSize += locationId.Length;

            // コマンド名
            byte[] command = Utility.StringToByte(REQ_CMD_CODE_LENGTH, ENCODE_NAME, REQ_CMD_LGOF);
            recSize += command.Length;

            // Result code field: LGOK or LGNG as chosen in Execute.
            byte[] result = Utility.StringToByte(REQ_CMD_CODE_LENGTH, ENCODE_NAME, close);
            recSize += result.Length;

            // ボトム
            byte[] bottom = Utility.StringToByte(BOTTOM_CODE_LENGTH, ENCODE_NAME, RES_CMD_BOTTOM);
            recSize += bottom.Length;

            // サーバーコードからレスポンスサイズ取得
            recSize += BOTTOM_CODE_LENGTH;
            byte[] responseSize = Utility.int32ToByte(REQ_CMD_CODE_LENGTH, recSize);

            List<byte> cmd = new List<byte>();
            cmd.AddRange(reqHead);
            cmd.AddRange(responseSize);
            cmd.AddRange(locationId);
            cmd.AddRange(command);
            cmd.AddRange(result);
            cmd.AddRange(bottom);

            return cmd.ToArray();
        }

        /// <summary>
        /// コマンド判定処理
        /// </summary>
        /// <param name="recData">受信サイズ</param>
        /// <returns>true: 切断要求コマンドな， false: 切断要求コマンドじゃない</returns>
        public static bool IsCorrespondCommand(byte[] recData)
        {
            // Length alone decides routing; the field checks happen in Execute.
            return recData.Length == REQ_CMD_CLOSE_SIZE;
        }
    }
}
