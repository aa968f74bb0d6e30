/*
 * Keeps a file path with backup and encryption flags and ties each instance to a per-path lock
 * object from the shared Lock registry. It counts undisposed instances per path so that the
 * registry entry is dropped when the last one is disposed. Subclasses implement GetData and
 * SetData using the protected helpers. A write goes to the ".tmp" path, MakeBackupFile moves the
 * current file to ".bak", then MoveFromTempFile puts the new file in place. After a failed read,
 * RestoreBackupFile copies ".bak" through ".rtmp" back over the file. The helpers report failures
 * as false instead of throwing.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;

namespace BRIROREN.Common.DataAccesser
{
    public abstract class FileAccessBase<T> : IDataAccess<T>, IDisposable
    {
        /// <summary>
        /// Suffixes are appended to the whole path, so "data.xml" gives "data.xml.bak",
        /// "data.xml.tmp" and "data.xml.rtmp".
        /// </summary>
        private const string BACKUP_FILE_EXTENSION = ".bak";
        private const string TEMP_FILE_EXTENSION = ".tmp";
        private const string RESTORE_TEMP_FILE_EXTENSION = ".rtmp";

        private const bool DEFAULT_USE_BACKUP = true;   // バックアップ作成有
        private const bool DEFAULT_USE_CRYPT = true;    // 暗号化有

        protected bool _useCrypt = DEFAULT_USE_CRYPT;   // 暗号化有無
        private bool _useBackup = DEFAULT_USE_BACKUP;   // バックアップ作成有無

        protected string _file;

        /// <summary>
        /// Every instance created with the same path string shares this object. Keys are compared
        /// as exact strings, so two spellings of one path get different locks.
        /// </summary>
        protected object _lockObj;

        /// <summary>
        /// Guarded by locking on the dictionary itself. It holds, per path, the number of instances
        /// that have not yet been disposed.
        /// </summary>
        private static readonly Dictionary<string, int> _refCounts = new Dictionary<string, int>();
        /// <summary>
        /// Makes Dispose run its bookkeeping once per instance, whether it is called explicitly, by
        /// the finalizer, or both.
        /// </summary>
        private bool _registered;

        public abstract bool GetData(out T data);
        public abstract bool SetData(T data);

        protected string BackupFilePath
        {
            get
            {
                return _file + BACKUP_FILE_EXTENSION;
            }
        }

        protected string TempFilePath
        {
            get
            {
                return _file + TEMP_FILE_EXTENSION;
            }
        }

        public string FullPath
        {
            get
            {
                return _file;
            }
        }

        public FileAccessBase(string file, bool useBackup, bool useCrypt) 
        {
            _file = file;
            _useBackup = useBackup;
            _useCrypt = useCrypt;

            // The lock fetch and the count increment happen under the same lock that Dispose uses,
            // so Dispose cannot remove the entry between the two. TryGetValue leaves count at 0
            // for a new path, so the first instance stores 1.
            lock (_refCounts)
            {
                _lockObj = Lock.Instance[_file];
                int count;
                _refCounts.TryGetValue(_file, out count);
                _refCounts[_file] = count + 1;
                _registered = true;
            }

            // ディレクトリ作成
            Utility.CreateDirectory(Path.GetDirectoryName(_file));
        }

        /// <summary>
        /// The finalizer also releases this instance's hold on the shared key; the lock entry is
        /// removed only when no other live instance for the same path uses it.
        /// </summary>
        ~FileAccessBase()
        {
            Dispose();
        }

        /// <summary>
        /// Example: two instances for "a.xml" give a count of 2. The first Dispose lowers it to 1.
        /// The second removes both the count entry and the Lock entry.
        /// </summary>
        public void Dispose()
        {
            lock (_refCounts)
            {
                if (!_registered)
                {
                    return;
                }
                _registered = false;
                int count;
                _refCounts.TryGetValue(_file, out count);
                if (count > 1)
                {
                    _refCounts[_file] = count - 1;
                    return;
                }
                _refCounts.Remove(_file);
                Lock.Instance.Remove(_file);
            }
            
        }

        /// <summary>
        /// 指定ファイルをバックアップファイルにする。
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        protected bool MakeBackupFile(string fileName)
        {
            if (!_useBackup)
            {
                return true;
            }

            string backupFileName = fileName + BACKUP_FILE_EXTENSION;

            try
            {
                // バックアップファイル削除
                Utility.DeleteFile(backupFileName);

                // ファイルをバックアップに退避
                File.Move(fileName, backupFileName);

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// バックアップファイルから元ファイルに戻す。
        /// </summary>
        /// <param name="originalFile"></param>
        /// <returns></returns>
        protected bool RestoreBackupFile(string originalFile)
        {
            if (!_useBackup)
            {
                return true;
            }

            string backupFile = originalFile + BACKUP_FILE_EXTENSION;

            string restoreTmpFile = originalFile + RESTORE_TEMP_FILE_EXTENSION;
            
            try
            {
                //ファイルをコピー
                File.Copy(backupFile, restoreTmpFile);

                lock (_lockObj)
                {
                    //バックアップファイル(コピー済み)を復帰ファイルにリネーム
                    Utility.DeleteFile(originalFile);   //既に取得先のファイルは削除
                    File.Move(restoreTmpFile, originalFile);
                }

                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }


        /// <summary>
        /// 指定ファイルのテンポラリ―ファイル(作成済み)を元ファイルに変更する。
        /// </summary>
        /// <param name="originalFile"></param>
        /// <returns></returns>
        protected bool MoveFromTempFile(string originalFile)
        {
            string tempFile = originalFile + TEMP_FILE_EXTENSION;

            try
            {
                Utility.DeleteFile(originalFile);

                //ファイルを移動
                File.Move(tempFile, originalFile);

                return true;
            }
            catch (Exception)
            {
            }
            
            return false;

        }
    }
}
