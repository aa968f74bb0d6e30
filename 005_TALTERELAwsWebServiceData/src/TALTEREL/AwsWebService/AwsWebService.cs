/*
 * Exposes the web service API as one class in which each public method turns a request object into
 * a response object by creating a new AwsRemoteClient and copying its ErrorId and out values onto
 * the response. The class keeps no fields. The only state shared between calls is
 * SessionManager.Instance: Login and Start open sessions there, Logout and End close them, and
 * GetProjector and GetDeviceDetail move a session's projector id. Most methods first call
 * IsExistSession and return its code unchanged when the session is missing. Several settings and
 * user writes also require an administrator session through checkOperationAuthority, and
 * ChangeUser applies the role rule in isPossibleChangeUser. Activation, license, language,
 * application and state queries, the password checks and Login/Start run without a session.
 */
using System;
using System.Collections.Generic;
using TALTEREL.AwsWebService.Data;
using TALTEREL.RemoteClient;
using TALTEREL.UserManager;
using TALTEREL.UserList;
using TALTEREL.Activation;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteInterface.Data.Data_API;
using System.IO;
using TALTEREL.AwsWebService.Data.Data_API;
using EWS.Data;
using EWS.Response;

namespace TALTEREL.AwsWebService
{
    /// <summary>
    /// Implements both AwsWebServiceInterface and brinotixInterface with one set of public methods.
    /// Because the class holds no instance state, any instance behaves like any other. Everything
    /// that persists between requests lives in SessionManager.Instance or behind the
    /// AwsRemoteClient objects that each method creates and drops.
    /// </summary>
    public class AwsWebService : TALTEREL.AwsWebService.AwsWebServiceInterface , TALTEREL.AwsWebService.brinotixInterface
    {
        // =============================================================
        // Method (Public)
        // =============================================================

        #region -- Login/Logout method --

        public LoginResponse Login(LoginRequest req)
        {
            // Login runs four gates in order: activation, credentials, session opening, then an
            // activation-expiry probe. When activation fails, the method returns before Info is
            // assigned here, so callers must test Result before trusting Info. Past that gate,
            // Info is always assigned. It holds real values only when a session was actually
            // opened; otherwise it is the default LoginInfo built below.
            LoginResponse ret = new LoginResponse();
            AwsRemoteClient d = new AwsRemoteClient();
            ret.Result = d.IsActivationActive();
            if (ret.Result != ErrorId.SUCCESS)
                return ret;

            UserAuth auth;
            Guid projectorId;
            Guid SessionId;
            TALTEREL.UserManager.Data.LoginInfo info = new TALTEREL.UserManager.Data.LoginInfo();
            // No session exists yet, so Guid.Empty stands in the session argument. On success the
            // call yields the user's role and stored projector id, and both feed straight into
            // OpenSession.
            ret.Result = d.IsExistUser(Guid.Empty, req.user, req.password, out auth, out projectorId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                // A session is opened only after the credentials pass. The SessionId it produces
                // is the token that every guarded method in this class later checks with
                // IsExistSession.
                ret.Result = TALTEREL.UserManager.SessionManager.Instance.OpenSession(req.user, auth, projectorId, out SessionId);
                if (ret.Result == ErrorId.SUCCESS)
                {
                    info.Auth = auth;
                    info.ProjectorId = projectorId;
                    info.SessionId = SessionId;
                    // Result is overwritten by the expiry probe after the session is already open.
                    // A login that succeeded can therefore still report a code other than SUCCESS
                    // while Info carries a live SessionId. That session stays registered in
                    // SessionManager whatever code comes back here.
                    ret.Result = d.IsActivationExpireSoon();
                    // Only a login that reached this point is logged as a login. If OpenSession
                    // fails, no event log entry is written at all, neither success nor error.
                    d.SetLogInOutEventLog(String.Format("{0} Log in.", req.user));
                }
            }
            else
            {
                // This branch is reached only when IsExistUser rejects the credentials. It is not
                // reached when OpenSession fails after a good credential check.
                d.SetLogInOutEventLog(String.Format("{0} Log in Error.", req.user));
            }

            ret.Info = info;
            return ret;
        }

        public void Logout(SessionRequest req)
        {
            // Logout runs no IsExistSession check and returns nothing, so the caller gets no
            // status back.
            String user;
            Guid projectorId;
            // CloseSession hands back the user name and projector id held with the session. The
            // projector id may have been changed since login by GetProjector or GetDeviceDetail.
            // Both values are read before the remote client is used: UpdateDeviceId persists that
            // projector id, and the log line names the user.
            TALTEREL.UserManager.SessionManager.Instance.CloseSession(req.SessionId, out user, out projectorId);
            AwsRemoteClient d = new AwsRemoteClient();
            d.UpdateDeviceId(req.SessionId, user, projectorId);
            d.SetLogInOutEventLog(String.Format("{0} Log out.", user));
        }

        public Data.Data_API.StartResponse Start(Data.Data_API.StartRequest req)
        {
            // Start follows the same credential-then-session sequence as Login, but it skips the
            // activation gate and writes no login or logout log entries. Its StartInfo carries
            // only the SessionId.
            Data.Data_API.StartResponse ret = new Data.Data_API.StartResponse();
            AwsRemoteClient d = new AwsRemoteClient();
            UserAuth auth;
            Guid projectorId;
            Guid SessionId;
            TALTEREL.RemoteInterface.Data.Data_API.StartInfo info = new TALTEREL.RemoteInterface.Data.Data_API.StartInfo();
            // As in Login, Guid.Empty is passed because no session exists yet. On failure, Info is
            // the default StartInfo created above.
            ret.Result = d.IsExistUser(Guid.Empty, req.user, req.password, out auth, out projectorId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                ret.Result = TALTEREL.UserManager.SessionManager.Instance.OpenSession(req.user, auth, projectorId, out SessionId);
                if (ret.Result == ErrorId.SUCCESS)
                {
                    info.SessionId = SessionId;
                    // As in Login, the expiry probe replaces Result after the session has been
                    // opened. A non-SUCCESS code here does not mean that no session exists.
                    ret.Result = d.IsActivationExpireSoon();
                }
            }
            ret.Info = info;
            return ret;
        }

        public void End(Data.Data_API.EndRequest req)
        {
            // End mirrors Logout for sessions opened by Start. It closes the session and persists
            // its projector id through UpdateDeviceId, but writes no log entry and runs no prior
            // session check.
            String user;
            Guid projectorId;
            TALTEREL.UserManager.SessionManager.Instance.CloseSession(req.SessionId, out user, out projectorId);
            AwsRemoteClient d = new AwsRemoteClient();
            d.UpdateDeviceId(req.SessionId, user, projectorId);
        }

        #endregion

        #region -- User Operation method --
        public ErrorResponse AddUser(AddUserRequest req)
        {
            // AddUser applies three gates in order: the session exists, the caller is an
            // administrator, then the remote add. The first gate that fails supplies the response
            // code. Example: a live operator session gets E_AWS_NO_AUTHORITY, and no
            // AwsRemoteClient is ever created.
            ErrorResponse ret = new ErrorResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                // 操作実施者の権限
                ret.Result = checkOperationAuthority(req.SessionId, UserAuth.ADMINISTRATOR);

                if (ret.Result == ErrorId.SUCCESS)
                {
                    AwsRemoteClient instance = new AwsRemoteClient();
                    // The new user's name, password and role are all forwarded. The remote call's
                    // ErrorId becomes the final Result.
                    ret.Result = instance.AddUser(req.SessionId, req.user, req.password, req.Auth);
                }
            }

            return ret;
        }

        public ErrorResponse ChangeUser(AddUserRequest req)
        {
            // ChangeUser reuses AddUserRequest. A refusal here comes from isPossibleChangeUser and
            // is reported as E_AWS_NOT_SUPPORT, not E_AWS_NO_AUTHORITY as in AddUser.
            ErrorResponse ret = new ErrorResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                // Example: an operator session for user op1 that asks to change op1 with its
                // current role proceeds. The same session asking to change op2, or to give op1 a
                // different role, is refused. An administrator session always proceeds.
                if (isPossibleChangeUser(req.SessionId, req.user, req.Auth))
                {
                    AwsRemoteClient instance = new AwsRemoteClient();
                    ret.Result = instance.ChangeUser(req.SessionId, req.user, req.password, req.Auth);
                }
                else
                {
                    ret.Result = ErrorId.E_AWS_NOT_SUPPORT;
                }
            }

            return ret;
        }

        public ErrorResponse DeleteUser(DeleteUserInfo req)
        {
            // DeleteUser uses the same session and administrator gates as AddUser. Only the user
            // name is forwarded, so the deletion is identified by name alone.
            ErrorResponse ret = new ErrorResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                // 操作実施者の権限
                ret.Result = checkOperationAuthority(req.SessionId, UserAuth.ADMINISTRATOR);

                if (ret.Result == ErrorId.SUCCESS)
                {
                    AwsRemoteClient instance = new AwsRemoteClient();
                    ret.Result = instance.DeleteUser(req.SessionId, req.user);
                }
            }

            return ret;
        }

        public UserListResponse GetUserList(SessionRequest req)
        {
            List<UserInfo> info;
            UserListResponse ret = new UserListResponse();
            // A failed session check leaves Info unassigned, because the assignment sits inside
            // this branch.
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                String userName;
                UserAuth auth;
                // The caller's own name and role are read from the session and passed to
                // GetUserList together with the session id. The remote call therefore knows who is
                // asking, not just which session.
                TALTEREL.UserManager.SessionManager.Instance.GetSessionInfo(req.SessionId, out userName, out auth);

                AwsRemoteClient instance = new AwsRemoteClient();
                ret.Result = instance.GetUserList(req.SessionId, userName, auth, out info);
                ret.Info = info;
            }

            return ret;
        }

        public ErrorResponse CheckUserPassword(LoginRequest req)
        {
            // CheckUserPassword needs no session. The credentials are checked directly with
            // Guid.Empty as the session, so this can run before any login.
            ErrorResponse ret = new ErrorResponse();
            AwsRemoteClient instance = new AwsRemoteClient();
            ret.Result = instance.CheckUserPassword(Guid.Empty, req.user, req.password);
            return ret;
        }

        public ErrorResponse ChangeUserPassword(ChangeUserPasswordRequest req)
        {
            // ChangeUserPassword is also sessionless. The old password travels with the new one,
            // and the remote call's ErrorId is the only outcome reported.
            ErrorResponse ret = new ErrorResponse();
            AwsRemoteClient instance = new AwsRemoteClient();
            ret.Result = instance.ChangeUserPassword(Guid.Empty, req.user, req.oldPassword, req.newPassword);
            return ret;
        }

        #endregion

        #region -- Override method --

        public GetProjectorTreeResponse GetProjectorTree(SessionRequest req)
        {
            TALTEREL.RemoteInterface.Data.RemoteTreeNode node;
            GetProjectorTreeResponse ret = new GetProjectorTreeResponse();
            // This is the typical guarded read. On session failure Info is never assigned.
            // Otherwise Info takes the out value even when the remote call returns an error, so
            // callers should check Result first.
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient d = new AwsRemoteClient();
                ret.Result = d.GetProjectorTree(req.SessionId, out node);
                ret.Info = node;
            }
            return ret;
        }

        public ProjectorResponse GetProjector(GetNodeRequest req)
        {
            TALTEREL.RemoteInterface.Data.RemoteProjectorInfo projector;
            ProjectorResponse ret = new ProjectorResponse();
            // The node is looked up by id and node type. The projector found may differ from the
            // one the session currently holds.
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient d = new AwsRemoteClient();
                ret.Result = d.GetProjector(req.SessionId, req.id, req.Type, out projector);
                ret.Info = projector;
                if (ret.Result == ErrorId.SUCCESS)
                {
                    // Only after a successful fetch does the session's projector id move to this
                    // projector. Logout and End later persist whichever projector id the session
                    // holds at that time.
                    TALTEREL.UserManager.SessionManager.Instance.UpdateProjectorId(req.SessionId, projector.Id);
                }
            }
            return ret;
        }


        public DeviceDetailResponse GetDeviceDetail(DeviceNodeRequest req)
        {
            // The list is created up front, so the response always carries a list, even when the
            // session check fails.
            List<DeviceDetailInfo> info = new List<DeviceDetailInfo>();

            DeviceDetailResponse outputData = new DeviceDetailResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                DeviceDetailInfo itemInfo = new DeviceDetailInfo();
                AwsRemoteClient instance = new AwsRemoteClient();

                // Guid.Empty as DeviceId selects every device returned by GetDeviceIdList. Any
                // other id fetches just that one device through the else branch.
                if (req.DeviceId == Guid.Empty)
                {
                    // DeviceIDのリストを取得
                    List<DeviceIdInfo> deviceIdList = null;
                    outputData.Result = instance.GetDeviceIdList(req.SessionId, out deviceIdList);
                    if (outputData.Result == ErrorId.SUCCESS)
                    {
                        ErrorId result = ErrorId.SUCCESS;
                        // Aggregation rule: Result is primed with W_AWS_DEVICE_ERROR and switches
                        // to SUCCESS as soon as any device succeeds, while result keeps the latest
                        // per-device code. Example: per-device codes E_x, SUCCESS, E_y give Result
                        // SUCCESS with three entries. Codes E_a, E_b keep the warning, which is
                        // then replaced below by E_b.
                        outputData.Result = ErrorId.W_AWS_DEVICE_ERROR;
                        foreach (DeviceIdInfo deviceId in deviceIdList)
                        {
                            // The same AwsRemoteClient instance serves every device in the loop.
                            // Each call also moves the session's projector id on success, so after
                            // the loop the session points at the last device that succeeded.
                            result = internalGetDeviceDetail(instance, req, deviceId.DeviceId, out itemInfo);
                            // Every device's entry is added whether its call succeeded or not, so
                            // the list has one entry per device id.
                            info.Add(itemInfo);
                            //  Infoの中に一つでSUCCESSが入っている場合は、SUCCESSにする。
                            if (ErrorId.SUCCESS != outputData.Result && ErrorId.SUCCESS == result)
                            {
                                outputData.Result = ErrorId.SUCCESS;
                            }
                        }
                        // When the device list is empty, the loop never runs and result still
                        // holds its initial SUCCESS. Result therefore ends as SUCCESS with an
                        // empty Info list.
                        if (ErrorId.W_AWS_DEVICE_ERROR == outputData.Result)
                        {
                            // 一つでもSUCCESSがなければ、最終のエラー要因を戻す。
                            outputData.Result = result;
                        }
                    }
                }
                else
                {
                    // For a single device, its own code becomes the Result directly, with no
                    // warning stage.
                    outputData.Result = internalGetDeviceDetail(instance, req, req.DeviceId, out itemInfo);
                    info.Add(itemInfo);
                }
            }

            // Projectorの情報を取得
            outputData.Info = info;

            return outputData;

        }

        /// <summary>
        /// Fetches one device's detail through the caller's AwsRemoteClient, using the request's
        /// session and node type. The requested id is stamped onto the returned info whatever the
        /// outcome, so list entries can be matched to devices. On success the session's projector
        /// id is pointed at this device.
        /// </summary>
        private ErrorId internalGetDeviceDetail(AwsRemoteClient instance, DeviceNodeRequest req, Guid deviceId, out DeviceDetailInfo info)
        {
            ErrorId result;
            DeviceNodeType type = req.Type;
            result = instance.GetDeviceDetail(req.SessionId, deviceId, type, out info);
            info.DeviceId = deviceId;
            if (result == ErrorId.SUCCESS)
            {
                TALTEREL.UserManager.SessionManager.Instance.UpdateProjectorId(req.SessionId, info.DeviceId);
            }
            return result;
        }

        public ActivationInfoResponse GetActivationInfo()
        {
            // GetActivationInfo is sessionless. The remote code and activation info are copied
            // through unchanged.
            ActivationInfoResponse ret = new ActivationInfoResponse();
            TALTEREL.RemoteInterface.Data.RemoteActivationInfo info;
            AwsRemoteClient instance = new AwsRemoteClient();
            ret.Result = instance.GetActivationInfo(out info);
            ret.Info = info;
            return ret;
        }

        public GetLicenseStatusResponse GetLicenseStatus(LoginRequest req)
        {
            // GetLicenseStatus applies its gates in order: credentials checked by
            // IsExistUserNotLicense, then license info from this class's GetLicenseInfo, then
            // license status. No session is opened at any step.
            AwsRemoteClient d = new AwsRemoteClient();
            TALTEREL.AwsWebService.Data.GetLicenseStatusResponse outputData = new GetLicenseStatusResponse();
            UserAuth auth;
            Guid projectorId;

            // Credentials alone gate the rest of the method. Any failure code from the check is
            // returned as-is, with Auth and Status left at their defaults.
            outputData.Result = d.IsExistUserNotLicense(Guid.Empty, req.user, req.password, out auth, out projectorId);
            if (outputData.Result != ErrorId.SUCCESS)
            {
                return outputData;
            }

            // The failure path reads lic.Info.ErrorID, so GetLicenseInfo must supply its Info
            // object even when it reports a failure.
            GetLicenseInfoResponse lic = GetLicenseInfo();
            if (lic.Result != ErrorId.SUCCESS)
            {
                outputData.Result = lic.Result;
                outputData.ErrorID = lic.Info.ErrorID;
                return outputData;
            }

            LicenseType status;
            ErrorId result = d.GetLicenseStatus(out status);
            // Auth and Status are filled only when the status call succeeds. If it fails, Result
            // still holds the SUCCESS from the credential check, and the two fields keep their
            // defaults.
            if (result == ErrorId.SUCCESS)
            {
                outputData.Auth = auth;
                outputData.Status = status;
            }

            return outputData;
        }

        public GetLicenseInfoResponse GetLicenseInfo()
        {
            // A sessionless pass-through, called both as an endpoint and from GetLicenseStatus.
            GetLicenseInfoResponse ret = new GetLicenseInfoResponse();
            TALTEREL.RemoteInterface.Data.RemoteLicenseInfo info;
            AwsRemoteClient instance = new AwsRemoteClient();
            ret.Result = instance.GetLicenseInfo(out info);
            ret.Info = info;
            return ret;
        }
        public CheckLicenseWithCodeResponse CheckLicenseWithCode(SetupLicenseCodeRequest req)
        {
            // The whole request is handed to the remote client, and the setup result comes back
            // through the out value. CheckLicenseWithCode and SetupLicenseWithCode share this
            // shape and differ only in the remote method called.
            CheckLicenseWithCodeResponse ret = new CheckLicenseWithCodeResponse();
            TALTEREL.RemoteInterface.Data.SetupLicenseCodeResult setupresult;
            AwsRemoteClient instance = new AwsRemoteClient();
            ret.Result = instance.CheckLicenseWithCode(req,out setupresult);
            ret.SetupResult = setupresult;
            return ret;
        }
        public SetupLicenseWithCodeResponse SetupLicenseWithCode(SetupLicenseCodeRequest req)
        {
            // Same shape as CheckLicenseWithCode, but it calls SetupLicenseWithCode. No session is
            // required.
            SetupLicenseWithCodeResponse ret = new SetupLicenseWithCodeResponse();
            TALTEREL.RemoteInterface.Data.SetupLicenseCodeResult setupresult;
            AwsRemoteClient instance = new AwsRemoteClient();
            ret.Result = instance.SetupLicenseWithCode(req, out setupresult);
            ret.SetupResult = setupresult;
            return ret;
        }
        public GetLicenseInfoAllResponse GetLicenseInfoAll()
        {
            // One remote call returns both the base license info and a list of additional
            // licenses. They are copied to Info and AddtionalLicenseInfo respectively.
            GetLicenseInfoAllResponse ret = new GetLicenseInfoAllResponse();
            TALTEREL.RemoteInterface.Data.RemoteLicenseInfo info;
            List<TALTEREL.RemoteInterface.Data.LMLicense> addinfo;
            AwsRemoteClient instance = new AwsRemoteClient();
            ret.Result = instance.GetLicenseInfoAll(out info, out addinfo);
            ret.Info = info;
            ret.AddtionalLicenseInfo = addinfo;
            return ret;
        }
        public CheckLicenseWithFileResponse CheckLicenseWithFile(CheckLicenseWithFileRequest req)
        {
            // Only the license file path is passed to the remote client; this method does not open
            // the file.
            CheckLicenseWithFileResponse ret = new CheckLicenseWithFileResponse();
            TALTEREL.RemoteInterface.Data.CheckLicenseFileResult checkresult;
            AwsRemoteClient instance = new AwsRemoteClient();
            ret.Result = instance.CheckLicenseWithFile(req.LicenseFilePath, out checkresult);
            ret.CheckResult = checkresult;
            return ret;
        }
         public SetupLicenseWithFileResponse SetupLicenseWithFile(SetupLicenseWithFileRequest req)
        {
            // Same shape as CheckLicenseWithFile, but it calls SetupLicenseWithFile, and the
            // result goes to SetupResult.
            SetupLicenseWithFileResponse ret = new SetupLicenseWithFileResponse();
            TALTEREL.RemoteInterface.Data.SetupLicenseFileResult setupresult;
            AwsRemoteClient instance = new AwsRemoteClient();
            ret.Result = instance.SetupLicenseWithFile(req.LicenseFilePath, out setupresult);
            ret.SetupResult = setupresult;
            return ret;
        }

        // Projectorツリーとデバイスツリーの情報を取得
        public GetProjectorListResponse GetProjectorList(SessionRequest req)
        {
            List<ProjectorListInfo> list;
            GetProjectorListResponse ret = new GetProjectorListResponse();
            // The remote list is copied to Info only when the session exists.
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient d = new AwsRemoteClient();
                ret.Result = d.GetProjectorList(req.SessionId, out list);
                ret.Info = list;
            }
            return ret;
        }

        // DeviceIdListを取得
        public DeviceIdListResponse GetDeviceIdList(EndRequest req)
        {
            // EndRequest serves here only as a carrier for the session id.
            DeviceIdListResponse ret = new DeviceIdListResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                List<DeviceIdInfo> list;
                AwsRemoteClient instance = new AwsRemoteClient();
                ret.Result = instance.GetDeviceIdList(req.SessionId, out list);
                ret.Info = list;
            }
            return ret;
        }

        // ProjectorTreeとDeviceTreeのDrag&Drop情報を取得
        public GroupTreeInfoResponse GetGroupTreeInfo(EndRequest req)
        {
            // This also takes EndRequest for its session id. The result goes to TreeInfo rather
            // than Info.
            GroupTreeInfoResponse ret = new GroupTreeInfoResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                GroupTreeInfo info;
                AwsRemoteClient instance = new AwsRemoteClient();
                ret.Result = instance.GetGroupTreeInfo(req.SessionId, out info);
                ret.TreeInfo = info;
            }
            return ret;
        }

        public DeviceIpAddressResponse GetDeviceIpAddress(DeviceIpAddressRequest req)
        {
            // ip keeps this initial literal when the session check fails, because the remote call
            // is skipped. The response constructor receives whatever ip holds at the end.
            string ip = "...";
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                result = new AwsRemoteClient().GetDeviceIpAddress(req.SessionId, req.Id, out ip);
            }
            return new DeviceIpAddressResponse(result, ip);
        }

        public RemoteInterface.Data.AroundDeviceInfoResponse GetAroundDeviceInfo(AroundDeviceInfoRequest req)
        {
            // itemInfo stays null when the session check fails, and the response is built with
            // that null.
            RemoteAroundDeviceInfo itemInfo = null;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                result = new AwsRemoteClient().GetAroundDeviceInfo(req.SessionId, req.DeviceId, out itemInfo);
            }

            return new RemoteInterface.Data.AroundDeviceInfoResponse(result, itemInfo);
        }


        // プロジェクターのエラー情報取得
        public ProjectorErrorResponse GetProjectorError(ProjectorRequest req)
        {
            TALTEREL.RemoteInterface.Data.ProjectorErrorInfo projector;
            ProjectorErrorResponse ret = new ProjectorErrorResponse();
            // A guarded read keyed by the projector id in req.id. Info is assigned only when the
            // session exists.
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient d = new AwsRemoteClient();
                ret.Result = d.GetProjectorError(req.SessionId, req.id, out projector);
                ret.Info = projector;
            }
            return ret;
        }

        public ProjectorErrorResponse GetProjectorErrorPlus(ProjectorRequest req)
        {
            ProjectorErrorInfo projectorErrorInfo;
            ProjectorErrorResponse projectorErrorResponse = new ProjectorErrorResponse();

            //***** ログインチェック START *****//
            projectorErrorResponse.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (projectorErrorResponse.Result != ErrorId.SUCCESS)
            // ログインしていない場合
            {
                return projectorErrorResponse;
            }
            //***** ログインチェック END *****//

            AwsRemoteClient awsRemoteClient = new AwsRemoteClient();
            // Same contract as GetProjectorError, but through the remote GetProjectorErrorPlus.
            // The early return above leaves Info unassigned on session failure.
            projectorErrorResponse.Result = awsRemoteClient.GetProjectorErrorPlus(req.SessionId, req.id, out projectorErrorInfo);
            projectorErrorResponse.Info = projectorErrorInfo;

            return projectorErrorResponse;
        }

        public RemoteInterface.Data.MaintenanceInfoResponse GetMaintenanceInfo(ProjectorRequest req)
        {
            TALTEREL.RemoteInterface.Data.MaintenanceInfo info;
            TALTEREL.RemoteInterface.Data.MaintenanceInfoResponse response = new RemoteInterface.Data.MaintenanceInfoResponse();

            // 二重ログインチェック
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result != ErrorId.SUCCESS)
            // 二重ログインでない
            {
                return response;
            }

            // メンテ情報取得
            AwsRemoteClient remoteInstance = new AwsRemoteClient();
            // Maintenance info for the projector in req.id is assigned to Info even when the
            // remote call reports an error.
            response.Result = remoteInstance.GetMaintenanceInfo(req.SessionId, req.id, out info);

            response.Info = info;
            return response;
        }

        public ResetMaintenanceTimeResponse ResetMaintenanceTime(ResetTimeRequest req)
        {
            TALTEREL.RemoteInterface.Data.MaintenanceInfo info;
            ResetMaintenanceTimeResponse response = new ResetMaintenanceTimeResponse();

            // 二重ログインチェック
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result != ErrorId.SUCCESS)
            // 二重ログインでない
            {
                return response;
            }

            // メンテ情報リセット
            AwsRemoteClient remoteInstance = new AwsRemoteClient();
            // Only the parts listed in req.Parts are reset. The maintenance info that the call
            // reports afterwards is copied to Info.
            response.Result = remoteInstance.ResetMaintenanceTime(req.SessionId, req.Id, req.Parts, out info);

            response.Info = info;
            return response;
        }

        public MaintenanceSettingResponse GetMaintenanceSetting(ProjectorRequest req)
        {
            TALTEREL.RemoteInterface.Data.RemoteMaintenanceSetting remoteMaintenanceSetting;
            MaintenanceSettingResponse maintenanceSettingResponse = new MaintenanceSettingResponse();

            //***** ログインチェック START *****//
            maintenanceSettingResponse.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (maintenanceSettingResponse.Result != ErrorId.SUCCESS)
            // ログインしていない場合
            {
                return maintenanceSettingResponse;
            }
            //***** ログインチェック END *****//

            AwsRemoteClient awsRemoteClient = new AwsRemoteClient();
            // Reads the maintenance setting for one projector. Info is assigned only past the
            // session check.
            maintenanceSettingResponse.Result = awsRemoteClient.GetMaintenanceSetting(req.SessionId, req.id, out remoteMaintenanceSetting);
            maintenanceSettingResponse.Info = remoteMaintenanceSetting;

            return maintenanceSettingResponse;
        }

        public ErrorResponse SetMaintenanceSetting(MaintenanceSettingRequest req)
        {
            ErrorResponse errorResponse = new ErrorResponse();

            //***** ログインチェック START *****//
            errorResponse.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (errorResponse.Result != ErrorId.SUCCESS)
            // ログインしていない場合
            {
                return errorResponse;
            }
            //***** ログインチェック END *****//

            AwsRemoteClient awsRemoteClient = new AwsRemoteClient();
            // Both the original and the changed setting data are forwarded. Unlike the general,
            // SNMP, mail, error, notify and temperature setters, no administrator check is
            // applied.
            errorResponse.Result = awsRemoteClient.SetMaintenanceSetting(req.SessionId, req.id, req.SrcData, req.ChangedData);

            return errorResponse;
        }

        public MaintenanceSettingResponse GetDefaultMaintenanceSetting(DefaultMaintenanceSettingRequest req)
        {
            TALTEREL.RemoteInterface.Data.RemoteMaintenanceSetting remoteMaintenanceSetting;
            MaintenanceSettingResponse maintenanceSettingResponse = new MaintenanceSettingResponse();

            //***** ログインチェック START *****//
            maintenanceSettingResponse.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (maintenanceSettingResponse.Result != ErrorId.SUCCESS)
            // ログインしていない場合
            {
                return maintenanceSettingResponse;
            }
            //***** ログインチェック END *****//

            AwsRemoteClient awsRemoteClient = new AwsRemoteClient();
            // Default settings are looked up by model name, not by device id, so no device needs
            // to exist.
            maintenanceSettingResponse.Result = awsRemoteClient.GetDefaultMaintenanceSetting(req.SessionId, req.ModelName, out remoteMaintenanceSetting);
            maintenanceSettingResponse.Info = remoteMaintenanceSetting;

            return maintenanceSettingResponse;


        }

        #region 履歴系
        public Data.HistoryInfoResponse GetHistoryInfo(ProjectorRequest req)
        {
            List<TALTEREL.RemoteInterface.Data.HistoryInfo> info;
            Data.HistoryInfoResponse response = new Data.HistoryInfoResponse();

            // 二重ログインチェック
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result != ErrorId.SUCCESS)
            // 二重ログインでない
            {
                return response;
            }

            // 履歴情報取得
            AwsRemoteClient remoteInstance = new AwsRemoteClient();
            // History entries for the projector in req.id. Info takes the out list even when the
            // remote call fails.
            response.Result = remoteInstance.GetHistoryInfo(req.SessionId, req.id, out info);

            response.Info = info;
            return response;
        }

        public CreateFileResponse CreateHistoryFile(CreateHistoryFileRequest req)
        {
            string fileName;
            CreateFileResponse response = new CreateFileResponse();

            // 二重ログインチェック
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result != ErrorId.SUCCESS)
            // 二重ログインでない
            {
                return response;
            }

            // 履歴情報ファイル作成
            AwsRemoteClient remoteInstance = new AwsRemoteClient();
            // The file is made for the projector and mail id in the request. The remote call
            // chooses the file name.
            response.Result = remoteInstance.CreateHistoryFile(req.SessionId, req.ProjectorId, req.MailId, out fileName);

            // Backslashes in the returned path become forward slashes, so dir\file.csv becomes
            // dir/file.csv. A null name stays null rather than throwing.
            response.Info = fileName ==null? null : fileName.Replace('\\', '/');
            return response;
        }

        #endregion

        // グループ情報取得
        public GroupInfoResponse GetGroupInfo(ProjectorRequest req)
        {
            RemoteGroupInfo info;
            GroupInfoResponse response = new GroupInfoResponse();
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Group info for the node in req.id, assigned only inside the session branch.
                response.Result = instance.GetGroupInfo(req.SessionId, req.id, out info);
                response.Info = info;
            }
            return response;
        }

        public SystemHistoryResponse GetSystemHistory(SessionRequest req)
        {
            List<SystemHistoryInfo> info;
            SystemHistoryResponse response = new SystemHistoryResponse();
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The system history list is returned for the session with no further filtering
                // here.
                response.Result = instance.GetSystemHistory(req.SessionId, out info);
                response.Info = info;
            }
            return response;
        }

        public CreateFileResponse CreateSystemHistoryFile(CreateSysHistoryFileRequest req)
        {
            string fileName;
            CreateFileResponse response = new CreateFileResponse();
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // NeedAllData is forwarded. Unlike CreateHistoryFile, the file name is returned as
                // given, with no slash conversion.
                response.Result = instance.CreateSystemHistoryFile(req.SessionId, req.NeedAllData, out fileName);
                response.Info = fileName;
            }
            return response;
        }

        public ErrorResponse DeleteHistory(SessionRequest req)
        {
            ErrorResponse ret = new ErrorResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Only the session id is forwarded. The remote call alone decides which history is
                // removed.
                ret.Result = instance.DeleteHistory(req.SessionId);
            }
            return ret;
        }

        public GetLastUpdateDateResponse GetLastUpdateDate(SessionRequest req)
        {
            LastUpdateDate info;
            GetLastUpdateDateResponse response = new GetLastUpdateDateResponse();
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The last update date info is copied to Info only when the session exists.
                response.Result = instance.GetLastUpdateDate(req.SessionId, out info);
                response.Info = info;
            }
            return response;
        }

        public GetLanguageResponse GetLanguage()
        {
            GetLanguageResponse ret = new GetLanguageResponse();
            LanguageInfo info;
            AwsRemoteClient instance = new AwsRemoteClient();
            // GetLanguage is sessionless, so it can be called before login.
            ret.Result = instance.GetLanguage(out info);
            ret.Info = info;
            return ret;
        }

        public GetNumberUnreadErrorLogResponse GetNumberUnreadErrorLog(SessionRequest req)
        {
            TALTEREL.RemoteInterface.Data.NumberUnreadErrorLogInfo errorLogInfo;
            GetNumberUnreadErrorLogResponse ret = new GetNumberUnreadErrorLogResponse();

            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
            	AwsRemoteClient instance = new AwsRemoteClient();
                // The unread error log count is read for the session and copied to Info.
                ret.Result = instance.GetNumberUnreadErrorLog(req.SessionId, out errorLogInfo);
                ret.Info = errorLogInfo;
            }
            return ret;
        }

        public ErrorResponse IsExistDevice(ProjectorRequest req)
        {
            ErrorResponse ret = new ErrorResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient Instance = new AwsRemoteClient();
                // The answer lives only in Result; there is no payload beyond the ErrorId.
                ret.Result = Instance.IsExistDevice(req.SessionId, req.id);
            }
            return ret;
        }

        public CreateFileResponse CreateAssetReportFile(SessionRequest req)
        {
            CreateFileResponse ret = new CreateFileResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                // The remote call returns a FileResponse, whose Result and FileName are copied
                // onto the CreateFileResponse. null is passed as its second argument.
                FileResponse response = new AwsRemoteClient().CreateAssetReportFile(req.SessionId, null);
                ret.Result = response.Result;
                ret.Info = response.FileName;
            }
            return ret;
        }

        public CreateFileResponse CreateMaintenanceReportFile(MaintenanceReportRequest req)
        {
            CreateFileResponse ret = new CreateFileResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                // Same copying as CreateAssetReportFile, with the report setting forwarded and
                // null as the last argument.
                FileResponse response = new AwsRemoteClient().CreateMaintenanceReportFile(req.SessionId, req.Setting, null);
                ret.Result = response.Result;
                ret.Info = response.FileName;
            }
            return ret;
        }

        public GetMaintenanceReportResponse GetMaintenanceReport(MaintenanceReportRequest req)
        {
            GetMaintenanceReportResponse ret = new GetMaintenanceReportResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                TALTEREL.RemoteInterface.Data.MaintenanceReport maintenanceReport;
                // The report is built from req.Setting and copied to Info.
                ret.Result = instance.GetMaintenanceReport(req.SessionId, req.Setting, out maintenanceReport);
                ret.Info = maintenanceReport;
            }
            return ret;
        }

        public ApplicationInfoResponse GetApplicationInfo()
        {
            RemoteApplicationInfo info;
            AwsRemoteClient instance = new AwsRemoteClient();
            // GetApplicationInfo is sessionless. The response is built through its constructor
            // from the code and the info.
            ErrorId result = instance.GetApplicationInfo(out info);
            return new ApplicationInfoResponse(result, info);
        }

        // 投写機温度機能の単位取得時のWebSvc
        public Data.TemperatureTypeListResponse GetTemperatureTypeList(TemperatureTypeListRequest req)
        {
            List<RemoteTemperatureType> typeList = null;
            // typeList stays null if the session check fails, and the response is built with that
            // null.
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient Instance = new AwsRemoteClient();
                result = Instance.GetTemperatureTypeList(req.SessionId, req.Id, out typeList);
            }
            return new Data.TemperatureTypeListResponse(result, typeList);
        }

        // 投写機温度機能履歴 WebSvc
        public Data.TemperatureHistoryResponse GetTemperatureHistory(TemperatureHistoryRequest req)
        {
            List<TALTEREL.RemoteInterface.Data.RemoteTemperatureInfo> info = null;
            // The unit defaults to CELSIUS, so the response has a defined unit even when the
            // session check fails and the remote call never runs.
            TALTEREL.Configuration.TemperatureUnitType temperatureUnitType = Configuration.TemperatureUnitType.CELSIUS;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Readings and the unit both come from the remote call for the date range in the
                // request.
                result = instance.GetTemperatureHistory(req.SessionId, req.Id, req.StartDate, req.EndDate, out info, out temperatureUnitType);
            }
            return new Data.TemperatureHistoryResponse(result, info, temperatureUnitType);
        }

        public DeviceTemperatureHistoryResponse GetDeviceTemperatureHistory(DeviceTemperatureHistoryRequest req)
        {
            DeviceTemperatureHistoryResponse response = new DeviceTemperatureHistoryResponse();

            // セッションIDの存在チェック
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result != ErrorId.SUCCESS)
            {
                //　セッション切れ
                return response;
            }

            // The date range must be all or nothing: either both bounds keep their DateTime
            // defaults (MinValue start, MaxValue end), or both are set. Example: a real StartDate
            // with EndDate left at MaxValue fails with E_AWS_UNEXPECTED before any remote call.
            // Both set, or both left at their defaults, continue.
            if (req.StartDate != DateTime.MinValue && req.EndDate == DateTime.MaxValue)
            {
                response.Result = ErrorId.E_AWS_UNEXPECTED;
                return response;
            }
            else if (req.StartDate == DateTime.MinValue && req.EndDate != DateTime.MaxValue)
            {
                // The mirror case, where EndDate is set while StartDate stays at MinValue, gets
                // the same code.
                response.Result = ErrorId.E_AWS_UNEXPECTED;
                return response;
            }

            DeviceTemperatureHistoryInfo info = new DeviceTemperatureHistoryInfo();
            AwsRemoteClient instance = new AwsRemoteClient();

            // Guid.Empty selects every device from GetDeviceIdList. Any other id queries only that
            // device.
            if (req.DeviceId == Guid.Empty)
            {
                // *****　全ての対象デバイスのDeviceIdを取得　*****

                List<DeviceIdInfo> deviceIdList = null;
                response.Result = instance.GetDeviceIdList(req.SessionId, out deviceIdList);
                if (response.Result == ErrorId.SUCCESS)
                {

                    // *****　取得したDeviceIdに該当する情報全てを取得　*****

                    ErrorId result = ErrorId.SUCCESS;
                    // Same aggregation rule as GetDeviceDetail: the warning is primed, replaced by
                    // SUCCESS once any device succeeds, otherwise replaced by the last device's
                    // code. An empty device list ends as SUCCESS with no entries added.
                    response.Result = ErrorId.W_AWS_DEVICE_ERROR;
                    foreach (DeviceIdInfo deviceId in deviceIdList)
                    {
                        // Each iteration builds its own AwsRemoteClient inside
                        // internalGetDeviceTemperatureHistory, whereas GetDeviceDetail shares one
                        // client across its loop.
                        result = internalGetDeviceTemperatureHistory(req, deviceId.DeviceId, out info);
                        // Every device's entry is added whatever its code, so the list has one
                        // entry per device id.
                        response.Info.Add(info);

                        //  Infoの中に一つでSUCCESSが入っている場合は、SUCCESSにする。
                        if (ErrorId.SUCCESS != response.Result && ErrorId.SUCCESS == result)
                        {
                            response.Result = ErrorId.SUCCESS;
                        }
                    }
                    if (ErrorId.W_AWS_DEVICE_ERROR == response.Result)
                    {
                        // 一つでもSUCCESSがなければ、最終のエラー要因を戻す。
                        response.Result = result;
                    }
                }
            }
            else
            {
                // For a single device, its own code becomes Result directly, with no warning
                // stage.
                response.Result = internalGetDeviceTemperatureHistory(req, req.DeviceId, out info);
                response.Info.Add(info);
            }

            return response;
        }

        /// <summary>
        /// Fetches one device's temperature list for the request's date range and wraps it with the
        /// device id. info is created first, so the caller never gets null, and the id is stamped
        /// whether or not the call succeeds. Unlike internalGetDeviceDetail, it does not change the
        /// session's projector id.
        /// </summary>
        private ErrorId internalGetDeviceTemperatureHistory(DeviceTemperatureHistoryRequest req, Guid deviceId, out DeviceTemperatureHistoryInfo info)
        {
            info = new DeviceTemperatureHistoryInfo();
            List<DeviceTemperature> temperatureList = new List<DeviceTemperature>();
            AwsRemoteClient instance = new AwsRemoteClient();
            ErrorId result = instance.GetDeviceTemperatureHistory(req.SessionId, deviceId, req.StartDate, req.EndDate, out temperatureList);
            info.Temperature = temperatureList;
            info.DeviceId = deviceId;
            return result;
        }

        public Data.TemperatureMonitorResponse GetTemperatureMonitor(TemperatureMonitorRequest req)
        {
            List<TALTEREL.RemoteInterface.Data.RemoteTemperatureInfo> info = null;
            // sensorDateTime and the unit default to MinValue and CELSIUS for the case where the
            // remote call is skipped. Otherwise they come from the call along with the readings
            // for req.Range.
            DateTime sensorDateTime = DateTime.MinValue;
            TALTEREL.Configuration.TemperatureUnitType temperatureUnitType = Configuration.TemperatureUnitType.CELSIUS;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                result = instance.GetTemperatureMonitor(req.SessionId, req.Id, req.Range, out info, out temperatureUnitType, out sensorDateTime);
            }
            return new Data.TemperatureMonitorResponse(result, sensorDateTime, info, temperatureUnitType);
        }

        public Data.VoltageHistoryResponse GetVoltageHistory(VoltageHistoryRequest req)
        {
            List<TALTEREL.RemoteInterface.Data.RemoteVoltageInfo> info = null;
            // The voltage list stays null when the session check fails. Otherwise it holds the
            // readings for the date range.
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                result = instance.GetVoltageHistory(req.SessionId, req.Id, req.StartDate, req.EndDate, out info);
            }
            return new Data.VoltageHistoryResponse(result, info);
        }

        public Data.VoltageMonitorResponse GetVoltageMonitor(VoltageMonitorRequest req)
        {
            List<TALTEREL.RemoteInterface.Data.RemoteVoltageInfo> info = null;
            // Same pattern as GetTemperatureMonitor without a unit: sensorDateTime stays MinValue
            // if the remote call never runs.
            DateTime sensorDateTime = DateTime.MinValue;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                result = instance.GetVoltageMonitor(req.SessionId, req.Id, req.Range, out info, out sensorDateTime);
            }
            return new Data.VoltageMonitorResponse(result, sensorDateTime, info);
        }

        //電圧モニター履歴出力
        public CreateFileResponse CreateVoltageHistoryFile(CreateEnvironmentHistoryFileRequest req)
        {
            // fileName stays null when the session check fails. This method and the
            // Create...HistoryFile methods below share one request type and one shape, differing
            // only in the remote method. Each forwards projector id, date range and BeAllInfos.
            string fileName = null;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                result = instance.CreateVoltageHistoryFile(req.SessionId, req.ProjectorId, req.StartDate, req.EndDate, out fileName, req.BeAllInfos);
            }
            return new CreateFileResponse() { Result = result, Info = fileName };
        }

        //電流モニター履歴出力
        public CreateFileResponse CreateCurrentHistoryFile(CreateEnvironmentHistoryFileRequest req)
        {
            string fileName = null;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Same shape as CreateVoltageHistoryFile, but it calls CreateCurrentHistoryFile.
                result = instance.CreateCurrentHistoryFile(req.SessionId, req.ProjectorId, req.StartDate, req.EndDate, out fileName, req.BeAllInfos);
            }
            return new CreateFileResponse() { Result = result, Info = fileName };
        }

        //温度センサー履歴出力
        public CreateFileResponse CreateTemperatureHistoryFile(CreateEnvironmentHistoryFileRequest req)
        {
            string fileName = null;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Same shape, with the temperature history file method.
                result = instance.CreateTemperatureHistoryFile(req.SessionId, req.ProjectorId, req.StartDate, req.EndDate, out fileName, req.BeAllInfos);
            }
            return new CreateFileResponse() { Result = result, Info = fileName };
        }

        //明るさセンサー履歴出力
        public CreateFileResponse CreateBrightnessHistoryFile(CreateEnvironmentHistoryFileRequest req)
        {
            string fileName = null;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Same shape, with the brightness history file method.
                result = instance.CreateBrightnessHistoryFile(req.SessionId, req.ProjectorId, req.StartDate, req.EndDate, out fileName, req.BeAllInfos);
            }
            return new CreateFileResponse() { Result = result, Info = fileName };
        }

        //ファンーモニター履歴出力
        public CreateFileResponse CreateFanInfoHistoryFile(CreateEnvironmentHistoryFileRequest req)
        {
            string fileName = null;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Same shape, with the fan info history file method.
                result = instance.CreateFanInfoHistoryFile(req.SessionId, req.ProjectorId, req.StartDate, req.EndDate, out fileName, req.BeAllInfos);
            }
            return new CreateFileResponse() { Result = result, Info = fileName };
        }

        //メニュー設定切り替え履歴出力
        public CreateFileResponse CreateMenuSettingsHistoryFile(CreateEnvironmentHistoryFileRequest req)
        {
            string fileName = null;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Same shape, with the menu settings history file method.
                result = instance.CreateMenuSettingsHistoryFile(req.SessionId, req.ProjectorId, req.StartDate, req.EndDate, out fileName, req.BeAllInfos);
            }
            return new CreateFileResponse() { Result = result, Info = fileName };
        }

        //ログ_都度データ出力
        public CreateFileResponse CreateLogDataFile(CreateEnvironmentHistoryFileRequest req)
        {
            string fileName = null;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Same shape, with CreateLogDataFile on the remote client.
                result = instance.CreateLogDataFile(req.SessionId, req.ProjectorId, req.StartDate, req.EndDate, out fileName, req.BeAllInfos);
            }
            return new CreateFileResponse() { Result = result, Info = fileName };
        }

        //明るさセンサー・光源ドライブレベル履歴出力
        public CreateFileResponse CreateBrightnessSensorLightDriveHistoryFile(CreateEnvironmentHistoryFileRequest req)
        {
            string fileName = null;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Same shape, with the combined brightness sensor and light drive history method.
                result = instance.CreateBrightnessSensorLightDriveHistoryFile(req.SessionId, req.ProjectorId, req.StartDate, req.EndDate, out fileName, req.BeAllInfos);
            }
            return new CreateFileResponse() { Result = result, Info = fileName };
        }

        //ログデータ転送DL
        public CreateFileResponse TransferLSDownloadFile(LSDownloadRequest req)
        {
            CreateFileResponse response = new CreateFileResponse();

            // セッションIDの存在チェック
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result != ErrorId.SUCCESS)
            {
                //　セッション切れ
                return response;
            }

            AwsRemoteClient instance = new AwsRemoteClient();
            // The file name, type, destination and source paths are all forwarded. The remote
            // call's ErrorId is the only status.
            response.Result = instance.TransferLSDownloadFile(req.SessionId, req.FileName, req.Type, req.DstPath, req.SrcPath);
            // Info is built locally from the request, not from the remote result, so it is set
            // even when the transfer fails. Path.Combine uses the platform separator: on Windows,
            // DstPath out and FileName a.zip give out\a.zip. A rooted FileName replaces DstPath
            // entirely.
            response.Info = Path.Combine(req.DstPath, req.FileName);
            return response;
        }

        //投写機全情報DL
        public CreateFileResponse CreateAllInfoHistoryFile(CreateEnvironmentHistoryFileRequest req)
        {
            string fileName = null;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // No projector id or dates are forwarded; only BeAllInfos goes with the session
                // id.
                result = instance.CreateAllInfoHistoryFile(req.SessionId, out fileName, req.BeAllInfos);
            }
            return new CreateFileResponse() { Result = result, Info = fileName };
        }

        //メンテ情報DL
        public CreateFileResponse CreateMaintenanceInfoDownLoadFile(CreateEnvironmentHistoryFileRequest req)
        {
            string fileName = null;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Like CreateAllInfoHistoryFile, only BeAllInfos is forwarded. fileName stays null
                // on session failure.
                result = instance.CreateMaintenanceInfoDownLoadFile(req.SessionId, out fileName, req.BeAllInfos);
            }
            return new CreateFileResponse() { Result = result, Info = fileName };
        }

        //メンテ情報DL出力進捗状況取得
        public GetCreateDataFileProgressResponse GetCreateMaintenanceInfoDownLoadFileProgress(SessionRequest req)
        {
            GetCreateDataFileProgressResponse response = new GetCreateDataFileProgressResponse();
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            // progress starts at 0 and is copied out after the branch, so the response always
            // carries a value, which is 0 when the session check fails.
            int progress = 0;
            if (response.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                response.Result = instance.GetCreateMaintenanceInfoDownLoadFileProgress(req.SessionId, out progress);
            }
            response.Progress = progress;
            return response;
        }

        public FileResponse CreateMaintenanceInfoFile(SessionRequest req)
        {
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result != ErrorId.SUCCESS)
            {
                // On session failure, a FileResponse is built here with an empty file name,
                // because no remote response exists to return.
                return new FileResponse(result, string.Empty);
            }
            // Otherwise the remote FileResponse is returned as-is, with false as its second
            // argument.
            return new AwsRemoteClient().CreateMaintenanceInfoFile(req.SessionId, false);
        }

        //月次レポートDL
        public CreateFileResponse CreateMonthlyReportFile(CreateEnvironmentHistoryFileRequest req)
        {
            string fileName = null;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Unlike the history file methods, BeAllInfos is not forwarded; only projector id
                // and date range are.
                result = instance.CreateMonthlyReportFile(req.SessionId, req.ProjectorId, req.StartDate, req.EndDate, out fileName);
            }
            return new CreateFileResponse() { Result = result, Info = fileName };
        }

        // サービス実施日時取得
        public ServiceDateTimeResponse GetServiceDateTime(ServiceDateTimeRequest req)
        {
            // サービス実施日時の取得
            DateTime ServiceDateTime = DateTime.MinValue;
            // The date stays DateTime.MinValue when the session check fails.
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                result = instance.GetServiceDateTime(req.SessionId, out ServiceDateTime);
            }

            // レスポンスの生成
            return new ServiceDateTimeResponse(result, ServiceDateTime);
        }

        // プロジェクター情報最新化
        public ErrorResponse UpdateAllProjectorInfo(SessionRequest req)
        {
            ErrorResponse response = new ErrorResponse();

            // セッションIDの存在チェック
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result != ErrorId.SUCCESS)
            {
                //　セッション切れ
                return response;
            }

            // プロジェクター情報更新
            AwsRemoteClient remote = new AwsRemoteClient();
            // Only the session id is forwarded. Which projectors are refreshed is decided by the
            // remote call.
            response.Result = remote.UpdateAllProjectorInfo(req.SessionId);

            return response;
        }

        public ErrorResponse UpdateProjectorInfo(UpdateProjectorInfoRequest req)
        {
            ErrorResponse response = new ErrorResponse();

            // セッションIDの存在チェック
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result != ErrorId.SUCCESS)
            {
                //　セッション切れ
                return response;
            }

            // プロジェクター情報更新
            AwsRemoteClient remote = new AwsRemoteClient();
            // Only the devices in req.DeviceList are forwarded for refresh, unlike
            // UpdateAllProjectorInfo.
            response.Result = remote.UpdateProjectorInfo(req.SessionId, req.DeviceList);

            return response;
        }

        public DelayUpdateProjectorInfoResponse DelayUpdateProjectorInfo(DelayUpdateProjectorInfoRequest req)
        {
            // NextTiming stays an empty string when the session check fails. Otherwise it is
            // whatever the remote call reports after applying DelayMinute.
            string NextTiming = "";
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {

                AwsRemoteClient Instance = new AwsRemoteClient();
                result = Instance.DelayUpdateProjectorInfo(req.SessionId, req.DelayMinute, out NextTiming);
            }
            return new DelayUpdateProjectorInfoResponse() { Result = result, NextTiming = NextTiming };
        }



        public ErrorResponse StopUpdateProjectorInfo(StopUpdateProjectorInfoRequest req)
        {
            ErrorResponse response = new ErrorResponse();

            // セッションIDの存在チェック
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result != ErrorId.SUCCESS)
            {
                //　セッション切れ
                return response;
            }

            AwsRemoteClient remote = new AwsRemoteClient();
            // Only the session id is forwarded; the response carries just the code.
            response.Result = remote.StopUpdateProjectorInfo(req.SessionId);

            return response;
        }

        // プロジェクター情報の更新停止と、更新の遅延。
        public DelayUpdateProjectorInfoResponse StopAndDelayUpdateProjectorInfo(DelayUpdateProjectorInfoRequest req)
        {
            // Same output shape as DelayUpdateProjectorInfo, but a single remote call both stops
            // and delays.
            string NextTiming = "";
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {

                AwsRemoteClient Instance = new AwsRemoteClient();
                result = Instance.StopAndDelayUpdateProjectorInfo(req.SessionId, req.DelayMinute, out NextTiming);
            }
            return new DelayUpdateProjectorInfoResponse() { Result = result, NextTiming = NextTiming };
        }

        // プロジェクター情報更新のキャンセル（遅延指示取消）
        public ErrorResponse CancelDelayUpdateProjectorInfo(SessionRequest req)
        {
            ErrorResponse response = new ErrorResponse();

            // セッションIDの存在チェック
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result != ErrorId.SUCCESS)
            {
                //　セッション切れ
                return response;
            }

            //　情報更新
            AwsRemoteClient remote = new AwsRemoteClient();
            // The remote call receives only the session id; the code is the whole response.
            response.Result = remote.CancelDelayUpdateProjectorInfo(req.SessionId);

            return response;
        }

        public ErrorResponse StartTestConnection(TestConnectionRequest req)
        {
            ErrorResponse ret = new ErrorResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The target id, address, three credentials and around-device info are forwarded.
                // Only an ErrorId comes back.
                ret.Result = instance.StartTestConnection(req.SessionId, req.TargetId,  req.IpAddr, req.User, req.Password, req.PJLinkPassword, req.AroundDeviceInfo);
            }
            return ret;
        }

        public ErrorResponse UpdateDigitalLinkStatus(UpdateDigitalLinkInfoRequest req)
        {
            ErrorResponse ret = new ErrorResponse();

            // セッションIDの存在チェック
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result != ErrorId.SUCCESS)
            {
                //　セッション切れ
                return ret;
            }

            // デジタルリンク情報更新
            AwsRemoteClient remote = new AwsRemoteClient();
            // The device in req.id and the link id in DigitalLinkId are forwarded for the status
            // update.
            ret.Result = remote.UpdateDigitalLinkStatus(req.SessionId, req.id, req.DigitalLinkId);
            return ret;
        }

        public DigitalLinkResponse GetDigitalLinkStatus(DigitalLinkStatusRequest req)
        {
            RemoteDigitalLinkSwitcherInfo info;
            DigitalLinkResponse ret = new DigitalLinkResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Status for one link of one device, copied to Info even when the remote call
                // fails.
                ret.Result = instance.GetDigitalLinkStatus(req.SessionId, req.id, req.digitalLinkId, out info);
                ret.Info = info;
            }
            return ret;
        }

        // TreeNode変更 Agent
        public ErrorResponse AddProjector(AddProjectorRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Registration takes parent node, EWS support flag, address, three credentials,
                // two memos and around-device info. Only the code is returned.
                outputData.Result = instance.AddProjector(req.SessionId, req.ParentId,  req.SupportEws, req.IpAddr, req.User, req.Password, req.PJLinkPassword, req.Memo1, req.Memo2, req.AroundDeviceInfo);
            }
            return outputData;
        }

        // デバイスの新規登録
        public ErrorResponse AddDevice(AddDeviceRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // AddDevice forwards to the same remote AddProjector with the same argument list,
                // so the two endpoints behave alike.
                outputData.Result = instance.AddProjector(req.SessionId, req.ParentId, req.SupportEws, req.IpAddr, req.User, req.Password, req.PJLinkPassword, req.Memo1, req.Memo2, req.AroundDeviceInfo);
            }
            return outputData;
        }

        public ResistrationResponse AddGroup(AddGroupRequest req)
        {
            ResistrationResponse outputData = new ResistrationResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                Guid guid;
                // The new group's Guid is copied to the response's guid field whatever the remote
                // code.
                outputData.Result = instance.AddGroup(req.SessionId, req.ParentId, req.Name, req.Memo1, req.isCamera, out guid);
                outputData.guid = guid;
            }
            return outputData;
        }

        public ErrorResponse ImportDevice(ImportDeviceRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Unlike AddProjector, model name and device name come from the request, and no
                // around-device info is passed.
                outputData.Result = instance.ImportDevice(req.SessionId, req.ParentId, req.IpAddr, req.User, req.Password, req.PJLinkPassword, req.ModelName, req.DeviceName, req.SupportEws, req.Memo1, req.Memo2);
            }
            return outputData;
        }

        public ErrorResponse ChangeDeviceAccountSetting(ChangeDeviceAccountSettingRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Credentials and memos for an existing node are forwarded by target id.
                outputData.Result = instance.ChangeDeviceAccountSetting(req.SessionId, req.TargetId, req.User, req.Password, req.PJLinkPassword, req.Memo1, req.Memo2);
            }
            return outputData;
        }

        public ErrorResponse ChangeProjector(ChangeProjectorRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Same fields as AddProjector minus parent and around-device info, keyed by the
                // existing target id.
                outputData.Result = instance.ChangeProjector(req.SessionId, req.TargetId,  req.SupportEws, req.IpAddr, req.User, req.Password, req.PJLinkPassword, req.Memo1, req.Memo2);
            }
            return outputData;
        }

        public ErrorResponse ChangeGroup(ChangeGroupRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The group's name, memo and camera flag are forwarded by target id.
                outputData.Result = instance.ChangeGroup(req.SessionId, req.TargetId, req.Name, req.Memo1,req.isCamera);
            }
            return outputData;
        }

        public ErrorResponse UpdateDifferentDeviceInfo(UpdateDifferentDeviceInfoRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Model, address, credentials, name and memos are forwarded together for the
                // target node.
                outputData.Result = instance.UpdateDifferentDeviceInfo(req.SessionId, req.TargetId, req.ModelName, req.IpAddr, req.User, req.Password, req.PJLinkPassword, req.Name, req.Memo1, req.Memo2);
            }
            return outputData;
        }

        // TreeNode変更 ManagingServer or LicenseServer
        public ErrorResponse Delete(ProjectorRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Delete removes a node by Guid through DeleteNode, the same remote call that
                // DeleteDevice uses.
                outputData.Result = instance.DeleteNode(req.SessionId, req.id);
            }
            return outputData;
        }

        // デバイスの情報を削除
        public ErrorResponse DeleteDevice(DeviceRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // DeviceId arrives as a string. Guid.Parse throws FormatException on text that is
                // not a Guid and ArgumentNullException on null, so such input escapes as an
                // exception rather than an ErrorId.
                outputData.Result = instance.DeleteNode(req.SessionId, Guid.Parse(req.DeviceId));
            }
            return outputData;
        }


        // TreeNode移動
        public ErrorResponse Move(MoveRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // MoveNode receives the destination first and the node being moved second.
                outputData.Result = instance.MoveNode(req.SessionId, req.targetId, req.nodeId);
            }
            return outputData;
        }

        public ErrorResponse ChangeDeviceSetting(ChangeDeviceSettingRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Only the no-signal control setting is forwarded for the target node.
                outputData.Result = instance.ChangeDeviceSetting(req.SessionId, req.targetId, req.NoSignalControl);
            }
            return outputData;
        }

        // QueryState取得
        public QueryStateResponse QueryState(QueryStateRequest req)
        {
            TALTEREL.RemoteInterface.Data.QueryStateInfo queryStateInfo;
            QueryStateResponse ret = new QueryStateResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The state is queried for req.RequestType and copied to Info.
                ret.Result = instance.QueryState(req.SessionId, req.RequestType, out queryStateInfo);
                ret.Info = queryStateInfo;
            }
            return ret;
        }

        public IsCommunicateDeviceResponse IsCommunicateDevice(IsCommunicateDeviceRequest req)
        {
            // result defaults to false, so the response reports no communication when the session
            // check fails.
            bool result = false;
            ErrorId errorid = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (errorid == ErrorId.SUCCESS)
            {
                errorid = new AwsRemoteClient().IsCommunicateDevice(req.SessionId, req.DeviceId, out result);
            }
            return new IsCommunicateDeviceResponse(errorid, result);
        }

        public void CancelAddProjector(ProjectorRequest req)
        {
            // CancelAddProjector returns nothing. Session failure and any remote outcome are both
            // invisible to the caller.
            ErrorId errorid = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (errorid == ErrorId.SUCCESS)
            {
                new AwsRemoteClient().CancelAddProjector(req.SessionId, req.id);
            }
        }

        public ResistrationResponse ChangeNetworkCameraInfo(ChangeNetworkCameraInfoRequest req)
        {
            ResistrationResponse outputData = new ResistrationResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                Guid guid;
                AwsRemoteClient instance = new AwsRemoteClient();
                // The Guid from the remote call is copied to guid. The isConnect flag is forwarded
                // with the camera info.
                outputData.Result = instance.ChangeNetworkCameraInfo(req.SessionId, req.DeviceId, req.NetworkCameraInfo, req.isConnect, out guid);
                outputData.guid = guid;
            }
            return outputData;
        }

        public ErrorResponse DeleteNetworkCameraInfo(DeleteNetworkCameraInfoRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The camera entry is identified by device id plus target id.
                outputData.Result = instance.DeleteNetworkCameraInfo(req.SessionId, req.DeviceId, req.TargetId);
            }
            return outputData;
        }

        public NetworkCameraImageResponse NetworkCameraGetImage(GetNetworkCameraImageRequest req)
        {
            string ImageId = String.Empty;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                // An image id, not image data, is returned. ImageId stays empty when the session
                // check fails.
                result = new AwsRemoteClient().NetworkCameraGetImage(req.SessionId, req.DeviceId, req.TargetId, out ImageId);
            }

            return new NetworkCameraImageResponse(result, ImageId);
        }

        public RemotePreviewGetImageResponse RemotePreviewGetImage(GetRemotePreviewImageRequest req)
        {
            string ImageId = String.Empty;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            int Interval = 0;
            if (result == ErrorId.SUCCESS)
            {
                // Both the image id and an interval come back. They stay empty and 0 when the
                // remote call is skipped.
                result = new AwsRemoteClient().RemotePreviewGetImage(req.SessionId, req.DeviceId, out ImageId, out Interval);
            }

            return new RemotePreviewGetImageResponse(result, ImageId, Interval);
        }

        public GetPreviewImageResponse GetPreviewImage(GetPreviewImageRequest req)
        {
            string ImageId = String.Empty;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            int Interval = 0;
            if (result == ErrorId.SUCCESS)
            {
                // Same shape as RemotePreviewGetImage, but it calls GetPreviewImage.
                result = new AwsRemoteClient().GetPreviewImage(req.SessionId, req.DeviceId, out ImageId, out Interval);
            }

            return new GetPreviewImageResponse(result, ImageId, Interval);
        }

        public GetDeviceListSummaryResponce GetDeviceListSummary(GetDeviceListSummaryRequest req)
        {
            GetDeviceListSummaryResponce outputData = new GetDeviceListSummaryResponce();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                List<DeviceSummaryListInfo> deviceList;
                // The summary list is copied to Info only inside the session branch.
                outputData.Result = instance.GetDeviceListSummary(req.SessionId, out deviceList);
                outputData.Info = deviceList;
            }
            return  outputData;
        }

        public GetDeviceListFeaturePreviewResponce GetDeviceListFeaturePreview(GetDeviceListFeaturePreviewRequest req)
        {
            GetDeviceListFeaturePreviewResponce outputData = new GetDeviceListFeaturePreviewResponce();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                List<DeviceSummaryListInfo> deviceList;
                // Same shape as GetDeviceListSummary, with the feature preview list.
                outputData.Result = instance.GetDeviceListFeaturePreview(req.SessionId, out deviceList);
                outputData.Info = deviceList;
            }
            return outputData;
        }

        // デバイスの機能選択
        public ErrorResponse ChangeDioSetting(ChangeDioSettingRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The DIO setting is forwarded for the target on the given device.
                outputData.Result = instance.ChangeDioSetting(req.SessionId, req.DeviceId, req.TargetId,  req.DioSetting);
            }
            return outputData;
        }

        // デバイスの入出力状況取得
        public GetDioResultResponse GetDioResult(GetDioResultRequest req)
        {
            RemoteDioResult Input = null;
            RemoteDioResult Output = null;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Input and Output stay null when the session check fails. Otherwise both come
                // from one remote call.
                result = instance.GetDioResult(req.SessionId, req.DeviceId, req.TargetId, out Input, out Output);
            }
            return new GetDioResultResponse(result, Input, Output);
        }


        // デバイスの入出力状況取得（履歴）
        public GetDioResultHistoryResponse GetDioResultHistory(GetDioResultHistoryRequest req)
        {
            RemoteDioResult Result = null;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The history entry is looked up by HistoryId, not by device.
                result = instance.GetDioResultHistory(req.SessionId, req.HistoryId, out Result);
            }
            return new GetDioResultHistoryResponse(result, Result);
        }

        // デバイスの入出力状況取得（ポップアップ）
        public GetDioResultResponse GetDioPopupResult(GetDioResultRequest req)
        {
            RemoteDioResult Input = null;
            RemoteDioResult Output = null;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Same shape as GetDioResult, but it calls the popup variant.
                result = instance.GetDioPopupResult(req.SessionId, req.DeviceId, req.TargetId, out Input, out Output);
            }
            return new GetDioResultResponse(result, Input, Output);
        }

        // デバイスの入出力状況取得（履歴、ポップアップ）
        public GetDioResultHistoryResponse GetDioPopupResultHistory(GetDioResultHistoryRequest req)
        {
            RemoteDioResult Result = null;
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Same shape as GetDioResultHistory, but it calls the popup variant.
                result = instance.GetDioPopupResultHistory(req.SessionId, req.HistoryId, out Result);
            }
            return new GetDioResultHistoryResponse(result, Result);
        }

        public ErrorResponse ChangeDigitalLinkSwitcherInfo(ChangeDigitalLinkSwitcherInfoRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The switcher info is forwarded for the given device.
                outputData.Result = instance.ChangeDigitalLinkSwitcherInfo(req.SessionId, req.DeviceId, req.DigitalLinkSwitcherInfo);
            }
            return outputData;
        }

        public ErrorResponse DeleteDigitalLinkSwitcherInfo(DeleteDigitalLinkSwitcherInfoRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The switcher entry is identified by device id plus target id.
                outputData.Result = instance.DeleteDigitalLinkSwitcherInfo(req.SessionId, req.DeviceId, req.TargetId);
            }
            return outputData;
        }

        public ErrorResponse SetReadAlready(SetErrorLogRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The error log identified by ErrorLogId is marked through the remote call.
                outputData.Result = instance.SetReadAlready(req.SessionId, req.ErrorLogId);
            }
            return outputData;
        }
        public ErrorResponse SetUnread(SetErrorLogRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The counterpart of SetReadAlready, using the same request type.
                outputData.Result = instance.SetUnread(req.SessionId, req.ErrorLogId);
            }
            return outputData;
        }

        // 一般設定情報を取得
        public GetGeneralSettingResponse GetGeneralSetting(SessionRequest req)
        {
            GeneralSetting info;
            GetGeneralSettingResponse ret = new GetGeneralSettingResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // General settings are read for any live session; only writing them needs
                // administrator rights.
                ret.Result = instance.GetGeneralSetting(req.SessionId, out info);
                ret.Info = info;
            }
            return ret;
        }

        // 一般設定情報を更新
        public ErrorResponse SetGeneralSetting(GeneralSettingRequest req)
        {
            ErrorResponse ret = new ErrorResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                // 操作実施者の権限
                ret.Result = checkOperationAuthority(req.SessionId, UserAuth.ADMINISTRATOR);
                if (ret.Result == ErrorId.SUCCESS)
                {
                    // Both the original and the changed data are forwarded, and this is reached
                    // only for an administrator session.
                    AwsRemoteClient instance = new AwsRemoteClient();
                    ret.Result = instance.SetGeneralSetting(req.SessionId, req.SrcData, req.ChangedData);
                }
            }
            return ret;
        }

        // SNMP情報を取得
        public GetSnmpSettingResponse GetSnmpSetting(SessionRequest req)
        {
            SnmpSetting info;
            GetSnmpSettingResponse ret = new GetSnmpSettingResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // SNMP settings are readable by any live session.
                ret.Result = instance.GetSnmpSetting(req.SessionId, out info);
                ret.Info = info;
            }
            return ret;
        }

        // SNMP情報を更新
        public ErrorResponse SetSnmpSetting(SnmpSettingRequest req)
        {
            ErrorResponse ret = new ErrorResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                // 操作実施者の権限
                ret.Result = checkOperationAuthority(req.SessionId, UserAuth.ADMINISTRATOR);
                if (ret.Result == ErrorId.SUCCESS)
                {
                    AwsRemoteClient instance = new AwsRemoteClient();
                    // This setter is reached only past the administrator gate.
                    ret.Result = instance.SetSnmpSetting(req.SessionId, req.SrcData, req.ChangedData);
                }
            }
            return ret;
        }

        // SNMP情報テストメール配信
        public ErrorResponse TestSnmp(TestSnmpRequest req)
        {
            ErrorResponse ret = new ErrorResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Test sending needs only a live session, with no administrator check, unlike
                // SetSnmpSetting.
                ret.Result = instance.TestSnmp(req.SessionId, req.Snmp, req.Trap);
            }
            return ret;
        }

        // メール情報を取得
        public GetMailSettingResponse GetMailSetting(SessionRequest req)
        {
            MailSetting info;
            GetMailSettingResponse ret = new GetMailSettingResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Mail settings are readable by any live session.
                ret.Result = instance.GetMailSetting(req.SessionId, out info);
                ret.Info = info;
            }
            return ret;
        }

        // メール情報を更新
        public ErrorResponse SetMailSetting(MailSettingRequest req)
        {
            ErrorResponse ret = new ErrorResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                // 操作実施者の権限
                ret.Result = checkOperationAuthority(req.SessionId, UserAuth.ADMINISTRATOR);
                if (ret.Result == ErrorId.SUCCESS)
                {
                    AwsRemoteClient instance = new AwsRemoteClient();
                    // This is reached only past the administrator gate; both the original and the
                    // changed data are forwarded.
                    ret.Result = instance.SetMailSetting(req.SessionId, req.SrcData, req.ChangedData);
                }
            }
            return ret;
        }

        // メール情報テストメール配信
        public ErrorResponse TestMail(TestMailRequest req)
        {
            ErrorResponse ret = new ErrorResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The mail test needs only a live session, unlike SetMailSetting.
                ret.Result = instance.TestMail(req.SessionId, req.Mail);
            }
            return ret;
        }

        public GetErrorSettingResponse GetErrorSetting(SessionRequest req)
        {
            ErrorSetting info;
            GetErrorSettingResponse ret = new GetErrorSettingResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Error settings are copied to Info for any live session.
                ret.Result = instance.GetErrorSetting(req.SessionId, out info);
                ret.Info = info;
            }
            return ret;
        }

        public ErrorResponse SetErrorSetting(ErrorSettingRequest req)
        {
            ErrorResponse ret = new ErrorResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                // 操作実施者の権限
                ret.Result = checkOperationAuthority(req.SessionId, UserAuth.ADMINISTRATOR);
                if (ret.Result == ErrorId.SUCCESS)
                {
                    AwsRemoteClient instance = new AwsRemoteClient();
                    // An administrator session is required before these error settings are
                    // forwarded.
                    ret.Result = instance.SetErrorSetting(req.SessionId, req.SrcData, req.ChangedData);
                }
            }
            return ret;
        }

        public GetNotifySettingResponse GetNotifySetting(SessionRequest req)
        {
            NotifySetting info;
            GetNotifySettingResponse ret = new GetNotifySettingResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Notify settings are copied to Info for any live session.
                ret.Result = instance.GetNotifySetting(req.SessionId, out info);
                ret.Info = info;
            }
            return ret;
        }

        public ErrorResponse SetNotifySetting(NotifySettingRequest req)
        {
            ErrorResponse ret = new ErrorResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                // 操作実施者の権限
                ret.Result = checkOperationAuthority(req.SessionId, UserAuth.ADMINISTRATOR);
                if (ret.Result == ErrorId.SUCCESS)
                {
                    AwsRemoteClient instance = new AwsRemoteClient();
                    // An administrator session is required before the notify settings are
                    // forwarded.
                    ret.Result = instance.SetNotifySetting(req.SessionId, req.SrcData, req.ChangedData);
                }
            }
            return ret;
        }

        public ErrorResponse SetTemperatureInfoSetting(TemperatureInfoSettingRequest req)
        {
            ErrorResponse ret = new ErrorResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                // 操作実施者の権限
                ret.Result = checkOperationAuthority(req.SessionId, UserAuth.ADMINISTRATOR);
                if (ret.Result == ErrorId.SUCCESS)
                {
                    AwsRemoteClient instance = new AwsRemoteClient();
                    // Temperature settings need an administrator session. Both the original and
                    // the changed data are forwarded.
                    ret.Result = instance.SetTemperatureInfoSetting(req.SessionId, req.SrcData, req.ChangedData);
                }
            }
            return ret;
        }

        public ErrorResponse RequestDeviceControl(DeviceControlRequest req)
        {
            ErrorResponse ret = new ErrorResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Only an ErrorId comes back. GetDeviceControlResult is the method in this class
                // that returns a ControlResponse list for a session.
                ret.Result = instance.RequestDeviceControl(req.SessionId, req.RequestList);
            }
            return ret;
        }

        public DeviceControlResponse GetDeviceControlResult(SessionRequest req)
        {
            List<ControlResponse> info = null;
            DeviceControlResponse ret = new DeviceControlResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The response list stays null when the session check fails, since info starts as
                // null.
                ret.Result = instance.GetDeviceControlResult(req.SessionId, out info);
                ret.ResponseList = info;
            }
            return ret;
        }

        public GetPushNotificationStatusResponse GetPushNotificationStatus(GetPushNotificationStatus req)
        {
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            // PjList starts as an empty list, so on session failure the response carries an empty
            // list, not null.
            List<Guid> PjList = new List<Guid>();
            if (ErrorId.SUCCESS == result)
            {
                result = new AwsRemoteClient().GetPushNotificationStatus(req.SessionId, out PjList);
            }
            return new RemoteInterface.Data.GetPushNotificationStatusResponse(result, PjList);
        }

        // brinotix側で完了登録を行い、Easy Web Server側へ登録通知
        public EwsReceiveResponse SetGeoCukAdjustResult(SetGeoCukAdjustmentResultRequest req)
        {
            EwsReceiveResponse response = new EwsReceiveResponse();

            // セッションIDの存在チェック
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result != ErrorId.SUCCESS)
            {
                //　セッション切れ
                return response;
            }

            AwsRemoteClient instance = new AwsRemoteClient();
            // req.Response is forwarded as-is, and the code is the whole answer.
            response.Result = instance.SetGeoCukAdjustResult(req.SessionId, req.Response);

            return response;
        }

        // Easy Web Server側から補正結果を取得する
        public GetGeoCukAdjustResultResponse GetGeoCukAdjustResult(GetGeoCukAdjustResultRequest req)
        {
            RemoteInterface.Data.GeoCukAdjustResult requestInfo = new RemoteInterface.Data.GeoCukAdjustResult();
            GetGeoCukAdjustResultResponse response = new GetGeoCukAdjustResultResponse();

            // セッションIDの存在チェック
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result != ErrorId.SUCCESS)
            {
                //　セッション切れ
                return response;
            }

            // 幾何補正結果取得を行う
            AwsRemoteClient instance = new AwsRemoteClient();
            // The out value replaces the object created above, and it is copied to Info only past
            // the session check.
            response.Result = instance.GetGeoCukAdjustResult(req.SessionId, out requestInfo);

            response.Info = requestInfo;
            return response;
        }

        // ＣｕｋＷｅｂＳｅｒｖｉｃｅから補正プロジェクトリスを取得する
        public GetGeoCukProjectListResponse GetGeoCukProjectList(GetGeoCukProjectListRequest req)
        {
            // The list created here goes unused on session failure, since the early return leaves
            // Project unassigned.
            List<RemoteInterface.Data.CukProjectList> response = new List<RemoteInterface.Data.CukProjectList>();
            GetGeoCukProjectListResponse cukproject = new GetGeoCukProjectListResponse();

            // セッションIDの存在チェック
            cukproject.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (cukproject.Result != ErrorId.SUCCESS)
            {
                //　セッション切れ
                return cukproject;
            }

            // ＣｕｋＷｅｂＳｅｒｖｉｃｅから補正プロジェクトリスを取得する
            AwsRemoteClient instance = new AwsRemoteClient();
            cukproject.Result = instance.GetGeoCukProjectList(req.SessionId, out response);

            cukproject.Project = response;
            return cukproject;
        }

        // ＣｕｋＷｅｂＳｅｒｖｉｃｅ情報の取得
        public GetGeoCukConfigurationResponse GetGeoCukConfiguration(GetGeoCukConfigurationRequest req)
        {
            GetGeoCukConfigurationResponse getGeoCukConfigurationResponse = new GetGeoCukConfigurationResponse();
            RemoteInterface.Data.GeoCukWebServiceAccountSetting geoCukWebServiceAccountSetting = new RemoteInterface.Data.GeoCukWebServiceAccountSetting();

            //***** ログインチェック START *****//
            getGeoCukConfigurationResponse.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (getGeoCukConfigurationResponse.Result != ErrorId.SUCCESS)
            // ログインしていない場合
            {
                return getGeoCukConfigurationResponse;
            }
            //***** ログインチェック END *****//

            AwsRemoteClient awsRemoteClient = new AwsRemoteClient();
            // The account setting object from the remote call replaces the one created above.
            getGeoCukConfigurationResponse.Result = awsRemoteClient.GetGeoCukConfiguration(req.SessionId, out geoCukWebServiceAccountSetting);

            getGeoCukConfigurationResponse.Info = geoCukWebServiceAccountSetting;
            return getGeoCukConfigurationResponse;
        }

        // ＣｕｋＷｅｂＳｅｒｖｉｃｅ情報の更新
        public SetGeoCukConfigurationResponse SetGeoCukConfiguration(SetGeoCukConfigurationRequest req)
        {
            SetGeoCukConfigurationResponse setGeoCukConfigurationResponse = new SetGeoCukConfigurationResponse();

            //***** ログインチェック START *****//
            setGeoCukConfigurationResponse.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (setGeoCukConfigurationResponse.Result != ErrorId.SUCCESS)
            // ログインしていない場合
            {
                return setGeoCukConfigurationResponse;
            }
            //***** ログインチェック END *****//

            AwsRemoteClient awsRemoteClient = new AwsRemoteClient();
            // The user name and password are forwarded for storage. Only the code is returned.
            setGeoCukConfigurationResponse.Result = awsRemoteClient.SetGeoCukConfiguration(req.SessionId, req.user, req.password);

            return setGeoCukConfigurationResponse;
        }

        // 幾何補正の再調整指示を登録する
        public SetGeoCukRecalibrationResponse SetGeoCukRecalibration(SetGeoCukRecalibrationRequest req)
        {
            SetGeoCukRecalibrationResponse setGeoCukRecalibrationResponse = new SetGeoCukRecalibrationResponse();

            // セッションIDの存在チェック
            setGeoCukRecalibrationResponse.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (setGeoCukRecalibrationResponse.Result != ErrorId.SUCCESS)
            {
                //　セッション切れ
                return setGeoCukRecalibrationResponse;
            }

            int applicationID = 0;
            //幾何補正の再調整指示を登録する
            AwsRemoteClient awsRemoteClient = new AwsRemoteClient();
            // The project name, application id, adjustment items and target are forwarded. The
            // response carries only the code.
            setGeoCukRecalibrationResponse.Result = awsRemoteClient.SetGeoCukRecalibrationDetail(req.SessionId, req.CukProjectName, req.ApplicationID, out applicationID, req.AdjustmentItems, req.Target);

            return setGeoCukRecalibrationResponse;
        }

        // ＣｕｋＷｅｂＳｅｒｖｉｃｅ備チェック
        public CheckGeoCukWebServiceResponse CheckGeoCukWebService(CheckGeoCukWebServieResquest req)
        {
            RemoteInterface.Data.GeoCukWebServiceState requestInfo = new RemoteInterface.Data.GeoCukWebServiceState();
            CheckGeoCukWebServiceResponse response = new CheckGeoCukWebServiceResponse();

            // セッションIDの存在チェック
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result != ErrorId.SUCCESS)
            {
                //　セッション切れ
                return response;
            }

            // ＣｕｋＷｅｂＳｅｒｖｉｃｅが設定され、連携の準備ができているかをチェックを行う
            AwsRemoteClient instance = new AwsRemoteClient();
            // The state object from the remote call is copied to Info.
            response.Result = instance.CheckGeoCukWebService(req.SessionId, out requestInfo);

            response.Info = requestInfo;
            return response;
        }

        // 現地にて補正した結果と幾何補正指示の履歴を取得する
        public GetGeoCukAdjustmentHistoryResponse GetGeoCukAdjustmentHistory(GetGeoCukAdjustmentHistoryRequest req)
        {
            List<RemoteInterface.Data.GeoCukAdjustmentHistory> histories = new List<RemoteInterface.Data.GeoCukAdjustmentHistory>();
            GetGeoCukAdjustmentHistoryResponse response = new GetGeoCukAdjustmentHistoryResponse();

            // セッションIDの存在チェック
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result != ErrorId.SUCCESS)
            {
                //　セッション切れ
                return response;
            }

            // 現地にて補正した結果と幾何補正指示の履歴を取得する
            AwsRemoteClient instance = new AwsRemoteClient();
            // The remote list replaces the empty list created above and is copied to Info.
            response.Result = instance.GetGeoCukAdjustmentHistory(req.SessionId, out histories);

            response.Info = histories;
            return response;
        }

        // 幾何補正の再設置指示を登録する
        public SetGeoCukMisalignmentResponse SetGeoCukMisalignment(SetGeoCukMisalignmentRequest req)
        {
            SetGeoCukMisalignmentResponse setGeoCukMisalignmentResponse = new SetGeoCukMisalignmentResponse();

            // セッションIDの存在チェック
            setGeoCukMisalignmentResponse.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (setGeoCukMisalignmentResponse.Result != ErrorId.SUCCESS)
            {
                //　セッション切れ
                return setGeoCukMisalignmentResponse;
            }

            int applicationID = 0;
            //幾何補正の再設置指示を登録する
            AwsRemoteClient awsRemoteClient = new AwsRemoteClient();
            // Like SetGeoCukRecalibration, but with no target argument.
            setGeoCukMisalignmentResponse.Result = awsRemoteClient.SetGeoCukMisalignmentDetail(req.SessionId, req.CukProjectName, req.ApplicationID, out applicationID, req.AdjustmentItems);

            return setGeoCukMisalignmentResponse;
        }

        // ＣＵＫのリモートメンテナンスＩＦの情報を取得する
        public GetGeoCukRMIAInformationResponse GetGeoCukRMIAInformation(GetGeoCukRMIAInformationRequest req)
        {
            RemoteInterface.Data.CukRMIAInformation cukRMIAInformation = new RemoteInterface.Data.CukRMIAInformation();
            GetGeoCukRMIAInformationResponse response = new GetGeoCukRMIAInformationResponse();

            //***** 二重ログインチェック START *****//
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result != ErrorId.SUCCESS)
            // ログインしている場合
            {
                return response;
            }
            //***** 二重ログインチェック END *****//

            // ＣＵＫのリモートメンテナンスＩＦの情報を取得する
            AwsRemoteClient awsRemoteClient = new AwsRemoteClient();
            response.Result = awsRemoteClient.GetGeoCukRMIAInformation(req.SessionId, out cukRMIAInformation);

            // The RMIA information object is stored in the response's Version field.
            response.Version = cukRMIAInformation;
            return response;
        }

        //通知IDリストを取得する
        public GetNotificationIDInfoResponse GetNotificationIDInfo(SessionRequest req)
        {
            List<RemoteInterface.Data.NotificationIDInfo> notificationIDInfo = new List<RemoteInterface.Data.NotificationIDInfo>();
            GetNotificationIDInfoResponse response = new GetNotificationIDInfoResponse();

            //***** 二重ログインチェック START *****//
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result != ErrorId.SUCCESS)
            // ログインしている場合
            {
                return response;
            }
            //***** 二重ログインチェック END *****//

            // 通知IDリスト取得を行う
            AwsRemoteClient awsRemoteClient = new AwsRemoteClient();
            // The notification id list is copied to Info only past the session check.
            response.Result = awsRemoteClient.GetNotificationIDInfo(req.SessionId, out notificationIDInfo);

            response.Info = notificationIDInfo;
            return response;
        }

        //通知ID送信禁止リスト登録
        public ErrorResponse SetProhibitionNotificationID(ProhibitionNotificationIDRequest req)
        {
            ErrorResponse response = new ErrorResponse();

            //***** 二重ログインチェック START *****//
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result != ErrorId.SUCCESS)
            // ログインしている場合
            {
                return response;
            }
            //***** 二重ログインチェック END *****//

            AwsRemoteClient awsRemoteClient = new AwsRemoteClient();
            // The message id list is forwarded as a whole, and only the code comes back.
            response.Result = awsRemoteClient.SetProhibitionNotificationID(req.SessionId, req.MessageIDList);

            return response;
        }

        public DeviceInfoListResponse GetProjectorListForPJMC()
        {
            List<DeviceInfo> deviceInfoList;

            AwsRemoteClient remote = new AwsRemoteClient();
            // GetProjectorListForPJMC runs without a session check. The list is set in the
            // initializer, and Result is set afterwards.
            EWS.Data.ErrorId errorId = remote.GetProjectorListForPJMC(out deviceInfoList);

            DeviceInfoListResponse response = new DeviceInfoListResponse()
            {
                DeviceInfoList = deviceInfoList
            };
            response.Result = errorId;
            return response;
        }

        // PJMCからMMCSへのSchedule情報を登録
        public SetIxritecCommandScheduleInfoResponse SetIxritecToRMIAScheduleListInfo(SetIxritecCommandScheduleInfoRequest req)
        {
            SetIxritecCommandScheduleInfoResponse ret = new SetIxritecCommandScheduleInfoResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // This method and SetIxritecCommandScheduleInfo share request and response types
                // and differ only in the remote method called.
                ret.Result = instance.SetIxritecToRMIAScheduleListInfo(req.SessionId, req.Info);
            }
            return ret;
        }

        public SetIxritecCommandScheduleInfoResponse SetIxritecCommandScheduleInfo(SetIxritecCommandScheduleInfoRequest req)
        {
            SetIxritecCommandScheduleInfoResponse ret = new SetIxritecCommandScheduleInfoResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The schedule info is forwarded under a live session; only the code is returned.
                ret.Result = instance.SetIxritecCommandScheduleInfo(req.SessionId, req.Info);
            }
            return ret;
        }

        public GetIxritecCommandScheduleInfoResponse GetIxritecCommandScheduleInfo(GetIxritecCommandScheduleInfoRequest req)
        {
            List<CommandListScheduleInfo> info = new List<CommandListScheduleInfo>();
            GetIxritecCommandScheduleInfoResponse ret = new GetIxritecCommandScheduleInfoResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The remote list replaces the empty list, and Info is set only inside the session
                // branch.
                ret.Result = instance.GetIxritecCommandScheduleInfo(req.SessionId, out info);
                ret.Info       = info;
            }
            return ret;
        }

        public SetUpdateIxritecCommandScheduleInfoResponse SetUpdateIxritecCommandScheduleInfo(SetUpdateIxritecCommandScheduleInfoRequest req)
        {
            SetUpdateIxritecCommandScheduleInfoResponse ret = new SetUpdateIxritecCommandScheduleInfoResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The Action value travels together with the schedule info.
                ret.Result = instance.SetUpdateIxritecCommandScheduleInfo(req.SessionId, req.Action, req.Info);
            }
            return ret;
        }

        public GetUpdateIxritecCommandScheduleInfoResponse GetUpdateIxritecCommandScheduleInfo(GetUpdateIxritecCommandScheduleInfoRequest req)
        {
            List<CommandListScheduleInfo> info = new List<CommandListScheduleInfo>();
            int Action;
            GetUpdateIxritecCommandScheduleInfoResponse ret = new GetUpdateIxritecCommandScheduleInfoResponse();
            ret.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (ret.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Both Action and the list come from one remote call and are copied together.
                ret.Result = instance.GetUpdateIxritecCommandScheduleInfo(req.SessionId, out Action, out info);
                ret.Action = Action;
                ret.Info = info;
            }
            return ret;
        }

        //RM状態情報取得
        public GetRmStateInfoResponse GetRmStateInfo()
        {
            GetRmStateInfoResponse response = new GetRmStateInfoResponse();
            TALTEREL.RemoteInterface.Data.RmStateInfo info;
            AwsRemoteClient remote = new AwsRemoteClient();
            // GetRmStateInfo is sessionless; state info is copied straight through.
            response.Result = remote.GetRmStateInfo(out info);
            response.Info = info;
            return response;
        }

        //蓄積ログ・インターバルログファイルリスト取得
        public GetAccumulateFileListResponse GetAccumulateFileList(CreateAccumulateDataFileRequest req)
        {
            GetAccumulateFileListResponse response = new GetAccumulateFileListResponse();

            // セッションIDの存在チェック
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            // fileList stays null when the session check fails, and it is copied out after the
            // branch.
            List<string> fileList = null;
            if (response.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                response.Result = instance.GetAccumulateFileList(req.SessionId, req.DataFileType, out fileList);
            }

            response.FileList = fileList;
            return response;
        }

        //選択した蓄積ログ・インターバルログファイルのデータを抽出
        public CreateAccumulateDataFileResponce CreateSelectAccumulateDataFile(CreateSelectAccumulateDataFileRequest req)
        {
            CreateAccumulateDataFileResponce response = new CreateAccumulateDataFileResponce();

            // セッションIDの存在チェック
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            // These defaults reach the response when the session check fails: a null zip name, a
            // default Guid and an interval of 0.
            string zipFileName = null;
            Guid dataId = new Guid();
            int interval = 0;
            if (response.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Only the files in req.FileList are extracted, unlike CreateAccumulateDataFile.
                response.Result = instance.CreateSelectAccumulateDataFile(req.SessionId, req.DataFileType, req.FileList, out zipFileName, out dataId, out interval);
            }
            response.Info = zipFileName;
            // DataFileType is echoed from the request. Together with DataId, it matches the fields
            // that GetCreateAccumulateDataFileProgress forwards.
            response.DataFileType = req.DataFileType;
            response.DataId = dataId;
            response.Interval = interval;
            return response;
        }

        //清掃蓄積ログ・インターバルログファイル抽出
        public CreateAccumulateDataFileResponce CreateAccumulateDataFile(CreateAccumulateDataFileRequest req)
        {
            CreateAccumulateDataFileResponce response = new CreateAccumulateDataFileResponce();

            // セッションIDの存在チェック
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            string zipFileName = null;
            Guid dataId = new Guid();
            int interval = 0;
            if (response.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Same output as CreateSelectAccumulateDataFile, but no file list is passed.
                response.Result = instance.CreateAccumulateDataFile(req.SessionId, req.DataFileType, out zipFileName, out dataId, out interval);
            }
            response.Info = zipFileName;
            response.DataFileType = req.DataFileType;
            response.DataId = dataId;
            response.Interval = interval;
            return response;
        }

        //清掃蓄積ログ・インターバルログファイル抽出進捗状況取得
        public GetCreateAccumulateDataFileProgressResponse GetCreateAccumulateDataFileProgress(GetCreateAccumulateDataFileProgressRequest req)
        {
            GetCreateAccumulateDataFileProgressResponse response = new GetCreateAccumulateDataFileProgressResponse();
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            // progress defaults to 0 and is copied out after the branch. ZipFileName is set only
            // inside it.
            int progress = 0;
            String zipFileName = string.Empty;
            if (response.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The progress is looked up by the DataFileType and DataId pair that the create
                // methods returned.
                response.Result = instance.GetCreateAccumulateDataFileProgress(req.SessionId, req.DataFileType, req.DataId, out progress, out zipFileName);
                response.ZipFileName = zipFileName;
            }
            response.Progress = progress;
            return response;
        }

        //ファイルダウンロード完了通知
        public NotifyDownloadCompleteResponse NotifyDownloadComplete(NotifyDownloadCompleteRequest req)
        {
            NotifyDownloadCompleteResponse response = new NotifyDownloadCompleteResponse();
            response.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (response.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                response.Result = instance.NotifyDownloadComplete(req.SessionId, req.Info);
            }
            // DataId is read from req.Info even when the session check fails, so req.Info must be
            // non-null.
            response.DataId = req.Info.DataId;
            return response;
        }

        public GetLsStateInfoResponse GetLsStateInfo()
        {
            GetLsStateInfoResponse response = new GetLsStateInfoResponse();
            AwsRemoteClient remote = new AwsRemoteClient();
            RemoteInterface.Data.LsStateInfo info;
            // GetLsStateInfo is sessionless; state info is copied straight through.
            response.Result = remote.GetLsStateInfo(out info);
            response.Info = info;
            return response;
        }


        public Data.Data_API.GetGwServerInfoResponse GetGatewayServerInfo(SessionRequest req)
        {
            Data.Data_API.GetGwServerInfoResponse outputData = new Data.Data_API.GetGwServerInfoResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                TALTEREL.RemoteInterface.Data.GwServerInfo info = new TALTEREL.RemoteInterface.Data.GwServerInfo();
                AwsRemoteClient instance = new AwsRemoteClient();
                // The out value replaces the GwServerInfo created just above.
                outputData.Result = instance.GetGwServerInfo(req.SessionId, out info);
                outputData.Info = info;

            }
            return outputData;
        }

        public ErrorResponse SetGatewayServerInfo(GatewayServerInfoRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The server info object is forwarded by the session.
                outputData.Result = instance.SetGwServerInfo(req.SessionId, req.Info);
            }
            return outputData;
        }

        public ErrorResponse SetGatewayServerInfoWithFile(GatewayServerInfoWithFileRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // Server info is supplied as a file rather than as an object.
                outputData.Result = instance.SetGwServerInfoWithFile(req.SessionId, req.ServerInfoFile);
            }
            return outputData;
        }

        public Data.Data_API.GetGwSettingInfoResponce GetGatewaySettingInfo(SessionRequest req)
        {
            Data.Data_API.GetGwSettingInfoResponce outputData = new Data.Data_API.GetGwSettingInfoResponce();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                TALTEREL.RemoteInterface.Data.GwSetting info = new TALTEREL.RemoteInterface.Data.GwSetting();
                AwsRemoteClient instance = new AwsRemoteClient();
                // The out value replaces the GwSetting created just above and is copied to Info.
                outputData.Result = instance.GetGwSetting(req.SessionId, out info);
                outputData.Info = info;

            }
            return outputData;
        }

        public ErrorResponse SetGatewaySettingInfo(GatewaySettingInfoRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                TALTEREL.RemoteInterface.Data.GwSetting info = new TALTEREL.RemoteInterface.Data.GwSetting();
                AwsRemoteClient instance = new AwsRemoteClient();
                // req.Info is what gets forwarded to SetGwSetting.
                outputData.Result = instance.SetGwSetting(req.SessionId, req.Info);

            }
            return outputData;
        }

        public Data.Data_API.GetLicenseInfoResponce GetLicenseMInfo(SessionRequest req)
        {
            Data.Data_API.GetLicenseInfoResponce outputData = new Data.Data_API.GetLicenseInfoResponce();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            if (outputData.Result == ErrorId.SUCCESS)
            {
                TALTEREL.RemoteInterface.Data.RemoteLicenseInfo info = new TALTEREL.RemoteInterface.Data.RemoteLicenseInfo();
                AwsRemoteClient instance = new AwsRemoteClient();
                // The session is checked here, but GetLicenseInfo itself is called without a
                // session id.
                outputData.Result = instance.GetLicenseInfo(out info);
                outputData.Info = info;

            }
            return outputData;
        }
        public TALTEREL.RemoteInterface.Data.SetupLicenseCodeResult SetLicenseInfoWithCode(LicenseInfoWithCodeRequest req)
        {
            // Only setupResp is returned. The ErrorId from the session check and the setup call
            // stays in outputData, so on session failure the caller receives the freshly
            // constructed SetupLicenseCodeResult.
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            TALTEREL.RemoteInterface.Data.SetupLicenseCodeResult setupResp = new TALTEREL.RemoteInterface.Data.SetupLicenseCodeResult();
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // req.Info is passed as the code setup request to the same remote call that
                // SetupLicenseWithCode uses.
                outputData.Result = instance.SetupLicenseWithCode(req.Info,out setupResp);
            }
            return setupResp;
        }

        public TALTEREL.RemoteInterface.Data.SetupLicenseFileResult SetLicenseInfoWithFile(LicenseInfoWithFileRequest req)
        {
            ErrorResponse outputData = new ErrorResponse();
            outputData.Result = TALTEREL.UserManager.SessionManager.Instance.IsExistSession(req.SessionId);
            TALTEREL.RemoteInterface.Data.SetupLicenseFileResult setupResp = new TALTEREL.RemoteInterface.Data.SetupLicenseFileResult();
            if (outputData.Result == ErrorId.SUCCESS)
            {
                AwsRemoteClient instance = new AwsRemoteClient();
                // The file path goes to the same remote call that SetupLicenseWithFile uses. As
                // with the code variant, only the result object is returned.
                outputData.Result = instance.SetupLicenseWithFile(req.LicenseFilePath, out setupResp);
            }
            return setupResp;
        }

        #endregion

        // ==========================================================================
        // Method (Private)
        // ==========================================================================

        private ErrorId isActivationActive(Guid sessionId)
        {
            // A session-scoped activation check, unlike Login, which calls IsActivationActive with
            // no arguments.
            AwsRemoteClient instance = new AwsRemoteClient();
            return instance.IsActivationActive(sessionId);
        }

        // ユーザー操作権限の確認
        private bool isPossibleChangeUser(Guid sessionId, String reqUserName, UserAuth reqAuth)
        {
            String userName;
            UserAuth auth;
            // The caller's name and role come from the session store, not from the request, so a
            // request cannot claim a role it lacks.
            TALTEREL.UserManager.SessionManager.Instance.GetSessionInfo(sessionId, out userName, out auth);
            // 操作実施者の権限が管理者 → 可能
            if (UserAuth.ADMINISTRATOR == auth)
            {
                // An administrator may change any user to any role.
                return true;
            }
            // 操作実施者の権限がオペレーター
            else if (UserAuth.OPERATOR == auth)
            {
                // 自分のみ変更を許可
                if (reqUserName == userName
                    && reqAuth == auth)
                {
                    // 自分の情報
                    return true;
                }
                else
                {
                    // 自分ではない情報
                    return false;
                }
            }
            // 操作実施者の権限がビューワー → 不可
            else
            {
                // Any role other than administrator or operator is refused.
                return false;
            }
        }

        // ユーザー操作権限の確認
        private ErrorId checkOperationAuthority(Guid sessionId, UserAuth requiredAuth)
        {
            String userName;
            UserAuth auth;
            // A GetSessionInfo failure is returned unchanged, so an unknown session never reaches
            // the role comparison.
            ErrorId result = TALTEREL.UserManager.SessionManager.Instance.GetSessionInfo(sessionId, out userName, out auth);
            if (result == ErrorId.SUCCESS)
            {
                // The roles are compared for equality, not by rank: only a role exactly equal to
                // requiredAuth passes. With requiredAuth ADMINISTRATOR, both operators and viewers
                // get E_AWS_NO_AUTHORITY.
                if (auth != requiredAuth)
                {
                    result = ErrorId.E_AWS_NO_AUTHORITY;
                }
            }
            return result;
        }
    }

}
