/*
 * Opens a device profile library archive and reads its version, and writes the version file used
 * when a library is created. Loading decompresses the archive into a unique temp folder and
 * rejects an archive that contains the file with the .ver extension. It then reads the binary
 * .version file and lists the .def definition set files found at the top level of that folder.
 * CreateVersionFile and the private load use the same BinaryFileAccess settings, with backup and
 * crypt both off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using TALTEREL.DataAccesser;
using Privatra.Crypt;

namespace TALTEREL.Definition
{
    public class DeviceProfileLibrary
    {
        public const string FILENAME_BASENAME = "DeviceProfileLibrary";
        public const string LIBRARY_FILE_EXTENTION = ".UPD";
        public const string OLD_VERSION_FILE_EXTENTION = ".ver";
        public const string VERSION_FILE_EXTENTION = ".version";

        private const bool DEFAULT_USE_BACKUP = false;
        private const bool DEFAULT_USE_CRYPT = false;

        /// <summary>
        /// Shared TempManager instance used to get a new unique folder for each load.
        /// </summary>
        private TempManager _tm = TempManager.Instance;

        private DeviceProfileLibVersion _version;
        public DeviceProfileLibVersion Version
        {
            get { return _version; }
            set { _version = value; }
        }

        private List<string> _defsetFileList = new List<string>();
        /// <summary>
        /// Never returns null and never stores null: a null assignment is replaced by an empty
        /// list.
        /// </summary>
        public List<string> DefSetFileList
        {
            get { return _defsetFileList ?? new List<string>(); }
            set { _defsetFileList = value ?? new List<string>(); }
        }

        /// <summary>
        /// DeviceProfileLibrary.version; the static OldVersionFileName below is
        /// DeviceProfileLibrary.ver.
        /// </summary>
        public static string VersionFileName
        {
            get { return string.Format("{0}{1}", FILENAME_BASENAME, VERSION_FILE_EXTENTION); }
        }
        private static string OldVersionFileName
        {
            get { return string.Format("{0}{1}", FILENAME_BASENAME, OLD_VERSION_FILE_EXTENTION); }
        }

        public DeviceProfileLibrary()
        {
        }

        public static bool CreateVersionFile(string file, DeviceProfileLibVersion version)
        {
            return saveVersion(file, version);
        }

        public ErrorId Load(string file)
        {
            return loadFile(file);
        }

        /// <summary>
        /// Performs the steps in order and returns at the first failure. DefSetFileList holds full
        /// paths into the temp folder, and that folder is not deleted here.
        /// </summary>
        private ErrorId loadFile(string file)
        {
            string tempFolder = _tm.GetUniqueTempFolder();

            // 展開
            if (!Compress.DecompressFolder(file, tempFolder, DEFAULT_USE_CRYPT))
            {
                return ErrorId.FAIL_TO_DECOMPLESS_DEFFILE;
            }

            // デバイスプロファイルVerファイル(古い版)が存在するなら失敗
            if (File.Exists(Path.Combine(tempFolder, OldVersionFileName)))
            {
                return ErrorId.OLD_DEFINITIONSET_LIBRARY_VERSION;
            }

            // デバイスプロファイルVerファイルのロード
            string versionFilePath = Path.Combine(tempFolder, VersionFileName);
            // A version file that is missing or unreadable is reported as
            // INIT_OF_DEFINITIONMANAGER_FAILE.
            if (!loadVersion(versionFilePath))
            {
                return ErrorId.INIT_OF_DEFINITIONMANAGER_FAILE;
            }

            // ファイルリストを取得
            DefSetFileList = Directory.GetFiles(tempFolder, "*" + DefinitionSetManager.DEFINITIONSET_FILE_EXTENTION).ToList();

            return ErrorId.NONE;
        }

        /// <summary>
        /// Sets Version only when BinaryFileAccess returns data; on failure Version keeps its
        /// previous value.
        /// </summary>
        private bool loadVersion(string versionfile)
        {
            using (BinaryFileAccess<DeviceProfileLibVersion> dataAccess = new BinaryFileAccess<DeviceProfileLibVersion>(versionfile, DEFAULT_USE_BACKUP, DEFAULT_USE_CRYPT))
            {
                DeviceProfileLibVersion version;
                if (!dataAccess.GetData(out version))
                {
                    return false;
                }

                Version = version;
                return true;
            }
        }

        private static bool saveVersion(string versionfile, DeviceProfileLibVersion version)
        {
            using (BinaryFileAccess<DeviceProfileLibVersion> dataAccess = new BinaryFileAccess<DeviceProfileLibVersion>(versionfile, DEFAULT_USE_BACKUP, DEFAULT_USE_CRYPT))
            {
                if (!dataAccess.SetData(version))
                {
                    return false;
                }

                return true;
            }
        }
    }

    /// <summary>
    /// Marked [Serializable]; this is the type written and read through BinaryFileAccess for the
    /// library version file.
    /// </summary>
    [Serializable]
    public class DeviceProfileLibVersion
    {
        private Version _version;
        public Version Version
        {
            get { return _version; }
            set { _version = value; }
        }
        public DeviceProfileLibVersion()
        {
        }
    }
}
