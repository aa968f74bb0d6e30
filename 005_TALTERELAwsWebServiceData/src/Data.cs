/*
 * Defines the messages exchanged with the web service. Request classes mostly inherit
 * SessionRequest and so carry a SessionId. Response classes pair an ErrorId Result with an
 * optional payload. The types hold no logic beyond a few things: defaults set in constructors or
 * field initializers, a null-to-empty guard on one list, and one date-to-string conversion.
 * Several types hide their parameterless constructor, so other code must use a constructor that
 * fills every field, while the serializer can still create them. Each member's name is also its
 * wire name, so renaming a property or field changes the contract.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.UserManager.Data;

namespace TALTEREL.AwsWebService.Data
{
    /// <summary>
    /// Carries user and password alongside the inherited SessionId. No member sets an Order, so
    /// DataContractSerializer writes the base SessionId first and then this class's members in
    /// alphabetical order, password before user.
    /// </summary>
    [DataContractAttribute()]
    public class SetGeoCukConfigurationRequest : SessionRequest
    {
        /// <summary>
        /// The wire name is the lowercase member name user. DataContractSerializer matches member
        /// names case-sensitively, so an element named User would not fill it.
        /// </summary>
        [DataMemberAttribute()]
        public  string user{ get; set;}
        [DataMemberAttribute()]
        public  string password{ get; set;}

        public SetGeoCukConfigurationRequest() : base() { }
    }

    /// <summary>
    /// Reports only an ErrorId, so a caller learns the outcome from Result alone.
    /// </summary>
    [DataContractAttribute()]
    public class SetGeoCukConfigurationResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}

        public SetGeoCukConfigurationResponse() : base() { }
    }

    /// <summary>
    /// Target, AdjustmentItems and ApplicationID are plain ints with no range checks here. A member
    /// missing from the message deserializes as 0.
    /// </summary>
    [DataContractAttribute()]
    public class SetGeoCukRecalibrationRequest : SessionRequest
    {
        [DataMemberAttribute()]
        public  string CukProjectName{ get; set;}
        [DataMemberAttribute()]
        public  int Target{ get; set;}
        [DataMemberAttribute()]
        public  int AdjustmentItems{ get; set; }
        [DataMemberAttribute()]
        public int ApplicationID { get; set; }

        public SetGeoCukRecalibrationRequest() : base() { }
    }

    [DataContractAttribute()]
    public class SetGeoCukRecalibrationResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}

        public SetGeoCukRecalibrationResponse() : base() { }
    }

    /// <summary>
    /// No default list is created here, so Info can arrive null as well as empty.
    /// </summary>
    [DataContractAttribute()]
    public class SetIxritecCommandScheduleInfoRequest : SessionRequest
    {
        [DataMemberAttribute()]
        public List<TALTEREL.RemoteInterface.Data.CommandListScheduleInfo> Info{ get; set;}

        public SetIxritecCommandScheduleInfoRequest() : base() { }
    }

    [DataContractAttribute()]
    public class SetIxritecCommandScheduleInfoResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}

        public SetIxritecCommandScheduleInfoResponse() : base() { }
    }

    /// <summary>
    /// Action is an untyped int, so its meaning comes entirely from the code that reads it.
    /// </summary>
    [DataContractAttribute()]
    public class SetUpdateIxritecCommandScheduleInfoRequest : SessionRequest
    {
        [DataMemberAttribute()]
        public int Action { get; set; }
        [DataMemberAttribute()]
        public List<TALTEREL.RemoteInterface.Data.CommandListScheduleInfo> Info { get; set; }

        public SetUpdateIxritecCommandScheduleInfoRequest() : base() { }
    }

    [DataContractAttribute()]
    public class SetUpdateIxritecCommandScheduleInfoResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}

        public SetUpdateIxritecCommandScheduleInfoResponse() : base() { }
    }

    /// <summary>
    /// Carries the common ErrorId together with a separate SetupLicenseCodeResult, so the response
    /// has two result values that a caller checks independently.
    /// </summary>
    [DataContractAttribute()]
    public class SetupLicenseWithCodeResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public  SetupLicenseCodeResult  SetupResult{ get; set;}

        public SetupLicenseWithCodeResponse() : base() { }
    }

    /// <summary>
    /// Does not inherit SessionRequest, so this request carries no SessionId. LicenseFilePath is
    /// passed as a raw string.
    /// </summary>
    [DataContractAttribute()]
    public class SetupLicenseWithFileRequest
    {
        [DataMemberAttribute()]
        public string LicenseFilePath { get; set;}

        public SetupLicenseWithFileRequest() : base() { }
    }

    [DataContractAttribute()]
    public class SetupLicenseWithFileResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public  SetupLicenseFileResult  SetupResult{ get; set;}

        public SetupLicenseWithFileResponse() : base() { }
    }

    /// <summary>
    /// Only a private constructor exists, so code outside the class cannot create one with new.
    /// DataContractSerializer does not call constructors when reading, so the type still
    /// deserializes. Its only content is the inherited SessionId.
    /// </summary>
    [DataContractAttribute()]
    public class StopUpdateProjectorInfoRequest : SessionRequest
    {
        private StopUpdateProjectorInfoRequest() : base() { }
    }

    /// <summary>
    /// Has no DataContractAttribute, unlike its neighbours. Result and NextTiming are kept in
    /// explicit backing fields. NextTiming is a string, so its format is set by whatever code fills
    /// it.
    /// </summary>
    public class DelayUpdateProjectorInfoResponse
    {
        private ErrorId _result;
        private string _nextTiming;

        [DataMemberAttribute]
        public ErrorId Result 
        {
            get { return _result; }
            set { _result = value; }
        }
        [DataMemberAttribute]
        public string NextTiming
        {
            get { return _nextTiming; }
            set { _nextTiming = value; }
        }

        public DelayUpdateProjectorInfoResponse()
            : base()
        { }        
    }


    /// <summary>
    /// Carries one overall Result plus a per-item ResponseList. ResponseList has no initializer, so
    /// it stays null until assigned.
    /// </summary>
    public class DeviceControlResponse
    {
        private ErrorId _result;
        private List<ControlResponse> _resList;

        [DataMemberAttribute]
        public ErrorId Result 
        {
            get { return _result; }
            set { _result = value; }
        }

        [DataMemberAttribute]
        public List<ControlResponse> ResponseList 
        {
            get { return _resList; }
            set { _resList = value; } 
        }

        public DeviceControlResponse()
            : base()
        { }        
    }

    /// <summary>
    /// Holds the ControlRequest items sent in one call, together with the inherited SessionId.
    /// </summary>
    [DataContractAttribute()]
    public class DeviceControlRequest : SessionRequest
    {
        /// <summary>
        /// This initializer runs only when code constructs the object. DataContractSerializer skips
        /// constructors and field initializers, so a deserialized message with no list leaves the
        /// field null, a case the accessors below cover.
        /// </summary>
        private List<ControlRequest> _reqlist = new List<ControlRequest>();

        [DataMemberAttribute()]
        public List<ControlRequest> RequestList 
        { 
            // When the field is null, the getter returns a fresh empty list without storing it.
            // Readers never see null, but items added to that returned list are not kept in the
            // field.
            get { return this._reqlist ?? new List<ControlRequest>(); }
            // Assigning null stores an empty list instead, so after any assignment through this
            // setter the field is non-null.
            set { this._reqlist = value ?? new List<ControlRequest>(); } 
        }

        /// <summary>
        /// Private, as in StopUpdateProjectorInfoRequest, so code outside the class cannot create
        /// an instance with new.
        /// </summary>
        private DeviceControlRequest()
            : base() 
        { }
    }

    /// <summary>
    /// A general result holder: Result plus a free-form Info string.
    /// </summary>
    [DataContractAttribute()]
    public class CreateFileResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public  string  Info{ get; set;}

        public CreateFileResponse() : base() { }
    }

    /// <summary>
    /// Identifies its target by two Guids. An auto-property never set, or missing from the message,
    /// holds Guid.Empty.
    /// </summary>
    [DataContractAttribute()]
    public class CreateHistoryFileRequest : SessionRequest
    {
        [DataMemberAttribute()]
        public  Guid  ProjectorId{ get; set;}
        [DataMemberAttribute()]
        public  Guid  MailId{ get; set;}

        public CreateHistoryFileRequest() : base() { }
    }

    [DataContractAttribute()]
    public class DefaultMaintenanceSettingRequest : SessionRequest
    {
        private string _modelName;
        [DataMemberAttribute]
        public string ModelName { get { return _modelName; } set { _modelName = value; } }

        public DefaultMaintenanceSettingRequest() : base() { }
    }

    [DataContractAttribute()]
    public class DeleteUserInfo : SessionRequest
    {
        [DataMemberAttribute()]
        public  string  user{ get; set;}

        public DeleteUserInfo() : base() { }
    }

    [DataContractAttribute()]
    public class DeviceIpAddressRequest : SessionRequest
    {
        /// <summary>
        /// Starts as Guid.Empty, the same value a deserialized message without Id leaves in place.
        /// A receiver therefore cannot tell an omitted Id from an explicit empty one.
        /// </summary>
        private Guid _deviceId = Guid.Empty;
        [DataMemberAttribute]
        public Guid Id { get { return _deviceId; } set { _deviceId = value; } }

        public DeviceIpAddressRequest() : base() { }
    }

    [DataContractAttribute()]
    public class DeviceIpAddressResponse
    {
        private ErrorId _result;
        private string _ipAddress;

        [DataMemberAttribute]
        public ErrorId Result { get { return _result; } set { _result = value; } }
        [DataMemberAttribute]
        public string IpAddress { get { return _ipAddress; } set { _ipAddress = value; } }

        /// <summary>
        /// Hidden so other code must supply both values through the public constructor below. The
        /// serializer still fills the fields directly without calling either constructor.
        /// </summary>
        private DeviceIpAddressResponse()
            : base()
        { }

        public DeviceIpAddressResponse(ErrorId result, string ipAddress)
            : base()
        { _result = result; _ipAddress = ipAddress; }
    }

    [DataContractAttribute()]
    public class DigitalLinkResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public  RemoteDigitalLinkSwitcherInfo  Info{ get; set;}

        public DigitalLinkResponse() : base() { }
    }

    /// <summary>
    /// Uses public fields rather than properties. DataContractSerializer serializes marked fields
    /// the same way, under the wire names id and digitalLinkId.
    /// </summary>
    [DataContractAttribute()]
    public class DigitalLinkStatusRequest : SessionRequest
    {
        [DataMemberAttribute()]
        public  Guid  id;
        [DataMemberAttribute()]
        public  Guid  digitalLinkId;

        public DigitalLinkStatusRequest() : base() { }
    }

    [DataContractAttribute()]
    public class ErrorResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}

        public ErrorResponse() : base() { }
    }

    /// <summary>
    /// Sends two ErrorSetting instances of the same type, SrcData and ChangedData, in one request.
    /// </summary>
    [DataContractAttribute()]
    public class ErrorSettingRequest : SessionRequest
    {
        [DataMemberAttribute()]
        public  ErrorSetting  SrcData;
        [DataMemberAttribute()]
        public  ErrorSetting  ChangedData;

        /// <summary>
        /// Both fields get new instances only when code builds the request. A deserialized request
        /// skips this constructor, so a member missing from the message stays null.
        /// </summary>
        public ErrorSettingRequest() : base()
        {
            SrcData = new ErrorSetting();
            ChangedData = new ErrorSetting();
        }
    }

    /// <summary>
    /// Same two-value shape as ErrorSettingRequest, for GeneralSetting. Its constructor likewise
    /// only covers instances built in code.
    /// </summary>
    [DataContractAttribute()]
    public class GeneralSettingRequest : SessionRequest
    {
        [DataMemberAttribute()]
        public  GeneralSetting  SrcData;
        [DataMemberAttribute()]
        public  GeneralSetting  ChangedData;

        public GeneralSettingRequest() : base()
        {
            SrcData = new GeneralSetting();
            ChangedData = new GeneralSetting();
        }
    }

    /// <summary>
    /// Same Guid-with-initializer pattern as DeviceIpAddressRequest, under the wire name DeviceId.
    /// </summary>
    [DataContractAttribute()]
    public class AroundDeviceInfoRequest : SessionRequest
    {
        private Guid _deviceId = Guid.Empty;
        [DataMemberAttribute]
        public Guid DeviceId { get { return _deviceId; } set { _deviceId = value; } }

        public AroundDeviceInfoRequest() : base() { }
    }

    [DataContractAttribute()]
    public class GetDioResultHistoryRequest : SessionRequest
    {
        [DataMemberAttribute()]
        public  Guid  HistoryId{ get; set;}

        public GetDioResultHistoryRequest() : base() { }
    }

    /// <summary>
    /// DeviceId and TargetId are auto-properties, so unset values are Guid.Empty.
    /// </summary>
    [DataContractAttribute()]
    public class GetDioResultRequest : SessionRequest
    {
        [DataMemberAttribute()]
        public  Guid  DeviceId{ get; set;}
        [DataMemberAttribute()]
        public  Guid  TargetId{ get; set;}

        public GetDioResultRequest() : base() { }
    }

    [DataContractAttribute()]
    public class GetErrorSettingResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public  ErrorSetting  Info{ get; set;}

        public GetErrorSettingResponse() : base() { }
    }

    [DataContractAttribute()]
    public class GetGeneralSettingResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public  GeneralSetting  Info{ get; set;}

        public GetGeneralSettingResponse() : base() { }
    }

    [DataContractAttribute()]
    public class GetLanguageResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public  LanguageInfo  Info{ get; set;}

        public GetLanguageResponse() : base() { }
    }

    [DataContractAttribute()]
    public class GetLastUpdateDateResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public  LastUpdateDate  Info{ get; set;}

        public GetLastUpdateDateResponse() : base() { }
    }

    [DataContractAttribute()]
    public class GetMailSettingResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public  MailSetting  Info{ get; set;}

        public GetMailSettingResponse() : base() { }
    }

    [DataContractAttribute()]
    public class GetMaintenanceReportResponse
    {
        /// <summary>
        /// Creates an empty MaintenanceReport so a response built in code starts with a non-null
        /// Info. Deserialized responses do not run this constructor and can still carry null.
        /// </summary>
        public GetMaintenanceReportResponse()
        {
            Info = new MaintenanceReport();
        }

        [DataMemberAttribute()]
        public ErrorId Result { get; set; }

        [DataMemberAttribute()]
        public MaintenanceReport Info { get; set; }
    }

    [DataContractAttribute()]
    public class GetRemotePreviewImageRequest : SessionRequest
    {
        [DataMemberAttribute]
        public Guid DeviceId{ get; set;}

        public GetRemotePreviewImageRequest() : base() { }
    }

	/// <summary>
	/// Same DeviceId and TargetId pair as GetDioResultRequest. It uses the bare DataMember form,
	/// which is equivalent to the parenthesized one.
	/// </summary>
	[DataContractAttribute]
	public class GetNetworkCameraImageRequest : SessionRequest
	{
		[DataMemberAttribute]
		public Guid DeviceId { get; set; }

		[DataMemberAttribute]
		public Guid TargetId { get; set; }

		public GetNetworkCameraImageRequest() : base() { }
	}

    /// <summary>
    /// Inherits from ProjectorRequest, so on the wire it carries SessionId, id and Type. Base-class
    /// members are written before Type.
    /// </summary>
    [DataContractAttribute()]
    public class GetNodeRequest : ProjectorRequest
    {
        private GetNodeType _type;
        [DataMemberAttribute]
        public GetNodeType Type { get { return _type; } set { _type = value; } }

        /// <summary>
        /// Has no explicit base() call, but the parameterless ProjectorRequest constructor still
        /// runs implicitly.
        /// </summary>
        public GetNodeRequest()
        { }
    }

    [DataContractAttribute()]
    public class GetNotifySettingResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public  NotifySetting  Info{ get; set;}

        public GetNotifySettingResponse() : base() { }
    }

    [DataContractAttribute()]
    public class GetNumberUnreadErrorLogResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public  NumberUnreadErrorLogInfo  Info{ get; set;}

        public GetNumberUnreadErrorLogResponse() : base() { }
    }

    [DataContractAttribute()]
    public class GetProjectorListResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        /// <summary>
        /// Info is a list that is null unless the code building the response assigns it.
        /// </summary>
        [DataMemberAttribute()]
        public  List<ProjectorListInfo>  Info{ get; set;}

        public GetProjectorListResponse() : base() { }
    }

    [DataContractAttribute()]
    public class GetProjectorTreeResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public  RemoteTreeNode  Info{ get; set;}

        public GetProjectorTreeResponse() : base() { }
    }

    [DataContractAttribute()]
    public class GetSnmpSettingResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public  SnmpSetting  Info{ get; set;}

        public GetSnmpSettingResponse() : base() { }
    }

    [DataContractAttribute()]
    public class GroupInfoResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public  RemoteGroupInfo  Info{ get; set;}

        public GroupInfoResponse() : base() { }
    }

    [DataContractAttribute()]
    public class HistoryInfoResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public List<HistoryInfo> Info{ get; set;}

        public HistoryInfoResponse() : base() { }
    }

    /// <summary>
    /// Collects the values needed to import one device under ParentId: address, three credential
    /// strings, model and device names, a SupportEws flag and two free-text memos. None has a
    /// default, so unset strings are null and SupportEws is false.
    /// </summary>
    [DataContractAttribute()]
    public class ImportDeviceRequest : SessionRequest
    {
        [DataMemberAttribute]
        public Guid ParentId { get; set; }

        [DataMemberAttribute]
        public string IpAddr { get; set; }

        [DataMemberAttribute]
        public string User { get; set; }

        [DataMemberAttribute]
        public string Password { get; set; }

        [DataMemberAttribute]
        public string PJLinkPassword { get; set; }

        [DataMemberAttribute]
        public string ModelName { get; set; }

        [DataMemberAttribute]
        public string DeviceName { get; set; }

        [DataMemberAttribute]
        public bool SupportEws { get; set; }

        [DataMemberAttribute]
        public string Memo1{ get; set;}

        [DataMemberAttribute]
        public string Memo2{ get; set;}

        public ImportDeviceRequest() : base() { }
    }

    [DataContractAttribute()]
    public class IsCommunicateDeviceRequest : SessionRequest
    {
        private Guid _deviceId = Guid.Empty;
        [DataMemberAttribute]
        public Guid DeviceId { get { return _deviceId; } set { _deviceId = value; } }

        public IsCommunicateDeviceRequest() : base() { }
    }

    [DataContractAttribute()]
    public class IsCommunicateDeviceResponse
    {
        private ErrorId _result;
        private bool _isCommunicate;

        [DataMemberAttribute()]
        public ErrorId Result { get { return _result; } set { _result = value; } }
        [DataMemberAttribute()]
        public bool IsCommunicate { get { return _isCommunicate; } set { _isCommunicate = value; } }


        private IsCommunicateDeviceResponse()
            : base()
        { }

        /// <summary>
        /// This is the only public constructor, so code outside the class sets Result and
        /// IsCommunicate together.
        /// </summary>
        public IsCommunicateDeviceResponse(ErrorId result, bool isCommunicate)
            : base()
        { _result = result; _isCommunicate = isCommunicate; }
    }

    [DataContractAttribute()]
    public class LoginResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public  LoginInfo  Info{ get; set;}

        public LoginResponse() : base() { }
    }

    /// <summary>
    /// Same two-value shape as ErrorSettingRequest, for MailSetting, with both members created only
    /// for code-built instances.
    /// </summary>
    [DataContractAttribute()]
    public class MailSettingRequest : SessionRequest
    {
        [DataMemberAttribute()]
        public  MailSetting  SrcData;
        [DataMemberAttribute()]
        public  MailSetting  ChangedData;

        public MailSettingRequest() : base()
        {
            SrcData = new MailSetting();
            ChangedData = new MailSetting();
        }
    }

    [DataContractAttribute()]
    public class MaintenanceReportRequest : SessionRequest
    {
        public MaintenanceReportRequest()
            : base()
        {
            Setting = new MaintenanceReportSetting();
        }

        [DataMemberAttribute()]
        public MaintenanceReportSetting Setting { get; set; }
    }

    /// <summary>
    /// Derives from ProjectorRequest to carry the projector id. Its constructor does not create
    /// SrcData or ChangedData, so both stay null until assigned.
    /// </summary>
    [DataContractAttribute()]
    public class MaintenanceSettingRequest : ProjectorRequest
    {
        private RemoteMaintenanceSetting _srcData;
        private RemoteMaintenanceSetting _changedData;

        [DataMemberAttribute]
        public RemoteMaintenanceSetting SrcData { get { return _srcData; } set { _srcData = value; } }
        [DataMemberAttribute]
        public RemoteMaintenanceSetting ChangedData { get { return _changedData; } set { _changedData = value; } }

        public MaintenanceSettingRequest() : base() { }
    }

    [DataContractAttribute()]
    public class MaintenanceSettingResponse
    {
        /// <summary>
        /// Result starts as AWS_UNKNOWN_ERROR, so a response built in code that never sets Result
        /// reports that value rather than the enum's zero value. Like all initializers here, this
        /// does not run on deserialization.
        /// </summary>
        private ErrorId _result = ErrorId.AWS_UNKNOWN_ERROR;
        /// <summary>
        /// Info likewise starts as an empty RemoteMaintenanceSetting for code-built responses. The
        /// class has no explicit constructor, so the implicit public one applies.
        /// </summary>
        private RemoteMaintenanceSetting _info = new RemoteMaintenanceSetting();

        [DataMemberAttribute()]
        public ErrorId Result { get { return _result; } set { _result = value; } }

        [DataMemberAttribute()]
        public RemoteMaintenanceSetting Info { get { return _info; } set { _info = value; } }
    }

    [DataContractAttribute()]
    public class MoveRequest : SessionRequest
    {
        /// <summary>
        /// targetId and nodeId are public fields of the same type, so nothing at compile time
        /// catches the two being swapped.
        /// </summary>
        [DataMemberAttribute()]
        public  Guid  targetId;
        [DataMemberAttribute()]
        public  Guid  nodeId;

        public MoveRequest() : base() { }
    }

    /// <summary>
    /// Returns a path string rather than image data. Code outside the class must set Result and
    /// ImagePath together through the public constructor.
    /// </summary>
    [DataContractAttribute()]
    public class NetworkCameraImageResponse
    {
        private ErrorId _result;
        private string _imagePath;

        [DataMemberAttribute()]
        public ErrorId Result { get { return _result; } set { _result = value; } }
        [DataMemberAttribute()]
        public string ImagePath { get { return _imagePath; } set { _imagePath = value; } }

        private NetworkCameraImageResponse()
            : base()
        { }

        public NetworkCameraImageResponse(ErrorId result, string imagePath)
            : base()
        { _result = result; _imagePath = imagePath; }
    }

    [DataContractAttribute()]
    public class NotifySettingRequest : SessionRequest
    {
        [DataMemberAttribute()]
        public  NotifySetting  SrcData;
        [DataMemberAttribute()]
        public  NotifySetting  ChangedData;

        public NotifySettingRequest() : base()
        {
            SrcData = new NotifySetting();
            ChangedData = new NotifySetting();
        }
    }

    [DataContractAttribute()]
    public class ProjectorErrorResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public  ProjectorErrorInfo  Info{ get; set;}

        public ProjectorErrorResponse() : base() { }
    }

    [DataContractAttribute()]
    public class ProjectorRequest : SessionRequest
    {
        /// <summary>
        /// A public field inherited by GetNodeRequest and MaintenanceSettingRequest. It is
        /// serialized after SessionId.
        /// </summary>
        [DataMemberAttribute()]
        public  Guid  id;

        public ProjectorRequest() : base() { }
    }

    /// <summary>
    /// Does not inherit SessionRequest, so it carries only the user name and no SessionId.
    /// </summary>
    [DataContractAttribute()]
    public class LogoutRequest
    {
        [DataMemberAttribute()]
        public  string  user{ get; set;}

        public LogoutRequest() : base() { }
    }

    /// <summary>
    /// Also has no SessionId, so sending it needs no existing session. user and password are plain
    /// strings.
    /// </summary>
    [DataContractAttribute()]
    public class LoginRequest
    {
        [DataMemberAttribute()]
        public  string  user{ get; set;}
        [DataMemberAttribute()]
        public  string  password{ get; set;}

        public LoginRequest() : base() { }
    }


    [DataContractAttribute()]
    public class ProjectorResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public  RemoteProjectorInfo  Info{ get; set;}

        public ProjectorResponse() : base() { }
    }

    [DataContractAttribute()]
    public class QueryStateRequest : SessionRequest
    {
        private QueryStateRequestType _reqType;

        [DataMemberAttribute()]
        public QueryStateRequestType RequestType { get { return _reqType; } set { _reqType = value; } }

        public QueryStateRequest() : base() { }
    }

    [DataContractAttribute()]
    public class QueryStateResponse
    {
        [DataMemberAttribute()]
        public ErrorId Result { get; set; }
        [DataMemberAttribute()]
        public QueryStateInfo Info { get; set; }

        public QueryStateResponse() : base() { }
    }

    [DataContractAttribute()]
    public class ResistrationResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}

        /// <summary>
        /// The property is named guid in lowercase, which is also its wire name.
        /// </summary>
        [DataMemberAttribute()]
        public  Guid  guid{ get; set;}

        public ResistrationResponse() : base() { }
    }

    [DataContractAttribute()]
    public class RemotePreviewGetImageResponse
    {
        private ErrorId _result;
        private string _imagePath;
        private int _status;

        [DataMemberAttribute()]
        public ErrorId Result { get { return _result; } set { _result = value; } }
        [DataMemberAttribute()]
        public string ImagePath { get { return _imagePath; } set { _imagePath = value; } }
        /// <summary>
        /// status is a plain int whose values are not defined in this type. Its wire name is the
        /// lowercase status.
        /// </summary>
        [DataMemberAttribute()]
        public int status { get { return _status; } set { _status = value; } }

        private RemotePreviewGetImageResponse()
            : base()
        {}

        /// <summary>
        /// Only public constructor, so code outside the class fills all three fields in one call.
        /// </summary>
        public RemotePreviewGetImageResponse(ErrorId result, string imagePath, int status)
            : base()
        { _result = result; _imagePath = imagePath; _status = status; }
   }

    [DataContractAttribute()]
    public class ResetMaintenanceTimeResponse
    {
        [DataMemberAttribute()]
        public  ErrorId  Result{ get; set;}
        [DataMemberAttribute()]
        public  MaintenanceInfo  Info{ get; set;}

        public ResetMaintenanceTimeResponse() : base() { }
    }

    [DataContractAttribute()]
    public class ResetTimeRequest : SessionRequest
    {
        [DataMemberAttribute()]
        public  Guid  Id{ get; set;}
        [DataMemberAttribute()]
        public  List<PartsInfo>  Parts{ get; set;}

        public ResetTimeRequest() : base()
        {
            // Parts starts as an empty list for code-built requests. A deserialized request
            // without Parts keeps null.
            Parts = new List<PartsInfo>();
        }
    }

    [DataContractAttribute()]
    public class ServiceDateTimeRequest : SessionRequest
    {
        /// <summary>
        /// Private-only constructor, as in StopUpdateProjectorInfoRequest. The message body is just
        /// the inherited SessionId.
        /// </summary>
        private ServiceDateTimeRequest()
            :base()
        { }
    }

    [DataContractAttribute()]
    public class ServiceDateTimeResponse
    {
        /// <summary>
        /// The pattern is a four-digit year, then two-digit month, day, 24-hour hour, minute and
        /// second. Fractional seconds, time zone and DateTime.Kind are not written, so they are
        /// lost in the string.
        /// </summary>
        private const string DATE_TIME_FORMAT = "yyyy/MM/dd HH:mm:ss";

        private ErrorId _result;
        private string _serviceDateTime;

        [DataMemberAttribute()]
        public ErrorId Result { get { return _result; } set { _result = value; } }
        [DataMemberAttribute()]
        public string ServiceDateTime { get { return _serviceDateTime; } set { _serviceDateTime = value; } }

        private ServiceDateTimeResponse()
            : base()
        { }

        /// <summary>
        /// With DateTimeFormatInfo.InvariantInfo, the '/' and ':' in the pattern come out as those
        /// characters whatever the server culture. The wire value is a string that a client must
        /// parse back with the same pattern.
        /// </summary>
        public ServiceDateTimeResponse(ErrorId result, DateTime serviceDateTime)
            : base()
        { _result = result; _serviceDateTime = serviceDateTime.ToString(DATE_TIME_FORMAT, DateTimeFormatInfo.InvariantInfo); }
    }

    /// <summary>
    /// Base of most requests here. It carries only SessionId, which DataContractSerializer writes
    /// before the members of derived classes.
    /// </summary>
    [DataContractAttribute()]
    public class SessionRequest
    {
        [DataMemberAttribute()]
        public  Guid  SessionId{ get; set;}

        public SessionRequest() : base() { }

    }
}
