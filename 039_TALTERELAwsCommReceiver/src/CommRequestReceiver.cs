/*
 * Runs a singleton that listens on a named pipe and turns each two-way request into a call on a
 * back end. A request is a method name plus an object array of arguments, and the back end is an
 * AwsRemoteServer, the gateway setting manager or one of several manager singletons. Start creates
 * the pipe server and attaches RecieveData to its two-way receive event. Stop shuts the server
 * down and clears the field so a later Start can build a new one. RecieveData picks a handler by
 * exact method name, and the handler unboxes its arguments by position, calls the back end and
 * packs the outcome into a new object array. Every handler pre-fills that array with a
 * CommunicationError result and neutral defaults and swallows any exception, so a bad cast, a
 * short argument array or a throwing back end reaches the caller only as those defaults.
 */
using System;
using System.Collections.Generic;

using TALTEREL.ProjectorInformation;
using TALTEREL.Definition;
using TALTEREL.Controller;
using TALTEREL.FirmwareUpdate;
using TALTEREL.GatewayConfig;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteServer;
using TALTEREL.UserList;
using NamedPipe.Server;
using TALTEREL.Activation;

namespace TALTEREL.AwsCommReceiver
{
    /// <summary>
    /// 通訊要求受け取りクラス
    /// </summary>
    public class CommRequestReceiver
    {
        /// <summary>
        /// The one shared instance, built by the static initializer when the type is first used.
        /// Instance hands out this object, so Start and Stop called through it act on the same pipe
        /// server field.
        /// </summary>
        static CommRequestReceiver _instance = new CommRequestReceiver();

        /// <summary>
        /// パイプサーバー
        /// </summary>
        private PipeServer _server = null;

        /// <summary>
        /// Back end for most handlers. It is created together with this instance, so all pipe
        /// requests go through one AwsRemoteServer object.
        /// </summary>
        private AwsRemoteServer _service = new AwsRemoteServer();
        /// <summary>
        /// Taken from GwSettingManager.Instance when this object is constructed. It is used only by
        /// the GW server info, GW setting and location handlers; the other handlers never touch it.
        /// </summary>
        private GwSettingManager _gsm = GwSettingManager.Instance;

        /// <summary>
        /// インスタンスを返却します。
        /// </summary>
        public static CommRequestReceiver Instance
        {
            // Returns the same object on every call, never a new one.
            get { return _instance; }
        }

        /// <summary>
        /// 通訊要求受け取り処理を開始します。
        /// </summary>
        public void Start()
        {
            // Makes repeated Start calls harmless. While a server exists, a second call neither
            // creates another PipeServer on the same pipe name nor attaches RecieveData a second
            // time.
            if (_server == null)
            {
                _server = new PipeServer(PipeServer.Name.AWS_REQUEST_PIPENAME, 10);
                // The handler is two-way: the object array RecieveData returns is the result for
                // the request. That array is null for an unknown method name and a non-null array
                // for every known one.
                _server.OnReceiveTwoway += new PipeServer.ReceiveEventHandler(RecieveData);
            }
        }

        /// <summary>
        /// 通訊要求受け取り処理を停止します。
        /// </summary>
        public void Stop()
        {
            // Stop without a prior Start, or a second Stop in a row, does nothing because of this
            // null check.
            if (_server != null)
            {
                // StopServer is called before the reference is dropped, so the running server is
                // shut down rather than just forgotten.
                _server.StopServer();
                // Clearing the field is what lets a later Start build a fresh PipeServer and
                // attach the handler again. The handler is not detached from the stopped server.
                _server = null;
            }
        }

        /// <summary>
        /// データ受信処理を行います。
        /// </summary>
        /// <param name="methodName">実行するメソッド名</param>
        /// <param name="reqData">受信データ</param>
        /// <returns>処理結果</returns>
        private object[] RecieveData(string methodName, object[] reqData)
        {
            // Matching uses the exact, case-sensitive string, so "addgroup" or "AddGroupX" falls
            // through every case. Handlers for the argument-less requests, such as
            // GetActivationInfo or GetGwSetting, never read reqData, so for those the client may
            // send null or any array.
            switch (methodName)
            {
                case "AddGroup": return AddGroup(reqData);
                case "AddProjector": return AddProjector(reqData);
                case "AddRmiaGroup": return AddRmiaGroup(reqData);
                case "ChangeDeviceAccountSetting": return ChangeDeviceAccountSetting(reqData);
                case "ChangeDeviceSetting": return ChangeDeviceSetting(reqData);
                case "ChangeDigitalLinkSwitcherInfo": return ChangeDigitalLinkSwitcherInfo(reqData);
                case "ChangeDioSetting": return ChangeDioSetting(reqData);
                case "ChangeGroup": return ChangeGroup(reqData);
                case "ChangeNetworkCameraInfo": return ChangeNetworkCameraInfo(reqData);
                case "ChangeProjector": return ChangeProjector(reqData);
                case "ChangeRmiaGroup": return ChangeRmiaGroup(reqData);
                case "DelayUpdateProjectorInfo": return DelayUpdateProjectorInfo(reqData);
                case "DeleteDigitalLinkSwitcherInfo": return DeleteDigitalLinkSwitcherInfo(reqData);
                case "DeleteHistory": return DeleteHistory(reqData);
                case "DeleteNetworkCameraInfo": return DeleteNetworkCameraInfo(reqData);
                case "DeleteNode": return DeleteNode(reqData);
                case "GetActivationInfo": return GetActivationInfo();
                case "GetAdministratorPassword": return GetAdministratorPassword();
                case "GetApplicationInfo": return GetApplicationInfo();
                case "GetAroundDeviceInfo": return GetAroundDeviceInfo(reqData);
                case "GetDefinitionInfo": return GetDefinitionInfo(reqData);
                case "GetDeviceControlResult": return GetDeviceControlResult(reqData);
                case "GetFirmwareUpdateStatus": return GetFirmwareUpdateStatus();
                case "GetGeneralSetting": return GetGeneralSetting(reqData);
                case "GetGeoCukAdjustResult": return GetGeoCukAdjustResult(reqData);
                case "GetGeoCukAdjustmentHistory": return GetGeoCukAdjustmentHistory(reqData);
                case "GetGeoCukConfiguration": return GetGeoCukConfiguration(reqData);
                case "GetGeoCukProjectList": return GetGeoCukProjectList(reqData);
                case "GetGeoCukRMIAInformation": return GetGeoCukRMIAInformation(reqData);
                case "GetGwServerInfo": return GetGwServerInfo();
                case "GetGwSetting": return GetGwSetting();
                case "GetLanguage": return GetLanguage();
                case "GetLastUpdateDate": return GetLastUpdateDate(reqData);
                case "GetLicenseStatus": return GetLicenseStatus();
                case "GetMaintenanceInfo": return GetMaintenanceInfo(reqData);
                case "GetIxritecCommandScheduleInfo": return GetIxritecCommandScheduleInfo(reqData);
                case "GetNotifySetting": return GetNotifySetting(reqData);
                case "GetNumberUnreadErrorLog": return GetNumberUnreadErrorLog(reqData);
                case "GetProjector": return GetProjector(reqData);
                case "GetProjectorError": return GetProjectorError(reqData);
                case "GetProjectorErrorPlus": return GetProjectorErrorPlus(reqData);
                case "GetProjectorList": return GetProjectorList(reqData);
                case "GetProjectorTree": return GetProjectorTree(reqData);
                case "GetPushNotificationStatus": return GetPushNotificationStatus(reqData);
                case "GetSystemHistory": return GetSystemHistory(reqData);
                case "GetUpdateIxritecCommandScheduleInfo": return GetUpdateIxritecCommandScheduleInfo(reqData);
                case "ImportDevice": return ImportDevice(reqData);
                case "IsCommunicateDevice": return IsCommunicateDevice(reqData);
                case "IsExistUser": return IsExistUser(reqData);
                case "MoveNode": return MoveNode(reqData);
                case "NetworkCameraGetImage": return NetworkCameraGetImage(reqData);
                case "NotifySetCommandScheduleToIxritecScheduler": return NotifySetCommandScheduleToIxritecScheduler(reqData);
                case "QueryState": return QueryState(reqData);
                case "RemotePreviewGetImage": return RemotePreviewGetImage(reqData);
                case "RequestDeviceControl": return RequestDeviceControl(reqData);
                case "RequestDeviceLog": return RequestDeviceLog(reqData);
                case "RequestFirmwareUpdate": return RequestFirmwareUpdate(reqData);
                case "RequestRemotePreview": return RequestRemotePreview(reqData);
                case "RequestUpdateLicense": return RequestUpdateLicense(reqData);
                case "SetAdministratorPassword": return SetAdministratorPassword(reqData);
                case "SetGeneralSetting": return SetGeneralSetting(reqData);
                case "SetGeoCukConfiguration": return SetGeoCukConfiguration(reqData);
                case "SetGeoCukMisalignment": return SetGeoCukMisalignment(reqData);
                case "SetGeoCukMisalignmentDetail": return SetGeoCukMisalignmentDetail(reqData);
                case "SetGeoCukRecalibration": return SetGeoCukRecalibration(reqData);
                case "SetGwServerInfo": return SetGwServerInfo(reqData);
                case "SetGwSetting": return SetGwSetting(reqData);
                case "SetLocationInfo": return SetLocationInfo(reqData);
                case "SetIxritecCommandScheduleInfo": return SetIxritecCommandScheduleInfo(reqData);
                case "SetIxritecToRMIAScheduleListInfo": return SetIxritecToRMIAScheduleListInfo(reqData);
                case "SetNotifySetting": return SetNotifySetting(reqData);
                case "SetUpdateIxritecCommandScheduleInfo": return SetUpdateIxritecCommandScheduleInfo(reqData);
                case "StopAndDelayUpdateProjectorInfo": return StopAndDelayUpdateProjectorInfo(reqData);
                case "StopUpdateProjectorInfo": return StopUpdateProjectorInfo(reqData);
                case "UpdateAllProjectorInfo": return UpdateAllProjectorInfo(reqData);
                case "UpdateDifferentDeviceInfo": return UpdateDifferentDeviceInfo(reqData);
                case "UpdateProjectorInfo": return UpdateProjectorInfo(reqData);
            }

            // Only unknown method names reach this line. They get null rather than an array,
            // unlike every known name, whose handler always returns its pre-filled array.
            return null;
        }

        /// <summary>
        /// グループ追加処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] AddGroup(object[] data)
        {
            // The result layout is [ErrorId, Guid of the added node]. Both slots keep these
            // defaults if anything throws. For example, a data array of only four elements makes
            // data[4] throw IndexOutOfRangeException, and the caller gets {CommunicationError,
            // Guid.Empty}.
            object[] res = new object[] { ErrorId.CommunicationError, Guid.Empty };
            Guid addedNodeId;
            try
            {
                // Arguments are unboxed by position: two Guids, two strings and a bool. Unboxing
                // needs the exact boxed type, so a null or non-Guid in slot 0 or 1, or a non-bool
                // in slot 4, throws before the service is called. A null in a string slot is
                // passed on as null.
                res[0] =
                    _service.AddGroup(
                        (Guid)data[0],
                        (Guid)data[1],
                        (string)data[2],
                        (string)data[3],
                        (bool)data[4],
                        out addedNodeId
                    );
                // The out id is copied whatever ErrorId the service returned. A failure code may
                // therefore arrive together with whatever Guid the service assigned to the out
                // parameter.
                res[1] = addedNodeId;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// プロジェクタ追加処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] AddProjector(object[] data)
        {
            // Only an ErrorId comes back. Unlike AddGroup and AddRmiaGroup, no id of the added
            // projector is returned to the caller.
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Ten positional arguments: two Guids, a bool, six strings and a
                // RemoteAroundDeviceInfo at index 9. The reference cast on data[9] lets null
                // through but throws on an object of any other type, which leaves
                // CommunicationError.
                res[0] =
                    _service.AddProjector(
                        (Guid)data[0],
                        (Guid)data[1],
                        (bool)data[2],
                        (string)data[3],
                        (string)data[4],
                        (string)data[5],
                        (string)data[6],
                        (string)data[7],
                        (string)data[8],
                        (RemoteAroundDeviceInfo)data[9]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// RMIAグループ追加処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] AddRmiaGroup(object[] data)
        {
            // Same [ErrorId, added node id] layout and defaults as AddGroup.
            object[] res = new object[] { ErrorId.CommunicationError, Guid.Empty };
            Guid addedNodeId;
            try
            {
                // Slot 5 must hold a boxed RmiaPeripheralCategory. Unboxing to an enum also
                // accepts a boxed value of the enum's underlying type, while any other type throws
                // and the default result stays.
                res[0] =
                    _service.AddRmiaGroup(
                        (Guid)data[0],
                        (Guid)data[1],
                        (string)data[2],
                        (string)data[3],
                        (string)data[4],
                        (RmiaPeripheralCategory)data[5],
                        out addedNodeId
                    );
                // Copied after the call regardless of the returned code.
                res[1] = addedNodeId;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// プロジェクタ機種変更処理を行います。(手動設定)
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] ChangeDeviceAccountSetting(object[] data)
        {
            // Single-slot result. It holds the service's ErrorId, or CommunicationError when a
            // cast or the call throws.
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Two Guids followed by five strings. The strings are passed through without any
                // check here, null included.
                res[0] =
                    _service.ChangeDeviceAccountSetting(
                        (Guid)data[0],
                        (Guid)data[1],
                        (string)data[2],
                        (string)data[3],
                        (string)data[4],
                        (string)data[5],
                        (string)data[6]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// プロジェクタ機種変更処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] ChangeDeviceSetting(object[] data)
        {
            // Same single-slot pattern. Only the service's code is ever returned.
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // The third argument must unbox to SignalControlMode. A boxed value of another
                // type throws, and the default CommunicationError is returned.
                res[0] =
                    _service.ChangeDeviceSetting(
                        (Guid)data[0],
                        (Guid)data[1],
                        (SignalControlMode)data[2]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// デジタルリンクスイッチャー管理情報変更処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] ChangeDigitalLinkSwitcherInfo(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // data[2] is cast by reference to RemoteDigitalLinkSwitcherInfo. A null reaches
                // the service unchanged, while an object of another type throws here.
                res[0] =
                    _service.ChangeDigitalLinkSwitcherInfo(
                        (Guid)data[0],
                        (Guid)data[1],
                        (RemoteDigitalLinkSwitcherInfo)data[2]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 接点詳細情報設定変更処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] ChangeDioSetting(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Three Guids come before the RemoteDioSetting. All three have the same type, so a
                // swapped order passes every cast and would reach the service as different ids.
                res[0] =
                    _service.ChangeDioSetting(
                        (Guid)data[0],
                        (Guid)data[1],
                        (Guid)data[2],
                        (RemoteDioSetting)data[3]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// グループ変更処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] ChangeGroup(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Same argument shape as AddGroup without the out id: two Guids, two strings and a
                // bool. Only the ErrorId is returned.
                res[0] =
                    _service.ChangeGroup(
                         (Guid)data[0],
                         (Guid)data[1],
                         (string)data[2],
                         (string)data[3],
                         (bool)data[4]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// ネットワークカメラ情報変更処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] ChangeNetworkCameraInfo(object[] data)
        {
            // Although this is a change request, the result carries a second slot for a node id
            // that the service reports through its out parameter. That slot stays Guid.Empty if
            // anything throws.
            object[] res = new object[] { ErrorId.CommunicationError, Guid.Empty };
            Guid addedNodeId;
            try
            {
                // The bool in slot 3 goes straight to the service. All arguments are evaluated
                // before the call, so a missing slot 3 throws IndexOutOfRangeException and the
                // service is never reached.
                res[0] =
                    _service.ChangeNetworkCameraInfo(
                        (Guid)data[0],
                        (Guid)data[1],
                        (RemoteNetworkCameraInfo)data[2],
                        (bool)data[3],
                        out addedNodeId
                    );
                res[1] = addedNodeId;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// プロジェクタ変更処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] ChangeProjector(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // The argument layout matches the first nine slots of AddProjector. There is no
                // RemoteAroundDeviceInfo here, so a tenth element, if sent, is ignored.
                res[0] =
                    _service.ChangeProjector(
                        (Guid)data[0],
                        (Guid)data[1],
                        (bool)data[2],
                        (string)data[3],
                        (string)data[4],
                        (string)data[5],
                        (string)data[6],
                        (string)data[7],
                        (string)data[8]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// RMIAグループ変更処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] ChangeRmiaGroup(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Mirrors AddRmiaGroup without the out id: two Guids, three strings and the
                // RmiaPeripheralCategory in slot 5.
                res[0] =
                    _service.ChangeRmiaGroup(
                         (Guid)data[0],
                         (Guid)data[1],
                         (string)data[2],
                         (string)data[3],
                         (string)data[4],
                         (RmiaPeripheralCategory)data[5]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 更新開始待ち受け処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] DelayUpdateProjectorInfo(object[] data)
        {
            // The result is [ErrorId, remaining time as text]. Its default is an empty string
            // rather than null, so an early failure still gives the caller a non-null string.
            object[] res = new object[] { ErrorId.CommunicationError, string.Empty };
            string remainingTime;
            try
            {
                // data[1] must be a boxed int. A boxed long or short of the same value fails the
                // unbox and throws InvalidCastException, which leaves the defaults in place.
                res[0] =
                _service.DelayUpdateProjectorInfo(
                    (Guid)data[0],
                    (int)data[1],
                    out remainingTime
                );
                // Copied even when the returned code is not a success.
                res[1] = remainingTime;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// デジタルリンクスイッチャー管理情報削除処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] DeleteDigitalLinkSwitcherInfo(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Three Guids of the same type. A swapped order passes every cast and is caught,
                // if at all, only by the service.
                res[0] =
                    _service.DeleteDigitalLinkSwitcherInfo(
                        (Guid)data[0],
                        (Guid)data[1],
                        (Guid)data[2]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 全履歴削除処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] DeleteHistory(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Only data[0] is read; any extra elements are ignored.
                res[0] =
                _service.DeleteHistory(
                    (Guid)data[0]
                );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// ネットワークカメラ情報削除処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] DeleteNetworkCameraInfo(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Same three-Guid shape and single-slot result as DeleteDigitalLinkSwitcherInfo.
                res[0] =
                    _service.DeleteNetworkCameraInfo(
                        (Guid)data[0],
                        (Guid)data[1],
                        (Guid)data[2]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// ノード削除処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] DeleteNode(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Two Guids. A one-element array throws on data[1], and the method returns
                // CommunicationError without calling the service.
                res[0] =
                    _service.DeleteNode(
                        (Guid)data[0],
                        (Guid)data[1]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// アクチベーション情報取得処理を行います。
        /// </summary>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetActivationInfo()
        {
            // The result is [ErrorId, RemoteActivationInfo]. The service returns no code, so
            // success is inferred from getting a non-null object.
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                RemoteActivationInfo license = _service.GetActivationInfo();
                // A null from the service is reported exactly like an exception:
                // CommunicationError with a null payload.
                if (license != null)
                {
                    res[0] = ErrorId.Success;
                    res[1] = license;
                }
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// アドミニストレータ・パスワード参照処理を行います。
        /// </summary>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetAdministratorPassword()
        {
            // The result is [ErrorId, password text]. The service call takes no arguments, so no
            // element of reqData is ever read for this request.
            object[] res = new object[] { ErrorId.CommunicationError, string.Empty };
            try
            {
                res[0] = ErrorId.Success;
                res[1] = _service.GetAdministratorPassword();
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// アプリケーション情報取得処理を行います。
        /// </summary>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetApplicationInfo()
        {
            // Same inference as GetActivationInfo: only a non-null RemoteApplicationInfo turns the
            // result into Success.
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                RemoteApplicationInfo license = _service.GetApplicationInfo();
                // A null return leaves {CommunicationError, null}, so a caller cannot tell it
                // apart from a thrown exception.
                if (license != null)
                {
                    res[0] = ErrorId.Success;
                    res[1] = license;
                }
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 周辺デバイス情報取得処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetAroundDeviceInfo(object[] data)
        {
            // The result is [ErrorId, RemoteAroundDeviceInfo]. The payload slot stays null on
            // exception.
            object[] res = new object[] { ErrorId.CommunicationError, null };
            RemoteAroundDeviceInfo remoteAroundDeviceInfo;
            try
            {
                // Two Guids select the device. The service sets both the code and the out value.
                res[0] =
                    _service.GetAroundDeviceInfo(
                        (Guid)data[0],
                        (Guid)data[1],
                        out remoteAroundDeviceInfo
                    );
                // The out value is stored even when the service reports an error, so slot 1 means
                // only as much as slot 0 allows.
                res[1] = remoteAroundDeviceInfo;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 定義情報取得要求処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetDefinitionInfo(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            DefinitionInfo definitionInfo;
            try
            {
                // The service fills a DefinitionInfo through its out parameter and returns the
                // code itself. Both are copied into the result.
                res[0] =
                _service.GetDefinitionInfo(
                    (Guid)data[0],
                    out definitionInfo
                );
                res[1] = definitionInfo;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 機器制御の結果取得処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetDeviceControlResult(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                // Unlike the out-parameter getters, this service call returns the list directly.
                // Any non-null list, even an empty one, counts as Success.
                List<ControlResponse> controlResponseList =
                    _service.GetDeviceControlResult((Guid)data[0]);
                if (controlResponseList != null)
                {
                    res[0] = ErrorId.Success;
                    res[1] = controlResponseList;
                }
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// ファームウェア更新要求結果の取得処理を行います。
        /// </summary>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetFirmwareUpdateStatus()
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                // Reads the status from FirmwareUpdateManager.Instance rather than the
                // AwsRemoteServer, and takes no arguments.
                FirmwareUpdateRequestResult requestResult = FirmwareUpdateManager.Instance.CheckFirmwareUpdateStatus();
                if (requestResult != null)
                {
                    // Slot 0 takes the status object's own RequestResult instead of a fixed
                    // Success, and slot 1 carries the whole object. The code therefore appears
                    // twice in the result.
                    res[0] = requestResult.RequestResult;
                    res[1] = requestResult;
                }
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 全体設定取得処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetGeneralSetting(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                // Only the Guid in data[0] is passed on to the service.
                GeneralSetting generalSetting =
                    _service.GetGeneralSetting(
                        (Guid)data[0]
                    );
                // A null setting keeps {CommunicationError, null}, and any non-null one is
                // Success.
                if (generalSetting != null)
                {
                    res[0] = ErrorId.Success;
                    res[1] = generalSetting;
                }
            }
            catch (Exception)
            { }
            return res;
        }      

        /// <summary>
        /// GeoCUK調整結果取得処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetGeoCukAdjustResult(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            GeoCukAdjustResult geoCukAdjustResult;
            try
            {
                // Out-parameter pattern: the code comes from the return value and the adjust
                // result from the out value, each copied into its own slot.
                res[0] =
                    _service.GetGeoCukAdjustResult(
                        (Guid)data[0],
                        out geoCukAdjustResult
                    );
                res[1] = geoCukAdjustResult;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// GeoCUK調整履歴取得処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetGeoCukAdjustmentHistory(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            List<GeoCukAdjustmentHistory> geoCukAdjHistList;
            try
            {
                // The history list arrives through the out parameter and is copied as is, whether
                // it is empty or null.
                res[0] =
                    _service.GetGeoCukAdjustmentHistory(
                        (Guid)data[0],
                        out geoCukAdjHistList
                    );
                res[1] = geoCukAdjHistList;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// GeoCUK設定取得処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetGeoCukConfiguration(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            GeoCukWebServiceAccountSetting accountSetting;
            try
            {
                // The web service account setting arrives through the out parameter and is placed
                // in slot 1 as returned.
                res[0] =
                    _service.GetGeoCukConfiguration(
                        (Guid)data[0],
                        out accountSetting
                        );
                res[1] = accountSetting;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// GeoCUKプロジェクトリスト取得処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetGeoCukProjectList(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            List<CukProjectList> cukProjList;
            try
            {
                // Same two-slot out pattern for the GeoCUK project list.
                res[0] =
                    _service.GetGeoCukProjectList(
                        (Guid)data[0],
                        out cukProjList
                    );
                res[1] = cukProjList;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// GeoCUK_RMIA情報の取得要求を行う
        /// </summary>
        /// <param name="data">シリアル化引数</param>
        /// <returns>シリアル化戻り値</returns>
        private object[] GetGeoCukRMIAInformation(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            // Declared with the namespace-qualified RemoteInterface.Data name. The result is the
            // same [ErrorId, payload] pair as the other GeoCUK getters.
            RemoteInterface.Data.CukRMIAInformation rtInfo;

            try
            {
                res[0] = _service.GetGeoCukRMIAInformation((Guid)data[0], out rtInfo);
                res[1] = rtInfo;
            }
            catch (Exception)
            { }

            return res;
        }

        /// <summary>
        /// GW連携サーバー情報取得処理を行います。
        /// </summary>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetGwServerInfo()
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                // The stored config is not returned itself. Its fields are copied into a new
                // GwServerInfo, so only the fields assigned below reach the caller.
                GwSettingConfig gw = _gsm.GetServerInfo(false);
                GwServerInfo info = new GwServerInfo();
                info.DestinationType = gw.DestinationType;
                info.ServerAddress = gw.ServerAddress;
                info.ServerPort = gw.ServerPort;
                info.Username = gw.Username;
                info.Password = gw.Password;
                info.LocationId = gw.LocationId;
                info.LocationInfo = gw.LocationInfo;
                info.LsTxtOrXml = gw.LsTxtOrXml;
                info.LsDataSaveFolder = gw.LsDataSaveFolder;
                info.RestoreFlg = gw.RestoreFlg;
                // The connection state is asked for separately from the stored settings.
                bool isConnect;
                string message;
                // Both values come back through out parameters. The message is read but not placed
                // in the result.
                _gsm.GetGwConnectStatus(
                    out isConnect,
                    out message
                );
                // The flag travels as the text "true" or "false" rather than as a bool.
                info.ConnectionStatus = isConnect ? "true" : "false";
                // Success is set only after every step above has finished. A throw from either
                // settings call leaves {CommunicationError, null}.
                res[0] = ErrorId.Success;
                res[1] = info;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// GW連携サーバー設定取得処理を行います。
        /// </summary>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetGwSetting()
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                // Same copy-out pattern as GetGwServerInfo. Seven fields of the stored config are
                // copied into a fresh GwSetting, and no connection status is added.
                GwSettingConfig gw = _gsm.GetSetting(false);
                GwSetting info = new GwSetting();
                info.Interval = gw.Interval;
                info.KeepAlive = gw.KeepAlive;
                info.GwDataSendTime = gw.GwDataSendTime;
                info.AllowControl = gw.AllowControl;
                info.RestoreFlg = gw.RestoreFlg;
                info.AllowSendImage = gw.AllowSendImage;
                info.UnlockPassword = gw.UnlockPassword;
                res[0] = ErrorId.Success;
                res[1] = info;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 言語・単位取得処理を行います。
        /// </summary>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetLanguage()
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                // The service returns no code, so a non-null LanguageInfo is the only sign of
                // success.
                LanguageInfo languageInfo = _service.GetLanguage();
                if (languageInfo != null)
                {
                    res[0] = ErrorId.Success;
                    res[1] = languageInfo;
                }
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// プロジェクタ最終更新日取得処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetLastUpdateDate(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                // Only data[0] is used. A null LastUpdateDate is reported as CommunicationError.
                LastUpdateDate lastUpdateDate = _service.GetLastUpdateDate((Guid)data[0]);
                if (lastUpdateDate != null)
                {
                    res[0] = ErrorId.Success;
                    res[1] = lastUpdateDate;
                }
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// ライセンスを取得処理します。
        /// </summary>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetLicenseStatus()
        {
            // The default payload is LicenseType.Free rather than null, so a failure still carries
            // a usable license type next to CommunicationError.
            object[] res = new object[] { ErrorId.CommunicationError, LicenseType.Free };
            try
            {
                LicenseType license = _service.GetLicenseStatus();
                // Any value the service returns, Free included, counts as Success. Only an
                // exception yields CommunicationError.
                res[0] = ErrorId.Success;
                res[1] = license;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// メンテナンス情報を取得処理します。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetMaintenanceInfo(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                // Two Guids are passed to the service. The response object bundles a code and the
                // information.
                MaintenanceInfoResponse response = _service.GetMaintenanceInfo((Guid)data[0], (Guid)data[1]);
                if (response != null)
                {
                    // Slot 0 is the response's own Result and slot 1 only its Info part. A null
                    // response keeps {CommunicationError, null}.
                    res[0] = response.Result;
                    res[1] = response.Info;
                }
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// コマンド予約情報の取得要求を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetIxritecCommandScheduleInfo(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            List<CommandListScheduleInfo> command_schedule;
            try
            {
                // The schedule list comes back through the out parameter. It is copied after the
                // call whatever code the service returned.
                res[0] =
                    _service.GetIxritecCommandScheduleInfo(
                        (Guid)data[0],
                        out command_schedule
                    );
                res[1] = command_schedule;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 通知メール配信設定取得処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetNotifySetting(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                // Non-null NotifySetting means Success; null or an exception means
                // CommunicationError.
                NotifySetting notifySetting =
                    _service.GetNotifySetting(
                        (Guid)data[0]
                    );
                if (notifySetting != null)
                {
                    res[0] = ErrorId.Success;
                    res[1] = notifySetting;
                }
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 未読エラーログの件数取得処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetNumberUnreadErrorLog(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                // The unread-count object is returned whole in slot 1 when it is not null.
                NumberUnreadErrorLogInfo numberUnreadErrorLog =
                    _service.GetNumberUnreadErrorLog(
                        (Guid)data[0]
                    );
                if (numberUnreadErrorLog != null)
                {
                    res[0] = ErrorId.Success;
                    res[1] = numberUnreadErrorLog;
                }
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// プロジェクタ情報取得処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetProjector(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                // data[2] selects the GetNodeType passed to the service and must unbox to that
                // enum. A null there throws and keeps the defaults.
                RemoteProjectorInfo projectorInfo =
                    _service.GetProjector(
                        (Guid)data[0],
                        (Guid)data[1],
                        (GetNodeType)data[2]
                    );
                if (projectorInfo != null)
                {
                    res[0] = ErrorId.Success;
                    res[1] = projectorInfo;
                }
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// プロジェクタのエラー情報取得処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetProjectorError(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                // Two Guids, a null check on the result, and Success only for a non-null
                // ProjectorErrorInfo.
                ProjectorErrorInfo projectorErrorInfo = _service.GetProjectorError((Guid)data[0], (Guid)data[1]);
                if (projectorErrorInfo != null)
                {
                    res[0] = ErrorId.Success;
                    res[1] = projectorErrorInfo;
                }
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// プロジェクタのエラー情報(+)取得処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetProjectorErrorPlus(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                // Identical to GetProjectorError except for the service method called. Both return
                // a ProjectorErrorInfo in slot 1.
                ProjectorErrorInfo projectorErrorInfo = _service.GetProjectorErrorPlus((Guid)data[0], (Guid)data[1]);
                if (projectorErrorInfo != null)
                {
                    res[0] = ErrorId.Success;
                    res[1] = projectorErrorInfo;
                }
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// プロジェクター一覧取得処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetProjectorList(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                // data[1] must unbox to ClientSoftwareType. An empty list still counts as Success,
                // and only null or a throw yields CommunicationError.
                List<ProjectorListInfo> projectorListInfo = _service.GetProjectorList((Guid)data[0],
                                                                                                   (ClientSoftwareType)data[1]);
                if (projectorListInfo != null)
                {
                    res[0] = ErrorId.Success;
                    res[1] = projectorListInfo;
                }
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// プロジェクターツリー情報取得処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetProjectorTree(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                // Same Guid plus ClientSoftwareType arguments as GetProjectorList, but the result
                // is a single RemoteTreeNode.
                RemoteTreeNode projectorTree = _service.GetProjectorTree((Guid)data[0],
                                                                                  (ClientSoftwareType)data[1]);
                if (projectorTree != null)
                {
                    res[0] = ErrorId.Success;
                    res[1] = projectorTree;
                }
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// Push通知の受信定義情報処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetPushNotificationStatus(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            List<Guid> lstProjectorId;
            try
            {
                // The service returns its code and hands back a list of Guids through the out
                // parameter.
                res[0] =
                _service.GetPushNotificationStatus(
                    (Guid)data[0],
                    out lstProjectorId
                );
                res[1] = lstProjectorId;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// システム履歴情報一覧取得処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetSystemHistory(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                // The history list is returned directly, and the same non-null means Success rule
                // applies.
                List<SystemHistoryInfo> systemHistoryInfos =
                    _service.GetSystemHistory(
                        (Guid)data[0]
                    );
                if (systemHistoryInfos != null)
                {
                    res[0] = ErrorId.Success;
                    res[1] = systemHistoryInfos;
                }
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// コマンド予定の更新情報の取得要求を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] GetUpdateIxritecCommandScheduleInfo(object[] data)
        {
            // Three-slot result [ErrorId, transaction number, schedule list], defaulting to
            // {CommunicationError, 0, null}. The 0 is a boxed int, so a caller unboxing slot 1 as
            // int also works on the failure path.
            object[] res = new object[] { ErrorId.CommunicationError, 0, null };
            int transaction_no;
            List<CommandListScheduleInfo> command_schedule;
            try
            {
                res[0] =
                    _service.GetUpdateIxritecCommandScheduleInfo(
                        (Guid)data[0],
                        out transaction_no,
                        out command_schedule
                    );
                // Both out values are copied only if the call returns normally. If it throws, the
                // defaults 0 and null stay.
                res[1] = transaction_no;
                res[2] = command_schedule;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// プロジェクター情報登録処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] ImportDevice(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Eleven positional arguments: two Guids, six strings, a bool at index 8, then two
                // more strings. A value shifted by one slot, for example the bool landing in a
                // string slot, fails its cast and returns CommunicationError.
                res[0] =
                    _service.ImportDevice(
                        (Guid)data[0],
                        (Guid)data[1],
                        (string)data[2],
                        (string)data[3],
                        (string)data[4],
                        (string)data[5],
                        (string)data[6],
                        (string)data[7],
                        (bool)data[8],
                        (string)data[9],
                        (string)data[10]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// クライアントと記憶ポイントが通信可能であるか調査する要求を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] IsCommunicateDevice(object[] data)
        {
            // The default false in slot 1 means a failed request also reads as not able to
            // communicate.
            object[] res = new object[] { ErrorId.CommunicationError, false };
            bool beCommunication;
            try
            {
                // Two Guids identify the pair to check. The service answers through the out bool.
                res[0] =
                    _service.IsCommunicateDevice(
                        (Guid)data[0],
                        (Guid)data[1],
                        out beCommunication
                    );
                res[1] = beCommunication;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// ユーザー名の存在状態を調べる要求を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] IsExistUser(object[] data)
        {
            // The defaults are UserAuth.View and Guid.Empty, so a failure returns the View level
            // next to CommunicationError. Only slot 0 tells that apart from a real View user.
            object[] res = new object[] { ErrorId.CommunicationError, UserAuth.View, Guid.Empty };
            UserAuth userAuth;
            Guid userId;
            try
            {
                // data[1] and data[2] are strings passed to the service. A null in either is
                // passed on rather than rejected here.
                res[0] =
                    _service.IsExistUser(
                        (Guid)data[0],
                        (string)data[1],
                        (string)data[2],
                        out userAuth,
                        out userId
                    );
                // Both out values are copied after the call whatever code it returned.
                res[1] = userAuth;
                res[2] = userId;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// ノード移動処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] MoveNode(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Three Guids of the same type are passed in order. Swapping them passes every
                // cast.
                res[0] =
                    _service.MoveNode(
                         (Guid)data[0],
                         (Guid)data[1],
                         (Guid)data[2]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// ネットワークカメラ画像取得処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] NetworkCameraGetImage(object[] data)
        {
            // The result is [ErrorId, file text from the out parameter], with an empty string as
            // the default.
            object[] res = new object[] { ErrorId.CommunicationError, string.Empty };
            string file;
            try
            {
                res[0] =
                    _service.NetworkCameraGetImage(
                        (Guid)data[0],
                        (Guid)data[1],
                        (Guid)data[2],
                        out file
                    );
                res[1] = file;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// コマンド予約情報設定を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] NotifySetCommandScheduleToIxritecScheduler(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Takes only the Guid in data[0] and returns the service's code.
                res[0] =
                    _service.NotifySetCommandScheduleToIxritecScheduler(
                        (Guid)data[0]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 状態問い合わせを行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] QueryState(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError, null };
            try
            {
                // data[1] must unbox to QueryStateRequestType. A non-null QueryStateInfo is the
                // only way to get Success.
                QueryStateInfo queryStateInfo =
                _service.QueryState(
                    (Guid)data[0],
                    (QueryStateRequestType)data[1]
                );
                if (queryStateInfo != null)
                {
                    res[0] = ErrorId.Success;
                    res[1] = queryStateInfo;
                }
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// リモートプレビュー画像更新要求結果取得情報取得処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] RemotePreviewGetImage(object[] data)
        {
            // The result [ErrorId, file, npgControl] defaults to {CommunicationError, an empty
            // string, 0}. The boxed 0 keeps slot 2 unboxable as int on failure.
            object[] res = new object[] { ErrorId.CommunicationError, string.Empty, 0 };
            string file;
            int npgControl;
            try
            {
                // Two Guids go in; the file text and the int come back through out parameters.
                res[0] =
                    _service.RemotePreviewGetImage(
                        (Guid)data[0],
                        (Guid)data[1],
                        out file,
                        out npgControl
                    );
                // Both out values are copied after the call whatever code it returned.
                res[1] = file;
                res[2] = npgControl;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 機器制御要求を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] RequestDeviceControl(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // data[1] must already be a List<ControlRequest>. An array or any other collection
                // type fails the cast, and the service is not called.
                res[0] =
                    _service.RequestDeviceControl(
                        (Guid)data[0],
                        (List<ControlRequest>)data[1]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// データ更新要求を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] RequestDeviceLog(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // The Guid list is handed to RequestLogManager.Instance, not to the
                // AwsRemoteServer.
                List<Guid> lstProjectorId = (List<Guid>)data[0];
                RequestLogManager.Instance.LogUpdateRequest(lstProjectorId);
                // Success only means LogUpdateRequest returned without throwing. It carries no
                // outcome for each projector.
                res[0] = ErrorId.Success;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// ファームウェア更新要求処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] RequestFirmwareUpdate(object[] data)
        {
            // Here slot 0 holds a FirmwareUpdateRequestResult rather than a bare ErrorId. The
            // default one carries CommunicationError in its RequestResult, so callers read the
            // code from that object in both cases.
            object[] res = new object[] { new FirmwareUpdateRequestResult() { RequestResult = ErrorId.CommunicationError } };
            try
            {
                // data[0] must be a Dictionary<Guid, FirmwareUpdateInfo>. Whatever RequestUpdate
                // returns replaces the default, null included.
                res[0] = FirmwareUpdateManager.Instance.RequestUpdate((Dictionary<Guid, FirmwareUpdateInfo>)data[0]);
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// リモートプレビュー画像更新要求を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] RequestRemotePreview(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Same hand-off pattern as RequestDeviceLog, but to
                // RequestRemotePreviewManager.Instance.
                List<Guid> lstProjectorId = (List<Guid>)data[0];
                RequestRemotePreviewManager.Instance.RemotePreviewRequest(lstProjectorId);
                // Success means only that the request was passed on without an exception.
                res[0] = ErrorId.Success;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// ライセンス更新要求を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] RequestUpdateLicense(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // The key string is passed on as given, null included. The ErrorId from
                // UpdateLicenseManager.Instance becomes slot 0.
                string license_key = (string)data[0];
                ErrorId ret = UpdateLicenseManager.Instance.UpdateLicense(license_key);
                res[0] = ret;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// アドミニストレータ・パスワード設定処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] SetAdministratorPassword(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // The single string in data[0] is passed to the service, and its code is returned.
                res[0] =
                    _service.SetAdministratorPassword(
                        (string)data[0]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 全体設定処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] SetGeneralSetting(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Two GeneralSetting objects follow the Guid and are passed in that order. The
                // cast lets a null through for either one.
                res[0] =
                    _service.SetGeneralSetting(
                        (Guid)data[0],
                        (GeneralSetting)data[1],
                        (GeneralSetting)data[2]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// GeoCUK設定処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] SetGeoCukConfiguration(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // A Guid and two strings, passed in order; only the code is returned.
                res[0] =
                    _service.SetGeoCukConfiguration(
                        (Guid)data[0],
                        (string)data[1],
                        (string)data[2]
                        );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// GeoCUK調整要求処理を行います。(Misalignment)
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] SetGeoCukMisalignment(object[] data)
        {
            // The result is [ErrorId, registration id]. The id slot starts as null, not 0, so on
            // failure a caller unboxing it as int would throw.
            object[] res = new object[] { ErrorId.CommunicationError, null };
            int regId;
            try
            {
                res[0] =
                _service.SetGeoCukMisalignmentDetail(
                    (Guid)data[0],
                    (string)data[1],
                    (int)data[2],
                    out regId,
                    (int)data[3]
                );
                res[1] = regId;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// GeoCUK調整要求処理を行います。(MisalignmentDetail)
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] SetGeoCukMisalignmentDetail(object[] data)
        {
            // Same layout as SetGeoCukMisalignment, with slot 1 defaulting to null until the out
            // id is copied.
            object[] res = new object[] { ErrorId.CommunicationError, null };
            int regId;
            try
            {
                // data[2] and data[3] are ints on either side of the out regId. They sit at
                // positions 2 and 3 in data even though the service receives them as its third and
                // fifth arguments.
                res[0] =
                _service.SetGeoCukMisalignmentDetail(
                    (Guid)data[0],
                    (string)data[1],
                    (int)data[2],
                    out regId,
                    (int)data[3]
                );
                // The registration id is copied whatever code was returned.
                res[1] = regId;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// GeoCUK調整要求処理を行います。(Recalibration)
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] SetGeoCukRecalibration(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // A Guid, a string and three ints, each of which must be a boxed int. No id is
                // returned.
                res[0] =
                _service.SetGeoCukRecalibration(
                    (Guid)data[0],
                    (string)data[1],
                    (int)data[2],
                    (int)data[3],
                    (int)data[4]
                );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// GW連携サーバー情報設定処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] SetGwServerInfo(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Read-modify-write: the current config is fetched first, so fields the request
                // does not carry keep their stored values.
                GwServerInfo sendData = (GwServerInfo)data[0];
                GwSettingConfig gw = _gsm.GetServerInfo(false);
                // Nine fields are copied from the request. RestoreFlg, which GetGwServerInfo
                // returns, and ConnectionStatus are not written back.
                gw.DestinationType = sendData.DestinationType;
                gw.ServerAddress = sendData.ServerAddress;
                gw.ServerPort = sendData.ServerPort;
                gw.Username = sendData.Username;
                gw.Password = sendData.Password;
                gw.LocationId = sendData.LocationId;
                gw.LocationInfo = sendData.LocationInfo;
                gw.LsTxtOrXml = sendData.LsTxtOrXml;
                gw.LsDataSaveFolder = sendData.LsDataSaveFolder;
                // The return value of SetServerInfo becomes slot 0.
                res[0] = _gsm.SetServerInfo(gw);
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// GW連携サーバー設定処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] SetGwSetting(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                GwSetting sendData = (GwSetting)data[0];
                // Same read-modify-write pattern as SetGwServerInfo, using the general setting
                // config.
                GwSettingConfig gw = _gsm.GetSetting(false);
                // Six fields are copied. RestoreFlg is not, so it keeps its stored value even
                // though GetGwSetting reports it.
                gw.Interval = sendData.Interval;
                gw.KeepAlive = sendData.KeepAlive;
                gw.GwDataSendTime = sendData.GwDataSendTime;
                gw.AllowControl = sendData.AllowControl;
                gw.AllowSendImage = sendData.AllowSendImage;
                gw.UnlockPassword = sendData.UnlockPassword;
                res[0] = _gsm.SetSetting(gw);
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 設置場所情報設定処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] SetLocationInfo(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // The request reuses the GwServerInfo type, but only part of it is read.
                GwServerInfo sendData = (GwServerInfo)data[0];
                // Only the address, user name, password and location id are taken from the
                // request. The config is then handed to SetLocationInfo rather than SetServerInfo.
                GwSettingConfig gw = _gsm.GetServerInfo(false);
                gw.ServerAddress = sendData.ServerAddress;
                gw.Username = sendData.Username;
                gw.Password = sendData.Password;
                gw.LocationId = sendData.LocationId;
                res[0] = _gsm.SetLocationInfo(gw);
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// コマンド予約情報の設定要求を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] SetIxritecCommandScheduleInfo(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // data[1] must be a List<CommandListScheduleInfo>; the Guid and the list are
                // passed in order.
                res[0] =
                    _service.SetIxritecCommandScheduleInfo(
                        (Guid)data[0],
                        (List<CommandListScheduleInfo>)data[1]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// RMIAスケジュール予約情報の設定要求を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] SetIxritecToRMIAScheduleListInfo(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Same argument shape as SetIxritecCommandScheduleInfo, sent to a different
                // service method.
                res[0] =
                    _service.SetIxritecToRMIAScheduleListInfo(
                        (Guid)data[0],
                        (List<CommandListScheduleInfo>)data[1]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 通知メール配信設定処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] SetNotifySetting(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Two NotifySetting objects follow the Guid, in the same pattern as
                // SetGeneralSetting.
                res[0] =
                    _service.SetNotifySetting(
                        (Guid)data[0],
                        (NotifySetting)data[1],
                        (NotifySetting)data[2]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// コマンド予約情報更新要求への応答を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] SetUpdateIxritecCommandScheduleInfo(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // A Guid, a boxed int and a schedule list, in that order. A wrong type in any slot
                // throws before the service is called.
                res[0] =
                    _service.SetUpdateIxritecCommandScheduleInfo(
                        (Guid)data[0],
                        (int)data[1],
                        (List<CommandListScheduleInfo>)data[2]
                    );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 更新停止と更新開始待ち受け処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] StopAndDelayUpdateProjectorInfo(object[] data)
        {
            // Same [ErrorId, remaining time text] layout and defaults as DelayUpdateProjectorInfo.
            object[] res = new object[] { ErrorId.CommunicationError, string.Empty };
            string remainingTime;
            try
            {
                // data[1] must be a boxed int. The remaining time comes back through the out
                // parameter.
                res[0] =
                _service.StopAndDelayUpdateProjectorInfo(
                    (Guid)data[0],
                    (int)data[1],
                    out remainingTime
                );
                res[1] = remainingTime;
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 更新停止処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] StopUpdateProjectorInfo(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Only the Guid in data[0] is used.
                res[0] =
                _service.StopUpdateProjectorInfo(
                    (Guid)data[0]
                );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 全プロジェクター情報更新処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] UpdateAllProjectorInfo(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Only the Guid in data[0] is passed; the service decides which projectors are
                // updated.
                res[0] =
                _service.UpdateAllProjectorInfo(
                    (Guid)data[0]
                );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// クライアント設定情報更新処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] UpdateDifferentDeviceInfo(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // Two Guids, then eight strings, so ten elements are needed. A shorter array
                // throws before the service is called.
                res[0] =
                _service.UpdateDifferentDeviceInfo(
                    (Guid)data[0],
                    (Guid)data[1],
                    (string)data[2],
                    (string)data[3],
                    (string)data[4],
                    (string)data[5],
                    (string)data[6],
                    (string)data[7],
                    (string)data[8],
                    (string)data[9]
                );
            }
            catch (Exception)
            { }
            return res;
        }

        /// <summary>
        /// 指定プロジェクター情報更新処理を行います。
        /// </summary>
        /// <param name="data">シリアライズ引数</param>
        /// <returns>シリアライズ戻値</returns>
        private object[] UpdateProjectorInfo(object[] data)
        {
            object[] res = new object[] { ErrorId.CommunicationError };
            try
            {
                // data[1] must be a List<Guid>. An empty list is passed on unchanged.
                res[0] =
                _service.UpdateProjectorInfo(
                    (Guid)data[0],
                    (List<Guid>)data[1]
                );
            }
            catch (Exception)
            { }
            return res;
        }
    }
}
