/*
 * Deletes files under the definitions data folder that have no matching file in the install
 * definitions folder. Both trees are listed recursively; if the install tree has no files, the
 * data folder is emptied instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TALTEREL;

namespace FileDeleter
{
    public class DefinitionsFileDeleter
    {
        public static void Delete()
        {
            deleteFile();
        }

        private static void deleteFile()
        {
            var files = Directory.GetFiles(ApplicationInfo.DefinitionsFileFolder, "*", SearchOption.AllDirectories);
            var installFiles = Directory.GetFiles(ApplicationInfo.InstallDefinitionsFileFolder, "*", SearchOption.AllDirectories);
            // With no install files, every file and subfolder in the data folder goes, not just
            // the unmatched files.
            if (installFiles == null || installFiles.Length == 0)
            {
                Utility.CleanupFolder(ApplicationInfo.DefinitionsFileFolder);
                return;
            }

            var deleteFile = getDeleteFileList(files, installFiles);
            if (deleteFile == null || deleteFile.Count <= 0) { return; }
            Utility.DeleteFile(deleteFile.ToArray());
            return;
        }

        private static List<string> getDeleteFileList(string[] allFiles, string[] needFiles)
        {
            if (allFiles == null || allFiles.Length == 0)
            {
                return null;
            }

            var deleteFiles = new List<string>(allFiles);
            if (needFiles == null || needFiles.Length == 0)
            {
                return deleteFiles;
            }

            for (int index = 0; index < needFiles.Length; index++)
            {
                var changedFile = new System.Text.StringBuilder(needFiles[index]);
                // The replace covers only the leading install-folder span. For example,
                // InstallDefinitions\a\x.xml under the install path becomes Definitions\a\x.xml
                // under the data path.
                changedFile.Replace(ApplicationInfo.InstallDefinitionsFileFolder, ApplicationInfo.DefinitionsFileFolder, 0, ApplicationInfo.InstallDefinitionsFileFolder.Length);
                // Removal needs an exact, case-sensitive string match; paths not in the list are
                // ignored.
                deleteFiles.Remove(changedFile.ToString());
            }

            return deleteFiles;
        }
    }
}
