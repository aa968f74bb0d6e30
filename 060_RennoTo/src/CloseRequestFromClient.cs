/*
 * Sends a logoff (REQ_CMD_LGOF) request for this location and starts the close timer that
 * CloseResponse stops once the server confirms. No incoming data is involved, so the base receive
 * date is DateTime.MinValue and Execute ignores its argument. Send failures are logged as warnings
 * and not rethrown.
 */
using RennoTo.Exceptions;
using RennoTo.Loggers;
using System;
using System.Collections.Generic;
using System.Timers;

namespace RennoTo
{
    public sealed class CloseRequestFromClient : CommandBase
    {
        #region クラス変数

        /// <summary> 切断要求タイマ </summary>
        private Timer _clTimer;

        #endregion

        #region コンストラクタ
        public CloseRequestFromClient(string locationId, Timer clTimer)
            : base(locationId, DateTime.MinValue)
        {
            this._clTimer = clTimer;
        }
        #endregion

        #region メソッド

        /// <summary>
        /// 切断要求コマンド送信処理
        /// </summary>
        /// <param name="cmd">byte[]</param>
        /// <returns></returns>
        public override async System.Threading.Tasks.Task Execute(byte[] cmd = null)
        {
            try
            {
                byte[] sendCmd = this.createCloseCmd();
                // The timer starts before the send, so it runs even when SendResponce throws; only
                // a failure while building the command leaves it stopped.
                if (this._clTimer != null) { this._clTimer.Start(); }
                await this.SendResponce(new ArraySegment<byte>(sendCmd), REQ_CMD_LGOF);
            }
            catch (Exception)
            {
                EventLogger.Instance.WriteWarningTrace(new FailedToSendControlException(REQ_CMD_LGOF).Message);
            }
        }

        /// <summary>
        ///  切断要求作成処理
        /// </summary>
        /// <returns>バイト列</returns>
        private byte[] createCloseCmd()
        {
            // The declared size counts header, location ID, command and bottom, plus
            // BOTTOM_CODE_LENGTH for the size field, whose bytes exist only after the total is
            // known. With four-byte codes that is 4+40+4+4+4 = 56, the length
            // CloseRequestFromServer expects for a close request.
            int recSize = 0;

            // 共通ヘッダ部
            byte[] reqHead = Utility.StringToByte(4, ENCODE_NAME, REQ_CMD_HEAD);
            recSize += reqHead.Length;

            // 拠点ID
            byte[] locationId = Utility.StringToByte(40, ENCODE_NAME, this._locationId);  //GUIDは40バイト確保を仕様
            recSize += locationId.Length;

            // コマンド名
            byte[] command = Utility.StringToByte(REQ_CMD_CODE_LENGTH, ENCODE_NAME, REQ_CMD_LGOF);
            recSize += command.Length;

            // ボトム
            byte[] bottom = Utility.StringToByte(BOTTOM_CODE_LENGTH, ENCODE_NAME, REQ_CMD_BOTTOM);
            recSize += bottom.Length;

            // サーバーコードからレスポンスサイズ取得
            recSize += BOTTOM_CODE_LENGTH;
            byte[] responseSize = Utility.int32ToByte(REQ_CMD_CODE_LENGTH, recSize);

            List<byte> cmd = new List<byte>();
            cmd.AddRange(reqHead);
            cmd.AddRange(responseSize);
            cmd.AddRange(locationId);
            cmd.AddRange(command);
            cmd.AddRange(bottom);

            return cmd.ToArray();
        }
        #endregion
    }
}
