/*
 * Builds the maintenance download packages for this remote server and exposes thin service entry
 * points that forward device-management requests to other components. For maintenance data, each
 * registered projector goes through seven history exporters, each wrapped in its own try block.
 * The shared StopServiceFlag is checked between steps so that a stop request ends the run early. A
 * communication log copy and the newest CUK adjustment files are added, and the temporary folder
 * is then packed into a password-protected zip whose source files are removed. Download progress
 * lives in CreateTargetCount, CreateFinishCount and two compression flags, which
 * GetCreateMaintenanceInfoDownLoadFileProgress reads and resets. Most interface methods either
 * queue an asynchronous command on AwsTransactionManager, whose outcome is later read through
 * QueryState, or run a synchronous command, or delegate to AdvanceWarningInterface.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using TALTEREL.Resource;
using TALTEREL.ProjectorInformation;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.Controller;
using Ionic.Zip;
using Privatra.Crypt;

namespace TALTEREL.RemoteServer
{
    public partial class AwsRemoteServer : AwsRemoteInterface
    {
        #region PrivateMethod

        /// <summary>
        /// Packs every file in targetDir, except paths containing ".zip", into an encrypted,
        /// uncompressed archive saved as targetDir\zipFileName, then deletes the packed inputs. The
        /// file name of the archive, not its full path, is returned on success. Each entry is
        /// placed under a folder named "&lt;IP&gt;_&lt;Name&gt;" when the text between the first
        /// and second underscore of its path equals a registered projector's IpAddress. Otherwise
        /// the entry goes to the archive root.
        /// </summary>
        private FileResponse CreateMaintenanceInfoZipWithPassword(Guid session_id, string targetDir, string zipFileName)
        {
            // zipファイルのパスを作成
            string fileName = Path.Combine(targetDir, zipFileName);

            // プロジェクターリストの取得
            List<DeviceInfoBase> projectors = Controller.ProjectorManager.Instance.RegisteredProjectors;

            // Any exception while reading, zipping or deleting is logged, the partly written zip
            // is removed, and Err_CreateFileDataFail is returned with an empty file name.
            try
            {
                if (!Directory.Exists(targetDir))
                {
                    Directory.CreateDirectory(targetDir);
                }

                // The file list is taken before the archive is saved, so the new zip is not part
                // of it and survives the deletion loop below. Any .zip files already in the folder
                // are in the list, though: they are skipped when packing but still deleted
                // afterwards.
                string[] files = Directory.GetFiles(targetDir);

                using (ZipFile zip = new ZipFile())
                {
                    // Entries are stored without compression.
                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.None;
                    // Password and encryption are set before any AddFile call, because DotNetZip
                    // applies the archive-level password to entries added after it is assigned.
                    zip.Password = "ZIP_PASSWORD_PLACEHOLDER";
                    zip.Encryption = EncryptionAlgorithm.PkzipWeak;

                    foreach (string file in files)
                    {
                        // Contains matches ".zip" anywhere in the full path, so a directory name
                        // holding that text would also cause the file to be skipped.
                        if (file.Contains(".zip"))
                        {
                            continue;
                        }

                        string stTmp = String.Empty;
                        int n = file.IndexOf("_");
                        if (n >= 0)
                        {
                            int m = file.IndexOf("_", n + 1);
                            if (m >= 0)
                            {
                                stTmp = file.Substring(n + 1, m - n - 1);
                            }
                        }


                        // With fewer than two underscores stTmp stays empty. The Count guard skips
                        // the search when no projectors are registered, and Find yields null when
                        // no IpAddress matches.
                        DeviceInfoBase projector = projectors.Count <= 0 ? null : projectors.Find(item => stTmp.Equals(item.IpAddress));

                        if (projector == null)
                        {
                            // An empty directory path in AddFile puts the entry at the archive
                            // root instead of reproducing the file's disk folders.
                            zip.AddFile(file, "");
                            continue;
                        }

                        // Files of the same projector are grouped under one folder, which keeps
                        // identically named files from different projectors apart inside the
                        // archive.
                        zip.AddFile(file, string.Format("{0}_{1}", projector.IpAddress, projector.Name));
                    }
                    // The archive is written into targetDir itself, next to the inputs that are
                    // deleted below.
                    zip.Save(fileName);
                }

                // 一時ファイル削除
                foreach (string file in files)
                {
                    // Inputs are deleted only after Save succeeds. If a Delete throws partway, the
                    // catch removes the finished zip while the remaining inputs stay on disk.
                    File.Delete(file);
                }

                // Only the bare name is returned; CreateMaintenanceInfoFile turns it into a
                // relative path.
                return new FileResponse(ErrorId.NoError, zipFileName);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                Utility.DeleteFile(fileName);

                return new FileResponse(ErrorId.Err_CreateFileDataFail, string.Empty);
            }
        }

        /// <summary>
        /// Writes str_list without duplicates to file_name.csv in file_path, wraps that CSV alone
        /// into file_name.zip, deletes the CSV, and returns the zip's file name through
        /// out_filename. Distinct keeps the first occurrence in its original order, so
        /// ["hdr","a","a","b"] is written as hdr, a, b. On failure both files are removed,
        /// out_filename stays null, and Err_CreateFileDataFail is returned.
        /// </summary>
        private ErrorId createHistoryFile(string file_path, string file_name, List<string> str_list, out string out_filename)
        {
            // ファイルのフルパス
            string zipFileName = file_name + ".zip";
            string csvFileName = file_name + ".csv";
            string file_zip = Path.Combine(file_path, zipFileName);
            string file_csv = Path.Combine(file_path, csvFileName);

            // The out value is cleared before the try block so that every failure path leaves the
            // caller with null.
            out_filename = null;

            try
            {
                ErrorId err_id = ErrorId.NoError;

                if (!Directory.Exists(file_path))
                {
                    Directory.CreateDirectory(file_path);
                }

                // 重複削除処理
                List<string> workList = str_list.Distinct().ToList();
                // Passing false to the StreamWriter overwrites any existing file of the same name.
                // Encoding.Default is the system's default text encoding, so the bytes written
                // depend on the host's settings.
                using (StreamWriter sw = new StreamWriter(file_csv, false, System.Text.Encoding.Default))
                {
                    foreach (string line in workList)
                    {
                        sw.WriteLine(line);
                    }
                }

                using (var zipFile = new Ionic.Zip.ZipFile())
                {
                    // The CSV is stored at the archive root, without its folder path.
                    zipFile.AddFile(file_csv, "");
                    zipFile.Save(file_zip);
                }

                // 作成したcsvファイルを削除する。
                File.Delete(file_csv);

                // Only the name is handed back; the caller already knows file_path.
                out_filename = zipFileName;
                return err_id;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);

                Utility.DeleteFile(file_zip);
                Utility.DeleteFile(file_csv);
                return ErrorId.Err_CreateFileDataFail;
            }
        }

        /// <summary>
        /// Same as createHistoryFile but stops after writing the deduplicated CSV: no zip is made
        /// and the CSV is left in file_path, with its file name returned through out_filename. On
        /// an exception the error is logged, out_filename stays null, and Err_CreateFileDataFail is
        /// returned.
        /// </summary>
        private ErrorId createAllInfoHistoryFile(string file_path, string file_name, List<string> str_list, out string out_filename)
        {
            // ファイルのフルパス
            string csvFileName = file_name + ".csv";
            string file_csv = Path.Combine(file_path, csvFileName);

            // Cleared up front so that the catch path returns with a null name.
            out_filename = null;

            try
            {
                ErrorId err_id = ErrorId.NoError;

                if (!Directory.Exists(file_path))
                {
                    Directory.CreateDirectory(file_path);
                }

                // 重複削除処理
                List<string> workList = str_list.Distinct().ToList();
                using (StreamWriter sw = new StreamWriter(file_csv, false, System.Text.Encoding.Default))
                {
                    foreach (string line in workList)
                    {
                        sw.WriteLine(line);
                    }
                }

                // The file name is set only after the writer has been disposed, so a returned name
                // always refers to a fully written file.
                out_filename = csvFileName;

                return err_id;
            }
            catch (Exception ex)
            {
                // The exception is logged and no partial output name is reported to the caller.
                Logger.Instance.WriteTrace(ex);

                Utility.DeleteFile(csvFileName);

                return ErrorId.Err_CreateFileDataFail;
            }
        }

        /// <summary>
        /// MMCSコミュニケーションログファイル作成処理
        /// </summary>
        /// <param name="path"></param>
        private void createIXRITECCommlogFile(string path)
        {
            // Copies a communication log from a fixed subfolder of the machine-wide application
            // data folder into path under a fixed new name. The call does nothing when the source
            // is absent. Exceptions from Copy are not caught here; CreateZipTargetFile logs them.
            string commonPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            string srcFileFolder = Path.Combine(commonPath, "Lorvolin\\Advance Warning\\PJMC");

            string srcFile = Path.Combine(srcFileFolder, "commlog.xml");
            string dstFile = Path.Combine(path, "IXRITEC_commlog.xml");

            if (File.Exists(srcFile))
            {
                // Overwrite is allowed so that a leftover copy from an earlier run does not make
                // Copy throw.
                File.Copy(srcFile, dstFile, true);
            }
        }
        /// <summary>
        /// CUK調整データファイル作成処理
        /// </summary>
        /// <param name="path"></param>
        private void createCUKAdjustFile(string path)
        {
            string commonPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);

            string srcPath = Path.Combine(commonPath, "Lorvolin\\Advance Warning\\ForSwa700Logsend\\CUK100Log");
            if (!Directory.Exists(srcPath))
            {
                // A missing source tree is not an error; nothing is added to the package.
                return;
            }

            string[] dirs = Directory.GetDirectories(srcPath);            // CUK-100のIPALの書いたディレクトリのファイル取得 
            List<String> foldername = new List<string>();                 // 保存するフォルダ名作成用
            List<String> filepath = new List<string>();                   // 保存するファイル名用

            // 各ディレクトリにあるファイル（ファイル名に日付が入っている）から最新のフォルダにあるログを履歴取得結果としてコピーする
            try
            {
                // ひとつ目のディレクトリ（ログを保存するディレクトリ）
                for (int i = 0; i < dirs.Length; ++i)
                {
                    // ログ保存に使っている日付が入ったフォルダがある
                    string[] timeDirs = Directory.GetDirectories(dirs[i]);      // 保存日付のフォルダ一覧
                    // Each date folder is scanned on its own, so every unit can contribute several
                    // sets of newest files.
                    foreach (var direc in timeDirs)
                    {
                        string[] logs = Directory.GetDirectories(direc);
                        // The default DateTime is never compared against, because the first file
                        // always takes the Count == 0 branch and sets latestTime.
                        DateTime latestTime = new DateTime();                   // 一番新しいファイルの日付を入れる
                        List<string> LatestFiles = new List<string>();          // 一番新しいファイルを入れる
                        List<string> latestFileName = new List<string>();       // ファイル名を入れる

                        // num is -1 when the date folder has no subfolders, and that date folder
                        // is then skipped.
                        int num = logs.Length - 1;                              // logs には最新のフォルダが最後に入っている
                        if (num >= 0)
                        {
                            // 最後（最新）のフォルダにあるファイル取得
                            string[] files = Directory.GetFiles(logs[num], "*");
                            for (int j = 0; j < files.Length; ++j)
                            {
                                // 時刻順にファイルを並び替え、最後のファイルを取得  
                                string filename = Path.GetFileName(files[j]);
                                // File names must begin with a timestamp in
                                // _TEMPAC_FILENAME_DATE_FORMAT. A shorter or non-matching name
                                // makes Substring or ParseExact throw. The empty catch below then
                                // ends the whole scan, keeping only the entries collected before
                                // that file.
                                DateTime f = DateTime.ParseExact(filename.Substring(0, _TEMPAC_FILENAME_DATE_FORMAT.Length), _TEMPAC_FILENAME_DATE_FORMAT, null);
                                // The first file in the folder always starts the list, whatever
                                // its name.
                                if (LatestFiles.Count == 0)
                                {
                                    latestTime = f;
                                    LatestFiles.Clear();
                                    latestFileName.Clear();
                                    LatestFiles.Add(files[j]);
                                    latestFileName.Add(filename);
                                }
                                else if (latestTime < f)
                                {
                                    // A strictly newer timestamp discards everything gathered so
                                    // far for this folder.
                                    latestTime = f;
                                    LatestFiles.Clear();
                                    latestFileName.Clear();
                                    LatestFiles.Add(files[j]);
                                    latestFileName.Add(filename);
                                }
                                else if (latestTime == f)
                                {
                                    // 同じ時刻がファイルがあったらRMIAのResultとHistoryのみ追加
                                    if (filename.IndexOf("history") > 0 || filename.IndexOf("RMIA_Result") > 0)
                                    {
                                        // On an equal timestamp, only names containing "history"
                                        // or "RMIA_Result" at a position after the first character
                                        // are added (IndexOf > 0, case-sensitive). Example: with
                                        // equal stamps, "T_history.log" is added and "T_other.log"
                                        // is ignored. A non-matching file that came first stays in
                                        // the list.
                                        latestTime = f;
                                        LatestFiles.Add(files[j]);
                                        latestFileName.Add(filename);
                                    }
                                }
                            }

                            // ひとつのフォルダに最新のファイルがいくつか存在する
                            for (int count = 0; count < LatestFiles.Count; ++count)
                            {
                                string foldername_path = dirs[i] + "_" + latestFileName[count];
                                foldername.Add(foldername_path);
                                filepath.Add(LatestFiles[count]);
                            }
                        }
                    }
                }
            }
            catch
            {

            }
            // The copy phase still runs after the scan stopped on an exception, using whatever was
            // collected. foldername and filepath are filled in pairs, so index i refers to the
            // same file in both.
            if(foldername.Count > 0)
            {
                for (int i = 0; i < foldername.Count; ++i)
                {
                    string srcfile = filepath[i];
                    string dstfile = Path.Combine(path, Path.GetFileName(foldername[i]));

                    // Each file has its own empty catch, so one failed copy or extraction skips
                    // only that file.
                    try
                    {
                        if (File.Exists(srcfile))
                        {
                            // The destination is overwritten so that repeated runs into the same
                            // folder do not fail.
                            File.Copy(srcfile, dstfile, true);

                            // RMIAのResult.zipだったら解凍して大元の構成にする
                            if (dstfile.Contains("RMIA_Result.zip"))
                            {
                                // Extraction goes to a fixed "RMIA_Result" folder under path. That
                                // folder is deleted afterwards, so only the prefixed copies
                                // remain; the copied zip itself is also kept.
                                string folderPath = Path.Combine(path, "RMIA_Result");

                                // 解凍して取得
                                if (Compress.DecompressFolder(dstfile, folderPath, false))
                                {
                                    // decompressedDirを調べる
                                    string[] decomFilePath = Directory.GetFiles(folderPath);

                                    // Only top-level files of the extracted folder are handled.
                                    // Each file is copied once, using the first unit whose leaf
                                    // name occurs in the source path; break stops further
                                    // matching.
                                    for (int filenum = 0; filenum < decomFilePath.Length; ++filenum)
                                    {
                                        for (int dirnum = 0; dirnum < dirs.Length; ++dirnum)
                                        {
                                            // The unit path is split on backslashes, and the last
                                            // element is the unit folder's own name.
                                            string[] tempDirName = dirs[dirnum].Split('\\');

                                            // ディレクトリ名にログ取得時間が入っている
                                            int num = tempDirName.Length - 1;
                                            // 正しいディレクトリ名のファイル
                                            if (srcfile.IndexOf(tempDirName[num]) >= 0)
                                            {
                                                // path+"CUK100Log"+log取得時間+"_"+ファイル名で保存する
                                                string filename = Path.Combine(path, tempDirName[num]) + "_" + Path.GetFileName(decomFilePath[filenum]);
                                                // Example: unit leaf "Unit1" and extracted "r.csv"
                                                // are saved as path\Unit1_r.csv, overwriting any
                                                // earlier copy.
                                                File.Copy(decomFilePath[filenum], filename, true);
                                                break;
                                            }
                                        }
                                    }
                                }

                                // 解凍した構成を削除
                                if(Directory.Exists(folderPath))
                                {
                                    // Recursive delete removes the extracted tree, so the next
                                    // RMIA_Result zip starts from an empty folder. It runs even
                                    // when extraction reported failure.
                                    Directory.Delete(folderPath, true);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// 一時ファイルの日付文字列フォーマット取得処理
        /// </summary>
        /// <returns></returns>
        private string getTempACCSVFileDateFormat()
        {
            // Chooses the date format by UI language: Japanese and Chinese get "yyyy/MM/dd
            // HH:mm:ss", and every other language gets _TEMPAC_FILEDATA_DATE_FORMAT_EN. The
            // initial assignment and the else branch set the same value.
            LanguageKind kind = ResourceManager.Instance.ResourceInfo.GetLanguage();
            string date_format = _TEMPAC_FILEDATA_DATE_FORMAT_EN;

            // 日本語
            if (kind == LanguageKind.Japanese)
            {
                date_format = "yyyy/MM/dd HH:mm:ss";
            }
            // 中国語
            else if (kind == LanguageKind.Chinese)
            {
                date_format = "yyyy/MM/dd HH:mm:ss";
            }
            // その他
            else
            {
                date_format = _TEMPAC_FILEDATA_DATE_FORMAT_EN;
            }
            return date_format;
        }

        /// <summary>
        /// Runs the seven history exporters into path for every registered projector, passing
        /// beAllInfos through, and then hands the results to CreateAllInfoHistoryFile. Progress
        /// counters and flags are updated along the way for
        /// GetCreateMaintenanceInfoDownLoadFileProgress. Returns ERR_TIME_OUT when StopServiceFlag
        /// is set, either at entry or after the loop. Returns Err_CreateFileDataFail when packaging
        /// or setup throws.
        /// </summary>
        public FileResponse CreateMaintenanceInfoDownLoadFile(Guid session_id, string path, bool beAllInfos)
        {
            try
            {
                if(StopServiceFlag == true)
                {
                    return new FileResponse(ErrorId.ERR_TIME_OUT, string.Empty);
                }

                List<DeviceInfoBase> deviceList = Controller.ProjectorManager.Instance.RegisteredProjectors;
                // Counters are reset at the start, so a poll during this run measures only this
                // run's devices.
                CreateTargetCount = deviceList.Count;
                CreateFinishCount = 0;
                // Both flags are cleared so that a poller cannot see the previous run's finish
                // state.
                _createMainteInfoCompressing = false;
                _createMainteInfoFinish = false;

                foreach (DeviceInfoBase device in deviceList)
                {
                    // The stop flag is checked before each exporter, so a stop request takes
                    // effect after the exporter currently running.
                    if (StopServiceFlag == true)
                    {
                        break;
                    }
                    try
                    {
                        // MinValue..MaxValue asks for the full stored range. An exception is
                        // logged and the next exporter still runs for the same device.
                        CreateVoltageHistoryFile(device.Id, DateTime.MinValue, DateTime.MaxValue, path, beAllInfos);
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.WriteTrace("CreateVoltageHistoryFile Error", ex);
                    }
                    if (StopServiceFlag == true)
                    {
                        break;
                    }
                    try
                    {
                        CreateCurrentHistoryFile(device.Id, DateTime.MinValue, DateTime.MaxValue, path, beAllInfos);
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.WriteTrace("CreateCurrentHistoryFile Error", ex);
                    }
                    if (StopServiceFlag == true)
                    {
                        break;
                    }
                    try
                    {
                        CreateTemperatureHistoryFile(device.Id, DateTime.MinValue, DateTime.MaxValue, path, beAllInfos);
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.WriteTrace("CreateTemperatureHistoryFile Error", ex);
                    }
                    if (StopServiceFlag == true)
                    {
                        break;
                    }
                    try
                    {
                        CreateBrightnessHistoryFile(device.Id, DateTime.MinValue, DateTime.MaxValue, path, beAllInfos);
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.WriteTrace("CreateBrightnessHistoryFile Error", ex);
                    }
                    if (StopServiceFlag == true)
                    {
                        break;
                    }
                    try
                    {
                        CreateFanInfoHistoryFile(device.Id, DateTime.MinValue, DateTime.MaxValue, path, beAllInfos);
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.WriteTrace("CreateFanInfoHistoryFile Error", ex);
                    }
                    if (StopServiceFlag == true)
                    {
                        break;
                    }
                    try
                    {
                        CreateLogDataFile(device.Id, DateTime.MinValue, DateTime.MaxValue, path, beAllInfos);
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.WriteTrace("CreateLogDataFile Error", ex);
                    }
                    if (StopServiceFlag == true)
                    {
                        break;
                    }
                    try
                    {
                        CreateBrightnessSensorLightDriveHistoryFile(device.Id, DateTime.MinValue, DateTime.MaxValue, path, beAllInfos);
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.WriteTrace("CreateBrightnessSensorLightDriveHistoryFile Error", ex);
                    }
                    // Reached only when the device's seven steps were all attempted; a stop break
                    // skips it. Example: with 4 devices, each increment adds 25 to the reported
                    // progress.
                    CreateFinishCount++;                    
                }

                // create zip file.
                if (StopServiceFlag == true)
                {
                    // A stop during the loop skips packaging, and the client gets ERR_TIME_OUT.
                    SystemManager.Instance.DebugLog("CreateDataDownloadFile Stop");
                    return new FileResponse(ErrorId.ERR_TIME_OUT, string.Empty);
                }

                try
                {
                    // The compressing flag goes up before packaging and the finish flag after it.
                    // If CreateAllInfoHistoryFile throws, the finish flag stays false, and polls
                    // keep returning 105 until the next run resets the flags.
                    _createMainteInfoCompressing = true;

                    FileResponse res = CreateAllInfoHistoryFile(session_id, path, beAllInfos);

                    _createMainteInfoFinish = true;

                    return res;
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteTrace("CreateAllInfoHistoryFile Error", ex);

                    return new FileResponse(ErrorId.Err_CreateFileDataFail, string.Empty);
                }
            }
            catch (Exception e)
            {
                // Failures outside the per-step catches, such as reading the projector list, are
                // written to the debug log and reported as Err_CreateFileDataFail.
                SystemManager.Instance.DebugLog("CreateMaintenanceInfoDownLoadFile Error:" + e.ToString());
                return new FileResponse(ErrorId.Err_CreateFileDataFail, string.Empty);
            }
        }
        /// <summary>
        /// Reports the share of finished devices as a percentage. 105 means every device is done
        /// and compression is running. 110 means packaging has finished; the state is then reset,
        /// so a later poll returns 0. The error result is always NoError. With zero targets
        /// progress stays 0, and 105 or 110 are never reported.
        /// </summary>
        public ErrorId GetCreateMaintenanceInfoDownLoadFileProgress(Guid session_id, out int progress)
        {
            ErrorId errId = ErrorId.NoError;

            // Float division, then truncation by the int cast. Example: 2 of 3 devices gives
            // 66.67, which becomes 66, and 3 of 3 gives exactly 100.
            progress = CreateTargetCount == 0 ? 0 : (int)(((float)CreateFinishCount / (float)CreateTargetCount) * 100);

            // 105 needs full device progress plus an active compression step.
            if (progress == 100 && _createMainteInfoCompressing == true && _createMainteInfoFinish == false)
            {
                progress = 105;
                return errId;
            }

            // 110 is reported once. The reset clears the counters so that a new download starts
            // from 0.
            if (progress == 100 && _createMainteInfoFinish == true)
            {
                progress = 110;
                CreateTargetCount = 0;
                CreateFinishCount = 0;
                _createMainteInfoCompressing = false;
                _createMainteInfoFinish = false;
            }

            return errId;

        }
        /// <summary>
        /// Builds the full maintenance package in the temporary MaintenanceInfoFile folder. The
        /// folder is cleaned first, the target files are created, and the folder is then packed
        /// into a timestamped "&lt;yyyyMMddHHmmss&gt;_maintenance.zip". On success the FileName is
        /// returned as a path relative to the process's current directory. Returns ERR_TIME_OUT
        /// when the stop flag is set at a checkpoint, and Err_CreateFileDataFail when nothing was
        /// produced or on an exception.
        /// </summary>
        public FileResponse CreateMaintenanceInfoFile(Guid session_id, bool csvLog)
        {
            try
            {
                // CsvLogMode is only ever switched on here: once true, a later call with csvLog
                // false leaves it true.
                if (false == CsvLogMode)
                {
                    CsvLogMode = csvLog;
                }
                // 一時ファイル出力先パス取得
                string zipFilesDir = Path.Combine(ApplicationInfo.DataFolderPath, "Temporary\\MaintenanceInfoFile");

                // 一時ファイルフォルダの作成（存在しない場合）、クリーン
                Utility.CreateDirectory(zipFilesDir);
                // Cleaning the folder first keeps files from an earlier run out of the new zip,
                // since the packer takes every file in the folder and deletes them afterwards.
                Utility.CleanupFolder(zipFilesDir);

                if (StopServiceFlag == true)
                {
                    return new FileResponse(ErrorId.ERR_TIME_OUT, string.Empty);
                }

                // ZIPファイル作成対象のファイルを作成
                CreateZipTargetFile(session_id, zipFilesDir);

                if (StopServiceFlag == true)
                {
                    return new FileResponse(ErrorId.ERR_TIME_OUT, string.Empty);
                }

                // 保守情報が1つも作成されていない場合
                if (Directory.GetFiles(zipFilesDir).Count() == 0)
                {
                    // Every producer swallows its own errors, so an empty folder is the only sign
                    // that nothing was created.
                    return new FileResponse(ErrorId.Err_CreateFileDataFail, string.Empty);
                }

                if (StopServiceFlag == true)
                {
                    return new FileResponse(ErrorId.ERR_TIME_OUT, string.Empty);
                }

                // ZIP 作成
                // ファイル名：20110401151412_maintenance.zip
                string fileName = string.Format("{0:yyyyMMddHHmmss}_maintenance.zip", DateTime.Now);

               // 暗号化したZIPファイルを作る
                FileResponse ret = CreateMaintenanceInfoZipWithPassword(session_id, zipFilesDir, fileName);
                // The zip sits in zipFilesDir; the client receives its location relative to
                // System.Environment.CurrentDirectory.
                if (ret.Result == ErrorId.NoError)
                {
                    //現在のディレクトリ
                    string currentDir = System.Environment.CurrentDirectory;

                    //ファイルのフルパス
                    string fullPath = Path.Combine(zipFilesDir, fileName);

                    //pathから、currentDirからの相対パスを取得
                    ret.FileName = Utility.GetRelativePath(currentDir, fullPath, true);
                    return ret;
                }
                // A packing failure is passed back with its own error and empty file name.
                return ret;
            }
            catch (Exception e)
            {
                SystemManager.Instance.DebugLog("CreateMaintenanceInfoFile Error:" + e.ToString());
                return new FileResponse(ErrorId.Err_CreateFileDataFail, string.Empty);
            }
        }

        /// <summary>
        /// Fills outputdir with the maintenance sources. The system history comes first, then the
        /// seven per-device histories for every project entry from GetProjectorList (ALL software
        /// types), always with all infos. After that come the communication log copy and the CUK
        /// adjustment files. Unlike CreateMaintenanceInfoDownLoadFile it does not touch the
        /// progress counters. A stop request returns early and leaves the files already written in
        /// place.
        /// </summary>
        private void CreateZipTargetFile(Guid session_id, string outputdir)
        {
            try
            {
                CreateSystemHistoryFile(session_id, outputdir, true);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace("CreateSystemHistoryFile Error", ex);
            }
            // This device list comes from the session's GetProjectorList and is keyed by DeviceId,
            // not by ProjectorManager's registered list.
            List<ProjectorListInfo> projectorList = GetProjectorList(session_id, ClientSoftwareType.ALL);

            foreach (ProjectorListInfo device in projectorList)
            {
                if (StopServiceFlag == true)
                {
                    break;
                }
                try
                {
                    CreateVoltageHistoryFile(device.DeviceId, DateTime.MinValue, DateTime.MaxValue, outputdir, true);
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteTrace("CreateVoltageHistoryFile Error", ex);
                }
                if (StopServiceFlag == true)
                {
                    break;
                }
                try
                {
                    CreateCurrentHistoryFile(device.DeviceId, DateTime.MinValue, DateTime.MaxValue, outputdir, true);
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteTrace("CreateCurrentHistoryFile Error", ex);
                }
                if (StopServiceFlag == true)
                {
                    break;
                }
                try
                {
                    CreateTemperatureHistoryFile(device.DeviceId, DateTime.MinValue, DateTime.MaxValue, outputdir, true);
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteTrace("CreateTemperatureHistoryFile Error", ex);
                }
                if (StopServiceFlag == true)
                {
                    break;
                }
                try
                {
                    CreateBrightnessHistoryFile(device.DeviceId, DateTime.MinValue, DateTime.MaxValue, outputdir, true);
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteTrace("CreateBrightnessHistoryFile Error", ex);
                }
                if (StopServiceFlag == true)
                {
                    break;
                }
                try
                {
                    CreateFanInfoHistoryFile(device.DeviceId, DateTime.MinValue, DateTime.MaxValue, outputdir, true);
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteTrace("CreateFanInfoHistoryFile Error", ex);
                }
                if (StopServiceFlag == true)
                {
                    break;
                }
                try
                {
                    CreateLogDataFile(device.DeviceId, DateTime.MinValue, DateTime.MaxValue, outputdir, true);
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteTrace("CreateLogDataFile Error", ex);
                }
                if (StopServiceFlag == true)
                {
                    break;
                }
                try
                {
                    CreateBrightnessSensorLightDriveHistoryFile(device.DeviceId, DateTime.MinValue, DateTime.MaxValue, outputdir, true);
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteTrace("CreateBrightnessSensorLightDriveHistoryFile Error", ex);
                }
            }

            if (StopServiceFlag == true)
            {
                // When stopped during the device loop, the communication log and CUK files are
                // skipped.
                SystemManager.Instance.DebugLog("=== CreateMaintenanceZip Stop");
                return;
            }

            // MMCSコミュニケーションログファイル作成処理
            try
            {
                createIXRITECCommlogFile(outputdir);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace("createIXRITECCommlogFile Error", ex);
            }

            if (StopServiceFlag == true)
            {
                return;
            }

            // CUK調整データファイル作成処理
            try
            {
                createCUKAdjustFile(outputdir);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace("createCUKAdjustFile Error", ex);
            }
        }
        /// <summary>
        /// Copies the first file that Directory.GetFiles returns from srcfolder\ja (Japanese UI) or
        /// srcfolder\en (any other language) into dstfolder, creating dstfolder if needed, and
        /// returns the copied file's name. Any exception, for example an empty or missing language
        /// folder, yields null.
        /// </summary>
        private string getDemoTemperatureVoltageHistoryFile(string srcfolder, string dstfolder)
        {
            try
            {
                LanguageKind kind = ResourceManager.Instance.ResourceInfo.GetLanguage();
                string livePath = Path.Combine(srcfolder, kind == LanguageKind.Japanese ? "ja" : "en");
                livePath = Directory.GetFiles(livePath)[0];

                string filepath = Path.Combine(dstfolder, Path.GetFileName(livePath));
                if (!Directory.Exists(dstfolder))
                {
                    Directory.CreateDirectory(dstfolder);
                }

                // An existing destination file is kept as is and its name is still returned.
                if (!File.Exists(filepath))
                {
                    File.Copy(livePath, filepath);
                }

                return Path.GetFileName(filepath);
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion 

        #region InterfaceMehtod(周辺機器管理インターフェース(システム情報関連))
        /// <summary>
        /// サーバ日時の取得
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <returns>サーバ日時</returns>
        [XmlDocumentation("サーバ日時の返します。\r\nThis interface gets the server time.")]
        public DateTime GetServiceDateTime( Guid session_id )
        {
            // The server time is taken from AdvanceWarningInterface rather than this process's
            // clock.
            DateTime ret = AdvanceWarningInterface.Instance.GetServiceDateTime();
            return ret;
        }
        #endregion

        #region InterfaceMehtod(周辺機器管理インターフェース(状態監視関連))
        /// <summary>
        /// プロジェクタの状態情報を更新する。
        /// 更新はPJLinkの情報を受信することで実行する。
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <returns>処理結果</returns>
        [XmlDocumentation("プロジェクターの状態情報を更新する。\r\n更新はPJLinkの情報を受信することで実行する。\r\n本メソッドは非同期処理のため、" +
                          "UpdateStatusAsyncを同一セッションIDで呼び出さず、IsExecuteUpdatedStatus、GetUpdateStatusProgress実行で" +
                          "状況を取得する事も可能です。（プロジェクター数により、処理終了までに時間が掛かる場合があります。）。\r\n" +
                          "This interface updates the camera control device status information.")]
        public ErrorId UpdateAllProjectorInfo( Guid session_id )
        {
            // The result reports whether the update-all request was accepted, as returned by
            // UpdateStatusAll.
            ErrorId ret = AdvanceWarningInterface.Instance.UpdateStatusAll();
            return ret;
        }
        /// <summary>
        /// 指定したプロジェクタの状態情報を１件更新する。
        /// 更新はPJLinkの情報を受信することで実行する。
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <param name="deviceList">更新対象デバイスIDのリスト</param>
        /// <returns>処理結果</returns>
        [XmlDocumentation("AddProjector／ImportDevice／ChangeDeviceAccountSettingで、UpdateMode = true の場合の呼び出しのためのインターフェースです。\r\n本メソッドは非同期処理のため、" +
                          "UpdateProjectorInfoを同一セッションIDで呼び出さず、IsExecuteUpdatedStatus、GetUpdateStatusProgress実行で" +
                          "状況を取得する事も可能です。（プロジェクター数により、処理終了までに時間が掛かる場合があります。）。\r\n" +
                          "This interface is call for \'UpdateMode = true\'.")]
        public ErrorId UpdateProjectorInfo(Guid session_id, List<Guid> deviceList)
        {
            // The update runs as a queued transaction tied to session_id. The returned ErrorId is
            // Add's acceptance result; the update's outcome is read later through QueryState.
            TransactionManager.AwsTransaction info = new TransactionManager.AwsTransaction(session_id, new Command.AsyncUpdateDeviceInfo(deviceList));
            ErrorId ret = TransactionManager.AwsTransactionManager.Instance.Add(info);
            return ret;
        }
        /// <summary>
        /// プロジェクタの状態情報の更新を遅延させる。
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <param name="delayMinute">遅延時間[分]</param>
        /// <param name="nextTiming">次回更新予定時刻文字列</param>
        /// <returns></returns>
        [XmlDocumentation("プロジェクタの状態情報の更新を遅延させる。")]
        public ErrorId DelayUpdateProjectorInfo(Guid session_id, int delayMinute, out string nextTiming)
        {
            // nextTiming is filled by DelayUpdateStatus, so its content and format are set there.
            ErrorId ret = AdvanceWarningInterface.Instance.DelayUpdateStatus(delayMinute, out nextTiming);
            return ret;
        }
        /// <summary>
        /// 情報取得駆動を停止する
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <returns>処理結果</returns>
        [XmlDocumentation("プロジェクターの状態情報の更新を停止する。")]
        public ErrorId StopUpdateProjectorInfo(Guid session_id)
        {
            // The stop request is forwarded as is; session_id is not used.
            ErrorId ret = AdvanceWarningInterface.Instance.StopUpdateStatus();
            return ret;
        }
        /// <summary>
        /// 情報取得駆動を停止して、台数依存遅延を行います。
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <param name="delayMinute">遅延時間[分]</param>
        /// <param name="nextTiming">次回更新予定時刻文字列</param>
        /// <returns></returns>
        [XmlDocumentation("プロジェクターの状態情報の更新を停止して、台数依存遅延を実施。")]
        public ErrorId StopAndDelayUpdateProjectorInfo(Guid session_id, int delayMinute, out string nextTiming)
        {
            // Stop and delay are one combined call, so nextTiming reflects the delay applied after
            // the stop.
            ErrorId ret = AdvanceWarningInterface.Instance.StopAndDelayUpdateStatus(delayMinute, out nextTiming);
            return ret;
        }

        /// <summary>
        /// プロジェクター状態情報の更新遅延登録キャンセル
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <returns>処理結果</returns>
        [XmlDocumentation("プロジェクター状態情報の更新遅延登録キャンセル。")]
        public ErrorId CancelDelayUpdateProjectorInfo(Guid session_id)
        {
            // Cancels a pending delay registered by the two delay methods above.
            ErrorId ret = AdvanceWarningInterface.Instance.CancelDelayUpdateStatus();
            return ret;
        }
        /// <summary>
        /// 通信動作テストの駆動を開始する。
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <param name="ip_addr">IPアドレス</param>
        /// <returns>処理結果</returns>
        [XmlDocumentation("通信動作テストを行う。\r\n" +
                          "本メソッドは非同期処理のため、GetExecuteTestConnectionを実行し、処理結果を確認してください。\r\n" +
                          "組込み機器カメラ、または、DLSを手動退避したい場合は、aroundDeviceInfo引数で指定してください。（指定しない場合、退避動作を行いません。）\r\n" +
                          "引数aroundDeviceInfoをnullとした場合は、状態監視をしていない限り、組込み機器のスイッチングを検知して、組込み機器カメラ、または、DLSを自動退避動作を行います。\r\n" +
                          "This interface tests the communication.")]
        public ErrorId StartTestConnection( Guid session_id, Guid target_id, string ip_addr, string user, string password, string pjlink_password, RemoteAroundDeviceInfo aroundDeviceInfo )
        {
            // Both peripheral settings stay null when aroundDeviceInfo is null, and the test
            // command receives nulls.
            ProjectorInformation.NetworkCameraInfo networkCameraInfo = null;
            ProjectorInformation.DigitalLinkSwitcherInfo digitalLinkSwitcherInfo = null;
            if (null != aroundDeviceInfo)
            {
                networkCameraInfo = this.convertNetworkCameraInfo(aroundDeviceInfo.NetworkCameraInfo);
                digitalLinkSwitcherInfo = this.convertDigitalLinkSwitcherInfo(aroundDeviceInfo.DigitalLinkSwitcherInfo);
            }

            // The test runs asynchronously; Add's result tells only whether the transaction was
            // queued.
            TransactionManager.AwsTransaction info = new TransactionManager.AwsTransaction(session_id, new Command.AsyncTestConnection(target_id, ip_addr, user, password, pjlink_password, networkCameraInfo, digitalLinkSwitcherInfo));
            ErrorId ret = TransactionManager.AwsTransactionManager.Instance.Add(info);
            return ret;
        }
        #endregion

        #region InterfaceMehtod(周辺機器管理インターフェース(管理情報関連))
        /// <summary>
        /// プロジェクタの追加
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <param name="parrent_id">親要素ID</param>
        /// <param name="ip_addr">IPアドレス</param>
        /// <param name="memo1">任意項目１</param>
        /// <param name="memo1">任意項目１(入力文字列は、copyright以外の文字列を入力してください。)</param>
        /// <returns>処理結果</returns>
        [XmlDocumentation("プロジェクターを追加する。\r\n" +
                          "本メソッドは非同期処理のため、GetExecuteAddProjectorを実行し、処理結果を確認してください。\r\n" +
                          "引数supportEwsを、falseに指定した場合は、Lorvolinプロジェクターとして、State機能相当の機能で動作するデバイスを登録します。" +
                          "引数supportEwsを、trueに指定した場合は、EWS対応プロジェクターとして、State機能相当の機能で動作するデバイスを登録します。\r\n" +
                          "組込み機器カメラ、または、DLSの退避動作設定を行いたい場合は、aroundDeviceInfo引数で指定してください。（指定しない場合、退避動作を行いません。）\r\n" +
                          "This interface is add projector.")]
        public ErrorId AddProjector( Guid session_id, Guid parrent_id, bool supportEws, string ip_addr, string user, string password, string pjlink_password, string memo1, string memo2, RemoteAroundDeviceInfo aroundDeviceInfo )
        {
            // Peripheral settings are converted only when supplied; otherwise nulls are passed on.
            ProjectorInformation.NetworkCameraInfo networkCameraInfo = null;
            ProjectorInformation.DigitalLinkSwitcherInfo digitalLinkSwitcherInfo = null;
            if (null != aroundDeviceInfo)
            {
                networkCameraInfo = this.convertNetworkCameraInfo(aroundDeviceInfo.NetworkCameraInfo);
                digitalLinkSwitcherInfo = this.convertDigitalLinkSwitcherInfo(aroundDeviceInfo.DigitalLinkSwitcherInfo);
            }

            // supportEws picks ADVANCE_WARNING_EX, and false picks ADVANCE_WARNING; the add itself
            // is queued and its outcome is read later.
            TransactionManager.AwsTransaction info = new TransactionManager.AwsTransaction(session_id, new Command.AsyncAddProjector(parrent_id, ip_addr, user, password, pjlink_password, memo1, memo2, supportEws? ClientSoftwareType.ADVANCE_WARNING_EX: ClientSoftwareType.ADVANCE_WARNING, networkCameraInfo, digitalLinkSwitcherInfo));
            ErrorId ret = TransactionManager.AwsTransactionManager.Instance.Add(info);
            return ret;
        }
        /// <summary>
        /// グループの追加
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <param name="parrent_id">親要素ID</param>
        /// <param name="name">名称</param>
        /// <param name="memo1">任意項目１</param>
        /// <param name="isCamera">任意項目２</param>
        /// <returns>処理結果</returns>
        [XmlDocumentation("グループを追加する。\r\n引数 isCameraを、URemoteServerBIZ.AddCameraGroup の場合は、trueで呼び出してください。\r\nThis interface is add group.")]
        public ErrorId AddGroup( Guid session_id, Guid parrent_id ,string name, string memo1, bool isCamera, out Guid guid )
        {
            // Runs synchronously. guid is read from the command after Execute, so the caller gets
            // whatever value the command holds, even when ret is an error.
            Command.SyncAddGroup command = new Command.SyncAddGroup(parrent_id, name, memo1, isCamera);
            ErrorId ret = command.Execute();
            guid = command.guid;
            return ret;
        }

        /// <summary>
        /// RMIAのグループを追加する
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <param name="parrent_id">親要素ID</param>
        /// <param name="name">名称</param>
        /// <param name="memo1">任意項目１</param>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="category">RMIA周辺機器のカテゴリー</param>
        /// <param name="guid">追加したグループのGuid</param>
        /// <returns>処理結果</returns>
        [XmlDocumentation("RMIAグループを追加する。This interface is add Rmia group.")]
        public ErrorId AddRmiaGroup( Guid session_id, Guid parrent_id, string name, string memo1, string ipAddress, RmiaPeripheralCategory category, out Guid guid )
        {
            // The RMIA category enum is passed as its int value, together with ipAddress, to a
            // separate SyncAddGroup constructor.
            Command.SyncAddGroup command = new Command.SyncAddGroup(parrent_id, name, memo1, ipAddress, (int)category);
            ErrorId ret = command.Execute();
            guid = command.guid;
            return ret;
        }
        /// <summary>
        /// プロジェクタ・カメラの追加機能
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <param name="parentId">親IDのPCエリアID</param>
        /// <param name="ipAddr">IPアドレス</param>
        /// <param name="user">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <param name="pjlink_password">PJLinkパスワード</param>
        /// <param name="modelName">モデル名</param>
        /// <param name="deviceName">デバイス名称</param>
        /// <param name="supportEws">Chrome Kiosk を使用して EWS を開くか</param>
        /// <returns></returns>
        [XmlDocumentation("プロジェクター・カメラを追加する。This interface is import device to manager.")]
        public ErrorId ImportDevice(Guid sessionId, Guid parentId, string ipAddr, string user, string password, string pjlink_password, string modelName, string deviceName, bool supportEws, string memo1 = "", string memo2 = "")
        {
            // Same EWS-to-software-type mapping as AddProjector, but done directly through
            // AdvanceWarningInterface instead of a queued transaction.
            return AdvanceWarningInterface.Instance.ImportDevice(parentId, ipAddr, user, password, pjlink_password, modelName, deviceName, supportEws ? ClientSoftwareType.ADVANCE_WARNING_EX : ClientSoftwareType.ADVANCE_WARNING, memo1, memo2);
        }
        /// <summary>
        /// アカウント情報更新
        /// </summary>
        /// <param name="sessionId">セッションID</param>
        /// <param name="targetId">対象のプロジェクターID</param>
        /// <param name="user">ユーザID</param>
        /// <param name="password">パスワード</param>
        /// <param name="pjlink_password">PJLinkパスワード</param>
        /// <param name="memo1">メモ1</param>
        /// <param name="memo2">メモ2</param>
        /// <returns></returns>
        [XmlDocumentation("プロジェクターのアカウント情報を更新する。This interface is change device for account setting.")]
        public ErrorId ChangeDeviceAccountSetting(Guid sessionId, Guid targetId, string user, string password, string pjlink_password, string memo1 = "", string memo2 = "")
        {
            // Only account fields and memos are passed; targetId selects the projector.
            return AdvanceWarningInterface.Instance.ChangeDeviceAccountSetting(targetId, user, password, pjlink_password, memo1, memo2);
        }

        /// <summary>
        /// プロジェクタの変更
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <param name="target_id">親要素ID</param>
        /// <param name="ip_addr">IPアドレス</param>
        /// <param name="user">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <param name="pjlink_password">PJLinkパスワード</param>
        /// <param name="memo1">任意項目１</param>
        /// <param name="memo2">任意項目２</param>
        /// <returns>処理結果</returns>
        [XmlDocumentation("プロジェクターを変更する。\r\n" +
                          "本メソッドは非同期処理のため、GetExecuteChangeProjectorを実行し、処理結果を確認してください。\r\n" +
                          "引数supportEwsを、falseで呼び出して、Lorvolinプロジェクターか、EWS対応プロジェクターかの変更はできません。\r\n" +
                          "This interface is change projector.")]
        public ErrorId ChangeProjector( Guid session_id, Guid target_id, bool supportEws, string ip_addr, string user, string password, string pjlink_password, string memo1, string memo2)
        {
            // Queued like AddProjector, with supportEws mapped to the same two software types.
            TransactionManager.AwsTransaction info = new TransactionManager.AwsTransaction(session_id, new Command.AsyncChangeProjector(target_id, ip_addr, user, password, pjlink_password, memo1, memo2, supportEws ? ClientSoftwareType.ADVANCE_WARNING_EX : ClientSoftwareType.ADVANCE_WARNING));
            ErrorId ret = TransactionManager.AwsTransactionManager.Instance.Add(info);
            return ret;
        }
        /// <summary>
        /// グループの変更
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <param name="target_id">親要素ID</param>
        /// <param name="name">名称</param>
        /// <param name="memo1">任意項目１</param>
        /// <param name="isCamera">任意項目２</param>
        /// <returns>処理結果</returns>
        [XmlDocumentation("グループを変更する。\r\n引数 isCameraは、URemoteServerBIZ.AddCameraGroup で追加したグループなら trueで呼び出してください。\r\nThis interface is change group.")]
        public ErrorId ChangeGroup( Guid session_id, Guid target_id, string name, string memo1, bool isCamera)
        {
            // Runs synchronously and returns the command's result at once.
            Command.SyncChangeGroup command = new Command.SyncChangeGroup(target_id, name, memo1, isCamera);
            ErrorId ret = command.Execute();
            return ret;
        }

        /// <summary>
        /// RMIAのグループを変更する
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <param name="target_id">親要素ID</param>
        /// <param name="name">名称</param>
        /// <param name="memo1">任意項目１</param>
        /// <param name="ipAdder">IPアドレス</param>
        /// <param name="category">RMIA周辺機器のカテゴリー</param>
        /// <returns>処理結果</returns>
        [XmlDocumentation("RMIAグループを変更する。This interface is change Rmia group.")]
        public ErrorId ChangeRmiaGroup( Guid session_id, Guid target_id, string name, string memo1, string ipAdder, RmiaPeripheralCategory category )
        {
            // The RMIA variant passes ipAdder and the category as an int to its own
            // SyncChangeGroup constructor.
            Command.SyncChangeGroup command = new Command.SyncChangeGroup(target_id, name, memo1, ipAdder, (int)category);
            ErrorId ret = command.Execute();
            return ret;
        }
        /// <summary>
        /// プロジェクタ・カメラ情報を外部ファイルから取得した値に更新する
        /// </summary>
        /// <param name="sessionId">セッションID</param>
        /// <param name="targetId">更新対象のプロジェクター・カメラのID</param>
        /// <param name="ipAddr">IPアドレス</param>
        /// <param name="user">ユーザ名</param>
        /// <param name="password">パスワード</param>
        /// <param name="pjlink_password">PJLinkパスワード</param>
        /// <param name="modelName">モデル名</param>
        /// <param name="deviceName">デバイス名称</param>
        /// <returns></returns>
        [XmlDocumentation("インポート情報とサーバーに保持する情報が一致しない場合、プロジェクター・カメラの情報を更新する。This interface is update device(when different device information).")]
        public ErrorId UpdateDifferentDeviceInfo(Guid sessionId, Guid targetId, string ipAddr, string user, string password, string pjlink_password, string modelName, string deviceName, string memo1, string memo2)
        {
            // Delegates directly; targetId selects the record whose stored values are replaced.
            return AdvanceWarningInterface.Instance.UpdateDifferentDeviceInfo(targetId, ipAddr, user, password, pjlink_password, modelName, deviceName, memo1, memo2);
        }

        /// <summary>
        /// 機器/グループ削除
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <param name="node_id">指定ID</param>
        /// <returns>処理結果</returns>
        [XmlDocumentation("各IDに対応した機器/グループを削除する。This interface delete node.")]
        public ErrorId DeleteNode( Guid session_id, Guid node_id )
        {
            // Camera image paths are gathered before SyncDeleteNode runs, while the device and its
            // cameras can still be looked up through GetNode.
            List<string> removedNetworkCameraFilePathList = new List<string>();
            // The "as" cast gives null for nodes that are not devices, such as groups, and no
            // image files are then collected.
            DeviceInfoBase device = AdvanceWarningInterface.Instance.GetNode(node_id) as DeviceInfoBase;
            if (null != device)
            {
                List<AroundDeviceInfoBase> aroundDevices = device.AroundDeviceInfos.GetDeviceList(AroundDeviceType.NETWORK_CAMERA);
                for(int i = 0; i < aroundDevices.Count; i++)
                {
                    NetworkCameraInfo networkCamera = aroundDevices[i] as NetworkCameraInfo;
                    if (null != networkCamera)
                    {
                        string[] path = this.getNetworkCameraSaveFilePathListForNetworkCameraId(networkCamera.Id);
                        if ((null != path) && (0 < path.Length))
                        {
                            removedNetworkCameraFilePathList.AddRange(path);
                        }
                    }
                }
            }

            // The image files are deleted only when the node deletion returns NoError; on failure
            // they stay on disk.
            ErrorId ret = new Command.SyncDeleteNode(node_id).Execute(); 
            if( ret == ErrorId.NoError )
            {
                // ネットワークカメラ情報(撮影した画像)を削除する。
                removedNetworkCameraFilePathList.ForEach(item => 
                {
                    Utility.DeleteFile(item);
                });
            }
            return ret;
        }
        /// <summary>
        /// 機器/グループ移動
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <param name="targetId">移動先ID</param>
        /// <param name="nodeId">移動対象者ID</param>
        /// <returns>処理結果</returns>
        [XmlDocumentation("各IDに対応した機器/グループをドラック＆ドロップ操作した際のツリー位置情報を保存する。This interface move node.")]
        public ErrorId MoveNode( Guid session_id, Guid targetId, Guid nodeId )
        {
            // Runs synchronously; targetId is the drop target and nodeId the node being moved.
            ErrorId ret = new Command.SyncMoveNode(targetId, nodeId).Execute();
            return ret;
        }
        #endregion 

        #region InterfaceMehtod(周辺機器管理インターフェース(制御情報関連))
        /// <summary>
        /// 機器設定情報を変更
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <param name="deviceId">機器のID</param>
        /// <param name="mode">信号制御の方法</param>
        /// <returns>処理結果</returns>
        [XmlDocumentation("機器毎の設定情報を変更する。This interface change device setting.")]
        public ErrorId ChangeDeviceSetting(Guid session_id, Guid deviceId, SignalControlMode mode)
        {
            // Only the signal control mode is carried into the new DeviceSetting.
            ProjectorInformation.DeviceSetting setting = new ProjectorInformation.DeviceSetting(mode);

            return AdvanceWarningInterface.Instance.ChangeDeviceSetting(deviceId, setting);
        }
        #endregion 
        
        #region InterfaceMehtod(共通インターフェース(実行状態確認情報))
        /// <summary>
        /// 処理実行状態確認用ステータス問い合わせ
        /// </summary>
        /// <param name="session_id">認証済みセッションID</param>
        /// <param name="reqType">要求種別</param>
        /// <returns>処理実行状態情報</returns>
        [XmlDocumentation("各サーバ処理が実行中か、終了しているか、何もしていないのかのステータスを問い合わせる。QueryState is qeury for which method state. This method is shared by all servers.")]
        public QueryStateInfo QueryState(Guid session_id, QueryStateRequestType reqType)
        {
            // Maps reqType to a command type and returns NOT_ACCEPTED when there is no mapping.
            // For STOP or COMPLETED states, the finished command for this session and type copies
            // its result details into ret. Any other state is returned as is.
            QueryStateInfo ret = new QueryStateInfo();   // 戻り値initilaize
            Type cmdType = getCommandType(reqType);
            if (null == cmdType)
            {
                ret.State = InvokeState.NOT_ACCEPTED;    // ステータスは未受付
                return ret;
            }

            // コマンド状態取得
            ret.State = TransactionManager.AwsTransactionManager.Instance.GetTransactionState(session_id, cmdType);
            switch (ret.State)
            {
                case InvokeState.STOP:      // コマンドが実行待ち、または、実行中
                case InvokeState.COMPLETED: // コマンドが完了
                    // コマンドリストから対象コマンド取得
                    Command.CommandBase line = TransactionManager.AwsTransactionManager.Instance.GetFinishedCommand(session_id, cmdType);
                    // When no finished command exists, only the state is reported.
                    if (null == line)
                    {
                        break;
                    }
                    line.SetResultInfo(ref ret);
                    break;
                default:
                    break;
            }
            return ret;         // 戻り値
        }
        /// <summary>
        /// 指定デバイスが通信できるか確認する
        /// </summary>
        /// <param name="sessionId">認証済みセッションID</param>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="isCommunicate">通信状態</param>
        /// <returns></returns>
        [XmlDocumentation("指定デバイスへの通信確認を実施する。This interface is check devie communicate.")]
        public ErrorId IsCommunicateDevice(Guid sessionId, Guid deviceId, out bool isCommunicate)
        {
            // Set to false first so that the device-not-found path still leaves a defined value.
            isCommunicate = false;

            DeviceInfoBase deviceInfo = AdvanceWarningInterface.Instance.GetNode(deviceId) as DeviceInfoBase;
            if(null == deviceInfo)
            {
                // The device must exist as a DeviceInfoBase node before the communication check is
                // attempted.
                return ErrorId.Err_DeviceNotFound;
            }

            return AdvanceWarningInterface.Instance.IsCommunicateDevice(deviceId, out isCommunicate);
        }
        #endregion 
    }
}
