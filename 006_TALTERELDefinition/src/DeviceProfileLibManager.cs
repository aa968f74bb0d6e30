/*
 * Builds a device profile library file from several definition set files that share one version,
 * and can open such a library. AddFile loads each set in test mode and registers it only when it
 * loaded without errors. Create copies the files of the registered sets into a new temp folder,
 * loads those copies again and checks that every loaded set has the first set's version. It then
 * writes a library version file with that version and compresses the folder into dstFolder. Load
 * delegates to DeviceProfileLibrary and keeps the result in Library.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Privatra.Crypt;

namespace TALTEREL.Definition
{
    public class DeviceProfileLibManager
    {
        /// <summary>
        /// The sets appended by AddFile and by loadDefinitionSetFiles; the first entry supplies the
        /// version used for the check and the file name.
        /// </summary>
        private List<DefinitionSet> _defSetList = new List<DefinitionSet>();
        private DeviceProfileLibrary _library;
        public DeviceProfileLibrary Library
        {
            get { return _library; }
        }

        public List<DefinitionSet> DefSetList
        {
            // Returns a new list, so callers cannot add or remove registered sets through it.
            get { return new List<DefinitionSet>(_defSetList); }
        }

        /// <summary>
        /// Any exception from loading is logged and reported as a single library error code instead
        /// of being thrown.
        /// </summary>
        public ErrorId Load(string libraryFile)
        {
            try
            {
                _library = new DeviceProfileLibrary();
                return _library.Load(libraryFile);
            }
            catch (System.Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                return ErrorId.FAILE_TO_OPERATE_DEFINITIONSET_LIBRARY;
            }
        }

        // 定義セットファイルを登録する
        // 最初に登録する定義セットファイルが基準となる
        // 登録できるファイルは最初の定義セットファイルとデバイスプロファイルsバージョンが同じものだけ
        // 機種間定義ライブラリファイル作成時に再度定義セットをロードする
        public List<ErrorId> AddFile(string defsetFile)
        {
            DefinitionSetManager defManager = new DefinitionSetManager(defsetFile);
            List<ErrorId> errorList = defManager.Load(true);
            if (errorList.Count == 0)
            {
                _defSetList.Add(defManager.DefinitionSet);
            }
            return errorList;
        }

        // 機種間定義ライブラリ作成
        public List<ErrorId> Create(string dstFolder, out string dstFile)
        {
            // dstFile stays empty unless the compression step is reached.
            dstFile = string.Empty;
            List<ErrorId> errorList = new List<ErrorId>();

            // 一時フォルダ
            string tempFolder = TempManager.Instance.GetUniqueTempFolder();

            // そこに定義セットファイルをコピー
            List<string> copiedList = copyDefSetFiles(tempFolder);

            // 定義セットファイルをロード
            errorList = loadDefinitionSetFiles(copiedList);
            if (0 < errorList.Count)
            {
                return errorList;
            }
            // Guards the use of _defSetList[0] below, in checkDeviceProfileVersion and when naming
            // the file.
            if (_defSetList.Count == 0)
            {
                return new List<ErrorId>() { ErrorId.FAILDE_TO_LOAD_DEFFILE };
            }

            // Device Profile Verチェック
            errorList = checkDeviceProfileVersion();
            if (0 < errorList.Count)
            {
                return errorList;
            }

            // create version file
            if (!DeviceProfileLibrary.CreateVersionFile(Path.Combine(tempFolder, DeviceProfileLibrary.VersionFileName), new DeviceProfileLibVersion() { Version = _defSetList[0].Version }))
            {
                errorList.Add(ErrorId.FAILE_TO_CREATE_DEFINITIONSET_LIBRARY_VERSION_FILE);
                return errorList;
            }

            // create library
            string libraryFileName = string.Format("{0}_Ver{1}{2}", DeviceProfileLibrary.FILENAME_BASENAME, _defSetList[0].Version, DeviceProfileLibrary.LIBRARY_FILE_EXTENTION);
            dstFile = Path.Combine(dstFolder, libraryFileName);
            if (!Compress.CompressFolder(tempFolder, dstFile, false))
            {
                errorList.Add(ErrorId.FAILE_TO_CREATE_DEFINITIONSET_LIBRARY);
                return errorList;
            }

            return errorList;
        }

        /// <summary>
        /// Each copy keeps the source file name inside dstFolder, so two sets whose files share a
        /// name end up at the same destination path.
        /// </summary>
        private List<string> copyDefSetFiles(string dstFolder)
        {
            List<string> copiedList = new List<string>();

            foreach(DefinitionSet set in _defSetList)
            {
                string dstFile = Path.Combine(dstFolder, Path.GetFileName(set.FilePath));
                if (!Utility.CopyFile(set.FilePath, dstFile))
                {
                    throw new IOException();
                }

                copiedList.Add(dstFile);
            }

            return copiedList;
        }

        /// <summary>
        /// Loads the files in order and stops at the first one with errors, returning its list;
        /// sets loaded before it remain appended to _defSetList.
        /// </summary>
        private List<ErrorId> loadDefinitionSetFiles(List<string> filelist)
        {
            List<ErrorId> errorList = new List<ErrorId>();

            foreach(string file in filelist)
            {
                DefinitionSetManager definitionManager = new DefinitionSetManager(file);
                errorList = definitionManager.Load(true);
                if (0 < errorList.Count)
                {
                    return errorList;
                }
                _defSetList.Add(definitionManager.DefinitionSet);
            }

            return errorList;
        }

        /// <summary>
        /// Every entry in _defSetList must have a Version equal, by ==, to the first entry's
        /// Version. Any mismatch yields one error code.
        /// </summary>
        private List<ErrorId> checkDeviceProfileVersion()
        {
            DefinitionSet basicSet = _defSetList[0];
            if (!_defSetList.TrueForAll(item => item.Version == basicSet.Version))
            {
                return new List<ErrorId>() { ErrorId.DEFINITIONSET_LIBRARY_NOT_MATCH_DEVICE_PROFILE_VERSION };
            }

            return new List<ErrorId>();
        }
    }
}
