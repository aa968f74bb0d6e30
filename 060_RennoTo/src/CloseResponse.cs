/*
 * Confirms the server's 60-byte OK reply to a client logoff request, stops the close timer started
 * by CloseRequestFromClient, then closes the connection through the injected callback. A reply
 * that fails any check is ignored: Execute returns without stopping the timer or closing, so the
 * timer keeps running.
 */
using RennoTo.Exceptions;
using RennoTo.Loggers;
using System;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

namespace RennoTo
{
    /// <summary>
    ///  切断応答（OK時）
    /// </summary>
    public sealed class CloseResponse : CommandBase
    {
        /// <summary> 切断要求コマンドサイズ </summary>
        private const int RES_CMD_AUTH_CLOSE_SIZE = 60;

        /// <summary> 切断要求タイマ </summary>
        private Timer _clTimer;

        /// <summary> 切断要求コール処理</summary>
        private readonly Func<System.Threading.Tasks.Task> _callClose;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CloseResponse(string locationId, Timer clTimer, Func<System.Threading.Tasks.Task> callClose, DateTime receiveDate)
            : base(locationId, receiveDate)
        {
            this._clTimer = clTimer;
            this._callClose = callClose;
        }

        /// <summary>
        /// 切断応答の確認
        /// </summary>
        /// <param name="recData">受信データ</param>
        public override async System.Threading.Tasks.Task Execute(byte[] recData)
        {
            // CLOSE応答(OK)の確認
            if (!this.chkCloseCompCmd(recData)) { return; }

            // 切断要求タイマOFF
            if (this._clTimer != null && this._clTimer.Enabled) { this._clTimer.Stop(); }
            // Thread.Sleep blocks the current thread for 200 ms between stopping the timer and
            // invoking the close callback; exceptions from the callback propagate to the caller.
            Thread.Sleep(200);
            await this._callClose();
            return;
        }

        /// <summary>
        ///  切断応答のコマンド解析
        /// </summary>
        /// <param name="cmd">TCPで送受信する切断応答コマンド</param>
        /// <returns>true: OK， false: NG</returns>
        private bool chkCloseCompCmd(byte[] cmd)
        {
            // Layout: header 0, size 4, location ID 8 to 47, REQ_CMD_LGOF at 48, REQ_RES_CMD_LGOK
            // at 52, bottom at 56. An LGNG result fails here and is therefore ignored.
            if (RES_CMD_HEAD != Utility.ByteToString(4, 0, ENCODE_NAME, cmd)) { return false; }
            if (RES_CMD_AUTH_CLOSE_SIZE != Utility.ByteToInt32(4, 4, cmd)) { return false; }
            if (this._locationId != Utility.ByteToString(40, 8, ENCODE_NAME, cmd)) { return false; }    //GUIDは40バイト確保を仕様
            if (REQ_CMD_LGOF != Utility.ByteToString(REQ_CMD_CODE_LENGTH, 48, ENCODE_NAME, cmd)) { return false; }
            if (REQ_RES_CMD_LGOK != Utility.ByteToString(REQ_CMD_CODE_LENGTH, 52, ENCODE_NAME, cmd)) { return false; }
            if (RES_CMD_BOTTOM != Utility.ByteToString(BOTTOM_CODE_LENGTH, 56, ENCODE_NAME, cmd)) { return false; }
            return true;
        }

        /// <summary>
        /// コマンド判定処理
        /// </summary>
        /// <param name="recData">受信サイズ</param>
        /// <returns>true: 切断応答コマンドな， false: 切断応答コマンドじゃない</returns>
        public static bool IsCorrespondCommand(byte[] recData, string commanString)
        {
            // AuthResponse shares the 60-byte length; only REQ_CMD_LGOF as the command string
            // routes here.
            if (commanString != REQ_CMD_LGOF || recData.Length != RES_CMD_AUTH_CLOSE_SIZE)
            {
                return false;
            }
            return true;
        }
    }
}
