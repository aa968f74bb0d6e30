/*
 * Writes raw control data bytes to a debug file when test settings turn on send-data logging. The
 * public entry reloads the settings on each call and returns early unless logging is on and a
 * directory is set. It then passes a computed directory to the internal overload, which creates
 * the folder if needed and writes the bytes. The file name is built from the transfer type and
 * timestamps.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using PJAWRmConfigAccessor;
using RennoTo.Config;

namespace RennoTo.Debug
{
    public sealed class ControlDataLogger
    {
        public void OutputSendDataFile(byte[] data, DateTime receiveDate, SendReceiveType sendReceiveType)
        {
            var testSettings = new TestSettingRepository().GetData(true);

            if (!IsDebugMode(testSettings))
            {
                return;
            }

            OutputSendDataFile(GetDirectoryPath(testSettings), data, receiveDate, sendReceiveType);
        }

        /// <summary>
        /// Performs no settings check; a file with the same name is overwritten.
        /// </summary>
        internal void OutputSendDataFile(string directoryPath, byte[] data, DateTime receiveDate, SendReceiveType sendReceiveType)
        {
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);

            File.WriteAllBytes(GetPath(directoryPath, receiveDate, sendReceiveType), data);
        }

        /// <summary>
        /// All three must hold: settings exist, the logging flag is on, and a directory is
        /// configured.
        /// </summary>
        bool IsDebugMode(TestSettingEntity testSettings)
        {
            return
                !(testSettings is null) &&
                testSettings.IsOutputSendDataLog &&
                !string.IsNullOrEmpty(testSettings.SendDataLogDirPath);
        }

        string GetDirectoryPath(TestSettingEntity testSettings)
        {
            // Trimming backslashes keeps a leading one on the configured directory from making
            // Path.Combine treat it as rooted and discard the app data path.
            return Path.Combine(
                ConfigManager.AppDataPath.Trim('\\'),
                testSettings.SendDataLogDirPath.Trim('\\'), "dataControl");
        }

        string GetPath(string directoryPath, DateTime receiveDate, SendReceiveType sendReceiveType)
        {
            return Path.Combine(
                directoryPath,
                GetFileName(receiveDate, sendReceiveType));
        }

        string GetFileName(DateTime receiveDate, SendReceiveType sendReceiveType)
        {
            switch (sendReceiveType)
            {
                case SendReceiveType.Send:
                    // Combines the receive time with the current local time; each stamp uses
                    // yyyyMMdd_HHmmssfff, which is millisecond precision.
                    return receiveDate.ToString("yyyyMMdd_HHmmssfff") + "_Receive_" + DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + "_Send.bin";
                case SendReceiveType.Receive:
                    return receiveDate.ToString("yyyyMMdd_HHmmssfff") + "_Receive.bin";
                case SendReceiveType.SendOnly:
                    // SendOnly ignores receiveDate and stamps only the current time.
                    return DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + "_Send.bin";
                default:
                    // Unknown types still produce a file, marked Unexpected.
                    return DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + "_Unexpected.bin";
            }
        }
    }
}
