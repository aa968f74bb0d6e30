using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using TALTEREL.AwsWebService.Data;
using TALTEREL.AwsWebService.Data.Data_API;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteInterface.Data.Data_API;
using EWS.Response;

namespace TALTEREL.AwsWebService
{
    /// <summary>
    /// The web service (JSON over HTTP, /EWS/AwsWebService.svc) that the web client and PJMC call: every
    /// operation of AwsWebService except the device API below.
    /// </summary>
    [ServiceContract]
    public interface AwsWebServiceInterface
    {
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        LoginResponse Login(LoginRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void Logout(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse AddUser(AddUserRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse ChangeUser(AddUserRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse DeleteUser(DeleteUserInfo req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        UserListResponse GetUserList(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse CheckUserPassword(LoginRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse ChangeUserPassword(ChangeUserPasswordRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetProjectorTreeResponse GetProjectorTree(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ProjectorResponse GetProjector(GetNodeRequest req);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        ActivationInfoResponse GetActivationInfo();

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetLicenseStatusResponse GetLicenseStatus(LoginRequest req);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        GetLicenseInfoResponse GetLicenseInfo();

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CheckLicenseWithCodeResponse CheckLicenseWithCode(SetupLicenseCodeRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        SetupLicenseWithCodeResponse SetupLicenseWithCode(SetupLicenseCodeRequest req);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        GetLicenseInfoAllResponse GetLicenseInfoAll();

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CheckLicenseWithFileResponse CheckLicenseWithFile(CheckLicenseWithFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        SetupLicenseWithFileResponse SetupLicenseWithFile(SetupLicenseWithFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetProjectorListResponse GetProjectorList(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DeviceIpAddressResponse GetDeviceIpAddress(DeviceIpAddressRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        RemoteInterface.Data.AroundDeviceInfoResponse GetAroundDeviceInfo(AroundDeviceInfoRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ProjectorErrorResponse GetProjectorError(ProjectorRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ProjectorErrorResponse GetProjectorErrorPlus(ProjectorRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        RemoteInterface.Data.MaintenanceInfoResponse GetMaintenanceInfo(ProjectorRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ResetMaintenanceTimeResponse ResetMaintenanceTime(ResetTimeRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        MaintenanceSettingResponse GetMaintenanceSetting(ProjectorRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse SetMaintenanceSetting(MaintenanceSettingRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        MaintenanceSettingResponse GetDefaultMaintenanceSetting(DefaultMaintenanceSettingRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Data.HistoryInfoResponse GetHistoryInfo(ProjectorRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateFileResponse CreateHistoryFile(CreateHistoryFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GroupInfoResponse GetGroupInfo(ProjectorRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        SystemHistoryResponse GetSystemHistory(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateFileResponse CreateSystemHistoryFile(CreateSysHistoryFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse DeleteHistory(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetLastUpdateDateResponse GetLastUpdateDate(SessionRequest req);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        GetLanguageResponse GetLanguage();

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetNumberUnreadErrorLogResponse GetNumberUnreadErrorLog(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse IsExistDevice(ProjectorRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateFileResponse CreateAssetReportFile(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateFileResponse CreateMaintenanceReportFile(MaintenanceReportRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetMaintenanceReportResponse GetMaintenanceReport(MaintenanceReportRequest req);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        ApplicationInfoResponse GetApplicationInfo();

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Data.TemperatureTypeListResponse GetTemperatureTypeList(TemperatureTypeListRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Data.TemperatureHistoryResponse GetTemperatureHistory(TemperatureHistoryRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Data.TemperatureMonitorResponse GetTemperatureMonitor(TemperatureMonitorRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Data.VoltageHistoryResponse GetVoltageHistory(VoltageHistoryRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Data.VoltageMonitorResponse GetVoltageMonitor(VoltageMonitorRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateFileResponse CreateVoltageHistoryFile(CreateEnvironmentHistoryFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateFileResponse CreateCurrentHistoryFile(CreateEnvironmentHistoryFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateFileResponse CreateTemperatureHistoryFile(CreateEnvironmentHistoryFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateFileResponse CreateBrightnessHistoryFile(CreateEnvironmentHistoryFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateFileResponse CreateFanInfoHistoryFile(CreateEnvironmentHistoryFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateFileResponse CreateMenuSettingsHistoryFile(CreateEnvironmentHistoryFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateFileResponse CreateLogDataFile(CreateEnvironmentHistoryFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateFileResponse CreateBrightnessSensorLightDriveHistoryFile(CreateEnvironmentHistoryFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateFileResponse TransferLSDownloadFile(LSDownloadRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateFileResponse CreateAllInfoHistoryFile(CreateEnvironmentHistoryFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateFileResponse CreateMaintenanceInfoDownLoadFile(CreateEnvironmentHistoryFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetCreateDataFileProgressResponse GetCreateMaintenanceInfoDownLoadFileProgress(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        FileResponse CreateMaintenanceInfoFile(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateFileResponse CreateMonthlyReportFile(CreateEnvironmentHistoryFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ServiceDateTimeResponse GetServiceDateTime(ServiceDateTimeRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse UpdateAllProjectorInfo(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse UpdateProjectorInfo(UpdateProjectorInfoRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DelayUpdateProjectorInfoResponse DelayUpdateProjectorInfo(DelayUpdateProjectorInfoRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse StopUpdateProjectorInfo(StopUpdateProjectorInfoRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DelayUpdateProjectorInfoResponse StopAndDelayUpdateProjectorInfo(DelayUpdateProjectorInfoRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse CancelDelayUpdateProjectorInfo(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse StartTestConnection(TestConnectionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse UpdateDigitalLinkStatus(UpdateDigitalLinkInfoRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DigitalLinkResponse GetDigitalLinkStatus(DigitalLinkStatusRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse AddProjector(AddProjectorRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse AddDevice(AddDeviceRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ResistrationResponse AddGroup(AddGroupRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse ImportDevice(ImportDeviceRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse ChangeDeviceAccountSetting(ChangeDeviceAccountSettingRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse ChangeProjector(ChangeProjectorRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse ChangeGroup(ChangeGroupRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse UpdateDifferentDeviceInfo(UpdateDifferentDeviceInfoRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse Delete(ProjectorRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse DeleteDevice(DeviceRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse Move(MoveRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse ChangeDeviceSetting(ChangeDeviceSettingRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        QueryStateResponse QueryState(QueryStateRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        IsCommunicateDeviceResponse IsCommunicateDevice(IsCommunicateDeviceRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        void CancelAddProjector(ProjectorRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ResistrationResponse ChangeNetworkCameraInfo(ChangeNetworkCameraInfoRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse DeleteNetworkCameraInfo(DeleteNetworkCameraInfoRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        NetworkCameraImageResponse NetworkCameraGetImage(GetNetworkCameraImageRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        RemotePreviewGetImageResponse RemotePreviewGetImage(GetRemotePreviewImageRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse ChangeDioSetting(ChangeDioSettingRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetDioResultResponse GetDioResult(GetDioResultRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetDioResultHistoryResponse GetDioResultHistory(GetDioResultHistoryRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetDioResultResponse GetDioPopupResult(GetDioResultRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetDioResultHistoryResponse GetDioPopupResultHistory(GetDioResultHistoryRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse ChangeDigitalLinkSwitcherInfo(ChangeDigitalLinkSwitcherInfoRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse DeleteDigitalLinkSwitcherInfo(DeleteDigitalLinkSwitcherInfoRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse SetReadAlready(SetErrorLogRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse SetUnread(SetErrorLogRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetGeneralSettingResponse GetGeneralSetting(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse SetGeneralSetting(GeneralSettingRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetSnmpSettingResponse GetSnmpSetting(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse SetSnmpSetting(SnmpSettingRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse TestSnmp(TestSnmpRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetMailSettingResponse GetMailSetting(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse SetMailSetting(MailSettingRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse TestMail(TestMailRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetErrorSettingResponse GetErrorSetting(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse SetErrorSetting(ErrorSettingRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetNotifySettingResponse GetNotifySetting(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse SetNotifySetting(NotifySettingRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse SetTemperatureInfoSetting(TemperatureInfoSettingRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse RequestDeviceControl(DeviceControlRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DeviceControlResponse GetDeviceControlResult(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetPushNotificationStatusResponse GetPushNotificationStatus(GetPushNotificationStatus req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        EwsReceiveResponse SetGeoCukAdjustResult(SetGeoCukAdjustmentResultRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetGeoCukAdjustResultResponse GetGeoCukAdjustResult(GetGeoCukAdjustResultRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetGeoCukProjectListResponse GetGeoCukProjectList(GetGeoCukProjectListRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetGeoCukConfigurationResponse GetGeoCukConfiguration(GetGeoCukConfigurationRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        SetGeoCukConfigurationResponse SetGeoCukConfiguration(SetGeoCukConfigurationRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        SetGeoCukRecalibrationResponse SetGeoCukRecalibration(SetGeoCukRecalibrationRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CheckGeoCukWebServiceResponse CheckGeoCukWebService(CheckGeoCukWebServieResquest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetGeoCukAdjustmentHistoryResponse GetGeoCukAdjustmentHistory(GetGeoCukAdjustmentHistoryRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        SetGeoCukMisalignmentResponse SetGeoCukMisalignment(SetGeoCukMisalignmentRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetGeoCukRMIAInformationResponse GetGeoCukRMIAInformation(GetGeoCukRMIAInformationRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetNotificationIDInfoResponse GetNotificationIDInfo(SessionRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse SetProhibitionNotificationID(ProhibitionNotificationIDRequest req);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        DeviceInfoListResponse GetProjectorListForPJMC();

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        SetIxritecCommandScheduleInfoResponse SetIxritecToRMIAScheduleListInfo(SetIxritecCommandScheduleInfoRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        SetIxritecCommandScheduleInfoResponse SetIxritecCommandScheduleInfo(SetIxritecCommandScheduleInfoRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetIxritecCommandScheduleInfoResponse GetIxritecCommandScheduleInfo(GetIxritecCommandScheduleInfoRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        SetUpdateIxritecCommandScheduleInfoResponse SetUpdateIxritecCommandScheduleInfo(SetUpdateIxritecCommandScheduleInfoRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetUpdateIxritecCommandScheduleInfoResponse GetUpdateIxritecCommandScheduleInfo(GetUpdateIxritecCommandScheduleInfoRequest req);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        GetRmStateInfoResponse GetRmStateInfo();

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetAccumulateFileListResponse GetAccumulateFileList(CreateAccumulateDataFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateAccumulateDataFileResponce CreateSelectAccumulateDataFile(CreateSelectAccumulateDataFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        CreateAccumulateDataFileResponce CreateAccumulateDataFile(CreateAccumulateDataFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetCreateAccumulateDataFileProgressResponse GetCreateAccumulateDataFileProgress(GetCreateAccumulateDataFileProgressRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        NotifyDownloadCompleteResponse NotifyDownloadComplete(NotifyDownloadCompleteRequest req);

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json)]
        GetLsStateInfoResponse GetLsStateInfo();

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse SetGatewayServerInfo(GatewayServerInfoRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse SetGatewayServerInfoWithFile(GatewayServerInfoWithFileRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ErrorResponse SetGatewaySettingInfo(GatewaySettingInfoRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        TALTEREL.RemoteInterface.Data.SetupLicenseCodeResult SetLicenseInfoWithCode(LicenseInfoWithCodeRequest req);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        TALTEREL.RemoteInterface.Data.SetupLicenseFileResult SetLicenseInfoWithFile(LicenseInfoWithFileRequest req);
    }
}
