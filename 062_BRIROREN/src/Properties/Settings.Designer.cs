namespace BRIROREN.Properties {
    // The program's settings. Every value that ClsAppConfig reads and writes by key is a string
    // whose empty default leaves ClsAppConfig's own default in force; the licence-file values are
    // read by LicenseSettingForm.
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CheckProjInfoInterval {
            get { return ((string)(this["CheckProjInfoInterval"])); }
            set { this["CheckProjInfoInterval"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CheckProjInfoIntervalTime {
            get { return ((string)(this["CheckProjInfoIntervalTime"])); }
            set { this["CheckProjInfoIntervalTime"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CheckProjInfoStartUp {
            get { return ((string)(this["CheckProjInfoStartUp"])); }
            set { this["CheckProjInfoStartUp"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TimeStoredErrorLog {
            get { return ((string)(this["TimeStoredErrorLog"])); }
            set { this["TimeStoredErrorLog"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProjectorControlThreadCount {
            get { return ((string)(this["ProjectorControlThreadCount"])); }
            set { this["ProjectorControlThreadCount"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SettingLampRemainTime {
            get { return ((string)(this["SettingLampRemainTime"])); }
            set { this["SettingLampRemainTime"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LampRemainTimeWarning {
            get { return ((string)(this["LampRemainTimeWarning"])); }
            set { this["LampRemainTimeWarning"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LampRemainTimeError {
            get { return ((string)(this["LampRemainTimeError"])); }
            set { this["LampRemainTimeError"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RegisteredIPAddress {
            get { return ((string)(this["RegisteredIPAddress"])); }
            set { this["RegisteredIPAddress"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowInfo_Maximized {
            get { return ((string)(this["WindowInfo_Maximized"])); }
            set { this["WindowInfo_Maximized"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowInfo_StatusBar_Enable {
            get { return ((string)(this["WindowInfo_StatusBar_Enable"])); }
            set { this["WindowInfo_StatusBar_Enable"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowInfo_SplitterDistance_TreeView {
            get { return ((string)(this["WindowInfo_SplitterDistance_TreeView"])); }
            set { this["WindowInfo_SplitterDistance_TreeView"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowInfo_SplitterDistance_ProjInfo {
            get { return ((string)(this["WindowInfo_SplitterDistance_ProjInfo"])); }
            set { this["WindowInfo_SplitterDistance_ProjInfo"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowInfo_EWSStatus_Enabled {
            get { return ((string)(this["WindowInfo_EWSStatus_Enabled"])); }
            set { this["WindowInfo_EWSStatus_Enabled"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowInfo_FormWidth {
            get { return ((string)(this["WindowInfo_FormWidth"])); }
            set { this["WindowInfo_FormWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowInfo_FormHeight {
            get { return ((string)(this["WindowInfo_FormHeight"])); }
            set { this["WindowInfo_FormHeight"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowInfo_Form_Location_X {
            get { return ((string)(this["WindowInfo_Form_Location_X"])); }
            set { this["WindowInfo_Form_Location_X"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowInfo_Form_Location_Y {
            get { return ((string)(this["WindowInfo_Form_Location_Y"])); }
            set { this["WindowInfo_Form_Location_Y"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SettingAutomaticAcquirementMaintenance {
            get { return ((string)(this["SettingAutomaticAcquirementMaintenance"])); }
            set { this["SettingAutomaticAcquirementMaintenance"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Pass_CreatePeriod {
            get { return ((string)(this["Pass_CreatePeriod"])); }
            set { this["Pass_CreatePeriod"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Pass_CreateTime {
            get { return ((string)(this["Pass_CreateTime"])); }
            set { this["Pass_CreateTime"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Pass_CreateDay {
            get { return ((string)(this["Pass_CreateDay"])); }
            set { this["Pass_CreateDay"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Pass_CreateWeek {
            get { return ((string)(this["Pass_CreateWeek"])); }
            set { this["Pass_CreateWeek"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Pass_SavePlace {
            get { return ((string)(this["Pass_SavePlace"])); }
            set { this["Pass_SavePlace"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SettingProjectorConnection {
            get { return ((string)(this["SettingProjectorConnection"])); }
            set { this["SettingProjectorConnection"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UntilWarningTimes {
            get { return ((string)(this["UntilWarningTimes"])); }
            set { this["UntilWarningTimes"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Application_Name {
            get { return ((string)(this["Application_Name"])); }
            set { this["Application_Name"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string EWSServer_Setting {
            get { return ((string)(this["EWSServer_Setting"])); }
            set { this["EWSServer_Setting"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024")]
        public string CommandControl_Port {
            get { return ((string)(this["CommandControl_Port"])); }
            set { this["CommandControl_Port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000")]
        public string LimitStoredErrorLog {
            get { return ((string)(this["LimitStoredErrorLog"])); }
            set { this["LimitStoredErrorLog"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1024")]
        public string StatusNotification_Port {
            get { return ((string)(this["StatusNotification_Port"])); }
            set { this["StatusNotification_Port"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public string UseStatusNotification {
            get { return ((string)(this["UseStatusNotification"])); }
            set { this["UseStatusNotification"] = value; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("License file (*.*)|*.*")]
        public string RmLicenseFileFilter {
            get { return ((string)(this["RmLicenseFileFilter"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection RmLicenseFiles {
            get { return ((global::System.Collections.Specialized.StringCollection)(this["RmLicenseFiles"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public int RmLicenseFileCheckIntervalMSec {
            get { return ((int)(this["RmLicenseFileCheckIntervalMSec"])); }
        }
    }
}
