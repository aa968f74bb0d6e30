/*
 * Wraps a named-pipe client in typed methods that ask another process to add, change, delete and
 * read groups, projectors, network cameras, schedules, settings and licence data. Most wrappers
 * build an object array with the fixed special session ID at index 0 and the arguments after it in
 * signature order. They call SendData with a request name and unpack the reply array, where index
 * 0 holds the ErrorId and later indices hold the out values. Any exception during sending or
 * unpacking becomes FailedCommunicationNamedPipe, and out values get neutral defaults such as
 * null, Guid.Empty, false or an empty string. The only shared state is the pipe client, created
 * once in the constructor, and the static session ID. IsActivationExpireSoon builds on two of the
 * read calls, and GetProjectorList and GetProjectorTree add a client type taken from
 * getClientType.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Privatra.Crypt;
using NamedPipe.Client;
using TALTEREL.Activation;
using TALTEREL.ProjectorInformation;
using TALTEREL.RemoteClient;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.UserList;

namespace TALTEREL.AppCommunicator
{
    /// <summary>
    /// アプリケーション間通信    送信機能
    /// </summary>
    public class AppCommSender
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AppCommSender()
        {
            // The pipe client is created once here and bound to the IxritecAPI pipe name. Each method
            // below sends one named request over it and waits for the reply.
            this._pipeClient = new PipeClient(PipeClient.Name.IxritecAPI);
        }

        /// <summary>
        /// グループ追加　
        /// </summary>
        /// <param name="parrent_id">親ノードID</param>
        /// <param name="name">グループ名</param>
        /// <param name="memo1">メモ1</param>
        /// <param name="isCamera">false : Group 　true : camera</param>
        /// <param name="guid">追加したグループのID</param>
        /// <returns></returns>
        public ErrorId AddGroup(Guid parrent_id, string name, string memo1, bool isCamera, out Guid guid)
        {
            // The request is positional: the receiver finds the session ID at index 0, followed by
            // the parent ID, name, memo and the group/camera flag. Reordering these entries
            // changes what the other process reads, even though it still compiles.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
                parrent_id,
                name,
                memo1,
                isCamera,
            };

            try
            {
                object[] ret_param;

                // SendData fills ret_param with the reply. For this request the reply holds the
                // ErrorId at index 0 and the Guid of the new node at index 1.
                _pipeClient.SendData("AddGroup", out	ret_param, parameters);
                // Unboxing to Guid throws if index 1 is missing, null or of another type. That
                // exception lands in the catch below and is reported as a pipe failure, not as a
                // bad reply.
                guid = (Guid)ret_param[1];

                // The status is read after the Guid. If the cast of index 0 fails, the catch still
                // runs and overwrites guid with Guid.Empty, even though it was already set from
                // the reply.
                return	((ErrorId)ret_param[0]);
            }
            catch (Exception)
            {
                // An out parameter must be assigned on every path, so callers get Guid.Empty
                // whenever the call or the unpacking throws.
                guid = Guid.Empty;
                // All exception types map to this one code, including cast and index errors on the
                // reply. A caller therefore cannot tell a broken pipe from a reply with an
                // unexpected layout.
                return ErrorId.FailedCommunicationNamedPipe;
            }
        }

        /// <summary>
        /// プロジェクタ追加
        /// </summary>
        /// <param name="parent_id">グループID</param>
        /// <param name="supportEws">EWSをサポートするプロジェクタかどうか</param>
        /// <param name="ip_addr">IPアドレス</param>
        /// <param name="user">ユーザー名</param>
        /// <param name="password">パスワード</param>
        /// <param name="pjlink_password">PJLinkのパスワード</param>
        /// <param name="memo1">メモ1</param>
        /// <param name="memo2">メモ2</param>
        /// <returns>成否 0 : 成功</returns>
        public ErrorId AddProjector(Guid parrent_id, bool supportEws, string ip_addr, string user, string password, string pjlink_password, string memo1, string memo2, RemoteAroundDeviceInfo aroundDeviceInfo)
        {
            // Ten entries are sent: the session ID, then the nine arguments in signature order,
            // with aroundDeviceInfo last. user, password and pjlink_password go in as passed, with
            // no hashing step in this method.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
                parrent_id,
                supportEws,
                ip_addr,
                user,
                password,
                pjlink_password,
                memo1,
                memo2,
                aroundDeviceInfo
            };
            try
            {
                object[] ret_param;

                // Only index 0 of the reply is read. The ID of the added projector does not come
                // back through this method, unlike AddGroup and AddRmiaGroup.
                _pipeClient.SendData("AddProjector", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                // There is no out value to reset here, so the returned code is the only sign of
                // failure.
                return ErrorId.FailedCommunicationNamedPipe;
            }
        }

        /// <summary>
        /// RMIAグループ追加　
        /// </summary>
        /// <param name="parrent_id">親ノードID</param>
        /// <param name="name">グループ名</param>
        /// <param name="memo1">メモ1</param>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="category">RREPHERAL種別</param>
        /// <param name="guid">追加したグループのID</param>
        /// <returns></returns>
        public ErrorId AddRmiaGroup(Guid parrent_id, string name, string memo1, string ipAddress, RmiaPeripheralCategory category, out Guid guid)
        {
            // The layout follows AddGroup up to the memo; ipAddress and the boxed category enum
            // then take the place of the group/camera flag.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
                parrent_id,
                name,
                memo1,
                ipAddress,
                category
            };

            try
            {
                object[] ret_param;

                _pipeClient.SendData("AddRmiaGroup", out ret_param, parameters);
                // Index 1 carries the ID of the created group, read the same way as in AddGroup,
                // with the same Guid.Empty fallback below.
                guid = (Guid)ret_param[1];

                return (ErrorId)ret_param[0];
            }
            catch (Exception)
            {
                // Reached for pipe errors and for any reply whose index 0 or 1 fails to unbox.
                guid = Guid.Empty;
                return ErrorId.FailedCommunicationNamedPipe;
            }
        }


        /// <summary>
        /// デバイスアカウント情報を変更
        /// </summary>
        /// <param name="targetId">TargetId</param>
        /// <param name="user">ユーザー名</param>
        /// <param name="password">パスワード</param>
        /// <param name="pjlink_password">PJLinkパスワード</param>
        /// <returns></returns>
        public ErrorId ChangeDeviceAccountSetting(Guid targetId, string user, string password, string pjlink_password)
        {
            // Five entries: session ID, target, user name and the two passwords, all in signature
            // order and sent as given.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
                targetId,
                user,
                password,
                pjlink_password
            };

            try
            {
                object[] ret_param;

                // The reply is expected to carry only a status at index 0. Any extra entries are
                // ignored.
                _pipeClient.SendData("ChangeDeviceAccountSetting", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;
            }
        }


        /// <summary>
        /// デバイス設定を変更
        /// </summary>
        /// <param name="targetId">TargetId</param>
        /// <param name="mode">複数デバイス制御モード</param>
        /// <returns></returns>
        public ErrorId ChangeDeviceSetting(Guid targetId, SignalControlMode mode)
        {
            // The SignalControlMode value is boxed into the array as its enum type. The receiver
            // reads it by position, right after the target ID.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
                targetId,
                mode
            };

            try
            {
                object[] ret_param;

                _pipeClient.SendData("ChangeDeviceSetting", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;
            }
        }

        /// <summary>
        /// DigitalLinkSwitcherInfoを追加・変更
        /// </summary>
        /// <param name="deviceId">DeviceId</param>
        /// <param name="digitalLinkInfo">DigitalLinkSwitcherInfo</param>
        /// <returns></returns>
        public ErrorId ChangeDigitalLinkSwitcherInfo(Guid deviceId, RemoteDigitalLinkSwitcherInfo digitalLinkInfo)
        {
            // The device ID comes first and the switcher info second. According to the summary,
            // the same request adds or changes the info; this method does not choose between the
            // two.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
                deviceId,
                digitalLinkInfo
            };

            try
            {
                object[] ret_param;

                // this._pipeClient and _pipeClient name the same readonly field, so methods
                // written either way share one pipe client.
                this._pipeClient.SendData("ChangeDigitalLinkSwitcherInfo", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;
            }
        }


        /// <summary>
        /// 監視カメラのDio情報を変更する
        /// </summary>
        /// <param name="deviceId">DeviceId</param>
        /// <param name="networkCameraId">監視カメラのCameraId</param>
        /// <param name="dioSetting">DIO情報</param>
        /// <returns></returns>
        public ErrorId ChangeDioSetting(Guid deviceId, Guid networkCameraId, RemoteDioSetting dioSetting)
        {
            // deviceId and networkCameraId are both Guids and sit next to each other. Swapping
            // them at a call site compiles without complaint, and only the receiver could notice.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
                deviceId,
                networkCameraId,
                dioSetting
            };

            try
            {
                object[] ret_param;

                _pipeClient.SendData("ChangeDioSetting", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;
            }
        }

        /// <summary>
        /// ネットワークカメラ情報を追加・変更する
        /// </summary>
        /// <param name="deviceId">DeviceId</param>
        /// <param name="networkCameraInfo">NetworkCameraInfo</param>
        /// <param name="isConnect">接続するか否か</param>
        /// <param name="guid">追加したネットワークカメラのID</param>
        /// <returns></returns>
        public ErrorId ChangeNetworkCameraInfo(Guid deviceId, RemoteNetworkCameraInfo networkCameraInfo, bool isConnect, out Guid guid)
        {
            // isConnect travels as the last entry, after the camera info object. The reply returns
            // the camera ID at index 1.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
                deviceId,
                networkCameraInfo,
                isConnect,
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("ChangeNetworkCameraInfo", out ret_param, parameters);
                // This Guid is the ID the receiver reports for the camera, read before the status,
                // as in AddGroup.
                guid = (Guid)ret_param[1];

                return (ErrorId)ret_param[0];
            }
            catch (Exception)
            {
                // Guid.Empty on any failure, including a reply whose status cast fails after guid
                // was already set.
                guid = Guid.Empty;
                return ErrorId.FailedCommunicationNamedPipe;
            }
        }


        /// <summary>
        /// 指定したグループ設定を変更する
        /// </summary>
        /// <param name="target_id">グループID</param>
        /// <param name="group_name">グループ名</param>
        /// <param name="memo">メモ</param>
        /// <param name="isCamera">false : Group 　true : camera</param>
        /// <returns>成否</returns>
        public ErrorId ChangeGroup(Guid target_id, string name, string memo1, bool isCamera)
        {
            // The layout matches AddGroup, except that the first Guid is the group being changed
            // rather than the parent. The two requests differ in the request name and in what that
            // Guid means.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
                target_id,
                name,
                memo1,
                isCamera,
            };

            try
            {
                object[] ret_param;

                // No ID comes back; index 0 is the only entry read.
                _pipeClient.SendData("ChangeGroup", out	ret_param, parameters);

                return ((ErrorId)ret_param[0]);
            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }

        /// <summary>
        /// プロジェクタの情報を変更する
        /// </summary>
        /// <param name="target_id">プロジェクタID</param>
        /// <param name="supportEws">EWSをサポートするかどうか</param>
        /// <param name="ip_addr">IPアドレス</param>
        /// <param name="user">ユーザー名</param>
        /// <param name="password">パスワード</param>
        /// <param name="pjlink_password">PJLinkパスワード</param>
        /// <param name="memo1">メモ1</param>
        /// <param name="memo2">メモ2</param>
        /// <returns>成否</returns>
        public ErrorId ChangeProjector(Guid target_id, bool supportEws, string ip_addr, string user, string password, string pjlink_password, string memo1, string memo2)
        {
            // Nine entries, in the same order as AddProjector minus the trailing aroundDeviceInfo.
            // A change request therefore cannot carry peripheral data.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
                target_id,
                supportEws,
                ip_addr,
                user,
                password,
                pjlink_password,
                memo1,
                memo2
            };

            try
            {
                object[] ret_param;

                // The request name alone separates this from AddProjector, whose payload starts
                // with the same field order.
                _pipeClient.SendData("ChangeProjector", out	ret_param, parameters);

                return	((ErrorId)ret_param[0]);
            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// RMIAグループ設定を変更する
        /// </summary>
        /// <param name="target_id">グループID</param>
        /// <param name="name">グループ名</param>
        /// <param name="memo1">メモ1</param>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="category">PERIPHERAL種別</param>
        /// <returns>成否</returns>
        public ErrorId ChangeRmiaGroup(Guid target_id, string name, string memo1, string ipAddress, RmiaPeripheralCategory category)
        {
            // Same field order as AddRmiaGroup, with the target group ID in place of the parent
            // ID.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
                target_id,
                name,
                memo1,
                ipAddress,
                category
            };

            try
            {
                object[] ret_param;

                // Only the status comes back; the group ID is already known to the caller.
                _pipeClient.SendData("ChangeRmiaGroup", out ret_param, parameters);

                return (ErrorId)ret_param[0];
            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// プロジェクタの遅延更新制御日時を変更
        /// </summary>
        /// <param name="delayMinute">指定日時（単位：分）</param>
        /// <param name="nextTiming">次回更新タイミング</param>
        /// <returns>成否</returns>
        public ErrorId DelayUpdateProjectorInfo(int delayMinute, out string nextTiming)
        {
            // delayMinute is sent as a plain int. No range check happens here, so zero or negative
            // values reach the receiver unchanged.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
                delayMinute
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("DelayUpdateProjectorInfo", out ret_param, parameters);
                // Casting a null entry to string succeeds, so a null next timing from the receiver
                // reaches the caller as null. Only the failure path yields string.Empty.
                nextTiming = (string)ret_param[1];

                return (ErrorId)ret_param[0];
            }
            catch (Exception)
            {
                // string.Empty marks the failure path; the returned ErrorId is the reliable
                // signal.
                nextTiming = string.Empty;
                return ErrorId.FailedCommunicationNamedPipe;
            }
        }
        

        /// <summary>
        /// DigitalLinkSwitcherInfoを削除
        /// </summary>
        /// <param name="deviceId">DeviceId</param>
        /// <param name="targetId">削除するDigitalLinkSwitcherInfoのId</param>
        /// <returns></returns>
        public ErrorId DeleteDigitalLinkSwitcherInfo(Guid deviceId, Guid targetId)
        {
            // The device ID comes first and the ID of the switcher info to delete second, both
            // Guids, so their order at the call site matters.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
                deviceId,
                targetId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("DeleteDigitalLinkSwitcherInfo", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;
            }
        }


        /// <summary>
        /// 指定したIdのHistoryを削除する
        /// </summary>
        /// <returns>成否</returns>
        public ErrorId DeleteHistory()
        {
            // The request carries only the session ID. No history ID is part of the payload.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
            };

            try
            {
                object[] ret_param;

                // The reply is read for its status only.
                _pipeClient.SendData("DeleteHistory", out ret_param, parameters);

                return	((ErrorId)ret_param[0]);
            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }



        /// <summary>
        /// 監視カメラ情報を削除する。
        /// </summary>
        /// <param name="deviceId">DeviceId</param>
        /// <param name="targetId">削除するネットワークカメラID</param>
        /// <returns>成否</returns>
        public ErrorId DeleteNetworkCameraInfo(Guid deviceId, Guid targetId)
        {
            // Same two-Guid layout as DeleteDigitalLinkSwitcherInfo: owning device, then the
            // camera ID to remove.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
                deviceId,
                targetId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("DeleteNetworkCameraInfo", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// ノードを削除する
        ///  ※ 削除するノードの子ノードは同じ親に上がる
        ///  例）  親１
        ///          l___ 子１
        ///          l___ 子２
        ///  子１が削除された場合
        ///  結果
        ///      親１
        ///        l___ 子2
        /// projectorが削除されたとき    (Historyからも除外する)
        /// </summary>
        /// <param name="id">ノードID</param>
        /// <returns>成否</returns>
        public ErrorId DeleteNode(Guid id)
        {
            // Only the node ID is sent. Any moving of child nodes up to the parent, as described
            // in the summary, is not done in this method.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
                id
            };

            try
            {
                object[] ret_param;

                // The reply status at index 0 is the whole result.
                _pipeClient.SendData("DeleteNode", out	ret_param, parameters);

                return ((ErrorId)ret_param[0]);

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// アクティベーションステータス取得
        /// </summary>
        /// <param name="info">アクティベーションステータス</param>
        /// <returns> ErroId  処理結果　</returns>
        public ErrorId GetActivationInfo(out RemoteActivationInfo info)
        {
            // SendData is called without a parameter array, so this request carries no session ID.
            try
            {
                object[] ret_param;

                _pipeClient.SendData("GetActivationInfo", out ret_param);
                // A class cast lets a null entry through as null and throws InvalidCastException
                // for a wrong type. That exception is caught and reported as a pipe failure.
                info = (RemoteActivationInfo)ret_param[1];

                return (ErrorId)ret_param[0];
            }
            catch (Exception)
            {
                // null on failure. Callers such as IsActivationExpireSoon check the ErrorId first
                // and read info only when it is Success.
                info = null;
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }

        /// <summary>
        /// Administrator管理者のパスワードを取得する
        /// </summary>
        /// <returns></returns>
        public string GetAdministratorPassword()
        {
            // The reply layout here differs from the rest: index 0 holds the password string
            // itself, not an ErrorId.
            try
            {
                object[] ret_param;

                // No session ID or other argument is sent.
                _pipeClient.SendData("GetAdministratorPassword", out ret_param);

                return (string)ret_param[0];
            }
            catch (Exception)
            {
                // null is the only failure signal, and a reply with null at index 0 looks the same
                // to the caller.
                return null;
            }
        }


        /// <summary>
        /// 指定したIDのアプリケーション情報を取り出す。
        /// </summary>
        /// <param name="info">アプリケーション情報</param>
        /// <returns></returns>
        public ErrorId GetApplicationInfo(out RemoteApplicationInfo info)
        {
            // Like GetActivationInfo, this request sends no parameter array at all.
            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetApplicationInfo", out ret_param);
                // The result object comes from index 1, so index 0 must still be an ErrorId for
                // the status cast below to succeed.
                info = (RemoteApplicationInfo)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                info = null;
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// 周辺機器管理情報取得
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="aroundDeviceInfo">周辺機器管理情報</param>
        /// <returns>処理結果</returns>
        public ErrorId GetAroundDeviceInfo(Guid deviceId, out RemoteAroundDeviceInfo aroundDeviceInfo)
        {
            // The session ID comes first, then the single device whose peripheral data is wanted.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
                deviceId
            };
            try
            {
                object[] ret_param;

                _pipeClient.SendData("GetAroundDeviceInfo", out ret_param, parameters);
                // The same RemoteAroundDeviceInfo type that AddProjector sends is returned here.
                aroundDeviceInfo = (RemoteAroundDeviceInfo)ret_param[1];

                return (ErrorId)ret_param[0];
            }
            catch (Exception)
            {
                // null on failure; callers must check the returned code before using it.
                aroundDeviceInfo = null;
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// GetDefinitionInfo
        /// </summary>
        /// <param name="info">DefinitionInfo</param>
        /// <returns></returns>
        public ErrorId GetDefinitionInfo(out DefinitionInfo info)
        {
            // The array-initializer form without new object[] builds the same object array as the
            // other methods.
            object[] parameters =
            {
                AppCommSender._specialSessionId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetDefinitionInfo", out ret_param, parameters);
                // The definition data comes from index 1.
                info = (DefinitionInfo)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                // Set before the return so the out parameter is assigned on the failure path.
                info = null;

                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// デバイス制御結果取得　
        /// </summary>
        /// <param name="ctrlResponse"></param>
        /// <returns></returns>
        public ErrorId GetDeviceControlResult(out List<ControlResponse> ctrlResponse)
        {
            // Only the session ID is sent; no request ID is given, so the results the receiver
            // returns are chosen on its side.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId
            };
            try
            {
                object[] ret_param;

                _pipeClient.SendData("GetDeviceControlResult", out ret_param, parameters);
                // The cast needs a List of exactly ControlResponse. A list of another element type
                // throws and ends in the catch.
                ctrlResponse = (List<ControlResponse>)ret_param[1];

                return (ErrorId)ret_param[0];
            }
            catch (Exception)
            {
                // null rather than an empty list on failure, so callers that iterate must check
                // the code first.
                ctrlResponse = null;
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// GetGeneralSetting　
        /// </summary>
        /// <param name="setting">GeneralSetting</param>
        /// <returns></returns>
        public ErrorId GetGeneralSetting(out GeneralSetting setting)
        {
            // Only the session ID is sent.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetGeneralSetting", out ret_param, parameters);
                // The same GeneralSetting type is later passed twice, as before and changed, to
                // SetGeneralSetting.
                setting = (GeneralSetting)ret_param[1];

                return (ErrorId)ret_param[0];
            }
            catch (Exception)
            {
                setting = null;

                return ErrorId.FailedCommunicationNamedPipe;

            }
        }

        /// <summary>
        /// GetGeoCukAdjustResult　
        /// </summary>
        /// <param name="geoAdjustResult">GeoCukAdjustResult</param>
        /// <returns></returns>
        public ErrorId GetGeoCukAdjustResult(out GeoCukAdjustResult geoAdjustResult)
        {
            // Only the session ID is sent.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetGeoCukAdjustResult", out ret_param, parameters);
                // The adjustment result object is read from index 1.
                geoAdjustResult = (GeoCukAdjustResult)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                geoAdjustResult = null;

                return ErrorId.FailedCommunicationNamedPipe;

            }
        }

        /// <summary>
        /// GeoCukAdjustmentHistoryを取得
        /// </summary>
        /// <param name="history">GeoCukAdjustmentHistory</param>
        /// <returns></returns>
        public ErrorId GetGeoCukAdjustmentHistory(out List<GeoCukAdjustmentHistory> histories)
        {
            // Only the session ID is sent.
            object[] parameters =
            {
                AppCommSender._specialSessionId
            };
            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetGeoCukAdjustmentHistory", out ret_param, parameters);
                // A null entry casts to a null list; only a wrong type throws.
                histories = (List<GeoCukAdjustmentHistory>)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                histories = null;
                return ErrorId.FailedCommunicationNamedPipe;
            }

        }

        /// <summary>
        /// GeoCukConfigurationを取得
        /// </summary>
        /// <param name="geoCukWebServiceAccount">GeoCukWebServiceAccountSetting</param>
        /// <returns></returns>
        public ErrorId GetGeoCukConfiguration(out GeoCukWebServiceAccountSetting geoCukWebServiceAccount)
        {
            // Only the session ID is sent, and the account setting comes back at index 1.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetGeoCukConfiguration", out ret_param, parameters);
                // This is the read side of SetGeoCukConfiguration, which sends a user name and
                // password.
                geoCukWebServiceAccount = (GeoCukWebServiceAccountSetting)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                geoCukWebServiceAccount = null;

                return ErrorId.FailedCommunicationNamedPipe;
            }

        }


        /// <summary>
        /// GetGeoCukProjectList
        /// </summary>
        /// <param name="infos"></param>
        /// <returns></returns>
        public ErrorId GetGeoCukProjectList(out List<CukProjectList> infos)
        {
            // Only the session ID is sent.
            object[] parameters =
            {
                AppCommSender._specialSessionId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetGeoCukProjectList", out ret_param, parameters);
                    
                // The project list is read from index 1; the status is cast after it, so a bad
                // status still clears infos to null in the catch.
                infos = (List<CukProjectList>)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                infos = null;

                return ErrorId.FailedCommunicationNamedPipe;
            }
        }

        /// <summary>
        /// GetGeoCukRMIAInformation　
        /// </summary>
        /// <param name="information">CukRMIAInformation</param>
        /// <returns></returns>
        public ErrorId GetGeoCukRMIAInformation(out CukRMIAInformation information)
        {
            // Only the session ID is sent.
            object[] parameters =
            {
                AppCommSender._specialSessionId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetGeoCukRMIAInformation", out ret_param, parameters);
                information = (CukRMIAInformation)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                information = null;

                return ErrorId.FailedCommunicationNamedPipe;
            }
        }

        /// <summary>
        /// GetGwServerInfo
        /// </summary>
        /// <param name="info">GwServerInfo</param>
        /// <returns></returns>
        public ErrorId GetGwServerInfo(out GwServerInfo info)
        {
            // No parameter array is sent, unlike most reads, so the session ID is absent.
            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetGwServerInfo", out ret_param);
                // This is the GwServerInfo that SetGwServerInfo and SetLocationInfo accept as
                // input.
                info = (GwServerInfo)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                info = null;

                return ErrorId.FailedCommunicationNamedPipe;

            }
        }

        /// <summary>
        /// GetGwSetting　
        /// </summary>
        /// <param name="info">GwSetting</param>
        /// <returns></returns>
        public ErrorId GetGwSetting(out GwSetting info)
        {
            // No parameter array is sent.
            try
            {
                object[] ret_param;

                // The GwSetting from index 1 matches the type that SetGwSetting sends back.
                this._pipeClient.SendData("GetGwSetting", out ret_param);
                info = (GwSetting)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                info = null;

                return ErrorId.FailedCommunicationNamedPipe;
            }
        }


        /// <summary>
        /// 言語情報を取得する
        /// </summary>
        /// <param name="language">取得した言語情報</param>
        /// <returns></returns>
        public ErrorId GetLanguage(out LanguageInfo info)
        {
            // No parameter array is sent.
            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetLanguage", out ret_param);
                // The out parameter is named info in the signature, so callers using named
                // arguments must use that name.
                info = (LanguageInfo)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                info = null;

                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// 最終更新日を取得する
        /// </summary>
        /// <param name="date">最終更新日</param>
        /// <returns></returns>
        public ErrorId GetLastUpdateDate(out LastUpdateDate date)
        {
            // Only the session ID is sent.
            object[] parameters =
            {
                AppCommSender._specialSessionId
            };


            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetLastUpdateDate", out ret_param, parameters);

                // The date object is read before the status, matching the other reads.
                date = (LastUpdateDate)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                date = null;

                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// アクティヴェーションの種類取得　
        /// </summary>
        /// <param name="status">ライセンスの種類１:アクティベーション済み　２：トライアル使用中　３：トライアル期限終了５：トライアル未使用　６：未アクティベーション</param>
        /// <returns></returns>
        public ErrorId GetLicenseStatus(out LicenseType status)
        {
            // No parameter array is sent.
            try
            {
                object[] ret_param;

                _pipeClient.SendData("GetLicenseStatus", out ret_param);

                // Unboxing to LicenseType needs a boxed value that the runtime accepts as this
                // enum. Any other type throws and ends in the catch.
                status = (LicenseType)ret_param[1];

                return (ErrorId)ret_param[0];
            }
            catch (Exception)
            {
                // LicenseType.None on failure. IsActivationExpireSoon checks the ErrorId before
                // the status, so it never acts on this fallback.
                status = LicenseType.None;
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// メンテナンス情報取得
        /// </summary>
        /// <param name="id"> 取得する情報のID </param>
        /// <param name="info">メンテナンス情報</param>
        /// <returns></returns>
        public ErrorId GetMaintenanceInfo(Guid id, out MaintenanceInfo info)
        {
            // The session ID comes first, then the ID of the maintenance entry to read.
            object[] parameters = new object[]
            {
                    AppCommSender._specialSessionId,
                    id
            };

            try
            {
                object[] ret_param;

                _pipeClient.SendData("GetMaintenanceInfo", out ret_param, parameters);

                // The maintenance info comes from index 1.
                info = (MaintenanceInfo)ret_param[1];

                return (ErrorId)ret_param[0];
            }
            catch (Exception)
            {
                info = null;

                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// MMCS予約一覧　取得
        /// </summary>
        /// <param name="scheduleInfo">コマンド実行予約情報</param>
        /// <returns></returns>
        public ErrorId GetIxritecCommandScheduleInfo(out List<CommandListScheduleInfo> scheduleInfo)
        {
            // Only the session ID is sent, and the whole schedule list comes back.
            object[] parameters =
            {
                AppCommSender._specialSessionId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetIxritecCommandScheduleInfo", out ret_param, parameters);

                // This list type is also what SetIxritecCommandScheduleInfo and
                // SetIxritecToRMIAScheduleListInfo send.
                scheduleInfo = (List<CommandListScheduleInfo>)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                scheduleInfo = null;

                return ErrorId.FailedCommunicationNamedPipe;
            }
        }

        /// <summary>
        /// 通知設定情報取得　
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public ErrorId GetNotifySetting(out NotifySetting setting)
        {
            // Only the session ID is sent.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetNotifySetting", out ret_param, parameters);
                // The same NotifySetting type later goes to SetNotifySetting as before and
                // changed.
                setting = (NotifySetting)ret_param[1];

                return (ErrorId)ret_param[0];
            }
            catch (Exception)
            {
                setting = null;

                return ErrorId.FailedCommunicationNamedPipe;
            }
        }
        

        /// <summary>
        /// 未読エラーログの件数取得　
        /// </summary>
        /// <param name="info">未読エラー一件数</param>
        /// <returns></returns>
        public ErrorId GetNumberUnreadErrorLog(out NumberUnreadErrorLogInfo info)
        {
            // Only the session ID is sent.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetNumberUnreadErrorLog", out ret_param, parameters);
                // The count object comes from index 1.
                info = (NumberUnreadErrorLogInfo)ret_param[1];

                return (ErrorId)ret_param[0];
            }
            catch (Exception)
            {
                info = null;
                return ErrorId.FailedCommunicationNamedPipe;
            }

        }


        /// <summary>
        /// プロジェクタ情報を取得する
        /// </summary>
        /// <param name="id">取得するプロジェクタは</param>
        /// <param name="type">プロジェクタの取得か監視カメラの取得か</param>
        /// <param name="info">プロジェクタ情報</param>
        /// <returns></returns>
        public ErrorId GetProjector(Guid id, GetNodeType type,  out RemoteProjectorInfo info)
        {
            // The GetNodeType value follows the ID. According to the parameter docs, it picks
            // between projector and camera data for the same call.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                id,
                type
            };

            try
            {
                object[] ret_param;

                // Whatever type is chosen, the reply is cast to RemoteProjectorInfo.
                this._pipeClient.SendData("GetProjector", out ret_param, parameters);
                info = (RemoteProjectorInfo)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                info = null;

                return ErrorId.FailedCommunicationNamedPipe;
            }
        }


        /// <summary>
        /// プロジェクタ　－　エラー情報 取得する
        /// </summary>
        /// <param name="id">プロジェクタID</param>
        /// <param name="info">プロジェクタエラー情報</param>
        /// <returns></returns>
        public ErrorId GetProjectorError(Guid id, out ProjectorErrorInfo info)
        {
            // The session ID comes first, then the projector ID.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                id
            };
            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetProjectorError", out ret_param, parameters);

                // The same ProjectorErrorInfo type is returned by GetProjectorErrorPlus, under
                // another request name.
                info = (ProjectorErrorInfo)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                info = null;

                return ErrorId.FailedCommunicationNamedPipe;
            }
        }


        /// <summary>
        /// プロジェクタ　　－　MulctiErrorInfo 取得
        /// </summary>
        /// <param name="id"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public ErrorId GetProjectorErrorPlus(Guid id, out ProjectorErrorInfo info)
        {
            // The payload is identical to GetProjectorError; only the request name differs.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                id
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetProjectorErrorPlus", out ret_param, parameters);

                // The reply is cast to the same type as GetProjectorError.
                info = (ProjectorErrorInfo)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                info = null;
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// 指定したIDのプロジェクタ一覧を取得する。
        /// いまは、使用していない。 　
        /// </summary>
        /// <param name="list">プロジェクタ一覧</param>
        /// <returns></returns>
        public ErrorId GetProjectorList(out List<ProjectorListInfo> list)
        {
            // The client type sent is derived from the same special session ID, so it resolves to
            // that session's registered type or falls back to IXRITEC.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                this.getClientType(AppCommSender._specialSessionId)
            };

            // The client type is resolved on every call, since getClientType looks it up afresh
            // each time.
            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetProjectorList", out ret_param, parameters);
                        
                // The list is read from index 1 and the status from index 0.
                list = (List<ProjectorListInfo>)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                list = null;

                return ErrorId.FailedCommunicationNamedPipe;
            }
        }
        

        /// <summary>
        /// 指定したIDのツリーを取得する
        /// 　デバッグ用
        /// </summary>
        /// <param name="tree">MMCSのツリー情報</param>
        /// <returns></returns>
        public ErrorId GetProjectorTree(out RemoteTreeNode tree)
        {
            // Same payload as GetProjectorList: the session ID plus the client type derived from
            // it, so both requests see the same client.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                this.getClientType(AppCommSender._specialSessionId)
            }; 

            try
            {
                object[] ret_param;
                // The reply holds the tree root at index 1.
                this._pipeClient.SendData("GetProjectorTree", out ret_param, parameters);
                // A cast to RemoteTreeNode lets null through, so a reply with no tree still
                // returns the status at index 0.
                tree = (RemoteTreeNode)ret_param[1];

                return	((ErrorId)ret_param[0]);
            }
            catch (Exception)
            {
                tree = null;
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }

        /// <summary>
        /// GetPushNotificationStatus　
        /// </summary>
        /// <param name="infos"></param>
        /// <returns></returns>
        public ErrorId GetPushNotificationStatus(out List<Guid> infos)
        {
            // Only the session ID is sent.
            object[] parameters =
            {
                AppCommSender._specialSessionId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetPushNotificationStatus", out ret_param, parameters);                    
                
                // The reply is a plain list of Guids at index 1.
                infos = (List<Guid>)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                infos = null;

                return ErrorId.FailedCommunicationNamedPipe;
            }
        }


        /// <summary>
        /// 制御履歴一覧を取得する。
        /// </summary>
        /// <param name="info">履歴情報</param>
        /// <returns></returns>
        public ErrorId GetSystemHistory(out List<SystemHistoryInfo> info)
        {
            // Only the session ID is sent.
            object[] parameters =
            {
                AppCommSender._specialSessionId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetSystemHistory", out ret_param, parameters);
                // The history list comes from index 1.
                info = (List<SystemHistoryInfo>)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                info = null;

                return ErrorId.FailedCommunicationNamedPipe;
            }
        }


        /// <summary>
        /// GetUpdateIxritecCommandScheduleInfo　
        /// </summary>
        /// <param name="action"></param>
        /// <param name="schedule_info"></param>
        /// <returns></returns>
        public ErrorId GetUpdateIxritecCommandScheduleInfo(out int action, out List<CommandListScheduleInfo> schedule_info)
        {
            // Only the session ID is sent. The reply carries two values after the status, not one.
            object[] parameters =
            {
                AppCommSender._specialSessionId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("GetUpdateIxritecCommandScheduleInfo", out ret_param, parameters);

                // action is at index 1 and must unbox as an int; a boxed long or other numeric
                // type would throw.
                action = (int)ret_param[1];
                // The schedule list follows at index 2. This index order matches the send order in
                // SetUpdateIxritecCommandScheduleInfo.
                schedule_info = (List<CommandListScheduleInfo>)ret_param[2];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                // -1 marks the failure path for action, so a real action code of -1 cannot be told
                // apart without the ErrorId.
                action = -1;
                schedule_info = null;

                return ErrorId.FailedCommunicationNamedPipe;
            }

        }


        /// <summary>
        /// 指定したグループにプロジェクタを追加を追加します。
        /// 追加されるプロジェクタはIPアドレスをもとにチェックした結果から同じもの（最後の１－３桁は異なってもいいものとした。）を抽出しプロジェクタを追加する。
        /// </summary>
        /// <param name="parentId">追加先のグループID</param>
        /// <param name="ipAddr">検索したいIPアドレス</param>
        /// <param name="user">追加するプロジェクタのユーザー名</param>
        /// <param name="password">追加するプロジェクタのパスワード</param>
        /// <param name="pjlink_password">追加するプロジェクタのPJLinkパスワード</param>
        /// <param name="modelName">追加するプロジェクタのモデル名</param>
        /// <param name="deviceName">追加するプロジェクタの機種名</param>
        /// <param name="supportEws">EWSをサポートするかどうか</param>
        /// <returns></returns>
        public ErrorId ImportDevice(Guid parentId, string ipAddr, string user, string password, string pjlink_password, string modelName, string deviceName, bool supportEws)
        {
            // Nine entries with supportEws last, whereas AddProjector sends it second. Each
            // request has its own fixed order on the receiving side.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                parentId,
                ipAddr,
                user,
                password,
                pjlink_password,
                modelName,
                deviceName,
                supportEws,
            };

            try
            {
                object[] ret_param;
                
                // Only the status is returned. Any matching by IP address described in the summary
                // happens on the receiver.
                this._pipeClient.SendData("ImportDevice", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// デバイスの接続状態を取得する
        /// </summary>
        /// <param name="deviceId">GetDeviceId</param>
        /// <param name="isCommunicate">接続状態（True：接続 False:未接続）</param>
        /// <returns></returns>
        public ErrorId IsCommunicateDevice(Guid deviceId, out bool isCommunicate)
        {
            // The session ID comes first, then the device whose link state is asked for.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                deviceId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("IsCommunicateDevice", out ret_param, parameters);
                // The bool unbox throws on null or another type. That is caught and reported as a
                // pipe failure.
                isCommunicate = (bool)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                // false on failure is the same value as "not connected", so callers must check the
                // ErrorId first.
                isCommunicate = false;

                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// ユーザー認証　
        /// </summary>
        /// <param name="userName">ユーザー名</param>
        /// <param name="password">パスワード</param>
        /// <param name="auth">権限　</param>
        /// <param name="deviceId">対象プロジェクタId</param>
        /// <returns></returns>
        public ErrorId IsExistUser(string userName, string password, out UserAuth auth, out Guid deviceId)
        {
            // User name and password are sent as given, with no hashing in this method, unlike
            // SetAdministratorPassword.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                userName,
                password
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("IsExistUser", out ret_param, parameters);
                // The UserAuth level is read from index 1 and the device ID from index 2. Both
                // must be present for the call to succeed.
                auth = (UserAuth)ret_param[1];
                deviceId = (Guid)ret_param[2];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                // The fallback is the Guest level with no device.
                auth = UserAuth.Guest;
                deviceId = Guid.Empty;

                return ErrorId.FailedCommunicationNamedPipe;

            }
        }

        /// <summary>
        /// ノードを移動する
        /// </summary>
        /// <param name="targetId">移動先のグループID</param>
        /// <param name="nodeId">移動するグループ/プロジェクタID</param>
        /// <returns></returns>
        public ErrorId MoveNode(Guid targetId, Guid nodeId)
        {
            // The destination group comes first and the moved node second. Both are Guids, so
            // swapped arguments still compile.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                targetId,
                nodeId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("MoveNode", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// 監視カメラからのストリーム情報を取得する
        /// </summary>
        /// <param name="deviceId">DeviceId</param>
        /// <param name="networkCameraId">監視カメラのCameraId</param>
        /// <param name="imagePath">画像を保存しているパス</param>
        /// <returns></returns>
        public ErrorId NetworkCameraGetImage(Guid deviceId, Guid networkCameraId, out string imagePath)
        {
            // Three entries: session, device, then camera ID.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                deviceId,
                networkCameraId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("NetworkCameraGetImage", out ret_param, parameters);

                // The path string comes from index 1; a null entry passes the string cast
                // unchanged.
                imagePath = (string)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                // string.Empty on failure, so an empty path does not prove a successful call.
                imagePath = string.Empty;

                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// コマンド一覧画面の登録を完了時に呼び出すと
        /// 最新のスケジュール情報でMmcsProjectorScheduleServiceを再起動する
        /// </summary>
        /// <returns></returns>
        public ErrorId NotifySetCommandScheduleToIxritecScheduler()
        {
            // Only the session ID is sent. Per the summary, this is meant to be called after
            // schedule data has been saved.
            object[] parameters =
            {
                AppCommSender._specialSessionId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("NotifySetCommandScheduleToIxritecScheduler", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// SignalControllerの状態を問い合わせる
        /// </summary>
        /// <param name="type">問い合わせの種類</param>
        /// <param name="info">SignalControllerの状態</param>
        /// <returns></returns>
        public ErrorId QueryState(QueryStateRequestType type, out QueryStateInfo info)
        {
            // The QueryStateRequestType value travels after the session ID.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                type
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("QueryState", out ret_param, parameters);
                // The state object is read from index 1.
                info = (QueryStateInfo)ret_param[1];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                info = null;

                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// 监视摄像机的图像信息取得
        /// </summary>
        /// <param name="deviceId">DeviceId</param>
        /// <param name="imagePath">图像文件的路径</param>
        /// <returns></returns>
        public ErrorId RemotePreviewGetImage(Guid deviceId, out string imagePath, out int status)
        {
            // Only the session and device IDs are sent, with no camera ID, unlike
            // NetworkCameraGetImage.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                deviceId
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("RemotePreviewGetImage", out ret_param, parameters);

                // The path comes from index 1 and a status number from index 2. The meaning of the
                // status values is left to the receiver.
                imagePath = (string)ret_param[1];
                status = (int)ret_param[2];

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                imagePath = string.Empty;
                // 0 is used for status on failure, together with an empty path.
                status = 0;

                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// デバイス制御要求
        /// </summary>
        /// <param name="list">要求リスト</param>
        /// <returns></returns>
        public ErrorId RequestDeviceControl(List<ControlRequest> list)
        {
            // The whole request list goes as one entry, so an empty or null list is still sent as
            // a two-entry request.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                list
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("RequestDeviceControl", out ret_param, parameters);
                

                // Only a status comes back. This call's reply carries no ControlResponse list;
                // GetDeviceControlResult reads results through its own request.
                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// SetAdministratorPassword
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public ErrorId SetAdministratorPassword(string password)
        {
            // Null or empty input returns EmptyPassword at once, without touching the pipe.
            if (string.IsNullOrEmpty(password)) return ErrorId.EmptyPassword;

            // The value sent is the result of SHA256.Encrypt, not the password as given.
            string passwordEncrypt = SHA256.Encrypt(password);

            // The payload holds only the encrypted password, with no session ID in front.
            object[] parameters =
            {
                passwordEncrypt
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("SetAdministratorPassword", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }

        }

        /// <summary>
        /// SetGeneralSetting
        /// </summary>
        /// <param name="before"></param>
        /// <param name="changed"></param>
        /// <returns></returns>
        public ErrorId SetGeneralSetting(GeneralSetting before, GeneralSetting changed)
        {
            // Both the earlier and the new settings are sent, earlier first, so the receiver gets
            // both versions.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                before,
                changed
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("SetGeneralSetting", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;
            }

        }


        /// <summary>
        /// SetGeoCukConfiguration
        /// </summary>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public ErrorId SetGeoCukConfiguration(string user, string password)
        {
            // User and password are sent as given, after the session ID.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                user,
                password
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("SetGeoCukConfiguration", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }

        }


        /// <summary>
        /// SetGeoCukMisalignment　
        /// </summary>
        /// <param name="CukProjectName"></param>
        /// <param name="ApplicationID"></param>
        /// <param name="AdjustmentItems"></param>
        /// <returns></returns>
        public ErrorId SetGeoCukMisalignment(string CukProjectName, int ApplicationID, int AdjustmentItems = 0)
        {
            // Callers that omit AdjustmentItems send 0 in the last slot.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                CukProjectName,
                ApplicationID,
                AdjustmentItems
            };

            try
            {
                object[] ret_param;

                // The request name matches the method name here; compare
                // SetGeoCukMisalignmentRequest.
                this._pipeClient.SendData("SetGeoCukMisalignment", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }

        }


        /// <summary>
        /// SetGeoCukMisalignmentRequest
        /// </summary>
        /// <param name="cukProjectName"></param>
        /// <param name="applicationID"></param>
        /// <param name="AdjustmentItems"></param>
        /// <returns></returns>
        public ErrorId SetGeoCukMisalignmentRequest(string cukProjectName, int applicationID, int AdjustmentItems = 0)
        {
            // The payload has the same four-entry layout as SetGeoCukMisalignment.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                cukProjectName,
                applicationID,
                AdjustmentItems
            };

            try
            {
                object[] ret_param;

                // Sent under the request name SetGeoCukMisalignmentDetail, not the method's own
                // name, so the receiver handles it as that request.
                this._pipeClient.SendData("SetGeoCukMisalignmentDetail", out ret_param, parameters);

                return (ErrorId)ret_param[0];
            }
            catch (Exception)
            {

                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// SetGeoCukRecalibration
        /// </summary>
        /// <param name="cukProjectName"></param>
        /// <param name="applicationID"></param>
        /// <param name="adjustmentItems"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public ErrorId SetGeoCukRecalibration(string cukProjectName, int applicationID, int adjustmentItems = 0, int target = 0)
        {
            // Five entries. adjustmentItems and target default to 0 when callers omit them.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                cukProjectName,
                applicationID,
                adjustmentItems,
                target
            };

            try
            {
                object[] ret_param;

                // Only the status is returned.
                this._pipeClient.SendData("SetGeoCukRecalibration", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {

                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// GwServerInfo情報更新　
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public ErrorId SetGwServerInfo(GwServerInfo info)
        {
            // The GwServerInfo object is the only entry; no session ID is sent.
            object[] parameters =
            {
                info
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("SetGwServerInfo", out ret_param, parameters);

                return (ErrorId)ret_param[0];
            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;
            }
        }


        /// <summary>
        /// SetGwSetting　
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public ErrorId SetGwSetting(GwSetting setting)
        {
            // The setting is the only entry, again with no session ID.
            object[] parameters =
            {
                setting
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("SetGwSetting", out ret_param, parameters);

                return (ErrorId)ret_param[0];
            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;
            }
        }


        /// <summary>
        /// ロケーション情報設定　SetLocationInfo
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public ErrorId SetLocationInfo(GwServerInfo info)
        {
            // This takes the same GwServerInfo type as SetGwServerInfo and the same one-entry
            // layout. Only the request name differs.
            object[] parameters =
            {
                info
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("SetLocationInfo", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }

        }


        /// <summary>
        /// MMCS予約登録情報　更新
        /// </summary>
        /// <param name="infos"></param>
        /// <returns></returns>
        public ErrorId SetIxritecCommandScheduleInfo(List<CommandListScheduleInfo> infos)
        {
            // Session ID, then the whole schedule list as one entry.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                infos            
            };

            try
            {
                object[] ret_param;

                // The reply is read for its status only.
                this._pipeClient.SendData("SetIxritecCommandScheduleInfo", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// MMCSからRMIA予約一覧を登録する
        /// </summary>
        /// <param name="infos">予約一覧</param>
        /// <returns></returns>
        public ErrorId SetIxritecToRMIAScheduleListInfo(List<CommandListScheduleInfo> infos)
        {
            // Same layout as SetIxritecCommandScheduleInfo, but under a different request name.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                infos
            };

            // The receiver tells this apart from SetIxritecCommandScheduleInfo only by the request
            // name.
            try
            {
                object[] ret_param;

                // Only the status is read back.
                this._pipeClient.SendData("SetIxritecToRMIAScheduleListInfo", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// SetNotifySetting　
        /// </summary>
        /// <param name="before"></param>
        /// <param name="changed"></param>
        /// <returns></returns>
        public ErrorId SetNotifySetting(NotifySetting before, NotifySetting changed)
        {
            // The earlier settings come before the changed ones, as in SetGeneralSetting.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                before,
                changed
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("SetNotifySetting", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;
            }

        }


        /// <summary>
        /// SetUpdateIxritecCommandScheduleInfo　
        /// </summary>
        /// <param name="action"></param>
        /// <param name="infos"></param>
        /// <returns></returns>
        public ErrorId SetUpdateIxritecCommandScheduleInfo(int action, List<CommandListScheduleInfo> infos)
        {
            // The order is session, action, list, mirroring the reply layout of
            // GetUpdateIxritecCommandScheduleInfo.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                action,
                infos
            };

            try
            {
                object[] ret_param;

                // The reply is read for its status only; the list is not returned.
                this._pipeClient.SendData("SetUpdateIxritecCommandScheduleInfo", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// プロジェクタ情報取得ジョブの遅延更新制御を停止すると共に
        ///　プロジェクタの遅延更新制御日時を変更
        /// </summary>
        /// <param name="delayMinute">指定日時（単位：分）</param>
        /// <param name="nextTiming">次回更新タイミング</param>
        /// <returns>成否</returns>
        public ErrorId StopAndDelayUpdateProjectorInfo(int delayMinute, out string nextTiming)
        {
            // The same two-entry layout as DelayUpdateProjectorInfo, with delayMinute unchecked
            // here.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
                delayMinute
            };

            try
            {
                object[] ret_param;

                // The next timing comes from index 1. A null entry passes through as null, while
                // failure yields string.Empty.
                this._pipeClient.SendData("StopAndDelayUpdateProjectorInfo", out ret_param, parameters);
                nextTiming = (string)ret_param[1];

                return (ErrorId)ret_param[0];
            }
            catch (Exception)
            {
                nextTiming = string.Empty;
                return ErrorId.FailedCommunicationNamedPipe;
            }
        }
        

        /// <summary>
        /// プロジェクタ情報取得ジョブの遅延更新制御を停止
        /// </summary>
        /// <returns>成否</returns>
        public ErrorId StopUpdateProjectorInfo()
        {
            // Only the session ID is sent, with no delay value, unlike
            // StopAndDelayUpdateProjectorInfo.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId
            };

            try
            {
                object[] ret_param;
                
                this._pipeClient.SendData("StopUpdateProjectorInfo", out ret_param, parameters);

                return (ErrorId)ret_param[0];
                
            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;
            }
        }
        

        /// <summary>
        /// すべてプロジェクタ情報を更新する
        /// </summary>
        /// <returns></returns>
        public ErrorId UpdateAllProjectorInfo()
        {
            // Only the session ID is sent; no device list is given.
            object[] parameters =
            {
                AppCommSender._specialSessionId
            };

            try
            {
                object[] ret_param;
                // Compare UpdateProjectorInfo, which sends an explicit list of device IDs instead.
                this._pipeClient.SendData("UpdateAllProjectorInfo", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// プロジェクタ情報を異機種交換する
        /// </summary>
        /// <param name="targetId">プロジェクタID</param>
        /// <param name="ipAddr">検索したいIPアドレス</param>
        /// <param name="user">変更するプロジェクタのユーザー名</param>
        /// <param name="password">変更するプロジェクタのパスワード</param>
        /// <param name="pjlink_password">変更するプロジェクタのPJLinkパスワード</param>
        /// <param name="modelName">変更するプロジェクタのモデル名</param>
        /// <param name="deviceName">変更するプロジェクタの機種名</param>
        /// <param name="memo1">メモ1</param>
        /// <param name="memo2">メモ2</param>
        /// <returns></returns>
        public ErrorId UpdateDifferentDeviceInfo(Guid targetId, string ipAddr, string user, string password, string pjlink_password, string modelName, string deviceName, string memo1, string memo2)
        {
            // Ten entries. The memo fields follow deviceName, and there is no supportEws entry,
            // unlike ImportDevice.
            object[] parameters =
            {
                AppCommSender._specialSessionId,
                targetId,
                ipAddr,
                user,
                password,
                pjlink_password,
                modelName,
                deviceName,
                memo1,
                memo2
            };

            try
            {
                object[] ret_param;

                // Only the status comes back.
                this._pipeClient.SendData("UpdateDifferentDeviceInfo", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }
        }


        /// <summary>
        /// プロジェクタ情報を更新する
        /// </summary>
        /// <param name="deviceList">更新したいプロジェクタのIdのリスト</param>
        /// <returns>成否</returns>
        public ErrorId UpdateProjectorInfo(List<Guid> deviceList)
        {
            // The device list goes as one entry. An empty list is still sent, and what it means is
            // up to the receiver.
            object[] parameters = new object[]
            {
                AppCommSender._specialSessionId,
                deviceList
            };

            try
            {
                object[] ret_param;

                this._pipeClient.SendData("UpdateProjectorInfo", out ret_param, parameters);

                return (ErrorId)ret_param[0];

            }
            catch (Exception)
            {
                return ErrorId.FailedCommunicationNamedPipe;

            }

        }


        /// <summary>
        /// ライセンスのアクティベーションキーが利用可能でない場合エラーを返す。
        /// あるいは取得に失敗した場合エラーを返す。
        /// </summary>
        /// <returns>成否</returns>
        public ErrorId IsActivationExpireSoon()
        {
            // The whole check runs inside one try, so an exception thrown by either nested call,
            // or while reading the returned objects, is logged and turns into FailedAccessDB.
            try
            {
                // まずはアクティベーションの種類を取得する
                LicenseType licenseStatus;

                // GetLicenseStatus catches its own pipe errors. So a pipe failure arrives here as
                // FailedCommunicationNamedPipe and is returned unchanged by the next line, not as
                // FailedAccessDB.
                ErrorId retAct = this.GetLicenseStatus(out licenseStatus);

                // A failing code stops the check before licenseStatus is looked at, so the None
                // fallback is never inspected.
                if (retAct != ErrorId.Success) return retAct;


                // ライセンスの場合、ステータスを確認する。
                if (licenseStatus == LicenseType.License)
                {
                    // ライセンスのステータスを取得する
                    RemoteActivationInfo activationInfo;
                    // Only reached for LicenseType.License; trial and other types skip the
                    // activation details and go straight to Success.
                    retAct = this.GetActivationInfo(out activationInfo);

                    // A failing code is passed on as is, before activationInfo, which is null on
                    // failure, is used.
                    if (retAct != ErrorId.Success) return retAct;

                    // ステータスを確認する
                    if (activationInfo.Status != ActivateStatus.Available) return ErrorId.NotAvailableActivationKey;


                    // ３０日後と有効期限を比較する

                    DateTime date = DateTime.Today.AddDays(30);

                    // If activationInfo is null despite a Success code, reading its Status throws.
                    // The catch then logs it and the method returns FailedAccessDB.
                    int num = 0;

                    // CompareTo is negative when the date 30 days ahead is earlier than
                    // LimitDateValue, zero when equal and positive when later. For example, a
                    // limit 10 days from today gives a positive result, and a limit 45 days away
                    // gives a negative one.
                    num = date.CompareTo(activationInfo.LimitDateValue);


                }

                // Reached directly for any non-License type, and for License once the activation
                // status is Available.
                return ErrorId.Success;
            }
            catch (Exception e)
            {
                // The exception is passed to Logger.Instance.WriteTrace and not rethrown, so
                // control falls through to the final return.
                Logger.Instance.WriteTrace(e);
            }

            // Only reached from the catch, because every path inside the try returns.
            return ErrorId.FailedAccessDB;
        }

        /// <summary>
        /// Used only to build the second entry of the GetProjectorList and GetProjectorTree
        /// payloads. Its result depends only on the session ID passed in.
        /// </summary>
        private ClientSoftwareType getClientType(Guid session_id)
        {
            // The session ID maps to a client type. None means the ID is not a registered special
            // session, and that case is treated as the IXRITEC client.
            ClientSoftwareType clientType = SpecialSessionIdDefinition.GetClientType(session_id);
            // With the class's own session ID, this returns whatever SpecialSessionIdDefinition
            // maps it to. Only when that lookup gives None does control reach the IXRITEC fallback
            // below.
            if (ClientSoftwareType.None != clientType) return clientType;
            //MMCSの場合
            return ClientSoftwareType.IXRITEC;
        }

        /// <summary>
        /// Assigned once in the constructor and never replaced, so all requests from one instance
        /// go over the same client.
        /// </summary>
        private readonly PipeClient _pipeClient;


        /// <summary>
        /// 特殊セッションID
        /// </summary>
        private static readonly Guid _specialSessionId = SpecialSessionIdDefinition.IXRITEC_SESSION_ID;
    }
}
