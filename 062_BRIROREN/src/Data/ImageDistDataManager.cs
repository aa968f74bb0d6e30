// SYSTEM
using System;
using System.Drawing;
using System.IO;

namespace BRIROREN.Data
{
    /// <summary>
    /// Stores the last manual and the last schedule image distribution settings, each as an XML
    /// file plus up to two bitmaps, all in PjmcFolderPath.
    /// </summary>
    public class ImageDistDataManager
    {
        #region Constants
        const string MANUAL_SETTING_FILENAME = "LastMan.xml";
        const string SCHEDULE_SETTING_FILENAME = "LastSch.xml";

        /// <summary>
        /// Base names for the bitmaps. ImageDistFileManager adds _N.bmp and _W.bmp, so the manual
        /// set is Man_N.bmp and Man_W.bmp.
        /// </summary>
        const string MANUAL_IMAGE_FILENAME = "Man";
        const string SCHEDULE_IMAGE_FILENAME = "Sch";
        #endregion Constants

        #region Protected Member Variables
        protected ClsBRIRORENDataControl _brirorenDataControl;
        protected string _manSettingFilePath;
        protected string _schSettingFilePath;
        protected ImageDistFileManager _lastImageDistFileMgr;

        protected Image _lastManNormBaseImage;
        protected Image _lastManWideBaseImage;
        protected Image _lastSchNormBaseImage;
        protected Image _lastSchWideBaseImage;

        protected int[] _customColors;
        #endregion Protected Member Variables

        #region Constructor
        public ImageDistDataManager(ClsBRIRORENDataControl brirorenDataControl)
        {
            _brirorenDataControl = brirorenDataControl;
            _lastImageDistFileMgr = new ImageDistFileManager(brirorenDataControl.PjmcFolderPath);
            _manSettingFilePath = Path.Combine(_brirorenDataControl.PjmcFolderPath, MANUAL_SETTING_FILENAME);
            _schSettingFilePath = Path.Combine(_brirorenDataControl.PjmcFolderPath, SCHEDULE_SETTING_FILENAME);
        }
        #endregion Constructor

        #region Public Methods
        /// <summary>
        /// Reads the manual setting and its bitmaps. If the setting file does not load, the result
        /// is a new default setting and two null images. If it loads, each image is still null when
        /// its bitmap is missing or unreadable.
        /// </summary>
        public void LoadManual(out ImageDistSetting setting, out Image normBaseImage, out Image wideBaseImage)
        {
            string xmlImageDistManual = string.Empty;
            if (_brirorenDataControl.LoadBRIRORENFile(ref xmlImageDistManual, _manSettingFilePath, true)) {
                setting = (ImageDistSetting)ClsBRIRORENMisc.Deserialize(typeof(ImageDistSetting), xmlImageDistManual);
                // Bitmaps are looked up only after the setting has loaded, so bitmaps without a
                // setting file are ignored.
                _lastImageDistFileMgr.Load(MANUAL_IMAGE_FILENAME, out normBaseImage, out wideBaseImage);

            }
            else {
                // Every out parameter must be assigned on this path too.
                setting = new ImageDistSetting();
                normBaseImage = null;
                wideBaseImage = null;
            }
        }        
        /// <summary>
        /// Load the schedule's saved setting.
        /// </summary>
        public void LoadSchedule(out ImageDistSetting setting, out Image normBaseImage, out Image wideBaseImage)
        {
            string xmlImageDistSchedule = string.Empty;
            if (_brirorenDataControl.LoadBRIRORENFile(ref xmlImageDistSchedule, _schSettingFilePath, true)) {
                setting = (ImageDistSetting)ClsBRIRORENMisc.Deserialize(typeof(ImageDistSetting), xmlImageDistSchedule);
                _lastImageDistFileMgr.Load(SCHEDULE_IMAGE_FILENAME, out normBaseImage, out wideBaseImage);
            }
            else {
                setting = new ImageDistSetting();
                normBaseImage = null;
                wideBaseImage = null;
            }
        }

        /// <summary>
        /// Replaces the manual bitmaps first, then writes the setting. A null image deletes its old
        /// bitmap. The bitmaps are replaced even when serializing yields an empty string and the
        /// setting file is left as it was.
        /// </summary>
        public void SaveManual(ImageDistSetting setting, Image normBaseImage, Image wideBaseImage)
        {
            _lastImageDistFileMgr.Save(MANUAL_IMAGE_FILENAME, normBaseImage, wideBaseImage);
            string xmlImageDistManual = ClsBRIRORENMisc.Serialize(typeof(ImageDistSetting), setting);
            if (!string.IsNullOrEmpty(xmlImageDistManual)) {
                _brirorenDataControl.SaveBRIRORENFile(xmlImageDistManual, _manSettingFilePath, true);
            }
        }
        /// <summary>
        /// Same order and rules as SaveManual, with the Sch bitmaps and LastSch.xml.
        /// </summary>
        public void SaveSchedule(ImageDistSetting setting, Image normBaseImage, Image wideBaseImage)
        {
            _lastImageDistFileMgr.Save(SCHEDULE_IMAGE_FILENAME, normBaseImage, wideBaseImage);
            string xmlImageDistSchedule = ClsBRIRORENMisc.Serialize(typeof(ImageDistSetting), setting);
            if (!string.IsNullOrEmpty(xmlImageDistSchedule)) {
                _brirorenDataControl.SaveBRIRORENFile(xmlImageDistSchedule, _schSettingFilePath, true);
            }
        }
        #endregion Public Methods
    }

    /// <summary>
    /// Reads, writes and deletes a pair of bitmaps named &lt;name&gt;_N.bmp and &lt;name&gt;_W.bmp
    /// in one folder.
    /// </summary>
    public class ImageDistFileManager
    {
        #region Member Variables
        string _folder;
        #endregion Member Variables

        #region Constructor
        public ImageDistFileManager(string folder)
        {
            _folder = folder;
        }
        #endregion Constructor

        #region Public Methods
        /// <summary>
        /// Both images start as null and each file is read on its own, so one missing or bad file
        /// does not stop the other from loading.
        /// </summary>
        public void Load(string filename, out Image normImage, out Image wideImage)
        {
            string normBaseImagePath = Path.Combine(_folder, string.Format("{0}_N.bmp", filename));
            string wideBaseImagePath = Path.Combine(_folder, string.Format("{0}_W.bmp", filename));
            normImage = null;
            wideImage = null;
            // Any read or decode error is swallowed below and leaves this image null.
            if (File.Exists(normBaseImagePath)) {
                try {
                    using (FileStream file = File.OpenRead(normBaseImagePath)) {
                        using (Image img = Image.FromStream(file, true, false)) {       // Prevents creating image type integer index color.(Bug of Win XP?)
                            // The copy does not depend on the stream, which GDI+ needs open for
                            // the life of an image loaded from it, so both the stream and the
                            // loaded image can be disposed here.
                            normImage = new Bitmap(img);
                        }
                    }
                }
                catch (Exception) { }
            }
            if (File.Exists(wideBaseImagePath)) {
                try {
                    using (FileStream file = File.OpenRead(wideBaseImagePath)) {
                        using (Image img = Image.FromStream(file, true, false)) {       // Prevents creating image type integer index color.(Bug of Win XP?)
                            wideImage = new Bitmap(img);
                        }
                    }
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// Deletes both old bitmaps before writing, so a null image leaves no file. Example:
        /// Save("Sch", img, null) writes Sch_N.bmp and removes Sch_W.bmp.
        /// </summary>
        public void Save(string filename, Image normImage, Image wideImage)
        {
            Delete(filename);
            string normBaseImagePath = Path.Combine(_folder, string.Format("{0}_N.bmp", filename));
            string wideBaseImagePath = Path.Combine(_folder, string.Format("{0}_W.bmp", filename));
            if (normImage != null) {
                // Through a file stream, as Load reads: under Mono the GDI+ library opens a path itself,
                // without the mapping of the data folder's backslash path.
                using (FileStream file = File.Create(normBaseImagePath)) {
                    normImage.Save(file, System.Drawing.Imaging.ImageFormat.Bmp);
                }
                ClsBRIRORENMisc.SetFileSecurityAllowEveryone(normBaseImagePath);
            }
            if (wideImage != null) {
                using (FileStream file = File.Create(wideBaseImagePath)) {
                    wideImage.Save(file, System.Drawing.Imaging.ImageFormat.Bmp);
                }
                ClsBRIRORENMisc.SetFileSecurityAllowEveryone(wideBaseImagePath);
            }
        }
        #endregion Public Methods

        #region Internal Methods
        /// <summary>
        /// Attributes are set to Normal first so that a read-only bitmap can be deleted, since
        /// File.Delete throws on a read-only file. Other I/O errors are not caught here and reach
        /// the caller, including Save.
        /// </summary>
        internal void Delete(string filename)
        {
            string normImagePath = Path.Combine(_folder, string.Format("{0}_N.bmp", filename));
            string wideImagePath = Path.Combine(_folder, string.Format("{0}_W.bmp", filename));
            if (File.Exists(normImagePath)) {
                File.SetAttributes(normImagePath, FileAttributes.Normal);
                File.Delete(normImagePath);
            }
            if (File.Exists(wideImagePath)) {
                File.SetAttributes(wideImagePath, FileAttributes.Normal);
                File.Delete(wideImagePath);
            }
        }
        #endregion Internal Methods
    }
}
