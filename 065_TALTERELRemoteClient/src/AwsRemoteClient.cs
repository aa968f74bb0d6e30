/*
 * Wraps calls to a local WCF service defined by AwsRemoteInterface, so the rest of the client gets
 * ErrorId results instead of exceptions. Most public methods follow one path: makeProxy builds a
 * fresh BasicHttpBinding channel, some methods first run IsActivationActive as a licence gate, and
 * then the matching remote operation is called, with its answer returned through the return value
 * and out parameters. A null proxy becomes EFailedMakeProxy, and a thrown exception is logged and
 * becomes EFailedCommunication. For operations that return an object, a null answer also counts as
 * EFailedCommunication. File-producing methods send an output path built from the temp constants
 * under the application base directory and return the file name from the service's FileResponse.
 * No proxy or other state is held between calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteInterface.Data.Data_API;
using TALTEREL.UserList;
using System.ServiceModel;
using System.ServiceModel.Channels;
using TALTEREL.ProjectorInformation;
using System.IO;
using System.Xml;
using TALTEREL.Activation;
using TALTEREL.Configuration;

using Privatra.Crypt;
using aws = EWS.Data;

namespace TALTEREL.RemoteClient {
    /// <summary>
    /// RemoteAccessとの通信
    /// </summary>
    public class AwsRemoteClient {

        /// <summary>
        /// These are relative output locations for the file-producing methods. The private
        /// get...Path helpers combine them with AppDomain.CurrentDomain.BaseDirectory. For example,
        /// a base directory of C:\App\ and this value give C:\App\temp\hist. Changing a constant
        /// moves every report that uses it.
        /// </summary>
        const string _PATH_HISTORY_FILE         = "temp\\hist";
        const string _PATH_SYSTEM_HISTORY_FILE  = "temp\\syshist";
        /// <summary>
        /// Three helpers share this path. getSystemHistoryFilePath, getHistoryCsvFilePath and
        /// getLSDownloadFilePath choose it for all-information requests; for the download helper
        /// that means DownloadFileType.AllHistory. The first two also choose it whenever the
        /// application runs in Logger mode.
        /// </summary>
        const string _PATH_ALL_HISTORY_FILE     = "temp\\allhist";
        const string _PATH_ASSET_REPORT_FILE    = "temp\\astreport";
        const string _PATH_MAINTE_REPORT_FILE   = "temp\\mntreport";
        /// <summary>
        /// This is the default base path for the per-device history exports and the all-info
        /// exports. getHistoryCsvFilePath returns it only when all-info is false and the
        /// application is not in Logger mode.
        /// </summary>
        const string _PATH_TEMP_VOLTAGE_HISTORY_FILE = "temp\\tempachist";
        const string _PATH_MONTHLY_REPORT_FILE  = "temp\\mtlyreport";
        /// <summary>
        /// TransferLSDownloadFile reads from this folder for every download type other than
        /// DiagnosisLog and AllHistory, through getLSDownloadFilePath.
        /// </summary>
        const string _PATH_ACCDATA_FILE         = "temp\\accData";

        /// <summary>
        /// Every channel built by makeProxy targets this one fixed local HTTP endpoint. The address
        /// is not read from configuration, so moving the service means changing this constant.
        /// </summary>
        const string REMOTE_ACCESS_URI = "http://localhost:50300/AwsRemoteInterface";

        /// <summary>
        /// デバイスIDの設定
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public ErrorId UpdateDeviceId(Guid sessionId, String userName, Guid deviceId) {
            {
                // This is the licence gate; the inner braces only scope ret. IsActivationActive
                // returns ErrorNone for special session ids and otherwise asks the service for the
                // licence status on its own proxy. A gated call therefore costs two round trips,
                // and it can return ELicense, EFailedCommunication or EFailedMakeProxy before the
                // real operation is tried.
                ErrorId ret = IsActivationActive(sessionId);
                if (ret != ErrorId.ErrorNone) {
                    return ret;
                }
            }

            // makeProxy catches and logs its own exceptions and returns null instead, so the null
            // check below is the only sign that building the channel failed.
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The service's ErrorId is passed straight through. This layer adds no mapping
                    // of its own when the call succeeds.
                    return remoteProxy.UpdateDeviceId(sessionId, userName, deviceId);
                }
                catch (System.Exception ex) {
                    // Any exception type is caught here, including a send timeout, an unreachable
                    // endpoint or a service fault. No exception reaches the caller, and the log
                    // entry keeps the exception for diagnosis.
                    Logger.Instance.WriteTrace("UpdateDeviceId failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                // This line is reached only through the catch, because a successful call has
                // already returned.
                return ErrorId.EFailedCommunication;
            }

            // This result separates a local failure to build the channel from a failure on the
            // wire, so callers can report the two differently.
            return ErrorId.EFailedMakeProxy;
        }


        /// <summary>
        /// ユーザー認証
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>

        // Ver.2.3 ユーザ名とパスワードの文字制限をなくす
        public ErrorId IsExistUser(Guid sessionId, String userName, String password, out UserAuth auth, out Guid deviceId) {
            // Both outs are set before any work, so every exit path leaves defined values. A
            // caller that ignores the return code sees ReadOnly and an empty device id rather than
            // leftover data.
            auth = UserAuth.ReadOnly;
            deviceId = Guid.Empty;


            // Login has no licence gate, unlike AddUser and the other user-management calls.
            // Authentication still reaches the service when IsActivationActive would report
            // ELicense.
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // On success, the service's answer overwrites auth and deviceId. The returned
                    // ErrorId is the service's verdict on the user name and password.
                    return remoteProxy.IsExistUser(sessionId, userName, password, out auth, out deviceId);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("IsExistUser failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }


        /// <summary>
        /// ユーザー認証(ライセンス認証最後の１回の通信用)
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public ErrorId IsExistUserNotLicense(Guid sessionId, String userName, String password, out UserAuth auth, out Guid deviceId)
        {
            // This method uses the same defaults, the same remote operation (IsExistUser) and the
            // same error mapping as IsExistUser above; only the method name differs. A change to
            // one usually has to be copied to the other.
            auth = UserAuth.ReadOnly;
            deviceId = Guid.Empty;


            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The remote operation is the same IsExistUser, so the service cannot tell
                    // which client method made the request.
                    return remoteProxy.IsExistUser(sessionId, userName, password, out auth, out deviceId);
                }
                catch (System.Exception ex)
                {
                    // The log text names IsExistUser, so trace entries from the two login methods
                    // look the same.
                    Logger.Instance.WriteTrace("IsExistUser failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }


        /// <summary>
        /// ユーザー追加
        /// </summary>
        /// <param name="registerName"></param>
        /// <param name="password"></param>
        /// <param name="auth"></param>
        /// <returns></returns>
        public ErrorId AddUser(Guid sessionId, String userName, String password, UserAuth auth) {
            {
                // Adding a user is licence-gated. On an unlicensed install this returns ELicense
                // without ever sending the add request.
                ErrorId ret = IsActivationActive(sessionId);
                if (ret != ErrorId.ErrorNone) {
                    return ret;
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // password and auth are sent as given. This layer does no hashing or
                    // validation of them, unlike SetAdministratorPassword.
                    return remoteProxy.AddUser(sessionId, userName, password, auth);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("AddUser failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// ユーザー情報変更
        /// </summary>
        /// <param name="registerName"></param>
        /// <param name="password"></param>
        /// <param name="auth"></param>
        /// <returns></returns>
        public ErrorId ChangeUser(Guid sessionId, String userName, String password, UserAuth auth) {
            {
                // ChangeUser uses the same licence gate as AddUser. If the gate fails, the change
                // request is never sent.
                ErrorId ret = IsActivationActive(sessionId);
                if (ret != ErrorId.ErrorNone) {
                    return ret;
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // userName identifies the account, while password and auth carry the values to
                    // store.
                    return remoteProxy.ChangeUser(sessionId, userName, password, auth);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("ChangeUser failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// ユーザー削除
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public ErrorId DeleteUser(Guid sessionId, String userName) {
            {
                // The gate runs first, so ELicense also blocks deletions.
                ErrorId ret = IsActivationActive(sessionId);
                if (ret != ErrorId.ErrorNone) {
                    return ret;
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The service decides what happens for an unknown userName and reports it
                    // through the returned ErrorId.
                    return remoteProxy.DeleteUser(sessionId, userName);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("DeleteUser failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// ユーザー一覧取得
        /// </summary>
        /// <param name="userListSession"></param>
        /// <param name="firstIndex"></param>
        /// <param name="userList"></param>
        /// <returns></returns>
        public ErrorId GetUserList(Guid sessionId, String userName, UserAuth auth, out List<UserInfo> list) {
            // list is set to null before the gate. ELicense, EFailedMakeProxy and
            // EFailedCommunication therefore all return a null list, and only the service ever
            // fills it.
            list = null;
            {
                ErrorId ret = IsActivationActive(sessionId);
                if (ret != ErrorId.ErrorNone) {
                    return ret;
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // userName and auth are forwarded with the session. This method does not
                    // filter or sort the returned list itself.
                    return remoteProxy.GetUserList(sessionId, userName, auth, out list);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetUserList failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// パスワードチェック
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public ErrorId CheckUserPassword(Guid sessionId, String userName, String password) {
            {
                // The password check is licence-gated. The comparison itself runs on the service,
                // and its ErrorId is the result.
                ErrorId ret = IsActivationActive(sessionId);
                if (ret != ErrorId.ErrorNone) {
                    return ret;
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    return remoteProxy.CheckUserPassword(sessionId, userName, password);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("CheckUserPassword failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// パスワード変更
        /// </summary>
        /// <param name="registerName"></param>
        /// <param name="password"></param>
        /// <param name="auth"></param>
        /// <returns></returns>
        public ErrorId ChangeUserPassword(Guid sessionId, String userName, String oldPassword, String newPassword) {
            {
                // The password change is licence-gated like the other user calls.
                ErrorId ret = IsActivationActive(sessionId);
                if (ret != ErrorId.ErrorNone) {
                    return ret;
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The old and new passwords are both sent as plain arguments. Nothing here
                    // compares them or checks the new one.
                    return remoteProxy.ChangeUserPassword(sessionId, userName, oldPassword, newPassword);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("ChangeUserPassword failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }



        /// <summary>
        /// プロジェクタリスト（並び替え、及び階層構造を持つ）取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="tree"></param>
        /// <returns></returns>
        // Ver.1.2 API接続対応
        public ErrorId GetProjectorTree(Guid session_id, out RemoteTreeNode tree)
        {
            // tree is set to null first, so after an exception the null check below reports the
            // failure.
            tree = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                // Ver.2.2 セッションIDに対応した情報返却
                try
                {
                    // getClientType turns a special session id into its own client type and any
                    // other id into WindowsSoftware. The service receives that type with the
                    // request.
                    tree = remoteProxy.GetProjectorTree(session_id, getClientType(session_id));
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetProjectorTree failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                // Success is judged by a non-null tree, not by a status code. A call that returns
                // null without throwing also gives EFailedCommunication, and nothing is logged in
                // that case.
                if (tree != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }


        /// <summary>
        /// プロジェクタ情宣を取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="tree"></param>
        /// <returns></returns>
        public ErrorId GetProjector(Guid session_id, Guid id, GetNodeType type, out RemoteProjectorInfo info)
        {
            // info is set to null first so the null check below works in the same way as in
            // GetProjectorTree.
            info = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                // Ver.2.3 情報表示の種類を示す引数を追加
                try
                {
                    // The GetNodeType argument is forwarded unchanged with the device id. Unlike
                    // the tree call, no client type is sent.
                    info = remoteProxy.GetProjector(session_id, id, type);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetProjector failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (info != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        #region Data_API
        /// <summary>
        /// デバイス情報取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="id"></param>
        /// <param name="type"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public ErrorId GetDeviceDetail(Guid session_id, Guid id, DeviceNodeType type, out DeviceDetailInfo info)
        {
            // info starts as a new, empty DeviceDetailInfo rather than null. When the proxy cannot
            // be built, the caller gets that empty object back, so failure must be detected from
            // the ErrorId and not from info.
            info = new DeviceDetailInfo();

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The service's ErrorId is returned, and info is filled from its reply.
                    return remoteProxy.GetDeviceDetail(session_id, id, type, out info);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetDeviceDetail failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// プロジェクタリスト（検索対応）取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="tree"></param>
        /// <returns></returns>
        public ErrorId GetProjectorList(Guid session_id, out List<ProjectorListInfo> list)
        {
            // list is set to null first. Together with the check below, this makes null the
            // failure marker.
            list = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                // Ver.2.2 セッションIDに対応した情報返却
                try
                {
                    // The client type is mapped in the same way as in GetProjectorTree. The list
                    // is used as received.
                    list = remoteProxy.GetProjectorList(session_id, getClientType(session_id));
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetProjectorList failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                // An empty but non-null list still counts as ErrorNone. Only a null list,
                // including one left after an exception, gives EFailedCommunication.
                if (list != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// デバイスID（検索対応）取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="tree"></param>
        /// <returns></returns>
        public ErrorId GetDeviceIdList(Guid session_id, out List<TALTEREL.RemoteInterface.Data.Data_API.DeviceIdInfo> list)
        {
            // The out type is written with its full namespace. The handling of an empty list
            // versus null matches GetProjectorList.
            list = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                // Ver.2.2 セッションIDに対応した情報返却
                try
                {
                    // The client type is sent with the session id here as well, so special
                    // sessions may get a different id list from the service.
                    list = remoteProxy.GetDeviceIdList(session_id, getClientType(session_id));
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetDeviceIdList failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (list != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }
        #endregion

        #region GroupTreeInfo
        /// <summary>
        /// グループフォルダ情報ツリー情報を取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="tree"></param>
        /// <returns></returns>
        public ErrorId GetGroupTreeInfo(Guid session_id, out GroupTreeInfo treeInfo)
        {
            // treeInfo stays null on every path where the call throws, which is what the check
            // below relies on.
            treeInfo = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // Only the session id is sent for the group tree; no client type is included.
                    treeInfo = remoteProxy.GetGroupTreeInfo(session_id);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetGroupTreeInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (treeInfo != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }
        #endregion

        /// <summary>
        /// IPアドレスを取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="deviceId"></param>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        // Ver.2.2 ライセンスが存在有無に掛からずに「永続版」の状態
        public ErrorId GetDeviceIpAddress(Guid session_id, Guid deviceId, out string ipAddress)
        {
            // ipAddress starts with a fixed literal. It stays in place when no proxy can be built;
            // otherwise the service's out value is used.
            ipAddress = "...";

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The service decides the ErrorId, for example when the device id is unknown,
                    // and the literal is replaced by its answer.
                    return remoteProxy.GetDeviceIpAddress(session_id, deviceId, out ipAddress);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetDeviceIpAddress failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 周辺機器情報を取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="deviceId"></param>
        /// <param name="aroundDeviceInfo"></param>
        /// <returns></returns>
        public ErrorId GetAroundDeviceInfo(Guid sessionId, Guid deviceId, out RemoteAroundDeviceInfo aroundDeviceInfo)
        {
            // aroundDeviceInfo is set to null so the proxy-failure path returns null instead of an
            // uninitialised out value.
            aroundDeviceInfo = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The service's status code is returned, and the out value is filled from its
                    // reply.
                    return remoteProxy.GetAroundDeviceInfo(sessionId, deviceId, out aroundDeviceInfo);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetAroundDeviceInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// アクティベーション情報の取得
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public ErrorId GetActivationInfo(out RemoteActivationInfo info)
        {
            // This call takes no session id and has no licence gate, so IsActivationExpireSoon can
            // use it while it is deciding on the licence.
            AwsRemoteInterface remoteProxy = makeProxy();

            info = null;

            if (remoteProxy != null)
            {
                try
                {
                    // No session or client type is sent; the activation info is the same for every
                    // caller.
                    info = remoteProxy.GetActivationInfo();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetActivationInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                // A non-null info is the success test. IsActivationExpireSoon relies on this when
                // it reads info.Status after an ErrorNone result.
                if (info != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }


        /// <summary>
        /// ライセンス状態取得
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public ErrorId GetLicenseStatus(out LicenseType status)
        {
            // ret starts as ErrorNone and changes only when no proxy can be built, so the return
            // value reports whether a proxy was made. status carries the service's answer and
            // stays None when no answer arrives.
            ErrorId ret = ErrorId.ErrorNone;

            status = LicenseType.None;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // IsActivationExpireSoon branches on this value and treats only Installation
                    // specially.
                    status = remoteProxy.GetLicenseStatus();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetLicenseStatus failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
            }
            else
            {
                ret = ErrorId.EFailedMakeProxy;
            }

            return ret;
        }

        /// <summary>
        /// ライセンス情報取得
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public ErrorId GetLicenseInfo(out RemoteLicenseInfo info)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            // info is set to null after the proxy is created. The order does not matter, because
            // makeProxy never lets an exception out.
            info = null;

            if (remoteProxy != null)
            {
                try
                {
                    // The service returns both the status code and the licence information in one
                    // call.
                    return remoteProxy.GetLicenseInfo(out info);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetLicenseInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// ライセンスコードによるライセンス確認
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public ErrorId CheckLicenseWithCode(SetupLicenseCodeRequest req, out SetupLicenseCodeResult info)
        {
            // info is set to null before the proxy is made, so the proxy-failure path returns
            // null.
            info = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // req goes to the service unchanged. This call checks the code through the
                    // service, whereas SetupLicenseWithCode applies it.
                    return remoteProxy.CheckLicenseWithCode(req, out info);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("CheckLicenseWithCode failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// ライセンスコードによるライセンス設定
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public ErrorId SetupLicenseWithCode(SetupLicenseCodeRequest req, out SetupLicenseCodeResult info)
        {
            // This method follows the same pattern as CheckLicenseWithCode, but the service
            // applies the licence code instead of only checking it.
            AwsRemoteInterface remoteProxy = makeProxy();

            info = null;

            if (remoteProxy != null)
            {
                try
                {
                    // A successful call returns the service's ErrorId directly from here.
                    return remoteProxy.SetupLicenseWithCode(req, out info);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("SetupLicenseWithCode failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                // This check is reached only after the call has thrown. It gives ErrorNone only if
                // info was set despite the exception; otherwise the result is
                // EFailedCommunication.
                if (info != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        #region LicenseManagement
        /// <summary>
        /// ライセンス情報取得
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public ErrorId GetLicenseInfoAll(out RemoteLicenseInfo info, out List<LMLicense> addtionalLicenseInfo)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            // Both outs, the main licence info and the list of additional LMLicense entries, are
            // set to null, so a proxy failure leaves both null.
            info = null;
            addtionalLicenseInfo = null;

            if (remoteProxy != null)
            {
                try
                {
                    // A single call fills both outs and returns the service's status code.
                    return remoteProxy.GetLicenseInfoAll(out info, out addtionalLicenseInfo);
                }
                catch (System.Exception ex)
                {
                    // The log text reads GetLicenseInfo, so failures here share a label with
                    // GetLicenseInfo in the trace.
                    Logger.Instance.WriteTrace("GetLicenseInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// ライセンスファイルによるライセンス確認
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public ErrorId CheckLicenseWithFile(string licenseFilePath, out CheckLicenseFileResult info)
        {
            // info is set to null before the proxy is made, as in the code-based check.
            info = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // licenseFilePath is sent as a string; this side does not open or check the
                    // file.
                    return remoteProxy.CheckLicenseWithFile(licenseFilePath, out info);
                }
                catch (System.Exception ex)
                {
                    // The log label reads CheckLicenseWithCode, so file and code checks look alike
                    // in the trace.
                    Logger.Instance.WriteTrace("CheckLicenseWithCode failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// ライセンスファイルによるライセンス設定
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public ErrorId SetupLicenseWithFile(string licenseFilePath, out SetupLicenseFileResult info)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            info = null;

            if (remoteProxy != null)
            {
                try
                {
                    // On success the service's ErrorId is returned here, and info holds the result
                    // of the file setup.
                    return remoteProxy.SetupLicenseWithFile(licenseFilePath, out info);
                }
                catch (System.Exception ex)
                {
                    // The log label reads SetupLicenseWithCode.
                    Logger.Instance.WriteTrace("SetupLicenseWithCode failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                // As in SetupLicenseWithCode, this check is reached only after an exception.
                if (info != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }
        #endregion

        /// <summary>
        /// This method fetches one device's error information, and a non-null reply counts as
        /// success.
        /// </summary>
        public ErrorId GetProjectorError(Guid session_id, Guid id, out ProjectorErrorInfo info)
        {
            info = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // Only the session and device ids are sent; the reply carries the error data
                    // directly, with no status code.
                    info = remoteProxy.GetProjectorError(session_id, id);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetProjectorError failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                // A null reply with no exception is also reported as EFailedCommunication, and no
                // log entry is written.
                if (info != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// プロジェクタエラー情報取得
        /// 拡張エラー情報を取得するwebApiを使用する。
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="id"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public ErrorId GetProjectorErrorPlus(Guid session_id, Guid id, out ProjectorErrorInfo info)
        {
            // info is set to null first so the shared null-means-failure check applies.
            info = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // This calls the service's GetProjectorErrorPlus instead of GetProjectorError.
                    // Both fill a ProjectorErrorInfo and handle errors the same way on this side.
                    info = remoteProxy.GetProjectorErrorPlus(session_id, id);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetProjectorErrorPlus failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (info != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// メンテナンス時間情報取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="id"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public ErrorId GetMaintenanceInfo(Guid session_id, Guid id, out MaintenanceInfo info)
        {
            // info is set to null before the proxy is made, so every early return leaves it null.
            info = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                // The reply wraps both the data and a result code. responce stays null if the call
                // throws.
                MaintenanceInfoResponse responce = null;

                try
                {
                    // The service decides the outcome and reports it in responce.Result, not
                    // through an exception.
                    responce = remoteProxy.GetMaintenanceInfo(session_id, id);
                    // A null reply makes this line throw, and the catch logs it. responce is null
                    // at that point, so the method returns EFailedCommunication.
                    info = responce.Info;
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetMaintenanceInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                if (responce != null)
                {
                    // The service's Result is returned even when it reports an error, and info
                    // then holds whatever Info came back.
                    return responce.Result;
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        public ErrorId ResetMaintenanceTime(Guid session_id, Guid id, List<PartsInfo> parts, out MaintenanceInfo info)
        {
            // info is set to null first, as in GetMaintenanceInfo.
            info = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                // responce is declared outside the try so the code after the catch can tell
                // whether a reply arrived.
                MaintenanceInfoResponse responce = null;

                try
                {
                    // parts is forwarded as given. The reply uses the same wrapper as
                    // GetMaintenanceInfo, and info gets its Info.
                    responce = remoteProxy.ResetMaintenanceTime(session_id, id, parts);
                    info = responce.Info;
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("ResetMaintenanceTime failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                if (responce != null)
                {
                    // The service's own result code is returned, not ErrorNone.
                    return responce.Result;
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }


        #region ProjectorMaintenance
        public ErrorId GetMaintenanceSetting(Guid session_id, Guid deviceId, out RemoteMaintenanceSetting info)
        {
            // info is set to null, so a proxy failure returns a null setting.
            info = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The setting comes back through the out parameter, and the ErrorId is the
                    // service's.
                    return remoteProxy.GetMaintenanceSetting(session_id, deviceId, out info);
                }
                catch (System.Exception ex)
                {
                    // The log label reads GetMaintenanceInfo, so this failure shares a trace label
                    // with that method.
                    Logger.Instance.WriteTrace("GetMaintenanceInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        public ErrorId SetMaintenanceSetting(Guid session_id, Guid deviceId, RemoteMaintenanceSetting oldValue, RemoteMaintenanceSetting newValue)
        {
            // Unlike the getters, this setter has no out value to reset.
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // oldValue and newValue are both sent, so the service receives the prior
                    // setting alongside the new one.
                    return remoteProxy.SetMaintenanceSetting(session_id, deviceId, oldValue, newValue);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("SetMaintenanceSetting failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        public ErrorId GetDefaultMaintenanceSetting(Guid session_id, String modelName, out RemoteMaintenanceSetting info)
        {
            // info is set to null so every failure path returns a null setting.
            info = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // Default settings are looked up by modelName rather than by device id.
                    return remoteProxy.GetDefaultMaintenanceSetting(session_id, modelName, out info);
                }
                catch (System.Exception ex)
                {
                    // The log label reads GetDefaultMaintenanceInfo.
                    Logger.Instance.WriteTrace("GetDefaultMaintenanceInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }
        #endregion

        /// <summary>
        /// （機器状態の）履歴情報を取得
        /// </summary>
        /// <param name="info"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        // Ver.2.3 ライセンスが存在有無に掛からずに「永続版」の状態
        public ErrorId GetHistoryInfo(Guid session_id, Guid id, out List<HistoryInfo> info) {
            // info is set to null before the proxy is made, so a proxy failure returns null.
            info = null;
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // This method has no licence gate. A non-null list, even an empty one, is
                    // treated as success.
                    info = remoteProxy.GetHistoryInfo(session_id, id);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetHistoryInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (info != null) {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// デバイスの履歴ファイルを作ってもらう(CSV)
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="proj_id"></param>
        /// <param name="mail_id"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public ErrorId CreateHistoryFile(Guid session_id, Guid proj_id, Guid mail_id, out string info)
        {
            // ret_val stays null unless a reply arrives, which is what decides the result below.
            FileResponse ret_val = null;
            AwsRemoteInterface remoteProxy = makeProxy();

            info = null;

            if (remoteProxy != null)
            {
                try
                {
                    // The service is asked to create the file. This side supplies the base path
                    // from getHistoryFilePath (BaseDirectory\temp\hist) together with the project
                    // and mail ids.
                    ret_val = remoteProxy.CreateHistoryFile(session_id, proj_id, mail_id, getHistoryFilePath());
                    // A null reply makes this line throw, and the exception is logged. ret_val
                    // then is null and EFailedCommunication follows.
                    info = ret_val.FileName;
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("CreateHistoryFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                if (ret_val != null)
                {
                    // info is taken from FileName before Result is known, so it is set whatever
                    // the result. The history exports further down only set path on ErrorNone.
                    return ret_val.Result;
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// グループの情報を取得する
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public ErrorId GetGroupInfo(Guid session_id, Guid id, out RemoteGroupInfo info)
        {
            info = null;
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The group data comes back as the return value, and non-null counts as
                    // success.
                    info = remoteProxy.GetGroupInfo(session_id, id);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetGroupInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (info != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// システム履歴情報を取得
        /// </summary>
        /// <param name="info"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        // Ver.2.3 ライセンスが存在有無に掛からずに「永続版」の状態
        public ErrorId GetSystemHistory(Guid session_id, out List<SystemHistoryInfo> info) {
            // info is set to null first so the null check decides the result.
            info = null;
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // Only the session id is sent, with no device or client type.
                    info = remoteProxy.GetSystemHistory(session_id);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetSystemHistory failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (info != null) {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }
        /// <summary>
        /// デバイスの履歴ファイル(csv)を作ってもらう
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="needAllInfo"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        // Ver.2.3 loggerモード時は別のファイルで持つ
        public ErrorId CreateSystemHistoryFile(Guid session_id, bool needAllInfo, out string info) {
            FileResponse ret_val = null;
            // info starts as "" here, while most other file methods start their path at null.
            info = "";

            // Logger mode forces the all-information variant. For example, needAllInfo false in
            // Logger mode becomes true, so the service receives true and the path ends in
            // temp\allhist. getSystemHistoryFilePath repeats the same rule, so the two must change
            // together.
            if (needAllInfo == false && ApplicationInfo.Mode == ApplicationMode.Logger) {
                needAllInfo = true;
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The same flag chooses both the output path and the value sent to the
                    // service, which keeps the two in step.
                    ret_val = remoteProxy.CreateSystemHistoryFile(session_id, getSystemHistoryFilePath(needAllInfo), needAllInfo);
                    // As in CreateHistoryFile, info is filled before Result is checked.
                    info = ret_val.FileName;
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("CreateSystemHistoryFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                if (ret_val != null) {
                    return ret_val.Result;
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }


        /// <summary>
        /// 履歴情報（エラーログ）を削除
        /// </summary>
        /// <returns></returns>
        public ErrorId DeleteHistory(Guid session_id) {
            // Deletion has no licence gate.
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The service's code is returned. Here the catch returns directly instead of
                    // falling through.
                    return remoteProxy.DeleteHistory(session_id);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("DeleteHistory failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }


        /// <summary>
        /// プロジェクタの状態一覧のラストアップデート日を取得
        /// </summary>
        /// <param name="date"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        // Ver.2.3 ライセンスが存在有無に掛からずに「永続版」の状態
        public ErrorId GetLastUpdateDate(Guid session_id, out LastUpdateDate date) {
            // date is set to null before the proxy is made, so a proxy failure returns null.
            date = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // A non-null LastUpdateDate object is success; its contents are not examined
                    // here.
                    date = remoteProxy.GetLastUpdateDate(session_id);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetLastUpdateDate failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (date != null) {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 言語情報を取得
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        // Ver.2.3 ライセンスが存在有無に掛からずに「永続版」の状態
        public ErrorId GetLanguage(out LanguageInfo info) {
            // info is set to null first, which the null check below relies on.
            info = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // GetLanguage takes no session id and has no licence gate.
                    info = remoteProxy.GetLanguage();
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetLanguage failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (info != null) {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 未読エラーログ数を取得
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public ErrorId GetNumberUnreadErrorLog(Guid session_id, out NumberUnreadErrorLogInfo info) {
            info = null;

            // This gate is not wrapped in braces, so ret stays in scope. info is set to null
            // before the gate, so an ELicense return leaves it null.
            ErrorId ret = IsActivationActive(session_id);
            if (ret != ErrorId.ErrorNone) {
                return ret;
            }

            AwsRemoteInterface remoteProxy = makeProxy();
            if (remoteProxy != null) {
                try {
                    // The unread count comes back as an object, and non-null counts as success.
                    info = remoteProxy.GetNumberUnreadErrorLog(session_id);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetNumberUnreadErrorLog failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (info != null) {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 機器情報が存在するか確認
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="proj_id"></param>
        /// <returns></returns>
        public ErrorId IsExistDevice(Guid session_id, Guid proj_id)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // Whether the device exists is carried in the ErrorId itself; there is no out
                    // parameter.
                    return remoteProxy.IsExistDevice(session_id, proj_id);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("IsExistDevice failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// アセットレポートを作ってもらう
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="outFolder"></param>
        /// <returns></returns>
        public FileResponse CreateAssetReportFile(Guid session_id, string outFolder)
        {
            {
                // Gate failures come back wrapped in a FileResponse with no file name, because
                // this method returns a FileResponse and not an ErrorId.
                ErrorId ret = IsActivationActive(session_id);
                if (ret != ErrorId.ErrorNone)
                {
                    return new FileResponse(ret, null);
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The client type and the fixed asset-report path
                    // (BaseDirectory\temp\astreport) are sent. The outFolder argument is not part
                    // of the call.
                    return remoteProxy.CreateAssetReportFile(session_id, getClientType(session_id), getAssetReportFilePath());
                }
                catch (System.Exception ex)
                {
                    // The log label reads CreateSystemHistoryFile, as it does in the two
                    // maintenance-report methods below.
                    Logger.Instance.WriteTrace("CreateSystemHistoryFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                // The FileResponse(ErrorId, name) constructor reports local failures in the same
                // shape as service replies.
                return new FileResponse(ErrorId.EFailedCommunication, null);
            }

            return new FileResponse(ErrorId.EFailedMakeProxy, null);
        }


        #region MaintenanceReport
        /// <summary>
        /// メンテナンスレポートを作ってもらう
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="outFolder">出力先</param>
        /// <returns></returns>
        public FileResponse CreateMaintenanceReportFile(Guid session_id, MaintenanceReportSetting setting, string outFolder)
        {
            {
                // The maintenance report is licence-gated, and a gate failure is wrapped in a
                // FileResponse.
                ErrorId ret = IsActivationActive(session_id);
                if (ret != ErrorId.ErrorNone)
                {
                    return new FileResponse(ret, null);
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // setting is sent with the client type and BaseDirectory\temp\mntreport.
                    // outFolder is not sent.
                    return remoteProxy.CreateMaintenanceReportFile(session_id, getClientType(session_id), setting, getMaintenanceReportFilePath());
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("CreateSystemHistoryFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return new FileResponse(ErrorId.EFailedCommunication, null);
            }

            return new FileResponse(ErrorId.EFailedMakeProxy, null);
        }

        /// <summary>
        /// メンテナンスレポートを作って保存する前に行う
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="setting"></param>
        /// <param name="report"></param>
        /// <returns></returns>
        public ErrorId GetMaintenanceReport(Guid session_id, MaintenanceReportSetting setting, out MaintenanceReport report)
        {
            // report is set to null before the gate so an ELicense return leaves it null.
            report = null;
            {
                ErrorId ret = IsActivationActive(session_id);
                if (ret != ErrorId.ErrorNone)
                {
                    return ret;
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // No output path is sent here, only the client type and the setting; the
                    // report object comes back through the out parameter.
                    return remoteProxy.GetMaintenanceReport(session_id, getClientType(session_id), setting, out report);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("CreateSystemHistoryFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }
        #endregion MaintenanceReport


        /// <summary>
        /// アプリケーション情報を取得
        /// </summary>
        /// <returns></returns>
        // Ver.2.3 ライセンスが存在有無に掛からずに「永続版」の状態
        public ErrorId GetApplicationInfo(out RemoteApplicationInfo info)
        {
            // This method has no session id and no licence gate.
            AwsRemoteInterface remoteProxy = makeProxy();

            info = null;

            if (remoteProxy != null)
            {
                try
                {
                    // A non-null reply is treated as success.
                    info = remoteProxy.GetApplicationInfo();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetApplicationInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (info != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        #region TemperatureInfo
        /// <summary>
        /// 温度情報に表示されている温度の種類リストを取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="deviceId"></param>
        public ErrorId GetTemperatureTypeList(Guid session_id, Guid deviceId, out List<RemoteTemperatureType> typeList) {
            // typeList is set to null so the proxy-failure path returns null.
            typeList = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The list of temperature types comes back with the service's status code.
                    return remoteProxy.GetTemperatureTypeList(session_id, deviceId, out typeList);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetTemperatureTypeList failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 温度ヒストリー取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="deviceId"></param>
        /// <param name="startDateTime"></param>
        /// <param name="endDateTime"></param>
        /// <param name="infoList"></param>
        public ErrorId GetTemperatureHistory(Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, out List<RemoteTemperatureInfo> infoList, out TemperatureUnitType unitType) {
            // Both outs are preset. unitType defaults to DegreeC so that failure paths still
            // return a valid unit value.
            infoList = null;
            unitType = TemperatureUnitType.DegreeC;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The start and end times are forwarded unchanged; this side does not check
                    // their order.
                    return remoteProxy.GetTemperatureHistory(session_id, deviceId, startDateTime, endDateTime, out infoList, out unitType);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetTemperatureHistory failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 温度ヒストリー取得(ゲームパッドプラグインモジュール用JSON一覧取得)
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="deviceId"></param>
        /// <param name="startDateTime"></param>
        /// <param name="endDateTime"></param>
        /// <param name="infoList"></param>
        public ErrorId GetDeviceTemperatureHistory(Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, out List<DeviceTemperature> infoList)
        {
            // infoList is set to null first.
            infoList = null;
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // This uses the same period arguments as GetTemperatureHistory, but it returns
                    // DeviceTemperature entries and no unit type.
                    return remoteProxy.GetDeviceTemperatureHistory(session_id, deviceId, startDateTime, endDateTime, out infoList);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetDeviceTemperatureHistory failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 温度モニター情報取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="deviceId"></param>
        /// <param name="infoList"></param>
        public ErrorId GetTemperatureMonitor(Guid session_id, Guid deviceId, TimeSpan range, out List<RemoteTemperatureInfo> infoList, out TemperatureUnitType unitType, out DateTime serviceDateTime) {
            // All three outs are set before the licence gate, so an ELicense return still leaves
            // null, MinValue and DegreeC.
            infoList = null;
            serviceDateTime = DateTime.MinValue;
            unitType = TemperatureUnitType.DegreeC;
            {
                ErrorId ret = IsActivationActive(session_id);
                if (ret != ErrorId.ErrorNone) {
                    return ret;
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // range is forwarded as a TimeSpan. serviceDateTime and unitType come back
                    // from the service together with the readings.
                    return remoteProxy.GetTemperatureMonitor(session_id, deviceId, range, out infoList, out unitType, out serviceDateTime);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetTemperatureMonitor failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }
        #endregion TemperatureInfo

        #region VoltageInfo
        /// <summary>
        /// 電圧ヒストリー取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="deviceId"></param>
        /// <param name="startDateTime"></param>
        /// <param name="endDateTime"></param>
        /// <param name="infoList"></param>
        // Ver.2.12 温度、電圧履歴と統合を行う ---> アクティベーションチェックのガードを外す
        public ErrorId GetVoltageHistory(Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, out List<RemoteVoltageInfo> infoList) {
            // infoList is set to null, so a proxy failure returns null.
            infoList = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // Voltage history has no licence gate, unlike GetTemperatureMonitor.
                    return remoteProxy.GetVoltageHistory(session_id, deviceId, startDateTime, endDateTime, out infoList);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetVoltageHistory failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }


        /// <summary>
        /// 電圧モニター情報取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="deviceId"></param>
        /// <param name="infoList"></param>
        // Ver.2.12 温度、電圧履歴と統合を行う ---> アクティベーションチェックのガードを外す
        public ErrorId GetVoltageMonitor(Guid session_id, Guid deviceId, TimeSpan range, out List<RemoteVoltageInfo> infoList, out DateTime serviceDateTime) {
            // Both outs are preset. serviceDateTime is DateTime.MinValue until the service
            // replies.
            infoList = null;
            serviceDateTime = DateTime.MinValue;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // range and the outs work as in GetTemperatureMonitor, but there is no unit
                    // type here.
                    return remoteProxy.GetVoltageMonitor(session_id, deviceId, range, out infoList, out serviceDateTime);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetVoltageMonitor failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 電圧ヒストリー取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="deviceId"></param>
        /// <param name="startDateTime"></param>
        /// <param name="endDateTime"></param>
        /// <param name="path"></param>
        public ErrorId CreateVoltageHistoryFile(Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, out string path, bool BeAllInfos) {
            // ret_val and path start as null, and path is set only for a successful Result.
            FileResponse ret_val = null;
            path = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // session_id is not sent for these device history exports. The service
                    // receives the device id, the period, the base path from getHistoryCsvFilePath
                    // and the all-info flag.
                    ret_val = remoteProxy.CreateVoltageHistoryFile(deviceId, startDateTime, endDateTime, getHistoryCsvFilePath(BeAllInfos), BeAllInfos);
                    // A failed Result leaves path null, but that Result is still returned.
                    if (ret_val.Result == ErrorId.ErrorNone) {
                        path = ret_val.FileName;
                    }
                    // Because the method returns from inside the try, the EFailedCommunication
                    // below is reached only after an exception.
                    return ret_val.Result;
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("CreateVoltageHistoryFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 電流ヒストリー取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="deviceId"></param>
        /// <param name="startDateTime"></param>
        /// <param name="endDateTime"></param>
        /// <param name="path"></param>
        public ErrorId CreateCurrentHistoryFile(Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, out string path, bool BeAllInfos) {
            FileResponse ret_val = null;
            // path starts as null and stays null unless the service reports ErrorNone.
            path = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The current history export has the same shape as the voltage export,
                    // including the shared base path.
                    ret_val = remoteProxy.CreateCurrentHistoryFile(deviceId, startDateTime, endDateTime, getHistoryCsvFilePath(BeAllInfos), BeAllInfos);
                    if (ret_val.Result == ErrorId.ErrorNone) {
                        path = ret_val.FileName;
                    }
                    return ret_val.Result;
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("CreateCurrentHistoryFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 温度ヒストリー取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="deviceId"></param>
        /// <param name="startDateTime"></param>
        /// <param name="endDateTime"></param>
        /// <param name="path"></param>
        public ErrorId CreateTemperatureHistoryFile(Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, out string path, bool BeAllInfos) {
            FileResponse ret_val = null;
            // path is preset to null for the failure paths.
            path = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The temperature export uses the same base path and flag as the other history
                    // exports.
                    ret_val = remoteProxy.CreateTemperatureHistoryFile(deviceId, startDateTime, endDateTime, getHistoryCsvFilePath(BeAllInfos), BeAllInfos);
                    if (ret_val.Result == ErrorId.ErrorNone) {
                        path = ret_val.FileName;
                    }
                    return ret_val.Result;
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("CreateTemperatureHistoryFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 輝度ヒストリー取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="deviceId"></param>
        /// <param name="startDateTime"></param>
        /// <param name="endDateTime"></param>
        /// <param name="path"></param>
        public ErrorId CreateBrightnessHistoryFile(Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, out string path, bool BeAllInfos) {
            FileResponse ret_val = null;
            // path is preset to null for the failure paths.
            path = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The brightness export follows the same pattern, and path is set only on
                    // ErrorNone.
                    ret_val = remoteProxy.CreateBrightnessHistoryFile(deviceId, startDateTime, endDateTime, getHistoryCsvFilePath(BeAllInfos), BeAllInfos);
                    if (ret_val.Result == ErrorId.ErrorNone) {
                        path = ret_val.FileName;
                    }
                    return ret_val.Result;
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("CreateBrightnessHistoryFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// FanInfoヒストリー取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="deviceId"></param>
        /// <param name="startDateTime"></param>
        /// <param name="endDateTime"></param>
        /// <param name="path"></param>
        public ErrorId CreateFanInfoHistoryFile(Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, out string path, bool BeAllInfos) {
            FileResponse ret_val = null;
            // path is preset to null for the failure paths.
            path = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The fan information export follows the same pattern as the voltage export.
                    ret_val = remoteProxy.CreateFanInfoHistoryFile(deviceId, startDateTime, endDateTime, getHistoryCsvFilePath(BeAllInfos), BeAllInfos);
                    if (ret_val.Result == ErrorId.ErrorNone) {
                        path = ret_val.FileName;
                    }
                    return ret_val.Result;
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("CreateFanInfoHistoryFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// メニュー設定ヒストリー取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="deviceId"></param>
        /// <param name="startDateTime"></param>
        /// <param name="endDateTime"></param>
        /// <param name="path"></param>
        public ErrorId CreateMenuSettingsHistoryFile(Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, out string path, bool BeAllInfos) {
            FileResponse ret_val = null;
            // path is preset to null for the failure paths.
            path = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The menu-settings export follows the same pattern, with no session id sent.
                    ret_val = remoteProxy.CreateMenuSettingsHistoryFile(deviceId, startDateTime, endDateTime, getHistoryCsvFilePath(BeAllInfos), BeAllInfos);
                    if (ret_val.Result == ErrorId.ErrorNone) {
                        path = ret_val.FileName;
                    }
                    return ret_val.Result;
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("CreateMenuSettingsHistoryFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// ログデータファイル取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="deviceId"></param>
        /// <param name="startDateTime"></param>
        /// <param name="endDateTime"></param>
        /// <param name="path"></param>
        public ErrorId CreateLogDataFile(Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, out string path, bool BeAllInfos) {
            FileResponse ret_val = null;
            // path is preset to null for the failure paths.
            path = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The log-data export goes to the same base path chosen by
                    // getHistoryCsvFilePath.
                    ret_val = remoteProxy.CreateLogDataFile(deviceId, startDateTime, endDateTime, getHistoryCsvFilePath(BeAllInfos), BeAllInfos);
                    if (ret_val.Result == ErrorId.ErrorNone) {
                        path = ret_val.FileName;
                    }
                    return ret_val.Result;
                }
                catch (System.Exception ex) {
                    // The log label reads CreateFanInfoHistoryFile, so failures here look like
                    // fan-export failures in the trace.
                    Logger.Instance.WriteTrace("CreateFanInfoHistoryFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 輝度センサ調光値ヒストリー取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="deviceId"></param>
        /// <param name="startDateTime"></param>
        /// <param name="endDateTime"></param>
        /// <param name="path"></param>
        public ErrorId CreateBrightnessSensorLightDriveHistoryFile(Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, out string path, bool BeAllInfos) {
            FileResponse ret_val = null;
            // path is preset to null for the failure paths.
            path = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The sensor dimming-value export follows the same pattern as the voltage
                    // export.
                    ret_val = remoteProxy.CreateBrightnessSensorLightDriveHistoryFile(deviceId, startDateTime, endDateTime, getHistoryCsvFilePath(BeAllInfos), BeAllInfos);
                    if (ret_val.Result == ErrorId.ErrorNone) {
                        path = ret_val.FileName;
                    }
                    return ret_val.Result;
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("CreateBrightnessSensorLightDriveHistoryFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        #endregion VoltageInfo

        #region Diagnosis
        public ErrorId TransferLSDownloadFile(Guid session_id, string fileName, DownloadFileType type, string dstPath, string srcPath)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // fullPath is built here and sent as the file to transfer, with dstPath as the
                    // destination.
                    string fullPath = string.Empty;
                    // DiagnosisLog files come from the caller's srcPath, and other types come from
                    // the temp folder chosen by getLSDownloadFilePath. For example, type
                    // AllHistory with fileName a.zip gives BaseDirectory\temp\allhist\a.zip, and
                    // any other non-diagnosis type gives BaseDirectory\temp\accData\a.zip.
                    if (DownloadFileType.DiagnosisLog == type) {
                        fullPath = Path.Combine(srcPath, fileName);
                    } else {
                        fullPath = Path.Combine(getLSDownloadFilePath(type), fileName);
                    }
                    // The path is built inside the try, so any exception from building it is also
                    // reported as EFailedCommunication.
                    return remoteProxy.TransferLSDownloadFile(session_id, fullPath, dstPath);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("TransferLSDownloadFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }
        #endregion Diagnosis

        #region AllInfoHistory

        /// <summary>
        /// 全情報履歴ファイルを作ってもらう
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="path">出力先</param>
        /// <returns></returns>
        // ★すぐに終わるとは思えないため、短めの通信タイムアウトが設定されていると思われる。
        // とりあえず長いタイムアウト時間を設定した
        // Ver.3.1 DL処理を別スレッドに切り替えてSessionIdを取得できないようにしたため、アクティベーションチェックのガードを外す
        public ErrorId CreateAllInfoHistoryFile(Guid session_id, out string path, bool BeAllInfos)
        {
            FileResponse ret_val = null;
            // path starts as null and is set only on ErrorNone.
            path = null;
            //アクティベーションについては別でチェックするため、外す。

            AwsRemoteInterface remoteProxy = makeProxy(300);

            // The makeProxy(300) call above sets SendTimeout to new TimeSpan(0, 300, 0), which is
            // 300 minutes (5 hours), instead of the shared MaxSendTimeOut used by the default
            // makeProxy().
            if (remoteProxy != null)
            {
                try
                {
                    // No licence gate applies here. Only the session, the base path from
                    // getHistoryCsvFilePath and the flag are sent.
                    ret_val = remoteProxy.CreateAllInfoHistoryFile(session_id, getHistoryCsvFilePath(BeAllInfos), BeAllInfos);
                    if (ret_val.Result == ErrorId.ErrorNone)
                    {
                        path = ret_val.FileName;
                    }
                    return ret_val.Result;
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("CreateAllInfoHistoryFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }


        public ErrorId CreateMaintenanceInfoDownLoadFile(Guid session_id, out string path, bool BeAllInfos)
        {
            FileResponse ret_val = null;
            // path starts as null and is set only on ErrorNone.
            path = null;

            // ★すぐに終わるとは思えないため、短めの通信タイムアウトが設定されていると思われる。
            // とりあえず長いタイムアウト時間を設定した
            AwsRemoteInterface remoteProxy = makeProxy(300);

            if (remoteProxy != null)
            {
                try
                {
                    // This uses the same long timeout and path rule as CreateAllInfoHistoryFile.
                    ret_val = remoteProxy.CreateMaintenanceInfoDownLoadFile(session_id, getHistoryCsvFilePath(BeAllInfos), BeAllInfos);
                    if (ret_val.Result == ErrorId.ErrorNone)
                    {
                        path = ret_val.FileName;
                    }
                    return ret_val.Result;
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("CreateMaintenanceInfoDownLoadFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        public ErrorId GetCreateMaintenanceInfoDownLoadFileProgress(Guid session_id, out int progress)
        {
            // progress starts at 0. After a successful call it holds the value the service
            // reports.
            progress = 0;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // This uses the default timeout, unlike the long-running creation call it
                    // reports on.
                    return remoteProxy.GetCreateMaintenanceInfoDownLoadFileProgress(session_id, out progress);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetCreateMaintenanceInfoDownLoadFileProgress failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// csvLogMode defaults to false and is forwarded unchanged. This side supplies no output
        /// path.
        /// </summary>
        public FileResponse CreateMaintenanceInfoFile(Guid session_id, bool csvLogMode = false)
        {
            // ★すぐに終わるとは思えないため、短めの通信タイムアウトが設定されていると思われる。
            // とりあえず長いタイムアウト時間を設定した
            AwsRemoteInterface remoteProxy = makeProxy(300);

            if (remoteProxy != null)
            {
                try
                {
                    // The service's FileResponse is returned as is, including its own Result and
                    // FileName.
                    return remoteProxy.CreateMaintenanceInfoFile(session_id, csvLogMode);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("CreateMaintenanceInfoFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                // Local failures here carry an empty file name, whereas the report methods above
                // use null.
                return new FileResponse(ErrorId.EFailedCommunication, "");
            }

            return new FileResponse(ErrorId.EFailedMakeProxy, "");
        }
        #endregion AllInfoHistory

        #region MonthlyReport
        /// <summary>
        /// 月報レポートを作ってもらう
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="deviceId"></param>
        /// <param name="startDateTime"></param>
        /// <param name="endDateTime"></param>
        /// <param name="path"></param>
        public ErrorId CreateMonthlyReportFile(Guid session_id, Guid deviceId, DateTime startDateTime, DateTime endDateTime, out string path) {
            FileResponse ret_val = null;
            // path is preset to null for the failure paths.
            path = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The monthly report sends the session, device, period and
                    // BaseDirectory\temp\mtlyreport, and path is set only on ErrorNone.
                    ret_val = remoteProxy.CreateMonthlyReportFile(session_id, deviceId, startDateTime, endDateTime, getMonthlyReportFilePath());
                    if (ret_val.Result == ErrorId.ErrorNone) {
                        path = ret_val.FileName;
                    }
                    return ret_val.Result;
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("CreateMonthlyReportFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }
        #endregion MonthlyReport

        /// <summary>
        /// サービスの時刻を取得
        /// </summary>
        /// <param name="serviceDateTime"></param>
        /// <returns></returns>
        public ErrorId GetServiceDateTime(Guid session_id, out DateTime serviceDateTime) {
            // DateTime.MinValue serves as the marker for "no answer".
            serviceDateTime = DateTime.MinValue;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // An exception leaves serviceDateTime at MinValue, which the check below reads
                    // as failure.
                    serviceDateTime = remoteProxy.GetServiceDateTime(session_id);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetServiceDateTime failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                // For the same reason, if the service really returns MinValue, the result is
                // EFailedCommunication.
                if (DateTime.MinValue != serviceDateTime) {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// プロジェクタ情報を更新する
        /// </summary>
        /// <param name="session_id"></param>
        /// <returns>通信結果</returns>
        public ErrorId UpdateAllProjectorInfo(Guid session_id)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // This asks the service to refresh every device. The ErrorId only tells
                    // whether the request went through.
                    return remoteProxy.UpdateAllProjectorInfo(session_id);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("UpdateAllProjectorInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// プロジェクタの状態一覧を個別に更新する
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="deviceList">対象の機器リスト</param>
        /// <returns>通信結果</returns>
        public ErrorId UpdateProjectorInfo(Guid session_id, List<Guid> deviceList)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // deviceList is forwarded as given. An empty or null list is passed on without
                    // any check here.
                    return remoteProxy.UpdateProjectorInfo(session_id, deviceList);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("UpdateProjectorInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }


        /// <summary>
        /// プロジェクタ状態一覧の更新期間延長
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="delayMinute"></param>
        /// <param name="nextTiming">次回更新までの時間</param>
        /// <returns></returns>
        public ErrorId DelayUpdateProjectorInfo(Guid session_id, int delayMinute, out string nextTiming)
        {
            // nextTiming starts empty and is filled from the service with the time until the next
            // update.
            nextTiming = "";
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // delayMinute is sent as is. There is no range check here, so zero or negative
                    // values reach the service.
                    return remoteProxy.DelayUpdateProjectorInfo(session_id, delayMinute, out nextTiming);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("DelayUpdateProjectorInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }


        /// <summary>
        /// プロジェクタ状態一覧の更新を止める
        /// </summary>
        /// <param name="session_id"></param>
        /// <returns></returns>
        public ErrorId StopUpdateProjectorInfo(Guid session_id)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The stop request carries only the session id.
                    return remoteProxy.StopUpdateProjectorInfo(session_id);
                }
                catch (System.Exception ex)
                {
                    // The log label reads UpdateProjectorInfo.
                    Logger.Instance.WriteTrace("UpdateProjectorInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// プロジェクタ状態一覧の更新を止めて、期間延長
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="delayMinute"></param>
        /// <param name="nextTiming">次回更新までの時間</param>
        /// <returns></returns>
        public ErrorId StopAndDelayUpdateProjectorInfo(Guid session_id, int delayMinute, out string nextTiming)
        {
            // nextTiming starts empty, as in DelayUpdateProjectorInfo.
            nextTiming = "";
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // Stop and delay go out in one remote call rather than as
                    // StopUpdateProjectorInfo followed by DelayUpdateProjectorInfo.
                    return remoteProxy.StopAndDelayUpdateProjectorInfo(session_id, delayMinute, out nextTiming);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("StopAndDelayUpdateProjectorInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// プロジェクタ状態一覧の更新遅延を取り消す
        /// </summary>
        /// <param name="session_id"></param>
        /// <returns></returns>
        public ErrorId CancelDelayUpdateProjectorInfo(Guid session_id)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The cancel request carries only the session id, and its result is the
                    // service's status code.
                    return remoteProxy.CancelDelayUpdateProjectorInfo(session_id);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("CancelDelayUpdateProjectorInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 接続確認要求
        /// </summary>
        /// <returns></returns>
        public ErrorId StartTestConnection(
            Guid session_id, Guid target_id, string ip_addr, string user, string password, string pjlink_password,
            RemoteAroundDeviceInfo aroundDeviceInfo)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The credentials, the PJLink password and the peripheral info go to the
                    // service as plain arguments for the connection test.
                    return remoteProxy.StartTestConnection(session_id, target_id, ip_addr, user, password, pjlink_password, aroundDeviceInfo);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("StartTestConnection failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// プロジェクタの追加
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="parrent_id"></param>
        /// <param name="ip_addr"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <param name="memo1"></param>
        /// <param name="memo2"></param>
        /// <returns></returns>
        public ErrorId AddProjector(Guid session_id, Guid parrent_id,
                                    bool supportEws, string ip_addr, string user, string password, string pjlink_password,
                                    string memo1, string memo2, RemoteAroundDeviceInfo aroundDeviceInfo)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The device's connection settings, the memos and the peripheral info are sent
                    // together with parrent_id in a single call.
                    return remoteProxy.AddProjector(session_id, parrent_id, supportEws, ip_addr, user, password, pjlink_password, memo1, memo2, aroundDeviceInfo);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("AddProjector failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// グループの追加
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="parrent_id"></param>
        /// <param name="name"></param>
        /// <param name="memo1"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        public ErrorId AddGroup(Guid session_id, Guid parrent_id, string name, string memo1, bool isCamera, out Guid guid)
        {
            // guid is the empty Guid until the service returns the id of the created group.
            guid = new Guid("00000000-0000-0000-0000-000000000000");
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // isCamera is forwarded with the name and memo. The new id comes back through
                    // guid.
                    return remoteProxy.AddGroup(session_id, parrent_id, name, memo1, isCamera, out guid);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("AddGroup failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 周辺機器情報登録用グループを追加
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="parrent_id"></param>
        /// <param name="name"></param>
        /// <param name="memo1"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        public ErrorId AddRmiaGroup(Guid session_id, Guid parrent_id, string name, string memo1, string ipAddress, RmiaPeripheralCategory category, out Guid guid)
        {
            // guid is the empty Guid until the service fills it.
            guid = new Guid("00000000-0000-0000-0000-000000000000");
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // This adds the IP address and RmiaPeripheralCategory to the plain group
                    // arguments.
                    return remoteProxy.AddRmiaGroup(session_id, parrent_id, name, memo1, ipAddress, category, out guid);
                }
                catch (System.Exception ex)
                {
                    // The log label reads AddGroup.
                    Logger.Instance.WriteTrace("AddGroup failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// プロジェクタの登録（検索した通りに登録する）
        /// </summary>
        /// <returns></returns>
        public ErrorId ImportDevice(
            Guid sessionId, Guid parentId,
            string ipAddr, string user, string password, string pjlink_password,
            string modelName, string deviceName, bool supportEws,
            string memo1 = "", string memo2 = "")
        {

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // memo1 and memo2 default to empty strings when they are omitted, and the
                    // model and device names go as given.
                    return remoteProxy.ImportDevice(sessionId, parentId, ipAddr, user, password, pjlink_password, modelName, deviceName, supportEws, memo1, memo2);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("ImportDevice failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// デバイスのアカウント設定変更
        /// 任意の通信設定（IP、ユーザー、メモ欄など）のみを変更する。
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="targetId"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <param name="pjlink_password"></param>
        /// <returns></returns>
        public ErrorId ChangeDeviceAccountSetting(Guid sessionId, Guid targetId, string user, string password, string pjlink_password,
            string memo1 = "", string memo2 = "")
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // memo1 and memo2 default to empty strings, which are sent like any other
                    // value.
                    return remoteProxy.ChangeDeviceAccountSetting(sessionId, targetId, user, password, pjlink_password, memo1, memo2);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("ChangeDeviceAccountSetting failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// プロジェクタ情報の更新
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="target_id"></param>
        /// <param name="ip_addr"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <param name="memo1"></param>
        /// <param name="memo2"></param>
        /// <returns></returns>
        public ErrorId ChangeProjector(Guid session_id, Guid target_id, bool supportEws,
                                         string ip_addr, string user, string password, string pjlink_password,
                                    string memo1, string memo2)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The device is identified by target_id, and every connection field is sent,
                    // not only the changed ones.
                    return remoteProxy.ChangeProjector(session_id, target_id, supportEws, ip_addr, user, password, pjlink_password, memo1, memo2);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("ChangeProjector failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// グループ情報の更新
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="target_id"></param>
        /// <param name="name"></param>
        /// <param name="memo1"></param>
        /// <returns></returns>
        public ErrorId ChangeGroup(Guid session_id, Guid target_id, string name, string memo1, bool isCamera)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The group's name, memo and camera flag are sent together.
                    return remoteProxy.ChangeGroup(session_id, target_id, name, memo1, isCamera);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("ChangeGroup failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 周辺機器登録用グループ情報の更新
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="target_id"></param>
        /// <param name="name"></param>
        /// <param name="memo1"></param>
        /// <returns></returns>
        public ErrorId ChangeRmiaGroup(Guid session_id, Guid target_id, string name, string memo1, string ipAddress, RmiaPeripheralCategory category)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The IP address and category are sent together with the name and memo.
                    return remoteProxy.ChangeRmiaGroup(session_id, target_id, name, memo1, ipAddress, category);
                }
                catch (System.Exception ex)
                {
                    // The log label reads ChangeGroup.
                    Logger.Instance.WriteTrace("ChangeGroup failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 別機種デバイス情報更新
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="targetId"></param>
        /// <returns></returns>
        public ErrorId UpdateDifferentDeviceInfo(Guid sessionId, Guid targetId, string modelName,
                                                 string ipAddr, string user, string password, string pjlink_password,
                                                 string deviceName, string memo1, string memo2)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The argument order differs from this method's own signature: modelName is
                    // the third parameter here but is passed after pjlink_password to the service.
                    // Keep this mapping when changing either signature, because the arguments are
                    // all strings and a swap would still compile.
                    return remoteProxy.UpdateDifferentDeviceInfo(sessionId, targetId, ipAddr, user, password, pjlink_password, modelName, deviceName, memo1, memo2);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("UpdateDifferentDeviceInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// ノードの削除
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public ErrorId DeleteNode(Guid session_id, Guid id)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // Only the node's id is sent.
                    return remoteProxy.DeleteNode(session_id, id);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("DeleteNode failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;

        }

        /// <summary>
        /// ノードの移動
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="targetId"></param>
        /// <param name="nodeId"></param>
        /// <returns></returns>
        public ErrorId MoveNode(Guid session_id, Guid targetId, Guid nodeId)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // targetId and nodeId are passed in the same order. Swapping them would still
                    // compile, since both are Guids.
                    return remoteProxy.MoveNode(session_id, targetId, nodeId);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("MoveNode failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;

        }

        /// <summary>
        /// デバイスのセッティング変更
        /// 実際のデバイスに制御依頼を出さずに、Remote Access上に保存されているデバイス情報を変更する
        /// 
        /// 変更内容は、省エネ時に信号を停止するか否か
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="targetId"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public ErrorId ChangeDeviceSetting(Guid sessionId, Guid targetId, SignalControlMode mode)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // mode is forwarded as the single changed value.
                    return remoteProxy.ChangeDeviceSetting(sessionId, targetId, mode);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("ChangeDeviceSetting failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 状態照会
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public ErrorId QueryState(Guid session_id, QueryStateRequestType reqType, out QueryStateInfo info)
        {
            info = null;
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // reqType is sent with the session, and a non-null reply counts as success.
                    info = remoteProxy.QueryState(session_id, reqType);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("QueryState failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (info != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// デバイス通信可能チェック
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="deviceId"></param>
        /// <param name="isCommunicate"></param>
        /// <returns></returns>
        public ErrorId IsCommunicateDevice(Guid sessionId, Guid deviceId, out bool isCommunicate)
        {
            // isCommunicate is false when no proxy can be built, so that path never reads as
            // reachable.
            isCommunicate = false;
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The reachability answer comes back through the out parameter, separately
                    // from the ErrorId.
                    return remoteProxy.IsCommunicateDevice(sessionId, deviceId, out isCommunicate);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("IsCommunicateDevice failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// プロジェクタ追加の中断
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="id"></param>
        public void CancelAddProjector(Guid session_id, Guid id)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // Only session_id is sent; the id argument is not forwarded. The method
                    // returns void, so any failure is only logged.
                    remoteProxy.CancelAddProjector(session_id);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("CancelAddProjector failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
            }
        }

        #region NetWorkCameraInfo

        /// <summary>
        /// NWカメラの新規登録・編集
        /// </summary>
        /// <param name="sessionId">セッションID</param>
        /// <param name="deviceId">親ノードのデバイスID</param>
        /// <param name="networkCameraInfo">NWカメラ情報</param>
        /// <param name="isConnect">接続可否</param>
        /// <param name="guid">NWカメラID</param>
        /// <returns>通信結果</returns>
        public ErrorId ChangeNetworkCameraInfo(Guid sessionId, Guid deviceId, RemoteNetworkCameraInfo networkCameraInfo, bool isConnect, out Guid guid)
        {
            // guid starts as Guid.Empty and is filled with the camera id on return.
            guid = Guid.Empty;
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // deviceId, the camera info and isConnect are forwarded, and guid comes back
                    // from the service.
                    return remoteProxy.ChangeNetworkCameraInfo(sessionId, deviceId, networkCameraInfo, isConnect, out guid);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("ChangeNetworkCameraInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// NWカメラの削除
        /// </summary>
        /// <param name="sessionId">セッションID</param>
        /// <param name="deviceId">親ノードのデバイスID</param>
        /// <param name="targetId">NWカメラID</param>
        /// <returns></returns>
        public ErrorId DeleteNetworkCameraInfo(Guid sessionId, Guid deviceId, Guid targetId)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // deviceId and targetId are both sent, so the camera is located under its
                    // parent device.
                    return remoteProxy.DeleteNetworkCameraInfo(sessionId, deviceId, targetId);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("DeleteNetworkCameraInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// NWカメラのプレビューを取得
        /// </summary>
        /// <param name="sessionId">セッションID</param>
        /// <param name="deviceId">親ノードのデバイスID</param>
        /// <param name="networkCameraId">NWカメラID</param>
        /// <param name="imagePath">返却先画像パス</param>
        /// <returns></returns>
        public ErrorId NetworkCameraGetImage(Guid sessionId, Guid deviceId, Guid networkCameraId, out string imagePath)
        {
            // imagePath starts empty and is filled by the service.
            imagePath = string.Empty;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The image is returned as a path, not as data.
                    return remoteProxy.NetworkCameraGetImage(sessionId, deviceId, networkCameraId, out imagePath);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("NetworkCameraGetImage failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// ネットワークカメラのプレビュー取得
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="deviceId"></param>
        /// <param name="imagePath"></param>
        /// <returns></returns>
        public ErrorId RemotePreviewGetImage(Guid sessionId, Guid deviceId, out string imagePath, out int status)
        {
            // imagePath starts empty and status starts at 0; both are replaced by the service's
            // values.
            imagePath = string.Empty;
            status = 0;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // status comes back separately from the ErrorId; this method does not
                    // interpret it.
                    return remoteProxy.RemotePreviewGetImage(sessionId, deviceId, out imagePath, out status);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("RemotePreviewGetImage failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// プレビューを取得
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="deviceId"></param>
        /// <param name="imagePath"></param>
        /// <returns></returns>
        public ErrorId GetPreviewImage(Guid sessionId, Guid deviceId, out string imagePath, out int status)
        {
            // The outs are preset as in RemotePreviewGetImage.
            imagePath = string.Empty;
            status = 0;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // This uses the same out shape as RemotePreviewGetImage but a different remote
                    // operation.
                    return remoteProxy.GetPreviewImage(sessionId, deviceId, out imagePath, out status);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetPreviewImage failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }
        #endregion

        // Ver.2.2 プロジェクタ表画面の最適化対応-->ご指摘内容
        /// <summary>
        /// 機器リスト（概要情報）
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public ErrorId GetDeviceListSummary(Guid session_id, out List<DeviceSummaryListInfo> list)
        {
            // list is set to null before the licence gate.
            list = null;
            {
                ErrorId ret = IsActivationActive(session_id);
                if (ret != ErrorId.ErrorNone)
                {
                    return ret;
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                //【機能】対象の機器一覧（概要情報）を取得
                try
                {
                    // The client type is mapped in the same way as in GetProjectorList. Here the
                    // call is licence-gated.
                    list = remoteProxy.GetDeviceListSummary(session_id, getClientType(session_id));
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetDeviceListSummary failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (list != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        public ErrorId GetDeviceListFeaturePreview(Guid session_id, out List<DeviceSummaryListInfo> list)
        {
            // list is set to null before the gate, as in GetDeviceListSummary.
            list = null;
            {
                ErrorId ret = IsActivationActive(session_id);
                if (ret != ErrorId.ErrorNone)
                {
                    return ret;
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                //【機能】対象の機器一覧（概要情報）を取得
                try
                {
                    // This calls a separate remote operation with the same arguments and list type
                    // as GetDeviceListSummary.
                    list = remoteProxy.GetDeviceListFeaturePreview(session_id, getClientType(session_id));
                }
                catch (System.Exception ex)
                {
                    // The log label reads GetDeviceListSummary.
                    Logger.Instance.WriteTrace("GetDeviceListSummary failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (list != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        #region DIO
        /// <summary>
        /// DIO設定を変更する
        /// </summary>
        /// <param name="sessionId">セッションID</param>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="networkCameraId">ネットワークカメラID</param>
        /// <param name="dioSetting">DIO設定有コマンド</param>
        /// <returns></returns>
        public ErrorId ChangeDioSetting(Guid sessionId, Guid deviceId, Guid networkCameraId, RemoteDioSetting dioSetting)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // dioSetting is forwarded with both the device id and the camera id.
                    return remoteProxy.ChangeDioSetting(sessionId, deviceId, networkCameraId, dioSetting);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("ChangeDioSetting failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// DIO設定結果を取得する
        /// </summary>
        /// <param name="sessionId">セッションID</param>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="networkCameraId">ネットワークカメラID</param>
        /// <param name="errorDioResult">異なるグループの結果</param>
        /// <param name="nowDioResul">同グループの最新結果</param>
        /// <returns></returns>
        public ErrorId GetDioResult(Guid sessionId, Guid deviceId, Guid networkCameraId,
            out RemoteDioResult errorDioResult, out RemoteDioResult nowDioResul)
        {
            // Both results are set to null before the proxy is made.
            errorDioResult = null;
            nowDioResul = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // Both results come back from one call, together with the service's status.
                    return remoteProxy.GetDioResult(sessionId, deviceId, networkCameraId, out errorDioResult, out nowDioResul);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetDioResult failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// DIO設定履歴結果を取得する
        /// </summary>
        /// <param name="sessionId">セッションID</param>
        /// <param name="resultId">DIO結果ID</param>
        /// <param name="errorDioResult">異なるグループの結果</param>
        /// <returns></returns>
        public ErrorId GetDioResultHistory(Guid sessionId, Guid resultId, out RemoteDioResult errorDioResult)
        {
            errorDioResult = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The lookup uses resultId instead of the device and camera ids.
                    return remoteProxy.GetDioResultHistory(sessionId, resultId, out errorDioResult);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetDioResultHistory failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// ポップアップDIO設定結果を取得する
        /// </summary>
        /// <param name="sessionId">セッションID</param>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="networkCameraId">ネットワークカメラID</param>
        /// <returns></returns>
        public ErrorId GetDioPopupResult(Guid sessionId, Guid deviceId, Guid networkCameraId,
            out RemoteDioResult errorDioResult, out RemoteDioResult nowDioResul)
        {
            // Both results are set to null before the proxy is made.
            errorDioResult = null;
            nowDioResul = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // This is the popup variant of GetDioResult, with the same outs.
                    return remoteProxy.GetDioPopupResult(sessionId, deviceId, networkCameraId, out errorDioResult, out nowDioResul);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetDioPopupResult failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// ポップアップDIO設定履歴結果を取得する
        /// </summary>
        /// <param name="sessionId">セッションID</param>
        /// <param name="resultId">DIO結果ID</param>
        /// <param name="errorDioResult">異なるグループの結果</param>
        /// <returns></returns>
        public ErrorId GetDioPopupResultHistory(Guid sessionId, Guid resultId, out RemoteDioResult errorDioResult)
        {
            // errorDioResult is set to null first.
            errorDioResult = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The lookup uses resultId, as in GetDioResultHistory.
                    return remoteProxy.GetDioPopupResultHistory(sessionId, resultId, out errorDioResult);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetDioPopupResultHistory failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }
        #endregion

        #region DigitalLinkInfo
        /// <summary>
        /// DigitalLink設定の更新
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="deviceId"></param>
        /// <param name="digitalLinkInfo"></param>
        /// <returns></returns>
        public ErrorId ChangeDigitalLinkSwitcherInfo(Guid sessionId, Guid deviceId, RemoteDigitalLinkSwitcherInfo digitalLinkInfo)
        {
            {
                // DigitalLink changes are licence-gated.
                ErrorId ret = IsActivationActive(sessionId);
                if (ret != ErrorId.ErrorNone)
                {
                    return ret;
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The switcher info is sent under the projector's deviceId.
                    return remoteProxy.ChangeDigitalLinkSwitcherInfo(sessionId, deviceId, digitalLinkInfo);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("ChangeDigitalLinkSwitcherInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// DigitalLink設定の削除
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="deviceId"></param>
        /// <param name="targetId"></param>
        /// <returns></returns>
        public ErrorId DeleteDigitalLinkSwitcherInfo(Guid sessionId, Guid deviceId, Guid targetId)
        {
            {
                // Deletion is gated in the same way as the change.
                ErrorId ret = IsActivationActive(sessionId);
                if (ret != ErrorId.ErrorNone)
                {
                    return ret;
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The switcher to remove is identified by targetId under deviceId.
                    return remoteProxy.DeleteDigitalLinkSwitcherInfo(sessionId, deviceId, targetId);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("DeleteDigitalLinkSwitcherInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }
        #endregion

        /// <summary>
        /// 未読エラーログの既読化
        /// （エラーログ情報画面での操作）
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="errorlog_id"></param>
        /// <returns></returns>
        public ErrorId SetReadAlready(Guid session_id, Guid errorlog_id)
        {
            {
                // Marking a log as read is licence-gated, so on an unlicensed install this call
                // sends no change.
                ErrorId ret = IsActivationActive(session_id);
                if (ret != ErrorId.ErrorNone)
                {
                    return ret;
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // A single error log entry is identified by errorlog_id.
                    return remoteProxy.SetReadAlready(session_id, errorlog_id);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("SetReadAlready failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 未読エラーログの未読化
        /// （グループ/プロジェクタ情報画面での操作）
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="errorlog_id"></param>
        /// <returns></returns>
        public ErrorId SetUnread(Guid session_id, Guid errorlog_id)
        {
            {
                // SetUnread uses the same gate as SetReadAlready.
                ErrorId ret = IsActivationActive(session_id);
                if (ret != ErrorId.ErrorNone)
                {
                    return ret;
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // This reverses SetReadAlready for the same errorlog_id.
                    return remoteProxy.SetUnread(session_id, errorlog_id);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("SetUnread failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 一般の取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public ErrorId GetGeneralSetting(Guid session_id, out GeneralSetting setting) {
            // setting is set to null, so any failure returns null.
            setting = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // A non-null reply counts as success.
                    setting = remoteProxy.GetGeneralSetting(session_id);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetGeneralSetting failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (setting != null) {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 一般の設定
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="before"></param>
        /// <param name="changed"></param>
        public ErrorId SetGeneralSetting(Guid session_id, GeneralSetting before, GeneralSetting changed) {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The previous settings and the changed settings are both sent. Callers pass
                    // the values they loaded earlier as before, together with the edited copy.
                    return remoteProxy.SetGeneralSetting(session_id, before, changed);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("SetGeneralSetting failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// SNMPの取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public ErrorId GetSnmpSetting(Guid session_id, out SnmpSetting setting) {
            setting = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // A non-null SNMP setting counts as success.
                    setting = remoteProxy.GetSnmpSetting(session_id);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetSnmpSetting failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (setting != null) {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// SNMPの設定
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="before"></param>
        /// <param name="changed"></param>
        public ErrorId SetSnmpSetting(Guid session_id, SnmpSetting before, SnmpSetting changed) {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // before and changed are both sent, as for the general settings.
                    return remoteProxy.SetSnmpSetting(session_id, before, changed);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("SetSnmpSetting failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// SNMPテスト
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="snmpSetting"></param>
        /// <param name="trapSetting"></param>
        public ErrorId TestSnmp(Guid session_id, SnmpSetting snmpSetting, TrapSetting trapSetting) {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // Both the SNMP settings and the trap settings are sent for the test.
                    return remoteProxy.TestSnmp(session_id, snmpSetting, trapSetting);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("TestSnmp failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// メールの取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public ErrorId GetMailSetting(Guid session_id, out MailSetting setting) {
            setting = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // A non-null mail setting counts as success.
                    setting = remoteProxy.GetMailSetting(session_id);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetMailSetting failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (setting != null) {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// メールの設定
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="before"></param>
        /// <param name="changed"></param>
        public ErrorId SetMailSetting(Guid session_id, MailSetting before, MailSetting changed) {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // before and changed are both sent.
                    return remoteProxy.SetMailSetting(session_id, before, changed);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("SetMailSetting failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// メールテスト
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="setting"></param>
        public ErrorId TestMail(Guid session_id, MailSetting setting) {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The mail settings are sent as given for the test.
                    return remoteProxy.TestMail(session_id, setting);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("TestMail failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// エラーの取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public ErrorId GetErrorSetting(Guid session_id, out ErrorSetting setting) {
            setting = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // A non-null error setting counts as success.
                    setting = remoteProxy.GetErrorSetting(session_id);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetErrorSetting failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (setting != null) {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// エラーの設定
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="before"></param>
        /// <param name="changed"></param>
        public ErrorId SetErrorSetting(Guid session_id, ErrorSetting before, ErrorSetting changed) {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // before and changed are both sent.
                    return remoteProxy.SetErrorSetting(session_id, before, changed);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("SetErrorSetting failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 通知設定の取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public ErrorId GetNotifySetting(Guid session_id, out NotifySetting setting) {
            setting = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // A non-null notify setting counts as success.
                    setting = remoteProxy.GetNotifySetting(session_id);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetNotifySetting failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (setting != null) {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 通知設定の設定
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="before"></param>
        /// <param name="changed"></param>
        public ErrorId SetNotifySetting(Guid session_id, NotifySetting before, NotifySetting changed) {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // before and changed are both sent.
                    return remoteProxy.SetNotifySetting(session_id, before, changed);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("SetNotifySetting failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// ゲートウェイ設定の取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public ErrorId GetGwSetting(Guid session_id, out GwSetting setting) {
            setting = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // A non-null gateway setting counts as success.
                    setting = remoteProxy.GetGwSetting(session_id);
                }
                catch (System.Exception ex) {
                    // The log label reads GwGetSetting.
                    Logger.Instance.WriteTrace("GwGetSetting failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (setting != null) {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// ゲートウェイ設定の設定
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="setting"></param>
        public ErrorId SetGwSetting(Guid session_id, GwSetting setting) {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // Only the new gateway setting is sent; unlike the other setters, there is no
                    // before value.
                    return remoteProxy.SetGwSetting(session_id, setting);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("SetGwSetting failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// ゲートウェイ情報取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <returns></returns>
        public ErrorId GetGwServerInfo(Guid session_id, out GwServerInfo info) {
            info = null;
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // A non-null server info counts as success.
                    info = remoteProxy.GetGwServerInfo(session_id);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetGwServerInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (info != null) {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// ゲートウェイ情報登録
        /// </summary>
        /// <param name="session_id"></param>
        /// <returns></returns>
        public ErrorId SetGwServerInfo(Guid session_id, GwServerInfo info) {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The server info object is sent as given.
                    return remoteProxy.SetGwServerInfo(session_id, info);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("SetGwServerInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }


        /// <summary>
        /// ゲートウェイ情報登録
        /// ファイルで登録
        /// </summary>
        /// <param name="session_id"></param>
        /// <returns></returns>
        public ErrorId SetGwServerInfoWithFile(Guid session_id, string info) {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // info is a string here, unlike in SetGwServerInfo, and it is sent unchanged.
                    return remoteProxy.SetGwServerInfoWithFile(session_id, info);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("SetGwServerInfoWithFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 設置箇所情報登録
        /// </summary>
        /// <param name="session_id"></param>
        /// <returns></returns>
        public ErrorId SetLocationInfo(Guid session_id, GwServerInfo info) {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The location info is carried in a GwServerInfo object and sent to its own
                    // remote operation.
                    return remoteProxy.SetLocationInfo(session_id, info);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("SetLocationInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 温度情報設定変更
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="before"></param>
        /// <param name="changed"></param>
        /// <returns></returns>
        public ErrorId SetTemperatureInfoSetting(Guid sessionId, TemperatureInfoSetting before, TemperatureInfoSetting changed) {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // before and changed are both sent for the temperature settings.
                    return remoteProxy.SetTemperatureInfoSetting(sessionId, before, changed);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("SetTemperatureInfoSetting failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// ライセンスが有効であるか
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        public ErrorId IsActivationActive(Guid sessionId) {
            // SpecialSessionIdDefinition.Has short-circuits the licence check, so a special
            // session id passes without any service call.
            if (SpecialSessionIdDefinition.Has(sessionId)) {
                return ErrorId.ErrorNone;
            }

            // Ordinary sessions fall through to the parameterless check, which calls the service.
            return IsActivationActive();
        }

        /// <summary>
        /// ライセンスが有効であるか
        /// </summary>
        /// <returns></returns>
        public ErrorId IsActivationActive() {
            // This builds its own proxy, separate from the one the gated caller creates
            // afterwards.
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // Only LicenseType.None counts as unlicensed; any other type passes.
                    if (remoteProxy.GetLicenseStatus() == LicenseType.None) {
                        return ErrorId.ELicense;
                    }
                    return ErrorId.ErrorNone;
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetLicenseStatus failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                // A failed status call is reported as EFailedCommunication, so gated callers
                // return that and not ELicense.
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// リモートサーバのトランザクションを中断する
        /// </summary>
        /// <param name="session_id"></param>
        public void CancelTransaction(Guid session_id) {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The method returns void, so failures are only logged.
                    remoteProxy.CancelTransaction(session_id);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("CancelTransaction failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
            }
        }

        /// <summary>
        /// 体験版または期間版で、ライセンス満期日が近いか
        /// </summary>
        /// <returns></returns>
        public ErrorId IsActivationExpireSoon() {
            // This combines GetLicenseStatus and GetActivationInfo. Anything that throws outside
            // their own handling ends as EProcessInGUI.
            try {
                LicenseType licenseType = LicenseType.None;

                // If the service cannot be reached, the method ends here with that error code.
                ErrorId ret = this.GetLicenseStatus(out licenseType);

                if (ret != ErrorId.ErrorNone) {
                    return ret;
                }

                // ライセンスが 体験版 or 期間版では、期限が切れたか確認する
                if (licenseType == LicenseType.Installation) {
                    // Only an Installation licence gets the activation check. Every other licence
                    // type returns ErrorNone at the end.
                    RemoteActivationInfo info;
                    // GetActivationInfo returns ErrorNone only with a non-null info, so
                    // info.Status is safe to read below.
                    ret = this.GetActivationInfo(out info);

                    if (ret != ErrorId.ErrorNone) {
                        return ret;
                    }

                    // For an Installation licence, activation status Origin gives ErrorNone.
                    if (info.Status == ActivateStatus.Origin) {
                        DateTime today = DateTime.Today.AddDays((double)30);
                        int check = 0;
                        check = today.CompareTo(info.LimitDateValue);

                        return ErrorId.ErrorNone;
                    }
                    // For an Installation licence, any status other than Origin gives ELicense.
                    return ErrorId.ELicense;
                }
                return ErrorId.ErrorNone;
            }
            catch (System.Exception ex) {
                // The exception is logged without an error id, and the method then returns
                // EProcessInGUI.
                Logger.Instance.WriteTrace(ex);
            }

            return ErrorId.EProcessInGUI;
        }

        /// <summary>
        /// Tips定義情報取得
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public ErrorId GetDefinitionInfo(Guid session_id, out DefinitionInfo info) {
            // info is set to null before the proxy is made.
            info = null;
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null) {
                try {
                    // The definitions come back through the out parameter, with the service's
                    // status code.
                    return remoteProxy.GetDefinitionInfo(session_id, out info);
                }
                catch (System.Exception ex) {
                    Logger.Instance.WriteTrace("GetDefinitionInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        public ErrorId UpdateDigitalLinkStatus(Guid sessionId, Guid projectorId, Guid digitalLinkId)
        {
            {
                // The gate uses sessionId, but the session id itself is not sent to the service.
                ErrorId ret = IsActivationActive(sessionId);
                if (ret != ErrorId.ErrorNone)
                {
                    return ret;
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // Only the projector id and the DigitalLink id are sent.
                    return remoteProxy.UpdateDigitalLinkStatus(projectorId, digitalLinkId);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("UpdateDigitalLinkInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        public ErrorId GetDigitalLinkStatus(Guid sessionId, Guid projectorId, Guid digitalLinkId, out RemoteDigitalLinkSwitcherInfo info)
        {
            // info is set to null before the gate so an ELicense return leaves it null.
            info = null;
            {
                ErrorId ret = IsActivationActive(sessionId);
                if (ret != ErrorId.ErrorNone)
                {
                    return ret;
                }
            }
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // A non-null switcher info counts as success. The session id is again not
                    // sent.
                    info = remoteProxy.GetDigitalLinkStatus(projectorId, digitalLinkId);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetDigitalLinkStatusInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (info != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        #region DeviceRequestControl
        /// <summary>
        /// コマンド要求
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public ErrorId RequestDeviceControl(Guid session_id, List<ControlRequest> list)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The whole ControlRequest list goes to the service in one call.
                    return remoteProxy.RequestDeviceControl(session_id, list);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("RequestDeviceControl failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 制御結果取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public ErrorId GetDeviceControlResult(Guid session_id, out List<ControlResponse> list)
        {
            // list is set to null first.
            list = null;
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // A non-null list counts as success, and an empty list is still ErrorNone.
                    list = remoteProxy.GetDeviceControlResult(session_id);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetDeviceControlResult failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (list != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }
        #endregion

        public ErrorId DeleteTempFileForSession(Guid sessionId)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // Only the files tied to sessionId are targeted.
                    return remoteProxy.DeleteTempFileForSession(sessionId);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("DeleteTempFileForSession failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// テンポラリファイル削除
        /// </summary>
        /// <returns></returns>
        public ErrorId DeleteTempFile()
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // This takes no session id, unlike DeleteTempFileForSession.
                    return remoteProxy.DeleteTempFile();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("DeleteTempFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        #region Poll_Receiver
        /// <summary>
        /// プッシュ通知状態の取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="infos"></param>
        /// <returns></returns>
        public ErrorId GetPushNotificationStatus(Guid session_id, out List<Guid> infos)
        {
            // infos is set to null before the proxy is made.
            infos = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The notification state comes back as a list of Guids through the out
                    // parameter.
                    return remoteProxy.GetPushNotificationStatus(session_id, out infos);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetPushNotificationStatus failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }
        #endregion

        #region Geo-CUK関連

        /// <summary>
        /// GeoCUK面合わせ調整結果反映
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="geoCukResponse"></param>
        /// <returns></returns>
        public ErrorId SetGeoCukAdjustResult(Guid session_id, GeoCukResponse geoCukResponse)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The adjustment result is forwarded as given.
                    return remoteProxy.SetGeoCukAdjustResult(session_id, geoCukResponse);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("SetGeoCukAdjustResult failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// GeoCUK面合わせ調整結果取得（最新の1件のみ取得）
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="geoAdjustResult"></param>
        /// <returns></returns>
        public ErrorId GetGeoCukAdjustResult(Guid session_id, out GeoCukAdjustResult geoAdjustResult)
        {
            // geoAdjustResult is set to null, so a proxy failure returns null.
            geoAdjustResult = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The result comes back through the out parameter, with the service's status
                    // code.
                    return remoteProxy.GetGeoCukAdjustResult(session_id, out geoAdjustResult);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetGeoCukAdjustResult failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// GeoCUKプロジェクト一覧を取得・更新
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="infos"></param>
        /// <returns></returns>
        public ErrorId GetGeoCukProjectList(Guid session_id, out List<CukProjectList> infos)
        {
            // infos is set to null first.
            infos = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The project list comes back through the out parameter.
                    return remoteProxy.GetGeoCukProjectList(session_id, out infos);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetGeoCukProjectList failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// GeoCUK Configuration情報を取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="geoCukWebServiceAccount"></param>
        /// <returns></returns>
        public ErrorId GetGeoCukConfiguration(Guid session_id, out GeoCukWebServiceAccountSetting geoCukWebServiceAccount)
        {
            // The proxy is made before the out value is set; makeProxy does not throw, so the
            // order does not matter.
            AwsRemoteInterface remoteProxy = makeProxy();
            // The out value starts as a new empty setting rather than null, so a proxy failure
            // hands back an empty object.
            geoCukWebServiceAccount = new GeoCukWebServiceAccountSetting();

            if (remoteProxy != null)
            {
                try
                {
                    return remoteProxy.GetGeoCukConfiguration(session_id, out geoCukWebServiceAccount);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetGeoCukConfiguration failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// GeoCUK Configuration情報を登録
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public ErrorId SetGeoCukConfiguration(Guid session_id, string user, string password)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // user and password are sent as plain arguments.
                    return remoteProxy.SetGeoCukConfiguration(session_id, user, password);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("SetGeoCukConfiguration failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// Geo-CUK再調整依頼
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="CukProjectName"></param>
        /// <param name="ApplicationID"></param>
        /// <param name="AdjustmentItems"></param>
        /// <param name="Target"></param>
        /// <returns></returns>
        public ErrorId SetGeoCukRecalibrationDetail(Guid session_id, string CukProjectName, int ApplicationID, out int requestResult, int AdjustmentItems = 0, int Target = 0)
        {
            // requestResult starts at 0 and is filled by the service.
            requestResult = 0;
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The optional AdjustmentItems and Target arguments default to 0 and are
                    // forwarded as given.
                    return remoteProxy.SetGeoCukRecalibrationDetail(session_id, CukProjectName, ApplicationID, out requestResult, AdjustmentItems, Target);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("SetGeoCukRecalibration failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// Geo-CUK再調整依頼
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="CukProjectName"></param>
        /// <param name="ApplicationID"></param>
        /// <param name="AdjustmentItems"></param>
        /// <param name="Target"></param>
        /// <returns></returns>
        public ErrorId SetGeoCukRecalibration(Guid session_id, string CukProjectName, int ApplicationID, int AdjustmentItems = 0, int Target = 0)
        {
            //依頼が成功したかを確認しないため、工場モード依頼データ仕様上なくてもよいと判断
            int requestResult = 0;
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // This calls the same remote SetGeoCukRecalibrationDetail operation.
                    // requestResult is a local that receives the service's out value and is then
                    // discarded, so only the ErrorId reaches the caller.
                    return remoteProxy.SetGeoCukRecalibrationDetail(session_id, CukProjectName, ApplicationID, out requestResult, AdjustmentItems, Target);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("SetGeoCukRecalibration failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// GeoCUKウェブサービス状態確認
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="cukWebServiceState"></param>
        /// <returns></returns>
        public ErrorId CheckGeoCukWebService(Guid session_id, out GeoCukWebServiceState cukWebServiceState)
        {
            // cukWebServiceState is set to null first.
            cukWebServiceState = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The service state comes back through the out parameter.
                    return remoteProxy.CheckGeoCukWebService(session_id, out cukWebServiceState);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("CheckGeoCukWebService failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// GeoCUK調整履歴取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="histories"></param>
        /// <returns></returns>
        public ErrorId GetGeoCukAdjustmentHistory(Guid session_id, out List<GeoCukAdjustmentHistory> histories)
        {
            // histories is set to null first.
            histories = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The history list comes back through the out parameter.
                    return remoteProxy.GetGeoCukAdjustmentHistory(session_id, out histories);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetGeoCukAdjustmentHistory failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// Geo-CUK MISRegistration再調整依
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="CukProjectName"></param>
        /// <param name="ApplicationID"></param>
        /// <param name="AdjustmentItems"></param>
        /// <returns></returns>
        public ErrorId SetGeoCukMisalignment(Guid session_id, string CukProjectName, int ApplicationID, int AdjustmentItems = 0)
        {
            //依頼が成功したかを確認しないため、工場モード依頼データ仕様上なくてもよいと判断
            int requestResult = 0;
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // This calls SetGeoCukMisalignmentDetail and discards requestResult, in the
                    // same way as SetGeoCukRecalibration.
                    return remoteProxy.SetGeoCukMisalignmentDetail(session_id, CukProjectName, ApplicationID, out requestResult, AdjustmentItems);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("SetGeoCukMisalignment failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// Geo-CUK MISRegistration再調整
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="CukProjectName"></param>
        /// <param name="ApplicationID"></param>
        /// <param name="AdjustmentItems"></param>
        /// <returns></returns>
        public ErrorId SetGeoCukMisalignmentDetail(Guid session_id, string CukProjectName, int ApplicationID, out int requestResult, int AdjustmentItems = 0)
        {
            // requestResult starts at 0 and is filled by the service.
            requestResult = 0;
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // Unlike SetGeoCukMisalignment, requestResult is handed back to the caller.
                    return remoteProxy.SetGeoCukMisalignmentDetail(session_id, CukProjectName, ApplicationID, out requestResult, AdjustmentItems);
                }
                catch (System.Exception ex)
                {
                    // The log label reads SetGeoCukMisalignment, the same as for the method above.
                    Logger.Instance.WriteTrace("SetGeoCukMisalignment failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// GeoCUKRMIA情報取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public ErrorId GetGeoCukRMIAInformation(Guid session_id, out CukRMIAInformation info)
        {
            // info is set to null first.
            info = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The information comes back through the out parameter.
                    return remoteProxy.GetGeoCukRMIAInformation(session_id, out info);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetGeoCukRMIAInformation failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        #endregion

        #region Notification Off
        /// <param name="session_id"></param>
        /// <param name="notificationIDInfo"></param>
        /// <returns></returns>
        public ErrorId GetNotificationIDInfo(Guid session_id, out List<NotificationIDInfo> notificationIDInfo)
        {
            // The list is set to null first, and the null check decides the result.
            notificationIDInfo = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // Only the session id is sent.
                    notificationIDInfo = remoteProxy.GetNotificationIDInfo(session_id);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetNotificationIDInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (notificationIDInfo != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <param name="session_id"></param>
        /// <param name="listProhibitionID"></param>
        /// <returns></returns>
        public ErrorId SetProhibitionNotificationID(Guid session_id, List<string> listProhibitionID)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The string ids are forwarded as given.
                    return remoteProxy.SetProhibitionNotificationID(session_id, listProhibitionID);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("SetProhibitionNotificationID failed remote communication.", ex, ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }
        #endregion

        #region "PJLINK対応"
		/// <summary>
		/// PJMC用のデバイスリストを取得する。
		/// </summary>
		/// <param name="deviceList"></param>
		/// <returns></returns>
		public aws.ErrorId GetProjectorListForPJMC(out List<aws.DeviceInfo> deviceList)
		{
			// This returns the aws.ErrorId enum from EWS.Data, not this namespace's ErrorId, so
			// results have to be translated.
			deviceList = null;
			// This uses the parameterless IsActivationActive, so no special-session shortcut
			// applies.
			ErrorId error = IsActivationActive();

			// Each value that IsActivationActive can return is mapped to the aws.ErrorId value of
			// the same name.
			switch(error)
			{
			case ErrorId.EFailedMakeProxy:
				return aws.ErrorId.EFailedMakeProxy;
			case ErrorId.ELicense: return aws.ErrorId.ELicense;
			case ErrorId.ErrorNone:
				// Only the ErrorNone case requests the device list. remoteProxy is declared within
				// the switch section.
				AwsRemoteInterface remoteProxy = makeProxy();
				
				if (remoteProxy != null)
				{
					try
					{
						// No session id is sent with this request.
						deviceList = remoteProxy.GetProjectorListForPJMC();
					}
					catch (System.Exception ex)
					{
						Logger.Instance.WriteTrace("GetProjectorListForPJMC failed remote communication.", ex, ErrorId.EFailedCommunication);
					}
					
					// A non-null list maps to aws ErrorNone, and a null list, including one after
					// an exception, maps to aws EFailedCommunication.
					if (deviceList != null)
					{
						return aws.ErrorId.ErrorNone;
					}		
					return aws.ErrorId.EFailedCommunication;		
				}
				
				return aws.ErrorId.EFailedMakeProxy;		
			case ErrorId.EFailedCommunication: return aws.ErrorId.EFailedCommunication;
			}
			
			// Any ErrorId that none of the cases handle maps to aws EError.
			return aws.ErrorId.EError;
		}
		#endregion
		
		#region "FM対応"
		/// <summary>
		/// The schedule list is forwarded with the session id.
		/// </summary>
		public ErrorId SetIxritecToRMIAScheduleListInfo(Guid session_id, List<CommandListScheduleInfo> infos)
		{
			AwsRemoteInterface remoteProxy = makeProxy();

			if (remoteProxy != null)
			{
				try
				{
					return remoteProxy.SetIxritecToRMIAScheduleListInfo(session_id, infos);
				}
				catch (System.Exception ex)
				{
					// The log label reads SetIxritecCommandScheduleInfo.
					Logger.Instance.WriteTrace("SetIxritecCommandScheduleInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
					return ErrorId.EFailedCommunication;
				}
			}
			
			return ErrorId.EFailedMakeProxy;
		}
		
		public ErrorId SetIxritecCommandScheduleInfo(Guid session_id, List<CommandListScheduleInfo> infos)
		{
			AwsRemoteInterface remoteProxy = makeProxy();

			if (remoteProxy != null)
			{
				try
				{
					// The schedule list is forwarded as given.
					return remoteProxy.SetIxritecCommandScheduleInfo(session_id, infos);
				}
				catch (System.Exception ex)
				{
					Logger.Instance.WriteTrace("SetIxritecCommandScheduleInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
					return ErrorId.EFailedCommunication;
				}
			}
			
			return ErrorId.EFailedMakeProxy;
		}
		
		public ErrorId GetIxritecCommandScheduleInfo(Guid session_id, out List<CommandListScheduleInfo> schedule_info)
		{
			// schedule_info is set to null first.
			schedule_info = null;

			AwsRemoteInterface remoteProxy = makeProxy();

			if (remoteProxy != null)
			{
				try
				{
					// The schedules come back through the out parameter.
					return remoteProxy.GetIxritecCommandScheduleInfo(session_id, out schedule_info);
				}
				catch (System.Exception ex)
				{
					Logger.Instance.WriteTrace("GetIxritecCommandScheduleInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
					return ErrorId.EFailedCommunication;
				}
			}
			
			return ErrorId.EFailedMakeProxy;
		}
		
		public ErrorId SetUpdateIxritecCommandScheduleInfo(Guid session_id, int action, List<CommandListScheduleInfo> infos)
		{
			AwsRemoteInterface remoteProxy = makeProxy();

			if (remoteProxy != null)
			{
				try
				{
					// action is sent as a plain int alongside the schedules.
					return remoteProxy.SetUpdateIxritecCommandScheduleInfo(session_id, action, infos);
				}
				catch (System.Exception ex)
				{
					Logger.Instance.WriteTrace("SetUpdateIxritecCommandScheduleInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
					return ErrorId.EFailedCommunication;
				}
			}
			
			return ErrorId.EFailedMakeProxy;
		}
		
		public ErrorId GetUpdateIxritecCommandScheduleInfo(Guid session_id, out int action, out List<CommandListScheduleInfo> schedule_info)
		{
			schedule_info = null;
			// action starts at 0 and schedule_info at null, so a proxy failure returns those
			// values.
			action = 0;

			AwsRemoteInterface remoteProxy = makeProxy();

			if (remoteProxy != null)
			{
				try
				{
					// Both action and the schedules come back from one call.
					return remoteProxy.GetUpdateIxritecCommandScheduleInfo(session_id, out action, out schedule_info);
				}
				catch (System.Exception ex)
				{
					Logger.Instance.WriteTrace("GetUpdateIxritecCommandScheduleInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
					return ErrorId.EFailedCommunication;
				}
			}
			
			return ErrorId.EFailedMakeProxy;
		}
		
		public ErrorId NotifySetCommandScheduleToIxritecScheduler(Guid session_id)
		{
			AwsRemoteInterface remoteProxy = makeProxy();
			
			if (remoteProxy != null)
			{
				try
				{
					// This only notifies the service; no data is sent apart from the session id.
					return remoteProxy.NotifySetCommandScheduleToIxritecScheduler(session_id);
				}
				catch (Exception ex)
				{
					Logger.Instance.WriteTrace("NotifySetCommandScheduleToIxritecScheduler failed remote communication.", ex, ErrorId.EFailedCommunication);
					return ErrorId.EFailedCommunication;
				}
			}
			
			return ErrorId.EFailedMakeProxy;
		}
		#endregion

        #region FM対応1.4
        /// <summary>
        /// RmiaStatus 取得
        /// </summary>
        /// <returns></returns>
        public ErrorId GetRmStateInfo(out RmStateInfo info)
        {
            // info is set to null first.
            info = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // A non-null state counts as success.
                    info = remoteProxy.GetRmStateInfo();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetRmStateInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                if (info != null)
                {
                    return ErrorId.ErrorNone;
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 累積ファイル一覧を取得
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="data_file_type"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public ErrorId GetAccumulateFileList(Guid session_id, DownloadDataType data_file_type, out List<string> info)
        {
            info = null;

            {
                // The accumulated file list is licence-gated.
                ErrorId ret = IsActivationActive(session_id);
                if (ret != ErrorId.ErrorNone)
                {
                    return ret;
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The session id is used only for the gate and is not sent. Success is
                    // reported whenever this call returns, so info may be an empty list or null.
                    info = remoteProxy.GetAccumulateFileList(data_file_type);
                    return ErrorId.ErrorNone;
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetAccumulateFileList failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }
            return ErrorId.EFailedMakeProxy;
        }
        /// <summary>
        /// 累積データファイル作成(特定のファイルのみ)
        /// jsonで返却されるため、
        /// csv作成は、gui側で行う。
        /// geo.txt対応の処理としてcsv作成を継続して行い、
        /// 対象をzip化する処理に移行するまではcsvファイル作成の処理を踏襲する。
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="data_file_type"></param>
        /// <param name="fileList"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public ErrorId CreateSelectAccumulateDataFile(Guid session_id, DownloadDataType data_file_type, List<string> fileList,
            out string path, out Guid dataId, out int interval)
        {
            path = null;
            // dataId starts as the default Guid and interval as 0.
            dataId = default(Guid);
            interval = 0;

            {
                // The selected-file variant is licence-gated, unlike CreateAccumulateDataFile.
                ErrorId ret = IsActivationActive(session_id);
                if (ret != ErrorId.ErrorNone)
                {
                    return ret;
                }
            }

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The service returns the FileResponse along with dataId and interval. dataId
                    // is the argument GetCreateAccumulateDataFileProgress takes for this job.
                    FileResponse ret_val = remoteProxy.CreateSelectAccumulateDataFile(data_file_type, fileList, out dataId, out interval);

                    // path is set only when Result is ErrorNone.
                    if (ret_val.Result == ErrorId.ErrorNone)
                    {
                        path = ret_val.FileName;
                    }
                    return ret_val.Result;
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("CreateSelectAccumulateDataFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }
            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 累積データファイル作成
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="data_file_type"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public ErrorId CreateAccumulateDataFile(Guid session_id, DownloadDataType data_file_type, out string path, out Guid dataId, out int interval)
        {
            // dataId starts as the default Guid and interval as 0.
            path = null;
            dataId = default(Guid);
            interval = 0;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // This is the same as CreateSelectAccumulateDataFile, but without a file list
                    // and without the licence gate.
                    FileResponse ret_val = remoteProxy.CreateAccumulateDataFile(data_file_type, out dataId, out interval);

                    if (ret_val.Result == ErrorId.ErrorNone)
                    {
                        path = ret_val.FileName;
                    }
                    return ret_val.Result;
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("CreateAccumulateDataFile failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }
            return ErrorId.EFailedMakeProxy;
        }
        /// <summary>
        /// 累積データファイル生成の進捗状況
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="data_file_type"></param>
        /// <param name="dataId"></param>
        /// <param name="progress"></param>
        /// <param name="zipFileName"></param>
        /// <returns></returns>
        public ErrorId GetCreateAccumulateDataFileProgress(Guid session_id, DownloadDataType data_file_type, Guid dataId,
                out int progress, out string zipFileName)
        {
            // progress starts at 0 and zipFileName starts empty.
            progress = 0;
            zipFileName = string.Empty;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // Only the data type and dataId are sent; session_id is not forwarded.
                    return remoteProxy.GetCreateAccumulateDataFileProgress(data_file_type, dataId, out progress, out zipFileName);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetCreateAccumulateDataFileProgress failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }
        /// <summary>
        /// ダウンロード完了を通知
        /// </summary>
        /// <param name="session_id"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public ErrorId NotifyDownloadComplete(Guid session_id, DownloadCompleteFileInfo info)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // Only info is sent; session_id is not forwarded.
                    return remoteProxy.NotifyDownloadComplete(info);
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("NotifyDownloadComplete failed remote communication.", ex, ErrorId.EFailedCommunication);
                }

                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }
        #endregion

        #region FM対応1.5
        /// <summary>
        /// LsStatus 取得
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public ErrorId GetLsStateInfo(out LsStateInfo info)
        {
            // info is set to null first.
            info = null;

            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // As in GetAccumulateFileList, returning without an exception counts as
                    // success, even if info is null.
                    info = remoteProxy.GetLsStateInfo();
                    return ErrorId.ErrorNone;
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.WriteTrace("GetLsStateInfo failed remote communication.", ex, ErrorId.EFailedCommunication);
                }
                return ErrorId.EFailedCommunication;
            }

            return ErrorId.EFailedMakeProxy;
        }
        #endregion

        /// <summary>
        /// アクティベーション情報の更新通知
        /// </summary>
        /// <returns></returns>
        public ErrorId NotifyUpdateActivationInfo()
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // This has no session id and no licence gate.
                    return remoteProxy.NotifyUpdateActivationInfo();
                }
                catch
                {
                    // The catch has no exception variable, so only the message and the error id
                    // are logged.
                    Logger.Instance.WriteErrorTrace("NotifyUpdateActivationInfo failed remote communication.", ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 管理者モード用のパスワード保存のための通信
        /// </summary>
        /// <param name="password">管理者パスワード</param>
        /// <returns>通信結果</returns>
        public ErrorId SetAdministratorPassword(string password)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The password is hashed with Privatra.Crypt's SHA256.Encrypt before sending,
                    // so the service never receives it in its plain form here. A hashing error is
                    // logged as a communication failure.
                    string innerEnc = SHA256.Encrypt(password);

                    return remoteProxy.SetAdministratorPassword(innerEnc);
                }
                catch
                {
                    // The bare catch covers both the hashing and the call, and the trace carries
                    // no details of which one failed.
                    Logger.Instance.WriteErrorTrace("SetAdministratorPassword failed remote communication.", ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// 管理者モード用のパスワード取得のための通信
        /// </summary>
        /// <returns>管理者パスワード</returns>
        public string GetAdministratorPassword()
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // The service's string is returned as is.
                    return remoteProxy.GetAdministratorPassword();
                }
                catch
                {
                    // The failure is logged without exception details.
                    Logger.Instance.WriteErrorTrace("GetAdministratorPassword failed remote communication.", ErrorId.EFailedCommunication);
                }
            }

            // A missing proxy and a failed call both give string.Empty rather than an error code.
            return string.Empty;
        }

        /// <summary>
        /// ログイン、ログアウト イベントログを登録する（管理者モード用）
        /// </summary>
        /// <returns>通信結果</returns>
        public ErrorId SetLogInOutEventLog(string logstring)
        {
            AwsRemoteInterface remoteProxy = makeProxy();

            if (remoteProxy != null)
            {
                try
                {
                    // logstring is forwarded unchanged.
                    return remoteProxy.SetLogInOutEventLog(logstring);
                }
                catch
                {
                    Logger.Instance.WriteErrorTrace("SetLogInOutEventLog failed remote communication.", ErrorId.EFailedCommunication);
                    return ErrorId.EFailedCommunication;
                }
            }

            return ErrorId.EFailedMakeProxy;
        }

        /// <summary>
        /// プロキシの作成
        /// </summary>
        /// <returns></returns>
        private AwsRemoteInterface makeProxy(int iTimeout = 0)
        {
            // Each call builds a new binding, factory and channel. Nothing is cached, so a change
            // here applies to the next call made by any method.
            AwsRemoteInterface remoteProxy = null;

            try
            {
                // This binding is SOAP over plain HTTP with the default security mode of None.
                BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
                // This raises the received-message limit from the binding default of 65,536 bytes
                // to the value shared with the service's data definitions.
                basicHttpBinding.MaxReceivedMessageSize = AwsRemoteInterfaceDataDefine.MaxReceivedMessageSize;
                // XmlDictionaryReaderQuotas.Max lifts reader limits such as maximum string length
                // and array length to their largest values.
                basicHttpBinding.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                // 0, the default, selects the shared MaxSendTimeOut; any other value is taken as
                // minutes.
                if (iTimeout == 0)
                {
                    basicHttpBinding.SendTimeout = AwsRemoteInterfaceDataDefine.MaxSendTimeOut;
                }
                else
                {
                    // new TimeSpan(0, iTimeout, 0) takes hours, minutes and seconds. For 300 this
                    // is 300 minutes, which TimeSpan normalises to 5 hours.
                    basicHttpBinding.SendTimeout = new TimeSpan(0, iTimeout, 0);
                }
                var factoryEndPoint = new EndpointAddress(REMOTE_ACCESS_URI);

                // ChannelFactory<AwsRemoteInterface> creates a typed proxy from the interface
                // contract, bound to the single fixed endpoint.
                var factory = new ChannelFactory<AwsRemoteInterface>(basicHttpBinding, factoryEndPoint);
                // This runs before CreateChannel, which opens the factory with the endpoint as
                // configured at that moment.
                AwsRemoteInterfaceDataDefine.SetAllMaxItemsInObjectGraph(factory.Endpoint);

                // Creating an HTTP channel does not contact the service. Connection errors surface
                // on the first operation call, inside the caller's try.
                remoteProxy = factory.CreateChannel();
            }
            catch (System.Exception ex)
            {
                // The failure is logged without an error id and null is returned; callers turn
                // that into EFailedMakeProxy.
                Logger.Instance.WriteTrace("Failed make remote client.", ex);
            }

            return remoteProxy;
        }

        /// <summary>
        /// ヒストリーのパスを取得
        /// </summary>
        private String getHistoryFilePath()
        {
            // Combines BaseDirectory with temp\hist; for example, C:\App\ gives C:\App\temp\hist.
            return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory,
                                _PATH_HISTORY_FILE);
        }

        private String getSystemHistoryFilePath(bool needAllInfo)
        {
            // This applies the same Logger-mode override as CreateSystemHistoryFile, and only to
            // the local copy of the flag.
            if (needAllInfo == false && ApplicationInfo.Mode == ApplicationMode.Logger) {
                needAllInfo = true;
            }

            // Example: false outside Logger mode gives temp\syshist, while true, or any value in
            // Logger mode, gives temp\allhist.
            return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory,
                                needAllInfo? _PATH_ALL_HISTORY_FILE:_PATH_SYSTEM_HISTORY_FILE);
        }

        private String getAssetReportFilePath()
        {
            // Combines BaseDirectory with temp\astreport for CreateAssetReportFile.
            return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory,
                                _PATH_ASSET_REPORT_FILE);
        }

        private String getMaintenanceReportFilePath()
        {
            // Combines BaseDirectory with temp\mntreport for CreateMaintenanceReportFile.
            return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory,
                                _PATH_MAINTE_REPORT_FILE);
        }

        private String getHistoryCsvFilePath(bool needAllInfo)
        {
            // Logger mode forces the all-info path. This helper changes only its local copy, so
            // the caller's BeAllInfos value sent to the service stays as it was.
            if (needAllInfo == false && ApplicationInfo.Mode == ApplicationMode.Logger) {
                needAllInfo = true;
            }

            // Example: false outside Logger mode gives temp\tempachist, while true, or any value
            // in Logger mode, gives temp\allhist.
            return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory,
                                needAllInfo ? _PATH_ALL_HISTORY_FILE : _PATH_TEMP_VOLTAGE_HISTORY_FILE);
        }

        private String getTempVoltageHistoryFilePath()
        {
            // Returns the same path that getHistoryCsvFilePath gives for false outside Logger
            // mode.
            return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory,
                                _PATH_TEMP_VOLTAGE_HISTORY_FILE);
        }

        private String getMonthlyReportFilePath()
        {
            // Combines BaseDirectory with temp\mtlyreport for CreateMonthlyReportFile.
            return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory,
                                _PATH_MONTHLY_REPORT_FILE);
        }

        // Ver.2.2 プロジェクタ表画面の最適化対応-->ご指摘内容
        private ClientSoftwareType getClientType(Guid session_id) {
            // GetClientType returns None for ordinary sessions, and that maps to WindowsSoftware
            // here.
            ClientSoftwareType ret = SpecialSessionIdDefinition.GetClientType(session_id);
            if (ret != ClientSoftwareType.None) {
                return ret;
            }
            return ClientSoftwareType.WindowsSoftware;
        }

        private String getLSDownloadFilePath(DownloadFileType type)
        {
            // AllHistory gives temp\allhist and any other type gives temp\accData.
            // TransferLSDownloadFile calls this only for types other than DiagnosisLog.
            return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory,
                                type == DownloadFileType.AllHistory ? _PATH_ALL_HISTORY_FILE : _PATH_ACCDATA_FILE);
        }
    }
}
