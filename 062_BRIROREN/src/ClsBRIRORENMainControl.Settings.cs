using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Privatra.Windows.Forms;
using BRIROREN.Resource;
using BRIROREN.Window;

namespace BRIROREN
{
    /// <summary>
    /// Export and import of the registered data (devices, groups, keywords, brightness controls,
    /// their relations and schedules) through a folder, and new brightness-control groups.
    /// </summary>
    public partial class ClsBRIRORENMainControl
    {
        /// <summary>The data files that make up the settings, as this program stores them.</summary>
        private static readonly string[] SETTING_FILES = new string[]
        {
            "BRIRORENData.xml", "KeyRelation.xml", "BrightnessControlRelation.xml", "Schedule.xml",
        };

        private static string GetDataFolderPath()
        {
            return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin\\Advance Warning"), "PJMC");
        }

        /// <summary>
        /// Writes the data files, decrypted, into the folder.
        /// </summary>
        public void ExportSettings(string folderPath, SimpleProgressForm progressForm)
        {
            CopySettingFiles(GetDataFolderPath(), folderPath, progressForm, false);
        }

        /// <summary>
        /// Takes the data files of the folder (as written by ExportSettings), encrypts them into
        /// the data folder and reads the data again.
        /// </summary>
        public void ImportSettings(string folderPath, SimpleProgressForm progressForm)
        {
            if (CopySettingFiles(folderPath, GetDataFolderPath(), progressForm, true))
            {
                _brirorenDataControl.ReadBRIRORENFileAPI();
            }
        }

        private bool CopySettingFiles(string srcFolder, string dstFolder, SimpleProgressForm progressForm, bool crypt)
        {
            if (string.IsNullOrEmpty(srcFolder) || string.IsNullOrEmpty(dstFolder) || !Directory.Exists(srcFolder))
            {
                return false;
            }
            Directory.CreateDirectory(dstFolder);
            if (progressForm != null)
            {
                progressForm.Show();
                progressForm.SetProgress(SETTING_FILES.Length, 0);
                Application.DoEvents();
            }
            List<string> failed = new List<string>();
            for (int i = 0; i < SETTING_FILES.Length; i++)
            {
                string src = Path.Combine(srcFolder, SETTING_FILES[i]);
                string dst = Path.Combine(dstFolder, SETTING_FILES[i]);
                if (File.Exists(src))
                {
                    bool result = crypt ? _brirorenDataControl.CryptXmlFile(src, dst) : _brirorenDataControl.DecryptXmlFile(src, dst);
                    if (!result)
                    {
                        failed.Add(SETTING_FILES[i]);
                    }
                }
                if (progressForm != null)
                {
                    progressForm.SetProgress(SETTING_FILES.Length, i + 1);
                    Application.DoEvents();
                }
            }
            if (progressForm != null)
            {
                progressForm.Close();
            }
            if (failed.Count != 0)
            {
                IxritecMessageBox.Show(string.Join(Environment.NewLine, failed.ToArray()), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates a brightness-control group (its property screen stores it) and adds it to the
        /// device tree.
        /// </summary>
        public void CreateNewBrightnessControl(TreeViewEx treeView_Main)
        {
            using (FrmPropertyBrightnessControl form = new FrmPropertyBrightnessControl())
            {
                form.PropertyMode = EnuPropertyMode.CREATE;
                if (form.ShowDialog() != DialogResult.OK || form.BrightnessControlInfo == null)
                {
                    return;
                }
                _brirorenDataControl.ProjectorInfo.GetBrightnessControlList();
                TreeNode root = ClsBRIRORENMisc.GetRootNode(BrightnessControlRootIndex, treeView_Main);
                if (root != null)
                {
                    root.Nodes.Add(MakeNode(form.BrightnessControlInfo.Name, form.BrightnessControlInfo.Index, (int)EnuTreeImageIndex.BRIGHTNESSCONTROL));
                    root.Expand();
                    SortTreeView_Main(treeView_Main);
                }
            }
        }
    }
}
