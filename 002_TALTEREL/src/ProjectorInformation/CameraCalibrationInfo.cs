/*
 * Holds the state of a camera calibration session in one shared instance. That state covers the
 * session ID and credentials, the web-service flag, project and RMIA data as text, and the
 * progress, status and error of the current adjustment. It also holds result and notification
 * messages in ja-JP, en-US and zh-CHS, misalignment and incident lists, and a calibrating flag.
 * Code reads and writes it through the static Instance property. ResetAdjustmentResultData clears
 * only the adjustment outcome between runs and leaves session and request data in place.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TALTEREL.ProjectorInformation
{
	public class CameraCalibrationInfo
	{
		/// <summary>
		/// The instance is created eagerly when the type is first used, and the constructor is
		/// private, so Instance is the only instance and every reader sees the same state.
		/// </summary>
		private static CameraCalibrationInfo _instance = new CameraCalibrationInfo();
		public static CameraCalibrationInfo Instance
		{
			get
			{
				// Returns the same object on every call, and there is no member that replaces it.
				return _instance;
			}
		}
		private CameraCalibrationInfo()
		{
			// Sets every field to empty or zero. CukWebServiceState starts true, and the lists
			// start empty rather than null, so code can add to them at once.
			// MisalignmentRequestResult is not set here and keeps the int default of 0.
			_sessionId = System.Guid.Empty;
			_username = string.Empty;
			_password = string.Empty;
			_cukWebServiceState = true;
			_projectListData = string.Empty;
			_adjustProgress = 0;
			_adjustErrorCode = string.Empty;
			_adjustStatus = 0;
			_adjustProjectName = string.Empty;
			_adjustEstimatedTime = 0;
			_resultMessage_jaJP = string.Empty;
			_resultMessage_enUS = string.Empty;
			_resultMessage_zhCHS = string.Empty;
			_errorEquipmentMessage_jaJP = string.Empty;
			_errorEquipmentMessage_enUS = string.Empty;
			_errorEquipmentMessage_zhCHS = string.Empty;
			_limitNotificationMessage_jaJP = string.Empty;
			_limitNotificationMessage_enUS = string.Empty;
			_limitNotificationMessage_zhCHS = string.Empty;
			_limitNotificationDetailMessage_jaJP = string.Empty;
			_limitNotificationDetailMessage_enUS = string.Empty;
			_limitNotificationDetailMessage_zhCHS = string.Empty;
			_cameraMisalignment = new List<MisalignmentInfo>();
			_projectorMisalignment = new List<MisalignmentInfo>();
			_mode = 0;
			_adjustmentItems = 0;
			_target = 0;
			_rmiaInformationData = string.Empty;
			_colorShifte_jaJP = string.Empty;
			_colorShifte_enUS = string.Empty;
			_colorShifte_zhCHS = string.Empty;
			_blackLevelShift_jaJP = string.Empty;
			_blackLevelShift_enUS = string.Empty;
			_blackLevelShift_zhCHS = string.Empty;
			_whiteBalanceShift_jaJP = string.Empty;
			_whiteBalanceShift_enUS = string.Empty;
			_whiteBalanceShift_zhCHS = string.Empty;
			_defocusPJ = new List<string>();
			_pJList = new List<string>();
			_incidentInfoList = new List<IncidentInfo>();
			_isCaribrating = false;
			_requestProjectName = string.Empty;
			_recalibrationRequestResult = 0;
			_applicationId = 0;
			_adjustStatus2 = string.Empty;
		}
		/// <summary>
		/// Clears the adjustment outcome: progress, status, error code, project name, estimated
		/// time, every localized message, the mode, item and target values, the RMIA data and all
		/// five lists. Session ID, credentials, CukWebServiceState, ProjectListData,
		/// RequestProjectName, RecalibrationRequestResult, MisalignmentRequestResult, ApplicationId
		/// and IsCaribrating are left as they are.
		/// </summary>
		public void ResetAdjustmentResultData()
		{
			// The first five values go through their property setters, which only assign the
			// backing fields, so the effect is the same as the direct field writes that follow.
			adjustProgress = 0;
			adjustErrorCode = string.Empty;
			adjustStatus = 0;
			adjustProjectName = string.Empty;
			adjustEstimatedTime = 0;
			_resultMessage_jaJP = string.Empty;
			_resultMessage_enUS = string.Empty;
			_resultMessage_zhCHS = string.Empty;
			_errorEquipmentMessage_jaJP = string.Empty;
			_errorEquipmentMessage_enUS = string.Empty;
			_errorEquipmentMessage_zhCHS = string.Empty;
			_limitNotificationMessage_jaJP = string.Empty;
			_limitNotificationMessage_enUS = string.Empty;
			_limitNotificationMessage_zhCHS = string.Empty;
			_limitNotificationDetailMessage_jaJP = string.Empty;
			_limitNotificationDetailMessage_enUS = string.Empty;
			_limitNotificationDetailMessage_zhCHS = string.Empty;
			// Lists are cleared in place rather than replaced, so any reference a caller kept sees
			// them emptied. A list that was set to null through its setter makes this call throw
			// NullReferenceException.
			_cameraMisalignment.Clear();
			_projectorMisalignment.Clear();
			_mode = 0;
			_adjustmentItems = 0;
			_target = 0;
			_rmiaInformationData = string.Empty;
			_colorShifte_jaJP = string.Empty;
			_colorShifte_enUS = string.Empty;
			_colorShifte_zhCHS = string.Empty;
			_blackLevelShift_jaJP = string.Empty;
			_blackLevelShift_enUS = string.Empty;
			_blackLevelShift_zhCHS = string.Empty;
			_whiteBalanceShift_jaJP = string.Empty;
			_whiteBalanceShift_enUS = string.Empty;
			_whiteBalanceShift_zhCHS = string.Empty;
			_defocusPJ.Clear();
			_pJList.Clear();
			_incidentInfoList.Clear();
			// The text status adjustStatus2 is emptied here, together with the numeric
			// adjustStatus.
			_adjustStatus2 = string.Empty;
		}
		
		/// <summary>SessionID</summary>
		private System.Guid _sessionId;
		/// <summary>SessionID</summary>
		public System.Guid SessionId
		{
			get
			{
				// Guid.Empty until it is set.
				return _sessionId;
			}
			set
			{
				_sessionId = value;
			}
		}
		/// <summary>UserName</summary>
		private string _username = string.Empty;
		/// <summary>UserName</summary>
		public string UserName
		{
			get
			{
				return _username;
			}
			set
			{
				_username = value;
			}
		}
		/// <summary>Password</summary>
		private string _password = string.Empty;
		/// <summary>Password</summary>
		public string Password
		{
			// Kept as given; like UserName and SessionId, it survives ResetAdjustmentResultData.
			get
			{
				return _password;
			}
			set
			{
				_password = value;
			}
		}
		/// <summary>cukWebServiceState</summary>
		private bool _cukWebServiceState;
		/// <summary>cukWebServiceState</summary>
		public bool CukWebServiceState
		{
			get
			{
				// Starts true at construction and is not touched by the reset.
				return _cukWebServiceState;
			}
			set
			{
				_cukWebServiceState = value;
			}
		}
		private int _recalibrationRequestResult;
		public int RecalibrationRequestResult
		{
			get
			{
				// Not cleared by ResetAdjustmentResultData, so the value from an earlier request
				// stays until it is overwritten.
				return _recalibrationRequestResult;
			}
			set
			{
				_recalibrationRequestResult = value;
			}
		}
		private string _requestProjectName;
		public string RequestProjectName
		{
			get
			{
				// Empty at construction and not cleared by the reset.
				return _requestProjectName;
			}
			set
			{
				_requestProjectName = value;
			}
		}
		private int _applicationId;
		public int ApplicationId
		{
			get
			{
				// 0 at construction and kept across resets.
				return _applicationId;
			}
			set
			{
				_applicationId = value;
			}
		}
		private int _mode;
		public int Mode
		{
			get
			{
				// Set back to 0 by ResetAdjustmentResultData, together with AdjustmentItems and
				// Target.
				return _mode;
			}
			set
			{
				_mode = value;
			}
		}
		private int _adjustmentItems;
		public int AdjustmentItems
		{
			get
			{
				return _adjustmentItems;
			}
			set
			{
				_adjustmentItems = value;
			}
		}
		private int _target;
		public int Target
		{
			get
			{
				// Stored as an int with no range check.
				return _target;
			}
			set
			{
				_target = value;
			}
		}
		/// <summary>Project informationData</summary>
		private string _projectListData = string.Empty;
		/// <summary>Project informationData</summary>
		public string ProjectListData
		{
			get
			{
				// Kept as raw text. Nothing here parses it, and the reset leaves it unchanged.
				return _projectListData;
			}
			set
			{
				_projectListData = value;
			}
		}
		/// <summary>RMIA INFORMATIONdata</summary>
		private string _rmiaInformationData = string.Empty;
		/// <summary>RMIA INFORMATIONdata</summary>
		public string RMIAInformationData
		{
			get
			{
				// Raw text that the reset sets back to empty.
				return _rmiaInformationData;
			}
			set
			{
				_rmiaInformationData = value;
			}
		}
		/// <summary>Adjust the Adjustment Result status</summary>
		private int _adjustStatus;
		/// <summary>Adjust the Adjustment Result status</summary>
		public int adjustStatus
		{
			get
			{
				// Integer status of the adjustment; it is 0 after construction and after each
				// reset.
				return _adjustStatus;
			}
			set
			{
				_adjustStatus = value;
			}
		}
		private string _adjustStatus2;
		public string adjustStatus2
		{
			get
			{
				// Text status kept alongside the numeric adjustStatus; it is empty after
				// construction and after each reset.
				return _adjustStatus2;
			}
			set
			{
				_adjustStatus2 = value;
			}
		}
		/// <summary>Adjust the Adjustment Result progress rate</summary>
		private int _adjustProgress;
		/// <summary>Adjust the Adjustment Result progress rate</summary>
		public int adjustProgress
		{
			get
			{
				// Stored without a range check; it is 0 after construction and after each reset.
				return _adjustProgress;
			}
			set
			{
				_adjustProgress = value;
			}
		}
		/// <summary>Adjust the Adjustment Result error code</summary>
		private string _adjustErrorCode;
		/// <summary>Adjust the Adjustment Result error code</summary>
		public string adjustErrorCode
		{
			get
			{
				// An empty string rather than null after construction and after each reset, so
				// callers can compare it without a null check.
				return _adjustErrorCode;
			}
			set
			{
				_adjustErrorCode = value;
			}
		}
		/// <summary>Adjust the Adjustment Result execution project</summary>
		private string _adjustProjectName;
		/// <summary>Adjust the Adjustment Result execution project</summary>
		public string adjustProjectName
		{
			get
			{
				// Name of the project for the adjustment result. It is emptied by the reset,
				// unlike RequestProjectName, which the reset keeps.
				return _adjustProjectName;
			}
			set
			{
				_adjustProjectName = value;
			}
		}
		/// <summary>Adjust the Adjustment Result estimated duration</summary>
		private int _adjustEstimatedTime;
		/// <summary>Adjust the Adjustment Result estimated duration</summary>
		public int adjustEstimatedTime
		{
			get
			{
				// Stored as given; it is 0 after construction and after each reset.
				return _adjustEstimatedTime;
			}
			set
			{
				_adjustEstimatedTime = value;
			}
		}
		private int _misalignmentRequestResult;
		public int MisalignmentRequestResult
		{
			get
			{
				// Neither the constructor nor the reset assigns this field, so it starts at 0 and
				// keeps its last value across resets.
				return _misalignmentRequestResult;
			}
			set
			{
				_misalignmentRequestResult = value;
			}
		}
		/// <summary>Log display message(ja-JP)</summary>
		private string _resultMessage_jaJP;
		/// <summary>Log display message(ja-JP)</summary>
		public string resultMessage_jaJP
		{
			get
			{
				// Each message comes in three variants, ja-JP, en-US and zh-CHS, that are set
				// independently; the reset empties all three together.
				return _resultMessage_jaJP;
			}
			set
			{
				_resultMessage_jaJP = value;
			}
		}
		/// <summary>Log display message(en-US)</summary>
		private string _resultMessage_enUS;
		/// <summary>Log display message(en-US)</summary>
		public string resultMessage_enUS
		{
			get
			{
				return _resultMessage_enUS;
			}
			set
			{
				_resultMessage_enUS = value;
			}
		}
		/// <summary>Log display message(zh-CHS)</summary>
		private string _resultMessage_zhCHS;
		/// <summary>Log display message(zh-CHS)</summary>
		public string resultMessage_zhCHS
		{
			get
			{
				return _resultMessage_zhCHS;
			}
			set
			{
				_resultMessage_zhCHS = value;
			}
		}
		/// <summary>ErrorEquipment display message(ja-JP)</summary>
		private string _errorEquipmentMessage_jaJP;
		/// <summary>ErrorEquipment display message(ja-JP)</summary>
		public string errorEquipmentMessage_jaJP
		{
			get
			{
				// Equipment error text in the three languages, emptied by the reset like the
				// result messages.
				return _errorEquipmentMessage_jaJP;
			}
			set
			{
				_errorEquipmentMessage_jaJP = value;
			}
		}
		/// <summary>ErrorEquipment display message(en-US)</summary>
		private string _errorEquipmentMessage_enUS;
		/// <summary>ErrorEquipment display message(en-US)</summary>
		public string errorEquipmentMessage_enUS
		{
			get
			{
				return _errorEquipmentMessage_enUS;
			}
			set
			{
				_errorEquipmentMessage_enUS = value;
			}
		}
		/// <summary>ErrorEquipment display message(zh-CHS)</summary>
		private string _errorEquipmentMessage_zhCHS;
		/// <summary>ErrorEquipment display message(zh-CHS)</summary>
		public string errorEquipmentMessage_zhCHS
		{
			get
			{
				return _errorEquipmentMessage_zhCHS;
			}
			set
			{
				_errorEquipmentMessage_zhCHS = value;
			}
		}
		/// <summary>LIMIT NOTIFICATIONdisplay message (ja-JP)</summary>
		private string _limitNotificationMessage_jaJP;
		/// <summary>LIMIT NOTIFICATIONdisplay message (ja-JP)</summary>
		public string limitNotificationMessage_jaJP
		{
			get
			{
				// A limit notification has a short message and a separate detail message, each in
				// three languages, and all six are emptied by the reset.
				return _limitNotificationMessage_jaJP;
			}
			set
			{
				_limitNotificationMessage_jaJP = value;
			}
		}
		/// <summary>LIMIT NOTIFICATIONdisplay message (en-US)</summary>
		private string _limitNotificationMessage_enUS;
		/// <summary>LIMIT NOTIFICATIONdisplay message (en-US)</summary>
		public string limitNotificationMessage_enUS
		{
			get
			{
				return _limitNotificationMessage_enUS;
			}
			set
			{
				_limitNotificationMessage_enUS = value;
			}
		}
		/// <summary>LIMIT NOTIFICATIONdisplay message (zh-CHS)</summary>
		private string _limitNotificationMessage_zhCHS;
		/// <summary>LIMIT NOTIFICATIONdisplay message (zh-CHS)</summary>
		public string limitNotificationMessage_zhCHS
		{
			get
			{
				return _limitNotificationMessage_zhCHS;
			}
			set
			{
				_limitNotificationMessage_zhCHS = value;
			}
		}
		/// <summary>LIMIT NOTIFICATIONdisplay Detail Message (ja-JP)</summary>
		private string _limitNotificationDetailMessage_jaJP;
		/// <summary>LIMIT NOTIFICATIONdisplay Detail Message (ja-JP)</summary>
		public string limitNotificationDetailMessage_jaJP
		{
			get
			{
				return _limitNotificationDetailMessage_jaJP;
			}
			set
			{
				_limitNotificationDetailMessage_jaJP = value;
			}
		}
		/// <summary>LIMIT NOTIFICATIONdisplay Detail Message (en-US)</summary>
		private string _limitNotificationDetailMessage_enUS;
		/// <summary>LIMIT NOTIFICATIONdisplay Detail Message (en-US)</summary>
		public string limitNotificationDetailMessage_enUS
		{
			get
			{
				return _limitNotificationDetailMessage_enUS;
			}
			set
			{
				_limitNotificationDetailMessage_enUS = value;
			}
		}
		/// <summary>LIMIT NOTIFICATIONdisplay Detail Message (zh-CHS)</summary>
		private string _limitNotificationDetailMessage_zhCHS;
		/// <summary>LIMIT NOTIFICATIONdisplay Detail Message (zh-CHS)</summary>	
		public string limitNotificationDetailMessage_zhCHS
		{
			get
			{
				return _limitNotificationDetailMessage_zhCHS;
			}
			set
			{
				_limitNotificationDetailMessage_zhCHS = value;
			}
		}
		/// <summary>Camera Misalignment Camera list</summary>
		private List<MisalignmentInfo> _cameraMisalignment;
		/// <summary>Camera Misalignment Camera list</summary>
		public List<MisalignmentInfo> CameraMisalignment
		{
			get
			{
				// The setter stores the caller's list itself, so later resets clear that same
				// list. Null is accepted with no replacement.
				return _cameraMisalignment;
			}
			set
			{
				_cameraMisalignment = value;
			}
		}
		/// <summary>Camera Misalignment Projector list</summary>
		private List<MisalignmentInfo> _projectorMisalignment;
		/// <summary>Camera Misalignment Projector list</summary>
		public List<MisalignmentInfo> ProjectorMisalignment
		{
			get
			{
				// Follows the same sharing rule as CameraMisalignment. Each MisalignmentInfo entry
				// carries an equipment name and x and y values.
				return _projectorMisalignment;
			}
			set
			{
				_projectorMisalignment = value;
			}
		}
		/// <summary>Color Color Shift(ja-JP)</summary>
		private string _colorShifte_jaJP;
		/// <summary>Color Color Shift(ja-JP)</summary>
		public string colorShifte_jaJP
		{
			get
			{
				// Color shift, black level shift and white balance shift each hold three language
				// variants, and all nine are emptied by the reset.
				return _colorShifte_jaJP;
			}
			set
			{
				_colorShifte_jaJP = value;
			}
		}
		/// <summary>Color Color Shift(en-US)</summary>
		private string _colorShifte_enUS;
		/// <summary>Color Color Shift(en-US)</summary>
		public string colorShifte_enUS
		{
			get
			{
				return _colorShifte_enUS;
			}
			set
			{
				_colorShifte_enUS = value;
			}
		}
		/// <summary>Color Color Shift(zh-CHS)</summary>
		private string _colorShifte_zhCHS;
		/// <summary>Color Color Shift(zh-CHS)</summary>
		public string colorShifte_zhCHS
		{
			get
			{
				return _colorShifte_zhCHS;
			}
			set
			{
				_colorShifte_zhCHS = value;
			}
		}
		/// <summary>Color Black Level Shift(ja-JP)</summary>
		private string _blackLevelShift_jaJP;
		/// <summary>Color Black Level Shift(ja-JP)</summary>
		public string blackLevelShift_jaJP
		{
			get
			{
				return _blackLevelShift_jaJP;
			}
			set
			{
				_blackLevelShift_jaJP = value;
			}
		}
		/// <summary>Color Black Level Shift(en-US)</summary>
		private string _blackLevelShift_enUS;
		/// <summary>Color Black Level Shift(en-US)</summary>
		public string blackLevelShift_enUS
		{
			get
			{
				return _blackLevelShift_enUS;
			}
			set
			{
				_blackLevelShift_enUS = value;
			}
		}
		/// <summary>Color Black Level Shift(zh-CHS)</summary>
		private string _blackLevelShift_zhCHS;
		/// <summary>Color Black Level Shift(zh-CHS)</summary>
		public string blackLevelShift_zhCHS
		{
			get
			{
				return _blackLevelShift_zhCHS;
			}
			set
			{
				_blackLevelShift_zhCHS = value;
			}
		}
		/// <summary>Color White Balance Shift(ja-JP)</summary>
		private string _whiteBalanceShift_jaJP;
		/// <summary>Color White Balance Shift(ja-JP)</summary>
		public string whiteBalanceShift_jaJP
		{
			get
			{
				return _whiteBalanceShift_jaJP;
			}
			set
			{
				_whiteBalanceShift_jaJP = value;
			}
		}
		/// <summary>Color White Balance Shift(en-US)</summary>
		private string _whiteBalanceShift_enUS;
		/// <summary>Color White Balance Shift(en-US)</summary>
		public string whiteBalanceShift_enUS
		{
			get
			{
				return _whiteBalanceShift_enUS;
			}
			set
			{
				_whiteBalanceShift_enUS = value;
			}
		}
		/// <summary>Color White Balance Shift(zh-CHS)</summary>
		private string _whiteBalanceShift_zhCHS;
		/// <summary>Color White Balance Shift(zh-CHS)</summary>
		public string whiteBalanceShift_zhCHS
		{
			get
			{
				return _whiteBalanceShift_zhCHS;
			}
			set
			{
				_whiteBalanceShift_zhCHS = value;
			}
		}
		/// <summary>Color Defocus PJ(u8)</summary>
		private List<string> _defocusPJ;
		/// <summary>Color Defocus PJ(u8)</summary>
		public List<string> DefocusPJ
		{
			get
			{
				// Holds strings as given. The setter keeps the caller's list reference, which the
				// reset then clears in place.
				return _defocusPJ;
			}
			set
			{
				_defocusPJ = value;
			}
		}
		/// <summary> Color PJ List(u8)</summary>
		private List<string> _pJList;
		/// <summary> Color PJ List(u8)</summary>
		public List<string> PJList
		{
			get
			{
				// The reset clears this list in place, the same way as DefocusPJ.
				return _pJList;
			}
			set
			{
				_pJList = value;
			}
		}
		/// <summary>Incident InformationList</summary>
		private List<IncidentInfo> _incidentInfoList;
		/// <summary>Incident InformationList</summary>
		public List<IncidentInfo> IncidentInfoList
		{
			get
			{
				// Each IncidentInfo carries its own ErrorCode list. The reset empties this outer
				// list without changing those inner lists.
				return _incidentInfoList;
			}
			set
			{
				_incidentInfoList = value;
			}
		}
		/// <summary>수정중 여부</summary>
		private bool _isCaribrating;
		/// <summary>수정중 여부</summary>
		public bool IsCaribrating
		{
			get
			{
				// False after construction. The reset does not change it, so code that starts or
				// ends a calibration must set it itself.
				return _isCaribrating;
			}
			set
			{
				_isCaribrating = value;
			}
		}
	}
	/// <summary>
	/// MisalignmentDisplay Information
	/// Equipment, x, y
	/// </summary>
	public class MisalignmentInfo
	{
		/// <summary>
		/// Public fields with no validation; the constructor sets an empty name and 0 for x and y.
		/// </summary>
		public string Equipment;// equipment name
		public double x;
		public double y;
		public MisalignmentInfo()
		{
			Equipment = string.Empty;
			x = 0;
			y = 0;
		}
	}
	/// <summary>
	/// IncidentInformation
	/// EquipmentType ,Equipment, ErrorCode
	/// </summary>
	public class IncidentInfo
	{
		public int EquipmentType;
		public string Equipment;
		/// <summary>
		/// Each IncidentInfo gets its own new list, so codes added to one never appear in another.
		/// </summary>
		public List<string> ErrorCode;
		public IncidentInfo()
		{
			EquipmentType = 0;
			// EquipmentType starts at 0 and Equipment starts as an empty string.
			Equipment = string.Empty;
			ErrorCode = new List<string>();
		}
	}
}
