/*
 * Declares the WCF service contract through which clients reach the service: user accounts, the
 * projector and group tree, device details, licensing, maintenance, history and sensor data,
 * report files, notification settings and scheduled commands. Each operation is a separate
 * request-reply message exchange; its parameters and return value, together with any out
 * parameters, make up the wire format. Most operations take a session Guid first, so a client
 * obtains a session before calling them. Several tasks span calls: start-then-poll file builds,
 * request-then-fetch device control, and the delay, stop and cancel operations of projector info
 * updates.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteInterface.Data.Data_API;
using TALTEREL.Activation;
using TALTEREL.Configuration;
using EWS.Data;
using TALTEREL.UserList;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteInterface
{
	/// <summary>
	/// Exposing this interface as a service contract makes the method names and parameter lists the
	/// wire contract, so renaming, reordering or retyping a parameter breaks clients built against
	/// the old shape until they are rebuilt. WCF requires operation names within one contract to be
	/// unique unless OperationContract.Name is set, so an overload of any method here needs an
	/// explicit Name.
	/// </summary>
	[ServiceContract]
	public interface AwsRemoteInterface
	{
		/// <summary>
		/// Like most operations here, failure is reported through the returned ErrorId, not through
		/// a fault, so callers must check the result themselves.
		/// </summary>
		[OperationContract]
		ErrorId UpdateDeviceId( Guid sessionId, string userName, Guid deviceId );

		/// <summary>
		/// Both the authority level and the device Guid come back as out parameters. WCF carries
		/// them in the same reply message as the ErrorId, so one round trip returns all three.
		/// </summary>
		[OperationContract]
		ErrorId IsExistUser( Guid sessionId, string userName, string password, out TALTEREL.UserList.UserAuth auth, out Guid deviceId );

		[OperationContract]
		ErrorId AddUser( Guid sessionId, string userName, string password,  TALTEREL.UserList.UserAuth auth );

		[OperationContract]
		ErrorId ChangeUser( Guid sessionId, string userName, string password, TALTEREL.UserList.UserAuth auth);

		[OperationContract]
		ErrorId DeleteUser( Guid sessionId, string userName);

		/// <summary>
		/// Takes the caller's own name and authority together with the session, so the service can
		/// shape the returned list by who is asking. The list itself arrives through the out
		/// parameter.
		/// </summary>
		[OperationContract]
		ErrorId GetUserList( Guid sessionId, string userName, TALTEREL.UserList.UserAuth auth, out List<UserInfo> list);

		[OperationContract]
		ErrorId CheckUserPassword( Guid sessionId, string userName, string password);

		[OperationContract]
		ErrorId ChangeUserPassword( Guid sessionId, string userName, string oldPassword, string newPassword );

		/// <summary>
		/// Returns the tree object directly, with no ErrorId, so a failure can only show up inside
		/// the returned node or as a communication exception.
		/// </summary>
		[OperationContract]
		RemoteTreeNode GetProjectorTree( Guid session_id, ClientSoftwareType client_type );

		[OperationContract]
		RemoteProjectorInfo GetProjector( Guid session_id, Guid proj_id, GetNodeType type );

		/// <summary>
		/// The DeviceNodeType argument selects which kind of detail is filled into the out
		/// parameter.
		/// </summary>
		[OperationContract]
		ErrorId GetDeviceDetail( Guid session_id, Guid proj_id, DeviceNodeType type, out DeviceDetailInfo info );

		[OperationContract]
		List<ProjectorListInfo> GetProjectorList( Guid session_id, ClientSoftwareType client_type );

		[OperationContract]
		List<DeviceIdInfo> GetDeviceIdList( Guid session_id, ClientSoftwareType client_type );

		[OperationContract]
		GroupTreeInfo GetGroupTreeInfo( Guid session_id );

		/// <summary>
		/// Looks up a device's IP address by Guid, returning it through the out string.
		/// </summary>
		[OperationContract]
		ErrorId GetDeviceIpAddress(Guid session_id, Guid deviceId, out string ipAddress);

		[OperationContract]
		ErrorId GetAroundDeviceInfo(Guid sessionId, Guid deviceId, out RemoteAroundDeviceInfo aroundDeviceInfo);

		/// <summary>
		/// Takes no session Guid, like the other licensing operations and GetLanguage, so it can be
		/// called before a session exists.
		/// </summary>
		[OperationContract]
		RemoteActivationInfo GetActivationInfo();

		[OperationContract]
		LicenseType GetLicenseStatus();

		[OperationContract]
		ErrorId GetLicenseInfo( out RemoteLicenseInfo info );

		/// <summary>
		/// Check and Setup share the same request and result types. A caller can therefore validate
		/// a code and then apply it by sending the same request again.
		/// </summary>
		[OperationContract]
		ErrorId CheckLicenseWithCode( SetupLicenseCodeRequest req, out SetupLicenseCodeResult info );

		[OperationContract]
		ErrorId SetupLicenseWithCode( SetupLicenseCodeRequest req, out SetupLicenseCodeResult info );

		[OperationContract]
		ErrorId GetLicenseInfoAll( out RemoteLicenseInfo info, out List<LMLicense> addtionalLicenseInfo );
		
		/// <summary>
		/// The license file is named by a path string, not sent as bytes, so the service reads the
		/// file from a location it can reach.
		/// </summary>
		[OperationContract]
		ErrorId CheckLicenseWithFile( string licenseFilePath, out CheckLicenseFileResult info );

		[OperationContract]
		ErrorId SetupLicenseWithFile( string licenseFilePath, out SetupLicenseFileResult info );

		[OperationContract]
		ProjectorErrorInfo GetProjectorError( Guid session_id, Guid proj_id );

		[OperationContract]
		ProjectorErrorInfo GetProjectorErrorPlus( Guid session_id, Guid proj_id );

		[OperationContract]
		MaintenanceInfoResponse GetMaintenanceInfo( Guid session_id, Guid proj_id );

		/// <summary>
		/// Sends the list of parts whose time is to be reset and receives the updated maintenance
		/// information in the same reply.
		/// </summary>
		[OperationContract]
		MaintenanceInfoResponse ResetMaintenanceTime( Guid session_id, Guid proj_id, List<PartsInfo> parts );

		[OperationContract]
		ErrorId GetMaintenanceSetting(Guid session_id, Guid deviceId, out RemoteMaintenanceSetting setting);

		/// <summary>
		/// Sends both the setting the client started from and the edited one. The same
		/// before/changed pairing is used by the general, SNMP, mail, error, notify and temperature
		/// info setters below.
		/// </summary>
		[OperationContract]
		ErrorId SetMaintenanceSetting(Guid session_id, Guid deviceId, RemoteMaintenanceSetting oldValue, RemoteMaintenanceSetting newValue);

		/// <summary>
		/// Looks up default maintenance values by model name, not by device Guid, so it works for a
		/// model with no registered device.
		/// </summary>
		[OperationContract]
		ErrorId GetDefaultMaintenanceSetting(Guid session_id, String modelName, out RemoteMaintenanceSetting setting);

		[OperationContract]
		List<HistoryInfo> GetHistoryInfo( Guid session_id, Guid proj_id );

		/// <summary>
		/// Builds a history file for the given projector and mail Guid at the given path, reporting
		/// the outcome through FileResponse.
		/// </summary>
		[OperationContract]
		FileResponse CreateHistoryFile( Guid session_id, Guid proj_id, Guid mail_id, string path );

		[OperationContract]
		RemoteGroupInfo GetGroupInfo( Guid session_id, Guid grp_id );

		[OperationContract]
		List<SystemHistoryInfo> GetSystemHistory( Guid session_id );

		/// <summary>
		/// The needAllInfo flag switches how much the system history file contains; the same kind
		/// of boolean, named beInfoAll, is used by the per-device history file operations.
		/// </summary>
		[OperationContract]
		FileResponse CreateSystemHistoryFile( Guid session_id, string path, bool needAllInfo );

		[OperationContract]
		ErrorId  DeleteHistory( Guid session_id );

		[OperationContract]
		LastUpdateDate GetLastUpdateDate( Guid session_id );

		[OperationContract]
		LanguageInfo GetLanguage();

		[OperationContract]
		NumberUnreadErrorLogInfo GetNumberUnreadErrorLog( Guid session_id );

		[OperationContract]
		ErrorId IsExistDevice( Guid session_id, Guid proj_id );

		[OperationContract]
		FileResponse CreateAssetReportFile( Guid session_id, ClientSoftwareType client_type, string outFolder );

		[OperationContract]
		FileResponse CreateMaintenanceReportFile( Guid session_id, ClientSoftwareType client_type, MaintenanceReportSetting setting, string outFolder );

		[OperationContract]
		ErrorId GetMaintenanceReport( Guid session_id,  ClientSoftwareType client_type, MaintenanceReportSetting setting, out MaintenanceReport report );

		[OperationContract]
		RemoteApplicationInfo GetApplicationInfo();

		[OperationContract]
		ErrorId GetTemperatureTypeList(Guid session_id, Guid deviceId, out List<RemoteTemperatureType> typeList);

		/// <summary>
		/// The history query returns the readings together with the unit they are expressed in. A
		/// caller must convert using that returned unit rather than assume one.
		/// </summary>
		[OperationContract]
		ErrorId GetTemperatureHistory( Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, out List<RemoteTemperatureInfo> infoList, out TemperatureUnitType unitType);

		[OperationContract]
		ErrorId GetDeviceTemperatureHistory( Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, out List<DeviceTemperature> infoList);

		/// <summary>
		/// The monitor variants take a TimeSpan range instead of start and end times, and they also
		/// return the service's own clock. That lets the client place the window on the service's
		/// time, not its local time.
		/// </summary>
		[OperationContract]
		ErrorId GetTemperatureMonitor(Guid session_id, Guid deviceId, TimeSpan range, out List<RemoteTemperatureInfo> infoList, out TemperatureUnitType unitType, out DateTime serviceDateTime);

		[OperationContract]
		ErrorId GetVoltageHistory(Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, out List<RemoteVoltageInfo> infoList);

		[OperationContract]
		ErrorId GetVoltageMonitor(Guid session_id, Guid deviceId, TimeSpan range, out List<RemoteVoltageInfo> infoList, out DateTime serviceDateTime);

		/// <summary>
		/// Like the other per-device history file builders below, this takes no session Guid. Only
		/// the device, the time window, the output path and the beInfoAll flag are sent.
		/// </summary>
		[OperationContract]
		FileResponse CreateVoltageHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beInfoAll);

		[OperationContract]
		FileResponse CreateCurrentHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beInfoAll);

		[OperationContract]
		FileResponse CreateTemperatureHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beInfoAll);

		[OperationContract]
		FileResponse CreateBrightnessHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beInfoAll);

		[OperationContract]
		FileResponse CreateFanInfoHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beInfoAll);

		[OperationContract]
		FileResponse CreateMenuSettingsHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beInfoAll);

		[OperationContract]
		FileResponse CreateLogDataFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beInfoAll);

		[OperationContract]
		FileResponse CreateBrightnessSensorLightDriveHistoryFile(Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path, bool beInfoAll);

		[OperationContract]
		ErrorId TransferLSDownloadFile(Guid session_id, string srcFilePath, string dstFilePath);

		[OperationContract]
		FileResponse CreateAllInfoHistoryFile(Guid session_id, string path, bool beInfoAll);

		/// <summary>
		/// Pairs with the progress operation below. Both are keyed only by the session Guid, so the
		/// client starts the build here and then polls with the same session.
		/// </summary>
		[OperationContract]
		FileResponse CreateMaintenanceInfoDownLoadFile(Guid session_id, string path, bool beInfoAll);

		/// <summary>
		/// Progress comes back as an int through the out parameter while the ErrorId reports
		/// whether the query itself succeeded.
		/// </summary>
		[OperationContract]
		ErrorId GetCreateMaintenanceInfoDownLoadFileProgress(Guid session_id, out int progress);

		[OperationContract]
		FileResponse CreateMaintenanceInfoFile(Guid session_id, bool csvLog);

		[OperationContract]
		FileResponse CreateMonthlyReportFile (Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, string path);

		[OperationContract]
		DateTime GetServiceDateTime(Guid session_id);

		/// <summary>
		/// Projector info refresh is driven by this group: refresh all or a chosen list, delay by
		/// minutes, stop, stop-and-delay, and cancel a pending delay.
		/// </summary>
		[OperationContract]
		ErrorId UpdateAllProjectorInfo( Guid session_id );

		[OperationContract]
		ErrorId UpdateProjectorInfo( Guid session_id, List<Guid> deviceList );

		/// <summary>
		/// Returns the next scheduled timing as a string in the out parameter, not as a DateTime,
		/// so clients display it as given.
		/// </summary>
		[OperationContract]
		ErrorId DelayUpdateProjectorInfo( Guid session_id, int DelayMinute, out string NextTiming );

		[OperationContract]
		ErrorId StopUpdateProjectorInfo( Guid session_id );

		[OperationContract]
		ErrorId StopAndDelayUpdateProjectorInfo( Guid session_id, int DelayMinute, out string NextTiming );

		[OperationContract]
		ErrorId CancelDelayUpdateProjectorInfo(Guid session_id);

		/// <summary>
		/// Takes the same credentials and peripheral info as AddProjector, so a connection can be
		/// tried before the device is registered.
		/// </summary>
		[OperationContract]
		ErrorId StartTestConnection( Guid session_id,  Guid target_id, string ip_addr, string user, string password, string pjlink_password, RemoteAroundDeviceInfo aroundDeviceInfo );

		[OperationContract]
		ErrorId AddProjector( Guid session_id, Guid parrent_id, bool supportEws, string ip_addr, string user, string password, string pjlink_password, string memo1, string memo2, RemoteAroundDeviceInfo aroundDeviceInfo );

		[OperationContract]
		ErrorId AddGroup( Guid session_id, Guid parrent_id, string name, string memo1, bool isCamera, out Guid guid );

		[OperationContract]
		ErrorId AddRmiaGroup(Guid session_id, Guid parrent_id, string name, string memo1, string ipAddress, RmiaPeripheralCategory category, out Guid guid);

		/// <summary>
		/// The memo parameters have default values. C# fills these in at the calling site, so the
		/// defaults reach the service only for callers compiled against this interface; other
		/// clients must send the memos explicitly.
		/// </summary>
		[OperationContract]
		ErrorId ImportDevice( Guid sessionId, Guid parentId, string ipAddr, string user, string password, string pjlink_password, string modelName, string deviceName, bool supportEws, string memo1 = "", string memo2 = "" );

		[OperationContract]
		ErrorId ChangeDeviceAccountSetting( Guid sessionId, Guid targetId, string user, string password, string pjlink_password, string memo1 = "", string memo2 = "" );

		[OperationContract]
		ErrorId ChangeProjector( Guid session_id, Guid target_id, bool supportEws, string ip_addr, string user, string password, string pjlink_password, string memo1, string memo2 );

		[OperationContract]
		ErrorId ChangeGroup( Guid session_id, Guid target_id, string name, string memo1, bool isCamera );

		[OperationContract]
		ErrorId ChangeRmiaGroup(Guid session_id, Guid target_id, string name, string memo1, string ipAddress, RmiaPeripheralCategory category);

		/// <summary>
		/// Updates an existing node's address, credentials, model, name and memos in a single call.
		/// </summary>
		[OperationContract]
		ErrorId UpdateDifferentDeviceInfo(Guid sessionId, Guid targetId, string ipAddr, string user, string password, string pjlink_password, string modelName, string deviceName, string memo1, string memo2);

		[OperationContract]
		ErrorId DeleteNode( Guid session_id, Guid node_id );

		[OperationContract]
		ErrorId MoveNode(Guid session_id, Guid targetId, Guid nodeId);

		[OperationContract]
		ErrorId ChangeDeviceSetting(Guid session_id, Guid targetId, SignalControlMode mode );

		[OperationContract]
		QueryStateInfo QueryState( Guid session_id, QueryStateRequestType reqType );
		
		[OperationContract]
		ErrorId IsCommunicateDevice(Guid sessionId, Guid deviceId, out bool isCommunicate);

		/// <summary>
		/// Returns nothing. OperationContract is not marked one-way here, so the caller still waits
		/// for the service's reply; the same applies to CancelTransaction.
		/// </summary>
		[OperationContract]
		void CancelAddProjector(Guid session_id);

		[OperationContract]
		ErrorId ChangeNetworkCameraInfo(Guid sessionId, Guid deviceId, RemoteNetworkCameraInfo networkCameraInfo, bool isConnect, out Guid guid);

		[OperationContract]
		ErrorId DeleteNetworkCameraInfo(Guid sessionId, Guid deviceId, Guid targetId);

		[OperationContract]
		ErrorId NetworkCameraGetImage(Guid sessionId, Guid deviceId, Guid networkCameraId, out string imagePath);

		/// <summary>
		/// Returns an image path and a numeric status as separate out parameters alongside the
		/// ErrorId.
		/// </summary>
		[OperationContract]
		ErrorId RemotePreviewGetImage(Guid sessionId, Guid deviceId, out string imagePath, out Int32 status);

		[OperationContract]
		ErrorId GetPreviewImage(Guid sessionId, Guid deviceId, out string imagePath, out Int32 status);

		[OperationContract]
		List<DeviceSummaryListInfo> GetDeviceListSummary(Guid session_id, ClientSoftwareType client_type);

		[OperationContract]
		List<DeviceSummaryListInfo> GetDeviceListFeaturePreview(Guid session_id, ClientSoftwareType client_type);

		[OperationContract]
		ErrorId ChangeDioSetting(Guid sessionId, Guid deviceId, Guid networkCameraId, RemoteDioSetting dioSetting);

		/// <summary>
		/// Returns two results at once, the one recorded for the error and the current one. The
		/// history variant fetches a stored result by its own Guid.
		/// </summary>
		[OperationContract]
		ErrorId GetDioResult(Guid sessionId, Guid deviceId, Guid networkCameraId, out RemoteDioResult errorDioResult, out RemoteDioResult nowDioResult);

		[OperationContract]
		ErrorId GetDioResultHistory(Guid sessionId, Guid resultId, out RemoteDioResult errorDioResult);

		[OperationContract]
		ErrorId GetDioPopupResult(Guid sessionId, Guid deviceId, Guid networkCameraId, out RemoteDioResult errorDioResult, out RemoteDioResult nowDioResult);

		[OperationContract]
		ErrorId GetDioPopupResultHistory(Guid sessionId, Guid resultId, out RemoteDioResult errorDioResult);

		[OperationContract]
		ErrorId ChangeDigitalLinkSwitcherInfo(Guid sessionId, Guid deviceId, RemoteDigitalLinkSwitcherInfo digitalLinkInfo);

		[OperationContract]
		ErrorId DeleteDigitalLinkSwitcherInfo(Guid sessionId, Guid deviceId, Guid targetId);

		[OperationContract]
		ErrorId SetReadAlready( Guid session_id, Guid errorlog_id );

		[OperationContract]
		ErrorId SetUnread( Guid session_id, Guid errorlog_id );

		[OperationContract]
		GeneralSetting GetGeneralSetting( Guid session_id );

		[OperationContract]
		ErrorId SetGeneralSetting( Guid session_id, GeneralSetting before, GeneralSetting changed );

		[OperationContract]
		SnmpSetting GetSnmpSetting( Guid session_id );

		[OperationContract]   
		ErrorId SetSnmpSetting( Guid session_id, SnmpSetting before, SnmpSetting changed );

		/// <summary>
		/// Tests with the settings passed in, not the stored ones, so values can be tried before
		/// SetSnmpSetting saves them. TestMail works the same way.
		/// </summary>
		[OperationContract]
		ErrorId TestSnmp( Guid session_id, SnmpSetting snmpSetting, TrapSetting trapSetting );

		[OperationContract]   
		MailSetting GetMailSetting( Guid session_id );

		[OperationContract]   
		ErrorId SetMailSetting( Guid session_id, MailSetting before, MailSetting changed );

		[OperationContract]
		ErrorId TestMail( Guid session_id, MailSetting setting );

		[OperationContract]
		ErrorSetting GetErrorSetting( Guid session_id );

		[OperationContract]
		ErrorId SetErrorSetting( Guid session_id, ErrorSetting before, ErrorSetting changed );

		[OperationContract]
		NotifySetting GetNotifySetting( Guid session_id );

		[OperationContract]
		ErrorId SetNotifySetting( Guid session_id, NotifySetting before, NotifySetting changed );

		[OperationContract]
		GwSetting GetGwSetting(Guid session_id);

		/// <summary>
		/// Unlike the before/changed setters, this takes a single value, so nothing about the prior
		/// state reaches the service.
		/// </summary>
		[OperationContract]
		ErrorId SetGwSetting(Guid session_id, GwSetting setting);

		[OperationContract]
		GwServerInfo GetGwServerInfo(Guid session_id);

		[OperationContract]
		ErrorId SetGwServerInfo(Guid session_id, GwServerInfo setting);

		/// <summary>
		/// Reads the server info from a file named by path instead of taking it as an object.
		/// </summary>
		[OperationContract]
		ErrorId SetGwServerInfoWithFile(Guid session_id, string path);

		[OperationContract]
		ErrorId SetLocationInfo(Guid session_id, GwServerInfo setting);

		// 周囲情報設定
		[OperationContract]
		ErrorId SetTemperatureInfoSetting(Guid session_id, TemperatureInfoSetting before, TemperatureInfoSetting changed);

		[OperationContract]
		void CancelTransaction(Guid session_id);

		[OperationContract]
		ErrorId GetDefinitionInfo(Guid session_id, out DefinitionInfo info);

		/// <summary>
		/// Neither digital link status operation takes a session Guid; both address the switcher by
		/// projector and link Guid.
		/// </summary>
		[OperationContract]
		ErrorId UpdateDigitalLinkStatus(Guid projectorId, Guid digitalLinkId);

		[OperationContract]
		RemoteDigitalLinkSwitcherInfo GetDigitalLinkStatus(Guid projectorId, Guid digitalLinkId);

		/// <summary>
		/// Sends a batch of control requests. The outcomes are collected later through
		/// GetDeviceControlResult using the same session Guid, which carries no request
		/// identifiers.
		/// </summary>
		[OperationContract]
		ErrorId RequestDeviceControl(Guid session_id, List<ControlRequest> list);

		[OperationContract]
		List<ControlResponse> GetDeviceControlResult(Guid session_id);

		[OperationContract]
		ErrorId DeleteTempFileForSession(Guid sessionId);

		[OperationContract]
		ErrorId DeleteTempFile();

		[OperationContract]
		ErrorId GetPushNotificationStatus(Guid session_id,out List<Guid> list);

		[OperationContract]
		ErrorId SetGeoCukAdjustResult(Guid session_id, GeoCukResponse geoCukResponse);

		[OperationContract]
		ErrorId GetGeoCukAdjustResult(Guid session_id, out GeoCukAdjustResult geoAdjustResult);

		[OperationContract]
		ErrorId GetGeoCukProjectList(Guid session_id, out List<CukProjectList> cuk_proj_list);

		[OperationContract]
		ErrorId GetGeoCukConfiguration(Guid session_id, out GeoCukWebServiceAccountSetting geoCukWebServiceAccount);

		[OperationContract]
		ErrorId SetGeoCukConfiguration(Guid session_id, string user, string password);

		/// <summary>
		/// The Detail variant adds an out requestResult ahead of the optional parameters. The plain
		/// variant below returns only the ErrorId. Both default values are supplied at the calling
		/// site, like ImportDevice.
		/// </summary>
		[OperationContract]
		ErrorId SetGeoCukRecalibrationDetail(Guid session_id, string CukProjectName, int ApplicationID, out int requestResult, int AdjustmentItems = 0, int Target = 0);

		[OperationContract]
		ErrorId SetGeoCukRecalibration(Guid session_id, string CukProjectName, int ApplicationID, int AdjustmentItems = 0, int Target = 0);

		[OperationContract]
		ErrorId CheckGeoCukWebService(Guid session_id, out GeoCukWebServiceState cukWebServiceState);

		[OperationContract]
		ErrorId GetGeoCukAdjustmentHistory(Guid session_id, out List<GeoCukAdjustmentHistory> historyList);

		/// <summary>
		/// Shares the Detail/plain split of the recalibration pair, with AdjustmentItems but no
		/// Target.
		/// </summary>
		[OperationContract]
		ErrorId SetGeoCukMisalignmentDetail(Guid session_id, string CukProjectName, int ApplicationID, out int requestResult, int AdjustmentItems = 0);

		[OperationContract]
		ErrorId SetGeoCukMisalignment(Guid session_id, string CukProjectName, int ApplicationID, int AdjustmentItems = 0);

		[OperationContract]
		ErrorId GetGeoCukRMIAInformation(Guid session_id, out CukRMIAInformation information);

		[OperationContract]
		List<NotificationIDInfo> GetNotificationIDInfo(Guid session_id);

		[OperationContract]
		ErrorId SetProhibitionNotificationID(Guid session_id, List<string> listProhibitionID);

		[OperationContract]
		RmStateInfo GetRmStateInfo();

		/// <summary>
		/// The accumulated-data operations take no session Guid. A client lists the files, starts a
		/// build of selected files or of all of them, and polls progress with the returned data_id.
		/// It finishes by reporting completion.
		/// </summary>
		[OperationContract]
		List<string> GetAccumulateFileList( DownloadDataType data_file_type );

		[OperationContract]
		FileResponse CreateSelectAccumulateDataFile( DownloadDataType data_file_type, List<String> download_file, out Guid data_id, out int interval );

		[OperationContract]
		FileResponse CreateAccumulateDataFile( DownloadDataType data_file_type, out Guid data_id, out int interval );

		/// <summary>
		/// Must receive the data_id returned by the create call; when done it also yields the
		/// produced zip file name.
		/// </summary>
		[OperationContract]
		ErrorId GetCreateAccumulateDataFileProgress( DownloadDataType data_file_type, Guid data_id, out int progress, out string zipFileName );

		[OperationContract]
		ErrorId NotifyDownloadComplete( DownloadCompleteFileInfo info );

		[OperationContract]
		LsStateInfo GetLsStateInfo();

		/*---------------------------------------------------------
		* PJMC向けにプロジェクター情報を返却する
		---------------------------------------------------------*/
		[OperationContract]
		List<DeviceInfo> GetProjectorListForPJMC();

		/// <summary>
		/// Each schedule operation carries the full list of schedule entries in one message.
		/// </summary>
		[OperationContract]
		ErrorId SetIxritecToRMIAScheduleListInfo(Guid session_id, List<CommandListScheduleInfo> infos);	//予約コマンド情報 MMCSからRMIAに送信
		
		[OperationContract]
		ErrorId SetIxritecCommandScheduleInfo(Guid session_id, List<CommandListScheduleInfo> infos);	//予約コマンド情報 MMCSからRMIAに送信

		[OperationContract]
		ErrorId GetIxritecCommandScheduleInfo(Guid session_id, out List<CommandListScheduleInfo> schedule_info);	//予約コマンド情報 MMCSからRMIAに送信    スケジュールコマンド編集画面で使用

		/// <summary>
		/// The int action travels with the list, and the matching getter below returns both values
		/// in one reply.
		/// </summary>
		[OperationContract]
		ErrorId SetUpdateIxritecCommandScheduleInfo(Guid session_id, int action, List<CommandListScheduleInfo> infos);	//予約コマンド情報 更新

		[OperationContract]
		ErrorId GetUpdateIxritecCommandScheduleInfo(Guid session_id, out int action, out List<CommandListScheduleInfo> schedule_info);	//予約コマンド情報 MMCSからRMIAに送信
		
		[OperationContract]
		ErrorId NotifySetCommandScheduleToIxritecScheduler(Guid session_id);	//MMCSスケジューラーへの情報更新通知

		/// <summary>
		/// Takes no arguments and no session; it only signals that activation info has changed.
		/// </summary>
		[OperationContract]
		ErrorId NotifyUpdateActivationInfo();	//アクティベーション情報の更新通知

		/// <summary>
		/// Takes no session Guid, unlike the user password operations above.
		/// </summary>
		[OperationContract]
		ErrorId SetAdministratorPassword(string password);		// 管理者パスワード変更

		[OperationContract]
		string GetAdministratorPassword();		// 管理者パスワード取得デバッグ用

		/// <summary>
		/// Sends a single log string to be recorded as a log-in or log-out event.
		/// </summary>
		[OperationContract]
		ErrorId SetLogInOutEventLog(string logstring);

	}
}
