/*
 * Holds, as one process-wide instance, the paths the import steps pass to each other: the library
 * file, the temp folders with decompressed sets, the installed definition files, the backup folder
 * and its files, and the newly installed files. Importer writes and reads these between its steps,
 * so later steps depend on what earlier ones stored. List getters never return null, and list
 * setters replace null with an empty list. Nothing here clears the lists, so their entries persist
 * for the life of the process.
 */
using System.IO;
using System.Collections.Generic;
using TALTEREL;
using TALTEREL.RemoteInterface.Data;

namespace DefinitionsFileImporter
{
    /// <summary>
    /// DefinitionsFileImporter ファイル管理クラス
    /// </summary>
    internal class FileManager
    {
        #region プロパティ
        /// <summary>
        /// インスタンスを取得します。
        /// </summary>
        public static FileManager Instance
        {
            get
            {
                // Created once by the static field initializer; the private constructor prevents
                // other instances.
                return _instance;
            }
        }
        /// <summary>
        /// テンポラリファイル管理
        /// </summary>
        public TempManager TempManager
        {
            get
            {
                // Holds TempManager.Instance, captured when the single FileManager is built.
                return _tm;
            }
        }
        /// <summary>
        /// デバイスプロファイルライブラリファイルを取得します。
        /// </summary>
        /// <value>デバイスプロファイルライブラリファイル</value>
        /// <remarks>デバイスプロファイルライブラリファイルは
        /// 定義ファイルインポートコントローラの引数として渡されます。</remarks>
        public string DeviceProfileLibFile
        {
            get
            {
                // Set by Importer before decompressing and read back when the library is loaded.
                return _deviceProfileLibFile;
            }

            set
            {
                _deviceProfileLibFile = value;
            }
        }
        /// <summary>
        /// 解凍済定義ファイル格納用テンポラリフォルダリストを取得・設定します。
        /// </summary>
        /// <value>解凍済定義ファイル格納用テンポラリフォルダリスト</value>
        public List<string> DefinitionSetDecompressedFolders
        {
            get
            {
                // The initializer and setter keep the field non-null, so this returns the stored
                // list itself, and Add on the result updates shared state.
                return _definitionSetDecompressedFolders ?? new List<string>();
            }
            set
            {
                // Null becomes an empty list, so the getter keeps returning a live list.
                _definitionSetDecompressedFolders = value ?? new List<string>();
            }
        }
        /// <summary>
        /// インストール済の定義ファイルファイルを取得・設定します。
        /// </summary>
        /// <value>インストール済の定義ファイルファイルリスト</value>
        public List<string> InstalledDefFiles
        {
            get
            {
                // Filled from the installed definition info during the version comparison; the
                // backup step moves each of these files.
                return _installedDefFiles ?? new List<string>();
            }
            set
            {
                _installedDefFiles = value ?? new List<string>();
            }
        }
        /// <summary>
        /// インストール済の定義ファイルフォルダを取得します。
        /// </summary>
        /// <value>インストール済の定義ファイルファイルフォルダ</value>
        public string InstalledDefintiionFolder
        {
            get
            {
                // Uses the directory of the first installed file as the install and restore
                // target. For example, a first entry of C:\Defs\a.def gives C:\Defs. An empty list
                // makes the indexer throw ArgumentOutOfRangeException.
                return Path.GetDirectoryName(InstalledDefFiles[0]);
            }
        }
        /// <summary>
        /// 定義ファイルのバックアップ先フォルダを取得・設定します。
        /// </summary>
        /// <value>定義ファイルのバックアップ先フォルダ</value>
        public string BackupFolderPath
        {
            get
            {
                // Receives a new unique temp folder at the start of each backup.
                return _backupFolderPath;
            }
            set
            {
                _backupFolderPath = value;
            }
        }
        /// <summary>
        /// バックアップ定義ファイルのファイルリストを取得・設定します。
        /// </summary>
        /// <value>バックアップ定義ファイルのファイルリスト</value>
        public List<string> BackupFileList
        {
            get
            {
                // Holds only files that were actually moved, so a restore after a partial backup
                // moves back just those.
                return _backupFileList ?? new List<string>();
            }

            set
            {
                _backupFileList = value ?? new List<string>();
            }
        }
        /// <summary>
        /// インストールした定義ファイルのファイルリストを取得・設定します。
        /// </summary>
        /// <value>インストールした定義ファイルのファイルリスト</value>
        public List<string> CopiedNewDefSetFiles
        {
            get
            {
                // Lists each file copied into the install folder, so a failed install can delete
                // exactly these.
                return _copiedNewDefSetFiles ?? new List<string>();
            }

            set
            {
                _copiedNewDefSetFiles = value ?? new List<string>();
            }
        }
        #endregion

        #region フィールド
        /// <summary>
        /// インスタンス
        /// </summary>
        private static FileManager _instance = new FileManager();
        /// <summary>
        /// テンポラリファイル管理
        /// </summary>
        private TempManager _tm = TempManager.Instance;
        /// <summary>
        /// デバイスプロファイルライブラリファイル
        /// </summary>
        private string _deviceProfileLibFile;
        /// <summary>
        /// 解凍済定義ファイル格納用テンポラリフォルダリスト
        /// </summary>
        private List<string> _definitionSetDecompressedFolders = new List<string>();
        /// <summary>
        /// インストール済定義ファイルファイルリスト
        /// </summary>
        private List<string> _installedDefFiles = new List<string>();
        /// <summary>
        /// バックアップ定義ファイルのフォルダパス
        /// </summary>
        private string _backupFolderPath;
        /// <summary>
        /// バックアップ定義ファイルのファイルリスト
        /// </summary>
        private List<string> _backupFileList = new List<string>();
        /// <summary>
        /// インストールした定義ファイルのファイルリスト
        /// </summary>
        private List<string> _copiedNewDefSetFiles = new List<string>();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private FileManager()
        {
        }
        #endregion
    }
}
