using System;
using System.Collections.Generic;
using System.Globalization;
using TALTEREL.ProjectorInformation;
using TALTEREL.Configuration;
using TALTEREL.Activation;
using TALTEREL.UserList;
using TALTEREL.Controller;
using TALTEREL.TemperatureLog;
using TALTEREL.ACVoltageLog;
using TALTEREL.ACCurrentLog;
using TALTEREL.BrightnessLog;
using TALTEREL.FanInfoLog;
using TALTEREL.MenuSettingsLog;
using TALTEREL.CukAdjustmentResultLog;
using TALTEREL.Control;
using TALTEREL.GatewayConfig;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL
{
    /// <summary>
    /// Class the external I/F which works with AdvanceWarning
    /// </summary>
    public class AdvanceWarningInterface
    {
        #region Controllers
        SystemManager _sm = SystemManager.Instance;
        ConfigManager _cm = ConfigManager.Instance;
        ProjectorManager _pm = ProjectorManager.Instance;
        ErrorLogManager _lm = ErrorLogManager.Instance;
        Logger _log = Logger.Instance;
        DeviceControlManager _dcm = DeviceControlManager.Instance;
        UserListManager _um = UserListManager.Instance;
        GwSettingManager _gsm = GwSettingManager.Instance;
        #endregion

        #region Singleton
        private static AdvanceWarningInterface _instance = new AdvanceWarningInterface();

        /// <summary>
        /// Returns an instance of AdvanceWarningInterface
        /// </summary>
        public static AdvanceWarningInterface Instance
        {
            get { return _instance; }
        }

        private AdvanceWarningInterface()
        {
            this.addControllerEvent();
            Logger.Instance.WriteInfoTrace("AwInterface has been constructed.");
        }
        #endregion

        #region event
        public event TreeNodeAddedEventHandler TreeNodeAdded;
        public event TreeNodeRemovedEventHandler TreeNodeRemoved;
        public event TreeNodeMovedEventHandler TreeNodeMoved;
        public event TreeNodeChangedEventHandler TreeNodeChanged;
        public event TestConnectionFinishedEventHandler TestConnectionFinished;
        public event NetworkCameraTestConnectionFinishedEventHandler NetworkCameraTestConnectionFinished;
        public event DigitalLinkSwitcherTestConnectionFinishedEventHandler DigitalLinkSwitcherTestConnectionFinished;
        public event ErrorLogLoadCompletedEventHandler ErrorLogLoadCompleted;
        public event AlarmRequiredEventHandler AlarmRequired;
        public event ActivationExpiredEventHandler ActivationExpired;

        public event PartsResetEventHandler PartsReset;

        public event DeviceControlCompletedEventHandler DeviceControlCompleted;

        
        protected void OnTreeNodeAdded(TreeNodeEventArgs e)
        {
            if (this.TreeNodeAdded != null)
            {
                TreeNodeAdded(this, e);
            }
        }


        protected void OnTreeNodeRemoved(TreeNodeEventArgs e)
        {
            if (this.TreeNodeRemoved != null)
            {
                TreeNodeRemoved(this, e);
            }
        }


        protected void OnTreeNodeMoved(TreeNodeEventArgs e)
        {
            if (this.TreeNodeMoved != null)
            {
                TreeNodeMoved(this, e);
            }
        }


        protected void OnTreeNodeChanged(TreeNodeEventArgs e)
        {
            if (this.TreeNodeChanged != null)
            {
                TreeNodeChanged(this, e);
            }
        }

        protected void OnTestConnectionFinished(TestConnectionFinishedEventArgs e)
        {
            if (this.TestConnectionFinished != null)
            {
                TestConnectionFinished(this, e);
            }
        }

        protected void OnNetworkCameraTestConnectionFinished(NetworkCameraTestConnectionFinishedEventArgs e)
        {
            if (this.NetworkCameraTestConnectionFinished != null)
            {
                NetworkCameraTestConnectionFinished(this, e);
            }
        }

        protected void OnDigitalLinkSwitcherTestConnectionFinished(DigitalLinkSwitcherTestConnectionFinishedEventArgs e)
        {
            if (this.DigitalLinkSwitcherTestConnectionFinished != null)
            {
                DigitalLinkSwitcherTestConnectionFinished(this, e);
            }
        }

        protected void OnErrorLogLoadCompleted(ErrorLogLoadCompletedEventArgs e)
        {
            if (this.ErrorLogLoadCompleted != null)
            {
                ErrorLogLoadCompleted(this, e);
            }
        }

        protected void OnAlarmRequired()
        {
            if (this.AlarmRequired != null)
            {
                AlarmRequired(this, EventArgs.Empty);
            }
        }

        protected void OnActivationExpired(ActivationEventArgs e)
        {
            if (this.ActivationExpired != null)
            {
                ActivationExpired(this, e);
            }
        }

        protected void OnPartsReset(EventArgs e)
        {
            if (this.PartsReset != null)
            {
                PartsReset(this, e);
            }
        }

        protected void OnDeviceControlCompleted(DeviceControlCompletedEventArgs e)
        {
            if (this.DeviceControlCompleted != null)
            {
                DeviceControlCompleted(this, e);
            }
        }

        #endregion

        #region EventHandler

        private void ProjectorManager_NodeAdded(object sender, TALTEREL.ProjectorInformation.NodeEventArgs e)
        {
            UploadDatabaseSyncRegistrationData();
            OnTreeNodeAdded(new TreeNodeEventArgs(e.Node));
        }

        private void ProjectorManager_NodeRemoved(object sender, TALTEREL.ProjectorInformation.NodeEventArgs e)
        {
            UploadDatabaseSyncRegistrationData();
            OnTreeNodeRemoved(new TreeNodeEventArgs(e.Node));
        }

        private void ProjectorManager_NodeMoved(object sender, TALTEREL.ProjectorInformation.NodeEventArgs e)
        {
            UploadDatabaseSyncRegistrationData();
            OnTreeNodeMoved(new TreeNodeEventArgs(e.Node));
        }

        private void ProjectorManager_NodeChanged(object sender, TALTEREL.ProjectorInformation.NodeEventArgs e)
        {
            OnTreeNodeChanged(new TreeNodeEventArgs(e.Node));
        }

        private void ProjectorManager_TestConnectionFinished(object sender, TALTEREL.ProjectorInformation.TestConnectionFinishedEventArgs e)
        {
            OnTestConnectionFinished(new TestConnectionFinishedEventArgs(e.Projector, e.Result));
        }

        private void ProjectorManager_PartReset(object sender, EventArgs e)
        {
            OnPartsReset(e);
        }

        private void ProjectorManager_AlarmRequired(object sender, EventArgs e)
        {
            OnAlarmRequired();
        }

        private void ProjectorManager_NetworkCameraTestConnectionFinished(object sender, TALTEREL.ProjectorInformation.NetworkCameraTestConnectionFinishedEventArgs e)
        {
            OnNetworkCameraTestConnectionFinished(new NetworkCameraTestConnectionFinishedEventArgs(e.NetworkCamera, e.Result));
        }

        private void ProjectorManager_DigitalLinkSwitcherTestConnectionFinished(object sender, TALTEREL.ProjectorInformation.DigitalLinkSwitcherTestConnectionFinishedEventArgs e)
        {
            OnDigitalLinkSwitcherTestConnectionFinished(new DigitalLinkSwitcherTestConnectionFinishedEventArgs(e.DigitalLinkSwitcher, e.Result));
        }

        private void ErrorLogManager_LoadCompleted(object sender, TALTEREL.Controller.ErrorLogLoadCompletedEventArgs e)
        {
            OnErrorLogLoadCompleted(new ErrorLogLoadCompletedEventArgs(e.Result, e.LogList));
        }

        private void SystemManager_ActivationExpired(object sender, TALTEREL.Controller.ActivationEventArgs e)
        {
            OnActivationExpired(new ActivationEventArgs(e.Info));
        }

        private void DeviceControlManager_ControlCompleted(object sender, TALTEREL.Controller.ControlCompletedEventArgs e)
        {
            OnDeviceControlCompleted(new DeviceControlCompletedEventArgs(e.ControlResultDataList));
        }
        #endregion

        #region Properties/Constants

        /// <summary>
        /// Get Language Information.
        /// </summary>
        public CultureInfo Culture
        {
            get { return _sm.Culture; }
        }

        /// <summary>
        /// Get Maximum Number of Projector which Can Register to Projector Tree.
        /// </summary>
        public int MaxRegisterableProjectors
        {
            get { return 2048; }
        }

        /// <summary>
        /// Get Maximum Number of EWS Projector which Can Register to Projector Tree.
        /// </summary>
        public int MaxRegisterableEwsProjectors
        {
            get
            {
                return _pm.RegisterableEwsProjectors;
            }
        }

        /// <summary>
        /// Get Maximum Number of Group which Can Register to Projector Tree.
        /// </summary>
        public int MaxRegisterableGroups
        {
            get { return 1024; }
        }

        public int RegisteredProjectorCount
        {
            get { return _pm.RegisteredProjectorCount; }
        }

        public int RegisteredEwsProjectorCount
        {
            get { return _pm.RegisteredEwsProjectorCount; }
        }

        public int RegisteredGroupCount
        {
            get { return _pm.RegisteredGroupCount; }
        }

        /// <summary>
        /// Get boolean to indicate whether all Projectors are communicating or not.
        /// </summary>
        public bool IsCommunicate
        {
            get { return _pm.IsCommunicate; }
        }

        /// <summary>
        /// Get the number of connection with Projector.
        /// </summary>
        public int NumberOfConnection
        {
            get { return _pm.NumberOfConnection; }
        }

        /// <summary>
        /// Get Port name of the Application. National Language dependent. Internal use only.
        /// </summary>
        public static string SelfNotificationUdpPortName
        {
            get { return "EWS UDP Port"; }
        }
        #endregion

        #region Methods

        #region Program  Debug Log Method

        /// <summary>
        /// Write out message to ApplicationLog.txt 
        /// </summary>
        public void DebugLog(string msg)
        {
            _sm.DebugLog(msg);
        }

        #endregion

        #region Service Dialog Related Methods

        /// <summary>
        /// Resume power modes.
        /// </summary>
        public void PowerModesResume()
        {
            _sm.PowerModesResume();
        }

        /// <summary>
        /// Get a Configuration. 
        /// </summary>
        /// <returns>Configuration. If any of error occured, return null.</returns>
        public AdvanceWarningConfig GetConfiguration()
        {
            try
            {
                return _cm.AdvanceWarningConfig;
            }
            catch (Exception ex)
            {

                _log.WriteTrace(ex);
                return null;
            }
        }
        #endregion. 

        #region Service Dialog Related Methods
        /// <summary>
        /// Start transaction for displaying Service Dialog.
        /// <para>Loads settings file. Load into RAM.</para>
        /// <para>Loads History File. Load into RAM.</para>
        /// <para>Loads User Authentication file.</para>
        /// <para>Loads Device Authentication file.</para>
        /// </summary>
        public ErrorId LoadConfiguration()
        {
            return _sm.LoadAdvanceWarningConfig();
        }

        public ErrorId LoadRmiaAccountSettingFile()
        {
            return _sm.LoadRmiaAccountSettingFile();
        }

        public ErrorId LoadProjectorTree()
        {
            return _sm.LoadProjectorTree();
        }

        public ErrorId LoadModelDefinition(string rootFolder)
        {
            return _sm.LoadModelDefinition(rootFolder);
        }

        public ErrorId LoadActivationInfo()
        {
            return _sm.LoadActivationInfo();
        }

        public ErrorId LoadConnectionConfig()
        {
            return _sm.LoadConnectionConfig();
        }

        public ErrorId LoadUserList()
        {
            return _sm.LoadUserList();
        }

        public ErrorId LoadDeviceIdList()
        {
            return _sm.LoadDeviceIdList();
        }

        public ErrorId LoadCukAdjustHistory()
        {
            return _sm.LoadCukAdjustHistory();
        }

        public ErrorId LoadIxritecSheduleInfo()
        {
            return _sm.LoadIxritecScheduleInfo();
        }


        public ErrorId SaveIxritecScheduleInfo()
        {
            return _sm.SaveIxritecScheduleInfo();
        }

        /// <summary>
        /// Creates Service Backup Compressed File.
        /// </summary>
        public ErrorId CreateBackupServiceFile()
        {
            return _sm.CreateBackupServiceFile();
        }

        /// <summary>
        /// Validates and restores all aw settings files
        /// </summary>
        public ErrorId ValidateAndRestoreAllFiles()
        {
            return _sm.ValidateAndRestoreAllFiles();
        }

        /// <summary>
        /// Start Workers. Need to be called once Settings Files are all loaded.
        /// </summary>
        public ErrorId StartWorker()
        {
            return _sm.StartWorker();
        }
        #endregion

        #region Service Dialog Related Methods

        /// <summary>
        /// Stop Workers.
        /// </summary>
        public ErrorId StopWorker(DateTime dtNow)
        {
            return _sm.StopWorker(dtNow);
        } 
        #endregion

        #region Service Dialog Related Methods
        /// <summary>
        /// Save All Settings Files (Core/AwConfig.xml, Core/RmiaAccountSetting.pdnx, Core/deviceHistory.xml, Core/ErrorLog.pdnx, Core/Activation.dat, Advance Warning Setting, ...) . 
        /// </summary>
        public ErrorId SaveAllFiles()
        {
            try
            {
                return _sm.SaveAll();
            }
            catch (Exception ex)
            {

                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR;    // 901
            }
        }

        /// <summary>
        /// Save Settings into Configuration File. Backup History File is maintained by the Service.
        /// </summary>
        public ErrorId SaveConfiguration(AdvanceWarningConfig config)
        {
            try
            {
                _cm.AdvanceWarningConfig = config;
                if (_cm.SaveAdvanceWarningConfig() == false)
                {
                    return ErrorId.AW_CONFIGURATION_FAILED; //4001
                }
                return ErrorId.OK;
            }
            catch (Exception e)
            {
                _log.WriteTrace( e);
                return ErrorId.AW_CONFIGURATION_FAILED; //4001
            }
        } 
        #endregion

        #region Service Dialog Related Methods
        /// <summary>
        /// Update Self Notification Setting (Mailing, SNMP).
        /// </summary>
        public ErrorId UpdateSelfNotificationSetting()
        {
            return _sm.UpdateSelfNotificationSetting();
        }
        #endregion

        #region Service Dialog License Tab Methods
        /// <summary>
        /// Get Activation Information.
        /// </summary>
        /// <returns>Activation Information. If any of error occurs, returns null.</returns>
        public ActivationInfo GetActivationInfo()
        {
            try
            {
                return _sm.Activation;
            }
            catch (Exception ex)
            {

                _log.WriteTrace(ex);
                return null;
            }
        }

        /// <summary>
        /// Get License Status and Remaining Number of Days.
        /// </summary>
        /// <returns>License Status.</returns>
        public LicenseType GetLicenseStatus()
        {
            return _sm.GetLicenseStatus();
        }

        /// <summary>
        /// Determines whether the type of Licence is RMS.
        /// </summary>
        /// <returns>Returns true if the type of license is RMS. Returns false if the type of lisence isn't RMS or if the type of license is unknown.</returns>
        public bool IsRMSLicense()
        {
            return _sm.IsRMSLicense();
        }

        /// <summary>
        /// Get License Information.
        /// </summary>
        /// <returns>License Information. If any of error occurs, returns null.</returns>
        public LicenseInfo GetLicenseInfo()
        {
            try
            {
                return _sm.License;
            }
            catch (Exception ex)
            {

                _log.WriteTrace(ex);
                return null;
            }
        }

        /// <summary>
        /// Get content of activation code. Can be obtained information about a license even if continues while a user is inputting.
        /// </summary>
        /// <param name="setupCode">Setup Code</param>
        /// <param name="licenseType">Activation Type</param>
        /// <param name="startDate">Start Date</param>
        /// <param name="endDate">End Date</param>
        /// <param name="setupErrorId">Setup Error ID</param>
        /// <param name="remainingAttempts">Number of left.</param>
        /// <param name="unavailableUntil">Lockout period.</param>
        /// <returns>Obtained activation state.</returns>
        public ErrorId GetActivationInfoFromCode(
            string setupCode,
            string licenseType,
            string startDate,
            string endDate,
            out int setupErrorId,
            out int remainingAttempts,
            out string unavailableUntil)
        {
            return _sm.GetActivationInfoFromCode(setupCode, licenseType, startDate, endDate, out setupErrorId, out remainingAttempts, out unavailableUntil);
        }

        /// <summary>
        /// Setting up License with setup code
        /// </summary>
        /// <param name="setupCode">Setup Code</param>
        /// <param name="licenseType">Activation Type</param>
        /// <param name="startDate">Start Date</param>
        /// <param name="endDate">End Date</param>
        /// <param name="setupErrorId">Setup Error ID</param>
        /// <returns>ErrorID</returns>
        public ErrorId SetupLicenseWithCode(
           string setupCode,
           string licenseType,
           string startDate,
           string endDate,
           out int setupErrorId)
        {
            return _sm.SetupLicenseWithCode(setupCode, licenseType, startDate, endDate, out setupErrorId);
        }

        /// <summary>
        /// Acquisition of License Information (all) 
        /// </summary>
        /// <param name="licenseInfo">Current License Info</param>
        /// <param name="warehouseList">Warehouse</param>
        /// <returns>ErrorID</returns>
        public ErrorId GetLicenseInfoAll(out LicenseInfo licenseInfo, out List<LicenseInfo> warehouseList)
        {
            return _sm.GetLicenseInfoAll(out licenseInfo, out warehouseList);
        }

        /// <summary>
        /// Acquisition of license information from license file
        /// </summary>
        /// <param name="fileInfo">License file data</param>
        /// <param name="setupErrorId">Setup Error Id</param>
        /// <param name="type">License Type</param>
        /// <param name="typeName">Type Name（Trial/Full/etc.）</param>
        /// <param name="startDate">Start Date</param>
        /// <param name="endDate">End Date</param>
        /// <param name="remainingAttempts">Number of left.</param>
        /// <param name="unavailableUntil">Unavailable Until</param>
        /// <param name="locationId">Setup Location ID</param>
        /// <param name="userName">User Name</param>
        /// <param name="password">Password</param>
        /// <returns>ErrorID</returns>
        public ErrorId GetActivationInfoFromFile(
            string fileInfo,
            out int setupErrorId,
            out int type,
            out string typeName,
            out string startDate,
            out string endDate,
            out int remainingAttempts,
            out string unavailableUntil,
            out string locationId,
            out string userName,
            out string password)
        {
            return _sm.GetActivationInfoFromFile(fileInfo, out setupErrorId, out type, out typeName, out startDate, out endDate, out remainingAttempts, out unavailableUntil, out locationId, out userName, out password);
        }

        /// <summary>
        /// Setting up License with License file (*.dat).
        /// </summary>
        /// <param name="fileInfo">License file data</param>
        /// <param name="setupErrorId">Setup Error ID</param>
        /// <returns>ErrorID</returns>
        public ErrorId SetupLicenseWithFile(string fileInfo, out int setupErrorId)
        {
            return _sm.SetupLicenseWithFile(fileInfo, out setupErrorId);
        }
        #endregion

        #region Common Prefference - User Authentication Function
        /// <summary>
        /// Update Device ID of Valid User
        /// </summary>
        /// <param name="userName">User name</param>
        /// <param name="deviceId">Device ID that correspond to the Avance Warning Terminal</param>
        /// <returns>ErrorID</returns>
        public ErrorId UpdateDeviceId(string userName, Guid deviceId)
        {
            try
            {
                return _um.UpdateDeviceId(userName, deviceId);
            }
            catch (Exception exp)
            {
                _log.WriteTrace(exp);
                return ErrorId.IO_READ_ERROR;   //901
            }
        }

        /// <summary>
        /// Check whether a valid user exists or not.
        /// </summary>
        /// <param name="userName">User Name</param>
        /// <param name="password">Password</param>
        /// <param name="auth">Authorization</param>
        /// <param name="deviceId">Device ID</param>
        /// <returns>ErrorID</returns>
        public ErrorId IsExistUser(string userName, string password, out UserAuth auth, out Guid deviceId)
        {
            try
            {
                return _um.IsExistUser(userName, password, out auth, out deviceId);
            }
            catch (Exception exp)
            {
                auth = UserAuth.Administrator;
                deviceId = Guid.Empty;
                _log.WriteTrace(exp);
                return ErrorId.IO_READ_ERROR;   //901
            }
        }

        /// <summary>
        /// Add a valid user
        /// </summary>
        /// <param name="userName">User Name</param>
        /// <param name="password">Password</param>
        /// <param name="auth">Authorization</param>
        /// <returns>ErrorID</returns>
        public ErrorId AddUser(string userName, string password, UserAuth auth)
        {
            try
            {
                return _um.AddUser(userName, password, auth);
            }
            catch (Exception exp)
            {
                _log.WriteTrace(exp);
                return ErrorId.IO_READ_ERROR;   //901
            }
        }

        /// <summary>
        /// Update a valid user.
        /// </summary>
        /// <param name="userName">User Name</param>
        /// <param name="password">Password</param>
        /// <param name="auth">Authorization</param>
        /// <returns>ErrorID</returns>
        public ErrorId ChangeUser(string userName, string password, UserAuth auth)
        {
            try
            {
                return _um.ChangeUser(userName, password, auth);
            }
            catch (Exception exp)
            {
                _log.WriteTrace(exp);
                return ErrorId.IO_READ_ERROR;   //901
            }
        }

        /// <summary>
        /// Delete a valid user.
        /// </summary>
        /// <param name="userName">User Name</param>
        /// <returns>ErrorID</returns>
        public ErrorId DeleteUser(string userName)
        {
            try
            {
                return _um.DeleteUser(userName);
            }
            catch (Exception exp)
            {
                _log.WriteTrace(exp);
                return ErrorId.IO_READ_ERROR;   //901
            }
        }

        /// <summary>
        /// Get a list of the valid users.
        /// </summary>
        /// <param name="userName">Target Username</param>
        /// <param name="auth">Authorization</param>
        /// <param name="list">List of Valid Users</param>
        /// <returns>ErrorID</returns>
        public ErrorId GetUserList(string userName, UserAuth auth, out List<RegistUserInfo> list)
        {
            try
            {
                return _um.GetUserList(userName, auth, out list);
            }
            catch (Exception exp)
            {
                list = null;
                _log.WriteTrace(exp);
                return ErrorId.IO_READ_ERROR;   //901
            }
        }

        /// <summary>
        /// Check the password of the valid user.
        /// </summary>
        /// <param name="userName">User Name</param>
        /// <param name="password">Password</param>
        /// <returns>ErrorID</returns>
        public ErrorId CheckUserPassword(string userName, string password)
        {
            try
            {
                return _um.CheckUserPassword(userName, password);
            }
            catch (Exception exp)
            {
                _log.WriteTrace(exp);
                return ErrorId.IO_READ_ERROR;   //901
            }
        }

        /// <summary>
        /// Change the password of a valid user.
        /// </summary>
        /// <param name="userName">User Name</param>
        /// <param name="oldPassword">Old Password</param>
        /// <param name="newPassword">New Password</param>
        /// <returns>ErrorID</returns>
        public ErrorId ChangeUserPassword(string userName, string oldPassword, string newPassword)
        {
            try
            {
                return _um.ChangeUserPassword(userName, oldPassword, newPassword);
            }
            catch (Exception exp)
            {
                _log.WriteTrace( exp);
                return ErrorId.IO_READ_ERROR;   //901
            }
        }
        #endregion

        #region Service Dialog Device List Function

        #region TreeNodeBase
        /// <summary>
        /// Get Projector Tree. Don't change tree Node instance.
        /// </summary>
        /// <returns>Projector Tree. Or an empty root group is returned when any of errors occurs.</returns>
        public TALTEREL.ProjectorInformation.TreeNodeBase GetProjectorTree()
        {
            try
            {
                return ProjectorManager.Instance.ProjectorTree;
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return new RootGroup();
            }
        }


        /// <summary>
        /// Get Node corresponding to ID specified.
        /// </summary>
        /// <param name="id">Node ID</param>
        /// <returns>Node corresponding to at the specified ID. If any of Errors occured, return null.</returns>
        public TALTEREL.ProjectorInformation.TreeNodeBase GetNode(Guid id)
        {
            try
            {
                return ProjectorManager.Instance.GetNode(id);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return null;
            }
        }

        /// <summary>
        /// Check whether Number of Registered Projectors is at limit.
        /// </summary>
        /// <returns>true indicates it's at the limit, false if not.</returns>
        public bool IsProjectorMaxOver()
        {
            return ProjectorManager.Instance.IsProjectorMaxRegistered;
        }

        /// <summary>
        /// Check whether Number of registered group is at the limit. 
        /// </summary>
        /// <returns>true if at the limit，false if not.</returns>
        public bool IsGroupMaxOver()
        {
            return ProjectorManager.Instance.IsGroupMaxRegistered;
        }
        #endregion

        #region GroupInfo
        /// <summary>
        /// Create Information of the Group.
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="memo">Memo</param>
        /// <param name="isCamera">IsCamera</param>
        /// <param name="groupInfo">Information of the Group that created.</param>
        /// <returns>ErrorID</returns>
        public ErrorId CreateGroupInfo(string name, string memo, bool isCamera , out GroupInfo groupInfo)
        {
            try
            {
                return ProjectorManager.Instance.CreateGroupInfo(name, memo, isCamera, out groupInfo);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                groupInfo = null;
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Create Information of the Group.
        /// </summary>
        /// <param name="name">Group Name</param>
        /// <param name="memo">Memo</param>
        /// <param name="ipAddress">IP Address</param>
        /// <param name="category">Category</param>
        /// <param name="groupInfo">Created Group Information.</param>
        /// <returns>ErrorID</returns>
        public ErrorId CreateGroupInfo(string name, string memo, string ipAddress, int category, out GroupInfo groupInfo)
        {
            try
            {
                return ProjectorManager.Instance.CreateGroupInfo(name, memo, ipAddress, category, out groupInfo);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                groupInfo = null;
                return ErrorId.IO_READ_ERROR; //901
            }
        }
        #endregion

        #region DeviceInfoBase
        /// <summary>
        /// Check connection to the Projector
        /// </summary>
        /// <param name="ipaddress">IP Address</param>
        /// <param name="username">Username</param>
        /// <param name="password">Password</param>
        /// <param name="projectorInfo">Corresponding Projector Information</param>
        /// <returns>ErrorID</returns>
        public ErrorId TestConnection(string ipaddress, string username, string password, string pjlink_password, out DeviceInfoBase projectorInfo)
        {
            return TestConnection(ipaddress, username, password, pjlink_password, Guid.Empty, out projectorInfo);
        }

        /// <summary>
        /// Check connection to the Projector
        /// </summary>
        /// <param name="ipaddress">IP Address</param>
        /// <param name="username">Username</param>
        /// <param name="password">Password</param>
        /// <param name="orgId">Orignal Device Id</param>
        /// <param name="projectorInfo">Corresponding Projector Information</param>
        /// <returns>ErrorID</returns>
        public ErrorId TestConnection(
            string ipaddress,
            string username,
            string password,
            string pjlink_password,
            Guid orgId,                     // Original Device Id
            out DeviceInfoBase projectorInfo)
        {
            try
            {
                return ProjectorManager.Instance.TestConnection(ipaddress, username, password, pjlink_password, orgId, out projectorInfo);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                projectorInfo = null;
                return ErrorId.IO_READ_ERROR; //901
            }
        }


        /// <summary>
        /// Add projector.
        /// </summary>
        /// <param name="parentId">Parent Node ID to attach to (Root attached if Gorup Id is designated).</param>
        /// <param name="projectorInfo">Projector Information to add. </param>
        public ErrorId AddProjecter(Guid parentId, DeviceInfoBase projectorInfo)
        {
            try
            {
                return ProjectorManager.Instance.AddInfo(parentId, projectorInfo);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }

        }

        /// <summary>
        /// Add Group. (from DeviceAdd) Do not use this func from client.
        /// </summary>
        /// <param name="parentId">parent node id</param>
        /// <param name="groupInfo">GroupInfo</param>
        public ErrorId AddGroup(Guid parentId, GroupInfo groupInfo)
        {
            try
            {
                return ProjectorManager.Instance.AddInfo(parentId, groupInfo);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }

        }

        /// <summary>
        /// Import the device. (Do not use this func from client.)
        /// </summary>
        /// <param name="parentId">Parent Node ID to attach to (Root attached if Gorup Id is designated)</param>
        /// <param name="ipAddr">IP Address</param>
        /// <param name="user">User Name</param>
        /// <param name="password">Password</param>
        /// <param name="modelName">Model Name</param>
        /// <param name="deviceName">Device Name</param>
        /// <param name="softwareType">Software Type</param>
        /// <param name="memo1">Memo1</param>
        /// <param name="memo2">Memo2</param>
        /// <returns>ErrorID</returns>
        public ErrorId ImportDevice(
            Guid parentId,
            string ipAddr,
            string user,
            string password,
            string pjlink_password,
            string modelName,
            string deviceName,
            ClientSoftwareType softwareType,
            string memo1 = "",
            string memo2 = "")
        {
            return ProjectorManager.Instance.ImportDevice(parentId, ipAddr, user, password, pjlink_password, modelName, deviceName, softwareType, memo1, memo2);
        }

        /// <summary>
        /// Update password of the target device.
        /// 
        /// </summary>
        /// <param name="targetId">Target Id</param>
        /// <param name="user">User Name</param>
        /// <param name="password">Password</param>
        /// <param name="memo1">Memo1</param>
        /// <param name="memo2">Memo2</param>
        /// <returns>ErrorID</returns>
        public ErrorId ChangeDeviceAccountSetting(
            Guid targetId,
            string user,
            string password,
            string pjlink_password,
            string memo1 = "",
            string memo2 = "")
        {
            return ProjectorManager.Instance.ChangeDeviceAccountSetting(targetId, user, password, pjlink_password, memo1, memo2);
        }

        /// <summary>
        /// Move Node.
        /// </summary>
        /// <param name="targetId">Target Node Id</param>
        /// <param name="nodeId">Node ID to add subordinate</param>
        public ErrorId MoveInfo(Guid targetId, Guid nodeId)
        {
            try
            {
                return ProjectorManager.Instance.MoveInfo(targetId, nodeId);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Delete Info (Projector or Group).
        /// </summary>
        /// <param name="id">Target TreeNode Id</param>
        /// <returns>ErrorID</returns>
        public ErrorId DeleteInfo(Guid id)
        {
            try
            {
                return ProjectorManager.Instance.DeleteInfo(id);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }

        }

        /// <summary>
        /// Change Projector's info.
        /// </summary>
        /// <param name="targetId">Target Id</param>
        /// <param name="newInfo">New Information</param>
        /// <returns>ErrorID</returns>
        public ErrorId ChangeProjector(Guid targetId, DeviceInfoBase newInfo)
        {
            try
            {
                return ProjectorManager.Instance.ChangeInfo(targetId, newInfo);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Change Projector's group info.
        /// </summary>
        /// <param name="targetId">Target Id</param>
        /// <param name="ipAddr">IP Address</param>
        /// <param name="user">User Name</param>
        /// <param name="password">Password</param>
        /// <param name="modelName">Model Name</param>
        /// <param name="deviceName">Device Name</param>
        /// <param name="memo1">Memo1</param>
        /// <param name="memo2">Memo2</param>
        /// <returns>ErrorID</returns>
        public ErrorId UpdateDifferentDeviceInfo(
            Guid targetId,
            string ipAddr,
            string user,
            string password,
            string pjlink_password,
            string modelName,
            string deviceName,
            string memo1,
            string memo2)
        {
            try
            {
                return _pm.UpdateDifferentDeviceInfo(targetId, ipAddr, user, password, pjlink_password, modelName, deviceName, memo1, memo2);
            }
            catch (Exception ex)
            {
                _log.WriteTrace( ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Change Group's data.
        /// </summary>
        /// <param name="targetId">Target Id</param>
        /// <param name="newInfo">New Information</param>
        /// <returns>ErrorId</returns>
        public ErrorId ChangeGroup(Guid targetId, GroupInfo newInfo)
        {
            try
            {
                return ProjectorManager.Instance.ChangeInfo(targetId, newInfo);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }
        #endregion

        #endregion

        #region Service Dialog Monitor Function

        /// <summary>
        /// Change setting of Monitor.
        /// </summary>
        /// <param name="deviceId">Target Device ID</param>
        /// <param name="setting">Device Setting</param>
        /// <returns>ErrorID</returns>
        public ErrorId ChangeDeviceSetting(Guid deviceId, DeviceSetting setting)
        {
            try
            {
                return _pm.ChangeDeviceSetting(deviceId, setting);
           }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Check Whether Device can Communicate or not.
        /// </summary>
        /// <param name="deviceId">Target Device ID</param>
        /// <param name="isCommunicate">True if Status Update is on</param>
        /// <returns>ErrorID</returns>
        public ErrorId IsCommunicateDevice(Guid deviceId, out bool isCommunicate)
        {
            isCommunicate = false;
            try
            {
                isCommunicate = _pm.IsCommunicateDevice(deviceId);
                return ErrorId.OK;
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Update all Device Status.
        /// </summary>
        public ErrorId UpdateStatusAll()
        {
            try
            {
                return _sm.ManualUpdateStatusAll();
            }
            catch (Exception ex)
            {

                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Update status of the specified device.
        /// </summary>
        /// <param name="projectorId">Target Projector Id</param>
        public ErrorId UpdateStatus(Guid projectorId)
        {
            try
            {
                return _pm.UpdateStatus(projectorId);
            }
            catch (Exception ex)
            {

                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// 滞留中のステータス更新を指定した時間後に再開します
        /// </summary>
        /// <param name="delayMinute">遅らせたい分</param>
        /// <returns>ステータス更新処理を再開する日時
        /// "yyyy/MM/dd HH:mm"</returns>
        public ErrorId DelayUpdateStatus(int delayMinute, out string nextTiming)
        {
            try
            {
                return _sm.DelayUpdateStatus(delayMinute, out nextTiming);
            }
            catch (Exception ex)
            {
                nextTiming = "";
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// ステータス更新を停止します
        /// </summary>
        public ErrorId StopUpdateStatus()
        {
            try
            {
                return _sm.StopUpdateStatus();
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// ステータス更新を停止し、一定時間後に再開する予約をします
        /// </summary>
        /// <param name="delayMinute">ステータス更新を再開する時間</param>
        /// <param name="nextTiming">ステータス更新を再開する日時
        /// "yyyy/MM/dd HH:mm"</param>
        /// <returns>ErrorID</returns>
        public ErrorId StopAndDelayUpdateStatus(int delayMinute, out string nextTiming)
        {
            try
            {
                return _sm.StopAndDelayUpdateStatus(delayMinute, out nextTiming);
            }
            catch (Exception ex)
            {
                nextTiming = "";
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// ステータス更新の予約をしている場合のキャンセル
        /// </summary>
        /// <returns>ErrorID</returns>
        public ErrorId CancelDelayUpdateStatus()
        {
            try
            {
                return _sm.CancelDelayUpdateStatus();
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// DigitalLinkSwitcherのステータス更新を行います。
        /// </summary>
        /// <param name="projectorId">Target Projector Id</param>
        /// <param name="digitalLinkId">Target DigitalLinkId</param>
        public ErrorId UpdateDigitalLinkStatus(Guid projectorId, Guid digitalLinkId)
        {
            try
            {
                return _pm.UpdateDigitalLinkStatus(projectorId, digitalLinkId);
            }
            catch (Exception ex)
            {

                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Reset Parts Used Time
        /// </summary>
        /// <param name="projectorId">Target Projector Id</param>
        /// <param name="partsDefId">Target Part Id</param>
        public ErrorId ResetPartsUsedTime(Guid projectorId, string partsDefId)
        {
            try
            {
                return _pm.ResetPartsUsedtime(projectorId, partsDefId);
            }
            catch (Exception ex)
            {

                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }
        #endregion

        #region Service Dialog ErrorLog Function
        /// <summary>
        /// Load ErrorLog Information. Do not put a heavy job here.
        /// </summary>
        public ErrorId LoadErrorLog()
        {
            try
            {
                return ErrorLogManager.Instance.Load(0, (int)ConfigManager.Instance.AdvanceWarningConfig.General.HistoryRetentionCount);
            }
            catch (Exception ex)
            {

                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Clear ErrorLog Information.
        /// </summary>
        /// <returns>ErrorID</returns>
        public ErrorId ClearErrorLog()
        {
            try
            {
                return ErrorLogManager.Instance.ClearAllLog();
            }
            catch (Exception ex)
            {

                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }
        #endregion

        #region Service Dialog MailLog Function
        /// <summary>
        /// Get Notification Mail History of the Target Device.
        /// </summary>
        /// <param name="targetProjectorInfo">Target Projector Information</param>
        /// <param name="notificationMailContentList">Notification Mail List</param>
        public ErrorId GetNotificationMailList(DeviceInfoBase targetProjectorInfo, out List<NotificationMailContent> notificationMailContentList)
        {
            notificationMailContentList = new List<NotificationMailContent>();
            try
            {
                return NotificationMailHistoryManager.Instance.GetTargetNotificationMailList(targetProjectorInfo, 0, AppConfigManager.Instance.Config.MailLogLoadMaxCount, out notificationMailContentList);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }
        #endregion

        #region Common Definition File Operation
        /// <summary>
        /// Obtains the Language that is set the system to use.
        /// </summary>
        /// <returns>Language management type of the system is being used.</returns>
        public LanguageKind GetLanguage()
        {
            return _sm.GetLanguage();
        }

        /// <summary>
        /// Obtains the file version of definition file.
        /// </summary>
        /// <param name="rootFolder">Folder path that has definition files (model and language components)</param>
        /// <param name="ver">Version of definition file</param>
        /// <returns>Error ID.</returns>
        public ErrorId GetDefinitionFileVersion(string rootFolder, out System.Version ver)
        {
            return _sm.GetDefinitionFileVersion(rootFolder, out ver);
        }

        /// <summary>
        /// Obtains the file version (String Type) of definition file.
        /// </summary>
        /// <param name="rootFolder">Folder path that has definition files (model and language components)</param>
        /// <returns>Version number (string).
        /// When a format is "Ver. XX.YY.ZZZ","XX" is Major version and "Y" is Minor version and ZZZ is Build number.
        /// If it fails, the ""(empty string) is returned.</returns>
        public string GetDefinitionFileVersionString(string rootFolder)
        {
            string ret = string.Empty;
            Version ver;

            if (GetDefinitionFileVersion(rootFolder, out ver) == ErrorId.OK)
            {
                if (null != ver) { ret = String.Format("Ver. {0}.{1}.{2}", ver.Major, ver.Minor, ver.Build); }
            }

            return ret;
        }

        /// <summary>
        /// Obtains the definition file infomation.
        /// </summary>
        /// <param name="version">Version of definition file</param>
        /// <param name="files">List of url path of definition file</param>
        /// <returns>Error ID.
        /// <para>ErrorID.OK : Succeeded</para>
        /// <para>ErrorID.IO_READ_ERROR : Abort by IO Exception</para></returns>
        public ErrorId GetDefinitionInfos(out System.Version version, out List<string> files)
        {
            version = null;
            files = null;
            try
            {
                var error = GetDefinitionFileVersion(ApplicationInfo.DefinitionsFileFolder, out version);
                if (error != ErrorId.OK)
                {
                    return error;
                }

                files = _sm.GetDefinitionFiles();

                return ErrorId.OK;
            }
            catch (Exception ex)
            {

                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }
        #endregion

        #region Updated Date

        /// <summary>
        /// Returns date of the last status update.
        /// </summary>
        public DateTime GetLastUpdateDate()
        {
            return _sm.LastExecuteDate;
        }

        /// <summary>
        /// Returns Service's date.
        /// </summary>
        /// <returns>Service's date</returns>
        public DateTime GetServiceDateTime()
        {
            return _sm.GetServiceDateTime();
        }
        #endregion

        #region ErrorLog's Read/Unread Status
        /// <summary>
        /// Update State of ErrorLog.
        /// </summary>
        /// <param name="error_id">ErrorLog Id</param>
        /// <param name="status">Status</param>
        /// <returns>ErrorID</returns>
        public ErrorId SetReadStatus(Guid error_id, ErrorReadInfo.Status status)
        {
            return _lm.SetReadStatus(error_id, status);
        }
        #endregion

        #region Notification Test

        /// <summary>
        /// Send Mail for Testing.
        /// </summary>
        /// <param name="config">Config to use for Health Check.</param>
        /// <returns>ErrorID</returns>
        public ErrorId TestMail(MailConfig config)
        {
            try
            {
                return _sm.TestMail(config);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Send Snmp Trap for Testing.
        /// </summary>
        /// <param name="config">Config to use for Health Check</param>
        public ErrorId TestSnmp(SnmpTrapType type, SnmpConfig config)
        {
            try
            {
                return _sm.TestSnmp(type, config);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }
        #endregion

        #region Dashboard
        #region Combo box on Dashboard area

        /// <summary>
        /// Get The Recent Error Device List.
        /// </summary>
        public Dictionary<DeviceInfoBase, double> GetErrorOccurDeviceList()
        {
            try
            {
                Dictionary<Guid, double> list = _lm.GetErrorOccurDeviceList();
                return convertDeviceIdToDeviceInfoBase(list);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return new Dictionary<DeviceInfoBase, double>();
            }
        }

        /// <summary>
        /// Get The latest list of warning device.
        /// </summary>
        public Dictionary<DeviceInfoBase, double> GetWarningOccurDeviceList()
        {
            try
            {
                Dictionary<Guid, double> list = _lm.GetWarningOccurDeviceList();
                return convertDeviceIdToDeviceInfoBase(list);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return new Dictionary<DeviceInfoBase, double>();
            }
        }
        #endregion
        #endregion

        #region Temperatura
        /// <summary>
        /// Returned a Temperatura log list.
        /// </summary>
        /// <param name="deviceId">対象のデバイス</param>
        public TemperatureHistoryList GetTemperatureHistoryList(Guid deviceId)
        {
            return _sm.GetTemperatureHistoryList(deviceId);
        }

        /// <summary>
        /// Returned today's Temperatura log list.
        /// </summary>
        /// <param name="deviceId">対象のデバイス</param>
        public TemperatureHistoryList GetTemperatureTodayHistoryList(Guid deviceId)
        {
            return _sm.GetTemperatureTodayHistoryList(deviceId);
        }

        /// <summary>
        /// Returns logs of Temperatura (excluding today).
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        /// <returns>ログの文字列。一つのログにつき1のインデックスが割り当てられている。</returns>
        public List<string> GetTemperaturePastHistoryLog(Guid deviceId)
        {
            return _sm.GetTemperaturePastHistoryLog(deviceId, false);
        }

        /// <summary>
        /// Gets a sequential data of temperature that for display on a screen.
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        /// <returns>List of history data.</returns>
        public TemperatureHistoryList GetTemperatureMonitorList(Guid deviceId)
        {
            return _sm.GetTemperatureMonitorList(deviceId);
        }
        #endregion

        #region VoltageLog
        /// <summary>
        /// Returned a AC Voltage log list.
        /// </summary>
        /// <param name="deviceId">対象のデバイス</param>
        public ACVoltageHistoryList GetVoltageHistoryList(Guid deviceId)
        {
            return _sm.GetACVoltageHistoryList(deviceId);
        }

        /// <summary>
        /// Returned today's AC Voltage log list.
        /// </summary>
        /// <param name="deviceId">対象のデバイス</param>
        public ACVoltageHistoryList GetACVoltageTodayHistoryList(Guid deviceId)
        {
            return _sm.GetACVoltageTodayHistoryList(deviceId);
        }

        /// <summary>
        /// Returns logs of voltage history (excluding today).
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        /// <returns>ログの文字列。一つのログにつき1のインデックスが割り当てられている。</returns>
        public List<string> GetACVoltagePastHistoryLog(Guid deviceId)
        {
            return _sm.GetACVoltagePastHistoryLog(deviceId, false);
        }

        /// <summary>
        /// Gets voltage sequential data for display on a screen.
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        /// <returns>List of history data.</returns>
        public ACVoltageHistoryList GetVoltageMonitorList(Guid deviceId)
        {
            return _sm.GetACVoltageMonitorList(deviceId);
        }
        #endregion

        #region CurrentLog
        /// <summary>
        /// Returns current log list.
        /// </summary>
        /// <param name="deviceId">対象のデバイス</param>
        public ACCurrentHistoryList GetACCurrentHistoryList(Guid deviceId)
        {
            return _sm.GetACCurrentHistoryList(deviceId);
        }

        /// <summary>
        /// Returns today's current log list.
        /// </summary>
        /// <param name="deviceId">対象のデバイス</param>
        public ACCurrentHistoryList GetACCurrentTodayHistoryList(Guid deviceId)
        {
            return _sm.GetACCurrentTodayHistoryList(deviceId);
        }

        /// <summary>
        /// Returns logs of current history (excluding today).
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        /// <returns>ログの文字列。一つのログにつき1のインデックスが割り当てられている。</returns>
        public List<string> GetACCurrentPastHistoryLog(Guid deviceId)
        {
            return _sm.GetACCurrentPastHistoryLog(deviceId, false);
        }
        #endregion

        #region BrightnessLog
        /// <summary>
        /// Returns the brightness history list.
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        public BrightnessHistoryList GetBrightnessHistoryList(Guid deviceId)
        {
            return _sm.GetBrightnessHistoryList(deviceId);
        }

        /// <summary>
        /// Returns today's brightness history list.
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        public BrightnessHistoryList GetBrightnessTodayHistoryList(Guid deviceId)
        {
            return _sm.GetBrightnessTodayHistoryList(deviceId);
        }

        /// <summary>
        /// Returns brightness history log (excluding today).
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        /// <returns>ログの文字列。一つのログにつき1のインデックスが割り当てられている。</returns>
        public List<string> GetBrightnessPastHistoryLog(Guid deviceId)
        {
            return _sm.GetBrightnessPastHistoryLog(deviceId, false);
        }

        /// <summary>
        /// BrightnessSensor用 - Gets list of light drive history.
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        public BrightnessSensorLightDriveHistoryList GetBrightnessSensorLightDriveHistoryList(Guid deviceId)
        {
            return _sm.GetBrightnessSensorLightDriveHistoryList(deviceId);
        }

        /// <summary>
        /// BrightnessSensor用 - Gets list of today's light drive history.
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        public BrightnessSensorLightDriveHistoryList GetBrightnessSensorLightDriveTodayHistoryList(Guid deviceId)
        {
            return _sm.GetBrightnessSensorLightDriveTodayHistoryList(deviceId);
        }

        /// <summary>
        /// BrightnessSensor用 - Gets light drive history log (excluding today).
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        /// <returns>ログの文字列。一つのログにつき1のインデックスが割り当てられている。</returns>
        public List<string> GetBrightnessSensorLightDrivePastHistoryLog(Guid deviceId)
        {
            return _sm.GetBrightnessSensorLightDrivePastHistoryLog(deviceId, false);
        }

        /// <summary>
        /// Convert from the data of Brightness sensor light drive history to header information of CSV format.
        /// </summary>
        /// <param name="deviceHistory">Target History.</param>
        /// <returns>ヘッダー情報。</returns>
        public string GetBrightnessSensorLightDriveHistoryHeader(BrightnessSensorLightDriveHistoryList deviceHistory)
        {
            return _sm.GetBrightnessSensorLightDriveHistoryHeader(deviceHistory);
        }

        /// <summary>
        /// Convert from the data of Brightness sensor light drive history to header information of CSV format.(excluding today).
        /// </summary>
        /// <param name="deviceId">対象のデバイス。</param>
        /// <returns>ヘッダー情報。</returns>
        public string GetBrightnessSensorLightDriveHistoryHeaderFromPastHistory(Guid deviceId)
        {
            return _sm.GetBrightnessSensorLightDriveHistoryHeaderFromPastHistory(deviceId);
        }

        /// <summary>
        /// Convert from the data of Brightness sensor light drive history to data of CSV format.
        /// </summary>
        /// <param name="deviceHistory">Target History.</param>
        /// <param name="history">Record to convert into csv</param>
        /// <returns>data</returns>
        public string GetBrightnessSensorLightDriveHistoryData(BrightnessSensorLightDriveHistoryList deviceHistory, BrightnessSensorLightDriveHistory history)
        {
            return _sm.GetBrightnessSensorLightDriveHistoryData(deviceHistory, history);
        }
        
        #endregion

        #region FanLog
        /// <summary>
        /// Returns detailed fan history list.
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        public FanInfoHistoryList GetFanInfoHistoryList(Guid deviceId)
        {
            return _sm.GetFanInfoHistoryList(deviceId);
        }

        /// <summary>
        /// Returns today's detailed fan history list.
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        public FanInfoHistoryList GetFanInfoTodayHistoryList(Guid deviceId)
        {
            return _sm.GetFanInfoTodayHistoryList(deviceId);
        }

        /// <summary>
        /// Returns detailed fan log (excluding today)
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        /// <returns>ログの文字列。一つのログにつき1のインデックスが割り当てられている。</returns>
        public List<string> GetFanInfoPastHistoryLog(Guid deviceId)
        {
            return _sm.GetFanInfoPastHistoryLog(deviceId, false);
        }
        #endregion

        #region OsdLog
        /// <summary>
        /// Retrieves Configure menu History List.
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        public MenuSettingsHistoryList GetMenuSettingsHistoryList(Guid deviceId)
        {
            return _sm.GetMenuSettingsHistoryList(deviceId);
        }

        /// <summary>
        /// Returns Configure menu history list of today.
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        public MenuSettingsHistoryList GetMenuSettingsTodayHistoryList(Guid deviceId)
        {
            return _sm.GetMenuSettingsTodayHistoryList(deviceId);
        }

        /// <summary>
        /// Returns Configure menu history log (excluding today)
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        /// <returns>ログの文字列。一つのログにつき1のインデックスが割り当てられている。</returns>
        public List<string> GetMenuSettingsPastHistoryLog(Guid deviceId)
        {
            return _sm.GetMenuSettingsPastHistoryLog(deviceId, false);
        }
        #endregion

        #region Device control.
        /// <summary>
        /// デバイスコントロールのリクエストを要求する
        /// </summary>
        /// <param name="reqList">コントロールリクエスト用リスト</param>
        /// <param name="requestId">コントロールリクエストID</param>
        /// <returns>ERRORID</returns>
        public ErrorId RequestDeviceControl(List<ControlRequestData> reqList, out Guid requestId)
        {
            requestId = Guid.Empty;

            try
            {
                return _sm.RequestDeviceControl(reqList, out requestId);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }
        #endregion

        #region MaintenanceInformation
        #region Maintenance Setting
        /// <summary>
        /// Gets Maintenance information.
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        /// <param name="setting">Maintenance Setting Data．In case of error, return null.</param>
        /// <returns>ErrorID</returns>
        public ErrorId GetMaintenanceSetting(Guid deviceId, out MaintenanceSetting setting)
        {
            setting = null;
            try
            {
                return _sm.GetMaintenanceSetting(deviceId, out setting);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Sets Maintenance information. Only the parts being changed are updated on the target device.
        /// </summary>
        /// <param name="deviceId">Target Device Id</param>
        /// <param name="changePartsList">Parts List requested to change</param>
        /// <returns>ErrorID</returns>
        public ErrorId SetMaintenanceSetting(Guid deviceId, List<PartsMaintenanceSetting> changePartsList)
        {
            try
            {
                return _pm.SetMaintenanceSetting(deviceId, changePartsList);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// It will acquire the default setting information of the specified model.
        /// </summary>
        /// <param name="modelName">Model name</param>
        /// <param name="setting">Maintenance setting data</param>
        /// <param name="modelInfo">Definition information</param>
        /// <returns>Error Id.<para> ErrorId.OK:Successful</para><para>ErrorId.IO_READ_ERROR:Terminate with IO exception</para></returns>
        public ErrorId GetDefaultMaintenanceSetting(string modelName, out MaintenanceSetting setting, out ModelInformation.ModelInfo modelInfo)
        {
            setting = null;
            modelInfo = null;
            try
            {
                return _sm.GetDefaultMaintenanceSetting(modelName, out setting, out modelInfo);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }
        #endregion
        #endregion

        #region NetworkCamera
        /// <summary>
        /// Connect again to Network-Camera.
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="networkCamera">Network-camera info</param>
        /// <returns>ErrorID</returns>
        public ErrorId NetworkCameraTestConnection(Guid deviceId, NetworkCameraInfo networkCamera)
        {
            try
            {
                return _pm.NetworkCameraTestConnection(deviceId, networkCamera);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Addition of Network-Camera.
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="networkCamera">Network-camera info</param>
        /// <returns>ErrorID</returns>
        public ErrorId AddNetworkCamera(Guid deviceId, NetworkCameraInfo networkCamera)
        {
            try
            {
                return _pm.AddNetworkCamera(deviceId, networkCamera);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Deletion of Network-Camera.
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="networkCameraId">Network-camera ID</param>
        /// <returns>ErrorID</returns>
        public ErrorId DeleteNetworkCamera(Guid deviceId, Guid networkCameraId)
        {
            try
            {
                return _pm.DeleteNetworkCamera(deviceId, networkCameraId);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Change Network-Camera info.
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="networkCamera">Network-camera info</param>
        /// <returns>ErrorID</returns>
        public ErrorId ChangeNetworkCameraInfo(Guid deviceId, NetworkCameraInfo networkCamera)
        {
            try
            {
                return _pm.ChangeNetworkCamera(deviceId, networkCamera);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Get image of Network-Camera.
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="networkCameraId">Network-camera ID</param>
        /// <returns>ErrorID</returns>
        public ErrorId NetworkCameraGetImage(Guid deviceId, Guid networkCameraId)
        {
            try
            {
                return _pm.NetworkCameraGetImage(deviceId, networkCameraId);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Get image of remote preview.
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <returns>ErrorID</returns>
        public ErrorId RemotePreviewGetImage(Guid deviceId)
        {
            try
            {
                return _pm.RemotePreviewGetImage(deviceId);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Modification of information of Ethernet channel setup of Digital input-output.
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="networkCameraId">Network-camera ID</param>
        /// <param name="dioSetting">information of Ethernet channel of Digital input-output</param>
        /// <returns>ErrorID</returns>
        public ErrorId ChangeDioSetting(Guid deviceId, Guid networkCameraId, DioSetting dioSetting)
        {
            try
            {
                return _pm.ChangeDioSetting(deviceId, networkCameraId, dioSetting);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Acquisition of DIO latest judging information.
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="networkCameraId">Network-camera ID</param>
        /// <returns>ErrorID</returns>
        public ErrorId GetDioResult(Guid deviceId, Guid networkCameraId, out DioResult dioResult)
        {
            try
            {
                dioResult = _sm.GetDioResult(deviceId, networkCameraId);
                return ((null == dioResult) ? ErrorId.PULUGGED_CAMERA_LOG_NOT_FOUND : ErrorId.OK);    //16002
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                dioResult = null;
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Acquisition of DIO judging information from history.
        /// </summary>
        /// <param name="resultId">Result ID</param>
        /// <returns>ErrorID</returns>
        public ErrorId GetDioResultHistory(Guid resultId, out DioResult dioResult)
        {
            try
            {
                dioResult = _sm.GetDioResultHistory(resultId);
                return ((null == dioResult) ? ErrorId.PULUGGED_CAMERA_LOG_HISTORY_NOT_FOUND : ErrorId.OK);  //16003
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                dioResult = null;
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Acquisition of DIO latest judging information of popup setting.
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="networkCameraId">Network-camera ID</param>
        /// <returns>ErrorID</returns>
        public ErrorId GetDioPopupResult(Guid deviceId, Guid networkCameraId, out DioResult dioResult)
        {
            try
            {
                dioResult = _sm.GetDioPopupResult(deviceId, networkCameraId);
                return ((null == dioResult) ? ErrorId.PULUGGED_CAMERA_LOG_NOT_FOUND : ErrorId.OK);  //16002
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                dioResult = null;
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Acquisition of DIO judging information of popup setting from history.
        /// </summary>
        /// <param name="resultId">Result ID</param>
        /// <returns>ErrorID</returns>
        public ErrorId GetDioPopupResultHistory(Guid resultId, out DioResult dioResult)
        {
            try
            {
                dioResult = _sm.GetDioPopupResultHistory(resultId);
                return ((null == dioResult) ? ErrorId.PULUGGED_CAMERA_LOG_HISTORY_NOT_FOUND : ErrorId.OK);   //16003
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                dioResult = null;
                return ErrorId.IO_READ_ERROR; //901
            }
        }
        #endregion

        #region Digital Link Switcher
        /// <summary>
        /// 接続確認
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="digitalLink">DigitalLinkSwitcher Information</param>
        /// <returns>ErrorID</returns>
        public ErrorId DigitalLinkSwitcherTestConnection(Guid deviceId, DigitalLinkSwitcherInfo digitalLink)
        {
            try
            {
                return _pm.DigitalLinkSwitcherTestConnection(deviceId, digitalLink);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// DigitalLinkSwitcherの追加
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="digitalLink">DigitalLinkSwitcher Information</param>
        /// <returns>ErrorID</returns>
        public ErrorId AddDigitalLinkSwitcher(Guid deviceId, DigitalLinkSwitcherInfo digitalLink)
        {
            try
            {
                return _pm.AddDigitalLinkSwitcher(deviceId, digitalLink);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// DigitalLinkSwitcherの削除
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="digitalLinkId">DigitalLink ID</param>
        /// <returns>ErrorID</returns>
        public ErrorId DeleteDigitalLinkSwitcher(Guid deviceId, Guid digitalLinkId)
        {
            try
            {
                return _pm.DeleteDigitalLinkSwitcher(deviceId, digitalLinkId);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// DigitalLinkSwitcher情報の変更
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="digitalLink">DigitalLink Information</param>
        /// <returns>ErrorID</returns>
        public ErrorId ChangeDigitalLinkSwitcherInfo(Guid deviceId, DigitalLinkSwitcherInfo digitalLink)
        {
            try
            {
                return _pm.ChangeDigitalLinkSwitcher(deviceId, digitalLink);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }
        #endregion

        #region Pj Link state retrieval Category number reference
        /// <summary>
        /// PJLink acquisition status category number reference
        /// </summary>
        /// <returns>Category number</returns>
        public int GetPjLinkCategoryNumber()
        {
            return _sm.GetPjLinkCategoryNumber();
        }
        #endregion

        #region プッシュ通知用ユーザ設定
        /// <summary>
        /// プッシュ通知ユーザ設定を取得
        /// </summary>
        /// <param name="deviceIdList">プッシュ通知ユーザ設定リスト</param>
        /// <returns>ERRORID</returns>
        public ErrorId GetPushNotificationStatus(out List<Guid> deviceIdList)
        {
            deviceIdList = new List<Guid>();

            try
            {
                return _sm.GetPushNotificationStatus(out deviceIdList);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        #endregion

        #region IXRITEC
        /// <summary>
        /// Notice of spool notices file schedule command.
        /// </summary>
        /// <returns>ErrorID</returns>
        public ErrorId NotifyUpdateCommandScheduleToIxritecScheduler()
        {
            try
            {
                return _sm.NotifyUpdateCommandScheduleToIxritecScheduler();
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Gives notice of instruction schedule to SWA700.
        /// </summary>
        public void NotifySetCommandScheduleToSwa700()
        {
            try
            {
                _sm.NotifySetCommandScheduleToSwa700();
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
            }
        }

        /// <summary>
        /// Give notice of command schedule to IXRITEC_Scheduler.
        /// </summary>
        /// <returns>ErrorID</returns>
        public ErrorId NotifySetCommandScheduleToIxritecScheduler()
        {
            try
            {
                return _sm.NotifySetCommandScheduleToIxritecScheduler();
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Notifies the timing of executing the update information of projector
        /// </summary>
        public void NotifyProjectorUpdateinfoFinished()
        {
            try
            {
                _pm.NotifyProjectorUpdateinfoFinished();
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
            }
        }
        #endregion

        #region GeoCUK
        /// <summary>
        /// Get projector list fit condition.
        /// </summary>
        /// <returns>Error ID</returns>
        public ErrorId GetGeoCukProjectList()
        {
            try
            {
                return _pm.RequestCukGetProjectList();
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Request the RMIA information to GeoCUK Web Service.
        /// </summary>
        /// <returns>Error ID</returns>
        public ErrorId GeoCukGetRMIAInformation()
        {
            try
            {
                return _pm.RequestCukGetRMIAInformation();
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Request the GeoCUK starting to the Lamp Server.
        /// </summary>
        /// <returns>ErrorID</returns>
        public ErrorId RequestCukServiceStart()
        {
            try
            {
                return _pm.RequestCukServiceStart();
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Request the stopping of GeoCUK to the Lamp Server.
        /// </summary>
        /// <returns>ErrorID</returns>
        public ErrorId RequestCukServiceEnd()
        {
            try
            {
                return _pm.RequestCukServiceEnd();
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Request the recalibration to Lamp Server
        /// </summary>
        /// <returns>ErrorID</returns>
        public ErrorId GeoCukRecalibrationRequest()
        {
            try
            {
                return _pm.GeoCukRecalibrationRequest();
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Checks the status of webservice (GeoCUK).
        /// </summary>
        /// <returns>Error ID</returns>
        public ErrorId CheckCukWebServiceState()
        {
            try
            {
                return _pm.CheckCukWebServiceState();
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Gets the CUK adjust history.
        /// </summary>
        /// <param name="historyList">CUK adjust history list</param>
        /// <returns>ErrorID</returns>
        public ErrorId GetGeoCukAdjustmentHistory(out List<CukAdjustmentResultHistory> historyList)
        {
            historyList = new List<CukAdjustmentResultHistory>();
            try
            {
                return _sm.GetCukAdjustmentHistory(out historyList);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Sets CUK adjust history.
        /// </summary>
        /// <param name="history">history</param>
        /// <returns>ErrorID</returns>
        public ErrorId SetGeoCukAdjustmentHistory(CukAdjustmentResultHistory history)
        {
            try
            {
                return _sm.SetCukAdjustmentHistory(history);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Saves CUK adjust history.
        /// </summary>
        /// <returns>ErrorID</returns>
        public ErrorId SaveGeoCukAdjustmentHistory()
        {
            try
            {
                return _sm.SaveCukAdjustmentHistory();
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Requests misalignment.
        /// </summary>
        /// <returns>Error ID</returns>
        public ErrorId SetGeoCukMisalignmentRequest()
        {
            try
            {
                return _pm.SetGeoCukMisalignmentRequest();
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        #endregion

        #region IXRITEC Scheduler 設定情報取得

        /// <summary>
        /// スケジュール設定情報リストを設定する。
        /// </summary>
        /// <param name="lstInfo">スケジュール設定情報リスト</param>
        /// <returns>ErrorID</returns>
        public ErrorId SetIXRITECScheduleListInfo(List<IxritecScheduleInfo> lstInfo)
        {
            try
            {
                return _pm.SetIXRITECScheduleListInfo(lstInfo);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        #endregion

        #region GeoCUK/RMIA 調整結果登録

        /// <summary>
        /// Sets CUK adjustment results to device status of Cup and error log.
        /// </summary>
        /// <param name="mailInfo">Notification Mail information of CUK adjustment results</param>
        /// <param name="pJList">Projector list</param>
        /// <param name="incidentInfoList">Incident list</param>
        public void SetCukAdjustmentResult(CukAdjustmentResultMailInfo mailInfo, List<string> pJList, List<IncidentInfo> incidentInfoList)
        {
            try
            {
                List<DeviceErrorStatus> deviceHistoryList = _pm.CreateDeviceErrorStatusList(pJList, incidentInfoList);

                // Recreate Error log
                _pm.RegisterCUKAdjustmentResultToErrorLog(deviceHistoryList);

                // Create Notification mail information
                CukAdjustmentResultInfo cukAdjustmentResultInfo = new CukAdjustmentResultInfo(mailInfo, deviceHistoryList);

                // Switch-over the Device history to adjustment results of cup.
                _sm.SetCukAdjustmentResult(cukAdjustmentResultInfo);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
            }
        }

        /// <summary>
        /// Obtains error status from cup adjustment results of device history.
        /// </summary>
        /// <param name="Id">Device ID</param>
        /// <returns>CUKError state List</returns>
        public List<ErrorStatus> GetCukErrorStatus(Guid Id)
        {
            return _sm.GetCukErrorStatus(Id);
        }
        #endregion

        #region Lamp server Co-operation

        #region Lamp Server Operating Information Acquisition

        /// <summary>
        /// Acquires operating information of Lamp Server Function.
        /// </summary>
        /// <returns>
        /// Operating conditions
        /// <para>[true]: In operation</para>
        /// <para>[false]: Not in operation</para>
        /// </returns>
        public bool GetLsStateInfo()
        {
            return _sm.GetLsStateInfo();
        }

        #endregion

        #region List acquisition of BackUp data file

        /// <summary>
        /// Acquires file list of Lamp server Backup directory.
        /// </summary>
        /// <param name="backupDir">Backup directory path</param>
        /// <returns>File List of Backup directory.</returns>
        public List<string> GetLsBackUpDirectoryFileList(out string backupDir)
        {
            return _sm.GetLsBackUpDirectoryFileList(out backupDir);
        }

        /// <summary>
        /// For backup data download. Acquires the backup file list.
        /// </summary>
        /// <returns>File List of the Backup directory.</returns>
        public List<string> GetLsBackupFileList()
        {
            return _sm.GetLsBackupFileList();
        }

        #endregion

        #region 1. Backup data (closing at tome of Lamp Server)

        /// <summary>
        /// It creates selected files and compression file for 1. Backup data.
        /// </summary>
        /// <param name="downloadFile">Backup file list</param>
        /// <param name="id">As for task id for getting progress th.</param>
        /// <param name="fileName">File name</param>
        /// <param name="interval">Polling interval (ms)</param>
        /// <returns>ErrorID</returns>
        public ErrorId CreateBackupDataFile(List<string> downloadFile, out Guid id, out string fileName, out int interval)
        {
            try
            {
                return _sm.CreateBackupDataFile(downloadFile, out id, out fileName, out interval);
            }
            catch (Exception ex)
            {
                id = new Guid();
                fileName = "";
                interval = 0;
                _log.WriteTrace(ex);
                return ErrorId.LogFileMake_Failed;
            }
        }

        /// <summary>
        /// When 1 Backup data creation, it acquires proceeding situation by task id.
        /// </summary>
        /// <param name="id">task id</param>
        /// <param name="progress">Progress(%)</param>
        /// <returns>ErrorID</returns>
        public ErrorId GetCreateBackupDataFileProgress(Guid id, out int progress) 
        {
            try
            {
                progress = 0;
                return _sm.GetCreateBackupDataFileProgress(id, out progress);
            }
            catch (Exception ex)
            {
                progress = 0;
                _log.WriteTrace(ex);
                return ErrorId.LogFileMake_Failed;
            }
        }

        /// <summary>
        /// It executes the last process of downloading of 1. Backup data.
        /// </summary>
        /// <param name="id">task id</param>
        /// <param name="isCompleted">
        ///　End condition of Download
        /// <para>[true]:Download Completed</para>
        /// <para>[false]:Canceling Download</para>
        /// </param>
        /// <returns>ErrorID</returns>
        public ErrorId PostProcessBackupDataDownload(Guid id, bool isCompleted)
        {
             try
            {
                return _sm.PostProcessBackupDataDownload(id, isCompleted);
             }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.LogFilePostProcess_Failed;
            }
        }

        #endregion

        #region 2. Lamp Server Operation Information(Realtime)

        /// <summary>
        /// It creates selected files and compression file for 2. Lamp Server Operation Information.
        /// </summary>
        /// <param name="id">As for task id for getting progress th</param>
        /// <param name="fileName">File name</param>
        /// <param name="interval">Polling interval (ms)</param>
        /// <returns>ErrorID</returns>
        public ErrorId CreateLsAccumulateData(out Guid id, out string fileName, out int interval)
        {
            try
            {
                return _sm.CreateLsAccumulateData(out id, out fileName, out interval);
            }
            catch (Exception ex)
            {
                id = new Guid();
                fileName = "";
                interval = 0;
                _log.WriteTrace(ex);
                return ErrorId.LogFileMake_Failed;
            }
        }

        /// <summary>
        /// When 2. Lamp Server Operation Information creation, it acquires proceeding situation by task id.
        /// </summary>
        /// <param name="id">task id</param>
        /// <param name="progress">Progress(%)</param>
        /// <returns>ErrorID</returns>
        public ErrorId GetCreateLsAccumulateDataProgress(Guid id, out int progress)
        {
            try
            {
                progress = 0;
                return _sm.GetCreateLsAccumulateDataProgress(id, out progress);
            }
            catch (Exception ex)
            {
                progress = 0;
                _log.WriteTrace(ex);
                return ErrorId.LogFileMake_Failed;
            }
        }

        /// <summary>
        /// It executes the last process of downloading of 2. Lamp Server Operation Information(Realtime).
        /// </summary>
        /// <param name="id">task id</param>
        /// <param name="isCompleted">
        ///　End condition of downloading
        /// <para>[true]:Download Completed</para>
        /// <para>[false]:Canceling Download</para>
        /// </param>
        /// <returns>ErrorID</returns>
        public ErrorId PostProcessLsAccumulateDataDownload(Guid id, bool isCompleted)
        {
            try
            {
                return _sm.PostProcessLsAccumulateDataDownload(id, isCompleted);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.LogFilePostProcess_Failed;
            }
        }


        #endregion

        #region 3. Maintenance information collection file

        /// <summary>
        /// It creates selected files and compression file for 3. Maintenance information collection file.
        /// </summary>
        /// <param name="id">As for task id for getting progress th</param>
        /// <param name="fileName">File Name</param>
        /// <returns>ErrorID</returns>
        public ErrorId CreateMaintenanceInfoFile(out Guid id, out string fileName)
        {
            try
            {
                return _sm.CreateMaintenanceInfoFile(out id, out fileName);
            }
            catch (Exception ex)
            {
                id = new Guid();
                fileName = "";
                _log.WriteTrace(ex);
                return ErrorId.LogFileMake_Failed;
            }
        }

        /// <summary>
        /// When 3. Maintenance information collection file creation, it acquires proceeding situation by task id.
        /// </summary>
        /// <param name="id">task id</param>
        /// <param name="progress">Progress(%)</param>
        /// <param name="zipFileName">file name</param>
        /// <returns>ErrorID</returns>
        public ErrorId GetCreateMaintenanceInfoFileProgress(Guid id, out int progress, out string zipFileName)
        {
            zipFileName = String.Empty;
            try
            {
                progress = 0;
                return _sm.GetCreateMaintenanceInfoFileProgress(id, out progress, out zipFileName);
            }
            catch (Exception ex)
            {
                progress = 0;
                _log.WriteTrace(ex);
                return ErrorId.LogFileMake_Failed;
            }
        }

        /// <summary>
        /// It executes the last process of downloading of 3. Maintenance information collection file.
        /// </summary>
        /// <param name="id">task id</param>
        /// <param name="isCompleted">
        ///　End Condition of Downloading
        /// <para>[true]:Download Completed</para>
        /// <para>[false]:Canceling Download</para>
        /// </param>
        /// <returns>ErrorID</returns>
        public ErrorId PostProcessMaintenanceInfoFileDownload(Guid id, bool isCompleted)
        {
            try
            {
                return _sm.PostProcessMaintenanceInfoFileDownload(id, isCompleted);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.LogFilePostProcess_Failed;
            }
        }

        #endregion

        #endregion

        #region CU-K調整結果登録
        /// <summary>
        /// Sends GeoCUK adjustment results to SWA700.
        /// </summary>
        public void NotifyGeoCukAdjustResultToSwa700()
        {
            _sm.NotifyGeoCukAdjustResultToSwa700();
        }
        #endregion

        #region GatewaySetup

        /// <summary>
        /// Gets setup content of Gateway function.
        /// </summary>
        /// <returns>
        /// Gateway setup content<para> [null] In case of failed</para>
        /// </returns>
        public TALTEREL.GatewayConfig.GwSettingConfig GetGwSetting()
        {
            try
            {
                return _gsm.GetSetting(false);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return null;
            }
        }

        /// <summary>
        /// Sets Gateway function.
        /// </summary>
        /// <param name="config">Gateway setup content</param>
        /// <returns>
        /// Error ID
        /// </returns>
        public ErrorId SetGwSetting(TALTEREL.GatewayConfig.GwSettingConfig config)
        {
            try
            {
                return _gsm.SetSetting(config);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Gets connection information setup of Gateway function.
        /// </summary>
        /// <returns>
        /// Connection information setup content<para> [null] In case of failed</para>
        /// </returns>
        public TALTEREL.GatewayConfig.GwSettingConfig GetGwServerInfo()
        {
            try
            {
                return _gsm.GetServerInfo(false);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return null;
            }
        }

        /// <summary>
        /// Sets connection information of Gateway function.
        /// </summary>
        /// <param name="config">Configuration Connection Information of Gateway Function </param>
        /// <returns>
        /// Error ID
        /// </returns>
        public ErrorId SetGwServerInfo(TALTEREL.GatewayConfig.GwSettingConfig config)
        {
            try
            {
                return _gsm.SetServerInfo(config);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; //901
            }
        }

        /// <summary>
        /// Sets connection information of Gateway function from file data.
        /// </summary>
        /// <returns>Error ID</returns>
        public ErrorId SetGwServerInfoWithFile(string info)
        {
            try
            {
                return _gsm.SetServerInfoWithFile(info);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR; // 901
            }
        }

        /// <summary>
        /// Sets location information of Gateway function.
        /// </summary>
        /// <param name="config">Gateway settings</param>
        /// <returns>Error ID</returns>
        public ErrorId SetLocationInfo(TALTEREL.GatewayConfig.GwSettingConfig config)
        {
            try
            {
                return _gsm.SetLocationInfo(config);
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return ErrorId.IO_READ_ERROR;   // 901
            }
        }

        /// <summary>
        /// Gets connection state of Gateway function.
        /// </summary>
        /// <returns>true if connected</returns>
        public bool GetGwConnectionStatus()
        {
            try
            {
                bool isConnect;
                string message;
                _gsm.GetGwConnectStatus(out isConnect, out message);
                return isConnect;
            }
            catch (Exception ex)
            {
                _log.WriteTrace(ex);
                return false;
            }
        }
        #endregion

        #region IXRITECApi Acquisition of projector information
        /// <summary>
        /// Gets information of projector for MMCSAPI UDP packet reply.
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <returns>Projector information for reply.</returns>
        public RemoteProjectorInfo GetProjector(Guid deviceId)
        {
            return _pm.GetProjector(deviceId);
        }
        #endregion

        #region function for file sysc server
        /// <summary>
        /// Upload registration message of file sync server.
        /// </summary>
        public void UploadDatabaseSyncRegistrationData()
        {
            _sm.UploadDatabaseSyncRegistrationData(new Guid(), false, false);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Define event hanler of ProjectorManager
        /// </summary>
        private void addControllerEvent()
        {
            // Node Event
            _pm.NodeAdded += new NodeAddedEventHandler(this.ProjectorManager_NodeAdded);
            _pm.NodeRemoved += new NodeRemovedEventHandler(this.ProjectorManager_NodeRemoved);
            _pm.NodeMoved += new NodeMovedEventHandler(this.ProjectorManager_NodeMoved);
            _pm.NodeChanged += new NodeChangedEventHandler(this.ProjectorManager_NodeChanged);

            _pm.TestConnectionFinished += new TALTEREL.ProjectorInformation.TestConnectionFinishedEventHandler(ProjectorManager_TestConnectionFinished);

            _pm.PartsReset += new TALTEREL.ProjectorInformation.PartsResetEventHandler(ProjectorManager_PartReset);
            _pm.AlarmRequired += new TALTEREL.ProjectorInformation.AlarmRequiredEventHandler(ProjectorManager_AlarmRequired);

            _pm.NetworkCameraTestConnectionFinished += new TALTEREL.ProjectorInformation.NetworkCameraTestConnectionFinishedEventHandler(ProjectorManager_NetworkCameraTestConnectionFinished);
            _pm.DigitalLinkSwitcherTestConnectionFinished += new TALTEREL.ProjectorInformation.DigitalLinkSwitcherTestConnectionFinishedEventHandler(ProjectorManager_DigitalLinkSwitcherTestConnectionFinished);

            _lm.LoadCompleted += new TALTEREL.Controller.ErrorLogLoadCompletedEventHandler(ErrorLogManager_LoadCompleted);

            _sm.ActivationExpired += new TALTEREL.Controller.ActivationExpiredEventHandler(SystemManager_ActivationExpired);
            _dcm.ControlCompleted += new ControlCompletedEventHandler(DeviceControlManager_ControlCompleted);
            
        }

        /// <summary>
        /// Convert device id to device info base.
        /// </summary>
        /// <param name="list">Values by device id</param>
        /// <returns>Values by device information</returns>
        private Dictionary<DeviceInfoBase, double> convertDeviceIdToDeviceInfoBase(Dictionary<Guid, double> list)
        {
            Dictionary<DeviceInfoBase, double> dList = new Dictionary<DeviceInfoBase, double>();
            foreach (Guid id in list.Keys)
            {
                TreeNodeBase node = GetNode(id);
                if (null != node && node is DeviceInfoBase)
                {
                    dList.Add(node as DeviceInfoBase, list[id]);
                }
            }
            return dList;
        }

        #endregion

        #endregion
    }
}
