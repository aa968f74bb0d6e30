/*
 * Writes an upload payload's JSON text to a debug file named after its command, when test settings
 * turn on send-data logging. The settings are reloaded on each call through the first overload.
 * The second overload writes unconditionally into the directory it is given.
 */
using System;
using System.IO;
using PJAWRmConfigAccessor;
using RennoTo.Config;
using RennoTo.Loggers;

namespace RennoTo.Debug
{
    public sealed class UploadDataLogger
    {
        public void OutputSendDataFile(string commandString, string jsonString)
        {
            var testSettings = new TestSettingRepository().GetData(true);

            if (!IsDebugMode(testSettings))
                return;

            // Target folder is app data path, then configured log directory, then dataUpload.
            OutputSendDataFile(GetDirectoryPath(testSettings), commandString, jsonString);
        }

        /// <summary>
        /// Public and unchecked: it writes whenever called, regardless of settings.
        /// </summary>
        public void OutputSendDataFile(string directoryPath, string commandString, string jsonString)
        {
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);

            File.WriteAllText(GetPath(directoryPath, commandString), jsonString);
        }

        string GetDirectoryPath(TestSettingEntity testSettings)
        {
            return Path.Combine(
                ConfigManager.AppDataPath.Trim('\\'),
                testSettings.SendDataLogDirPath.Trim('\\'), "dataUpload");
        }

        string GetPath(string directoryPath, string commandString)
        {
            // Command X gives X_yyyyMMdd_HHmmssfff.json with the current local time; the trim
            // removes a trailing backslash before combining.
            return Path.Combine(
                directoryPath.Trim('\\'),
                commandString + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + ".json");
        }

        bool IsDebugMode(TestSettingEntity testSettings)
        {
            return
                !(testSettings is null) &&
                testSettings.IsOutputSendDataLog &&
                !string.IsNullOrEmpty(testSettings.SendDataLogDirPath);
        }
    }
}
