using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace BRIROREN
{
    /// <summary>
    /// The single instance, the lock of the data files, the installed-application entries and the
    /// schedules' exclusion lists when a device or group goes.
    /// </summary>
    public partial class ClsBRIRORENDataControl
    {
        private static ClsBRIRORENDataControl _myInstance;

        /// <summary>Serialises reading and writing of the data files.</summary>
        private static readonly object _XmlFileLock = new object();

        /// <summary>
        /// An installed application found in the uninstall list.
        /// </summary>
        private class AppliInfo
        {
            public string name;
            public string version;
            public string installPath;
        }

        /// <summary>
        /// Takes the deleted device or group (and, for a group, its devices) out of the exclusion
        /// lists of the schedules set on its parent groups.
        /// </summary>
        private void DeleteParentScheduleInvalidInfo(string treeIndex, bool isGroup)
        {
            List<string> indexes = new List<string>();
            indexes.Add(treeIndex);
            if (isGroup)
            {
                foreach (ClsProjectorInfo projInfo in GetProjInfoList(treeIndex))
                {
                    indexes.Add(projInfo.Index);
                }
            }
            foreach (ScheduleInfo scheduleInfo in _scheduleDataManager.GetScheduleInfo())
            {
                foreach (string index in indexes)
                {
                    _scheduleDataManager.RemoveInvalidIndex(scheduleInfo, index);
                }
            }
        }
        /// <summary>
        /// Removes a device with its keyword, brightness-control, error, light-ID and power-log
        /// records.
        /// </summary>
        private void DeleteProjectorData(string projIndex)
        {
            RemoveDataNode("/BRIROREN/Projector", projIndex);
            KeyRelation.DeleteByProjector(projIndex);
            BrightnessRelation.DeleteByProjector(projIndex);
            ErrorInfo.DeleteByProjector(projIndex);
            LightIDInfo.DeleteByProjector(projIndex);
            ElectricPowerLog.DeleteByProjector(projIndex);
            ProjectorInfo.GetProjectorList();
        }

        /// <summary>
        /// Removes a keyword and its assignments to devices.
        /// </summary>
        private void DeleteKeywordData(string keywordIndex)
        {
            RemoveDataNode("/BRIROREN/Keyword", keywordIndex);
            KeyRelation.DeleteByKeyword(keywordIndex);
            ProjectorInfo.GetKeywordList();
        }

        /// <summary>
        /// Removes a brightness-control group and its assignments to devices.
        /// </summary>
        private void DeleteBrightnessControl(string brightnessIndex)
        {
            ProjectorInfo.SaveBrightnessCtrlToBRIRORENDataXml(brightnessIndex);
            BrightnessRelation.DeleteByBrightnessControl(brightnessIndex);
            ProjectorInfo.GetBrightnessControlList();
        }

        private void RemoveDataNode(string xpath, string index)
        {
            XmlDocument document = ProjectorInfo.XmlDocument;
            foreach (XmlNode node in document.SelectNodes(xpath))
            {
                XmlNode indexNode = node.SelectSingleNode("Index");
                if (indexNode != null && indexNode.InnerText == index)
                {
                    node.ParentNode.RemoveChild(node);
                    SaveBRIRORENFile(document, ProjectorInfo.XmlFilePath, true);
                    break;
                }
            }
        }
        /// <summary>
        /// A device or group that moves to another group leaves the exclusion lists of the
        /// schedules set on its former parents.
        /// </summary>
        public void UpdateParentScheduleInvalidIndex(string treeIndex)
        {
            DeleteParentScheduleInvalidInfo(treeIndex, ClsBRIRORENMisc.GetTreeKind(treeIndex) == EnuTreeKind.GROUP);
        }

        /// <summary>
        /// Copies a folder with its sub-folders, overwriting; a missing source copies nothing.
        /// </summary>
        private static void CopyDirectory(string srcPath, string dstPath)
        {
            if (Directory.Exists(srcPath))
            {
                BRIROREN.Common.Utility.CopyFolder(srcPath, dstPath, true);
            }
        }
    }
}
