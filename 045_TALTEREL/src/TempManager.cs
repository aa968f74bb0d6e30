/*
 * Owns a per-executable temporary folder under the data folder and creates uniquely named
 * subfolders in it. The singleton's constructor builds and creates <data folder>\Temp\<executable
 * name>, and GetUniqueTempFolder adds random subfolders inside it. Delete, which the finalizer
 * also calls, removes the whole folder together with every subfolder handed out.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace TALTEREL
{
    /// <summary>
    /// Temporary Manager
    /// </summary>
    public class TempManager
    {
        /// <summary>
        /// Default Temporary Folder Name
        /// </summary>
        public const string DEFAULT_TEMP_FOLDER_NAME = "Temp";

        /// <summary>
        /// Singleton Instance
        /// </summary>
        private static TempManager _instance = new TempManager();

        /// <summary>
        /// Base Folder Path
        /// </summary>
        private string _baseFolderPath;

        /// <summary>
        /// Instance
        /// </summary>
        public static TempManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private TempManager()
        {
            _baseFolderPath = Path.Combine(Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_TEMP_FOLDER_NAME), Path.GetFileNameWithoutExtension(Application.ExecutablePath));
            Utility.CreateDirectory(_baseFolderPath);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~TempManager()
        {
            Delete();
        }

        /// <summary>
        /// Delete
        /// </summary>
        public void Delete()
        {
            Utility.DeleteFolder(_baseFolderPath);
        }

        /// <summary>
        /// Get Unique Temporary Folder
        /// </summary>
        /// <returns>Path</returns>
        public string GetUniqueTempFolder()
        {
            // Recreates the base folder in case Delete removed it earlier; null means it could not
            // be created.
            if (!Utility.CreateDirectory(_baseFolderPath))
            {
                return null;
            }

            string uniqueFolderName = string.Empty;
            string uniquePath = string.Empty;

            do
            {
                // Uses the first eight characters of a new GUID, for example "3f2a9c1e" from
                // "3f2a9c1e-...", and retries while a folder of that name exists.
                uniqueFolderName = Guid.NewGuid().ToString().Remove(8);
                uniquePath = Path.Combine(_baseFolderPath, uniqueFolderName);
            }
            while (Directory.Exists(uniquePath));

            // Returns null when the folder cannot be created, so callers must check the result.
            if (!Utility.CreateDirectory(uniquePath))
            {
                return null;
            }

            return uniquePath;
        }
    }
}
