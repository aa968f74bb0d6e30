/*
 * Keeps the CUK adjustment result history as an in-memory list and persists the whole list as one
 * XML file, AdjustResultHistory.xml, in a GeoCuk folder under the data folder. Load replaces the
 * list from the file, Add and GetHistory work on the list under _lockObj, and Save writes either
 * the in-memory list or a caller-supplied one over the same file. Each public file operation first
 * calls setFolder, which recomputes the folder path and creates the directory. RecoveryZeroFile
 * rewrites the file from memory when IsFilledZeroFile flags it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace TALTEREL.Controller
{
    public class CukAdjustmentResultHistoryManager
    {
        public const bool DEFAULT_INITIAL_LOAD_HISTORY = true;

        private const string DEFAULT_LOG_FOLDER_NAME = "GeoCuk";

        private const string DEFAULT_LOG_DATE_FOLDER_FORMAT = "yyyyMMdd";

        private const string DEFAULT_LOG_FILE_BASE_STRING = "AdjustResultHistory";

        private const string DEFAULT_LOG_FILE_EXTENTION = ".xml";

        private const int SAVED_FILE_DAY = -2;

        private static CukAdjustmentResultHistoryManager _instance = new CukAdjustmentResultHistoryManager();

        public static CukAdjustmentResultHistoryManager Instance => _instance;

        private string _logFolderPath = null;
        /// <summary>
        /// Taken by Add and GetHistory when they touch the history list.
        /// </summary>
        private object _lockObj = new object();

        /// <summary>
        /// Starts empty, so GetHistory returns an empty copy and Save writes an empty list until
        /// Load or Add fills it.
        /// </summary>
        private List<TALTEREL.CukAdjustmentResultLog.CukAdjustmentResultHistory> _cukAdjustmentHistoryList = new List<TALTEREL.CukAdjustmentResultLog.CukAdjustmentResultHistory>();


        private CukAdjustmentResultHistoryManager()
        {
            setFolder();
        }

        /// <summary>
        /// Called at construction and again at the start of Load, both Save overloads and
        /// RecoveryZeroFile, so the folder is recreated if it was removed while running.
        /// </summary>
        private string setFolder()
        {
            _logFolderPath = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_LOG_FOLDER_NAME);
            Utility.CreateDirectory(_logFolderPath);
            
            return _logFolderPath;
        }

        /// <summary>調整結果履歴ファイル名 (FileName)</summary>
        public string HistoryFileName
        {
            get
            {
                return DEFAULT_LOG_FILE_BASE_STRING + DEFAULT_LOG_FILE_EXTENTION;
            }
        }

        public string HistoryFilePath
        {
            get
            {
                return Path.Combine(_logFolderPath, DEFAULT_LOG_FILE_BASE_STRING + DEFAULT_LOG_FILE_EXTENTION);
            }
        }

        /// <summary>
        /// 履歴ファイル読込み.
        /// </summary>
        /// <returns></returns>
        public ErrorId Load()
        {
            setFolder();

            List<TALTEREL.CukAdjustmentResultLog.CukAdjustmentResultHistory> list = loadOneFile(this.HistoryFilePath);
            // A missing or unreadable file gives null, and the current in-memory list is then
            // kept; Load returns NONE in every case.
            if (list != null)
            {
                List<TALTEREL.CukAdjustmentResultLog.CukAdjustmentResultHistory> newList = new List<TALTEREL.CukAdjustmentResultLog.CukAdjustmentResultHistory>();
                for (int i = 0; i < list.Count; i++)
                {
                    TALTEREL.CukAdjustmentResultLog.CukAdjustmentResultHistory hst = list[i];
                    // Every hyphen in SaveDateTime becomes a slash, so hyphen- and slash-separated
                    // stored values read the same after loading; the entry object itself is
                    // changed and reused.
                    hst.SaveDateTime = list[i].SaveDateTime.Replace('-', '/');
                    newList.Add(hst);
                }
                _cukAdjustmentHistoryList = newList;
            }

            return ErrorId.NONE;
        }

        /// <summary>
        /// 履歴ファイル1つ読込み.
        /// </summary>
        /// <param name="file">指定ファイル名</param>
        /// <returns></returns>
        private List<TALTEREL.CukAdjustmentResultLog.CukAdjustmentResultHistory> loadOneFile(string file)
        {
            // Returns null for a missing file, a failed read, a null result or any exception; only
            // the failed-read and null-result case logs DES4041.
            if (!File.Exists(file))
            {
                return null;
            }

            try
            {
                using (var accessor = new DataAccesser.XmlFileAccess<List<TALTEREL.CukAdjustmentResultLog.CukAdjustmentResultHistory>>(file, false, true))
                {
                    List<TALTEREL.CukAdjustmentResultLog.CukAdjustmentResultHistory> list = null;
                    if (!accessor.GetData(out list) || list == null)
                    {
                        Logger.Instance.WriteErrorTrace($"Failed to read CukAdjustmentResultHistory file. ({file})", ErrorId.DES4041);
                        return null;
                    }
                    return list;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                return null;
            }
        }

        /// <summary>オペレーション結果を１ファイルに保存.</summary>
        /// <returns>処理結果</returns>
        public ErrorId Save()
        {
            ErrorId ret = ErrorId.NONE;
            setFolder();
            try
            {
                // Writes the shared list as it is at this moment; an exception becomes HST901, and
                // a write refused by SetData becomes DES4040 inside saveOneFile.
                ret = saveOneFile(_cukAdjustmentHistoryList);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace("Failed to save CukAdjustmentResultHistory File.\n", ex);
                ret = ErrorId.HST901;
            }

            return ret;
        }

        /// <summary>オペレーション結果を１ファイルに保存.</summary>
        /// <param name="adjustResultHistoryList">保存対象のオペレーション履歴</param>
        /// <returns>処理結果</returns>
        public ErrorId Save(List<TALTEREL.CukAdjustmentResultLog.CukAdjustmentResultHistory> adjustResultHistoryList)
        {
            // A null list is a no-op that reports NONE and leaves the file untouched.
            if (adjustResultHistoryList == null)
            {
                return ErrorId.NONE;
            }
            setFolder();
            ErrorId ret = ErrorId.NONE;
            try
            {
                // Writes only the given list over the same file; the in-memory list is not
                // replaced, so a later Save() writes the in-memory list back over it.
                ret = saveOneFile(adjustResultHistoryList);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace("Failed to save CukAdjustmentResultHistory File.\n", ex);
                ret = ErrorId.HST901;
            }

            return ret;
        }

        /// <summary>
        /// ファイル保存（1つ）
        /// </summary>
        /// <param name="adjustResultHistoryList">保存対象のオペレーション履歴</param>
        /// <returns>処理結果</returns>
        private ErrorId saveOneFile(List<TALTEREL.CukAdjustmentResultLog.CukAdjustmentResultHistory> adjustResultHistoryList)
        {
            ErrorId ret = ErrorId.NONE;

            // The path is built from _logFolderPath, so setFolder must have run; the constructor
            // ensures that.
            string fileName = Path.Combine(_logFolderPath, HistoryFileName);

            Utility.CreateDirectory(_logFolderPath);

            // The whole file is rewritten with the given list on every save.
            using (var accessor = new DataAccesser.XmlFileAccess<List<TALTEREL.CukAdjustmentResultLog.CukAdjustmentResultHistory>>(fileName, false, true))
            {
                if (!accessor.SetData(adjustResultHistoryList))
                {
                    ret = ErrorId.DES4040;
                }
            }

            return ret;
        }

        /// <summary>
        /// 通信0バイトファイルを復元するかチェック
        /// </summary>
        /// <returns></returns>
        public int RecoveryZeroFile()
        {
            int ret = 0;

            // Nothing is rewritten when there is no in-memory history, so an empty list never
            // overwrites a flagged file.
            if (_cukAdjustmentHistoryList == null || _cukAdjustmentHistoryList.Count() == 0)
            {
                return ret;
            }

            setFolder();

            string historySetting = Path.Combine(_logFolderPath, HistoryFileName);

            // 調整結果履歴
            if (Privatra.Crypt.Crypt.IsFilledZeroFile(historySetting))
            {
                //復元
                try
                {
                    // Result is 1 only when the file was flagged and the rewrite from memory
                    // returned NONE; otherwise 0, including when the write throws.
                    if (this.saveOneFile(_cukAdjustmentHistoryList) == ErrorId.NONE)
                    {
                        ret++;
                        Logger.Instance.WriteInfoTrace("Recover " + Path.GetFileName(historySetting));
                    }
                }
                catch (Exception e)
                {
                    Logger.Instance.WriteTrace(e);
                }
            }

            return ret;
        }

        /// <summary>履歴一覧を取得する.</summary>
        /// <returns></returns>
        public List<TALTEREL.CukAdjustmentResultLog.CukAdjustmentResultHistory> GetHistory()
        {
            List<TALTEREL.CukAdjustmentResultLog.CukAdjustmentResultHistory> copyList = new List<TALTEREL.CukAdjustmentResultLog.CukAdjustmentResultHistory>();

            // AddRange copies references, so callers get their own list but share the history
            // entries with this manager.
            lock (_lockObj)
            {
                copyList.AddRange(_cukAdjustmentHistoryList);
            }

            return copyList;
        }

        /// <summary>履歴を追加.</summary>
        /// <param name="history">追加する履歴.</param>
        /// <returns>処理結果</returns>
        public ErrorId Add(TALTEREL.CukAdjustmentResultLog.CukAdjustmentResultHistory history)
        {
            // Null entries are rejected with HST902; the list is changed only in memory, and Save
            // must be called to persist it.
            if (history == null)
            {
                return ErrorId.HST902;
            }

            lock (_lockObj)
            {
                _cukAdjustmentHistoryList.Add(history);
            }

            return ErrorId.NONE;
        }
    }
}
