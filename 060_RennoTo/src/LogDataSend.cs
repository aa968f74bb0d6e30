/*
 * Gathers log and image files under the log data directory that are not yet marked as sent, and
 * hands them to a DataSender as one batch. Send builds that batch from up to six scanners, and
 * each scanner walks sorted day, date or number folders and skips anything at or before its
 * category's marker. createLogData turns each file into an item that holds a path relative to the
 * log root. _sender_LogDataSendCompleted moves the markers forward as completions arrive and saves
 * most of them to files under LastSendLogDirectory, which readLastSendFile loads again, so
 * readLastSendFile should run before the first Send. ProgramDataSendCommand wraps one asynchronous
 * HTTP send and lets a caller block until it finishes.
 */
using PJAWRmAppCommunicator;
using RennoTo.Data;
using RennoTo.Exceptions;
using RennoTo.Loggers;
using RennoTo.Config;
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace RennoTo
{
    /// <summary>
    /// ログ送信動作クラス
    /// </summary>
    public class LogDataSend
    {
        /// <summary>デバイスログフォルダ名</summary>
        private const string DEVICE_LOG_FOLDER = "DeviceLog";
        /// <summary>IXRITECCommログフォルダ名</summary>
        private const string MMCSCOMM_LOG_FOLDER = "IXRITECCommLog";
        /// <summary>CUK100分析ログフォルダ名</summary>
        private const string CUK100_LOG_FOLDER = "CUK100Log";
        /// <summary>メンテナンス情報ログフォルダ名</summary>
        private const string MAINTE_LOG_FOLDER = "MaintenanceInformation";
        /// <summary>リモートプレビュー画像フォルダ名</summary>
        private const string REMOTE_PREVIEW_FOLDER = "RemotePreview";

        /// <summary>デバイスログ送信済みファイルを保存したファイル名</summary>
        private const string LASTSEND_DEVICE_LOG_FILE = "DeviceLog.csv";
        /// <summary>IXRITECCommログ送信済みファイルを保存したファイル名</summary>
        private const string LASTSEND_MMCSCOMM_LOG_FILE = "IXRITECCommLog.csv";
        /// <summary>CUK100分析ログ送信済みファイルを保存したファイル名</summary>
        private const string LASTSEND_CUK100_LOG_FILE = "CUK100Log.csv";
        /// <summary>CUK100分析ログ画像送信済みファイルを保存したファイル名</summary>
        private const string LASTSEND_CUK100_IMAGE_FILE = "CUK100Image.csv";
        /// <summary>メンテナンス情報ログ送信済みファイルを保存したファイル名</summary>
        private const string LASTSEND_MAINTE_LOG_FILE = "MaintenanceInformation.csv";

        /// <summary>
        /// Null or empty means no comm log is marked as sent, so getLogList lists every matching
        /// file. readLastSendFile loads this value and the completion handler overwrites it with
        /// the latest sent file name.
        /// </summary>
        private string _lastSendIXRITECCommLogFile = null;
        /// <summary>メンテナンス情報ログが送信を完了した最終ファイル名</summary>
        private string _lastSendMainteLogFile = null;

        /// <summary>
        /// デバイスログが送信を完了した最終ファイル名
        /// （デバイスごと）
        /// </summary>
        private Dictionary<string, string> _lastSendDeviceLogList = new Dictionary<string, string>();
        /// <summary>最終送信データの情報を格納するクラス インスタンス</summary>
        private Settings _settings;
        /// <summary>MMCS管理の情報を格納するクラス インスタンス</summary>
        private ServerInfo _serverInfo;
        /// <summary>
        /// CUK100分析ログが送信を完了した最終ファイル(RMIA_Resultzip)名
        /// （IFボックスごと）
        /// </summary>
        private Dictionary<string, string> _lastSendCUK100LogFileList = new Dictionary<string, string>();
        /// <summary>
        /// CUK100分析ログ(画像)が送信を完了した最終ファイル名
        /// （IFボックスごと）
        /// </summary>
        private Dictionary<string, string> _lastSendCUK100ImageFileList = new Dictionary<string, string>();
        /// <summary>リモートプレビューが送信を完了した最終ファイル名（IFボックスごと）</summary>
        private Dictionary<string, DateTime> _lastSendRemotePreview = new Dictionary<string, DateTime>();

        /// <summary>
        /// The constructor is private, so the static Instance field is the only object and all
        /// marker state lives on it.
        /// </summary>
        private LogDataSend()
        {
        }

        /// <summary>
        /// ログ送信ビジネスロジック
        /// </summary>
        public void Send(DataSender dataSender)
        {
            // Scanners that throw return null and are skipped below, so a failure in one category
            // does not stop the others from going out in the same batch.
            List<AllDataForLogSend> dataList = new List<AllDataForLogSend>();

            // 管理情報取得
            _serverInfo = ServerInfoCache.GetData();

            // デバイスログリスト取得
            List<AllDataForLogSend> deviceLogList = getDeviceLogList();
            if (deviceLogList != null && 0 < deviceLogList.Count)
            {
                dataList.AddRange(deviceLogList);
            }

            // IXRITECCommログリスト取得
            List<AllDataForLogSend> ixritecCommLogList = getIXRITECCommLogList();
            if (ixritecCommLogList != null && 0 < ixritecCommLogList.Count)
            {
                dataList.AddRange(ixritecCommLogList);
            }

            // CUK100分析ログリスト取得
            List<AllDataForLogSend> cuk100LogList = getCUK100LogList();
            if (cuk100LogList != null && 0 < cuk100LogList.Count)
            {
                dataList.AddRange(cuk100LogList);
            }

            // This check reads _settings, which getCUK100LogList has just reloaded, so the CUK100
            // log scan must stay before it. Image archives are only gathered when the settings
            // allow images and a server address is known that does not contain "localhost".
            if (_settings.AllowSendImage && _serverInfo != null && _serverInfo.ServerAdress.IndexOf("localhost") < 0)
            {
                // CUK100分析ログ画像リスト取得
                List<AllDataForLogSend> cuk100ImageList = getCUK100ImageList();
                if (cuk100ImageList != null && 0 < cuk100ImageList.Count)
                {
                    dataList.AddRange(cuk100ImageList);
                }
            }

            // メンテナンス情報ログリスト取得
            List<AllDataForLogSend> mainteLogList = getMainteLogList();
            if (mainteLogList != null && 0 < mainteLogList.Count)
            {
                dataList.AddRange(mainteLogList);
            }

            // リモートプレビューリスト取得
            List<AllDataForLogSend> remotePrevList = getRemotePreviewLogList();
            if (remotePrevList != null && 0 < remotePrevList.Count)
            {
                dataList.AddRange(remotePrevList);
            }

            // An empty batch is never passed to the sender. Otherwise every item goes in one
            // request, in the order the categories were gathered.
            if (0 < dataList.Count)
            {
                dataSender.RequestLogDataSend(dataList);
            }
        }

        /// <summary>
        /// デバイスログリスト取得
        /// </summary>
        /// <returns></returns>
        private List<AllDataForLogSend> getDeviceLogList()
        {
            try
            {
                List<AllDataForLogSend> dataList = new List<AllDataForLogSend>();

                string deviceLogTopFolder = Path.Combine(ConfigManager.EWSLogDataDirctory, DEVICE_LOG_FOLDER);
                if (!Directory.Exists(deviceLogTopFolder))
                {
                    return dataList;
                }

                // Each subfolder name is used as the device ID. The completion handler stores the
                // device's last sent file under the second "_"-separated part of the file name, so
                // the two must match for the marker to be found on the next scan.
                IEnumerable<string> deviceIDs = Directory.EnumerateDirectories(deviceLogTopFolder);

                // デバイスIDごとにディレクトリを検索してログを洗い出す
                foreach (string deviceFolder in deviceIDs)
                {
                    string deviceID = Path.GetFileName(deviceFolder);

                    // A device with no stored entry passes a null marker, so all of its matching
                    // files are listed.
                    string lastSendFile = null;
                    if (_lastSendDeviceLogList.ContainsKey(deviceID))
                    {
                        lastSendFile = _lastSendDeviceLogList[deviceID];
                    }

                    // フィルタに合致するもののみ抽出する　_syslog.bin, _brightnesslog.bin, _maintenancelog.binのみ をここで指定する
                    dataList.AddRange(getLogList(LogDataCategory.categoryDeviceLog, deviceFolder, lastSendFile, new List<string> { "_syslog.bin", "_brightnesslog.bin", "_maintenancelog.bin" }));
                }

                return dataList;
            }
            catch (Exception e)
            {
                // The warning joins the exception type's message with the cause. Returning null
                // instead of an empty list is what makes Send skip this category.
                EventLogger.Instance.WriteWarningTrace(new UnsentLogGetException("device").Message + " - " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// IXRITECCommログリスト取得
        /// </summary>
        /// <returns></returns>
        private List<AllDataForLogSend> getIXRITECCommLogList()
        {
            try
            {
                // All comm logs share one folder tree and a single marker, while device logs keep
                // one marker per device folder.
                return getLogList(LogDataCategory.categoryIXRITECCommLog, Path.Combine(ConfigManager.EWSLogDataDirctory, MMCSCOMM_LOG_FOLDER), _lastSendIXRITECCommLogFile, new List<string> { "_Commlog.xml" });
            }
            catch (Exception e)
            {
                EventLogger.Instance.WriteWarningTrace(new UnsentLogGetException("IXRITEC comm").Message + " - " + e.Message);
                return null;
            }
        }


        /// <summary>
        /// Walks box, date and number folders under CUK100Log and lists history JSON and CSV files
        /// and RMIA_Result archives newer than the box's stored position. That position is a
        /// date\number\file path relative to the box folder. The method also reloads _settings,
        /// which Send reads right after this call.
        /// </summary>
        private List<AllDataForLogSend> getCUK100LogList()
        {
            try
            {
                List<AllDataForLogSend> dataList = new List<AllDataForLogSend>();

                // キャビネット設定情報の取得
                _settings = SettingsCache.GetData();

                string cuk100LogTopFolder = Path.Combine(ConfigManager.EWSLogDataDirctory, CUK100_LOG_FOLDER);
                if (!Directory.Exists(cuk100LogTopFolder))
                {
                    return dataList;
                }

                IEnumerable<string> ifBoxFolders = Directory.EnumerateDirectories(cuk100LogTopFolder);

                // IFボックスCUK100IDごとにディレクトリを検索してログを洗い出す
                foreach (string ifBox in ifBoxFolders)
                {
                    // The box folder name is the key for both the result marker and the image
                    // marker.
                    string ifBoxID = Path.GetFileName(ifBox);
                    
                    // 送信済みZIPファイル取得
                    string lastSendDate = null;
                    string lastSendNo = null;
                    string lastSendFile = null;
                    if (_lastSendCUK100LogFileList.ContainsKey(ifBoxID))
                    {
                        try
                        {
                            // The stored value is split into date folder, number folder and file
                            // name: "d1\n1\x_RMIA_Result.zip" gives d1, n1 and x_RMIA_Result.zip.
                            // A value with fewer than three parts throws on indexing, and the
                            // catch clears all three, so the whole box is scanned from the start.
                            string[] filePathList = _lastSendCUK100LogFileList[ifBoxID]
                                .Split(Path.DirectorySeparatorChar);
                            lastSendDate = filePathList[0];
                            lastSendNo = filePathList[1];
                            lastSendFile = filePathList[2];
                            
                        }
                        catch
                        {
                            lastSendDate = null;
                            lastSendNo = null;
                            lastSendFile = null;
                            
                        }
                    }

                    // Date folders ending in .tmp are dropped, and so are those whose names sort
                    // before the stored date. The stored date folder itself is kept, because its
                    // later number folders or files may still be unsent. The full paths share one
                    // parent, so sorting them orders them by folder name.
                    List<string> dateFolders = new List<string>(Directory.GetDirectories(ifBox));
                    // 送信済みの日付フォルダは除外する
                    // テンポラリフォルダを除外する
                    dateFolders.RemoveAll(item => item.EndsWith(".tmp") || 
                        (!string.IsNullOrEmpty(lastSendDate) && Path.GetFileName(item).CompareTo(lastSendDate) < 0));
                    dateFolders.Sort();

                    foreach (string dateFolder in dateFolders)
                    {
                        List<string> analysisNoFolders = new List<string>(Directory.GetDirectories(dateFolder));
                        // テンポラリフォルダを除外する
                        // 送信済みのフォルダは除外する
                        analysisNoFolders.RemoveAll(item => item.EndsWith(".tmp"));

                        // Number folders are only pruned inside the stored date folder, and any
                        // later date folder is taken whole. With a stored number n5, folders n3
                        // and n4 are dropped and n5 onward are kept.
                        if (!string.IsNullOrEmpty(lastSendDate) && Path.GetFileName(dateFolder) == lastSendDate &&
                            !string.IsNullOrEmpty(lastSendNo))
                        {
                            analysisNoFolders.RemoveAll(item => Path.GetFileName(item).CompareTo(lastSendNo) < 0);
                        }
                        // Folder names are ordered as strings, so "10" sorts before "9". The order
                        // matches numeric order only when the names have the same length.
                        analysisNoFolders.Sort();


                        foreach (string noFolder in analysisNoFolders)
                        {
                            // 送信対象ファイル取得、ソート
                            List<string> terget2 = Directory.EnumerateFiles(noFolder, "*.*")
                                .Where(file => file.EndsWith("_history.json", StringComparison.OrdinalIgnoreCase) ||
                                               file.EndsWith("_history.csv", StringComparison.OrdinalIgnoreCase) ||
                                               file.EndsWith("_RMIA_Result.zip", StringComparison.OrdinalIgnoreCase))
                                .ToList();
                            
                            // 送信済みファイルは除外する
                            if (!string.IsNullOrEmpty(lastSendDate) && Path.GetFileName(dateFolder) == lastSendDate &&
                             !string.IsNullOrEmpty(lastSendNo) && Path.GetFileName(noFolder) == lastSendNo)
                            {
                                // Only inside the exact stored date and number folder are files at
                                // or before the stored name removed, so the stored archive is not
                                // resent but later names are. History files are sent but never
                                // become the stored position, because the completion handler only
                                // records paths containing RMIA_Result or RMIA_Image.
                                terget2.RemoveAll(item => Path.GetFileName(item).CompareTo(lastSendFile) <= 0);
                            }

                            terget2.Sort();

                            foreach (string file in terget2)
                            {
                                dataList.Add(createLogData(file, LogDataCategory.categoryCUK100Log));
                            }
                        }
                    }
                }

                return dataList;
            }
            catch (Exception e)
            {
                EventLogger.Instance.WriteWarningTrace(new UnsentLogGetException("CUK").Message + " - " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Follows the same walk as getCUK100LogList, but lists RMIA_Image archives and reads its
        /// position from the separate image marker. Result and image uploads therefore advance
        /// independently, and one can lag the other.
        /// </summary>
        private List<AllDataForLogSend> getCUK100ImageList()
        {
            try
            {
                List<AllDataForLogSend> dataList = new List<AllDataForLogSend>();

                // キャビネット設定情報の取得
                _settings = SettingsCache.GetData();


                string cuk100LogTopFolder = Path.Combine(ConfigManager.EWSLogDataDirctory, CUK100_LOG_FOLDER);
                if (!Directory.Exists(cuk100LogTopFolder))
                {
                    return dataList;
                }

                IEnumerable<string> ifBoxFolders = Directory.EnumerateDirectories(cuk100LogTopFolder);

                // IFボックスCUK100IDごとにディレクトリを検索してログを洗い出す
                foreach (string ifBox in ifBoxFolders)
                {
                    string ifBoxID = Path.GetFileName(ifBox);


                    // 送信済みZIPファイル取得
                    string lastSendImageDate = null;
                    string lastSendImageNo = null;
                    string lastSendImageFile = null;                    

                    if (_lastSendCUK100ImageFileList.ContainsKey(ifBoxID))
                    {
                        try
                        {
                            // The same three-part date\number\file split as for result archives. A
                            // malformed stored value resets this box to a full rescan.
                            string[] filePathList = _lastSendCUK100ImageFileList[ifBoxID].Split(Path.DirectorySeparatorChar);
                            lastSendImageDate = filePathList[0];
                            lastSendImageNo = filePathList[1];
                            lastSendImageFile = filePathList[2];
                            
                        }
                        catch
                        {
                            lastSendImageDate = null;
                            lastSendImageNo = null;
                            lastSendImageFile = null;                            
                            lastSendImageFile = null;
                        }
                    }



                    // CUK100分析ログフォルダ配下を指定
                    List<string> dateFolders = new List<string>(Directory.GetDirectories(ifBox));
                    // 送信済みの日付フォルダは除外する
                    // テンポラリフォルダを除外する
                    dateFolders.RemoveAll(item => item.EndsWith(".tmp") ||
                        (!string.IsNullOrEmpty(lastSendImageDate) && Path.GetFileName(item).CompareTo(lastSendImageDate) < 0));
                    dateFolders.Sort();

                    foreach (string dateFolder in dateFolders)
                    {
                        List<string> noFolders = new List<string>(Directory.GetDirectories(dateFolder));
                        // テンポラリフォルダを除外する
                        noFolders.RemoveAll(item => item.EndsWith(".tmp"));
                        if (!string.IsNullOrEmpty(lastSendImageDate) && Path.GetFileName(dateFolder) == lastSendImageDate &&
                            !string.IsNullOrEmpty(lastSendImageNo))
                        {
                            noFolders.RemoveAll(item => Path.GetFileName(item).CompareTo(lastSendImageNo) < 0);
                        }
                        noFolders.Sort();

                        foreach (string noFolder in noFolders)
                        {
                            // 送信対象ファイル取得、ソート
                            List<string> targetImage = Directory.EnumerateFiles(noFolder, "*.*")
                                .Where(file => file.EndsWith("_RMIA_Image.zip", StringComparison.OrdinalIgnoreCase))
                                .ToList();

                            if (!string.IsNullOrEmpty(lastSendImageDate) && Path.GetFileName(dateFolder) == lastSendImageDate &&
                                !string.IsNullOrEmpty(lastSendImageNo) && Path.GetFileName(noFolder) == lastSendImageNo)
                            {
                                targetImage.RemoveAll(item => Path.GetFileName(item).CompareTo(lastSendImageFile) <= 0);

                            }

                            targetImage.Sort();

                            foreach (string file in targetImage)
                            {
                                // Images are tagged with the same category as result logs. The
                                // completion handler tells them apart by whether the relative path
                                // contains RMIA_Image.
                                dataList.Add(createLogData(file, LogDataCategory.categoryCUK100Log));
                            }

                        }
                    }
                }

                return dataList;
            }
            catch (Exception e)
            {
                EventLogger.Instance.WriteWarningTrace(new UnsentLogGetException("CUK").Message + " - " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// メンテナンス情報ログリスト取得
        /// </summary>
        /// <returns></returns>
        private List<AllDataForLogSend> getMainteLogList()
        {
            try
            {
                // Maintenance archives use the shared getLogList path, with one marker for the
                // whole tree.
                return getLogList(LogDataCategory.categoryMainteLog, Path.Combine(ConfigManager.EWSLogDataDirctory, MAINTE_LOG_FOLDER), _lastSendMainteLogFile, new List<string> { "_maintenance.zip" });
            }
            catch (Exception e)
            {
                EventLogger.Instance.WriteWarningTrace(new UnsentLogGetException("Maintenance Information").Message + " - " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Lists JPEG previews lying directly in the RemotePreview folder. Each name is split on
        /// "_" and ".jpg" into a record time and a GUID. A file is skipped when its GUID has a
        /// stored time and its own time is not later. Names whose first part does not parse as a
        /// time or whose second part is not a GUID are ignored.
        /// </summary>
        private List<AllDataForLogSend> getRemotePreviewLogList()
        {
            try
            {
                List<AllDataForLogSend> dataList = new List<AllDataForLogSend>();

                string remotePrevTopFolder = Path.Combine(ConfigManager.EWSLogDataDirctory, REMOTE_PREVIEW_FOLDER);
                if (!Directory.Exists(remotePrevTopFolder))
                {
                    return dataList;
                }

                IEnumerable<string> filesPath = Directory.EnumerateFiles(remotePrevTopFolder);

                // レコード時刻、IFボックスインスタンスID（GUID）を抽出
                foreach (string path in filesPath)
                {
                    // A name with a valid time but no second part leaves one element, so reading
                    // file[1] throws and the catch drops the whole preview list for this cycle.
                    var file = Path.GetFileName(path).Split(new string[] { "_", ".jpg" }, StringSplitOptions.RemoveEmptyEntries);
                    // guid.ToString() gives the same normalized form the completion handler uses
                    // for its keys, so braces or letter case in the file name do not affect
                    // matching.
                    if (DateTime.TryParseExact(file[0], "yyyyMMddhhmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime recordTime) && 
                        Guid.TryParse(file[1], out Guid guid))
                    {
                        // 同じIFボックスの新しいプレビューがもう1回送信完了済みの場合、移送対象から除外する
                        if (_lastSendRemotePreview.ContainsKey(guid.ToString()) && recordTime <= _lastSendRemotePreview[guid.ToString()])
                        {
                            continue;
                        }

                        // 未送信ファイルの場合、追加する
                        dataList.Add(createLogData(path, LogDataCategory.categoryRemotePreLog));
                    }                    
                }

                return dataList;
            }
            catch (Exception e)
            {
                EventLogger.Instance.WriteWarningTrace(new UnsentLogGetException("remote_preview").Message + " - " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// ログデータ送信リスト取得
        /// </summary>
        /// <param name="category">カテゴリ</param>
        /// <param name="topFolder">トップディレクトリ</param>
        /// <param name="lastSendFile">最終送信済みファイル</param>
        /// <param name="filters">対象とするファイル名の後方が適合するかどうかの判定文字列</param>
        /// <returns></returns>
        private List<AllDataForLogSend> getLogList(LogDataCategory category, string topFolder, string lastSendFile, List<string> filters)
        {
            // Shared scanner for categories with a single marker: it walks day folders under
            // topFolder and matches files by suffix. The first eight characters of lastSendFile
            // are taken as the name of its day folder, so a marker shorter than eight characters
            // throws out to the caller's catch.
            List<AllDataForLogSend> dataList = new List<AllDataForLogSend>();

            if (!Directory.Exists(topFolder))
            {
                return dataList;
            }

            // Day folders whose names sort before the marker's eight-character prefix are dropped.
            // The marker's own day folder stays, and later ones are taken whole.
            List<string> dayFolders = new List<string>(Directory.GetDirectories(topFolder));

            //送信済みの日付フォルダは除外する
            //テンポラリフォルダを除外する
            dayFolders.RemoveAll(item => item.EndsWith(".tmp") || 
                (!string.IsNullOrEmpty(lastSendFile) && Path.GetFileName(item).CompareTo(lastSendFile.Substring(0, 8)) < 0));            
            dayFolders.Sort();

            // A file is kept if its name ends with any of the filter suffixes, ignoring case.
            foreach (string dayFolder in dayFolders)
            {

                // 送信対象ファイル取得、ソート
                List<string> target = Directory.EnumerateFiles(dayFolder, "*.*")
                        .Where(file => filters.Exists(filter => file.EndsWith(filter, StringComparison.OrdinalIgnoreCase)))
                        .ToList();

                // 送信済みファイルの場合は送信対象から外す
                if (!string.IsNullOrEmpty(lastSendFile) && Path.GetFileName(dayFolder) == lastSendFile.Substring(0, 8))
                {
                    // Inside the marker's day folder, names sorting at or before the marker are
                    // removed, so the marker file itself is never listed again.
                    target.RemoveAll(item => Path.GetFileName(item).CompareTo(lastSendFile) <= 0);
                }

                target.Sort();

                foreach (string file in target)
                {
                    dataList.Add(createLogData(file, category));
                }
            }

            // If any single item matches the test-data location check, the whole list from this
            // call is emptied, not just that item. For device logs this happens per device folder,
            // because getLogList runs once for each device.
            bool flag = false;
            for (int i = 0; i < dataList.Count; i++)
            {
                // テスト用データではないかどうかのチェック
                if (dataList[i].LocationID == Guid.Empty.ToString("B"))
                {
                    // テスト用データの場合
                    flag = true;
                }
            }
            if (flag)
            {
                // テスト用データの場合送信データとして返さないようにする
                dataList.Clear();
            }

            return dataList;
        }

        /// <summary>
        /// DataSenderクラスへ渡すデータを作成
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private AllDataForLogSend createLogData(string file, LogDataCategory category)
        {
            // The item holds the file's size in bytes and its path relative to the log root. When
            // a preview completes, the handler rebuilds the absolute path by combining that root
            // with the relative path.
            FileInfo info = new FileInfo(file);
            return new AllDataForLogSend(new LogData(extractFilePath(file, ConfigManager.EWSLogDataDirctory), info.Length, category));
        }

        /// <summary>
        /// ログトップフォルダ以下のパスを抽出
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="folderName"></param>
        /// <returns></returns>
        private string extractFilePath(string filePath, string folderName)
        {
            string ret;
            try
            {
                // Takes the text after the last case-insensitive occurrence of folderName and
                // strips one leading separator. For root C:\L and file C:\L\DeviceLog\d1\f.bin the
                // result is DeviceLog\d1\f.bin. An empty remainder makes ret[0] throw, and any
                // exception yields an empty string.
                ret = filePath.Substring(filePath.LastIndexOf(folderName, StringComparison.OrdinalIgnoreCase) + folderName.Length);
                if (ret[0] == Path.DirectorySeparatorChar)
                {
                    ret = ret.Substring(1);
                }
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }

        /// <summary>
        /// ログデータ送信イベントに応答する
        /// </summary>
        /// <param name="e"></param>
        /// <param name="dataSender"></param>
        public void _sender_LogDataSendCompleted(LogDataSendCompletedEventArgs e, DataSender dataSender)
        {
            // A failed send clears the rest of the sender's queue and leaves every marker
            // unchanged. The next Send rescans and offers the same files again from the old
            // positions.
            if (!e.Result)
            {
                // 失敗したらキューに溜っている残りの処理をクリア
                dataSender.ClearLogDataSendQueue();
                return;
            }

            try
            {
                // 送信完了したデータを取得
                AllDataForLogSend data = e.Data;

                // ファイル名を取得
                string fileName = Path.GetFileName(data.LogData.LogFilePath);

                // Each completed item moves its category's marker to that file. Except for
                // previews, the matching marker file is rewritten at once, so saved progress
                // advances one file at a time.
                switch (data.LogData.Category)
                {
                    case LogDataCategory.categoryDeviceLog:
                        // The key is the second "_"-separated part of the name, so
                        // "x_dev1_syslog.bin" gives dev1. A name without "_" throws, the catch
                        // logs it, and the marker is left unchanged.
                        string deviceId = fileName.Split(new char[] { '_' })[1];
                        if (_lastSendDeviceLogList.ContainsKey(deviceId))
                        {
                            _lastSendDeviceLogList[deviceId] = fileName;
                        }
                        else
                        {
                            _lastSendDeviceLogList.Add(deviceId, fileName);
                        }
                        writeLastSendFile(LASTSEND_DEVICE_LOG_FILE, _lastSendDeviceLogList);
                        break;

                    case LogDataCategory.categoryIXRITECCommLog:
                        _lastSendIXRITECCommLogFile = fileName;
                        writeLastSendFile(LASTSEND_MMCSCOMM_LOG_FILE, _lastSendIXRITECCommLogFile);
                        break;

                    case LogDataCategory.categoryCUK100Log:
                        // LogFilePath is relative, for example
                        // CUK100Log\box1\d1\n1\x_RMIA_Result.zip. The first pass yields
                        // box1\d1\n1\x_RMIA_Result.zip, whose first part is box1. The second pass
                        // yields d1\n1\x_RMIA_Result.zip, which is the three-part form the
                        // scanners split.
                        string path2 = extractFilePath(data.LogData.LogFilePath, CUK100_LOG_FOLDER);
                        string ifBoxID = path2.Split(Path.DirectorySeparatorChar)[0];
                        path2 = extractFilePath(data.LogData.LogFilePath, Path.Combine(CUK100_LOG_FOLDER, ifBoxID));
                        
                        if(path2.Contains("RMIA_Result"))
                        {
                            if (_lastSendCUK100LogFileList.ContainsKey(ifBoxID))
                            {
                                _lastSendCUK100LogFileList[ifBoxID] = path2;
                            }
                            else
                            {
                                _lastSendCUK100LogFileList.Add(ifBoxID, path2);
                            }
                            writeLastSendFile(LASTSEND_CUK100_LOG_FILE, _lastSendCUK100LogFileList);
                        }

                        if(path2.Contains("RMIA_Image"))
                        {
                            if (_lastSendCUK100ImageFileList.ContainsKey(ifBoxID))
                            {
                                _lastSendCUK100ImageFileList[ifBoxID] = path2;
                            }
                            else
                            {
                                _lastSendCUK100ImageFileList.Add(ifBoxID, path2);
                            }
                            writeLastSendFile(LASTSEND_CUK100_IMAGE_FILE, _lastSendCUK100ImageFileList);
                        }


                        
                        break;

                    case LogDataCategory.categoryMainteLog:
                        _lastSendMainteLogFile = fileName;
                        writeLastSendFile(LASTSEND_MAINTE_LOG_FILE, _lastSendMainteLogFile);
                        break;

                    // Preview positions are kept only in memory: readLastSendFile and
                    // writeLastSendFile do not touch them. The sent file is deleted here instead,
                    // so it cannot be listed again.
                    case LogDataCategory.categoryRemotePreLog:
                        var now = fileName.Split(new string[] { "_", ".jpg" }, StringSplitOptions.RemoveEmptyEntries);
                        // A name that fails to parse throws into the catch, which only logs, so
                        // that preview is neither recorded nor deleted.
                        DateTime recordTime = DateTime.ParseExact(now[0], "yyyyMMddhhmmss", CultureInfo.InvariantCulture, DateTimeStyles.None);
                        string instanceId = Guid.Parse(now[1]).ToString();

                        // 最終送信済みファイルリスト更新
                        if (_lastSendRemotePreview.ContainsKey(instanceId))
                        {
                            _lastSendRemotePreview[instanceId] = recordTime;
                        }
                        else
                        {
                            _lastSendRemotePreview.Add(instanceId, recordTime);
                        }

                        // リモートプレビューファイルを削除する
                        if (File.Exists(Path.Combine(ConfigManager.EWSLogDataDirctory, data.LogData.LogFilePath)))
                        {
                            File.Delete(Path.Combine(ConfigManager.EWSLogDataDirctory, data.LogData.LogFilePath));
                        }

                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors here are only logged, and the marker stays where it was before this item.
                EventLogger.Instance.WriteWarningTrace(ex.Message);
            }
        }

        /// <summary>
        /// 最終送信済みログデータファイルを取得する
        /// </summary>
        public void readLastSendFile()
        {
            // Missing or unreadable marker files give an empty dictionary or null, which the
            // scanners treat as nothing sent yet. Preview positions are not restored here.
            _lastSendDeviceLogList = readLastSendFileForDictionary(LASTSEND_DEVICE_LOG_FILE);
            _lastSendIXRITECCommLogFile = readLastSendFileForOneFile(LASTSEND_MMCSCOMM_LOG_FILE);
            _lastSendCUK100LogFileList = readLastSendFileForDictionary(LASTSEND_CUK100_LOG_FILE);
            _lastSendCUK100ImageFileList = readLastSendFileForDictionary(LASTSEND_CUK100_IMAGE_FILE);
            _lastSendMainteLogFile = readLastSendFileForOneFile(LASTSEND_MAINTE_LOG_FILE);
        }

        /// <summary>
        /// 指定のファイルがら、ログデータファイルの辞書を取得して返す
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private Dictionary<string, string> readLastSendFileForDictionary(string fileName)
        {
            Dictionary<string, string> dicLogFileList = new Dictionary<string, string>();

            try
            {
                using (StreamReader sr = new StreamReader(Path.Combine(ConfigManager.LastSendLogDirectory, fileName)))
                {
                    while (!sr.EndOfStream)
                    {
                        // Each line is "key,value", and the first line seen for a key wins. A line
                        // without a comma throws on buf[1], which ends the read with the entries
                        // gathered so far and logs a warning.
                        string[] buf = sr.ReadLine().Split(new char[] { ',' });
                        if (!dicLogFileList.ContainsKey(buf[0]))
                        {
                            dicLogFileList.Add(buf[0], buf[1]);
                        }
                    }
                }
            }
            catch (Exception)
            {
                EventLogger.Instance.WriteWarningTrace(new LastSendLogFileReadException(fileName).Message);
            }
            return dicLogFileList;
        }

        /// <summary>
        /// 指定のファイルがら、最終送信済みログデータファイル名を取得して返す
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string readLastSendFileForOneFile(string fileName)
        {
            string logFile = null;

            try
            {
                using (StreamReader sr = new StreamReader(Path.Combine(ConfigManager.LastSendLogDirectory, fileName)))
                {
                    // Only the last line is kept, so a file with several lines yields its final
                    // one, and an empty file yields null.
                    while (!sr.EndOfStream)
                    {
                        logFile = sr.ReadLine();
                    }
                }
            }
            catch (Exception)
            {
                EventLogger.Instance.WriteWarningTrace(new LastSendLogFileReadException(fileName).Message);
            }
            return logFile;
        }

        /// <summary>
        /// 最終送信済みログデータファイルを保存する
        /// </summary>
        public void writeLastSendFile()
        {
            // Writes every saved marker at once; preview positions are not included.
            writeLastSendFile(LASTSEND_DEVICE_LOG_FILE, _lastSendDeviceLogList);
            writeLastSendFile(LASTSEND_MMCSCOMM_LOG_FILE, _lastSendIXRITECCommLogFile);
            writeLastSendFile(LASTSEND_CUK100_LOG_FILE, _lastSendCUK100LogFileList);
            writeLastSendFile(LASTSEND_CUK100_IMAGE_FILE, _lastSendCUK100ImageFileList);
            writeLastSendFile(LASTSEND_MAINTE_LOG_FILE, _lastSendMainteLogFile);
        }

        /// <summary>
        /// 指定のファイル名で、ログデータファイルの辞書を保存する
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="logFileList"></param>
        private void writeLastSendFile(string fileName, Dictionary<string, string> logFileList)
        {
            try
            {
                string dir = ConfigManager.LastSendLogDirectory;
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                // The file is overwritten, not appended, so it always mirrors the current
                // dictionary.
                using (StreamWriter sw = new StreamWriter(Path.Combine(dir, fileName), false))
                {
                    foreach (var item in logFileList)
                    {
                        sw.WriteLine(string.Format("{0},{1}", item.Key, item.Value));
                    }
                }
            }
            catch (Exception)
            {
                EventLogger.Instance.WriteWarningTrace(new LastSendLogFileSaveException(fileName).Message);
            }
        }

        /// <summary>
        /// 指定のファイル名で、最終送信済みログデータファイル名を保存する
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="logFile"></param>
        private void writeLastSendFile(string fileName, string logFile)
        {
            try
            {
                string dir = ConfigManager.LastSendLogDirectory;
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                using (StreamWriter sw = new StreamWriter(Path.Combine(ConfigManager.LastSendLogDirectory, fileName), false))
                {
                    // A null marker writes an empty line. That reads back as an empty string,
                    // which the scanners treat the same as no marker.
                    sw.WriteLine(logFile);
                }
            }
            catch (Exception)
            {
                EventLogger.Instance.WriteWarningTrace(new LastSendLogFileSaveException(fileName).Message);
            }
        }

        /// <summary>唯一のインスタンス</summary>
        public static LogDataSend Instance = new LogDataSend();
    }



    /// <summary>
    /// Wraps one upload of a JSON command with its content and lets another thread block until the
    /// upload finishes. Result holds meaning only after Wait returns.
    /// </summary>
    public sealed class ProgramDataSendCommand
    {
        private readonly string _command;
        private readonly HttpContent _content;
        private readonly string _json;
        private System.Threading.CountdownEvent _resRcvEvent = null;

        public bool Result { get; set; }

        public ProgramDataSendCommand(string command, HttpContent content, string json)
        {
            _command = command;
            _content = content;
            _json = json;

            // The count of one is released by the single Signal in Execute's finally block. A
            // second Execute on the same instance would signal an event already at zero, which
            // CountdownEvent rejects with an exception.
            _resRcvEvent = new System.Threading.CountdownEvent(1);
        }

        public async System.Threading.Tasks.Task Execute(Func<string, string, HttpContent, bool, System.Threading.Tasks.Task<System.Net.Http.HttpResponseMessage>> send)
        {
            System.Net.Http.HttpResponseMessage response = null;
            try
            {
                DataUploadLogger.Write($"[{_command}]");
                // The delegate receives the JSON, the command, the content and true, in that
                // order. Any exception is logged as a failed send, and response stays null.
                response = await send(_json, _command, _content, true);
            }
            catch (Exception)
            {
                EventLogger.Instance.WriteWarningTrace(new FailedToSendJsonException(_command).Message);
            }
            finally
            {
                // The finally block runs whether or not the send threw, so a waiting caller is
                // released either way. Connection status is reported only when a response arrived,
                // and Result is true only for a success status code.
                DataUploadLogger.WriteSendCommandLog(response, _command);
                if (response != null)
                {
                    AppCommSender.Instance.SendConnectStatus(response.IsSuccessStatusCode, ServerInfoCache.GetData().DestinationType);
                    DataUploadLogger.WriteConnectionStatus(response.IsSuccessStatusCode, "ProgramData_Command");
                }
                Result = (response != null && response.IsSuccessStatusCode) ? true : false;
                _resRcvEvent?.Signal();
            }
        }

        /// <summary>
        /// Blocks until Execute signals, so Result should be read after this returns.
        /// </summary>
        public void Wait()
        {
            if (_resRcvEvent == null)
            {
                throw new InvalidOperationException();
            }
            _resRcvEvent.Wait();
        }
    }
}
