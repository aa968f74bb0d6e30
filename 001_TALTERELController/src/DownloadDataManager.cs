/*
 * Builds downloadable ZIP archives of accumulated data from a storage root whose path is read from
 * a text file, and reports their progress. Afterwards it copies finished archives into a Backup
 * subfolder and deletes the source items. A client calls CreateLsAccumulateData, polls
 * GetCreateLsAccumulateDataProgress, then calls PostProcessLsAccumulateDataDownload. A parallel
 * trio of methods does the same for rebuilding archives from chosen backup files. Work runs on
 * Task.Run background tasks. The singleton's fields hold the batch cache and act as busy markers,
 * guarded by one static lock, while StopServiceFlag makes long loops return early.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace TALTEREL.Controller
{
    /// <summary>
    /// Per-batch state for one archive job: the output ZIP files, the task building them, the batch
    /// source, items to delete after a completed download, and the counters behind Progress.
    /// DoneNum is not changed in this file.
    /// </summary>
    public class DownloadFileInfo
    {
        public List<FileInfo> Files;
        public Task<ErrorId> zipTask;
        public LsAccumulateDataItems Items;

        public List<IDeletableItem> ItemsToBeDelete;
        public int TotalNum;
        public int DoneNum;

        /// <summary>
        /// Percentage truncated toward zero: DoneNum 3 of TotalNum 8 gives 37.5, returned as 37. A
        /// TotalNum of 0 returns 0 instead of dividing. Callers cap running batches at 99.
        /// </summary>
        public int Progress
        {
            get
            {
                if (TotalNum == 0)
                {
                    return 0;
                }
                return (int)((float)DoneNum / (float)TotalNum * 100d);
            }
        }

        public DownloadFileInfo(List<FileInfo> files, List<IDeletableItem> itemsToBeDelete, int totalNum, LsAccumulateDataItems items)
        {
            this.Files = files;
            this.ItemsToBeDelete = itemsToBeDelete;
            this.TotalNum = totalNum;
            this.Items = items;
        }
    }

    public class DownloadDataManager
    {
        /// <summary>
        /// Eagerly created singleton. The private constructor makes Instance the only way to reach
        /// it.
        /// </summary>
        private static DownloadDataManager _instance = new DownloadDataManager();
        /// <summary>
        /// Cache of batch jobs keyed by the Guid created for each batch. It is cleared when a new
        /// build starts and emptied entry by entry during post-processing.
        /// </summary>
        private Dictionary<Guid, DownloadFileInfo> _DownloadFiles = new Dictionary<Guid, DownloadFileInfo>();

        /// <summary>
        /// Relative to ApplicationInfo.DataFolderParentPath. The trimmed text of this file is the
        /// storage root under which Backup and Temp live.
        /// </summary>
        private const string TEXTFILE_WITH_LSSTORAGE_PATH = @"Swa740/swa740.txt";
        private const string EWS_TEMP_FOLDER = "accData";
        public const string LSSTORAGE_BACKUP_FOLDER = "Backup";
        public const string LSSTORAGE_TEMP_FOLDER = "Temp";
        public const string LSSTORAGE_PREDOWNLOAD_FOLDER = "Download";
        public const int DEFAULT_LS_DOWNLOAD_DATA_SPLIT_SIZE = 500;
        public const int DEFAULT_LS_DOWNLOAD_INTERVAL_MILLI_SECONDS = 200;
        /// <summary>
        /// Static lock guarding the busy markers _itemsBySerial and _backupDownloadInfo, so two
        /// concurrent requests cannot both start a build.
        /// </summary>
        private static readonly object _lockProcess = new object();

        /// <summary>
        /// Non-null means a build is running. CreateLsAccumulateData refuses to start while it is
        /// set, and each batch task resets it to null when done.
        /// </summary>
        private LsAccumulateDataItems _itemsBySerial; // _dataItemsについてスレッドセーフでない処理の排他的制御用
        private bool _stopServiceFlag; // サービス停止中はtrueが設定される

        public static DownloadDataManager Instance
        {
            get
            {
                return _instance;
            }
        }
        /// <summary>
        /// Setting the flag also forwards it to the batch currently held in _itemsBySerial, if any.
        /// Other batches and the backup process do not receive later changes made here.
        /// </summary>
        public bool StopServiceFlag
        {
            set
            {
                _stopServiceFlag = value;
                if (_itemsBySerial != null)
                {
                    _itemsBySerial.StopServiceFlag = value;
                }
            }
            get
            {
                return _stopServiceFlag;
            }
        }

        private DownloadDataManager() { }

        /// <summary>
        /// １年以上前のダウンロードデータ削除
        /// </summary>
        public ErrorId DeleteOldDownloadData()
        {
            // SWA740の出力先は未設定(TEXTFILE_WITH_LSSTORAGE_PATHと合わせて未設定か)
            if (!IsSwa740txtExists())
            {
                // Returns SUCCESS without action when the path file, the path text or the Backup
                // folder is missing. Any I/O exception, even one partway through the loop, yields
                // SW_INTERNAL_ERROR, and deletions made before it are kept.
                return ErrorId.SUCCESS;
            }

            try
            {
                string lsStoragePath = "";
                lsStoragePath = GetLsStoragePathFromText();      // CSVの出力先
                if (string.IsNullOrEmpty(lsStoragePath))
                {
                    // LSSTORAGEパス指定なし
                    return ErrorId.SUCCESS;
                }

                DirectoryInfo di = new DirectoryInfo(Path.Combine(lsStoragePath, LSSTORAGE_BACKUP_FOLDER));
                if (!di.Exists)
                {
                    // データがないためスキップ
                    return ErrorId.SUCCESS;
                }

                DateTime currentTime = DateTime.Now;
                // Files whose name date is strictly earlier than now minus one year are deleted.
                // Names matching neither naming pattern are never touched.
                DateTime thresholdTime = currentTime.AddYears(-1);
                foreach (FileInfo i in di.EnumerateFiles())
                {
                    DateTime? fileDateTime = ExtractDateFromFilename(i.Name);
                    if (fileDateTime != null)
                    {
                        if (thresholdTime > fileDateTime)
                        {
                            i.Delete();
                        }
                    }
                }
                return ErrorId.SUCCESS;
            }
            catch (Exception)
            {
                return ErrorId.SW_INTERNAL_ERROR;
            }
        }

        /// <summary>
        /// データダウンロードファイル作成進捗取得
        /// </summary>
        /// <param name="id"></param>
        /// <param name="progress"></param>
        /// <returns></returns>
        public ErrorId GetCreateLsAccumulateDataProgress(Guid id, out int progress)
        {
            // Averages progress over every cached batch and does not consult id. Finished or
            // faulted batches count 100, and running ones count their own Progress capped at 99;
            // batches at 100 and 50 give 150 / 2 = 75. Keys are snapshotted so entries are read by
            // TryGetValue.
            List<Guid> keys = new List<Guid>();
            foreach (Guid key in _DownloadFiles.Keys)
            {
                keys.Add(key);
            }

            progress = 0; //"99%" までしか表示させない
            int allProgress = 0;
            ErrorId ret = ErrorId.SUCCESS;
            for (int i = 0; i < keys.Count; i++)
            {
                DownloadFileInfo info;
                if (_DownloadFiles.TryGetValue(keys[i], out info))
                {
                    // The result is the first error among the batches; a missing key stops the loop
                    // with SW_DOWNLOADRESULT_NOT_EXIST.
                    switch (info.zipTask.Status)
                    {
                        case TaskStatus.RanToCompletion:
                            allProgress += 100;
                            if (ret == ErrorId.SUCCESS) ret = info.zipTask.Result;
                            break;
                        case TaskStatus.Faulted:
                            allProgress += 100;
                            if (ret == ErrorId.SUCCESS) ret = ErrorId.SW_DATA_ACC_INTERNAL_ERROR;
                            break;
                        default:
                            allProgress += (info.Progress >= 100) ? 99 : info.Progress;
                            break;

                    }
                }
                else
                {
                    ret = ErrorId.SW_DOWNLOADRESULT_NOT_EXIST;
                    break;
                }
            }

            // When the loop ends early on a missing key, the sum of the batches seen so far is
            // still divided by the full key count.
            progress = allProgress / keys.Count;

            return ret;
        }

        /// <summary>
        /// Returns right after starting one background export per batch. The out id is the Guid of
        /// the last batch started. fileName lists every batch's ZIP names joined with '|', so a
        /// batch with a and b followed by one with c gives a|b|c. interval is the configured
        /// polling interval.
        /// </summary>
        public ErrorId CreateLsAccumulateData(out Guid id, out string fileName, out int interval)
        {
            SystemManager.Instance.DebugLog("CreateLsAccumulateData Start");

            id = Guid.Empty;
            fileName = string.Empty;
            interval = AppConfigManager.Instance.Config.LsDownloadIntervalMilliseconds;
            SystemManager.Instance.DebugLog("Download Interval:" + interval.ToString());

            var lsStoragePath = GetLsStoragePathFromText();      // CSVの出力先
            // An empty path, including when the path file cannot be read, stops here with
            // SW_DCS_CSV_DESTINATION_NOT_SET before any folder is created.
            if (string.IsNullOrEmpty(lsStoragePath))
            {
                // LSSTORAGEパス指定なし
                return ErrorId.SW_DCS_CSV_DESTINATION_NOT_SET;
            }
            string outputPath = Path.Combine(ApplicationInfo.WebTempFolderPath, EWS_TEMP_FOLDER);  // 一時フォルダ
            string tempPath = System.IO.Path.Combine(lsStoragePath, LSSTORAGE_TEMP_FOLDER);

            // フォルダー
            if (!System.IO.Directory.Exists(outputPath))
            {
                System.IO.Directory.CreateDirectory(outputPath);
            }
            if (!System.IO.Directory.Exists(tempPath))
            {
                System.IO.Directory.CreateDirectory(tempPath);
            }
            // Clears files more than a day old from the web temp folder before new archives are
            // written there.
            removeTempLsAccumulateData(outputPath);

            // Configured size handed to LsAccumulateDataItems.CreateEx, which returns the list of
            // batches.
            int splitSize = AppConfigManager.Instance.Config.LsDownloadDataSplitSize;
            List<LsAccumulateDataItems> dataItems = new List<LsAccumulateDataItems>();
            List<string> downloadFileNames = new List<string>();
            // 複数生成処理中は、再度生成をかけないようにする
            lock (_lockProcess)
            {
                if (_itemsBySerial != null)
                {
                    // 生成処理中
                    SystemManager.Instance.DebugLog("<<< CreateLsAccumulateData Already Running");
                    return ErrorId.SW_DCS_ALREADY_RUNNING;
                }
                // 生成結果のキャッシュ
                _DownloadFiles.Clear();
                // Clearing the cache, creating the batches and setting _itemsBySerial to the first
                // batch all happen before the lock is released, so a concurrent caller already
                // sees the build as busy.
                dataItems = LsAccumulateDataItems.CreateEx(lsStoragePath, splitSize);
                _itemsBySerial = dataItems.FirstOrDefault();
            }
            for (int n = 0; n < dataItems.Count; n++)
            {
                // Each later batch overwrites this field while earlier tasks may still be running.
                // Every task sets it to null when done.
                _itemsBySerial = dataItems[n];
                // 再計算した削除対象をキャッシュ
                List<IDeletableItem> itemsToBeDelete = _itemsBySerial.GetItemsToBeDelete();

                // A batch with nothing to export ends the call with SW_DCS_NO_DATA and clears the
                // busy marker. Batches whose tasks already started stay in the cache and keep
                // running.
                if (_itemsBySerial.TotalProgressNum == 0)
                {
                    lock (_lockProcess)
                    {
                        _itemsBySerial = null;
                    }
                    return ErrorId.SW_DCS_NO_DATA;
                }

                id = Guid.NewGuid();
                downloadFileNames.Add(String.Join(@"|", _itemsBySerial.ZipFileNames));
                List<FileInfo> files = _itemsBySerial.ZipFileNames.Select(z => new FileInfo(Path.Combine(outputPath, z))).ToList();
                DownloadFileInfo downloadFileInfo = new DownloadFileInfo(files, itemsToBeDelete, _itemsBySerial.TotalProgressNum, _itemsBySerial);
                // The batch index n sits inside the date format string, where its digits are
                // copied literally. Batch 1 therefore gets a folder named Data_ plus the timestamp
                // and _1, which keeps folders from one call distinct.
                string tempPath2 = System.IO.Path.Combine(tempPath, @"Data_" + DateTime.Now.ToString("yyyyMMddHHmmss_" + n.ToString()));
                System.IO.Directory.CreateDirectory(tempPath2);

                // Checked after the temp folder is made and before the task starts. The folder
                // just created is not removed on this path.
                if (this.StopServiceFlag)
                {
                    lock (_lockProcess)
                    {
                        _itemsBySerial = null;
                    }
                    SystemManager.Instance.DebugLog("=== CreateLsAccumulateData Stop");
                    return ErrorId.SW_DCS_STOP_SERVICE;
                }

                // Export exceptions are turned into SW_DATA_ACC_INTERNAL_ERROR, so a Faulted
                // status seen by the progress method can only come from steps after the try block.
                // downloadFileInfo and tempPath2 are declared per iteration, so each task uses its
                // own.
                downloadFileInfo.zipTask = Task.Run<ErrorId>(() =>
                {
                    ErrorId innerRet = ErrorId.SUCCESS;
                    try
                    {
                        innerRet = downloadFileInfo.Items.ExportLsAccumulatedFiles(lsStoragePath, tempPath2, outputPath, downloadFileInfo);
                    }
                    catch
                    {
                        innerRet = ErrorId.SW_DATA_ACC_INTERNAL_ERROR;
                    }

                    // tempファイル削除
                    Utility.DeleteFolder(tempPath2);

                    // Clearing the marker lets the next CreateLsAccumulateData call proceed. The
                    // temp folder above is removed whether or not the export succeeded.
                    lock (_lockProcess)
                    {
                        _itemsBySerial = null;
                    }

                    if (innerRet != ErrorId.SUCCESS)
                    {
                        Logger.Instance.WriteErrorTrace("ExportLsAccumulatedFiles download error", innerRet);
                    }
                    SystemManager.Instance.DebugLog("*** ExportLsAccumulatedFiles End:" + innerRet.ToString());
                    return innerRet;
                });

                // Registered after its task is assigned, so progress polling never meets an entry
                // without a task.
                _DownloadFiles.Add(id, downloadFileInfo);
            }
            fileName = String.Join(@"|", downloadFileNames); ;
            
            return ErrorId.SUCCESS;
        }

        public ErrorId PostProcessLsAccumulateDataDownload(Guid id, bool isCompleted)
        {
            // Handles every cached batch and does not consult id. When isCompleted is true it
            // copies each batch's ZIP files into Backup and deletes that batch's source items;
            // either way the entry leaves the cache. It then blocks the caller for 20 seconds
            // before emptying the web temp folder.
            ErrorId ret = ErrorId.SUCCESS;
            try
            {
                List<Guid> keys = new List<Guid>();
                foreach (Guid key in this._DownloadFiles.Keys)
                {
                    keys.Add(key);
                }
                for (int i = 0; i < keys.Count; i++)
                {
                    DownloadFileInfo info;
                    if (_DownloadFiles.TryGetValue(keys[i], out info))
                    {
                        if (isCompleted)
                        {
                            // ダウンロード完了
                            var lsStoragePath = GetLsStoragePathFromText();
                            string outputDir = Path.Combine(lsStoragePath, LSSTORAGE_BACKUP_FOLDER);
                            if (!System.IO.Directory.Exists(outputDir))
                            {
                                System.IO.Directory.CreateDirectory(outputDir);
                            }
                            foreach (System.IO.FileInfo file in info.Files)
                            {
                                // The break ends only the copy loop. removeLsAccumulateData still
                                // runs but returns at its own flag check before deleting anything.
                                if (StopServiceFlag)
                                {
                                    SystemManager.Instance.DebugLog("=== CreateLsAccumulateData Stop");
                                    ret = ErrorId.SW_DCS_STOP_SERVICE;
                                    break;
                                }
                                // CopyTo without overwrite throws if a file of that name is
                                // already in Backup. The outer catch turns that into
                                // SW_DOWNLOADRESULT_NOT_EXIST, and the remaining batches stay
                                // cached.
                                file.CopyTo(Path.Combine(outputDir, file.Name));
                            }

                            // download端からファイルをそのまま読んで(１年以上のファイルを除いたもの)、
                            // 別スレッドでバックアップを作成していたが（生成と比較して1秒以上良かった）
                            // ユーザーの混乱を招くので、ダウンロード完了後に都度計算したものを出力するようにした
                            removeLsAccumulateData(lsStoragePath, info);
                        }

                        // キャッシュのクリア
                        _DownloadFiles.Remove(keys[i]);
                    }
                    else
                    {
                        ret = ErrorId.SW_DOWNLOADRESULT_NOT_EXIST;
                    }

                }

                if (ret == ErrorId.SUCCESS)
                {
                    SystemManager.Instance.DebugLog("CreateLsAccumulateData End");
                }
                // 重すぎる逆シリアライズ処理などが終了したあと削除ファイルを削除する
                System.Threading.Thread.Sleep(20000);
                // Every file in the folder is deleted, not only this call's archives. A missing
                // folder throws into the catch.
                var webAccTempDir = new DirectoryInfo(Path.Combine(ApplicationInfo.WebTempFolderPath, EWS_TEMP_FOLDER));
                foreach (var fileInfo in webAccTempDir.EnumerateFiles())
                {
                    fileInfo.Delete();
                }
            }
            catch
            {
                ret = ErrorId.SW_DOWNLOADRESULT_NOT_EXIST;
            }
            return ret;
        }

        /// <summary>
        /// Checks only that the path file exists; its contents may still be empty.
        /// </summary>
        public bool IsSwa740txtExists()
        {
            string filePath = Path.Combine(ApplicationInfo.DataFolderParentPath, TEXTFILE_WITH_LSSTORAGE_PATH);
            return File.Exists(filePath);
        }

        /// <summary>
        /// Any read failure, such as a missing file, is swallowed and yields an empty string.
        /// Surrounding whitespace and line breaks are trimmed.
        /// </summary>
        public string GetLsStoragePathFromText()
        {
            string filePath = Path.Combine(ApplicationInfo.DataFolderParentPath, TEXTFILE_WITH_LSSTORAGE_PATH);
            string path = "";

            try
            {
                path = ReadTextFile(filePath).Trim();
            }
            catch
            {
                // 何もしない
            }


            return path;
        }
        /// テキストファイルを、最も情報量が多くなるエンコードで読み込む
        private string ReadTextFile(string path)
        {
            Encoding enc;
            return ReadTextFile(path, out enc);
        }

        /// テキストファイルを、最も情報量が多くなるエンコードで読み込む＋使ったエンコードを返す
        private string ReadTextFile(string path, out Encoding enc)
        {
            // 文字コードが不明な場合、byte → UTF-8 の変換に失敗するとU+FFFDで置き換えられてしまう
            // ここでは失敗した場合、「�[FALLBACK]」と置き換えることとした

            DecoderReplacementFallback fallback = new DecoderReplacementFallback("�[FALLBACK]");
            // Each encoding is cloned before the fallback is set, because instances returned by
            // GetEncoding are read-only and would reject the assignment.
            Func<int, Encoding> gerEncoding = (cp) =>
            {
                Encoding e = (Encoding)Encoding.GetEncoding(cp).Clone();
                e.DecoderFallback = fallback;
                return e;
            };
            //検討対象の文字コード
            int[] encodings = new int[] { 65001, 932, 1200, 1201, 51932 };
            //検討対象の文字コードと変換後文字列(結果)の何れも初期設定
            int minNum = int.MaxValue;
            string result = null;
            enc = null;
            //読み込み対象のファイルをbyteで一旦取得
            byte[] data = File.ReadAllBytes(path);
            //検討対象の文字コードを全て調べるとReadAllBytesむだなので1回ずつ
            foreach (var e in encodings)
            {
                //検討対象の文字コードを取得
                Encoding encoding = gerEncoding(e);
                //byteデータを文字列に変換
                string outputString = encoding.GetString(data);
                //変換した文字列のUTF-8バイト数
                //大抵、「変なふうに変換することが出来た時」は、文字数が増えるので
                // UTF-16で数えても良いけど、flash等の非ASCII部分はどうかな、と思ってUTF-8で数えた
                int count = Encoding.UTF8.GetByteCount(outputString);
                //初期設定値より少ないか確認
                if (count < minNum)
                {
                    // The strict < means a tie keeps the earlier code page in the list. Bytes a
                    // code page cannot decode become the fallback marker, whose extra bytes count
                    // against that choice. enc ends up as the cloned encoding with the fallback
                    // attached.
                    minNum = count;
                    //変換後文字列を変数に取得
                    result = outputString;
                    //変換して最も情報量が多くなったときの文字コード
                    enc = encoding;
                }
            }
            // Never null here, because the candidate list is non-empty and the first count is
            // always below int.MaxValue.
            return result;
        }

        public DateTime? ExtractDateFromFilename(string filename)
        {
            // Tries the first naming pattern, then the v2 pattern. Returns null when the name fits
            // neither or its 14 digits do not form a valid date.
            if (ExtractDateFromFilenameV1(filename) is DateTime dtV1)
            {
                return dtV1;
            }
            if (ExtractDateFromFilenameV2(filename) is DateTime dtV2)
            {
                return dtV2;
            }
            return null;
        }
        private DateTime? ExtractDateFromFilenameV1(string filename)
        {
            string format = "yyyyMMddHHmmss";
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            var styles = System.Globalization.DateTimeStyles.None;

            // （シリアル番号）_（データ種別「Data」固定）_（タイムスタンプ）.zip
            var regPattern = @"^RMPF_Data_[0-9]{14}\.[zZ][iI][pP]$";
            // The prefix must match exactly; only the zip extension accepts any letter case.
            if (!Regex.IsMatch(filename, regPattern)) return null;

            DateTime result;
            // RMPF_Data_ is 10 characters, so the 14 timestamp digits start at index 10. The regex
            // guarantees digits but not a valid date, so a month of 13 fails the parse and returns
            // null.
            if (DateTime.TryParseExact(filename.Substring(10, 14), format, culture, styles, out result))
            {
                return result;
            }
            return null;
        }
        private DateTime? ExtractDateFromFilenameV2(string filename)
        {
            string format = "yyyyMMddHHmmss";
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            var styles = System.Globalization.DateTimeStyles.None;

            // （シリアル番号）_（バージョン）（タイムスタンプ）（上書用16進数合計値4文字）_（全回収データZIP連番）_（報告用データZIP連番）.zip
            var regPattern = @"^RMPF_Data_v2_[0-9]{14}_[0-9A-F]{4}_[0-9]{4}_[0-9]{4}\.[zZ][iI][pP]$";
            if (!Regex.IsMatch(filename, regPattern)) return null;

            DateTime result;
            // RMPF_Data_v2_ is 13 characters, hence index 13. The hex field and the two four-digit
            // fields after the timestamp only have to match the pattern; the hex must be upper
            // case.
            if (DateTime.TryParseExact(filename.Substring(13, 14), format, culture, styles, out result))
            {
                return result;
            }
            return null;
        }

        private void removeLsAccumulateData(string storagePath, DownloadFileInfo downloadFile)
        {
            // Deletes the batch's precomputed items relative to the storage root, in list order.
            // On a stop request it returns and leaves the rest in place.
            foreach (IDeletableItem item in downloadFile.ItemsToBeDelete)
            {
                // 最大１分ほど要されるため停止リクエストがあれば速やかに終了する
                if (this.StopServiceFlag)
                {
                    SystemManager.Instance.DebugLog("=== removeLsAccumulateData Stop");
                    return;
                }
                item.Delete(storagePath);
            }
        }
        public void removeTempLsAccumulateData(string tempFolderPath)
        {
            // Deletes files in the given folder whose name date is more than one day old and
            // leaves names matching neither pattern. A missing folder or any delete error is
            // swallowed, ending the sweep at that point.
            try
            {
                DateTime currentTime = DateTime.Now;
                DateTime thresholdTime = currentTime.AddDays(-1);

                var di = new System.IO.DirectoryInfo(tempFolderPath);
                foreach (var fi in di.EnumerateFiles())
                {
                    // 最大１分ほど要されるため停止リクエストがあれば速やかに終了する
                    if (this.StopServiceFlag)
                    {
                        SystemManager.Instance.DebugLog("=== removeLsAccumulateData Stop");
                        return;
                    }
                    DateTime? fileDateTime = ExtractDateFromFilename(fi.Name);
                    if (fileDateTime != null)
                    {
                        if (thresholdTime > fileDateTime)
                        {
                            fi.Delete();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        public List<string> GetLsBackupFileList()
        {
            // Returns bare file names from the Backup folder. The list is empty when no storage
            // path is configured, when the folder is absent, or when listing fails.
            List<string> ret = new List<string>();
                
            string lsStoragePath = Instance.GetLsStoragePathFromText();
            if (lsStoragePath != string.Empty)
            {
                string backupPath = Path.Combine(lsStoragePath, LSSTORAGE_BACKUP_FOLDER);
                if (System.IO.Directory.Exists(backupPath))
                {
                    try
                    {
                        foreach (var filePath in System.IO.Directory.GetFiles(backupPath))
                        {
                            string fileName = Path.GetFileName(filePath);
                            ret.Add(fileName);
                        }
                    }
                    catch
                    {
                        // 何もしない
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Busy marker for backup archive builds, guarded by _lockProcess like _itemsBySerial.
        /// </summary>
        private CreateBackupDataFileProcess _backupDownloadInfo;

        public ErrorId CreateBackupDataFile(List<string> downloadFileList, out Guid id, out string fileName, out int interval)
        {
            SystemManager.Instance.DebugLog("CreateBackupDataFile Start");
            // Starts one background job that builds archives from the chosen backup file names.
            // The returned id is fresh but stored nowhere, since the progress and post-process
            // methods read _DownloadInfo directly. fileName is the chosen list joined by '|'.
            id = Guid.NewGuid();
            string files = String.Join(@"|", downloadFileList);
            fileName = files;
            interval = AppConfigManager.Instance.Config.LsDownloadIntervalMilliseconds;
            SystemManager.Instance.DebugLog("Download Interval:" + interval.ToString());
            string outputPath = Path.Combine(ApplicationInfo.WebTempFolderPath, EWS_TEMP_FOLDER);
            if (!System.IO.Directory.Exists(outputPath))
            {
                System.IO.Directory.CreateDirectory(outputPath);
            }
            removeTempLsAccumulateData(outputPath);

            // 生成中は、再度生成をかけないようにする
            lock (_lockProcess)
            {
                if (_backupDownloadInfo != null)
                {
                    // 生成中
                    SystemManager.Instance.DebugLog("<<< CreateBackupDataFile Already Running");
                    return ErrorId.SW_DCS_ALREADY_RUNNING;
                }

                // The process receives the stop flag's value at this moment. Later StopServiceFlag
                // changes are not forwarded to it.
                _backupDownloadInfo = new CreateBackupDataFileProcess(outputPath, this.StopServiceFlag);
            }

            _DownloadInfo = new DownloadBackupDataInfo();
            _DownloadInfo.BackupFileList = downloadFileList;
            // TotalNum is the number of backup files chosen, the denominator of this job's
            // Progress.
            _DownloadInfo.TotalNum = _DownloadInfo.BackupFileList.Count();
            _DownloadInfo.zipTask = Task.Run<ErrorId>(() =>
            {
                ErrorId ret = ErrorId.SUCCESS;
                try
                {
                    ret = _backupDownloadInfo.CreateBackupDataFile(_DownloadInfo);
                }
                catch
                {
                    ret = ErrorId.SW_DATA_ACC_INTERNAL_ERROR;
                }

                lock (_lockProcess)
                {
                    _backupDownloadInfo = null;
                }

                if (ret != ErrorId.SUCCESS)
                {
                    Logger.Instance.WriteErrorTrace("CreateBackupDataFile download error", ret);
                }
                SystemManager.Instance.DebugLog("*** CreateBackupDataFile End:" + ret.ToString());
                return ret;
            });

            return ErrorId.SUCCESS;
        }

        /// <summary>
        /// Latest backup job state. It stays null until CreateBackupDataFile has run, so the
        /// progress method must be called after it.
        /// </summary>
        private DownloadBackupDataInfo _DownloadInfo;
        public ErrorId GetCreateBackupDataFileProgress(Guid id, out int progress)
        {
            // Does not consult id and reports only the latest backup job: 100 once finished or
            // faulted, otherwise its Progress capped at 99. A completed job's non-success result
            // is returned as the error.
            ErrorId ret = ErrorId.SUCCESS;
            progress = 0;

            switch (_DownloadInfo.zipTask.Status)
            {
                case TaskStatus.RanToCompletion:
                    progress = 100;
                    if (_DownloadInfo.zipTask.Result != ErrorId.SUCCESS)
                    {
                        ret = _DownloadInfo.zipTask.Result;
                    }
                    break;
                case TaskStatus.Faulted:
                    progress = 100;
                    ret = ErrorId.SW_DATA_ACC_INTERNAL_ERROR;
                    break;
                default:
                    progress = (_DownloadInfo.Progress >= 100) ? 99 : _DownloadInfo.Progress;
                    break;
            }

            return ret;
        }

        public ErrorId PostProcessBackupDataDownload(Guid id, bool isCompleted)
        {
            // Only logs and returns SUCCESS. id and isCompleted are not used, and no files are
            // copied or removed.
            SystemManager.Instance.DebugLog("CreateBackupDataFile End");

            return ErrorId.SUCCESS;
        }
    }
}
