/*
 * Wraps calls to a named-pipe service reached through Name.PJAW, one static method per remote
 * operation, each returning an ErrorId. Each wrapper packs its arguments into an object array,
 * most with IXRITEC_SESSION_ID first. It passes that array and an operation-name string to the
 * private SendData, then reads the reply array by position: slot 0 holds the status and later
 * slots hold any out values. Any exception thrown during the call or while unpacking is caught and
 * becomes ErrorId.CommunicateServerError, with out values reset to their defaults, so callers
 * learn of failures only through the return code. The class holds no state except the constant
 * session ID, and SendData creates a new PipeClient for each call, so the class itself requires no
 * order of calls. IsActivationExpireSoon is the one method that combines other wrappers into a
 * single answer.
 */
using System;
using System.Collections.Generic;
using NamedPipe.Client;
using static NamedPipe.Client.PipeClient;
using TALTEREL.AppCommunicator;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.UserList;
using TALTEREL.Activation;
using TALTEREL.FirmwareUpdate;
using Privatra.Crypt;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.AppCommunicator
{
	/// <summary>
	/// PJ-AWのサービスAPI送信クラスです。
	/// </summary>
	public static class PJAWServiceSender
	{
		// MMCS同士のセッションIDの管理は行わないので、認証がない操作はnullを設定してセッションIDを渡す。
		// 認証や認可が必要な操作はこのクラスで事前にセッションIDを設定する。
		/// <summary>
		/// MMCSのセッションIDの値
		/// </summary>
		public static readonly Guid IXRITEC_SESSION_ID = new Guid("ac614d48-3d0b-4faf-9a36-1eb28b4b0463");

		/// <summary>
		/// グループの追加
		/// </summary>
		/// <param name="parrent_id">作成位置の親のＩＤ</param>
		/// <param name="name"> グループ名</param>
		/// <param name="memo1"> メモ１</param>
		/// <param name="isCamera">グループがカメラ用かどうか</param>
		/// <param name="guid"> 作成されたグループのＩＤ</param>
		/// <returns></returns>
		public static ErrorId AddGroup(Guid parrent_id, string name, string memo1, bool isCamera, out Guid guid)
		{
			// Each wrapper in this class follows the same steps: set the result and outputs to
			// defaults, build the positional input array, call SendData inside a try, and read the
			// reply. For AddGroup the reply is read as { ErrorId, Guid }, so a reply of { Normal,
			// g } returns Normal with guid set to g.
			ErrorId retValue = ErrorId.Normal;
			// The out Guid starts as empty, so a caller that ignores the return code still holds a
			// defined value.
			guid = Guid.Empty;

			object[] value;
			// Elements are identified only by their position: session ID, parent, name, memo1,
			// isCamera. Swapping name and memo1 here compiles without complaint because both are
			// strings, but their meanings on the receiving side would be swapped.
			object[] input = new object[] { IXRITEC_SESSION_ID, parrent_id, name, memo1, isCamera };

			// CommonMethodによる通信
			try
			{
				// SendData assigns value. If it throws, control jumps straight to the catch and
				// value is never read.
				SendData("AddGroup", out value, input);

				// The Guid is read before the status. If the reply has fewer than two elements, or
				// slot 1 is not a boxed Guid, the index or the unbox throws and the catch reports
				// CommunicateServerError, whatever slot 0 held.
				guid = (Guid)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				// Clearing the Guid again undoes a partial read. Without it, a reply whose Guid
				// was copied but whose slot 0 failed to unbox would leave the caller with a real
				// ID paired with an error code.
				guid = Guid.Empty;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
        /// プロジェクタ機器の追加
        /// </summary>
        /// <param name="parrent_id">作成位置の親のＩＤ</param>
        /// <param name="supportEws">対応機種かどうか</param>
        /// <param name="ip_addr">プロジェクタのＩＰアドレス</param>
        /// <param name="user">ユーザー名</param>
        /// <param name="password">パスワード</param>
        /// <param name="pjlink_password">PJ Linkパスワード</param>
        /// <param name="memo1">メモ１</param>
        /// <param name="memo2">メモ２</param>
        /// <param name="aroundDeviceInfo">周辺機器情報</param>
        /// <returns></returns>
        public static ErrorId AddProjector(Guid parrent_id, bool supportEws, string ip_addr, string user,
															string password, string pjlink_password, string memo1,
															string memo2, RemoteAroundDeviceInfo aroundDeviceInfo)
		{
			// This wrapper has no out values, so only slot 0 of the reply is read and any further
			// slots are ignored.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			// Ten positional elements. aroundDeviceInfo is placed last as one whole object, and a
			// null here goes into the array as a null element; it is not rejected on this side.
			object[] input = new object[] { IXRITEC_SESSION_ID, parrent_id, supportEws, ip_addr, user, password, pjlink_password, memo1, memo2, aroundDeviceInfo };
			// CommonMethodによる通信
			try
			{
				SendData("AddProjector", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				// Every failure collapses to this one code, whether the pipe call threw or slot 0
				// could not be unboxed to ErrorId.
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// RMIA用周辺機器情報グループノードの作成
		/// </summary>
		/// <param name="parrent_id">親タグのアドレス</param>
		/// <param name="name">カメラ設定に該当するプロジェクタ名</param>
		/// <param name="memo1">Memo1</param>
		/// <param name="ipAddress">RMIAのIPアドレス</param>
		/// <param name="category">周辺機器のカテゴリ</param>
		/// <param name="guid"> 作成した周辺機器情報グループノードのガイド</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId AddRmiaGroup(Guid parrent_id, string name, string memo1, string ipAddress, RmiaPeripheralCategory category, out Guid guid)
		{
			// Uses the same reply layout as AddGroup, { ErrorId, new node Guid }, but the request
			// also carries the IP address string and the RmiaPeripheralCategory.
			ErrorId retValue = ErrorId.Normal;
			guid = Guid.Empty;

			object[] value;
			// The category enum is boxed into the array unchanged; this side does not convert it
			// to a number or a string.
			object[] input = new object[] { IXRITEC_SESSION_ID, parrent_id, name, memo1, ipAddress, category };

			// CommonMethodによる通信
			try
			{
				SendData("AddRmiaGroup", out value, input);

				// A reply whose slot 1 is null makes the Guid unbox throw, so that case ends in
				// the catch and not as an empty Guid with a Normal status.
				guid = (Guid)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				guid = Guid.Empty;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}



		/// <summary>
		/// デバイスのアカウント設定を変更する。
		/// </summary>
		/// <param name="targetId">対象のプロジェクター情報ID</param>
		/// <param name="user">ユーザー名</param>
		/// <param name="password">パスワード</param>
		/// <param name="pjlink_password">PJ Linkパスワード</param>
		/// <param name="memo1">メモ１</param>
		/// <param name="memo2">メモ２</param>
		public static ErrorId ChangeDeviceAccountSetting(Guid targetId, string user, string password,
																	string pjlink_password, string memo1 = "", string memo2 = "")
		{
			// memo1 and memo2 default to empty strings. A call that omits them still sends seven
			// elements, with the last two empty rather than absent.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			// Only the target ID identifies the device. The account fields follow in the fixed
			// order user, password, PJ Link password.
			object[] input = new object[] { IXRITEC_SESSION_ID, targetId, user, password, pjlink_password, memo1, memo2 };

			// CommonMethodによる通信
			try
			{
				SendData("ChangeDeviceAccountSetting", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// デバイスの設定を変更する。(とりあえずRGB入出力切替の変更のみにしておく。)
		/// </summary>
		/// <param name="targetId">デバイス情報のＩＤ</param>
		/// <param name="mode">入出力設定</param>
		public static ErrorId ChangeDeviceSetting(Guid targetId, SignalControlMode mode)
		{
			// The request carries only the target ID and a SignalControlMode, nothing else about
			// the device.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, targetId, mode };

			// CommonMethodによる通信
			try
			{
				SendData("ChangeDeviceSetting", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// RMIAデジタルハイビジョンスイッチャー情報変更 
		/// </summary>
		/// <param name="deviceId">デジタルハイビジョンスイッチャー機器ＩＤ</param>
		/// <param name="digitalLinkInfo">デジタルハイビジョンスイッチャー情報</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId ChangeDigitalLinkSwitcherInfo(Guid deviceId, RemoteDigitalLinkSwitcherInfo digitalLinkInfo)
		{
			// The whole RemoteDigitalLinkSwitcherInfo object is sent in one slot, and the reply is
			// read only for its status.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, deviceId, digitalLinkInfo };

			// CommonMethodによる通信
			try
			{
				SendData("ChangeDigitalLinkSwitcherInfo", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// RMIAネットワークカメラ機器変更 
		/// </summary>
		/// <param name="deviceId">機器ＩＤ</param>
		/// <param name="networkCameraInfo">ネットワークカメラ情報</param>
		/// <param name="isConnect">ＲＭＩＡのカメラプロキシ機能設定</param>
		/// <param name="guid">ネットワークカメラ機器ＩＤ</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId ChangeNetworkCameraInfo(Guid deviceId, RemoteNetworkCameraInfo networkCameraInfo, bool isConnect, out Guid guid)
		{
			// Unlike the other Change wrappers, this one also returns a Guid, read from slot 1 of
			// the reply. The Guid is empty on failure and on any partial read.
			ErrorId retValue = ErrorId.Normal;
			guid = Guid.Empty;

			object[] value;
			// isConnect is sent as a boxed bool after the camera info; the array keeps the
			// parameter order.
			object[] input = new object[] { IXRITEC_SESSION_ID, deviceId, networkCameraInfo, isConnect };

			// CommonMethodによる通信
			try
			{
				SendData("ChangeNetworkCameraInfo", out value, input);

				guid = (Guid)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				guid = Guid.Empty;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// RMIA DIO設定変更 
		/// </summary>
		/// <param name="deviceId">デバイス情報ノードＩＤ</param>
		/// <param name="networkCameraId">ネットワークカメラ機器ＩＤ</param>
		/// <param name="dioSetting">DIO設定</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId ChangeDioSetting(Guid deviceId, Guid networkCameraId, RemoteDioSetting dioSetting)
		{
			// Two Guids identify the target: the device node first, then the network camera. Both
			// have the same type, so passing them in swapped order is not caught here.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, deviceId, networkCameraId, dioSetting };

			// CommonMethodによる通信
			try
			{
				SendData("ChangeDioSetting", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// グループ情報の変更
		/// </summary>
		/// <param name="target_id">変更したいグループのＩＤ</param>
		/// <param name="name"> グループ名</param>
		/// <param name="memo1">  メモ１</param>
		/// <param name="isCamera">グループがカメラ用かどうか</param>
		public static ErrorId ChangeGroup(Guid target_id, string name, string memo1, bool isCamera)
		{
			// Built like AddGroup's request, except that the target group ID replaces the parent
			// ID and no new ID comes back.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, target_id, name, memo1, isCamera };

			// CommonMethodによる通信
			try
			{
				SendData("ChangeGroup", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// プロジェクタ機器の情報の変更
		/// </summary>
		/// <param name="target_id">変更したいプロジェクタ情報のＩＤ</param>
		/// <param name="supportEws">対応機種かどうか</param>
		/// <param name="ip_addr">プロジェクターのIpAddress</param>
		/// <param name="user">ユーザー名</param>
		/// <param name="password">パスワード</param>
		/// <param name="pjlink_password">PJ Linkパスワード</param>
		/// <param name="memo1">メモ１</param>
		/// <param name="memo2">メモ２</param>
		public static ErrorId ChangeProjector(Guid target_id, bool supportEws, string ip_addr, string user,
												string password, string pjlink_password, string memo1, string memo2)
		{
			// Uses the same field order as AddProjector, with target_id in place of the parent ID
			// and no around-device info: nine elements in all.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, target_id, supportEws, ip_addr, user, password, pjlink_password, memo1, memo2 };

			// CommonMethodによる通信
			try
			{
				SendData("ChangeProjector", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// RMIAグループノードの変更
		/// </summary>
		/// <param name="target_id"> 変更したい周辺機器情報ノードのＩＤ</param>
		/// <param name="name">カメラ設定に該当するプロジェクタ名</param>
		/// <param name="memo1">Memo1</param>
		/// <param name="ipAddress">RMIAのIPアドレス</param>
		/// <param name="category">周辺機器のカテゴリ</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId ChangeRmiaGroup(Guid target_id, string name, string memo1, string ipAddress, RmiaPeripheralCategory category)
		{
			// Matches AddRmiaGroup's request, with the target node ID in place of the parent ID,
			// and reads only a status.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, target_id, name, memo1, ipAddress, category };

			// CommonMethodによる通信
			try
			{
				SendData("ChangeRmiaGroup", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
        /// プロジェクタ情報の非同期更新の開始を遅延する。
        /// </summary>
        /// <param name="delayMinute">遅延時間(分)</param>
        /// <param name="nextTiming">次の取得開始してよい時間</param>
        /// <returns></returns>
        public static ErrorId DelayUpdateProjectorInfo(int delayMinute, out string nextTiming)
		{
			// delayMinute is passed on unchecked, so zero or a negative value reaches the remote
			// side as it is.
			ErrorId retValue = ErrorId.Normal;
			nextTiming = string.Empty;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, delayMinute };

			// CommonMethodによる通信
			try
			{
				SendData("DelayUpdateProjectorInfo", out value, input);

				// Casting a null reference to string succeeds, so a null slot 1 leaves nextTiming
				// null rather than string.Empty. Only a non-string value throws and leads to the
				// catch.
				nextTiming = (string)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				nextTiming = string.Empty;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// RMIAデジタルハイビジョンスイッチャー情報削除 
		/// </summary>
		/// <param name="deviceId">デジタルハイビジョンスイッチャー機器ＩＤ</param>
		/// <param name="targetId">デジタルハイビジョンスイッチャー情報ノードＩＤ</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId DeleteDigitalLinkSwitcherInfo(Guid deviceId, Guid targetId)
		{
			// The device ID and the info-node ID are both Guids, placed in that order after the
			// session ID.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, deviceId, targetId };

			// CommonMethodによる通信
			try
			{
				SendData("DeleteDigitalLinkSwitcherInfo", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// 履歴削除
		/// </summary>
		/// <returns>APIの処理結果</returns>
		public static ErrorId DeleteHistory()
		{
			// The request holds only the session ID. Nothing here narrows which history entries
			// are removed; that is decided remotely.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] {  IXRITEC_SESSION_ID };

			// CommonMethodによる通信
			try
			{
				SendData("DeleteHistory", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// RMIAネットワークカメラ機器削除 
		/// </summary>
		/// <param name="deviceId">機器ＩＤ</param>
		/// <param name="targetId">ネットワークカメラ機器ＩＤ</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId DeleteNetworkCameraInfo(Guid deviceId, Guid targetId)
		{
			// Like DeleteDigitalLinkSwitcherInfo: the device ID first, then the camera ID to
			// delete.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, deviceId, targetId };

			// CommonMethodによる通信
			try
			{
				SendData("DeleteNetworkCameraInfo", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// ノードの削除
		/// </summary>
		/// <param name="id">削除したいノードのＩＤ</param>
		/// <returns></returns>
		public static ErrorId DeleteNode(Guid id)
		{
			// One node ID is the whole request, and the reply is read only for its status.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, id };

			// CommonMethodによる通信
			try
			{
				SendData("DeleteNode", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// アクティベーション情報を取得する。
		/// </summary>
		/// <returns>アクティベーション情報</returns>
		public static ErrorId GetActivationInfo(out RemoteActivationInfo info)
		{
			// SendData is called with no input arguments, so the params array arrives empty.
			// Unlike most wrappers, no session ID is sent.
			ErrorId retValue = ErrorId.Normal;
			info = null;

			object[] value;

			// CommonMethodによる通信
			try
			{
				SendData("GetActivationInfo", out value);

				// A null in slot 1 gives a null info together with whatever status slot 0 holds.
				// IsActivationExpireSoon dereferences this value once the status is Normal.
				info = (RemoteActivationInfo)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				info = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// PJ-AWの管理者パスワードを取得する。
		/// </summary>
		/// <param name="adminPass">PJ-AWの管理者パスワード</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetAdministratorPassword(out string adminPass)
		{
			// Sent with no input, so no session ID goes with this request.
			ErrorId retValue = ErrorId.Normal;
			adminPass = string.Empty;

			object[] value;

			// CommonMethodによる通信
			try
			{
				SendData("GetAdministratorPassword", out value);

				// As with the other string outputs, a null slot 1 gives a null adminPass, not the
				// string.Empty default.
				adminPass = (string)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				adminPass = string.Empty;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}


		/// <summary>
		/// このPJ-AWを含めたアプリケーションに関する情報を取得する。
		/// </summary>
		/// <returns></returns>
		public static ErrorId GetApplicationInfo(out RemoteApplicationInfo info)
		{
			// Sent with no input. The RemoteApplicationInfo in slot 1 is returned as received.
			ErrorId retValue = ErrorId.Normal;
			info = null;

			object[] value;

			// CommonMethodによる通信
			try
			{
				SendData("GetApplicationInfo", out value);

				info = (RemoteApplicationInfo)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				info = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// RMIA用周辺機器情報の取得
		/// </summary>
		/// <param name="deviceId">周辺機器情報ノードのＩＤ</param>
		/// <param name="aroundDeviceInfo">周辺機器情報</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetAroundDeviceInfo(Guid deviceId, out RemoteAroundDeviceInfo aroundDeviceInfo)
		{
			// The device node ID is the only argument after the session ID; on failure the out
			// value is null.
			ErrorId retValue = ErrorId.Normal;
			aroundDeviceInfo = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, deviceId };
			// CommonMethodによる通信
			try
			{
				SendData("GetAroundDeviceInfo", out value, input);

				aroundDeviceInfo = (RemoteAroundDeviceInfo)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				aroundDeviceInfo = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// プロジェクタカメラ自動調整の定義情報を取得する。
		/// </summary>
		/// <param name="info">プロジェクタカメラ自動調整の定義情報</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetDefinitionInfo(out DefinitionInfo info)
		{
			// Sends only the session ID. A DefinitionInfo is read from slot 1, and null is
			// returned on failure.
			ErrorId retValue = ErrorId.Normal;
			info = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID };


			// CommonMethodによる通信
			try
			{
				SendData("GetDefinitionInfo", out value, input);

				info = (DefinitionInfo)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				info = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// デバイスの操作結果を取得する。
		/// </summary>
		/// <param name="ctrlResponse">操作結果情報</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetDeviceControlResult(out List<ControlResponse> ctrlResponse)
		{
			// The list in slot 1 is cast, not copied. A null slot gives a null list alongside
			// whatever status slot 0 carries.
			ErrorId retValue = ErrorId.Normal;
			ctrlResponse = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID };

			// CommonMethodによる通信
			try
			{
				SendData("GetDeviceControlResult", out value, input);

				ctrlResponse = (List<ControlResponse>)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				ctrlResponse = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// ファームウェアアップデートの現在の進行状況を取得する
		/// </summary>
		/// <param name="result">ファームウェア更新状況</param>
		/// <returns></returns>
		public static ErrorId GetFirmwareUpdateStatus(out FirmwareUpdateRequestResult result)
		{
			// Sent with no input. The status is read as a separate object from slot 1, whereas
			// RequestFirmwareUpdate reads a FirmwareUpdateRequestResult from slot 0.
			ErrorId retValue = ErrorId.Normal;

			result = null;

			object[] value;

			// CommonMethodによる通信
			try
			{
				SendData("GetFirmwareUpdateStatus", out value);

				result = (FirmwareUpdateRequestResult)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				result = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// MMCSの通知設定を取得する。
		/// </summary>
		/// <param name="setting">通知設定</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetGeneralSetting(out GeneralSetting setting)
		{
			// Reads a GeneralSetting from slot 1. SetGeneralSetting later sends this kind of
			// object back as its before value.
			ErrorId retValue = ErrorId.Normal;
			setting = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID };

			// CommonMethodによる通信
			try
			{
				SendData("GetGeneralSetting", out value, input);
				setting = (GeneralSetting)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				setting = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// プロジェクター自動調整結果を求める
		/// </summary>
		/// <param name="geoAdjustResult">プロジェクター自動調整結果</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetGeoCukAdjustResult(out GeoCukAdjustResult geoAdjustResult)
		{
			// Sends only the session ID, and reads one GeoCukAdjustResult from slot 1.
			ErrorId retValue = ErrorId.Normal;
			geoAdjustResult = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID };


			// CommonMethodによる通信
			try
			{
				SendData("GetGeoCukAdjustResult", out value, input);
				geoAdjustResult = (GeoCukAdjustResult)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				geoAdjustResult = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// RMIA幾何補正履歴取得
		/// </summary>
		/// <param name="histories">幾何補正履歴一覧</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetGeoCukAdjustmentHistory(out List<GeoCukAdjustmentHistory> histories)
		{
			// The history list from slot 1 is passed through as received, whether empty or null.
			ErrorId retValue = ErrorId.Normal;
			histories = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID };

			// CommonMethodによる通信
			try
			{
				SendData("GetGeoCukAdjustmentHistory", out value, input);
				histories = (List<GeoCukAdjustmentHistory>)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				histories = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// RMIA幾何補正Web Service設定取得
		/// </summary>
		/// <param name="geoCukWebServiceAccount">幾何補正Web Serviceアカウント</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetGeoCukConfiguration(out GeoCukWebServiceAccountSetting geoCukWebServiceAccount)
		{
			// The account setting read here is the same kind of data that SetGeoCukConfiguration
			// sends as separate user and password strings.
			ErrorId retValue = ErrorId.Normal;
			geoCukWebServiceAccount = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID };

			// CommonMethodによる通信
			try
			{
				SendData("GetGeoCukConfiguration", out value, input);

				geoCukWebServiceAccount = (GeoCukWebServiceAccountSetting)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				geoCukWebServiceAccount = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// 幾何補正/プロジェクトリストを取得(マルチプロジェクター幾何補正機能対応による機能追加)
		/// </summary>
		/// <param name="infos">プロジェクト情報</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetGeoCukProjectList(out List<CukProjectList> infos)
		{
			// The project list from slot 1 is returned as received, and null on failure.
			ErrorId retValue = ErrorId.Normal;
			infos = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID };


			// CommonMethodによる通信
			try
			{
				SendData("GetGeoCukProjectList", out value, input);
				infos = (List<CukProjectList>)value[1];

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				infos = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// RMIA幾何補正情報取得
		/// </summary>
		/// <param name="information">RMIA幾何補正情報</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetGeoCukRMIAInformation(out CukRMIAInformation information)
		{
			// Sends only the session ID and reads one CukRMIAInformation object.
			ErrorId retValue = ErrorId.Normal;

			information = null;
			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID };

			// CommonMethodによる通信
			try
			{
				SendData("GetGeoCukRMIAInformation", out value, input);
				information = (CukRMIAInformation)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				information = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}


		/// <summary>
		/// PJ-CMのサーバ変更情報を取得する。
		/// </summary>
		/// <param name="info">URL</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetGwServerInfo(out GwServerInfo info)
		{
			// Sent with no input. SetGwServerInfo likewise sends no session ID.
			ErrorId retValue = ErrorId.Normal;
			info = null;

			object[] value;

			// CommonMethodによる通信
			try
			{
				SendData("GetGwServerInfo", out value);
				info = (GwServerInfo)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				info = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// PJ-CM拠点情報取得
		/// </summary>
		/// <param name="info">拠点情報</param>
		/// <returns>取得結果</returns>
		public static ErrorId GetGwSetting(out GwSetting info)
		{
			// Sent with no input. The GwSetting from slot 1 is the same type that SetGwSetting
			// sends.
			ErrorId retValue = ErrorId.Normal;
			info = null;

			object[] value;

			// CommonMethodによる通信
			try
			{
				SendData("GetGwSetting", out value);
				info = (GwSetting)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				info = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// MMCSでの言語を取得する。
		/// </summary>
		/// <param name="info">言語情報</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetLanguage(out LanguageInfo info)
		{
			// Sent with no input. On failure info is null, so callers need a language fallback of
			// their own.
			ErrorId retValue = ErrorId.Normal;
			info = null;

			object[] value;

			// CommonMethodによる通信
			try
			{
				SendData("GetLanguage", out value);

				info = (LanguageInfo)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				info = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// 通常入力設定画面の最終更新日を則む(Advanced Setting対応による機能追加)
		/// </summary>
		/// <param name="date">最終更新日</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetLastUpdateDate(out LastUpdateDate date)
		{
			// Reads a single LastUpdateDate object from slot 1; the session ID is the only
			// argument.
			ErrorId retValue = ErrorId.Normal;
			date = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID };

			// CommonMethodによる通信
			try
			{
				SendData("GetLastUpdateDate", out value, input);

				date = (LastUpdateDate)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				date = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// ライセンスの状態を取得する。
		/// </summary>
		/// <param name="status">ライセンスの状態</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetLicenseStatus(out LicenseType status)
		{
			// Unactivate is the fallback. On a pipe failure the caller therefore sees
			// CommunicateServerError together with Unactivate, which is why IsActivationExpireSoon
			// checks the return code before the status.
			ErrorId retValue = ErrorId.Normal;
			status = LicenseType.Unactivate;

			object[] value;

			// CommonMethodによる通信
			try
			{
				SendData("GetLicenseStatus", out value);

				// Unboxing to LicenseType throws if slot 1 is null or holds an unrelated boxed
				// type, and that case ends in the catch.
				status = (LicenseType)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				status = LicenseType.Unactivate;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// メンテナンス情報を取得する
		/// </summary>
		/// <param name="id">メンテナンス情報を求めたい機器ＩＤ</param>
		/// <param name="info">メンテナンス情報</param>
		/// <returns>処理結果</returns>
		public static ErrorId GetMaintenanceInfo(Guid id, out MaintenanceInfo info)
		{
			// The device ID follows the session ID. A MaintenanceInfo is read from slot 1.
			ErrorId retValue = ErrorId.Normal;
			info = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, id };

			// CommonMethodによる通信
			try
			{
				SendData("GetMaintenanceInfo", out value, input);

				info = (MaintenanceInfo)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				info = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// MMCSで保存しているコマンドリストスケジュールの情報を取得する
		/// </summary>
		/// <param name="scheduleInfo">スケジュールの情報（ダウンロード済みの全グループの情報）</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetIxritecCommandScheduleInfo(out List<CommandListScheduleInfo> scheduleInfo)
		{
			// Reads the full list of stored schedules from slot 1; it is the same element type
			// that SetIxritecCommandScheduleInfo sends.
			ErrorId retValue = ErrorId.Normal;
			scheduleInfo = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID };


			// CommonMethodによる通信
			try
			{
				SendData("GetIxritecCommandScheduleInfo", out value, input);

				scheduleInfo = (List<CommandListScheduleInfo>)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				scheduleInfo = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// MMCSの通知設定を取得する。
		/// </summary>
		/// <param name="setting">通知設定</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetNotifySetting(out NotifySetting setting)
		{
			// Reads a NotifySetting from slot 1. SetNotifySetting sends this kind of object back
			// as its before value.
			ErrorId retValue = ErrorId.Normal;
			setting = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID };

			// CommonMethodによる通信
			try
			{
				SendData("GetNotifySetting", out value, input);
				setting = (NotifySetting)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				setting = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// 新規エラーログ数取得(Push通知対応による機能追加)
		/// </summary>
		/// <param name="info">新規エラー数情報</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetNumberUnreadErrorLog(out NumberUnreadErrorLogInfo info)
		{
			// Sends only the session ID and reads one NumberUnreadErrorLogInfo.
			ErrorId retValue = ErrorId.Normal;
			info = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID };

			// CommonMethodによる通信
			try
			{
				SendData("GetNumberUnreadErrorLog", out value, input);

				info = (NumberUnreadErrorLogInfo)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				info = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}


		/// <summary>
		/// プロジェクタの状態を取得する。
		/// </summary>
		/// <param name="id">プロジェクタのＩＤ</param>
		/// <param name="type">取得するノードの種類のＩＤ</param>
		/// <param name="info">プロジェクタの状態</param>
		/// <returns></returns>
		public static ErrorId GetProjector(Guid id, GetNodeType type, out RemoteProjectorInfo info)
		{
			// The GetNodeType value is sent as the third element. How it shapes the returned
			// RemoteProjectorInfo is decided on the receiving side.
			ErrorId retValue = ErrorId.Normal;
			info = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, id, type };

			// CommonMethodによる通信
			try
			{
				SendData("GetProjector", out value, input);

				info = (RemoteProjectorInfo)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				info = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// プロジェクタのエラー情報を取得
		/// </summary>
		/// <param name="id">プロジェクタＩＤ</param>
		/// <param name="info">エラー情報</param>
		/// <returns>エラー情報取得結果</returns>
		public static ErrorId GetProjectorError(Guid id, out ProjectorErrorInfo info)
		{
			// One projector ID goes in, and one ProjectorErrorInfo comes out of slot 1.
			ErrorId retValue = ErrorId.Normal;
			info = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, id };

			// CommonMethodによる通信
			try
			{
				SendData("GetProjectorError", out value, input);

				info = (ProjectorErrorInfo)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				info = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// プロジェクタ情報(エラー情報＋台数情報、温度情報、使用時間情報、出荷時設定)取得(Push通知対応による機能追加)
		/// </summary>
		/// <param name="id">プロジェクタＩＤ</param>
		/// <param name="info">エラー情報</param>
		/// <returns>エラー情報取得結果</returns>
		public static ErrorId GetProjectorErrorPlus(Guid id, out ProjectorErrorInfo info)
		{
			// Uses the same request array and reply type as GetProjectorError; only the operation
			// name GetProjectorErrorPlus differs.
			ErrorId retValue = ErrorId.Normal;
			info = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, id };

			// CommonMethodによる通信
			try
			{
				SendData("GetProjectorErrorPlus", out value, input);

				info = (ProjectorErrorInfo)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				info = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// プロジェクタリスト情報を取得する。
		/// </summary>
		/// <param name="list">プロジェクタリスト情報</param>
		/// <returns>取得結果</returns>
		public static ErrorId GetProjectorList(out List<ProjectorListInfo> list)
		{
			// Sends ClientSoftwareType.PJMObserver after the session ID. Callers cannot change
			// this fixed value, and GetProjectorTree sends the same pair.
			ErrorId retValue = ErrorId.Normal;
			list = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID ,ClientSoftwareType.PJMObserver};

			// CommonMethodによる通信
			try
			{
				SendData("GetProjectorList", out value, input);

				list = (List<ProjectorListInfo>)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				list = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}


		/// <summary>
		/// ツリー情報を取得する。
		/// </summary>
		/// <returns></returns>
		public static ErrorId GetProjectorTree(out RemoteTreeNode tree)
		{
			// Uses the same two-element request as GetProjectorList; the reply is a single
			// RemoteTreeNode in slot 1.
			ErrorId retValue = ErrorId.Normal;
			tree = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, ClientSoftwareType.PJMObserver };

			// CommonMethodによる通信
			try
			{
				SendData("GetProjectorTree", out value, input);

				tree = (RemoteTreeNode)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				tree = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// push通知通知サービスが起動中かを取得(Push通知対応による機能追加)
		/// </summary>
		/// <param name="infos">プロジェクタIdリスト</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetPushNotificationStatus(out List<Guid> infos)
		{
			// Slot 1 is cast to List<Guid>. An empty list and a null are both passed through as
			// received.
			ErrorId retValue = ErrorId.Normal;

			infos = null;
			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID };

			// CommonMethodによる通信
			try
			{
				SendData("GetPushNotificationStatus", out value, input);

				infos = (List<Guid>)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				infos = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// 履歴情報を取得する。
		/// </summary>
		/// <param name="info">履歴情報</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetSystemHistory(out List<SystemHistoryInfo> info)
		{
			// Sends only the session ID and returns the history list from slot 1 as received.
			ErrorId retValue = ErrorId.Normal;
			info = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID };

			// CommonMethodによる通信
			try
			{
				SendData("GetSystemHistory", out value, input);

				info = (List<SystemHistoryInfo>)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				info = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// RMIAスケジュール情報更新の有無確認
		/// </summary>
		/// <param name="action">スケジュール情報更新状態</param>
		/// <param name="schedule_info">スケジュール情報リスト</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId GetUpdateIxritecCommandScheduleInfo(out int action, out List<CommandListScheduleInfo> schedule_info)
		{
			// Reads a three-slot reply: { ErrorId, int action, schedule list }.
			ErrorId retValue = ErrorId.Normal;

			// -1 marks that no action was received, and the catch restores the same value.
			action = -1;
			schedule_info = null;
			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID };

			// CommonMethodによる通信
			try
			{
				SendData("GetUpdateIxritecCommandScheduleInfo", out value, input);

				// The unbox needs a boxed int exactly. A boxed long or short in slot 1 throws
				// InvalidCastException, which the catch turns into CommunicateServerError with
				// action back at -1 and a null list.
				action = (int)value[1];
				schedule_info = (List<CommandListScheduleInfo>)value[2];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				action = -1;
				schedule_info = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// デバイスをインポートする
		/// </summary>
		/// <param name="parentId">作成位置の親のＩＤ</param>
		/// <param name="ipAddr">プロジェクタのＩＰアドレス</param>
		/// <param name="user">ユーザー名</param>
		/// <param name="password">パスワード</param>
		/// <param name="pjlink_password">PJ Linkパスワード</param>
		/// <param name="modelName">機種名</param>
		/// <param name="deviceName">デバイス名</param>
		/// <param name="supportEws">対応機種かどうか</param>
		/// <param name="memo1">メモ１</param>
		/// <param name="memo2">メモ２</param>
		public static ErrorId ImportDevice(Guid parentId, string ipAddr, string user, string password, string pjlink_password,
											string modelName, string deviceName, bool supportEws,
											string memo1 = "", string memo2 = "")
		{
			// Eleven positional elements. supportEws comes after modelName and deviceName, a
			// different place from AddProjector, where it follows the parent ID. Omitted memos are
			// sent as empty strings.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, parentId, ipAddr, user, password, pjlink_password, modelName, deviceName, supportEws, memo1, memo2 };

			// CommonMethodによる通信
			try
			{
				SendData("ImportDevice", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// 機器が通信状態か
		/// </summary>
		/// <param name="deviceId">機器ＩＤ</param>
		/// <param name="isCommunicate">通信状態</param>
		/// <returns>処理結果</returns>
		public static ErrorId IsCommunicateDevice(Guid deviceId, out bool isCommunicate)
		{
			// isCommunicate starts as false and is reset to false on failure.
			ErrorId retValue = ErrorId.Normal;
			isCommunicate = false;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, deviceId };

			// CommonMethodによる通信
			try
			{
				SendData("IsCommunicateDevice", out value, input);
				// Unboxing a null slot 1 to bool throws NullReferenceException. A missing flag
				// therefore becomes CommunicateServerError with false, not a quiet false with
				// Normal.
				isCommunicate = (bool)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				isCommunicate = false;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// ユーザーが存在するか
		/// </summary>
		/// <param name="userName">ユーザー名</param>
		/// <param name="password">パスワード</param>
		/// <param name="auth">ユーザー権限</param>
		/// <param name="deviceId">機器ＩＤ</param>
		/// <returns>処理結果</returns>
		public static ErrorId IsExistUser(string userName, string password, out UserAuth auth, out Guid deviceId)
		{
			// Two outputs: slot 1 holds the UserAuth and slot 2 the device Guid. NoUser and an
			// empty Guid are the values both at the start and after a failure.
			ErrorId retValue = ErrorId.Normal;
			auth = UserAuth.NoUser;
			deviceId = Guid.Empty;

			object[] value;
			// userName and password are sent as given here; they are not passed through
			// SHA256.Encrypt as in SetAdministratorPassword.
			object[] input = new object[] { IXRITEC_SESSION_ID, userName, password };

			// CommonMethodによる通信
			try
			{
				SendData("IsExistUser", out value, input);

				auth = (UserAuth)value[1];
				// If slot 1 unboxes but slot 2 does not, auth has already been set, and the catch
				// resets it to NoUser, so the two outputs never disagree.
				deviceId = (Guid)value[2];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				auth = UserAuth.NoUser;
				deviceId = Guid.Empty;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// ノードの移動を行う
		/// </summary>
		/// <param name="targetId">移動先のノード</param>
		/// <param name="nodeId">移動対象のノード</param>
		public static ErrorId MoveNode(Guid targetId, Guid nodeId)
		{
			// targetId, the destination, comes before nodeId, the node being moved, in both the
			// parameters and the array. Both are Guids, so swapping them compiles.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, targetId, nodeId };

			// CommonMethodによる通信
			try
			{
				SendData("MoveNode", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}


		/// <summary>
		/// RMIAネットワークカメラ機器画像 
		/// </summary>
		/// <param name="deviceId">機器ＩＤ</param>
		/// <param name="networkCameraId">ネットワークカメラ機器ＩＤ</param>
		/// <param name="imagePath">ネットワークカメラ静止画像ファイルパス</param>
		/// <returns>処理結果</returns>
		public static ErrorId NetworkCameraGetImage(Guid deviceId, Guid networkCameraId, out String imagePath)
		{
			// Returns a file path string from slot 1, not image data. A null slot gives a null
			// path.
			ErrorId retValue = ErrorId.Normal;
			imagePath = string.Empty;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, deviceId, networkCameraId };

			// CommonMethodによる通信
			try
			{
				SendData("NetworkCameraGetImage", out value, input);
				imagePath = (string)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				imagePath = string.Empty;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// MMCSで登録したコマンドリストスケジュールを即時実行する
		/// </summary>
		/// <returns></returns>
		public static ErrorId NotifySetCommandScheduleToIxritecScheduler()
		{
			// The request is only the session ID; the reply is read for its status alone.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID};

			// CommonMethodによる通信
			try
			{
				SendData("NotifySetCommandScheduleToIxritecScheduler", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}


		/// <summary>
		/// 状態確認要求
		/// </summary>
		/// <param name="type">状態確認要求種別</param>
		/// <param name="info">状態確認要求情報</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId QueryState(QueryStateRequestType type, out QueryStateInfo info)
		{
			// The QueryStateRequestType is sent after the session ID, and one QueryStateInfo is
			// read from slot 1.
			ErrorId retValue = ErrorId.Normal;
			info = null;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, type };

			// CommonMethodによる通信
			try
			{
				SendData("QueryState", out value, input);

				info = (QueryStateInfo)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				info = null;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// RMIAリモートプレビュー静止画像 
		/// </summary>
		/// <param name="deviceId">機器ＩＤ</param>
		/// <param name="imagePath">最新RMIAリモートプレビュー静止画像ファイルパス</param>
		/// <param name="status">通信状態確認結果</param>
		/// <returns>処理結果</returns>
		public static ErrorId RemotePreviewGetImage(Guid deviceId, out String imagePath, out int status)
		{
			// status defaults to 0 and is reset to 0 on failure, so a 0 alone cannot tell a failed
			// call from a remote 0; check the returned ErrorId.
			ErrorId retValue = ErrorId.Normal;
			imagePath = string.Empty;
			status = 0;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, deviceId };

			// CommonMethodによる通信
			try
			{
				SendData("RemotePreviewGetImage", out value, input);

				imagePath = (string)value[1];
				// Slot 2 must hold a boxed int; any other type, or a null, sends control to the
				// catch.
				status = (int)value[2];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				imagePath = string.Empty;
				status = 0;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// デバイスの操作を行う。
		/// </summary>
		/// <param name="list">操作リクエスト</param>
		public static ErrorId RequestDeviceControl(List<ControlRequest> list)
		{
			// The list of requests is sent as one element after the session ID. Results are
			// fetched separately through GetDeviceControlResult.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, list };

			// CommonMethodによる通信
			try
			{
				SendData("RequestDeviceControl", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// ログの取得要求をする。
		/// </summary>
		/// <param name="list"> ログの取得リクエスト</param>
		/// <returns></returns>
		public static ErrorId RequestDeviceLog(List<Guid> list)
		{
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			// The array holds only the list, with no session ID in front, so the list is at slot 0
			// of what the receiving side gets.
			object[] input = new object[] { list };

			// CommonMethodによる通信
			try
			{
				SendData("RequestDeviceLog", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}


		/// <summary>
		/// ファームウェアのアップデート要求をだす。
		/// </summary>
		/// <param name="list">アップデート要求情報</param>
		/// <param name="result">ファームウェアアップデートの処理結果情報</param>
		/// <returns></returns>
		public static ErrorId RequestFirmwareUpdate(Dictionary<Guid,FirmwareUpdateInfo> list, out FirmwareUpdateRequestResult result)
		{
			// Reads the reply differently from the other wrappers: slot 0 is a
			// FirmwareUpdateRequestResult, and the status comes from its RequestResult property.
			ErrorId retValue = ErrorId.Normal;

			result = null;

			object[] value;
			// Only the dictionary is sent; no session ID goes with it.
			object[] input = new object[] { list };

			// CommonMethodによる通信
			try
			{
				SendData("RequestFirmwareUpdate", out value, input);

				result = (FirmwareUpdateRequestResult)value[0];
				// If slot 0 is null, this property access throws, and the catch supplies a new
				// result instead.
				retValue = result.RequestResult;
			}
			catch (Exception)
			{
				// Building a new result here means result is never null when the method returns.
				// On failure its RequestResult is CommunicateServerError, and the same value is
				// returned.
				result = new FirmwareUpdateRequestResult() { RequestResult = ErrorId.CommunicateServerError } ;
				retValue = result.RequestResult;
			}

			return retValue;
		}

		/// <summary>
		/// RMIAリモートプレビュー要求 
		/// </summary>
		/// <param name="list">機器ＩＤ</param>
		/// <returns>処理結果</returns>
		public static ErrorId RequestRemotePreview(List<Guid> list)
		{
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			// Like RequestDeviceLog, only the list is sent, at slot 0, with no session ID.
			object[] input = new object[] { list };

			// CommonMethodによる通信
			try
			{
				SendData("RequestRemotePreview", out value, input);
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// ライセンスの更新要求をだす。
		/// </summary>
		/// <param name="filePath">ライセンスファイルパス</param>
		/// <returns></returns>
		public static ErrorId RequestUpdateLicense(string filePath)
		{
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			// Only the path string is sent. Whether the file exists is not checked on this side.
			object[] input = new object[] { filePath };

			// CommonMethodによる通信
			try
			{
				SendData("RequestUpdateLicense", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// PJ-AWの管理者パスワードを設定する。
		/// </summary>
		/// <param name="password">PJ-AWの管理者パスワード</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId SetAdministratorPassword(string password)
		{
			// Null and empty are rejected before any encryption or pipe work. A string of spaces
			// is not blank by this test and is passed on.
			if(string.IsNullOrEmpty(password))
			{
				return ErrorId.AdministratorPasswordIsBlank;
			}
			
			// 入力された文字列を暗号化する。
			string pass = SHA256.Encrypt(password);

			// SHA256.Encrypt runs before the try, so an exception it throws reaches the caller
			// instead of becoming CommunicateServerError.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			// Only the output of SHA256.Encrypt is placed in the array, with no session ID; the
			// plain password is never sent.
			object[] input = new object[] { pass };

			// CommonMethodによる通信
			try
			{
				SendData("SetAdministratorPassword", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// MMCSの通知情報を設定
		/// </summary>
		/// <param name="before">変更前の通知情報設定情報</param>
		/// <param name="changed">変更後の通知情報設定情報</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId SetGeneralSetting(GeneralSetting before, GeneralSetting changed)
		{
			// Both the previous and the new settings are sent, before first. The receiving side
			// gets them as a pair in that order.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, before, changed };
			// CommonMethodによる通信
			try
			{
				SendData("SetGeneralSetting", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// プロジェクター幾何補正機能のアカウントの設定を行う
		/// </summary>
		/// <param name="user">ユーザー</param>
		/// <param name="password">パスワード</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId SetGeoCukConfiguration(string user, string password)
		{
			// user and password go over exactly as given, unlike SetAdministratorPassword, which
			// sends a SHA256.Encrypt result.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, user, password };

			// CommonMethodによる通信
			try
			{
				SendData("SetGeoCukConfiguration", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// プロジェクタ自動調整の実施
		/// </summary>
		/// <param name="CukProjectName"></param>
		/// <param name="ApplicationID"></param>
		/// <param name="AdjustmentItems"></param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId SetGeoCukMisalignment(string CukProjectName, int ApplicationID, int AdjustmentItems = 0)
		{
			// AdjustmentItems defaults to 0 when omitted and is sent as the fourth element.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, CukProjectName, ApplicationID, AdjustmentItems };

			// CommonMethodによる通信
			try
			{
				SendData("SetGeoCukMisalignment", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// 幾何補正調整実施要求
		/// </summary>
		/// <param name="cukProjectName">投影設定</param>
		/// <param name="applicationID">アプリケーションID</param>
		/// <param name="AdjustmentItems">調整する項目番号</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId SetGeoCukMisalignmentRequest(string cukProjectName, int applicationID, int AdjustmentItems = 0)
		{
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, cukProjectName, applicationID, AdjustmentItems };

			// CommonMethodによる通信
			try
			{
				// The operation name sent is SetGeoCukMisalignmentDetail, not the method's own
				// name. This name is all that separates it from SetGeoCukMisalignment, which sends
				// an identical array.
				SendData("SetGeoCukMisalignmentDetail", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// 再調整の要求を出力する。
		/// </summary>
		/// <param name="cukProjectName">設置レイアウト</param>
		/// <param name="applicationID">アプリアプリケーションの種類</param>
		/// <param name="target">対象、アプリケーションに応じて値を変える。</param>
		/// <param name="adjustmentItems">調整する項目</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId SetGeoCukRecalibration(string cukProjectName, int applicationID, int adjustmentItems = 0, int target = 0)
		{
			// Both trailing ints default to 0, and the array puts adjustmentItems before target.
			// For example, SetGeoCukRecalibration(name, 2, 5) sends { session, name, 2, 5, 0 }.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, cukProjectName, applicationID, adjustmentItems, target };

			// CommonMethodによる通信
			try
			{
				SendData("SetGeoCukRecalibration", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// PJ-CMのサーバの設定を行う
		/// </summary>
		/// <param name="info">URL</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId SetGwServerInfo(GwServerInfo info)
		{
			// Only info is sent, with no session ID. The reply is named output here but is read
			// the same way, status in slot 0.
			ErrorId retValue = ErrorId.Normal;

			object[] output;
			object[] input = new object[] { info };

			// CommonMethodによる通信
			try
			{
				SendData("SetGwServerInfo", out output, input);
				retValue = (ErrorId)output[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// PJ-CMのサーバへの接続するために必要な情報の設定を行う。
		/// </summary>
		/// <param name="setting">拠点情報</param>
		/// <returns>設定結果</returns>
		public static ErrorId SetGwSetting(GwSetting setting)
		{
			// Same shape as SetGwServerInfo: one object, no session ID, and a status-only reply.
			ErrorId retValue = ErrorId.Normal;

			object[] output;
			object[] input = new object[] { setting };

			// CommonMethodによる通信
			try
			{
				SendData("SetGwSetting", out output, input);
				retValue = (ErrorId)output[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
        /// PJ-CMのサーバの設定を行う
        /// </summary>
        /// <param name="info">URL</param>
        /// <returns>APIの処理結果</returns>
        public static ErrorId SetLocationInfo(GwServerInfo info)
		{
			// Uses the same parameter type and array as SetGwServerInfo; only the operation name
			// SetLocationInfo differs.
			ErrorId retValue = ErrorId.Normal;

			object[] output;
			object[] input = new object[] { info };

			// CommonMethodによる通信
			try
			{
				SendData("SetLocationInfo", out output, input);
				retValue = (ErrorId)output[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// MMCSで実行るため毎のコマンドリストスケジュールの情報を設定する。
		/// </summary>
		/// <param name="infos">スケジュールの情報（ダウンロード済みの全グループの情報）</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId SetIxritecCommandScheduleInfo(List<CommandListScheduleInfo> infos)
		{
			// The whole list goes as one element, so an empty list is sent as empty rather than
			// skipped.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, infos };


			// CommonMethodによる通信
			try
			{
				SendData("SetIxritecCommandScheduleInfo", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// ＭＭＣＳからＲＭＩＡへランダムで渡している値をＭＭＣＳに保持する。
		/// </summary>
		/// <param name="infos"></param>
		/// <returns></returns>
		public static ErrorId SetIxritecToRMIAScheduleListInfo(List<CommandListScheduleInfo> infos)
		{
			// Uses the same array layout as SetIxritecCommandScheduleInfo under a different
			// operation name.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, infos };

			// CommonMethodによる通信
			try
			{
				SendData("SetIxritecToRMIAScheduleListInfo", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// MMCSの通知設定を設定する。
		/// </summary>
		/// <param name="before">変更前の通知設定</param>
		/// <param name="changed">変更後の通知設定</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId SetNotifySetting(NotifySetting before, NotifySetting changed)
		{
			// Before and after settings are sent in that order, matching SetGeneralSetting.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, before, changed };
			// CommonMethodによる通信
			try
			{
				SendData("SetNotifySetting", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// RMIAスケジュール情報更新の有無設定
		/// </summary>
		/// <param name="action">スケジュール情報更新状態</param>
		/// <param name="infos">スケジュール情報リスト</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId SetUpdateIxritecCommandScheduleInfo(int action, List<CommandListScheduleInfo> infos)
		{
			// action is not filtered, so -1 is sent as it is, even though the Get counterpart uses
			// -1 as its value when nothing was received.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			// The action value is the same flag that GetUpdateIxritecCommandScheduleInfo reads back
			// from slot 1.
			object[] input = new object[] { IXRITEC_SESSION_ID, action, infos };


			// CommonMethodによる通信
			try
			{
				SendData("SetUpdateIxritecCommandScheduleInfo", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}



		/// <summary>
		/// プロジェクタ情報の非同期更新を停止して、所定の時間後に再度開始する。
		/// </summary>
		/// <param name="delayMinute">遅延時間(分)</param>
		/// <param name="nextTiming">次の取得開始してよい時間</param>
		/// <returns></returns>
		public static ErrorId StopAndDelayUpdateProjectorInfo(int delayMinute, out string nextTiming)
		{
			// Uses the same request and reply layout as DelayUpdateProjectorInfo, under a
			// different operation name. nextTiming likewise becomes null if slot 1 is null.
			ErrorId retValue = ErrorId.Normal;
			nextTiming = string.Empty;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, delayMinute };

			// CommonMethodによる通信
			try
			{
				SendData("StopAndDelayUpdateProjectorInfo", out value, input);

				nextTiming = (string)value[1];
				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				nextTiming = string.Empty;
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// プロジェクタ情報の非同期更新を停止する。
		/// </summary>
		/// <returns></returns>
		public static ErrorId StopUpdateProjectorInfo()
		{
			// Only the session ID is sent; the reply is read for its status.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID };

			// CommonMethodによる通信
			try
			{
				SendData("StopUpdateProjectorInfo", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// 登録されている全プロジェクタ情報の再取得を行う。
		/// </summary>
		/// <returns>APIの処理結果</returns>
		public static ErrorId UpdateAllProjectorInfo()
		{
			// The request holds only the session ID; which projectors are refreshed is decided
			// remotely.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID };

			// CommonMethodによる通信
			try
			{
				SendData("UpdateAllProjectorInfo", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}


		/// <summary>
		/// 機器の情報の手動更新を行う。
		/// </summary>
		/// <param name="targetId">対象のデバイスのＩＤ</param>
		/// <param name="ipAddr">ＩＰアドレス</param>
		/// <param name="user">ユーザー</param>
		/// <param name="password">パスワード</param>
		/// <param name="pjlink_password">PJ Linkパスワード</param>
		/// <param name="modelName">機種名</param>
		/// <param name="deviceName">投影名</param>
		/// <param name="memo1">メモ１</param>
		/// <param name="memo2">メモ２</param>
		public static ErrorId UpdateDifferentDeviceInfo(Guid targetId, string ipAddr, string user, string password,
														string pjlink_password, string modelName, string deviceName,
														string memo1, string memo2)
		{
			// Ten elements. Compared with ImportDevice there is no supportEws, and memo1 and memo2
			// have no defaults.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, targetId, ipAddr, user, password, pjlink_password, modelName, deviceName, memo1, memo2 };

			// CommonMethodによる通信
			try
			{
				SendData("UpdateDifferentDeviceInfo", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// プロジェクタ情報指定更新要求(Push通知対応による機能追加)
		/// </summary>
		/// <param name="deviceList">更新するプロジェクタIdリスト</param>
		/// <returns>APIの処理結果</returns>
		public static ErrorId UpdateProjectorInfo(List<Guid> deviceList)
		{
			// The device list goes as one element after the session ID. An empty list is sent, not
			// short-circuited.
			ErrorId retValue = ErrorId.Normal;

			object[] value;
			object[] input = new object[] { IXRITEC_SESSION_ID, deviceList };

			// CommonMethodによる通信
			try
			{
				SendData("UpdateProjectorInfo", out value, input);

				retValue = (ErrorId)value[0];
			}
			catch (Exception)
			{
				retValue = ErrorId.CommunicateServerError;
			}

			return retValue;
		}

		/// <summary>
		/// Combines GetLicenseStatus and GetActivationInfo into one code. If the license call
		/// fails, its code is returned. A status other than Activate gives Normal. Activate with an
		/// activation status of Failed also gives Normal. Activate with any other activation status
		/// gives ActivationExpireSoon. No other field of the activation info is examined.
		/// </summary>
		public static ErrorId IsActivationExpireSoon()
		{
			ErrorId retValue = ErrorId.Normal;
			try
			{
				LicenseType status = LicenseType.Unactivate;

				// The license call's code replaces the default, and any non-Normal code, including
				// CommunicateServerError, is passed straight back.
				retValue = GetLicenseStatus(out status);
				if(retValue != ErrorId.Normal)
				{
					return retValue;
				}

				if(status == LicenseType.Activate)
				{
					RemoteActivationInfo activeInfo;
					// Reached only when the license is Activate, so the second pipe call is
					// skipped for every other license status.
					retValue = GetActivationInfo(out activeInfo);
					if(retValue != ErrorId.Normal)
					{
						return retValue;
					}
					
					// If GetActivationInfo returned Normal with a null info, this dereference
					// throws, and the catch below logs it.
					if(activeInfo.Status == ActivateStatus.Failed)
					{
						return ErrorId.Normal;
					}

                    return ErrorId.ActivationExpireSoon;
				}

				return ErrorId.Normal;
			}
			catch (Exception ex)
			{
				// This catch is the only place in the class that logs an exception; the other
				// methods let it go without a trace.
				Logger.Instance.WriteTrace(ex);
			}
			// Reached only after the catch, because every path inside the try returns.
			return ErrorId.UnknownError;
		}

        #region 共通処理

        /// <summary>
        /// Client処理によるPJ-AWへの通信を行う。
        /// </summary>
        /// <param name="method">メソッド名</param>
        /// <param name="output">アウトプット</param>
        /// <param name="input">インプット</param>
        private static void SendData(string method, out object[] output, params object[] input)
		{
			// Each call creates a new PipeClient for Name.PJAW, so this class shares no client
			// object between calls.
			PipeClient client = new PipeClient(Name.PJAW);

			// input is the params array. A wrapper that passes its own object[] hands over that
			// array itself, not a wrapped copy, and a call with no input arguments passes an empty
			// array.
			client.SendData(method, out output, input);
        }

        #endregion

		
    }
}
