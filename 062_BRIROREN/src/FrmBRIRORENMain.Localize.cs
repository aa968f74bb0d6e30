/*
 * Sets the display text of the main window's menus, context menus, toolbar buttons, tab pages,
 * grid column headers, folder dialogs and early warning setting controls from resource strings
 * looked up by key through Resource.ClsZendaRa. The one method, SetLocalizeString, does this in a
 * single pass with no branches, so each control receives the same key on every run. Many keys are
 * shared by several controls, so editing one resource entry can change captions in several places
 * at once. At the end it blanks two info labels and hides the connection status label and picture
 * box, so running it again resets those to their starting state.
 */
using System.Text;
using System.Windows.Forms;
using BRIROREN.Properties;
using TALTEREL.Gui.Window;

namespace BRIROREN
{
    /// <summary>
    /// PCTメイン画面
    /// </summary>
    public partial class FrmBRIRORENMain : AdvanceWarningBaseForm
    {
		/// <summary>
		/// Reads nothing from the form and checks no condition, so the order of the assignments has
		/// no effect on the result. Calling it a second time gives the same captions, but it also
		/// clears the info labels and hides the connection indicators again.
		/// </summary>
		private void SetLocalizeString()
        {
        	// Every caption in the window is taken from the BRIROREN resource table by string key. A
        	// mistyped key is not caught at build time, so check new keys against the table.
        	this.Text = Resource.ClsZendaRa.GetString("BRIROREN.AppName");
        	// The top-level menu entries start here. Each key is the form name, a dot and a suffix
        	// that usually matches the control name, but several lines below break that pattern.
        	// Copy the key from the resource table rather than building it from the control name.
        	MenuItem_DeviceRegist.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.MenuItem_DeviceRegist");
			MenuItem_File.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.MenuItem_File");
			MenuItem_Control.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.MenuItem_Control");
			MenuItem_Options.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.MenuItem_Options");
			// This submenu item is looked up with the "MenuItem_View" key, not a "SubMenuItem_"
			// one, so searching the table for the control's own name will not find its entry.
			SubMenuItem_View.Text = Resource.ClsZendaRa.GetString("FrmBRIRORENMain.MenuItem_View");
			MenuItem_About.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.MenuItem_About");
			// The Manual, Auto and File items ending in 2 use the same keys as the unsuffixed
			// items set further down, so both create-projector menus show identical text. Camera2
			// and RmiaPeripheral2 have no unsuffixed twin in this menu set.
			SubMenuItem_CreateNewProjector_Manual2.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_CreateNewProjector_Manual");
			SubMenuItem_CreateNewProjector_Auto2.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_CreateNewProjector_Auto");
			SubMenuItem_CreateNewProjector_File2.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_CreateNewProjector_File");
			SubMenuItem_CreateNewProjector_Camera2.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_CreateNewProjector_Camera");
			SubMenuItem_CreateNewProjector_RmiaPeripheral2.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_CreateNewProjector_RmiaPeripheral");
			SubMenuItem_CreateNewProjector.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_CreateNewProjector");
			SubMenuItem_CreateNewGroup.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_CreateNewGroup");
			SubMenuItem_CreateNewKeyword.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_CreateNewKeyword");
			// The key carries an extra "Group" suffix ("CreateNewBrightnessControlGroup") that the
			// control name lacks.
			SubMenuItem_CreateBrightnessControl.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_CreateNewBrightnessControlGroup");
			SubMenuItem_Delete.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_Delete");
			// The import and export items do not use their control names as keys. ImportSettings
			// reads "SubMenuItem_Import", ExportSettings reads "SubMenuItem_Export", and the
			// ExtraSettingFile items read the "OutSizeSettingFile" keys.
			SubMenuItem_ImportSettings.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_Import");
        	SubMenuItem_CreateNewProjector_Manual.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_CreateNewProjector_Manual");
			SubMenuItem_CreateNewProjector_Auto.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_CreateNewProjector_Auto");
			SubMenuItem_CreateNewProjector_File.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_CreateNewProjector_File");
			SubMenuItem_ImportExtraSettingFile.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_OutSizeSettingFileImport");
			SubSubMenuItem_UpGradeKitImport.Text = Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubSubMenuItem_UpGradeKitImport");
        	SubMenuItem_ExportExtraSettingFile.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_OutSizeSettingFileExport");
            SubSubMenuItem_WiredManagerExport.Text = Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubSubMenuItem_WiredManagerExport");
            SubSubMenuItem_ExportToSmartPJApp.Text = Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubSubMenuItem_ExportToSmartPJApp");
            SubMenuItem_ExportSettings.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_Export");
        	SubMenuItem_Schedule.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_Schedule");
        	SubMenuItem_Property.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_Property");
			SubMenuItem_UpdateInformation.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_UpdateInformation");
			SubMenuItem_Abort.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_Abort");
			SubMenuItem_SaveRegisteredProjectorInfomation.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_SaveRegisteredProjectorInfomation");
			SubMenuItem_SaveErrorProjectorInformation.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_SaveErrorProjectorInformation");
			SubMenuItem_SaveMaintenanceInfomation.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_SaveMaintenanceInformation");
			SubMenuItem_SaveMaintenanceLogFile.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_SaveMaintenanceLogFile");
			SubMenuItem_Exit.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_Exit");
			SubMenuItem_PJLink.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_PJLink");
			// The TV tuner item is captioned from the "SubMenuItem_TVChannel" key.
			SubMenuItem_TVTuner.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_TVChannel");
			SubMenuItem_Setting.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_Setting");
			SubMenuItem_AllScheduleList.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_AllScheduleList");
			SubMenuItem_StatusBar.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_StatusBar");
            SubMenuItem_EWSMessage.Text = Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_EWSMessage");
			SubMenuItem_Version.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.SubMenuItem_Version");
			// The tree context menu takes "Control_" keys that the toolbar buttons also use for
			// create projector, create group and delete. Changing one of those entries changes the
			// menu item and the button together.
			ContextMenu_Tree_CreateNewProjector.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_CreateNewProjector");
			ContextMenu_Tree_CreateNewProjector_Manual.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_CreateNewProjector_Manual");
			ContextMenu_Tree_CreateNewProjector_Auto.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_CreateNewProjector_Auto");
			ContextMenu_Tree_CreateNewProjector_File.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_CreateNewProjector_File");
			ContextMenu_Tree_CreateNewProjector_Camera.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_CreateNewProjector_Camera");
			ContextMenu_Tree_CreateNewProjector_RmiaPeripheral.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_CreateNewProjector_RmiaPeripheral");
			ContextMenu_Tree_CreateNewGroup.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_CreateNewGroup");
			ContextMenu_Tree_Delete.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_Delete");
			// Some tree menu keys separate "ContextMenu_Tree" from the suffix with a dot. The
			// lookup string must match the table exactly.
			ContextMenu_Tree_RenewProjector.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.RenewProjector");
			// "Control_Schedule" also captions ToolButton_Schedule and the map tab's
			// btnMapSelectDeviceSchedule, so all three show the same text.
			ContextMenu_Tree_Schedule.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_Schedule");
			ContextMenu_Tree_Brightness.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_ManualBrightnessControl");
			ContextMenu_Tree_OtherApplication.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.OtherApplication");
			// The Geometry and VideoWall keys are read again for the matching
			// projector-information context menu items, so the tree menu and the list menu show
			// the same application names.
			ContextMenu_Tree_Application_Geo.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.GeometryManager");
			ContextMenu_Tree_Application_VideoWall.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.VideoWallManager");
			ContextMenu_Tree_ImageDist.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.ImageDist");
			ContextMenu_Tree_ImageDistClear.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.ImageDistClear");
            ContextMenu_Tree_SendContents.Text = Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.SendContents");
            ContextMenu_Tree_FPContents.Text = Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.FPContents");
			ContextMenu_Tree_SignageUpload.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.SignageUpload");
			ContextMenu_Tree_TelopDelivery.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.TelopDelivery");
			ContextMenu_Tree_TelopStop.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.TelopStop");
			ContextMenu_Tree_SetDataCloning.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.SetDataCloning");
			ContextMenu_Tree_FirmwareUpdate.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.SetFirmwareUpdate");
			// This key uses an underscore after "ContextMenu_Tree" where the neighbouring tree
			// keys use a dot. Check each key's exact form in the table instead of copying the
			// pattern from the lines around it.
			ContextMenu_Tree_ElectricPowerMonitor.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree_ElectricPowerMonitor");
			ContextMenu_Tree_SaveMaintenanceLog.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_SaveMaintenanceLog");
			ContextMenu_Tree_Property.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_Property");
			// The projector-information and error-information context menus share the
			// "Control_WebControl" and "Control_Property" keys, so their web control and property
			// items read identically.
			ContextMenu_ProjInfo_WebControl.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_WebControl");
			ContextMenu_ProjInfo_EcoSetting.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_EcoSetting");
			ContextMenu_ProjInfo_Geometry.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.GeometryManager");
			ContextMenu_ProjInfo_VideoWall.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.VideoWallManager");
			// This tree menu item sits among the projector-information items, but it is set
			// independently, so its place here has no effect. Its key is a separate
			// "GeometryManagerCUK" entry, not the plain geometry key.
			ContextMenu_Tree_Application_GeoCUK.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenu_Tree.GeometryManagerCUK");
			ContextMenu_ProjInfo_SignageSetting.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_SignageSetting");
			ContextMenu_ProjInfo_SignageScheduleDownload.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_SignageScheduleDownload");
			ContextMenu_ProjInfo_Cloning.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_GetCloningData");
			ContextMenu_ProjInfo_Property.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_Property");
			ContextMenu_ErrorInfo_WebControl.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_WebControl");
			ContextMenu_ErrorInfo_Property.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_Property");
            // The log data keys write "ContextMenuLogData" with no underscore between
            // "ContextMenu" and "LogData".
            ContextMenu_LogData_CreateFile.Text = Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenuLogData_CreateFile");
            ContextMenu_LogData_ClearLog.Text = Resource.ClsZendaRa.GetString("FrmBRIRORENMain.ContextMenuLogData_ClearLog");
			// The toolbar update and abort buttons use "Control_" keys separate from the
			// "SubMenuItem_" keys of the same-named menu items, so the button and menu captions
			// can differ.
			ToolButton_UpdateInformation.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_UpdateInformation");
			ToolButton_Abort.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_Abort");
			ToolButton_CreateNewProjector.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_CreateNewProjector");
			ToolButton_CreateNewGroup.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_CreateNewGroup");
			ToolButton_CreateNewKeyword.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_CreateNewKeyword");
			ToolButton_Delete.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_Delete");
			// "Control_PJLink" also captions btnMapSelectDeviceControl on the map tab, while the
			// PJLink menu item has its own "SubMenuItem_PJLink" entry.
			ToolButton_PJLink.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_PJLink");
			// "FrmBRIRORENMain.Control_Property" also captions three context menu items, so the
			// toolbar, tree and list menus stay in step from one resource entry.
			ToolButton_Property.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_Property");
			ToolButton_Schedule.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_Schedule");
			ToolButton_AllScheduleList.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_AllScheduleList");
			ToolButton_Setting.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_Setting");
			ToolButton_SaveProjectorInformation.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_SaveProjectorInformation");
			ToolButton_Version.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_Version");
			// The status bar label starts with the "StatusLabel_Ready" caption each time this
			// method runs.
			StatusLabel_BRIRORENInfo.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.StatusLabel_Ready");
			// Three tab pages are keyed by other names: LANPreview reads
			// "TabPage_PreviewMonitoring", MonitoringSetting reads "TabPage_MonitorSetting" and
			// EarlyWarning reads "TabPage_EarlyWarningSetting".
			TabPage_ProjectorControl.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.TabPage_ProjectorControl");
			TabPage_MapUI.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.TabPage_MapControl");
			TabPage_CameraMonitoring.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.TabPage_CameraMonitoring");
			TabPage_LANPreview.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.TabPage_PreviewMonitoring");
			TabPage_ErrorProjector.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.TabPage_ErrorProjector");
			TabPage_MonitoringSetting.Text = Resource.ClsZendaRa.GetString("FrmBRIRORENMain.TabPage_MonitorSetting");
			TabPage_EarlyWarning.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.TabPage_EarlyWarningSetting");
			// On the map tab, the delete button reads "Control_AllDelete", a different entry from
			// the "Control_Delete" used by the toolbar and tree menu.
			btnMapUI_ImageInput.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.MapControl_Image");
			btnMapUI_ImageClear.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.MapControl_ImageClear");
			btnMapSelectDeviceControl.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_PJLink");
			btnMapSelectDeviceSchedule.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_Schedule");
			btnMapSelectDiviceDelete.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Control_AllDelete");
			btnNormal.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.MapControl_ButtonNormal");
			btnSmall.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.MapControl_ButtonSmall");
			// Grid columns are captioned through HeaderText, not Text. The status, IP address and
			// model name keys are reused by the map, LAN preview and error grids, so one entry
			// sets that header in every grid that uses it.
			MapColumn_DeviceSelect.HeaderText=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_SelectedTarget");
			MapColumn_DeviceName.HeaderText=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_ProjectorName");
			MapColumn_Status.HeaderText=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_Status");
			MapColumn_IPAddress.HeaderText =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_IPAddress");
			MapColumn_ModelName.HeaderText=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_ModelName");
			// The map grid and the LAN preview grid each have their own not-registered warning
			// label with its own key.
			lblNotRegistrationCameraWarning.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.NotRegistrationCameraWarning");
			LANPreviewColumn_Name.HeaderText=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_ProjectorName");
			LANPreviewColumn_Status.HeaderText=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_Status");
			LANPreviewColumn_IPAddress.HeaderText=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_IPAddress");
			LANPreviewColumn_Input.HeaderText=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_Input");
			LANPreviewColumn_InputSignal.HeaderText =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_SourceSignal");
			LANPreviewColumn_Model.HeaderText=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_ModelName");
			lblNotRegistrationPreviewWarning.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.NotRegistrationPreviewWarning");
			// The error grid's name column has its own "Column_ErrorProjectorName" key rather than
			// the "Column_ProjectorName" key used by the other two grids.
			Column_ErrorProjectorName.HeaderText=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_ErrorProjectorName");
			Column_GroupName.HeaderText=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_GroupName");
			Column_CheckedTime.HeaderText=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_CheckedTime");
			Column_ErrorStatus.HeaderText=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_ErrorStatus");
			Column_IPAddress.HeaderText=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_IPAddress");
			Column_ModelName.HeaderText=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_ModelName");
			Column_SerialNo.HeaderText=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_SerialNumber");
			Column_DetailInfo.HeaderText =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_DetailInfo");
			// The two folder dialogs receive the text shown inside the folder picker through
			// Description, which this method sets with every other caption.
			FolderBrowserDialog_ImportSettings.Description=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.FolderBrowserDialog_Import");
			FolderBrowserDialog_ExportSettings.Description=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.FolderBrowserDialog_Export");
			// The early warning settings start here with the volume page. Its key code button and
			// labels take "EarlyWarning_Volume_" keys.
			btn_EWSInfoImport.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_ImportFile");
			coloredTabPageEWS_Volume.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Volume");
			lblKeyCode.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Volume_KeyCode");
			btnKeyGenerete.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Volume_KeyCode_Button");
			lblKeyVolumeSerial.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Volume_Keylabel");
			lblRemarks.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Volume_KeylabelRemarks");
			// On the activation page, lblLank is captioned from the "EarlyWarning_Activation_Rank"
			// key. The two activation buttons read the "_File" and "_Code" entries.
			coloredTabPageEWS_Activation.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation");
			lblNumber.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_Model");
			lblLank.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_Rank");
			lblRegistNum.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_RegistNum");
			lblLimitDate.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_LimitDate");
			lblActivationSelect.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_Selectlabel");
			btnFileActivation.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_File");
			btnManualActivation.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Activation_Code");
			// The admin password page labels follow the "EarlyWarning_AdminPassword" key family,
			// with "_PassCurrent", "_Pass" and "_PassConfirm" for the three password fields.
			coloredTabPageEWS_AdminPassword.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPassword");
			lblAdminPassSetting.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPasswordlabel");
			lblUserName.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPassword_User");
			lblCurrentPassword.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPassword_PassCurrent");
			lblNewPassword.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPassword_Pass");
			lblConfirmPassword.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPassword_PassConfirm");
			btnPasswordSetting.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_AdminPassword_Setting");
			// This caption comes from the "Msg." key family instead of the "FrmBRIRORENMain." one.
			// Changing that message text also changes this label.
			lblPasswordMessage.Text=Resource.ClsZendaRa.GetString("Msg.FrmBRIRORENMain.EWS_PasswordMessage");
			// The other-settings page and the monitoring page below use the same five keys for
			// their SNMP, error warning, mail, information and camera judgement buttons. Only the
			// other-settings page also has a user manager button here.
			coloredTabPageEWS_Others.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_OtherSetting");
			btnEWSSettingsSNMP.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Other_SNMP");
			btnEWSSettingsErrorWarning.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Other_ErrorWarning");
			btnEWSSettingsUserMgr.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Other_UserManager");
			btnEWSSettingsMail.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Other_MailSetting");
			btnEWSSettingsInfo.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Other_Information");
			btnEWSSettingsCamera.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Other_Camera_JudgeSetting");
			// The monitoring group is captioned through the tab control's own Text property, not
			// through a tab page.
			coloredTabControl_MonitoringSetting.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_NotificationSetting");
			btnEWSSettingsSNMP_Monitor.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Other_SNMP");
			btnEWSSettingsErrorWarning_Monitor.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Other_ErrorWarning");
			btnEWSSettingsMail_Monitor.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Other_MailSetting");
			btnEWSSettingsInfo_Monitor.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Other_Information");
			btnEWSSettingsCamera_Monitor.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Other_Camera_JudgeSetting");
			// The "EarlyWarning_GMPService_Account" key captions this tab page and also
			// btnLinkToImageAdjust further down, so both show the same text.
			coloredTabPageEWS_CUK.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_GMPService_Account");
			lblCUKAccountMessage.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_GMPService_AccountLabel");
			lblCUKUserName.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_GMPService_Account_User");
			lblCUKPassword.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_GMPService_Account_Pass");
			btnCUKPasswordSetting.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_GMPService_Account_Setting");
			// The "EarlyWarning_Other_RMPF" key captions both download buttons, this one and the
			// local storage one. "EarlyWarning_Other_UserManager" captions both user manager
			// buttons.
			coloredTabPageEWS_RMPFOther.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_OtherRMSSetting");
			btnEWSRMPFDownload.Text =Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Other_RMPF");
			btnEWSRMPFLicense.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Other_LicenseManager");
			btnEWSRMPFUser.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Other_UserManager");
			btnGWSettings.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Other_Gateway_Setting");
			btnLinkToImageAdjust.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_GMPService_Account");
			lblRemotelyManagedServiceMessage.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.RemotelyManagedServiceMessage");
			coloredTabPageRMPF_LS.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Other_LocalStorage");
			btnRMPFLocalStorageDownload.Text=Resource.ClsZendaRa.GetString("FrmBRIRORENMain.EarlyWarning_Other_RMPF");
			
			// These two labels get no resource caption and are set to empty text. If they were
			// filled before this method runs again, their text is cleared.
			lblInfoMessage.Text = "";
			lbl_RegisteredNumInfo.Text = "";
			
			// The connection status label and its picture box are hidden here and get no caption
			// in this method.
			lblConnectionStatus.Visible = false;
			pbxConnectionStatus.Visible = false;
		}
    }
}
