/*
 * Models one batch of device control requests and their results. Each ControlRequestData names a
 * target, a device and the control kinds to run, and each kind is wrapped in a
 * ControlOperationClassName that can build a class name from it. ControlResultDataList mirrors the
 * requests: it makes one ControlProcessResult per request, which in turn makes one
 * ControlOperationResult per control, each starting with a placeholder error. Results are later
 * filled per target through SetResult. The batch reports IsValid once every target has been
 * filled, and IsEmergency once any fill attempt has thrown.
 */
using System;
using System.Collections.Generic;

namespace TALTEREL.Control
{
    /// <summary>
    /// 制御オペレーションのクラス名クラス
    /// </summary>
    public class ControlOperationClassName
    {
        private const string OPERATION_CLASS_NAMESPACE = "TALTEREL.Controller.Process.PjCommunicate.";
        private const string OPERATION_CLASS_NAME = "ControlOperation";

        private String _control = String.Empty;

        /// <summary>
        /// 制御の種類
        /// </summary>
        public string Control
        {
            get { return _control; }
        }

        /// <summary>
        ///クラス名
        /// </summary>
        public string ClassName
        {
            // Example: control "Power" yields
            // "TALTEREL.Controller.Process.PjCommunicate.PowerControlOperation".
            get { return OPERATION_CLASS_NAMESPACE + _control + OPERATION_CLASS_NAME; }
        }

        /// <summary>
        /// 制御オペレーションのクラス名コンストラクタ
        /// </summary>
        /// <param name="control"></param>
        public ControlOperationClassName(string control)
        {
            _control = control;
        }
    }

    /// <summary>
    /// 制御オペレーションの制御結果クラス
    /// </summary>
    public class ControlOperationResult
    {
        private string _control = String.Empty;
        /// <summary>
        /// Until a result is set, each operation carries the internal-error value cast to ErrorId.
        /// </summary>
        private ErrorId _result = (ErrorId)TALTEREL.Utility.Communication.ResultString_Internal_Error;

        /// <summary>
        /// 制御結果コンストラクタ
        /// </summary>
        /// <param name="control"></param>
        public ControlOperationResult(string control)
        {
            // This constructor keeps the placeholder result and performs no conversion.
            _control = control;
        }

        public ControlOperationResult(string control, ErrorId result)
        {
            _control = control;
            // Incoming ids are normalized here and in the Result setter, so a stored Result is
            // already in grouped form.
            _result = convertToDeviceControlError(result);
        }

        /// <summary>
        /// 制御の種類
        /// </summary>
        public string Control
        {
            get { return _control ?? string.Empty; }
        }

        /// <summary>
        /// 制御結果
        /// </summary>
        public ErrorId Result
        {
            get { return _result; }
            // Every assignment is normalized too, including the bulk stamping in
            // ControlProcessResult.SetResult(ErrorId).
            set { _result = convertToDeviceControlError(value); ; }
        }

        /// <summary>
        /// Folds detailed projector communication codes into a few device-level groups. Example:
        /// Result_Projector_Request_Failed becomes ControlErrorId.Device_Connection, and
        /// Result_NotSupported_Function becomes Device_Version. Values that are already grouped map
        /// to themselves.
        /// </summary>
        private ErrorId convertToDeviceControlError(ErrorId id)
        {
            switch (id)
            {
                case TALTEREL.Utility.Communication.Result_Projector_Disconnected:
                case TALTEREL.Utility.Communication.Result_Projector_Request_Failed:
                case TALTEREL.Utility.Communication.Result_Projector_ResponseData_Error:
                case TALTEREL.Utility.Communication.Result_Projector_Response_WrongPacket:
                case ControlErrorId.Device_Connection:
                    return ControlErrorId.Device_Connection;
                case TALTEREL.Utility.Communication.Result_Projector_Authentication_Error:
                case TALTEREL.Utility.Communication.Result_CertificateError_WithProjector:
                case TALTEREL.Utility.Communication.Result_Projector_Connect_ClientError:
                case TALTEREL.Utility.Communication.Result_Projector_Connect_CommandError:
                case ControlErrorId.Device_Authentication:
                    return ControlErrorId.Device_Authentication;
                case TALTEREL.Utility.Communication.Result_Projector_Connect_Failed:
                    // Listed explicitly but returned unchanged, the same result the default branch
                    // would give.
                    return TALTEREL.Utility.Communication.Result_Projector_Connect_Failed; 
                case TALTEREL.Utility.Communication.Result_Protocol_Invalid:
                case TALTEREL.Utility.Communication.Result_NotSupported_Function:
                case ControlErrorId.Device_Version:
                    return ControlErrorId.Device_Version;
                case ControlErrorId.Device_Timeout:
                    return ControlErrorId.Device_Timeout;
                case ControlErrorId.Device_EncryptError:
                    return ControlErrorId.Device_EncryptError;
                default:
                    // Any id not listed passes through as it is.
                    return id;
            }
        }
    }

    /// <summary>
    /// 制御結果リストクラス
    /// </summary>
    public class ControlResultDataList
    {
        private Guid _requestId = Guid.Empty;
        private bool _isEmergency = false;
        private List<ControlProcessResult> _controlResultList = new List<ControlProcessResult>();

        /// <summary>
        ///制御結果リストコンストラクタ
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="reqDataList"></param>
        public ControlResultDataList(Guid requestId, List<ControlRequestData> reqDataList)
        {
            this._requestId = requestId;

            // Result slots follow the request order, one per request, with no check for duplicate
            // target ids.
            foreach (ControlRequestData reqData in reqDataList)
            {
                this._controlResultList.Add(new ControlProcessResult(reqData));
            }
        }

        /// <summary>
        /// 要求ID
        /// </summary>
        public Guid RequestId
        {
            get { return this._requestId; }
        }

        /// <summary>
        /// 制御結果
        /// </summary>
        public List<ControlProcessResult> ResultList
        {
            get { return this._controlResultList; }
        }
        public bool IsValid
        {
            get
            {
                // TrueForAll returns true for an empty list. Otherwise this is true only after
                // SetResult has run for every target.
                return this._controlResultList.TrueForAll(item => item.IsValid);
            }
        }

        public bool IsEmergency
        {
            get { return _isEmergency; }
        }

        /// <summary>
        /// 制御結果
        /// </summary>
        /// <param name="targetId"></param>
        /// <param name="operationResults"></param>
        public void SetResult(Guid targetId, List<ControlOperationResult> operationResults)
        {
            // If no entry has targetId, Find returns null and the call throws
            // NullReferenceException. Any exception here sets IsEmergency, which never resets, and
            // is then rethrown to the caller.
            try
            {
                this._controlResultList.Find(item => targetId == item.TargetId).SetResult(operationResults);
            }
            catch
            {
                this._isEmergency = true;
                throw;
            }
        }

        /// <summary>
        ///  制御結果
        /// </summary>
        /// <param name="targetId"></param>
        /// <param name="error"></param>
        public void SetResult( Guid targetId, ErrorId error )
        {
            try
            {
                // Same lookup and failure handling as the list overload, but one error id is
                // applied to every operation of the target.
                this._controlResultList.Find( item => targetId == item.TargetId ).SetResult( error );
            }
            catch
            {
                this._isEmergency = true;
                throw;
            }
        }
    }

    /// <summary>
    /// 制御要求データクラス
    /// </summary>
    public class ControlRequestData
    {
        private Guid _targetId = Guid.Empty;
        private string _deviceName = String.Empty;
        private List<ControlOperationClassName> _controls = new List<ControlOperationClassName>();

        /// <summary>
        /// 制御要求データクラスコンストラクタ
        /// </summary>
        /// <param name="targetId"></param>
        /// <param name="deviceName"></param>
        /// <param name="controls"></param>
        public ControlRequestData(Guid targetId, string deviceName, List<String> controls)
        {
            this._targetId = targetId;
            this._deviceName = deviceName;

            // Control order is preserved, so result slots line up with ControlList.
            foreach (string control in controls)
            {
                this._controls.Add(new ControlOperationClassName(control));
            }
        }

        /// <summary>
        /// ターゲットID
        /// </summary>
        public Guid TargetId
        {
            get { return this._targetId; }
        }

        public string DeviceName
        {
            get { return this._deviceName; }
        }

        /// <summary>
        /// 制御要求データ
        /// </summary>
        public List<ControlOperationClassName> ControlList
        {
            get { return this._controls; }
        }
    }

    /// <summary>
    /// 制御結果クラス
    /// </summary>
    public class ControlProcessResult
    {
        private Guid _targetId = Guid.Empty;
        private string _deviceName = String.Empty;
        private List<ControlOperationResult> _operationResultList = new List<ControlOperationResult>();
        /// <summary>
        /// False until either SetResult overload runs.
        /// </summary>
        private bool _isValid = false;

        /// <summary>
        /// 制御結果クラスコンストラクタ
        /// </summary>
        /// <param name="reqData"></param>
        public ControlProcessResult(ControlRequestData reqData)
        {
            _targetId = reqData.TargetId;
            _deviceName = reqData.DeviceName;

            foreach (ControlOperationClassName control in reqData.ControlList)
            {
                _operationResultList.Add(new ControlOperationResult(control.Control));
            }
        }

        /// <summary>
        /// ターゲットID
        /// </summary>
        public Guid TargetId
        {
            get { return this._targetId; }
        }

        /// <summary>
        /// DEVICE名
        /// </summary>
        public String DeviceName
        {
            get { return this._deviceName; }
        }

        /// <summary>
        /// 操作結果リストを取得する
        /// </summary>
        /// <returns>リスト状の操作結果のインスタンス</returns>
        public List<ControlOperationResult> OperationResultList
        {
            get
            {
                return this._operationResultList;
            }
        }

        public bool IsValid
        {
            get { return this._isValid; }
        }

        /// <summary>
        /// 制御結果
        /// </summary>
        /// <param name="operationResults"></param>
        public void SetResult(List<ControlOperationResult> operationResults)
        {
            // Replaces the placeholder list with a new list of the same result objects. Later
            // changes to the caller's list do not show here, but the entries themselves are
            // shared.
            this._operationResultList = new List<ControlOperationResult>(operationResults);
            this._isValid = true;
        }

        /// <summary>
        /// 制御結果
        /// </summary>
        /// <param name="id"></param>
        public void SetResult(ErrorId id)
        {
            // Stamps the same id on every operation, and each assignment goes through the Result
            // setter's grouping.
            foreach (ControlOperationResult controlOperationResult in this._operationResultList)
            {
                controlOperationResult.Result = id;
            }

            this._isValid = true;
        }
    }
}
