/*
 * Writes projector log bytes to files in a SystemLog folder under the data folder. Each file is
 * named from a prefix, the device Id, an optional timestamp and an extension chosen by
 * IsNewSystemLog. Every write or delete takes a per-path lock object from Lock.Instance and
 * removes that entry in a finally block. A device's system logs can also be cleared, and the
 * undated system log file can be tested for a write made today.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using TALTEREL.Activation;
using TALTEREL.Configuration;
using TALTEREL.Configuration.ConnectionConfig;
using TALTEREL.DataAccesser;
using TALTEREL.DeviceIdList;
using TALTEREL.ProjectorInformation;
using TALTEREL.UserList;

namespace TALTEREL.Controller
{
    public class SystemLogManager
    {
        public const string DEFAULT_SYSLOG_FILE_FOLDER = "SystemLog";
        public const string DEFAULT_SYSLOG_FILE_BASENAME = "SL_";
        public const string OLD_SYSLOG_FILE_EXTENSION = ".log";
        public const string NEW_SYSLOG_FILE_EXTENSION = ".bin";
        public const string DEFAULT_SYSLOG_FILE_DATEFORMAT = "yyyyMMddHHmmss";
        public const string DEFAULT_BRIGTLOG_FILE_BASENAME = "BL_";

        /// <summary>
        /// The instance is built when the type is first used, and its constructor creates the log
        /// folder.
        /// </summary>
        private static SystemLogManager _instance = new SystemLogManager();

        /// <summary>
        /// Singleton Instance
        /// </summary>
        public static SystemLogManager Instance
        {
            get { return _instance; }
        }

        private string _systemLogFolder = string.Empty;

        // private Construct
        private SystemLogManager()
        {
            setFolder();
        }

        /// <summary>
        /// Called again by each save and check, so the folder is recreated if it was removed after
        /// startup.
        /// </summary>
        private void setFolder()
        {
            _systemLogFolder = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_SYSLOG_FILE_FOLDER);
            Utility.CreateDirectory(_systemLogFolder);
        }

        public string SaveSystemLog(DeviceInfoBase device, DateTime occurDateTime, bool beAllInfo = false)
        {
            setFolder();

            bool isSuccess = false;
            string fileName = string.Empty;

            // In MonitorService mode a full-info save has no timestamp, so each one overwrites
            // SL_<Id> with the chosen extension. Every other save gets "_" plus occurDateTime in
            // yyyyMMddHHmmss, one file per occurrence.
            if (ApplicationMode.MonitorService == ApplicationInfo.Mode)
            {
                fileName = Path.Combine(_systemLogFolder,
                                        DEFAULT_SYSLOG_FILE_BASENAME + device.Id.ToString() + (beAllInfo ? "" : "_" + occurDateTime.ToString(DEFAULT_SYSLOG_FILE_DATEFORMAT)) +
                                            (device.IsNewSystemLog ? NEW_SYSLOG_FILE_EXTENSION : OLD_SYSLOG_FILE_EXTENSION));
            }
            else
            {
                fileName = Path.Combine(_systemLogFolder,
                                        DEFAULT_SYSLOG_FILE_BASENAME + device.Id.ToString() + "_" + occurDateTime.ToString(DEFAULT_SYSLOG_FILE_DATEFORMAT) +
                                            (device.IsNewSystemLog ? NEW_SYSLOG_FILE_EXTENSION : OLD_SYSLOG_FILE_EXTENSION));
            }

            // The lock is fetched before the try so that the finally always removes the entry it
            // created.
            var fileLock = Lock.Instance[fileName];

            try
            {
                // MonitorService do not save empty syslog
                var deviceLog = ((ProjectorInternalData)device.SystemLog)?.Value as byte[];
                // A missing SystemLog gives null here, and an early return leaves isSuccess false,
                // so the finally also logs the save warning.
                if (deviceLog == null)
                {
                    return string.Empty;
                }
                if (ApplicationMode.MonitorService == ApplicationInfo.Mode)
                {
                    // A full-info log of 8192 bytes or fewer is not written: 8192 is skipped and
                    // 8193 is saved.
                    if (beAllInfo &&
                        deviceLog.Length <= 8192)
                    {
                        return string.Empty;
                    }
                }

                lock (fileLock)
                {
                    // FileMode.Create truncates an existing file, so a same-named log is replaced
                    // rather than appended to.
                    using (FileStream stream = new FileStream(fileName, FileMode.Create))
                    {
                        stream.Write(deviceLog, 0, deviceLog.Length);
                    }
                }

                isSuccess = true;

                return fileName;
            }
            catch (Exception tx)
            {
                Logger.Instance.WriteTrace(tx);
                return string.Empty;
            }
            finally
            {
                Lock.Instance.Remove(fileName);
                if (!isSuccess)
                {
                    Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.E_SYS_IO_FAILED, string.Format("Failed to save systemlog ({0})", fileName));
                }
            }
        }

        /// <summary>
        /// A logType of 1 uses the BL_ prefix and any other value uses SL_. There is no timestamp,
        /// so each call overwrites the single file for that device and prefix.
        /// </summary>
        public string BackupSystemLog(DeviceInfoBase device, int logType, byte[] logBytes)
        {
            setFolder();

            bool isSuccess = false;
            string fileName = string.Empty;

            string basename = DEFAULT_SYSLOG_FILE_BASENAME; // log type is 0

            if (logType == 1) // brightness log
            {
                basename = DEFAULT_BRIGTLOG_FILE_BASENAME;
            }

            fileName = Path.Combine(_systemLogFolder,
                                    basename + device.Id.ToString() +
                                        (device.IsNewSystemLog ? NEW_SYSLOG_FILE_EXTENSION : OLD_SYSLOG_FILE_EXTENSION));

            var fileLock = Lock.Instance[fileName];

            try
            {
                // A null array returns an empty string and logs the warning in the finally; an
                // empty array writes an empty file.
                if (logBytes == null)
                    return string.Empty;

                lock (fileLock)
                {
                    using (FileStream stream = new FileStream(fileName, FileMode.Create))
                    {
                        stream.Write(logBytes, 0, logBytes.Length);
                    }
                }

                isSuccess = true;
                return fileName;
            }
            catch (Exception tx)
            {
                Logger.Instance.WriteTrace(tx);
                return string.Empty;
            }
            finally
            {
                Lock.Instance.Remove(fileName);
                if (!isSuccess)
                {
                    Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.E_SYS_IO_FAILED, string.Format("Failed to backup systemlog ({0})", fileName));
                }
            }
        }

        /// <summary>
        /// The pattern matches only SL_ files for this device, in the folder and its subfolders, so
        /// BL_ files stay. Failed deletes are logged, and the result is Success either way.
        /// </summary>
        public ErrorId Clear(Guid deviceId)
        {
            string searchString = string.Format("{0}{1}*", DEFAULT_SYSLOG_FILE_BASENAME, deviceId);
            string[] filePaths = Directory.GetFiles(_systemLogFolder, searchString, SearchOption.AllDirectories);

            if (filePaths == null || filePaths.Length == 0)
            {
                return ErrorId.Success;
            }

            foreach (string filePath in filePaths)
            {
                var fileLock = Lock.Instance[filePath];

                try
                {
                    lock (fileLock)
                    {
                        if (!Utility.DeleteFile(filePath))
                        {
                            Logger.Instance.WriteTrace(EventLogEntryType.Warning, ErrorId.E_SYS_IO_FAILED, string.Format("Failed to delete SystemLog File ({0})", filePath));
                        }
                        continue;
                    }
                }
                finally
                {
                    Lock.Instance.Remove(filePath);
                }
            }
            return ErrorId.Success;
        }

        // add for scheduling
        public bool IsDeviceLogUpdatedToday(DeviceInfoBase device)
        {
            setFolder();

            // Only the undated SL_ file is checked, which is the one written by BackupSystemLog or
            // a MonitorService full-info save. Timestamped files are ignored.
            string fileName = device.IsNewSystemLog ? NEW_SYSLOG_FILE_EXTENSION : OLD_SYSLOG_FILE_EXTENSION;
            var fileUri = Path.Combine(_systemLogFolder, $"{DEFAULT_SYSLOG_FILE_BASENAME}{device.Id}{fileName}");

            if (!File.Exists(fileUri))
            {
                return false;
            }

            try
            {
                var lastWritedDate = File.GetLastWriteTime(fileUri);
                // Both sides are local dates, so a write made at any time since local midnight
                // counts as today.
                return lastWritedDate.Date == DateTime.Today;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
