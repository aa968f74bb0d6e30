/*
 * Handles the "UPLM" command, which carries license activation text. Execute takes everything
 * between the 52-byte header and the 4-byte trailer and writes it to a new timestamped .acfi file.
 * It then replies with the outcome and logs it; only when the file was written does it ask
 * AwsRemoteClientAdapter to update the license from that file. A failure to write is reported in
 * the reply and the log rather than thrown.
 */
using RennoTo.AwsClientForRm;
using RennoTo.Loggers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace RennoTo
{
    /// <summary>
    /// ライセンス更新要求コマンド
    /// </summary>
    public class UpdateLicenseCommand : CommandBase
    {
        /// <summary>
        /// Folder under the common application data directory that collects the activation files.
        /// </summary>
        private string _saveFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) ?? "", "Lorvolin\\Advance Warning\\LicenseUpdate");
        /// <summary>
        /// コマンド文字列
        /// </summary>
        public const string COMMAND_STRING = "UPLM";

        /// <summary>
        /// 生成
        /// </summary>
        /// <param name="locationId"></param>
        /// <param name="receiveDate"></param>
        public UpdateLicenseCommand(string locationId, DateTime receiveDate) : base(locationId, receiveDate)
        {
        }

        /// <summary>
        /// 実行
        /// </summary>
        /// <param name="cmd"></param>
        public override async Task Execute(byte[] cmd)
        {
            bool isSuccess = false;
            // The length is the command size minus 56, so a 156-byte command yields the 100 bytes
            // from offset 52 through 151.
            string activationInfo = Utility.ByteToString(cmd.Length - 56, 52, ENCODE_NAME, cmd);

            // acfiファイル 作成
            string filePath = CreateActivationFile(activationInfo);
            // An empty path is how CreateActivationFile reports failure.
            if (!string.IsNullOrEmpty(filePath))
            {
                isSuccess = true;
            }

            Utility.ByteToString(4, (cmd.Length - 4), ENCODE_NAME, cmd);

            byte[] resCmd = CreateCommand(isSuccess);
            await this.SendResponce(new ArraySegment<byte>(resCmd), COMMAND_STRING);

            ControlLogger.Write(this.ReceiveDate, this.GetLogMessage(isSuccess));
            if (isSuccess)
            {
                AwsRemoteClientAdapter awsClien = new AwsRemoteClientAdapter();
                awsClien.RequestUpdateLicense(filePath);
            }
        }

        /// <summary>
        /// acfiファイル 作成
        /// </summary>
        /// <param name="ActivationInfo"></param>
        /// <returns></returns>
        private string CreateActivationFile(string ActivationInfo)
        {
            string filePath = string.Empty;
            try
            {
                if (!Directory.Exists(_saveFolder))
                {
                    Directory.CreateDirectory(_saveFolder);
                }
                // The millisecond timestamp gives each command its own file; an existing file is
                // overwritten only when two commands share the same millisecond.
                string name = DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + ".acfi";
                filePath = Path.Combine(_saveFolder, name);
                // UTF-8 without a byte order mark, so the file holds only the activation text.
                UTF8Encoding encAsciiM = new UTF8Encoding(false);
                using (StreamWriter writer = new StreamWriter(filePath, false, encAsciiM))
                {
                    writer.Write(ActivationInfo);
                }

            }
            catch (Exception e)
            {
                // Any exception, such as a failed folder creation or write, becomes the empty
                // path.
                filePath = string.Empty;
            }

            return filePath;
        }

        private byte[] CreateCommand(bool isSuccess)
        {
            int totalLength = 0;
            byte[] resHead = Utility.StringToByte(4, ENCODE_NAME, UpdateLicenseCommand.RES_CMD_HEAD);
            totalLength += resHead.Length;

            /*拠点情報*/
            byte[] locId = Utility.StringToByte(40, ENCODE_NAME, this._locationId);
            totalLength += locId.Length;

            /*コマンド情報*/
            byte[] reqCmd = Utility.StringToByte(4, ENCODE_NAME, UpdateLicenseCommand.COMMAND_STRING);
            totalLength += reqCmd.Length;

            /*処理結果*/
            byte[] resultCode = Utility.int32ToByte(4, Convert.ToInt32(isSuccess));
            // Convert.ToInt32 turns true into 1 and false into 0, so the reply carries 1 on
            // success.
            totalLength += resultCode.Length;

            byte[] resBottom = Utility.StringToByte(4, ENCODE_NAME, UpdateLicenseCommand.RES_CMD_BOTTOM);
            totalLength += resBottom.Length;

            // Adds the length field's own 4 bytes. With fields at their requested widths the reply
            // is 4+40+4+4+4+4 = 60 bytes.
            totalLength += 4;
            byte[] length = Utility.int32ToByte(4, totalLength);

            List<byte> result = new List<byte>();
            result.AddRange(resHead);
            result.AddRange(length);
            result.AddRange(locId);
            result.AddRange(reqCmd);
            result.AddRange(resultCode);
            result.AddRange(resBottom);

            return result.ToArray();
        }

        private string GetLogMessage(bool isSuccess)
        {
            if (!isSuccess)
            {
                // The log writes 1 with "Error" on failure and 0 with "Success" otherwise.
                return ReceiveDate.ToString("yyyy/MM/dd HH:mm:ss") + " [UPLM:1 Error]" + Environment.NewLine;
            }
            else
            {
                return ReceiveDate.ToString("yyyy/MM/dd HH:mm:ss") + " [UPLM:0 Success]" + Environment.NewLine;
            }
        }
    }
}
