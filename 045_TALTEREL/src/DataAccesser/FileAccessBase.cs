/*
 * Base for file-backed stores of one T. It holds the path, a lock object looked up from
 * Lock.Instance by that path, and the helpers for replacing the file. Subclasses write to path +
 * .tmp, call MakeBackupFile to move the current file to path + .bak, and then call
 * MoveFromTempFile. After a failed read, RestoreBackupFile copies .bak back over the file through
 * a .rtmp file.
 */
using Privatra.Crypt;
using System;
using System.IO;
using System.Threading;

namespace TALTEREL.DataAccesser
{
    public abstract class FileAccessBase<T> : IDataAccess<T>, IDisposable
    {
        public string FullPath
        {
            get { return _file; }
        }

        protected string _file;

        /// <summary>
        /// Set to null by Dispose; lock on null throws, so no member that locks may be called after
        /// Dispose.
        /// </summary>
        protected object _lockObj;

        private const string BACKUP_FILE_EXTENSION = ".bak";
        private const string TEMP_FILE_EXTENSION = ".tmp";
        private const string RESTORE_TEMP_FILE_EXTENSION = ".rtmp";

        protected string BackupFilePath
        {
            get { return _file + BACKUP_FILE_EXTENSION; }
        }
        protected string TempFilePath
        {
            get { return _file + TEMP_FILE_EXTENSION; }
        }

        // datファイル保存時にデフォルトでバックアップを作成する仕様のため、true指定.
        protected bool _useCrypt = true;

        private bool _useBackup = true;

        private const bool DEFAULT_USE_BACKUP = true;
        protected const bool DEFAULT_USE_CRYPT = true;

        public FileAccessBase(string file, bool useBackup) : this(file, useBackup, DEFAULT_USE_CRYPT)
        {
        }

        public FileAccessBase(string file, bool useBackup, bool useCrypt)
        {
            this._file = file;
            this._useBackup = useBackup;
            this._useCrypt = useCrypt;

            this._lockObj = Lock.Instance[_file];

            // Creates the target directory up front; Utility.CreateDirectory returns false instead
            // of throwing on failure.
            Utility.CreateDirectory(System.IO.Path.GetDirectoryName(_file));
        }

        /// <summary>
        /// Skips Dispose when _lockObj is already null, so an explicit Dispose followed by
        /// finalization removes the path only once.
        /// </summary>
        ~FileAccessBase()
        {
            if (this._lockObj != null)
            {
                Dispose();
            }
        }

        public void Dispose()
        {
            Lock.Instance.Remove(_file);
            this._lockObj = null;
        }

        public bool DeleteData()
        {
            lock (this._lockObj)
            {
                return Utility.DeleteFile(this._file);
            }
        }

        public abstract bool GetData(out T data);
        public abstract bool SetData(T data);

        public bool Exists()
        {
            lock (this._lockObj)
            {
                return File.Exists(this._file);
            }
        }

        /// <summary>
        /// Returns true without acting when backups are off. When Crypt.IsFilledZeroFile reports
        /// the current file, or the move throws, nothing replaces the old backup and false is
        /// returned.
        /// </summary>
        protected bool MakeBackupFile(string fileName)
        {
            if (!this._useBackup)
            {
                return true;
            }

            if (!Crypt.IsFilledZeroFile(fileName))
            {
                string backupFileName = fileName + BACKUP_FILE_EXTENSION;
                // The old backup is deleted first because File.Move throws when the destination
                // exists. After the move, the original path stays empty until the temp file is
                // moved in.
                try
                {
                    // C言語でいうところのdelete
                    Utility.DeleteFile(backupFileName);
                    // C言いうところのmv
                    File.Move(fileName, backupFileName);
                    return true;
                }
                catch (Exception)
                {
                    //Do Nothing
                }
            }

            return false;
        }

        protected bool RestoreBackupFile(string originalFile)
        {
            if (!this._useBackup)
            {
                return true;
            }

            string backupFileName = originalFile + BACKUP_FILE_EXTENSION;
            string tempFile = originalFile + RESTORE_TEMP_FILE_EXTENSION;

            // Uses the backup only if IsFilledZeroFile returns false for it and, with encryption
            // on, Crypt.TryDecrypt succeeds. Otherwise it returns false and leaves the file as it
            // was.
            if (!Crypt.IsFilledZeroFile(backupFileName) && (!this._useCrypt || Crypt.TryDecrypt(backupFileName)))
            {
                try
                {
                    // Copying to .rtmp instead of moving keeps the backup in place, so it can be
                    // restored again.
                    File.Copy(backupFileName, tempFile, true);
                    lock (_lockObj)
                    {
                        // ※場合によってここでアクセス権の問題が発生して上書きのtempからmoveでこけるから
                        Utility.DeleteFile(originalFile);
                        File.Move(tempFile, originalFile);
                    }
                    return true;
                }
                catch (Exception exception)
                {
                    Logger.Instance.WriteTrace(exception);
                }
            }
            return false;
        }

        protected bool MoveFromTempFile(string originalFile)
        {
            string tmpFileName = originalFile + TEMP_FILE_EXTENSION;

            try
            {
                // A rejected temp file returns false before the original path is touched; the
                // finally deletes the temp file in every case.
                if (Crypt.IsFilledZeroFile(tmpFileName))
                {
                    return false;
                }

                if (this._useCrypt && !Crypt.TryDecrypt(tmpFileName))
                {
                    return false;
                }

                // ※場合によってここでアクセス権の問題が発生して上書きのtempからmoveでこけるから
                Utility.DeleteFile(originalFile);
                File.Move(tmpFileName, originalFile);
                return true;
            }
            catch (Exception exception)
            {
                Logger.Instance.WriteTrace(exception);
            }
            finally
            {
                Utility.DeleteFile(tmpFileName);
            }

            return false;
        }
    }
}
