/*
 * Backs up six service data files into timestamped zip archives and restores them when a file and
 * its ".bak" copy can no longer be read. The path-to-type dictionary drives both directions: its
 * keys are the files to copy, delete and replace, and its values are the types used to
 * test-deserialize each one. CreateBackupServiceFile copies each file that passes the crypt check
 * into a temp folder, zips them only when all six are present, moves the zip into the backup
 * folder and then prunes old generations. ValidateAndRestoreAllFiles checks each original or its
 * ".bak" copy and, only if some pair fails, replaces all six from the newest zip whose contents
 * all deserialize.
 */
using Ionic.Zip;
using Privatra.Crypt;
using TALTEREL.Activation;
using TALTEREL.Configuration.ConnectionConfig;
using TALTEREL.DataAccesser;
using TALTEREL.DeviceIdList;
using TALTEREL.ProjectorInformation;
using TALTEREL.UserList;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace TALTEREL.Controller
{
    /// <summary>
    /// Process-wide singleton; the backup folder, temp folder and target list are all derived from
    /// ApplicationInfo paths and constants.
    /// </summary>
    public class ServiceDataFileManager
    {
        /// <summary> サービスデータファイル群バックアップディレクトリ名 </summary>
        private const string SERVICE_DATA_BACKUP_DIR_NAME = "ServiceDataFiles";
        /// <summary> バックアップ世代数 </summary>
        private const Int32 MAX_FILES_COUNT = 5;
        /// <summary> バックアップファイル名のフォーマット </summary>
        private const string BACKUP_FILENAME_DATE_FORMAT = "yyyyMMddHHmmss";
        /// <summary> 保存されるファイル名 </summary>
        private const string BACKUP_FILENAME = "_ServiceDataFiles";
        /// <summary> バックアップファイルの拡張子名 </summary>
        private const string BACKUP_FILE_EXTENTION = ".zip";
        /// <summary> バックアップ対象ファイル名<バックアップ対象ファイルパス , シリアライズ対象型> </summary>
        static readonly Dictionary<string, Type> _backupTargetFilesWithType = new Dictionary<string, Type>()
        {
            { ApplicationInfo.ActivationSettingFile,    typeof(ActivationSetting)},
            { ApplicationInfo.ConnectionConfigFile,     typeof(ConnectionConfig)},
            { ApplicationInfo.DeviceIdListFile,         typeof(DeviceIdListInfo)},
            { ApplicationInfo.UserListFile,             typeof(UserListInfo)},
            { ApplicationInfo.ProjectorTreeFile,        typeof(RootGroup)},
            { ApplicationInfo.PjawConfigFile,           typeof(TALTEREL.Configuration.AdvanceWarningConfig)}
        };
        /// <summary> シングルトン生成用 </summary>
        static readonly ServiceDataFileManager _instance = new ServiceDataFileManager();
        /// <summary> Singleton Instance </summary>
        public static ServiceDataFileManager Instance
        {
            get { return _instance; }
        }

        // private Construct
        private ServiceDataFileManager()
        {
        }

        /// <summary> バックアップディレクトリパス </summary>
        private string BackupDirPath
        {
            // DataフォルダのサービスデータファイルバックアップDir名
            get { return Path.Combine(ApplicationInfo.DataFolderPath, SERVICE_DATA_BACKUP_DIR_NAME); }
        }
        /// <summary> バックアップ作業用テンポラリフォルダパス </summary>
        private string TempDirPath
        {
            // TempフォルダのサービスデータファイルバックアップDir名
            get { return Path.Combine(ApplicationInfo.TemporaryFolderPath, SERVICE_DATA_BACKUP_DIR_NAME); }
        }
        /// <summary> バックアップ対象ファイル名パス </summary>
        private string[] BackupTargetFiles
        {
            get { return _backupTargetFilesWithType.Keys.ToArray(); }
        }

        /// <summary>
        /// サービスデータファイルのバックアップを作成する。
        /// </summary>
        public ErrorId CreateBackupServiceFile()
        {
            // Only an exception or a failed zip turns this into an error value; a skipped zip or a
            // failed folder creation is logged and still returns Success.
            ErrorId errorId = ErrorId.Success;
            try
            {
                Logger.Instance.WriteInfoTrace(">> Start Service Data Files Backup.");

                // The temp folder is emptied first so that files left by an earlier run cannot be
                // counted in the completeness check below.
                Utility.CleanupFolder(TempDirPath);

                // バックアップフォルダ作成・テンポラリフォルダ作成
                if (Utility.CreateDirectory(BackupDirPath) && Utility.CreateDirectory(TempDirPath))
                {
                    // バックアップ対象ファイルをテンポラリフォルダにコピー
                    foreach (string file in BackupTargetFiles)
                    {
                        // A file is copied only if it exists, Crypt.IsFilledZeroFile returns false
                        // and Crypt.TryDecrypt returns true.
                        if (this.IsValidBackupFile(file))
                        {
                            // Only the file name is kept, so the copies sit flat in the temp
                            // folder and later become root entries of the zip.
                            string copiedFile = Path.Combine(TempDirPath, Path.GetFileName(file));
                            File.Copy(file, copiedFile, true);
                        }
                    }

                    // 有効なファイルがすべて揃った場合、ZipファイルにしてBackupフォルダに保存する
                    string[] backupedFiles = Directory.GetFiles(TempDirPath);
                    // The zip is made only when every target was copied: if one of the six fails
                    // the check, 5 does not equal 6 and this generation is skipped.
                    if (backupedFiles.Length == _backupTargetFilesWithType.Count)
                    {
                        LogBackupTargetFiles(backupedFiles);

                        // zipファイルをテンポラリフォルダに作成
                        var zipFileName = DateTime.Now.ToString(BACKUP_FILENAME_DATE_FORMAT) + BACKUP_FILENAME + BACKUP_FILE_EXTENTION;
                        (var isSucceed, var filePath) = CreateServiceDataFilesZip(TempDirPath, zipFileName);
                        // CreateServiceDataFilesZip saves the zip in the temp folder and deletes
                        // the copied files, so only the zip is left to move.
                        if (isSucceed)
                        {
                            // Backupフォルダへ移動
                            string targetZipFile = Path.Combine(BackupDirPath, Path.GetFileName(filePath));
                            // The name has one-second resolution; if a zip with the same name is
                            // already in the backup folder, File.Move throws and the catch returns
                            // E_SYS_UNKNOWN_ERROR.
                            File.Move(filePath, targetZipFile);
                        }
                        else
                        {
                            Logger.Instance.WriteErrorTrace($"Failed to compress file.({zipFileName})", ErrorId.E_SYS_IO_FAILED);
                            errorId = ErrorId.E_SYS_UNKNOWN_ERROR;
                        }
                    }
                    else
                    {
                        // Pruning of old generations still runs after a skipped zip.
                        Logger.Instance.WriteInfoTrace("Not all target files exist. Skip ZIP creation.");
                    }

                    // 古いファイルを削除
                    DeleteOldBackupFiles();
                }
                else
                {
                    Logger.Instance.WriteErrorTrace("Failed to Backup Service Data Files due to failure to create working folder.", ErrorId.E_SYS_IO_FAILED);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                errorId = ErrorId.E_SYS_UNKNOWN_ERROR;
            }
            finally
            {
                // Runs on every exit, including exceptions, so copies of the service files and any
                // partial zip never stay in the temp folder.
                Utility.CleanupFolder(TempDirPath);
                Logger.Instance.WriteInfoTrace(">> Finish Service Data Files Backup.");
            }

            return errorId;
        }

        /// <summary>
        /// サービスデータファイルのバックアップ世代からファイルを復元する。
        /// </summary>
        /// <returns>エラーID</returns>
        public ErrorId ValidateAndRestoreAllFiles()
        {
            // The first pass succeeds when each target has a readable original or a readable
            // ".bak" copy, and in that case nothing is restored.
            if (ValidateFilesWithBackup())
                return ErrorId.Success;

            Logger.Instance.WriteInfoTrace("Both original and backup files invalid. Restoring from ZIP...");
            if (!RestoreFromBackupGenerational())
                return ErrorId.E_SYS_RESTORE_FAILED;

            // The replaced files are read again from their final paths; this check fails only if
            // they became unreadable after the move.
            if (!ValidateFilesWithBackup())
            {
                Logger.Instance.WriteErrorTrace("Even backup files from all generations failed to read.", ErrorId.E_SYS_FORMAT_ERROR);
                return ErrorId.E_SYS_FORMAT_ERROR;
            }

            return ErrorId.Success;
        }

        /// <summary>
        /// This only checks and never copies a ".bak" over its original. It stops at the first
        /// target for which neither copy deserializes.
        /// </summary>
        private bool ValidateFilesWithBackup()
        {
            foreach (var pair in _backupTargetFilesWithType)
            {
                var file = pair.Key;
                var backupFile = file + ".bak";
                var type = pair.Value;

                // Because of the short-circuit, the ".bak" copy is read only when the original
                // fails.
                if (!ValidateFile(file, type) && !ValidateFile(backupFile, type))
                {
                    Logger.Instance.WriteErrorTrace($"Original and backup invalid: {file}", ErrorId.E_SYS_FORMAT_ERROR);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Each delete has its own try, so a file that cannot be deleted does not stop the others.
        /// </summary>
        private void DeleteOriginalAndBackupFiles()
        {
            foreach (var pair in _backupTargetFilesWithType)
            {
                string file = pair.Key;
                string bakFile = file + ".bak";
                try { if (File.Exists(file)) File.Delete(file); } catch { }
                try { if (File.Exists(bakFile)) File.Delete(bakFile); } catch { }
            }
        }

        /// <summary>
        /// The type is known only at run time, so the private generic ValidateXml is found by
        /// reflection, closed over that type and invoked. Any exception, including one thrown
        /// through Invoke, counts as invalid.
        /// </summary>
        private bool ValidateFile(string file, Type type)
        {
            if (!File.Exists(file))
            {
                Logger.Instance.WriteInfoTrace($"File not exist: {file}");
                return false;
            }

            try
            {
                var result = (bool)this.GetType()
                    .GetMethod(nameof(ValidateXml), BindingFlags.NonPublic | BindingFlags.Instance)
                    .MakeGenericMethod(type)
                    .Invoke(this, new object[] { file });

                if (!result)
                {
                    Logger.Instance.WriteInfoTrace($"File invalid: {file}");
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteInfoTrace($"File deserialize error: {file} - {ex.Message}");
                return false;
            }
        }


        /// <summary>
        /// Returns true only when GetData reports success and yields a non-null object; any
        /// exception means invalid.
        /// </summary>
        private bool ValidateXml<T>(string file)
        {
            try
            {
                T _;
                // Members missing from the XML are ignored (as XmlSerializer does), and autoCreate is
                // off, so checking never rewrites the file. A null deserialized object counts as invalid.
                return new XmlFileAccess<T>(file, autoCreate: false, useBackup: false).GetData(out _) && _ != null;
            }
            catch { return false; }
        }

        /// <summary>
        /// 古いzipファイルを削除する。
        /// </summary>
        /// <returns>"true" if no error</returns>
        private bool DeleteOldBackupFiles()
        {
            // Only files whose names begin with a parseable timestamp in
            // BACKUP_FILENAME_DATE_FORMAT count as generations; other files in the folder are left
            // alone.
            var isSucceed = true;
            try
            {
                var filePathList = new List<string>();
                foreach (var filePath in Directory.GetFiles(BackupDirPath))
                {
                    if (IsValidBackupFileName(filePath))
                    {
                        filePathList.Add(filePath);
                    }
                }

                // With 7 zips and MAX_FILES_COUNT 5, the list is sorted oldest first and Take(2)
                // deletes the two oldest, leaving 5.
                if (filePathList.Count > MAX_FILES_COUNT)
                {
                    // ParseExact cannot fail here, because IsValidBackupFileName already accepted
                    // the same 14-character prefix with the same format.
                    var sortedFiles = filePathList.OrderBy(
                        file => DateTime.ParseExact(
                            Path.GetFileName(file).Substring(0, BACKUP_FILENAME_DATE_FORMAT.Length),
                            BACKUP_FILENAME_DATE_FORMAT,
                            CultureInfo.InvariantCulture)
                    ).ToList();

                    foreach (var oldFile in sortedFiles.Take(sortedFiles.Count - MAX_FILES_COUNT))
                    {
                        Utility.DeleteFile(oldFile);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                isSucceed = false;
            }
            return isSucceed;
        }

        /// <summary>
        /// 有効なファイルかどうか確認する。
        /// </summary>
        /// <param name="filePath">パス付きファイル名</param>
        /// <returns>"true" if valid</returns>
        private bool IsValidBackupFile(string filePath)
        {
            // The existence test comes first so that the Crypt calls run only on files that exist.
            bool result = File.Exists(filePath) && !Crypt.IsFilledZeroFile(filePath) && Crypt.TryDecrypt(filePath);
            return result;
        }

        /// <summary>
        /// バックアップファイル名規則に従っているかどうかチェックする。
        /// </summary>
        /// <param name="file">ファイルパス</param>
        /// <returns>"true" if valid</returns>
        private bool IsValidBackupFileName(string file)
        {
            try
            {    // ファイル名の該当チェック、フォーマットを求め、比較する
                // Only the first 14 characters are checked, so any suffix is accepted. A shorter
                // name such as "a.txt" makes Substring throw, which the catch logs and treats as
                // false.
                return DateTime.TryParseExact(Path.GetFileName(file).Substring(0, BACKUP_FILENAME_DATE_FORMAT.Length),
                                                BACKUP_FILENAME_DATE_FORMAT,
                                                CultureInfo.InvariantCulture,
                                                DateTimeStyles.None,
                                                    out DateTime outputDateTime);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace($"Invalid File Name Format: {file}", ex);
                return false;
            }
        }

        /// <summary>
        /// Zipファイルを作成する
        /// </summary>
        /// <param name="targetDir">対象ディレクトリパス</param>
        /// <param name="zipFileName">作成するzipファイル名</param>
        /// <returns>正常終了した場合、"Item1"が"true"とでき、"Item2"にzipファイルパスが返される。</returns>
        private (bool, string) CreateServiceDataFilesZip(string targetDir, string zipFileName)
        {
            // The zip is written into the folder being zipped; the file list is read before it
            // exists, so the new zip is not added to itself.
            var zipFilePath = Path.Combine(targetDir, zipFileName);

            try
            {
                var files = Directory.GetFiles(targetDir);

                using (ZipFile zip = new ZipFile())
                {
                    // 圧縮レベル 指定なし
                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.None;

                    // 対象ディレクトリからファイルを追加する。
                    foreach (var filePath in files)
                    {
                        // Any ".zip" already present in the folder is left out of the archive, but
                        // it is still deleted with the other files below.
                        if (!filePath.EndsWith(BACKUP_FILE_EXTENTION, StringComparison.OrdinalIgnoreCase))
                            zip.AddFile(filePath, ".");
                    }
                    // Zipファイルの保存
                    zip.Save(zipFilePath);
                }

                // ファイル削除
                foreach (var filePath in files)
                {
                    // Deletion failures are only logged, so the zip still counts as created.
                    try { File.Delete(filePath); }
                    catch (Exception e) { Logger.Instance.WriteTrace(e); };
                }
                return (true, zipFilePath);
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                // On failure the whole folder is emptied, including a partly written zip.
                Utility.CleanupFolder(targetDir);
                return (false, string.Empty);
            }
        }

        /// <summary>
        /// バックアップ対象ファイルをログ出力する。
        /// </summary>
        /// <param name="filePaths">対象ファイルが格納されているフォルダパス</param>
        private void LogBackupTargetFiles(string[] filePaths)
        {
            // Takes full file paths and writes them as one trace entry, one path per line below a
            // short header.
            if (filePaths == null || filePaths.Length == 0)
            {
                return;
            }

            var fileLog = new StringBuilder();
            fileLog.AppendLine("Service Data File Backup.");
            fileLog.AppendLine();
            fileLog.AppendLine("Target Files :");
            fileLog.AppendLine(string.Join(Environment.NewLine, filePaths));

            Logger.Instance.WriteInfoTrace(fileLog.ToString());
        }

        /// <summary>
        /// 利用可能なバックアップから世代順でZIP解凍して復元する。
        /// </summary>
        /// <returns>"true" if succeed</returns>
        private bool RestoreFromBackupGenerational()
        {

            // ServiceDataFilesフォルダをスキャン
            var dir = BackupDirPath;
            // With no backup folder there is nothing to restore, and the caller returns
            // E_SYS_RESTORE_FAILED.
            if (!Directory.Exists(dir))
                return false;

            // Names start with yyyyMMddHHmmss, so descending order by file name puts the newest
            // generation first.
            var backupZips = Directory.GetFiles(dir, "*_ServiceDataFiles.zip").OrderByDescending(f => Path.GetFileName(f));
            Logger.Instance.WriteInfoTrace($">>> Started restoring from zip file.");

            // 最新世代から順に指定ファイルがあるZIPを探して復元する。
            foreach (var zipPath in backupZips)
            {
                try
                {
                    Logger.Instance.WriteInfoTrace($">>> Processing {zipPath}");

                    using (ZipFile zip = ZipFile.Read(zipPath))
                    {
                        // ZIP内にバックアップ対象ファイルが揃っていない場合はスキップ
                        if (!_backupTargetFilesWithType.Keys.All(f => zip.Any(e => e.FileName.Equals(Path.GetFileName(f), StringComparison.OrdinalIgnoreCase))))
                        {
                            // The using block still disposes the zip when continue moves on to the
                            // next older one.
                            Logger.Instance.WriteInfoTrace($"ZIP missing some files: {zipPath}");
                            continue;
                        }

                        // A unique folder under the system temp path keeps extraction apart from
                        // the backup working folder and from other attempts.
                        string tempDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()); // Unique名のFolder
                        Directory.CreateDirectory(tempDir);

                        try
                        {
                            // ZIPを一時展開
                            foreach (ZipEntry entry in zip)
                            {
                                // Every entry is extracted, including any that is not a backup
                                // target.
                                entry.Extract(tempDir, ExtractExistingFileAction.OverwriteSilently);
                            }

                            bool isValid = true;
                            // 解凍したZip内のファイルが有効化チェックを行う
                            foreach (var pair in _backupTargetFilesWithType)
                            {
                                var extractedFilePath = Path.Combine(tempDir, Path.GetFileName(pair.Key));
                                var type = pair.Value;

                                // One unreadable file rejects the whole zip, and the loop goes on
                                // to the next older generation.
                                if (!ValidateFile(extractedFilePath, type))
                                {
                                    Logger.Instance.WriteInfoTrace($"File invalid in ZIP({zipPath}) : {extractedFilePath}");
                                    isValid = false;
                                    break;
                                }
                            }

                            // Continue still passes through the finally, so the extraction folder
                            // is deleted.
                            if (!isValid)
                                continue;

                            // All originals and .bak files are deleted, including readable ones, only
                            // once a zip has passed, so that every file comes from one zip generation.
                            DeleteOriginalAndBackupFiles();

                            // 有効が確認できたら移動する
                            foreach (var pair in _backupTargetFilesWithType)
                            {
                                var extractedFilePath = Path.Combine(tempDir, Path.GetFileName(pair.Key));
                                var originalFilePath = pair.Key;

                                // File.Move throws if the destination exists, so any original
                                // still present is removed first.
                                if (File.Exists(originalFilePath))
                                    File.Delete(originalFilePath);

                                File.Move(extractedFilePath, originalFilePath);
                            }

                            Logger.Instance.WriteInfoTrace($"Restored files from ZIP: {zipPath}");
                            // Returning here still runs the finally, which deletes the extraction
                            // folder, and disposes the zip.
                            return true;
                        }
                        finally
                        {
                            if (Directory.Exists(tempDir))
                                Directory.Delete(tempDir, true);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // A zip that cannot be read, or whose extraction or moves fail, is logged and
                    // the next older zip is tried.
                    Logger.Instance.WriteTrace($"ZIP restore failed: {zipPath}", ex);
                }
            }

            // Reached when no zips exist or when none has every target present and readable.
            Logger.Instance.WriteErrorTrace("No valid backup ZIP found.", ErrorId.E_SYS_IO_FAILED);
            return false;
        }
    }
}
