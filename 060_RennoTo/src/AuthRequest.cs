/*
 * Answers a 24-byte AUTH challenge by sending a login (REQ_CMD_LGON) command whose password field
 * is a SHA-256 digest of the configured password joined with the 8-byte client random value taken
 * from the challenge. IsCorrespondCommand accepts any 24-byte message. Execute then checks every
 * field with chkAuthCmd, builds the reply with createAuthCmd and sends it. A malformed challenge
 * calls the injected close callback instead of replying. The shared connection timer is started
 * only after the send completes, and AuthResponse stops it when a matching login reply arrives.
 */
using RennoTo.Exceptions;
using RennoTo.Loggers;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Timers;

namespace RennoTo
{
    /// <summary>
    /// 認証要求
    /// </summary>
    public sealed class AuthRequest : CommandBase
    {
        /// <summary> 認証要求コマンドサイズ </summary>
        private const int REQ_CMD_AUTH_SIZE = 24;

        /// <summary> 認証要求コマンド内容 AUTH </summary>
        private static readonly string REQ_CMD_AUTH = "AUTH";

        /// <summary> Username </summary>
        private readonly string _username;

        /// <summary> Password </summary>
        private readonly string _password;

        /// <summary> 接続成功タイマ </summary>
        private Timer _connTimer;

        /// <summary> 切断要求コール処理</summary>
        private readonly Func<Task> _callClose;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="locationId">拠点ID</param>
        /// <param name="username">Username</param>
        /// <param name="password">Password</param>
        /// <param name="receiveDate">日付</param>
        public AuthRequest(string locationId, string username, string password, DateTime receiveDate,
            Timer connTimer, Func<Task> callClose)
            : base(locationId, receiveDate)
        {
            this._username = username;
            this._password = password;
            // The timer may be null; Execute then sends without starting it.
            this._connTimer = connTimer;
            this._callClose = callClose;
        }

        /// <summary>
        /// AUTH要求送信
        /// </summary>
        /// <param name="recData">受信データ</param>
        public override async Task Execute(byte[] recData)
        {
            byte[] cnonce;

            // コマンド解析
            if (!this.chkAuthCmd(recData, out cnonce))
            {
                // Invalid challenge: no login is sent, the connection is closed through the
                // callback, and any exception from the callback reaches the caller.
                await _callClose();
                return;
            }

            // Auth要求送信
            try
            {
                await this.SendResponce(new ArraySegment<byte>(this.createAuthCmd(cnonce)), REQ_CMD_LGON);
                // Started only after SendResponce returns; if sending throws, the catch below logs
                // a warning and the timer stays stopped.
                if (_connTimer != null) { _connTimer.Start(); }
            }
            catch (Exception)
            {
                EventLogger.Instance.WriteWarningTrace(new FailedToSendControlException(REQ_CMD_LGON).Message);
            }
        }

        /// <summary>
        /// AUTH要求のコマンドを解析
        /// </summary>
        /// <param name="cmd">TCPで送受信するAUTH要求</param>
        /// <param name="cnonce">クライアントランダム値</param>
        /// <returns></returns>
        private bool chkAuthCmd(byte[] cmd, out byte[] cnonce)
        {
            // Layout of the 24 bytes: header at 0, size at 4, "AUTH" at 8, client random value at
            // 12 to 19, bottom at 20. The array is allocated first because an out parameter must
            // be assigned on every return, including the early false ones.
            cnonce = new byte[8];
            // Either header variant is accepted, but the reply always uses REQ_CMD_HEAD.
            if (REQ_CMD_HEAD != Utility.ByteToString(4, 0, ENCODE_NAME, cmd)
                && REQ_CMD2_HEAD != Utility.ByteToString(4, 0, ENCODE_NAME, cmd)) { return false; }
            if (REQ_CMD_AUTH_SIZE != Utility.ByteToInt32(4, 4, cmd)) { return false; }
            if (REQ_CMD_AUTH != Utility.ByteToString(4, 8, ENCODE_NAME, cmd)) { return false; }
            Array.Copy(cmd, 12, cnonce, 0, 8);
            if (REQ_CMD_BOTTOM != Utility.ByteToString(4, REQ_CMD_AUTH_SIZE - 4, ENCODE_NAME, cmd)) { return false; }
            return true;

        }

        /// <summary>
        ///  認証要求作成処理
        /// </summary>
        /// <param name="cnonce">クライアントランダム値</param>
        /// <returns>バイト列</returns>
        private byte[] createAuthCmd(byte[] cnonce)
        {
            // recSize totals every piece appended below except the size field itself. That field
            // is covered by the extra BOTTOM_CODE_LENGTH added just before it is encoded.
            int recSize = 0;

            // 共通ヘッダ部
            byte[] reqHead = Utility.StringToByte(4, ENCODE_NAME, REQ_CMD_HEAD);
            recSize += reqHead.Length;

            // 拠点ID
            byte[] locationId = Utility.StringToByte(40, ENCODE_NAME, this._locationId);  //GUIDは40バイト確保を仕様
            recSize += locationId.Length;

            // コマンド名
            byte[] command = Utility.StringToByte(REQ_CMD_CODE_LENGTH, ENCODE_NAME, REQ_CMD_LGON);
            recSize += command.Length;

            // Username
            byte[] username = Utility.StringToByte(20, ENCODE_NAME, this._username);  //Usernameは20バイト確保を仕様
            recSize += username.Length;

            // 暗号化
            byte[] passwordAndCnonce = System.Text.Encoding.GetEncoding(ENCODE_NAME).GetBytes(this._password);
            // Hash input is the password bytes in ENCODE_NAME followed directly by the 8 cnonce
            // bytes; e.g. a 5-byte password gives a 13-byte buffer.
            byte[] hashSourceBuffer = new byte[passwordAndCnonce.Length + cnonce.Length];
            passwordAndCnonce.CopyTo(hashSourceBuffer, 0);
            cnonce.CopyTo(hashSourceBuffer, passwordAndCnonce.Length);

            using (SHA256 sha256 = new SHA256CryptoServiceProvider())
            {
                // ハッシュ処理でハイフンがついてくるので消します
                string hashPassword = BitConverter.ToString(sha256.ComputeHash(hashSourceBuffer)).Replace("-", string.Empty);

                // The 32-byte digest becomes 64 uppercase hexadecimal characters once
                // BitConverter's hyphens are removed, exactly filling the 64-byte field.
                byte[] password = Utility.StringToByte(64, ENCODE_NAME, hashPassword);  //暗号化したPasswordは64バイト確保を仕様
                recSize += password.Length;

                // ボトム
                byte[] bottom = Utility.StringToByte(BOTTOM_CODE_LENGTH, ENCODE_NAME, REQ_CMD_BOTTOM);
                recSize += bottom.Length;

                // サーバーコードからレスポンスサイズ取得
                recSize += BOTTOM_CODE_LENGTH;
                // With four-byte code and bottom fields the declared size is 4+40+4+20+64+4+4 =
                // 140.
                byte[] responseSize = Utility.int32ToByte(REQ_CMD_CODE_LENGTH, recSize);

                // Wire order differs from the summing order: the size field goes right after the
                // header.
                List<byte> cmd = new List<byte>();
                cmd.AddRange(reqHead);
                cmd.AddRange(responseSize);
                cmd.AddRange(locationId);
                cmd.AddRange(command);
                cmd.AddRange(username);
                cmd.AddRange(password);
                cmd.AddRange(bottom);

                return cmd.ToArray();
            }
        }

        /// <summary>
        /// コマンド判定処理
        /// </summary>
        /// <param name="recData">受信サイズ</param>
        /// <returns>true: 認証要求コマンドな， false: 認証要求コマンドじゃない</returns>
        public static bool IsCorrespondCommand(byte[] recData)
        {
            // Only the length is checked here; content is validated later in chkAuthCmd.
            if (recData.Length != REQ_CMD_AUTH_SIZE)
            {
                return false;
            }
            return true;
        }
    }
}
