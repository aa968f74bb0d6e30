using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Privatra.Windows.Forms;
using TALTEREL.Gui.Window;
using TALTEREL.RemoteInterface.Data;
using BRIROREN.Controls;
using BRIROREN.Resource;
using BRIROREN.Window;

namespace BRIROREN
{
    /// <summary>
    /// Cameras and peripheral devices, deletion of tree nodes, the devices handed to an installed
    /// adjustment tool and the early-warning server's setting pages.
    /// </summary>
    public partial class ClsBRIRORENMainControl
    {
        private const string SELECTED_DEVICE_LIST_FILE = "SelectedDeviceList.csv";

        #region カメラ・周辺機器

        /// <summary>
        /// Registers a network camera (a group with an address) under the selected group.
        /// </summary>
        public void CreateNewCamera(TreeViewEx treeView_Main, TreeNode selectedNode, TreeViewEx treeView_Map, TreeViewEx treeView_Camera, TreeNode selectedMapNode, EWSRegistInfo ewsRegistInfo, int ewsMaxNum)
        {
            using (BRIROREN.Property.FrmPropertyCameraRegistration form = new BRIROREN.Property.FrmPropertyCameraRegistration())
            {
                form.PropertyMode = EnuPropertyMode.CREATE;
                form.ParentIndex = GetParentGroupIndex(selectedNode);
                form.SetEWSInfo(ewsRegistInfo);
                ShowDeviceRegistration(form, treeView_Main, treeView_Map, treeView_Camera, ewsMaxNum);
            }
        }

        /// <summary>
        /// Registers a peripheral device of the remote monitoring under the selected group.
        /// </summary>
        public void CreateNewRmiaPeripheralEquipment(TreeViewEx treeView_Main, TreeNode selectedNode, TreeViewEx treeView_Map, TreeViewEx treeView_Camera, TreeNode selectedMapNode, EWSRegistInfo ewsRegistInfo, int ewsMaxNum)
        {
            using (BRIROREN.Property.FrmPropertyRmiaPeripheralEquipmentRegistration form = new BRIROREN.Property.FrmPropertyRmiaPeripheralEquipmentRegistration())
            {
                form.PropertyMode = EnuPropertyMode.CREATE;
                form.ParentIndex = GetParentGroupIndex(selectedNode);
                form.SetEWSInfo(ewsRegistInfo);
                ShowDeviceRegistration(form, treeView_Main, treeView_Map, treeView_Camera, ewsMaxNum);
            }
        }

        private string GetParentGroupIndex(TreeNode selectedNode)
        {
            if (selectedNode != null && ClsBRIRORENMisc.GetTreeKind(selectedNode.Tag as string) == EnuTreeKind.GROUP)
            {
                return (string)selectedNode.Tag;
            }
            return GroupRootIndex;
        }

        /// <summary>
        /// The registration form stores the device itself; the trees are then built again. No more
        /// devices than the activation allows are registered.
        /// </summary>
        private void ShowDeviceRegistration(Form form, TreeViewEx treeView_Main, TreeViewEx treeView_Map, TreeViewEx treeView_Camera, int ewsMaxNum)
        {
            _brirorenDataControl.ProjectorInfo.GetGroupList();
            int registered = _brirorenDataControl.ProjectorInfo.ProjectorList.Count;
            foreach (ClsGroupInfo group in _brirorenDataControl.ProjectorInfo.GroupList)
            {
                if (group.IPAddress != null)
                {
                    registered++;
                }
            }
            if (registered >= ewsMaxNum)
            {
                IxritecMessageBox.Show(string.Format(ClsZendaRa.GetString("Msg.ClsBRIRORENMainControl.ProjectorCountMax"), ewsMaxNum),
                    ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (form.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            _brirorenDataControl.ProjectorInfo.GetGroupList();
            MakeTreeView(treeView_Main);
            MakeTreeViewMap(treeView_Map);
            if (treeView_Camera != null)
            {
                MakeTreeViewCamera(treeView_Camera);
            }
        }

        #endregion

        #region 削除

        /// <summary>
        /// Deletes the nodes (projectors and groups also from the service, by their service ids) and
        /// their data (projectors, groups, keywords, brightness controls), and takes them out of the
        /// device and map trees and the error list.
        /// </summary>
        public void DeleteListSelectNode(TreeViewEx treeView_Main, ErrorInfoDataGridView errorGrid, TreeViewEx treeView_Map, List<TreeNode> deleteNodes, EWSRegistInfo ewsRegistInfo)
        {
            if (deleteNodes == null)
            {
                return;
            }
            foreach (TreeNode node in deleteNodes)
            {
                string index = node.Tag as string;
                if (string.IsNullOrEmpty(index))
                {
                    continue;
                }
                ClsProjectorInfo projInfo = _brirorenDataControl.ProjectorInfo.GetProjInfo(index);
                ClsGroupInfo groupInfo = _brirorenDataControl.ProjectorInfo.GetGroupInfo(index);
                Guid serviceId;
                if (Guid.TryParse(projInfo != null ? projInfo.EWSDeviceID : groupInfo != null ? groupInfo.EwsGroupId : null, out serviceId))
                {
                    TALTEREL.AppCommunicator.PJAWServiceSender.DeleteNode(serviceId);
                }
                _brirorenDataControl.DeleteBRIRORENData(index);
                node.Remove();
                if (treeView_Map != null)
                {
                    TreeNode mapNode = FindNodeByTag(treeView_Map.Nodes, index);
                    if (mapNode != null)
                    {
                        mapNode.Remove();
                    }
                }
                if (ClsBRIRORENMisc.GetTreeKind(index) == EnuTreeKind.PROJECTOR)
                {
                    _brirorenDataControl.ErrorInfo.ErrProjList.Remove(index);
                }
            }
            _brirorenDataControl.ProjectorInfo.GetGroupList();
            if (errorGrid != null)
            {
                errorGrid.renewDataGrid();
            }
        }

        private static TreeNode FindNodeByTag(TreeNodeCollection nodes, string index)
        {
            foreach (TreeNode node in nodes)
            {
                if (index.Equals(node.Tag as string))
                {
                    return node;
                }
                TreeNode found = FindNodeByTag(node.Nodes, index);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        #endregion

        #region 外部ツール

        /// <summary>
        /// Writes the devices (name, address, user, model; one CSV line each) to the data folder
        /// and starts the installed tool with that file. Nothing starts when the tool is not
        /// installed.
        /// </summary>
        public void CreateSelectedDeviceList(string applicationPath, List<ClsProjectorInfo> projInfoList)
        {
            if (string.IsNullOrEmpty(applicationPath) || !File.Exists(applicationPath) || projInfoList == null)
            {
                return;
            }
            string folder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Lorvolin\\Advance Warning"), "PJMC");
            Directory.CreateDirectory(folder);
            string listPath = Path.Combine(folder, SELECTED_DEVICE_LIST_FILE);
            StringBuilder csv = new StringBuilder();
            foreach (ClsProjectorInfo projInfo in projInfoList)
            {
                csv.AppendLine(string.Join(STRING_COMMA, new string[] {
                    CsvField(projInfo.Name), CsvField(projInfo.IPAddressStr), CsvField(projInfo.User), CsvField(projInfo.ModelName) }));
            }
            File.WriteAllText(listPath, csv.ToString(), Encoding.UTF8);
            try
            {
                Process.Start(applicationPath, "\"" + listPath + "\"");
            }
            catch (Exception ex)
            {
                IxritecMessageBox.Show(ClsBRIRORENMisc.GetErrorMessage(ex), ClsZendaRa.GetString("Msg.Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region EWS

        /// <summary>
        /// Opens a setting page of the early-warning server (its web pages under /EWS) for the
        /// logged-on session.
        /// </summary>
        public void ShowEWSSettingWindow(EWSRegistInfo ewsRegistInfo, EnuEWSSettings setting, string projId)
        {
            SettingForm.SettingKind kind;
            switch (setting)
            {
                case EnuEWSSettings.SNMP: kind = SettingForm.SettingKind.Snmp; break;
                case EnuEWSSettings.ERROR_WARNING: kind = SettingForm.SettingKind.ErrorWarning; break;
                case EnuEWSSettings.USER: kind = SettingForm.SettingKind.UserAccount; break;
                case EnuEWSSettings.MAIL: kind = SettingForm.SettingKind.Mail; break;
                case EnuEWSSettings.INFO: kind = SettingForm.SettingKind.Information; break;
                case EnuEWSSettings.DIO: kind = SettingForm.SettingKind.Dio; break;
                case EnuEWSSettings.RMPF_LICENSE: kind = SettingForm.SettingKind.Rmpf_License; break;
                case EnuEWSSettings.RMPF_DOWNLOAD: kind = SettingForm.SettingKind.Rmpf_Download; break;
                case EnuEWSSettings.RMPF_ERROR_WARNING: kind = SettingForm.SettingKind.Rmpf_ErrorWarning; break;
                default: kind = SettingForm.SettingKind.Rmpf_MaintePeriod; break;
            }
            string sessionId = ewsRegistInfo == null ? Guid.Empty.ToString() : ewsRegistInfo.SessionID.ToString();
            using (SettingForm form = new SettingForm(GetEWSUrl(), sessionId, kind, projId ?? string.Empty))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the early-warning server's information page of the device.
        /// </summary>
        public void ShowEWSControlWindow(ClsProjectorInfo projInfo)
        {
            if (projInfo == null)
            {
                return;
            }
            using (SettingForm form = new SettingForm(GetEWSUrl(), Guid.Empty.ToString(), SettingForm.SettingKind.Information, projInfo.EWSDeviceID))
            {
                form.ShowDialog();
            }
        }

        private string GetEWSUrl()
        {
            ClsEWSServerInfo server = _brirorenDataControl.ProjectorInfo.EWSServerInfo;
            string host = server == null || string.IsNullOrEmpty(server.IPAddress) ? "127.0.0.1" : server.IPAddress;
            return "http://" + host + "/EWS/";
        }

        #endregion
    }
}
