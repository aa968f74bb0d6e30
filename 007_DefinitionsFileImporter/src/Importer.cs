/*
 * Performs the import on a background thread and reports it through ImportStarted, ProgressChanged
 * and ImportEnded. The thread decompresses each definition set in the library into temp folders
 * and compares versions with the installed set reported by the remote client. It then validates
 * the decompressed sets, stops PJAWService, moves the installed files to a backup folder, copies
 * in the new sets and starts the service. Failures after the service stops restore the backups and
 * restart it. Step results pass through the FileManager singleton.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.ServiceProcess;
using TALTEREL;
using TALTEREL.RemoteClient;
using TALTEREL.Definition;
using TALTEREL.RemoteInterface.Data;
using Privatra.Crypt;

namespace DefinitionsFileImporter
{
    /// <summary>
    /// DefinitionsFileImporter インポートクラス
    /// </summary>
    public class Importer
    {// 定義
        #region 定義
        /// <summary>
        /// 進捗状況変更イベントのデリゲート
        /// </summary>
        public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);
        #endregion


        #region イベント
        /// <summary>
        /// インポート開始時に呼び出されます。
        /// </summary>
        public event EventHandler ImportStarted;
        /// <summary>
        /// インポート開始時に呼び出します。
        /// </summary>
        private void onImportStarted(object sender, System.EventArgs e)
        {
            // Raised on the thread that calls Execute, so a blocking handler keeps Execute from
            // returning until that handler returns.
            if (null != ImportStarted)
            {
                ImportStarted(sender, e);
            }
        }
        /// <summary>
        /// インポート終了時に呼び出されます。
        /// </summary>
        public event EventHandler ImportEnded;
        /// <summary>
        /// インポート終了時に呼び出します。
        /// </summary>
        private void onImportEnded(object sender, System.EventArgs e)
        {
            // Raised from the worker thread's finally block, so it fires on every exit, including
            // early returns and exceptions.
            if (null != ImportEnded)
            {
                ImportEnded(sender, e);
            }
        }
        /// <summary>
        /// 進行状況の変更時に呼び出されます
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged;
        /// <summary>
        /// 進行状況変更時に呼び出します。
        /// </summary>
        private void onProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Raised on the worker thread, with values out of 100 that run from 10 up to 100.
            if (null != ProgressChanged)
            {
                ProgressChanged(sender, e);
            }
        }

        #endregion

        #region 定数
        /// <summary>
        /// 定義ファイル保存先パス
        /// </summary>
        private readonly string DEFINITIONS_FOLDER_ORG_PATH = ApplicationInfo.DefinitionsFileFolder;
        /// <summary>
        /// 定義ファイルフォルダテンポラリパス
        /// </summary>
        private readonly string DEFINITIONS_FOLDER_TMP_PATH;
        /// <summary>
        /// テンポラリフォルダパス
        /// </summary>
        private readonly string TMP_FOLDER_PATH = TempManager.Instance.GetUniqueTempFolder();
        /// <summary>
        /// PJAWServiceのステータス変更に掛ける時間
        /// </summary>
        private readonly TimeSpan PJAW_SERVICE_STATUS_CHANGE_TIME = new TimeSpan(0, 15, 0);
        #endregion

        #region 定数
        /// <summary>
        /// Special file buildの番号
        /// </summary>
        private const int SPECIAL_FILE_BUILD_VESION = 1000;
        /// <summary>
        /// テンポラリ定義ファイル拡張子
        /// </summary>
        private const string TEMP_FILE_EXTENTION = ".tmp";
        /// <summary>
        /// バックアップされた定義ファイルの拡張子
        /// </summary>
        private const string BACKUP_FILE_EXTENTION = ".bak";
        #endregion

        #region フィールド
        /// <summary>
        /// 実行結果
        /// </summary>
        private ErrorId _result = ErrorId.DefinitionsImport_Unknown;
        /// <summary>
        /// インポートスレッド
        /// </summary>
        private Thread _importThread = null;
        /// <summary>
        /// 定義ファイルマネージャ
        /// </summary>
        private TALTEREL.Definition.DeviceProfileLibManager _manager = null;
        /// <summary>
        /// ファイル管理
        /// </summary>
        private FileManager _fm = FileManager.Instance;
        /// <summary>
        /// 旧定義ファイルのバックアップパス
        /// </summary>
        private string _backupFilePath = string.Empty;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        public Importer()
        {
            // Set in the constructor because it depends on TMP_FOLDER_PATH, which the field
            // initializers fill before this body runs. Each Importer therefore gets its own unique
            // temp folder path.
            DEFINITIONS_FOLDER_TMP_PATH = Path.Combine(TMP_FOLDER_PATH, "Definitions");
        }
        #endregion

        #region 公開メソッド
        /// <summary>
        /// インポート処理を実行します
        /// </summary>
        public ErrorId Execute(string deviceProfileLibFile)
        {
            try
            {
                // Reset on each call so that a result from an earlier run is not returned.
                _result = ErrorId.DefinitionsImport_Unknown;
                // _importThread is non-null only while a worker runs, because the worker's finally
                // block clears it.
                if (null != _importThread)
                {
                    //既にスレッド実行中
                    return ErrorId.DefinitionsImport_AlreadyExecuting;
                }
                //スレッド作成
                _importThread = new Thread(executeThread);
                // The path is passed as the thread's start object and read back with an as-cast in
                // executeThread.
                _importThread.Start(deviceProfileLibFile);
                //開始を通知
                onImportStarted(this, EventArgs.Empty);
                //成功
            }
            catch (Exception ex)
            {
                // An exception from starting the thread or from an ImportStarted handler is
                // logged, and Unknown is returned.
                Logger.Instance.WriteTrace("Failed to definitions file import.\n" +
                        " Execute." + "\n", ex);
                _result = ErrorId.DefinitionsImport_Unknown;
            }
            // Returns whatever _result holds once the ImportStarted handlers have returned. The
            // worker writes it only when the core finishes, so the final code comes back when a
            // handler blocks until the import ends, as Controller's modal form does. Otherwise the
            // reset value Unknown is returned.
            return _result;
        }
        #endregion

        #region 非公開メソッド
        /// <summary>
        /// 処理スレッド
        /// </summary>
        private void executeThread(object data)
        {
            try
            {
                string deviceProfileLibFile = data as string;
                // A non-string or empty argument skips the work. The finally block still deletes
                // temp files, clears the thread and raises ImportEnded, and _result stays Unknown.
                if (string.IsNullOrEmpty(deviceProfileLibFile))
                {
                    return;
                }
                // Four 500 ms pauses, with progress reported at 10, 20 and 30, put about two
                // seconds before the real work starts.
                Thread.Sleep(500);//500ms
                //進捗通知
                onProgressChanged(this,
                    new ProgressChangedEventArgs(ImportStatus.StartWait, 10, 100));
                Thread.Sleep(500);//500ms
                //進捗通知
                onProgressChanged(this,
                    new ProgressChangedEventArgs(ImportStatus.StartWait, 20, 100));
                Thread.Sleep(500);//500ms

                //進捗通知
                onProgressChanged(this,
                    new ProgressChangedEventArgs(ImportStatus.StartWait, 30, 100));
                Thread.Sleep(500);//500ms

                //処理実行
                _result = executeThreadCore(deviceProfileLibFile);
            }
            finally
            {//テンポラリファイル削除
                // Runs on every exit. Because _importThread is cleared before ImportEnded is
                // raised, a handler can start a new import without getting AlreadyExecuting.
                _fm.TempManager.Delete();
                //スレッド終了
                _importThread = null;
                //終了を通知
                onImportEnded(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 処理スレッド(コア)
        /// </summary>
        /// <remarks>インポート処理の詳細は別紙「DefinitionsFileImporterシーケンス図」参照。</remarks>
        private ErrorId executeThreadCore(string deviceProfileLibFile)
        {
            // Each step returns on its first error. Progress moves through 40, 50, 60 and 70 for
            // decompression, version check, validation and service stop. The installed files are
            // not touched until the service has stopped, so errors up to that point need no
            // rollback.
            ErrorId result = ErrorId.NoError;
            
            //DeviceProfileLibManagerのインスタンスを作る
            _manager = new DeviceProfileLibManager();
            //DeviceProfileLibFileを覚えておく
            _fm.DeviceProfileLibFile = deviceProfileLibFile;

            //進捗通知
            onProgressChanged(this,
                new ProgressChangedEventArgs(ImportStatus.Decompress, 40, 100));
            //DeviceProfileLib.defw内の各defsを所定のテンポラリフォルダに解凍 
            result = decompress();
            if (ErrorId.NoError != result)
            {
                return result;
            }

            //進捗通知
            onProgressChanged(this,
                new ProgressChangedEventArgs(ImportStatus.CompareVersion, 50, 100));
            //バージョンを比較
            result = compareVersion();
            if (ErrorId.NoError != result)
            {
                return result;
            }

            //進捗通知
            onProgressChanged(this,
                new ProgressChangedEventArgs(ImportStatus.ReadDefinitionsFile, 60, 100));
            //解凍済定義ファイルを読み込む
            result = readDefinitionsFile();
            if (ErrorId.NoError != result)
            {
                return result;
            }

            //PJAW_SERVICE停止
            //進捗通知
            onProgressChanged(this,
                new ProgressChangedEventArgs(ImportStatus.StopPJAWService, 70, 100));
            // If the service cannot be stopped, the installed files are untouched, so this returns
            // without restoring or restarting.
            if (!stopPjawService())
            {
                return ErrorId.DefinitionsImport_StoppingPjawService_Error;
            }

            //定義ファイルのバックアップ
            result = backupDefinitionSetFiles();
            if (ErrorId.NoError != result)
            {
                // BackupFileList holds only files already moved, so the restore puts back exactly
                // those before the restart. The restart result is not checked, and the backup
                // error is returned.
                restoreBackupFile();
                startPjawService();
                return result;
            }

            //新しい定義ファイルのインストール
            result = copyNewDefinitionSetFiles();
            // A failed copy rolls back to the old files and restarts the service.
            if (ErrorId.NoError != result)
            {
                // The copied files are deleted before the restore, so the backups move back into
                // paths that no new file of the same name still occupies.
                deleteCopiedDefinitionSetFiles();
                restoreBackupFile();
                startPjawService();
                return result;
            }

            //進捗通知
            onProgressChanged(this,
                new ProgressChangedEventArgs(ImportStatus.StartPJAWServiceFirstTimes, 80, 100));
            //PJAW_SERVICE起動
            if (startPjawService())
            {
                //進捗通知
                onProgressChanged(this,
                    new ProgressChangedEventArgs(ImportStatus.Finish, 100, 100));
                //成功
                return ErrorId.NoError;
            }

            //定義ファイルのインストールをやり直す。

            //インストールした定義ファイルを削除
            deleteCopiedDefinitionSetFiles();
            //旧定義ファイルをリストア
            restoreBackupFile();

            //進捗通知
            onProgressChanged(this,
                new ProgressChangedEventArgs(ImportStatus.StartPJAWServiceSecondTimes, 90, 100));
            //PJAW_SERVICE起動
            bool isSuccess = startPjawService();

            //進捗通知
            onProgressChanged(this,
                new ProgressChangedEventArgs(ImportStatus.Finish, 100, 100));

            // Reached only after the first start failed and the old files were restored. A
            // successful second start reports a rollback, and a failed one reports a service start
            // error; Finish at 100 is sent either way.
            if (isSuccess)
            {
                //旧定義ファイルでPJAWサービスの再起動に成功した場合はロールバックしたことを返す。
                return ErrorId.DefinitionsImport_Rollbacked;
            }
            else
            {
                //PJAWサービスの再起動に失敗した場合はサービス起動エラーを返す。
                return ErrorId.DefinitionsImport_StartingPjawService_Error;
            }

        }


        /// <summary>
        /// 定義ファイルパック（.defw）解凍
        /// </summary>
        private ErrorId decompress()
        {
            try
            {
                //全部の定義ファイルパックを解凍
                ErrorId ret = _manager.Load(_fm.DeviceProfileLibFile);
                // Load reads the library named in FileManager and fills _manager.Library, whose
                // DefSetFileList later also drives the install copy.
                if (ErrorId.NoError != ret)
                {
                    return ret;
                }
                // Each set gets its own unique temp folder, recorded in list order; three sets
                // give three folders. The first failure stops the loop, and folders added before
                // it stay recorded.
                foreach (string defSetFile in _manager.Library.DefSetFileList)
                {
                    //解凍
                    string decompressedFolder = _fm.TempManager.GetUniqueTempFolder();
                    if (!Compress.DecompressFolder(defSetFile,
                        decompressedFolder,
                        /*force*/true))
                    {
                        return ErrorId.DefinitionsImport_Decompression_Error;
                    }
                    _fm.DefinitionSetDecompressedFolders.Add(decompressedFolder);
                }
                //成功
                return ErrorId.NoError;
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace("Failed to definitions file import.\n" +
                                            " decompress." + "\n", e);
                // Exceptions, including those from Load, are logged and reported as a
                // decompression error.
                return ErrorId.DefinitionsImport_Decompression_Error;
            }

        }

        /// <summary>
        /// 定義ファイルのバージョン比較
        /// </summary>
        private ErrorId compareVersion()
        {
            try
            {
                //まずデバイスマネージャに定義バージョン情報を問い合わせ開始
                TALTEREL.RemoteClient.AwsRemoteClient client = new TALTEREL.RemoteClient.AwsRemoteClient();
                DefinitionInfo definitionInfo;
                // Asks the remote client for the installed definition info, passing Guid.Empty as
                // the identifier.
                ErrorId ret = client.GetDefinitionInfo(Guid.Empty, out definitionInfo);
                // A failed call, a missing info object and a missing version all mean the
                // installed version cannot be read.
                if (ErrorId.NoError != ret || null == definitionInfo || null == definitionInfo.Version)
                {
                    Logger.Instance.WriteErrorTrace("Failed to get definition infos.", ErrorId.Def_Manager_UnknownError);
                    return ErrorId.DefinitionsImport_GetDefinitionsVersion_Error;
                }
                //候補するバージョン
                Version newFileVersion = _manager.Library.Version.Version;
                //現在インストール済のバージョン
                Version oldFileVersion = definitionInfo.Version;
                //インストール済のファイルパス
                _fm.InstalledDefFiles = definitionInfo.Files;
                //メジャーバージョンとマイナーバージョンが同じ場合
                if (newFileVersion.Major == oldFileVersion.Major && newFileVersion.Minor == oldFileVersion.Minor)
                {
                    //バージョンがSpecial file buildの場合は強制的にインストールを実行
                    if (SPECIAL_FILE_BUILD_VESION <= oldFileVersion.Build)
                    {
                        //正常終了
                        return ErrorId.NoError;
                    }
                    // With equal major and minor versions, a build of 1000 or more on either side
                    // forces the install. For example, installed 2.3.1000 against new 2.3.1
                    // passes.
                    if (SPECIAL_FILE_BUILD_VESION <= newFileVersion.Build)
                    {
                        //正常終了
                        return ErrorId.NoError;
                    }
                    //ビルドバージョンが古いか同じ場合はエラー終了。
                    if (oldFileVersion.Build >= newFileVersion.Build)
                    {
                        // Reached only when both builds are below 1000. Installed 2.3.5 against
                        // new 2.3.5 or 2.3.4 lands here, while new 2.3.6 passes.
                        return ErrorId.DefinitionsImport_OlderVersion_Error;
                    }
                    //正常終了
                    return ErrorId.NoError;
                }
                //候補する方がメジャーバージョンが大きい場合
                else if (oldFileVersion.Major < newFileVersion.Major)
                {
                    // Any difference in major or minor version is refused; a newer major is an
                    // error just as an older one is.
                    return ErrorId.DefinitionsImport_NewerMajorVersion_Error;
                }
                //インストール済の方がメジャーバージョンが大きい場合
                else if (newFileVersion.Major < oldFileVersion.Major)
                {
                    return ErrorId.DefinitionsImport_OlderMajorVersion_Error;
                }
                //候補する方がマイナーバージョンが大きい場合
                else if (oldFileVersion.Minor < newFileVersion.Minor)
                {
                    return ErrorId.DefinitionsImport_NewerMinorVersion_Error;
                }
                //インストール済の方がマイナーバージョンが大きい場合
                else if (newFileVersion.Minor < oldFileVersion.Minor)
                {
                    return ErrorId.DefinitionsImport_OlderMinorVersion_Error;
                }
                else
                {
                    Logger.Instance.WriteErrorTrace("Failed to definitions file import.\n" +
                                                    " Unkown.\n", ErrorId.Def_Manager_UnknownError);
                    //ここには来ないはず。。
                    return ErrorId.Def_Manager_UnknownError;
                }
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace("Failed to definitions file import.\n" +
                                            " compareVersion." + "\n", e);
                // Exceptions from the remote call or version access are logged and mapped to
                // Def_Manager_UnknownError, not to an import-specific code.
                return ErrorId.Def_Manager_UnknownError;
            }
        }

        /// <summary>
        /// 定義ファイルの読み込み
        /// </summary>
        /// <remarks>定義ファイルマネージャで定義ファイルの整合性を確認する。</remarks>
        private ErrorId readDefinitionsFile()
        {
            try
            {
                //全部の定義ファイルをチェック
                foreach (string path in _fm.DefinitionSetDecompressedFolders)
                {
                    //解凍した定義ファイルパック用のテンポラリフォルダの定義ファイルをチェック
                    DefinitionSetManager dm = new DefinitionSetManager(null);
                    // Each decompressed folder is loaded by a fresh DefinitionSetManager.
                    List<ErrorId> el = dm.LoadDefinitionFolder(path, true);
                    // The first folder with any load error stops the check. Its errors are logged
                    // under the set's file path, or under an empty path when no set was loaded.
                    if (0 < el.Count)
                    {
                        //エラー件数が1件以上ならエラー終了。
                        DefinitionManager.WriteLoadErrorLog(
                            (null != dm.DefinitionSet) ? dm.DefinitionSet.FilePath : string.Empty, el);
                        return ErrorId.DefinitionsImport_ReadDefinitions_Error;
                    }
                }
                //成功
                return ErrorId.NoError;
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace("Failed to definitions file import.\n" +
                                            " readDefinitionsFile." + "\n", e);
                return ErrorId.DefinitionsImport_ReadDefinitions_Error;
            }
        }

        /// <summary>
        /// 定義ファイルのバックアップ
        /// </summary>
        private ErrorId backupDefinitionSetFiles()
        {
            //バックアップ先フォルダ
            _fm.BackupFolderPath = _fm.TempManager.GetUniqueTempFolder();
            //定義ファイル毎
            foreach (string file in _fm.InstalledDefFiles)
            {
                //バックアップ
                ErrorId ret = backupDefinitionSetFile(file);
                //失敗した場合
                if (ErrorId.NoError != ret)
                {
                    // Stops at the first failed move. Files moved before it remain in
                    // BackupFileList for the caller's restore.
                    Logger.Instance.WriteErrorTrace(string.Format("Failed to backup file. [{0}]", file), ret);
                    return ret;
                }
            }
            // An empty installed list backs up nothing and still reports success.
            return ErrorId.NoError;
        }
        /// <summary>
        /// 指定した定義ファイルをバックアップ
        /// </summary>
        private ErrorId backupDefinitionSetFile(string file)
        {
            //バックアップ先パス
            string backupFilePath = Path.Combine(_fm.BackupFolderPath, Path.GetFileName(file));
            //定義ファイルユーティリティでバックアップ（リネーム）
            if (!Utility.MoveFile(file, backupFilePath))
            {
                // A failed move records nothing, so a later restore leaves this file alone.
                return ErrorId.DefinitionsImport_Backup_Error;
            }
            //覚えておく
            _fm.BackupFileList.Add(backupFilePath);
            //成功
            return ErrorId.NoError;
        }

        /// <summary>
        /// 新しい定義ファイルをインストール
        /// </summary>
        private ErrorId copyNewDefinitionSetFiles()
        {
            // Copies the set files listed in the library, not the decompressed folders, which were
            // used only by the validation step.
            foreach (string file in _manager.Library.DefSetFileList)//（セットファイル内のセットディレクトリの情報と実ファイル名は一致しないので、_DefSetFileList内でパスごと保存したものを使用した。）
            {
                // Keeps the set's base name and forces a .def extension in the folder of the first
                // installed file, so Lib.defs becomes Lib.def there. This requires
                // InstalledDefFiles to be non-empty.
                string installFile = Path.Combine(_fm.InstalledDefintiionFolder, Path.GetFileNameWithoutExtension(file) + ".def");

                if (!Utility.CopyFile(file, installFile))
                {
                    // Files copied before the failure are already in CopiedNewDefSetFiles for the
                    // caller's delete.
                    return ErrorId.DefinitionsImport_Installing_Error;
                }
                //インストールした定義ファイルを記録
                _fm.CopiedNewDefSetFiles.Add(installFile);
            }
            //成功
            return ErrorId.NoError;
        }
        /// <summary>
        /// 新しくインストールした定義ファイルを削除
        /// </summary>
        private ErrorId deleteCopiedDefinitionSetFiles()
        {
            foreach (string file in _fm.CopiedNewDefSetFiles)
            {
                // Each delete result is ignored, so the method always reports NoError and the
                // caller goes on to restore.
                Utility.DeleteFile(file);
                //無視
            }
            return ErrorId.NoError;
        }

        /// <summary>
        /// 旧定義ファイルのバックアップから定義ファイルを元に戻す。
        /// </summary>
        private ErrorId restoreBackupFile()
        {
            foreach (string file in _fm.BackupFileList)
            {
                // Each backup returns to the install folder under its original file name.
                string restoreFile = Path.Combine(_fm.InstalledDefintiionFolder, Path.GetFileName(file));
                // Move failures are ignored; a file that cannot be moved back stays in the backup
                // folder.
                Utility.MoveFile(file, restoreFile);
                //無視
            }
            return ErrorId.NoError;
        }

        /// <summary>
        /// PJAW_SERVICE起動
        /// </summary>
        private bool startPjawService()
        {
            bool isSucceeded = false; // 起動処理が成功したか否かを格納する変数
            try 
            {
                using (ServiceController sc = new ServiceController())
                {
                    // A new controller, bound to the local service named PJAWService, is created
                    // for each call.
                    sc.ServiceName = "PJAWService";
                    sc.Start();
                    //15分間戻ってこなかったらタイムアウト（exceptionに来るはず）
                    sc.WaitForStatus(ServiceControllerStatus.Running, PJAW_SERVICE_STATUS_CHANGE_TIME);
                    // WaitForStatus throws once the 15-minute limit passes, and Start throws if
                    // the service cannot be started. Both cases land in the catch and return
                    // false.
                    isSucceeded = (ServiceControllerStatus.Running == sc.Status);
                }
            }
            catch (Exception ex) 
            {
                Logger.Instance.WriteTrace("Failed to definitions file import.\n" +
                                                " startPjawService." + "\n", ex);
                isSucceeded = false;
            }
            return isSucceeded;
        }

        /// <summary>
        /// PJAW_SERVICE停止
        /// </summary>
        private bool stopPjawService()
        {
            bool isSucceeded = false; // 終了処理が成功したか否かを格納する変数
            try
            {
                using (ServiceController sc = new ServiceController())
                {
                    sc.ServiceName = "PJAWService";
                    sc.Stop();
                    //15分間戻ってこなかったらタイムアウト（exceptionに来るはず）
                    sc.WaitForStatus(ServiceControllerStatus.Stopped, PJAW_SERVICE_STATUS_CHANGE_TIME);
                    // Any exception from Stop or WaitForStatus, including the timeout, counts as
                    // failure. The caller then returns before any installed file is moved.
                    isSucceeded = (ServiceControllerStatus.Stopped == sc.Status);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace("Failed to definitions file import.\n" +
                                                " stopPjawService." + "\n", ex);
                isSucceeded = false;
            }

            return isSucceeded;
        }
        #endregion
    }
}
