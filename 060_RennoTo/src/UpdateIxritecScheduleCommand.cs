/*
 * Handles the UPSC command, which carries reserved-control schedule data. Execute reads a
 * four-byte action code and a JSON body from the received bytes, rebuilds the schedules as a
 * ScheduleInfoList, and passes them to IAwsRemoteClientForRm.SetUpdateIXRITECCommandScheduleInfo.
 * A response built by CreateCommand is sent back after success and after any failure inside the
 * try, with result code 0 for success and 1 for failure, and a line is always written to
 * ControlLogger afterwards. Validation of the command bytes is left entirely to the CommandBase
 * check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using TALTEREL.RemoteInterface.Data;
using RennoTo.Data;
using RennoTo.Loggers;

namespace RennoTo
{
    public sealed class UpdateIxritecScheduleCommand : CommandBase
    {
        /// <summary>
        /// This four-character code is written into every response and passed to SendResponce with
        /// it.
        /// </summary>
        public const string COMMAND_STRING = "UPSC";

        private readonly IAwsRemoteClientForRm _clientForRm;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="locationId">ロケーションID</param>
        /// <param name="clientForRm">IAwsRemoteClientForRmインスタンス</param>
        /// <param name="receiveDate">受信日時</param>
        public UpdateIxritecScheduleCommand(string locationId, IAwsRemoteClientForRm clientForRm, DateTime receiveDate)
            : base(locationId, receiveDate)
        {
            this._clientForRm = clientForRm;
        }

        /// <summary>
        /// コマンドを実行するメソッドです。
        /// </summary>
        /// <param name="cmd">コマンドのバイト配列</param>
        /// <remarks>
        /// 戻り値はありません。
        /// </remarks>
        public override async Task Execute(byte[] cmd)
        {
            // The action occupies bytes 52 to 55. It is read before the try, so a command shorter
            // than 56 bytes throws out of Execute with no response and no log entry.
            string action = Utility.ByteToString(4, 52, ENCODE_NAME, cmd);
            bool isSuceeded = false;
            try
            {
                // When the base check fails, the ArgumentException is caught below, which sends a
                // failure response.
                if (this.IsInvalidCommand(cmd))
                {
                    throw new ArgumentException();
                }

                {
                    var stb = new StringBuilder();
                    // The JSON body runs from offset 56 up to, but not including, the last four
                    // bytes, in 40-byte chunks. For a 136-byte command, chunks start at 56 and 96.
                    // If the body is not a whole number of chunks, the last copy runs past the
                    // array and throws, which leads to a failure response.
                    for (int index = 56; index < cmd.Length - sizeof(int); index += 40)
                    {
                        // ByteToString trims NUL bytes from each chunk, so zero padding inside the
                        // body disappears when the chunks are joined.
                        stb.Append(Utility.ByteToString(40, index, ENCODE_NAME, cmd));
                    }
                    string jsonText = stb.ToString();

                    // Deserialization is strict about JSON syntax. A null root or a missing
                    // section makes the next line throw, which is handled like any other failure.
                    var root = JsonSerializer.Deserialize<RootForIxritecScheduleForDeserialize>(jsonText);
                    var scheduleList = root.IXRITECScheduleDataSection.ScheduleList.ScheduleInfo;
                    var scheduleInfoList = new ScheduleInfoList();
                    foreach (var scheduleInfo in scheduleList)
                    {
                        var commandList = new CommandList();
                        foreach (var cmdInfo in scheduleInfo.CommandList)
                        {
                            commandList.Add(new CommandForSend(cmdInfo.Command, cmdInfo.Time));
                        }
                        // DeviceID must be a valid GUID string, otherwise the Guid constructor
                        // throws a FormatException and the whole update is reported as failed.
                        var entry = new ScheduleInfo(scheduleInfo.ScheduleIndex, new Guid(scheduleInfo.DeviceID), scheduleInfo.RepeatSetting, scheduleInfo.ActionDate, scheduleInfo.ActionWeek, scheduleInfo.ActionTime, commandList);
                        scheduleInfoList.Add(entry);
                    }
                    // The action text must be numeric, for example "1" becomes 1. Non-numeric text
                    // throws before the client is called.
                    isSuceeded = this._clientForRm.SetUpdateIXRITECCommandScheduleInfo(Convert.ToInt32(action), scheduleInfoList);
                    // A false result from the client is still answered normally, with result code
                    // 1.
                    byte[] responceCommand = this.CreateCommand(action, isSuceeded);
                    await this.SendResponce(new ArraySegment<byte>(responceCommand), COMMAND_STRING);
                }
            }
            catch (Exception)
            {
                // The error response reuses the action text as read, even when that text was the
                // cause of the failure.
                byte[] errorCommand = this.CreateCommand(action, false);
                await this.SendResponce(new ArraySegment<byte>(errorCommand), COMMAND_STRING);
            }
            finally
            {
                // Runs on both paths, so every command that got past the action read is logged.
                // isSuceeded stays false unless the client call returned true.
                ControlLogger.Write(this.ReceiveDate, this.GetLogMessage(action, isSuceeded));
            }
        }

        /// <summary>
        /// 指定された引数をもとに、予期せぬコマンドかどうかを判定するメソッドです。
        /// </summary>
        /// <param name="cmd">受信したコマンド</param>
        /// <returns>false:予期したコマンド,　true:予期しないコマンド</returns>
        protected override bool IsInvalidCommand(byte[] cmd)
        {
            // No checks are added beyond the base class, so any command it accepts is parsed.
            if (base.IsInvalidCommand(cmd))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// レスポンス返却用のコマンドを作成するメソッド
        /// </summary>
        /// <param name="actionInfo">取得情報</param>
        /// <param name="isSucceeded">受信成否結果</param>
        /// <returns>レスポンス返却用コマンド</returns>
        private byte[] CreateCommand(string actionInfo, bool isSucceeded)
        {
            // ヘッダー
            var rchead = Utility.StringToByte(sizeof(uint), ENCODE_NAME, RES_CMD_HEAD);
            // The running length adds up every field written below, plus one extra four-byte
            // field, and becomes the size field of the response.
            int bytesFileLength = rchead.Length;

            // ロケーションID
            var location = Utility.StringToByte(40, ENCODE_NAME, _locationId);
            bytesFileLength += location.Length;

            // コマンド
            var cmd = Utility.StringToByte(sizeof(uint), ENCODE_NAME, COMMAND_STRING);
            bytesFileLength += cmd.Length;

            // 情報
            var info = Utility.StringToByte(sizeof(uint), ENCODE_NAME, actionInfo);
            bytesFileLength += info.Length;

            // 結果
            var result = Utility.int32ToByte(sizeof(uint), Convert.ToInt32(!isSucceeded));
            // The flag is inverted before conversion: success writes 0 and failure writes 1, in
            // big-endian byte order.
            bytesFileLength += result.Length;

            // コマンドのフッター
            var cmdfoot = Utility.StringToByte(sizeof(uint), ENCODE_NAME, RES_CMD_BOTTOM);
            bytesFileLength += cmdfoot.Length;

            // 固定値
            bytesFileLength += sizeof(uint);

            // ファイルサイズ
            var fileSize = Utility.int32ToByte(sizeof(uint), bytesFileLength);

            // The response layout is header 4, size 4, location 40, command 4, action 4, result 4,
            // footer 4 bytes. The size field holds 4+40+4+4+4+4 plus the extra 4, which is 64 and
            // equals the full response length.
            var send = new List<byte>();
            send.AddRange(rchead);
            send.AddRange(fileSize);
            send.AddRange(location);
            send.AddRange(cmd);
            send.AddRange(info);
            send.AddRange(result);
            send.AddRange(cmdfoot);

            return send.ToArray();
        }

        /// <summary>
        /// ログメッセージを作成するメソッド
        /// </summary>
        /// <param name="actionInfo">コマンドで指定されたアクション</param>
        /// <param name="isSucceed">アクション処理結果</param>
        /// <returns>ログメッセージ</returns>
        private string GetLogMessage(string actionInfo, bool isSucceed)
        {
            if (isSucceed)
            {
                // The message carries the same 0/1 code as the response, for example "[UPSC:0
                // Success] [1]" for action 1.
                return this.ReceiveDate.ToString("yyyy/MM/dd HH:mm:ss") + " [UPSC:0 Success] [" + actionInfo + "]" + Environment.NewLine;
            }

            return this.ReceiveDate.ToString("yyyy/MM/dd HH:mm:ss") + " [UPSC:1 Error] [" + actionInfo + "]" + Environment.NewLine;
        }
    }
}
