/*
 * Checks the server's 60-byte reply to the login command and, on success, stops the connection
 * timer that AuthRequest started. If any field check fails, it passes a false connect status to
 * AppCommSender, writes a connection log entry and throws FailedToConnectForControlException. The
 * failure therefore reaches the caller of Execute as an exception rather than as a return value.
 */
using RennoTo.Exceptions;
using RennoTo.Loggers;
using System;
using System.Timers;

namespace RennoTo
{
    /// <summary>
    ///  認証応答
    /// </summary>
    public sealed class AuthResponse : CommandBase
    {
        /// <summary> 認証応答コマンドサイズ </summary>
        private const int RES_CMD_AUTH_CLOSE_SIZE = 60;

        /// <summary> 接続成功タイマ </summary>
        private Timer _connTimer;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AuthResponse(string locationId, Timer connTimer, DateTime receiveDate)
            : base(locationId, receiveDate)
        {
            this._connTimer = connTimer;
        }

        /// <summary>
        /// AUTH応答の確認
        /// </summary>
        /// <param name="recData">受信データ</param>
        public override System.Threading.Tasks.Task Execute(byte[] recData)
        {
            if (!this.chkAuthCompCmd(recData))
            {
                // 状態遷移（データなし）
                PJAWRmAppCommunicator.AppCommSender.Instance
                    .SendConnectStatus(false, ServerInfoCache.GetData().DestinationType);
                DataUploadLogger.WriteConnectionStatus(false, $"Auth Response");
                throw new Exceptions.FailedToConnectForControlException();
            }
            // A null or already stopped timer is skipped.
            if (this._connTimer != null && this._connTimer.Enabled) { this._connTimer.Stop(); }

            // Task.Run of an empty delegate gives this non-async override a task to return.
            return System.Threading.Tasks.Task.Run(() => { });
        }

        /// <summary>
        ///  解析
        /// </summary>
        /// <param name="cmd">TCPで送受信する認証応答コマンド</param>
        /// <returns>true: OK， false: NG</returns>
        private bool chkAuthCompCmd(byte[] cmd)
        {
            // Expected layout: header 0, size 4, location ID 8 to 47, echoed command 48, result
            // 52, bottom 56. The location ID must equal this instance's, so a reply for another
            // location fails.
            if (RES_CMD_HEAD != Utility.ByteToString(4, 0, ENCODE_NAME, cmd)) { return false; }
            if (RES_CMD_AUTH_CLOSE_SIZE != Utility.ByteToInt32(4, 4, cmd)) { return false; }
            if (this._locationId != Utility.ByteToString(40, 8, ENCODE_NAME, cmd)) { return false; }  //GUIDは40バイト確保を仕様
            if (REQ_CMD_LGON != Utility.ByteToString(REQ_CMD_CODE_LENGTH, 48, ENCODE_NAME, cmd)) { return false; }
            if (REQ_RES_CMD_LGOK != Utility.ByteToString(REQ_CMD_CODE_LENGTH, 52, ENCODE_NAME, cmd)) { return false; }
            if (RES_CMD_BOTTOM != Utility.ByteToString(BOTTOM_CODE_LENGTH, 56, ENCODE_NAME, cmd)) { return false; }
            return true;
        }

        /// <summary>
        /// コマンド判定処理
        /// </summary>
        /// <param name="recData">受信サイズ</param>
        /// <returns>true: 認証応答コマンドな， false: 認証応答コマンドじゃない</returns>
        public static bool IsCorrespondCommand(byte[] recData, string commandString)
        {
            // CloseResponse uses the same 60-byte length, so commandString is what separates a
            // login reply from a close reply; only REQ_CMD_LGON selects this class.
            if (commandString != REQ_CMD_LGON || recData.Length != RES_CMD_AUTH_CLOSE_SIZE)
            {
                return false;
            }
            return true;
        }
    }
}
