/*
 * Receives two-way requests over a named pipe, each made of a method name and an object array of
 * arguments, and answers with an object array. One eagerly created instance owns the pipe server,
 * an AwsRemoteServer that serves most requests, and the shared GwSettingManager behind the gateway
 * setting requests. No request is served until Start has created the pipe server and hooked
 * RecieveData, which sends each name to the private handler of the same name. Each handler unboxes
 * its arguments by position, calls the service or setting manager, and returns a new array with a
 * result code first and any output values after it. The defaults written into that array before
 * the call are what the client receives when an argument is missing or of the wrong type, or when
 * a call throws.
 */
using System;
using System.Collections.Generic;
using NamedPipe.Server;
using NamedPipe.Common;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.ProjectorInformation;
using TALTEREL.UserList;
using TALTEREL.GatewayConfig;

namespace TALTEREL.AppCommunicator
{
	/// <summary>
	/// AppCommReciever.
	/// </summary>
	public class AppCommReciever
	{
		/// <summary>
		/// AppCommReciever インスタンス.
		/// </summary>
		public static AppCommReciever Instance
		{
			// Returns the object built by the static field initializer, so every caller that goes
			// through this property shares one pipe server and one service object.
			get { return _instance; }
		}

		/// <summary>
		/// AppCommReciever インスタンス.
		/// </summary>
		private static AppCommReciever _instance = new AppCommReciever();

		/// <summary>
		/// ゲートウェイ設定管理
		/// </summary>
		private Controller.GwSettingManager _gsm = Controller.GwSettingManager.Instance;

		/// <summary>
		/// ゲートウェイサービス.
		/// </summary>
		private RemoteServer.AwsRemoteServer _service = new RemoteServer.AwsRemoteServer();

		/// <summary>
		/// 名前付きパイプサーバ.
		/// </summary>
		private PipeServer _server;

		/// <summary>
		/// 名前付きパイプサーバー起動.
		/// </summary>
		public void Start()
		{
			// A second Start while the server exists leaves the running server and its one handler
			// subscription untouched.
			if (this._server == null)
			{
				// The server is created under the AwsAppCommReciever name from PipeServer.Name.
				this._server = new PipeServer(PipeServer.Name.AwsAppCommReciever, 10);
				// Two-way requests are routed to RecieveData, and the array it returns is the
				// reply for that request.
				this._server.OnReceiveTwoway += new PipeServer.ReceiveEventHandler(RecieveData);
			}
		}

		/// <summary>
		/// 名前付きパイプサーバー停止.
		/// </summary>
		public void Stop()
		{
			// Stop before Start, or a second Stop, finds no server and does nothing.
			if (this._server != null)
			{
				// The server is stopped before the reference is dropped; clearing the field
				// afterwards is what lets a later Start build a fresh server.
				this._server.StopServer();
				this._server = null;
			}
		}

		/// <summary>
		/// 受信メソッド.
		/// </summary>
		/// <param name="methodName">名前付きパイプで受け取ったメッセージ.</param>
		/// <param name="reqData">クライアントから引数.</param>
		/// <returns>IPCサービスの戻り値.</returns>
		private object[] RecieveData(string methodName, object[] reqData)
		{
			// 名前付きパイプで受け取った文字列に合致するメソッドの戻り値を返す

			switch (methodName)
			{
			// Each case calls the handler of the same name. A C# string switch compares exactly
			// and with case, so a name that differs only in letter case falls through to the
			// default branch.
			case "AddGroup":
				return AddGroup(reqData);
			case "AddProjector":
				return AddProjector(reqData);
			case "AddRmiaGroup":
				return AddRmiaGroup(reqData);
			case "ChangeDeviceAccountSetting":
				return ChangeDeviceAccountSetting(reqData);
			case "ChangeDeviceSetting":
				return ChangeDeviceSetting(reqData);
			case "ChangeDigitalLinkSwitcherInfo":
				return ChangeDigitalLinkSwitcherInfo(reqData);
			case "ChangeDioSetting":
				return ChangeDioSetting(reqData);
			case "ChangeGroup":
				return ChangeGroup(reqData);
			case "ChangeNetworkCameraInfo":
				return ChangeNetworkCameraInfo(reqData);
			case "ChangeProjector":
				return ChangeProjector(reqData);
			case "ChangeRmiaGroup":
				return ChangeRmiaGroup(reqData);
			case "DelayUpdateProjectorInfo":
				return DelayUpdateProjectorInfo(reqData);
			case "DeleteDigitalLinkSwitcherInfo":
				return DeleteDigitalLinkSwitcherInfo(reqData);
			case "DeleteHistory":
				return DeleteHistory(reqData);
			case "DeleteNetworkCameraInfo":
				return DeleteNetworkCameraInfo(reqData);
			case "DeleteNode":
				return DeleteNode(reqData);
			case "GetActivationInfo":
				// Handlers without parameters never read reqData, so for these names the client
				// may send null or any array.
				return GetActivationInfo();
			case "GetAdministratorPassword":
				return GetAdministratorPassword();
			case "GetApplicationInfo":
				return GetApplicationInfo();
			case "GetAroundDeviceInfo":
				return GetAroundDeviceInfo(reqData);
			case "GetDefinitionInfo":
				return GetDefinitionInfo(reqData);
			case "GetDeviceControlResult":
				return GetDeviceControlResult(reqData);
			case "GetGeneralSetting":
				return GetGeneralSetting(reqData);
			case "GetGeoCukAdjustResult":
				return GetGeoCukAdjustResult(reqData);
			case "GetGeoCukAdjustmentHistory":
				return GetGeoCukAdjustmentHistory(reqData);
			case "GetGeoCukConfiguration":
				return GetGeoCukConfiguration(reqData);
			case "GetGeoCukProjectList":
				return GetGeoCukProjectList(reqData);
			case "GetGeoCukRMIAInformation":
				return GetGeoCukRMIAInformation(reqData);
			case "GetGwServerInfo":
				// These two gateway getters read from the settings manager instead of the remote
				// service.
				return GetGwServerInfo();
			case "GetGwSetting":
				return GetGwSetting();
			case "GetLanguage":
				return GetLanguage();
			case "GetLastUpdateDate":
				return GetLastUpdateDate(reqData);
			case "GetLicenseStatus":
				return GetLicenseStatus();
			case "GetMaintenanceInfo":
				return GetMaintenanceInfo(reqData);
			case "GetIxritecCommandScheduleInfo":
				return GetIxritecCommandScheduleInfo(reqData);
			case "GetNotifySetting":
				return GetNotifySetting(reqData);
			case "GetNumberUnreadErrorLog":
				return GetNumberUnreadErrorLog(reqData);
			case "GetProjector":
				return GetProjector(reqData);
			case "GetProjectorError":
				return GetProjectorError(reqData);
			case "GetProjectorErrorPlus":
				return GetProjectorErrorPlus(reqData);
			case "GetProjectorList":
				return GetProjectorList(reqData);
			case "GetProjectorTree":
				return GetProjectorTree(reqData);
			case "GetPushNotificationStatus":
				return GetPushNotificationStatus(reqData);
			case "GetSystemHistory":
				return GetSystemHistory(reqData);
			case "GetUpdateIxritecCommandScheduleInfo":
				return GetUpdateIxritecCommandScheduleInfo(reqData);
			case "ImportDevice":
				return ImportDevice(reqData);
			case "IsCommunicateDevice":
				return IsCommunicateDevice(reqData);
			case "IsExistUser":
				return IsExistUser(reqData);
			case "MoveNode":
				return MoveNode(reqData);
			case "NetworkCameraGetImage":
				return NetworkCameraGetImage(reqData);
			case "NotifySetCommandScheduleToIxritecScheduler":
				return NotifySetCommandScheduleToIxritecScheduler(reqData);
			case "QueryState":
				return QueryState(reqData);
			case "RemotePreviewGetImage":
				return RemotePreviewGetImage(reqData);
			case "RequestDeviceControl":
				return RequestDeviceControl(reqData);
			case "SetAdministratorPassword":
				return SetAdministratorPassword(reqData);
			case "SetGeneralSetting":
				return SetGeneralSetting(reqData);
			case "SetGeoCukConfiguration":
				return SetGeoCukConfiguration(reqData);
			case "SetGeoCukMisalignment":
				return SetGeoCukMisalignment(reqData);
			case "SetGeoCukMisalignmentDetail":
				return SetGeoCukMisalignmentDetail(reqData);
			case "SetGeoCukRecalibration":
				return SetGeoCukRecalibration(reqData);
			case "SetGwServerInfo":
				return SetGwServerInfo(reqData);
			case "SetGwSetting":
				return SetGwSetting(reqData);
			case "SetLocationInfo":
				return SetLocationInfo(reqData);
			case "SetIxritecCommandScheduleInfo":
				return SetIxritecCommandScheduleInfo(reqData);
			case "SetIxritecToRMIAScheduleListInfo":
				return SetIxritecToRMIAScheduleListInfo(reqData);
			case "SetNotifySetting":
				return SetNotifySetting(reqData);
			case "SetUpdateIxritecCommandScheduleInfo":
				return SetUpdateIxritecCommandScheduleInfo(reqData);
			case "StopAndDelayUpdateProjectorInfo":
				return StopAndDelayUpdateProjectorInfo(reqData);
			case "StopUpdateProjectorInfo":
				return StopUpdateProjectorInfo(reqData);
			case "UpdateAllProjectorInfo":
				return UpdateAllProjectorInfo(reqData);
			case "UpdateDifferentDeviceInfo":
				return UpdateDifferentDeviceInfo(reqData);
			case "UpdateProjectorInfo":
				return UpdateProjectorInfo(reqData);
			default:
				// An unknown name returns null rather than an array, so there is no result code to
				// read; every named handler returns a non-null array.
				return null;
			}
		}

		/// <summary>
		/// グループの追加.
		/// </summary>
		/// <param name="data">Guid(node),Guid(to),string,string,bool</param>
		/// <returns>ErrorId,Guid</returns>
		private object[] AddGroup(object[] data)
		{
			// Slot 0 starts as ERR_INVALID_PARAMETER and slot 1 as Guid.Empty. A failed unbox, a
			// data array that is too short, a null data array or an exception from the service
			// leaves both slots as they are, so the client sees an invalid-parameter code and no
			// new id.
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, Guid.Empty };
			try
			{
				Guid addedNodeId;
				// Arguments are unboxed strictly by position and extra elements are ignored. A
				// null in a Guid or bool slot throws on unboxing, while a null in a string slot
				// casts to null and is forwarded as null.
				res[0] = _service.AddGroup((Guid)data[0], (Guid)data[1], (string)data[2], (string)data[3], (bool)data[4], out addedNodeId);
				// The out id is copied only after the service returns, so it holds whatever the
				// service assigned, even when slot 0 carries a failure code.
				res[1] = addedNodeId;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// プロジェクタの追加.
		/// </summary>
		/// <param name="data">Guid,Guid,bool,string,string,string,string,string,string,RemoteAroundDeviceInfo</param>
		/// <returns>object[]</returns>
		private object[] AddProjector(object[] data)
		{
			// The reply has one slot: the service's result code. No id of the added projector
			// comes back.
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// data needs at least ten elements. data[9] is a reference-type cast, so null
				// passes through to the service, but an object of another type throws and keeps
				// the default code.
				res[0] = _service.AddProjector((Guid)data[0], (Guid)data[1], (bool)data[2], (string)data[3], (string)data[4], (string)data[5],
											   (string)data[6], (string)data[7], (string)data[8], (RemoteAroundDeviceInfo)data[9]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// RMIAグループの追加.
		/// </summary>
		/// <param name="data">Guid(node),Guid(to),string,string,string,RmiaPeripheralCategory</param>
		/// <returns>ErrorId,Guid</returns>
		private object[] AddRmiaGroup(object[] data)
		{
			// Same two-slot shape and defaults as AddGroup. If data[5] fails to unbox to
			// RmiaPeripheralCategory, both defaults remain.
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, Guid.Empty };
			try
			{
				Guid addedNodeId;
				res[0] = _service.AddRmiaGroup((Guid)data[0], (Guid)data[1], (string)data[2], (string)data[3], (string)data[4], (RmiaPeripheralCategory)data[5], out addedNodeId);
				res[1] = addedNodeId;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// デバイスのアカウント設定の変更.
		/// </summary>
		/// <param name="data">Guid(node),Guid(device),string(admin),string(user),string(presenter)</param>
		/// <returns>ErrorId</returns>
		private object[] ChangeDeviceAccountSetting(object[] data)
		{
			// The three strings after the node and device ids are forwarded in the order admin,
			// user, presenter. Nothing here checks or reorders them.
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				res[0] = _service.ChangeDeviceAccountSetting((Guid)data[0], (Guid)data[1], (string)data[2], (string)data[3], (string)data[4]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// デバイス設定の変更.
		/// </summary>
		/// <param name="data">Guid(node),Guid(device),SignalControlMode</param>
		/// <returns>ErrorId</returns>
		private object[] ChangeDeviceSetting(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// The SignalControlMode in data[2] is forwarded without any range check.
				res[0] = _service.ChangeDeviceSetting((Guid)data[0], (Guid)data[1], (SignalControlMode)data[2]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// ディジタルリンク・スイッチャ情報の変更.
		/// </summary>
		/// <param name="data">Guid(node),Guid(device),RemoteDigitalLinkSwitcherInfo</param>
		/// <returns>ErrorId</returns>
		private object[] ChangeDigitalLinkSwitcherInfo(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// The info object is forwarded as cast, so a null in data[2] reaches the service
				// as null.
				res[0] = _service.ChangeDigitalLinkSwitcherInfo((Guid)data[0], (Guid)data[1], (RemoteDigitalLinkSwitcherInfo)data[2]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// Dio設定の変更.
		/// </summary>
		/// <param name="data">Guid(node),Guid(device),Guid(peripheral),RemoteDioSetting</param>
		/// <returns>ErrorId</returns>
		private object[] ChangeDioSetting(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// Node, device and peripheral ids must all be boxed Guids, followed by the
				// RemoteDioSetting in data[3].
				res[0] = _service.ChangeDioSetting((Guid)data[0], (Guid)data[1], (Guid)data[2], (RemoteDioSetting)data[3]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// グループの変更.
		/// </summary>
		/// <param name="data">Guid,Guid,string,string,bool</param>
		/// <returns>object[]</returns>
		private object[] ChangeGroup(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// Arguments have the same shape as AddGroup's two Guids, two strings and a bool,
				// but the reply carries only the result code.
				res[0] = _service.ChangeGroup((Guid)data[0], (Guid)data[1], (string)data[2], (string)data[3], (bool)data[4]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// ネットワークカメラ情報の変更.
		/// </summary>
		/// <param name="data">Guid(node),Guid(device),RemoteNetworkCameraInfo,bool</param>
		/// <returns>ErrorId,Guid</returns>
		private object[] ChangeNetworkCameraInfo(object[] data)
		{
			// Two-slot reply: the result code and the camera info id reported by the service. The
			// id stays Guid.Empty if anything throws.
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, Guid.Empty };
			try
			{
				Guid resNetworkCameraInfoId;
				// The bool in data[3] is passed as the fourth argument, and the service decides
				// its effect.
				res[0] = _service.ChangeNetworkCameraInfo((Guid)data[0], (Guid)data[1], (RemoteNetworkCameraInfo)data[2], (bool)data[3], out resNetworkCameraInfoId);
				res[1] = resNetworkCameraInfoId;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// プロジェクタの変更.
		/// </summary>
		/// <param name="data">Guid,Guid,bool,string,string,string,string,string,string</param>
		/// <returns>object[]</returns>
		private object[] ChangeProjector(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// Uses data[0] through data[8], the same leading arguments as AddProjector without
				// the trailing RemoteAroundDeviceInfo, so nine elements are enough.
				res[0] = _service.ChangeProjector((Guid)data[0], (Guid)data[1], (bool)data[2], (string)data[3], (string)data[4], (string)data[5],
												  (string)data[6], (string)data[7], (string)data[8]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// RMIAグループの変更.
		/// </summary>
		/// <param name="data">Guid(parent),Guid(node),string,string,string,RmiaPeripheralCategory</param>
		/// <returns>ErrorId</returns>
		private object[] ChangeRmiaGroup(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// data[0] is the parent id and data[1] the node being changed. The three strings
				// and the category follow in the same positions as in AddRmiaGroup's arguments.
				res[0] = _service.ChangeRmiaGroup((Guid)data[0], (Guid)data[1], (string)data[2], (string)data[3], (string)data[4], (RmiaPeripheralCategory)data[5]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// プロジェクタ最新情報に更新.
		/// </summary>
		/// <param name="data">Guid(group),int</param>
		/// <returns>ErrorId,string(projectorId)</returns>
		private object[] DelayUpdateProjectorInfo(object[] data)
		{
			// Slot 1 starts as string.Empty, so a thrown exception yields an empty projector id.
			// After a normal return, slot 1 holds whatever string the service assigned, which may
			// be null.
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, string.Empty };
			try
			{
				string projectorId;
				// data[1] must be a boxed int. A boxed long or short with the same value, such as
				// 5L, fails to unbox to int, and the reply keeps both defaults.
				res[0] = _service.DelayUpdateProjectorInfo((Guid)data[0], (int)data[1], out projectorId);
				res[1] = projectorId;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// ディジタルリンク・スイッチャ情報の削除.
		/// </summary>
		/// <param name="data">Guid(node),Guid(device),Guid(peripheral)</param>
		/// <returns>ErrorId</returns>
		private object[] DeleteDigitalLinkSwitcherInfo(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// All three ids are required as boxed Guids. The reply holds only the result code.
				res[0] = _service.DeleteDigitalLinkSwitcherInfo((Guid)data[0], (Guid)data[1], (Guid)data[2]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// 履歴の削除.
		/// </summary>
		/// <param name="data">Guid</param>
		/// <returns>ErrorId</returns>
		private object[] DeleteHistory(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// Only data[0] is read, and any further elements are ignored.
				res[0] = _service.DeleteHistory((Guid)data[0]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// ネットワークカメラ情報の削除.
		/// </summary>
		/// <param name="data">Guid(node),Guid(device),Guid(networkCameraInfo)</param>
		/// <returns>ErrorId</returns>
		private object[] DeleteNetworkCameraInfo(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// The camera info id in data[2] is forwarded after the node and device ids.
				res[0] = _service.DeleteNetworkCameraInfo((Guid)data[0], (Guid)data[1], (Guid)data[2]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// ツリーからノードの削除.
		/// </summary>
		/// <param name="data">Guid(node),Guid(delete)</param>
		/// <returns>ErrorId</returns>
		private object[] DeleteNode(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// data[1] is the node to delete and data[0] is forwarded ahead of it as the doc's
				// node id.
				res[0] = _service.DeleteNode((Guid)data[0], (Guid)data[1]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// アクティベーション 情報取得.
		/// </summary>
		/// <returns>object[]</returns>
		private object[] GetActivationInfo()
		{
			// The service result has no code, so success is decided here. A non-null info sets
			// ERR_SUCCESS, while a null result keeps ERR_INVALID_PARAMETER with a null payload. A
			// client therefore cannot tell a null result apart from a thrown exception.
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				RemoteActivationInfo info = _service.GetActivationInfo();
				if (info != null)
				{
					res[0] = ErrorId.ERR_SUCCESS;
					res[1] = info;
				}
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// 管理者パスワードの取得.
		/// </summary>
		/// <returns>string</returns>
		private object[] GetAdministratorPassword()
		{
			// The one-slot array starts as null and carries no result code. The reply is the
			// password value itself, and it stays null if the service throws.
			object[] res = new object[1];
			try
			{
				res[0] = _service.GetAdministratorPassword();
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// アプリケーション情報の取得.
		/// </summary>
		private object[] GetApplicationInfo()
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				// Same rule as GetActivationInfo: only a non-null info turns the default code into
				// ERR_SUCCESS.
				RemoteApplicationInfo info = _service.GetApplicationInfo();
				if (info != null)
				{
					res[0] = ErrorId.ERR_SUCCESS;
					res[1] = info;
				}
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// ノードの環境情報取得.
		/// </summary>
		/// <param name="data">Guid(group),Guid(node)</param>
		/// <returns>ErrorId,RemoteAroundDeviceInfo</returns>
		private object[] GetAroundDeviceInfo(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				RemoteAroundDeviceInfo remoteAroundDeviceInfo;
				// The code comes from the service, and the out value is copied whatever that code
				// is, so a failure code may arrive with a payload.
				res[0] = _service.GetAroundDeviceInfo((Guid)data[0], (Guid)data[1], out remoteAroundDeviceInfo);
				res[1] = remoteAroundDeviceInfo;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// 定義情報取得（旧：エリア情報の定義の取得要求）.
		/// </summary>
		/// <param name="data">groupId</param>
		/// <returns>ErrorId</returns>
		private object[] GetDefinitionInfo(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				DefinitionInfo forSendDefinition;
				// Only the group id in data[0] is read. The definition returned through the out
				// parameter goes into slot 1.
				res[0] = _service.GetDefinitionInfo((Guid)data[0], out forSendDefinition);
				res[1] = forSendDefinition;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// デバイスへの制御指示. その結果問合わせ.
		/// </summary>
		/// <param name="data">Guid(group)</param>
		/// <returns>ErrorId</returns>
		private object[] GetDeviceControlResult(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				// Only null is tested, so an empty list counts as success and the client gets
				// ERR_SUCCESS with zero responses.
				List<ControlResponse> info = _service.GetDeviceControlResult((Guid)data[0]);
				if (info != null)
				{
					res[0] = ErrorId.ERR_SUCCESS;
					res[1] = info;
				}
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// 一般設定情報の取得.
		/// </summary>
		/// <param name="data">Guid</param>
		/// <returns>ErrorId,GeneralSetting</returns>
		private object[] GetGeneralSetting(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				// A null setting from the service keeps the invalid-parameter default, the same as
				// a thrown exception.
				GeneralSetting generalSetting = _service.GetGeneralSetting((Guid)data[0]);
				if (generalSetting != null)
				{
					res[0] = ErrorId.ERR_SUCCESS;
					res[1] = generalSetting;
				}
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// ジオメトリック調整結果情報取得.
		/// </summary>
		/// <param name="data">Guid</param>
		/// <returns>ErrorId,GeoCukAdjustResult</returns>
		private object[] GetGeoCukAdjustResult(object[] data)
		{
			// Like the other GeoCuk getters, this one reads the id in data[0], puts the service's
			// code in slot 0 and its out value in slot 1. Slot 1 stays null only when the call
			// throws.
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				GeoCukAdjustResult adjustResult;
				res[0] = _service.GetGeoCukAdjustResult((Guid)data[0], out adjustResult);
				res[1] = adjustResult;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// 調整履歴情報取得.
		/// </summary>
		/// <param name="data">Guid</param>
		/// <returns>ErrorId,List(GeoCukAdjustmentHistory)</returns>
		private object[] GetGeoCukAdjustmentHistory(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				List<GeoCukAdjustmentHistory> adjustmentHistory;
				// The list is passed on exactly as the service assigned it, so it may be empty or
				// null next to the returned code.
				res[0] = _service.GetGeoCukAdjustmentHistory((Guid)data[0], out adjustmentHistory);
				res[1] = adjustmentHistory;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// LightprocクラウドWebサービス基本設定取得.
		/// </summary>
		/// <param name="data">Guid</param>
		/// <returns>ErrorId,GeoCukWebServiceAccountSetting</returns>
		private object[] GetGeoCukConfiguration(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				GeoCukWebServiceAccountSetting accountSetting;
				// Same pattern as the other GeoCuk getters. No field of the account setting is
				// copied or checked here.
				res[0] = _service.GetGeoCukConfiguration((Guid)data[0], out accountSetting);
				res[1] = accountSetting;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// プロジェクト一覧情報取得要求.
		/// </summary>
		/// <param name="data">Guid</param>
		/// <returns>ErrorId,List(CukProjectList)</returns>
		private object[] GetGeoCukProjectList(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				List<CukProjectList> projectList;
				// The project list goes out as assigned by the service, with no filtering here.
				res[0] = _service.GetGeoCukProjectList((Guid)data[0], out projectList);
				res[1] = projectList;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// RMIA情報取得要求.
		/// </summary>
		/// <param name="data">Guid</param>
		/// <returns>ErrorId,CukRMIAInformation</returns>
		private object[] GetGeoCukRMIAInformation(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				CukRMIAInformation rmiaInformation;
				// The RMIA information object is copied into slot 1 after the service returns.
				res[0] = _service.GetGeoCukRMIAInformation((Guid)data[0], out rmiaInformation);
				res[1] = rmiaInformation;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// GW設定情報通知. AWS サーバーのみで取得可能.
		/// </summary>
		private object[] GetGwServerInfo()
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				// The false argument is passed through as given. If the manager returns null, the
				// first field read below throws and the reply keeps the invalid-parameter
				// defaults.
				GwSettingConfig config = this._gsm.GetServerInfo(false);

				// Fields are copied one by one into a new GwServerInfo, so the reply is a separate
				// object from the manager's config. A field added to either type needs its own
				// line here.
				RemoteInterface.Data.GwServerInfo info = new GwServerInfo();
				info.DestinationType = config.DestinationType;
				info.ServerAddress   = config.ServerAddress;
				info.ServerPort      = config.ServerPort;
				info.Username        = config.Username;
				info.Password        = config.Password;
				info.LocationId      = config.LocationId;
				info.LocationInfo    = config.LocationInfo;
				info.LsTxtOrXml      = config.LsTxtOrXml;
				info.LsDataSaveFolder= config.LsDataSaveFolder;
				// RestoreFlg is sent out here, but SetGwServerInfo does not copy it back, so a
				// client cannot change it through that request.
				info.RestoreFlg      = config.RestoreFlg;

				// No config value is checked. Reaching this line only means that nothing above
				// threw.
				res[0] = ErrorId.ERR_SUCCESS;
				res[1] = info;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// GW設定情報を配信. GW,AWSサーバー共に取得可能.
		/// </summary>
		private object[] GetGwSetting()
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				// A null config from GetSetting ends in the catch with the defaults, the same as
				// in GetGwServerInfo.
				GwSettingConfig config = this._gsm.GetSetting(false);

				// Seven fields are copied into a new GwSetting, UnlockPassword and RestoreFlg
				// among them.
				RemoteInterface.Data.GwSetting info = new GwSetting();
				info.Interval        = config.Interval;
				info.KeepAlive       = config.KeepAlive;
				info.GwDataSendTime  = config.GwDataSendTime;
				info.AllowControl    = config.AllowControl;
				info.RestoreFlg      = config.RestoreFlg;
				info.AllowSendImage  = config.AllowSendImage;
				info.UnlockPassword  = config.UnlockPassword;

				res[0] = ErrorId.ERR_SUCCESS;
				res[1] = info;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// 言語情報の取得.
		/// </summary>
		/// <returns>object[]</returns>
		private object[] GetLanguage()
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				// Same null-to-error rule as the other locally decided getters.
				LanguageInfo info = _service.GetLanguage();
				if (info != null)
				{
					res[0] = ErrorId.ERR_SUCCESS;
					res[1] = info;
				}
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// 状態問い合わせ（AWS）結果の取得.
		/// </summary>
		/// <param name="data">Guid</param>
		/// <returns>ErrorId</returns>
		private object[] GetLastUpdateDate(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				// Only the id in data[0] is read. A null result leaves the invalid-parameter code.
				LastUpdateDate info = _service.GetLastUpdateDate((Guid)data[0]);
				if (info != null)
				{
					res[0] = ErrorId.ERR_SUCCESS;
					res[1] = info;
				}
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// ライセンスステータスの取得.
		/// </summary>
		/// <returns>LicenseType</returns>
		private object[] GetLicenseStatus()
		{
			// The fallback payload is default(Activation.LicenseType), the enum's zero value, so a
			// failed call still returns a license type. Clients must read slot 0 before trusting
			// slot 1.
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, default(Activation.LicenseType) };
			try
			{
				Activation.LicenseType licenseStatus = _service.GetLicenseStatus();
				// An enum result cannot be null, so any normal return from the service counts as
				// success.
				res[0] = ErrorId.ERR_SUCCESS;
				res[1] = licenseStatus;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// 電球交換目安時間の取得.
		/// </summary>
		/// <param name="data">Guid,Guid(node)</param>
		/// <returns>ErrorId,MaintenanceInfo</returns>
		private object[] GetMaintenanceInfo(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				// Both data[0] and data[1] must be boxed Guids.
				MaintenanceInfoResponse info = _service.GetMaintenanceInfo((Guid)data[0], (Guid)data[1]);
				if (info != null)
				{
					// Slot 0 takes the response's own Result instead of ERR_SUCCESS, so a non-null
					// response can still carry a failure code next to its Info.
					res[0] = info.Result;
					res[1] = info.Info;
				}
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// コマンド実行スケジュール情報の取得.
		/// </summary>
		/// <param name="data">Guid(group)</param>
		/// <returns>ErrorId,List(CommandListScheduleInfo)</returns>
		private object[] GetIxritecCommandScheduleInfo(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				List<CommandListScheduleInfo> getIxritecScheduleInfo;
				// The code comes from the service, and the schedule list is copied into slot 1 as
				// assigned.
				res[0] = _service.GetIxritecCommandScheduleInfo((Guid)data[0], out getIxritecScheduleInfo);
				res[1] = getIxritecScheduleInfo;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// 通知設定の取得.
		/// </summary>
		/// <param name="data">Guid</param>
		/// <returns>ErrorId,Notify</returns>
		private object[] GetNotifySetting(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				// A null setting keeps the invalid-parameter default with a null payload.
				NotifySetting notify = _service.GetNotifySetting((Guid)data[0]);
				if (notify != null)
				{
					res[0] = ErrorId.ERR_SUCCESS;
					res[1] = notify;
				}
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// 未確認エラーログ件数の取得.
		/// </summary>
		/// <param name="data">Guid</param>
		/// <returns>ErrorId,NumberUnreadErrorLog</returns>
		private object[] GetNumberUnreadErrorLog(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				// Like the other locally decided getters, only a non-null count object turns the
				// code into ERR_SUCCESS.
				NumberUnreadErrorLogInfo numberUnreadErrorLog = _service.GetNumberUnreadErrorLog((Guid)data[0]);
				if (numberUnreadErrorLog != null)
				{
					res[0] = ErrorId.ERR_SUCCESS;
					res[1] = numberUnreadErrorLog;
				}
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// プロジェクタ情報の取得.
		/// </summary>
		/// <param name="data">Guid,Guid,getNodeType</param>
		/// <returns>object[]</returns>
		private object[] GetProjector(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				// data[2] is unboxed to GetNodeType and forwarded with the two ids. If it fails to
				// unbox, the defaults remain.
				RemoteProjectorInfo info = _service.GetProjector((Guid)data[0], (Guid)data[1], (GetNodeType)data[2]);
				if (info != null)
				{
					res[0] = ErrorId.ERR_SUCCESS;
					res[1] = info;
				}
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// プロジェクタ最新エラー情報の取得(編集可能用).
		/// </summary>
		/// <param name="data">Guid,Guid</param>
		/// <returns>ErrorId</returns>
		private object[] GetProjectorError(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				// A null error info keeps the invalid-parameter default.
				ProjectorErrorInfo info = _service.GetProjectorError((Guid)data[0], (Guid)data[1]);
				if (info != null)
				{
					res[0] = ErrorId.ERR_SUCCESS;
					res[1] = info;
				}
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// プロジェクタ最新エラー情報の取得(編集不可用).
		/// </summary>
		/// <param name="data">Guid,Guid</param>
		/// <returns>ErrorId</returns>
		private object[] GetProjectorErrorPlus(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				// Same shape and null rule as GetProjectorError; only the service method called
				// differs.
				ProjectorErrorInfo info = _service.GetProjectorErrorPlus((Guid)data[0], (Guid)data[1]);
				if (info != null)
				{
					res[0] = ErrorId.ERR_SUCCESS;
					res[1] = info;
				}
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// プロジェクタ一覧の取得.
		/// </summary>
		/// <param name="data">Guid,ClientSoftwareType</param>
		/// <returns>ErrorId</returns>
		private object[] GetProjectorList(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				// data[1] is unboxed to ClientSoftwareType. An empty list is still a success
				// because only null is tested.
				List<ProjectorListInfo> info = _service.GetProjectorList((Guid)data[0], (ClientSoftwareType)data[1]);
				if (info != null)
				{
					res[0] = ErrorId.ERR_SUCCESS;
					res[1] = info;
				}
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// TreeType=ProjectorTreeを指定して取得.
		/// </summary>
		/// <param name="data">Guid,ClientSoftwareType</param>
		/// <returns>object[]</returns>
		private object[] GetProjectorTree(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				// Same arguments as GetProjectorList, but the reply is a single tree root instead
				// of a list.
				RemoteTreeNode info = _service.GetProjectorTree((Guid)data[0], (ClientSoftwareType)data[1]);
				if (info != null)
				{
					res[0] = ErrorId.ERR_SUCCESS;
					res[1] = info;
				}
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// プロジェクタ最新情報受信通知ON/OFF状態の取得.
		/// </summary>
		/// <param name="data">Guid(node)</param>
		/// <returns>
		/// ErrorId,NodeIdList
		/// OK.    : エラーではありません
		/// NG     : エラーです
		/// </returns>
		private object[] GetPushNotificationStatus(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				List<Guid> notifyPushNodeId;
				// The list of node ids comes from the service's out parameter and is copied
				// whatever code the service returns.
				res[0] = _service.GetPushNotificationStatus((Guid)data[0], out notifyPushNodeId);
				res[1] = notifyPushNodeId;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// 履歴の取得.
		/// </summary>
		/// <param name="data">Guid</param>
		/// <returns>ErrorId</returns>
		private object[] GetSystemHistory(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				// An empty history list counts as success; only null keeps the invalid-parameter
				// code.
				List<SystemHistoryInfo> info = _service.GetSystemHistory((Guid)data[0]);
				if (info != null)
				{
					res[0] = ErrorId.ERR_SUCCESS;
					res[1] = info;
				}
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// コマンド実行スケジュール情報後更新分取得要求.
		/// </summary>
		/// <param name="data">Guid(group)</param>
		/// <returns>ErrorId,int,List(CommandListScheduleInfo)</returns>
		private object[] GetUpdateIxritecCommandScheduleInfo(object[] data)
		{
			// Three slots: code, schedule version and list, with defaults of invalid parameter, 0
			// and null. SetUpdateIxritecCommandScheduleInfo takes an int in the same position
			// after the group id.
			object[] res = new object[3] { ErrorId.ERR_INVALID_PARAMETER, 0, null };
			try
			{
				int commandScheduleInfoVer;
				List<CommandListScheduleInfo> getIxritecScheduleInfo;
				res[0] = _service.GetUpdateIxritecCommandScheduleInfo((Guid)data[0], out commandScheduleInfoVer, out getIxritecScheduleInfo);
				res[1] = commandScheduleInfoVer;
				res[2] = getIxritecScheduleInfo;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// デバイスのインポート.
		/// </summary>
		/// <param name="data">Guid,Guid,string,string,string,string,string,string,bool</param>
		/// <returns>object[]</returns>
		private object[] ImportDevice(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// data needs at least nine elements, with the bool last at data[8]. Null strings
				// are forwarded as null.
				res[0] = _service.ImportDevice((Guid)data[0], (Guid)data[1], (string)data[2], (string)data[3], (string)data[4], (string)data[5],
											   (string)data[6], (string)data[7], (bool)data[8]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// デバイスの通信可能状態取得.
		/// </summary>
		/// <param name="data">Guid,Guid</param>
		/// <returns>ErrorId,bool</returns>
		private object[] IsCommunicateDevice(object[] data)
		{
			// Slot 1 starts as false, so a thrown exception reports "not communicating" next to
			// the invalid-parameter code.
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, false };
			try
			{
				bool isCommunicate;
				res[0] = _service.IsCommunicateDevice((Guid)data[0], (Guid)data[1], out isCommunicate);
				res[1] = isCommunicate;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// ユーザ情報認証.
		/// </summary>
		/// <param name="data">Guid(group),string(username),string(password)</param>
		/// <returns>ErrorId,UserAuth,Guid</returns>
		private object[] IsExistUser(object[] data)
		{
			object[] res = new object[3] { ErrorId.ERR_INVALID_PARAMETER, UserAuth.AUTH_ADMIN, Guid.Empty };
			try
			{
				UserAuth auth;
				Guid socialId;
				// The username and password arrive in data[1] and data[2] after the group id. The
				// auth level and social id set by the service are copied into slots 1 and 2 in
				// that order.
				res[0] = _service.IsExistUser((Guid)data[0], (string)data[1], (string)data[2], out auth, out socialId);
				res[1] = auth;
				res[2] = socialId;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// ツリーのノードの移動.
		/// </summary>
		/// <param name="data">Guid(group),Guid(destination),Guid(node)</param>
		/// <returns>ErrorId</returns>
		private object[] MoveNode(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// The three ids are forwarded in the order group, destination, node.
				res[0] = _service.MoveNode((Guid)data[0], (Guid)data[1], (Guid)data[2]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// ネットワークカメラ画像取得.
		/// </summary>
		/// <param name="data">Guid(node),Guid(device),Guid(networkCameraInfoId)</param>
		/// <returns>ErrorId,string</returns>
		private object[] NetworkCameraGetImage(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, string.Empty };
			try
			{
				string cameraImage;
				// The image comes back as a string in slot 1 and stays empty if the call throws.
				res[0] = _service.NetworkCameraGetImage((Guid)data[0], (Guid)data[1], (Guid)data[2], out cameraImage);
				res[1] = cameraImage;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// コマンド実行スケジュール情報送信要求.
		/// </summary>
		/// <param name="data">Guid(group)</param>
		/// <returns>object[]</returns>
		private object[] NotifySetCommandScheduleToIxritecScheduler(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// Only the group id is read. The reply holds just the service's code.
				res[0] = _service.NotifySetCommandScheduleToIxritecScheduler((Guid)data[0]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// 状態問い合わせ（AWS）要求.
		/// </summary>
		/// <param name="data">Guid,QueryStateRequestType</param>
		/// <returns>ErrorId,QueryStateInfo</returns>
		private object[] QueryState(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				// data[1] is unboxed to QueryStateRequestType. A null info keeps the
				// invalid-parameter default.
				QueryStateInfo info = _service.QueryState((Guid)data[0], (QueryStateRequestType)data[1]);
				if (info != null)
				{
					res[0] = ErrorId.ERR_SUCCESS;
					res[1] = info;
				}
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// リモートプレビューサムネイル画像取得.
		/// </summary>
		/// <param name="data">Guid(node),Guid(device)</param>
		/// <returns>ErrorId,string,int</returns>
		private object[] RemotePreviewGetImage(object[] data)
		{
			// Three slots: code, image string and preview status, with defaults of invalid
			// parameter, empty string and 0.
			object[] res = new object[3] { ErrorId.ERR_INVALID_PARAMETER, string.Empty, 0 };
			try
			{
				string remoteImage;
				int    previewStatus;
				res[0] = _service.RemotePreviewGetImage((Guid)data[0], (Guid)data[1], out remoteImage, out previewStatus);
				res[1] = remoteImage;
				res[2] = previewStatus;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// デバイスへの制御指示.
		/// </summary>
		/// <param name="data">Guid(group),List(ControlRequest)</param>
		/// <returns>ErrorId</returns>
		private object[] RequestDeviceControl(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// data[1] must be a List<ControlRequest> object; an array or another collection
				// type fails the cast. The result query is the separate GetDeviceControlResult
				// request.
				res[0] = _service.RequestDeviceControl((Guid)data[0], (List<ControlRequest>)data[1]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// 管理者パスワードの設定.
		/// </summary>
		/// <param name="data">password</param>
		/// <returns>ErrorId</returns>
		private object[] SetAdministratorPassword(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// A null in data[0] casts to a null string and is forwarded to the service
				// unchanged.
				res[0] = _service.SetAdministratorPassword((string)data[0]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// 一般設定情報の設定.
		/// </summary>
		/// <param name="data">Guid,RemoteGeneralSetting,RemoteGeneralSetting</param>
		/// <returns>ErrorId</returns>
		private object[] SetGeneralSetting(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// The two GeneralSetting objects after the id are forwarded in order, and either
				// may be null.
				res[0] = _service.SetGeneralSetting((Guid)data[0], (GeneralSetting)data[1], (GeneralSetting)data[2]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// LightprocクラウドWebサービス基本設定設定.
		/// </summary>
		/// <param name="data">Guid,string,string</param>
		/// <returns>ErrorId</returns>
		private object[] SetGeoCukConfiguration(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// The id and two strings are forwarded with no check on the strings.
				res[0] = _service.SetGeoCukConfiguration((Guid)data[0], (string)data[1], (string)data[2]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// 自動調整開始.
		/// </summary>
		/// <param name="data">Guid,string,int,int</param>
		/// <returns>ErrorId,int</returns>
		private object[] SetGeoCukMisalignment(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				int responseTime;
				// This handler calls the service's SetGeoCukMisalignmentDetail, the same call the
				// next handler makes, so both request names behave alike. data[3] is passed after
				// the out parameter as the last argument.
				res[0] = _service.SetGeoCukMisalignmentDetail((Guid)data[0], (string)data[1], (int)data[2], out responseTime, (int)data[3]);
				res[1] = responseTime;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// 自動調整開始.
		/// </summary>
		/// <param name="data">Guid,string,int,int</param>
		/// <returns>ErrorId,int</returns>
		private object[] SetGeoCukMisalignmentDetail(object[] data)
		{
			// Slot 1 starts as null instead of 0, so after a thrown exception the client finds
			// null where an int response time otherwise appears.
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, null };
			try
			{
				int responseTime;
				res[0] = _service.SetGeoCukMisalignmentDetail((Guid)data[0], (string)data[1], (int)data[2], out responseTime, (int)data[3]);
				res[1] = responseTime;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// ジオメトリック調整リトライ.
		/// </summary>
		/// <param name="data">Guid,string,int,int,int</param>
		/// <returns>ErrorId</returns>
		private object[] SetGeoCukRecalibration(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// data needs five elements: an id, a string and three boxed ints, forwarded in
				// order.
				res[0] = _service.SetGeoCukRecalibration((Guid)data[0], (string)data[1], (int)data[2], (int)data[3], (int)data[4]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// GW設定情報を配信. AWSサーバーのみで設定可能.
		/// </summary>
		/// <param name="data">RemoteGwServerInfo</param>
		/// <returns>ErrorId</returns>
		private object[] SetGwServerInfo(object[] data)
		{
			// Read-modify-write: the current server config is loaded, nine fields are overwritten
			// from the request, and the whole config is saved. Fields not copied keep their loaded
			// values.
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// A null data[0] casts fine but makes the first field read below throw, so nothing
				// is saved and the default code is returned.
				RemoteInterface.Data.GwServerInfo reqInfo = (RemoteInterface.Data.GwServerInfo)data[0];

				GwSettingConfig config = this._gsm.GetServerInfo(false);
				config.DestinationType  = reqInfo.DestinationType;
				config.ServerAddress    = reqInfo.ServerAddress;
				config.ServerPort       = reqInfo.ServerPort;
				config.Username         = reqInfo.Username;
				config.Password         = reqInfo.Password;
				config.LocationId       = reqInfo.LocationId;
				config.LocationInfo     = reqInfo.LocationInfo;
				config.LsTxtOrXml       = reqInfo.LsTxtOrXml;
				config.LsDataSaveFolder = reqInfo.LsDataSaveFolder;
				// Slot 0 is whatever SetServerInfo returns. It is not reached if any earlier line
				// throws, so a partly updated config is never saved.
				res[0] = this._gsm.SetServerInfo(config);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// GW設定情報を配信. GW,AWSサーバー共に設定可能.
		/// </summary>
		/// <param name="data">RemoteGwSetting</param>
		/// <returns>ErrorId</returns>
		private object[] SetGwSetting(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// The request object must be a GwSetting. Any other type fails the cast before the
				// config is loaded.
				RemoteInterface.Data.GwSetting reqInfo = (RemoteInterface.Data.GwSetting)data[0];

				// Only six fields are overwritten, so RestoreFlg keeps the value loaded from the
				// manager.
				GwSettingConfig config = this._gsm.GetSetting(false);
				config.Interval       = reqInfo.Interval;
				config.KeepAlive      = reqInfo.KeepAlive;
				config.GwDataSendTime = reqInfo.GwDataSendTime;
				config.AllowControl   = reqInfo.AllowControl;
				config.AllowSendImage = reqInfo.AllowSendImage;
				config.UnlockPassword = reqInfo.UnlockPassword;

				// Slot 0 takes SetSetting's return value, and the config is not saved if any
				// earlier line throws.
				res[0] = this._gsm.SetSetting(config);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// ロケーション情報. AWS サーバーのみで設定可能.
		/// </summary>
		/// <param name="data">RemoteGwServerInfo</param>
		/// <returns>ErrorId</returns>
		private object[] SetLocationInfo(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// This handler reuses the GwServerInfo request type, but only address, username,
				// password and location id are copied.
				RemoteInterface.Data.GwServerInfo reqInfo = (RemoteInterface.Data.GwServerInfo)data[0];

				GwSettingConfig config = this._gsm.GetServerInfo(false);
				config.ServerAddress    = reqInfo.ServerAddress;
				config.Username         = reqInfo.Username;
				config.Password         = reqInfo.Password;
				config.LocationId       = reqInfo.LocationId;
				// The config is saved through SetLocationInfo instead of SetServerInfo.
				res[0] = this._gsm.SetLocationInfo(config);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// コマンド実行スケジュール情報設定.
		/// </summary>
		/// <param name="data">Guid(group),List(CommandListScheduleInfo)</param>
		/// <returns>ErrorId</returns>
		private object[] SetIxritecCommandScheduleInfo(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// data[1] must be a List<CommandListScheduleInfo>. A null list is forwarded as
				// null.
				res[0] = _service.SetIxritecCommandScheduleInfo((Guid)data[0], (List<CommandListScheduleInfo>)data[1]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// コマンド実行スケジュール情報（RMIA専用）登録.
		/// </summary>
		/// <param name="data">Guid(group),List(CommandListScheduleInfo)</param>
		/// <returns>error code</returns>
		/// <remarks>リモートクラウドサーバのみ使用 for R4</remarks>
		private object[] SetIxritecToRMIAScheduleListInfo(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// Same argument shape as SetIxritecCommandScheduleInfo, but forwarded to the RMIA
				// schedule method.
				res[0] = _service.SetIxritecToRMIAScheduleListInfo((Guid)data[0], (List<CommandListScheduleInfo>)data[1]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// 通知設定の設定.
		/// </summary>
		/// <param name="data">Guid,Notify,Notify</param>
		/// <returns>ErrorId</returns>
		private object[] SetNotifySetting(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// Two NotifySetting objects follow the id and are forwarded in order.
				res[0] = _service.SetNotifySetting((Guid)data[0], (NotifySetting)data[1], (NotifySetting)data[2]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// コマンド実行スケジュール情報更新.
		/// </summary>
		/// <param name="data">Guid(group),int,List(CommandListScheduleInfo)</param>
		/// <returns>ErrorId</returns>
		private object[] SetUpdateIxritecCommandScheduleInfo(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// The version int sits between the group id and the list. Like every int here, it
				// must be boxed as an int.
				res[0] = _service.SetUpdateIxritecCommandScheduleInfo((Guid)data[0], (int)data[1], (List<CommandListScheduleInfo>)data[2]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// プロジェクタ最新情報停止及び通知（全範囲指定版）.
		/// </summary>
		/// <param name="data">Guid(group),int</param>
		/// <returns>ErrorId,string(projectorId)</returns>
		private object[] StopAndDelayUpdateProjectorInfo(object[] data)
		{
			object[] res = new object[2] { ErrorId.ERR_INVALID_PARAMETER, string.Empty };
			try
			{
				string projectorId;
				// Same argument and reply shape as DelayUpdateProjectorInfo: group id, int, and a
				// projector id string that defaults to empty.
				res[0] = _service.StopAndDelayUpdateProjectorInfo((Guid)data[0], (int)data[1], out projectorId);
				res[1] = projectorId;
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// プロジェクタ最新情報停止.
		/// </summary>
		/// <param name="data">Guid(node)</param>
		/// <returns>ErrorId</returns>
		private object[] StopUpdateProjectorInfo(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// Only the node id in data[0] is read.
				res[0] = _service.StopUpdateProjectorInfo((Guid)data[0]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// プロジェクタ最新情報更新（一括指定版）.
		/// </summary>
		/// <param name="data">Guid(group)</param>
		/// <returns>ErrorId</returns>
		private object[] UpdateAllProjectorInfo(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// Only the group id is read, and the reply holds the service's code.
				res[0] = _service.UpdateAllProjectorInfo((Guid)data[0]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// デバイス情報の変動情報を送信.
		/// </summary>
		/// <param name="data">Guid,Guid,string(dVersion),string(model),string(serial),string(assetid),string(hostname),string(macadr),string(ipadr),string(att)</param>
		/// <returns>ErrorId</returns>
		private object[] UpdateDifferentDeviceInfo(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// data needs at least ten elements: two Guids and then eight strings, forwarded in
				// order without checks.
				res[0] = _service.UpdateDifferentDeviceInfo((Guid)data[0], (Guid)data[1], (string)data[2], (string)data[3], (string)data[4], (string)data[5],
															(string)data[6], (string)data[7], (string)data[8], (string)data[9]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}

		/// <summary>
		/// プロジェクタ情報の最新情報受信要求.
		/// </summary>
		/// <param name="data">Guid(group),List(Guid)</param>
		/// <returns>ErrorId</returns>
		private object[] UpdateProjectorInfo(object[] data)
		{
			object[] res = new object[1] { ErrorId.ERR_INVALID_PARAMETER };
			try
			{
				// data[1] must be a List<Guid>. A null list is forwarded as null, and any other
				// type keeps the default code.
				res[0] = _service.UpdateProjectorInfo((Guid)data[0], (List<Guid>)data[1]);
			}
			catch (Exception ex)
			{
			}
			return res;
		}
	}
}
