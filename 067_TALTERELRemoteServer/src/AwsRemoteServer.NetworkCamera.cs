/*
 * Implements the remote-interface operations for network cameras, remote previews, DIO judgement
 * results, digital link switchers, error-log read state and the general, SNMP, mail and
 * error-warning settings. Most calls forward to the AdvanceWarningInterface singleton. Camera and
 * switcher changes can instead be queued as AwsTransaction objects on AwsTransactionManager, so
 * the caller gets an answer at once. Calls that return images first run a synchronous command that
 * refreshes the image on the server. They then copy it with copyImage to a per-session or
 * per-device location and return that copy's path or an http URL to it. Setting writes read the
 * current configuration, pass each field's before, changed and stored values to checkChengedValue,
 * write back its result and save the whole configuration.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.Controller;
using TALTEREL.Configuration;
using TALTEREL.RemoteServer.Command;
using TALTEREL.ProjectorInformation;
using TALTEREL.ModelInformation;
using TALTEREL.RemoteServer.TransactionManager;

namespace TALTEREL.RemoteServer
{
	public partial class AwsRemoteServer : RemoteInterface.AwsRemoteInterface
	{
		#region AwsRemoteInterface メンバー

		/// <summary>
		/// アドバンスウォーニング カメラ追加キャンセル
		/// </summary>
		/// <param name="session_id">指定する逐次応答の『トランザクションID』</param>
		public void CancelAddProjector(Guid session_id)
		{
			// Only hands the session id to RemoveFinishedTransaction on the transaction manager
			// singleton; no device or camera data is touched here.
			TransactionManager.AwsTransactionManager.Instance.RemoveFinishedTransaction(session_id);
		}

		/// <summary>
		/// アドバンスウォーニング ネットワークカメラ情報更新
		/// </summary>
		/// <param name="sessionId">外から指定しないので空を入れておく</param>
		/// <param name="deviceId">投影機id</param>
		/// <param name="networkCameraInfo">変更後のネットワークカメラ情報</param>
		/// <param name="isConnect">トランザクションの有無を判定する値。接続中の場合は待たずに返し、ステータスのポーリングで機器の状態を取得。（常時trueで使用をお願いします。）</param>
		/// <param name="guid">変更後のネットワークカメラ情報のIDトランザクションを張った場合は返却なし</param>
		/// <returns>正しく動作したかどうか</returns>
		public ErrorId ChangeNetworkCameraInfo(Guid sessionId, Guid deviceId,
			RemoteNetworkCameraInfo networkCameraInfo, bool isConnect, out Guid guid)
		{
			// convertNetworkCameraInfo turns the remote object into the server-side camera info.
			// The rest of the method uses its Id to choose between add and change, and isConnect
			// to choose between queued and immediate execution.
			var nwInfo = convertNetworkCameraInfo(networkCameraInfo);

			// 取得失敗したので処理しない
			if (nwInfo == default(NetworkCameraInfo))
			{
				// When conversion yields the type's default value nothing is sent anywhere, yet
				// the call still reports OK with Guid.Empty as the id.
				guid = Guid.Empty;
				return ErrorId.OK;
			}

			// IDがEmptyの場合は新規追加
			var isAdd = Guid.Empty == nwInfo.Id;

			// ID
			guid = nwInfo.Id;

			// guid already holds nwInfo.Id at this point. On the queued path an add therefore
			// returns Guid.Empty and an edit returns the existing id; the transaction carries
			// isAdd so the command knows which operation to run.
			if (isConnect)
			{
				// 非同期動作で実行する
				TransactionManager.AwsTransaction transaction =
					new TransactionManager.AwsTransaction(sessionId, new Command.AsyncChangeNetworkCamera(deviceId, nwInfo, isAdd));

				// The value returned by Add is the whole result of this call. The camera change
				// itself completes later inside AsyncChangeNetworkCamera and is tracked under
				// sessionId.
				return TransactionManager.AwsTransactionManager.Instance.Add(transaction);
			}
			else
			{
				//非接続なら即時応答[追加なら新規IDを返す]
				if (isAdd)
				{
					// The new id is written to both the out parameter and nwInfo before
					// AddNetworkCamera runs, so the stored camera and the caller's guid agree. For
					// example, an incoming Id of Guid.Empty leaves here as the same fresh Guid in
					// both places.
					guid = Guid.NewGuid();
					nwInfo.Id = guid;
					return AdvanceWarningInterface.Instance.AddNetworkCamera(deviceId, nwInfo);
				}
				else
				{
					// An edit keeps the caller's id, already copied into guid above, and returns
					// the store's ErrorId unchanged.
					return AdvanceWarningInterface.Instance.ChangeNetworkCameraInfo(deviceId, nwInfo);
				}
			}
		}

		/// <summary>
		/// ネットワークカメラ削除
		/// </summary>
		/// <param name="sessionId">外から指定しないので空を入れておく</param>
		/// <param name="deviceId">機器ID</param>
		/// <param name="targetId">削除するネットワークカメラのID</param>
		/// <returns>削除処理のエラー情報</returns>
		public ErrorId DeleteNetworkCameraInfo(Guid sessionId, Guid deviceId, Guid targetId)
		{
			// Saved image copies are removed only after the store reports OK, so a failed delete
			// leaves both the camera entry and its files in place.
			var result = AdvanceWarningInterface.Instance.DeleteNetworkCamera(deviceId, targetId);
			if (result == ErrorId.OK)
			{
				// Looks up every saved image path recorded for this camera id. A null or empty
				// array means there is nothing to clean up, and the OK result is returned as is.
				var path = getNetworkCameraSaveFilePathListForNetworkCameraId(targetId);
				if (path == null || path.Length == 0)
				{
					return result;
				}
				if (path != null)
				{
					for (int i = 0; i < path.Length; i++)
					{
						// Files are deleted one at a time through Utility.DeleteFile; the method
						// still returns the store's result, and nothing from these calls changes
						// it.
						Utility.DeleteFile(path[i]);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// アドバンスウォーニング ネットワークカメラ参照画像取得
		/// </summary>
		/// <param name="sessionId">外から指定しないので空を入れておく</param>
		/// <param name="deviceId">ネットワークカメラの追加に紐づいた投影機ID</param>
		/// <param name="networkCameraId">参照するネットワークカメラのID</param>
		/// <param name="imagePath">取得できた参照画像のパス</param>
		/// <returns>正しく動作したかどうか</returns>
		public ErrorId NetworkCameraGetImage(Guid sessionId, Guid deviceId, Guid networkCameraId, out string imagePath)
		{
			// imagePath is set to empty first, so every early return leaves a defined empty string
			// in the out parameter.
			imagePath = string.Empty;

			SyncNetworkCameraGetImage command = new SyncNetworkCameraGetImage(deviceId, networkCameraId);
			// Execute runs synchronously to refresh the camera image on the server. A non-OK code
			// is returned before any file work happens.
			ErrorId error = command.Execute();
			if (error != ErrorId.OK)
			{
				return error;
			}

			// After success the id is replaced with the one the command resolved from the
			// projector. Both the server image lookup and the save path below then use that id
			// instead of the caller's value.
			networkCameraId = command._networkCameraId;        //プロジェクターに含まれるネットワークカメラIDで上書きする

			//Serverの参照し画像ファイルパスを取得
			string serverPath = NetworkCameraImageDefinition.GetNowImageFilePath(networkCameraId);

			//作成するコピー先パスを取得
			string path = createNetworkCameraSaveFilePath(networkCameraId, sessionId, NetworkCameraImageDefinition.IMAGE_FILE_NAME_NOW_IMAGE);

			// The call reports OK whatever copyImage returns; imagePath is exactly that returned
			// value.
			imagePath = copyImage(serverPath, path);
			return ErrorId.OK;
		}

		/// <summary>
		/// Returns the device's remote preview image as a local copy path plus the raw preview
		/// status. It differs from GetPreviewImage in three ways: the status is not converted, the
		/// copy is saved through createRemotePreviewSaveFilePath, and a file path is returned
		/// instead of a URL.
		/// </summary>
		public ErrorId RemotePreviewGetImage(Guid sessionId, Guid deviceId, out string imagePath, out int status)
		{
			imagePath = string.Empty;
			status = 0;

			// The preview command must succeed before the node is read. A failing device returns
			// the command's error with status 0 and an empty path.
			SyncRemotePreviewGetImage command = new SyncRemotePreviewGetImage(deviceId);
			ErrorId error = command.Execute();
			if (error != ErrorId.OK)
			{
				return error;
			}

			DeviceInfoBase pj = AdvanceWarningInterface.Instance.GetNode(deviceId) as DeviceInfoBase;

			// status is read before the connection check. A connected device reports its preview
			// status, while a device whose connection has not started reports 9100 instead.
			status = pj.RemotePreviewStatus;

			if (pj.ConnectStatus == ProjectorConnectStatus.ConnectNotStart)
			{
				// Overwrites the status read above with 9100 and returns NotConnected without
				// touching any image file.
				status = 9100;
				return ErrorId.NotConnected;
			}

			//Serverの参照し画像ファイルパスを取得
			string serverPath = RemotePreviewImageDefinition.GetNowImageFilePath(deviceId);

			//作成するコピー先パスを取得
			string path = createRemotePreviewSaveFilePath(deviceId, RemotePreviewImageDefinition.IMAGE_FILE_NAME_NOW_IMAGE);

			// Copies the server's current preview image to the device-specific save path. The
			// method returns OK together with whatever path copyImage gives back.
			imagePath = copyImage(serverPath, path);
			return ErrorId.OK;
		}

		/// <summary>
		/// アドバンスウォーニング 遠隔プレビュー画像取得
		/// </summary>
		/// <param name="sessionId">外から指定しないので空を入れておく</param>
		/// <param name="deviceId">投影機を一意に識別するID</param>
		/// <param name="imagePath">取得した遠隔プレビュー画像のURL</param>
		/// <returns>正しく動作したかどうか</returns>
		public ErrorId GetPreviewImage(Guid sessionId, Guid deviceId, out string imagePath, out int status)
		{
			// Both out values are set first, so each early return leaves an empty path and status
			// 0 unless they are overwritten.
			imagePath = string.Empty;
			status = 0;

			SyncRemotePreviewGetImage command = new SyncRemotePreviewGetImage(deviceId);
			ErrorId error = command.Execute();
			if (error != ErrorId.OK)
			{
				return error;
			}

			DeviceInfoBase pj = AdvanceWarningInterface.Instance.GetNode(deviceId) as DeviceInfoBase;

			// Unlike RemotePreviewGetImage, the stored status goes through ConvertToExternalStatus
			// before it reaches the client.
			status = ConvertToExternalStatus(pj.RemotePreviewStatus);

			if (pj.ConnectStatus == ProjectorConnectStatus.ConnectNotStart)
			{
				// As in the raw variant, a device whose connection has not started gets status
				// 9100 and NotConnected, and no image is copied.
				status = 9100;
				return ErrorId.NotConnected;
			}

			//参照し画像ファイルパスを取得
			string serverPath = RemotePreviewImageDefinition.GetNowImageFilePath(deviceId);

			//作成するコピー先パスを取得
			string path = createPreviewSaveFilePath(deviceId, RemotePreviewImageDefinition.IMAGE_FILE_NAME_NOW_IMAGE);

			// The copy goes to a numbered file chosen by createPreviewSaveFilePath, so successive
			// requests for one device cycle through numbered names in its web folder.
			string copyPath = copyImage(serverPath, path);
			// A null or empty copy path leaves imagePath empty while the method still returns OK.
			if (!string.IsNullOrEmpty(copyPath))
			{
				string address = getSeverIpAddress(sessionId);
				string tmp = copyPath.ToLower();
				// The URL part starts at the first "ews" in the lower-cased copy path, with
				// backslashes turned into slashes. If "ews" is absent, IndexOf returns -1 and
				// Substring throws. For example, "c:\web\ews\preview\abc\img_2.jpg" gives
				// "ews/preview/abc/img_2.jpg".
				string sub = tmp.Substring(tmp.IndexOf("ews")).Replace(@"\", "/");
				imagePath = @"http://" + address + "/" + sub;
			}

			return ErrorId.OK;
		}

		/// <summary>
		/// 遠隔プレビュー一時保存用ファイルパスを生成する
		/// </summary>
		/// <param name="deviceId"></param>
		/// <param name="fileName"></param>
		/// <returns></returns>
		private string createPreviewSaveFilePath(Guid deviceId, string fileName)
		{
			// Formatting with "{0}" yields fileName itself; the numbered suffix is added later by
			// GetNumberedFilePath.
			string saveFolderName = string.Format("{0}", fileName);

			// The folder is WebMmcsewsFolderPath/PREVIEW_FOLDER/<deviceId>, so each device gets
			// its own counter entry in SuffixForPath.
			string path = Path.Combine(Path.Combine(ApplicationInfo.WebMmcsewsFolderPath, PREVIEW_FOLDER), deviceId.ToString());

			return GetNumberedFilePath(path, saveFolderName);
		}

		/// <summary>
		/// Picks a file name "&lt;name&gt;_&lt;n&gt;&lt;ext&gt;" in the given folder. SuffixForPath
		/// serves as a per-folder counter shared by every caller, and the folder is created on
		/// first use.
		/// </summary>
		private string GetNumberedFilePath(string path, string fileName)
		{
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}

			int cnt = 0;

			// The lock serializes all callers, so reading, searching and advancing a folder's
			// shared counter happen as one step.
			lock (SuffixForPath)
			{
				if (!SuffixForPath.ContainsKey(path))
				{
					// A folder seen for the first time starts its counter at 0.
					SuffixForPath.Add(path, 0);
				}

				cnt = SuffixForPath[path];

				string ext = System.IO.Path.GetExtension(fileName);
				string file = System.IO.Path.GetFileNameWithoutExtension(fileName);

				// For fileName "img.jpg" and counter 3 this builds "img_3.jpg".
				string final = string.Format("{0}_{1}{2}", file, cnt, ext);

				string dest = System.IO.Path.Combine(path, final);
				int limitLoopCount = 10;
				// The count starts at 10 and is pre-decremented, so the loop makes at most 9
				// passes. It stops early as soon as the candidate file already exists.
				while (--limitLoopCount > 0)
				{
					if (System.IO.File.Exists(dest)) { break; }

					//降順にSuffixを見ていく。
					if (SuffixForPath[path] == 0) { SuffixForPath[path] = PREVIEW_SAVE_FILE_SUFFIXES_MAX; }
					else { SuffixForPath[path]--; }
					// Each pass steps the counter down, wrapping from 0 to
					// PREVIEW_SAVE_FILE_SUFFIXES_MAX, then rebuilds the candidate. Example:
					// counter 3, no img_3.jpg, img_2.jpg present. The first pass moves to 2, the
					// second pass finds img_2.jpg and breaks, and cnt stays 2.
					cnt = SuffixForPath[path];

					final = string.Format("{0}_{1}{2}", file, cnt, ext);
					dest = System.IO.Path.Combine(path, final);
				}

				// After the search, the stored counter moves one past the chosen value; in the
				// example above it goes from 2 to 3 for the next caller.
				SuffixForPath[path]++;

				// Reaching PREVIEW_SAVE_FILE_SUFFIXES_MAX resets the counter to 0. Stored values
				// therefore stay below that maximum, while the downward search can still pick the
				// maximum itself.
				if (SuffixForPath[path] >= PREVIEW_SAVE_FILE_SUFFIXES_MAX)
				{
					SuffixForPath[path] = 0;
				}
			}

			string ext1 = System.IO.Path.GetExtension(fileName);
			string file1 = System.IO.Path.GetFileNameWithoutExtension(fileName);

			string final1 = string.Format("{0}_{1}{2}", file1, cnt, ext1);

			// The name is rebuilt outside the lock from cnt and matches the last candidate
			// examined inside the loop.
			return System.IO.Path.Combine(path, final1);
		}

		/// <summary>
		/// グリッドビューの機器情報を取得
		/// </summary>
		/// <param name="session_id">指定するセッションID</param>
		/// <param name="client_type">クライアントの種類</param>
		/// <returns>機器情報の一覧</returns>
		public List<DeviceSummaryListInfo> GetDeviceListSummary(Guid session_id, ClientSoftwareType client_type)
		{
			// Reads the current projector tree and builds summaries for the given client type.
			// CreateInfo fills List, so it must run before List is returned.
			var node = AdvanceWarningInterface.Instance.GetProjectorTree();
			var list = new DeviceSummaryListCreator(client_type, node);
			list.CreateInfo();
			return list.List;
		}

		/// <summary>
		/// Same as GetDeviceListSummary, except CreateInfo receives a parts-type list holding only
		/// DeviceFeaturePreview instead of using the parameterless overload.
		/// </summary>
		public List<DeviceSummaryListInfo> GetDeviceListFeaturePreview(Guid session_id, ClientSoftwareType client_type)
		{
			var node = AdvanceWarningInterface.Instance.GetProjectorTree();
			var list = new DeviceSummaryListCreator(client_type, node);
			var types = new List<PartsType>
			{
				PartsType.DeviceFeaturePreview
			};
			list.CreateInfo(types);
			return list.List;
		}

		/// <summary>
		/// DIO判定設定を更新
		/// </summary>
		/// <param name="sessionId">指定するセッションID</param>
		/// <param name="deviceId">デバイスID</param>
		/// <param name="networkCameraId">ネットワークカメラのID</param>
		/// <param name="dioSetting">更新するDIO判定設定</param>
		/// <returns>更新処理のエラー情報</returns>
		public ErrorId ChangeDioSetting(Guid sessionId, Guid deviceId, Guid networkCameraId, RemoteDioSetting dioSetting)
		{
			// The five remote fields are copied one to one into a server-side DioSetting, and the
			// store's ErrorId is returned unchanged.
			var setting = new TALTEREL.ProjectorInformation.DioSetting(dioSetting.Level, dioSetting.CutoutList, dioSetting.Interval, dioSetting.PersonDetMask, dioSetting.PopupDet);
			var result = AdvanceWarningInterface.Instance.ChangeDioSetting(deviceId, networkCameraId, setting);
			return result;
		}

		/// <summary>
		/// 最新DIO結果と最新参照画像を取得
		/// </summary>
		/// <param name="sessionId">指定するセッションID</param>
		/// <param name="deviceId">デバイスID</param>
		/// <param name="networkCameraId">ネットワークカメラのID</param>
		/// <param name="errorDioResult">最新DIO判定結果</param>
		/// <param name="nowDioResult">現在のネットワークカメラ情報</param>
		/// <returns>取得処理のエラー情報</returns>
		public ErrorId GetDioResult(Guid sessionId, Guid deviceId, Guid networkCameraId,
			out RemoteDioResult errorDioResult, out RemoteDioResult nowDioResult)
		{
			// Both outputs start as null, so every error return below leaves them unset for the
			// caller.
			errorDioResult = null;
			nowDioResult = null;

			// Checks run in this order: the device node, then the camera among the device's
			// AroundDeviceInfos, then the stored result. The first failure decides the returned
			// ErrorId.
			var device = AdvanceWarningInterface.Instance.GetNode(deviceId) as TALTEREL.ProjectorInformation.DeviceInfoBase;
			if (device == null)
			{
				return ErrorId.CannnotNotGetDevicInfo;  //デバイスが見つからない
			}
			var network = device.AroundDeviceInfos.FindDevice(networkCameraId) as TALTEREL.ProjectorInformation.NetworkCameraInfo;
			if (network == null)
			{
				return ErrorId.CannotFindNetworkCamera; //ネットワークカメラが見つからない
			}

			// 判定結果を取得
			DioResult result;
			var error = AdvanceWarningInterface.Instance.GetDioResult(deviceId, networkCameraId, out result);
			if (error != ErrorId.OK)
			{
				return error;
			}

			// 最新判定結果の参照画像
			var serverPath = NetworkCameraImageDefinition.GetErrorImageFilePath(network);

			// WEBサーバ上のコピー先
			var path = createNetworkCameraSaveFilePath(networkCameraId, sessionId,
							NetworkCameraImageDefinition.IMAGE_FILE_NAME_ERROR_IMAGE);

			// ファイルコピー
			var imagePath = copyImage(serverPath, path);

			// The setting stored with the judgement result is converted field by field, so the
			// returned result carries that stored setting instead of the camera's present one.
			RemoteDioSetting remoteDioSetting = new RemoteDioSetting(result.DioSetting.Level, result.DioSetting.CutoutList,
				result.DioSetting.Interval, result.DioSetting.PersonDetMask, result.DioSetting.PopupDet);

			// クライアントに返す判定結果
			errorDioResult = new RemoteDioResult(result.DioDateTime, imagePath, result.InputChannel, result.RegisterSignalName, result.HorizontalClockNumber,
				result.VerticalClockNumber, remoteDioSetting);

			// ネットワークカメラの現在画像
			var imagePath2 = string.Empty;
			// A fresh current image is requested. If the command fails, imagePath2 stays empty and
			// the method carries on instead of failing.
			var command = new SyncNetworkCameraGetImage(deviceId, networkCameraId);
			if (command.Execute() == ErrorId.OK)
			{
				// WEBサーバに保存されている最新参照画像のパス
				var serverPath2 = NetworkCameraImageDefinition.GetNowImageFilePath(network);

				// WEBサーバ上のコピー先
				var path2 = createNetworkCameraSaveFilePath(networkCameraId, sessionId,
							NetworkCameraImageDefinition.IMAGE_FILE_NAME_NOW_IMAGE);

				// ファイルコピー
				imagePath2 = copyImage(serverPath2, path2);
			}

			// クライアントに返す現在のネットワークカメラ情報
			if (network.DioSetting == null)
			{
				// errorDioResult is already set by now. A camera without a DioSetting therefore
				// yields NotExistDioSetting together with a filled errorDioResult and a null
				// nowDioResult.
				return ErrorId.NotExistDioSetting;
			}

			RemoteDioSetting remoteDioSetting2 = new RemoteDioSetting(network.DioSetting.Level, network.DioSetting.CutoutList,
				network.DioSetting.Interval, network.DioSetting.PersonDetMask, network.DioSetting.PopupDet);

			// nowDioResult is built from the camera's LastUpdateDate, the current-image copy path
			// (possibly empty) and the device and camera objects themselves.
			nowDioResult = new RemoteDioResult(network.LastUpdateDate, imagePath2, device, network);

			return ErrorId.OK;
		}

		/// <summary>
		/// DIO判定履歴を取得
		/// </summary>
		/// <param name="sessionId">指定するセッションID</param>
		/// <param name="resultId">判定結果ID</param>
		/// <param name="errorDioResult">DIO判定履歴</param>
		/// <returns>取得処理のエラー情報</returns>
		public ErrorId GetDioResultHistory(Guid sessionId, Guid resultId, out RemoteDioResult errorDioResult)
		{
			errorDioResult = null;

			// 履歴から指定結果を取得
			DioResult result;
			// The result is looked up by its history id alone, with no device or camera id. The
			// image copy target is the history root folder plus "<sessionId>_<error image file
			// name>", so every history request from one session uses the same file name.
			var error = AdvanceWarningInterface.Instance.GetDioResultHistory(resultId, out result);
			if (error != ErrorId.OK)
			{
				return error;
			}

			// 判定結果の参照画像
			var srcErrorImagePath = DioResultHistoryManager.GetDioResultHistoryErrorImagePath(resultId);

			// WEBサーバ上のコピー先
			var dstErrorImagePath = Path.Combine(getDioResultHistoryRootFolderPath(), string.Format(@"{0}_{1}", sessionId.ToString(), NetworkCameraImageDefinition.IMAGE_FILE_NAME_ERROR_IMAGE));
			
			// ファイルコピー
			var errorImagePath = copyImage(srcErrorImagePath, dstErrorImagePath);

			// The setting stored with the history entry is copied field by field into its remote
			// form.
			RemoteDioSetting remoteDioSetting = new RemoteDioSetting(result.DioSetting.Level, result.DioSetting.CutoutList,
				result.DioSetting.Interval, result.DioSetting.PersonDetMask, result.DioSetting.PopupDet);

			// クライアントに返す判定結果
			errorDioResult = new RemoteDioResult(result.DioDateTime, errorImagePath, result.InputChannel, result.RegisterSignalName, result.HorizontalClockNumber,
				result.VerticalClockNumber, remoteDioSetting);

			// Only a failed history lookup gives a non-OK code in this method.
			return ErrorId.OK;
		}

		/// <summary>
		/// DIOポップアップ判定結果と最新参照画像を取得する
		/// </summary>
		/// <param name="sessionId">指定するセッションID</param>
		/// <param name="deviceId">デバイスの一意のID</param>
		/// <param name="networkCameraId">ネットワークカメラの一意のID</param>
		/// <param name="errorDioResult">最新DIOポップアップ判定結果</param>
		/// <param name="nowDioResult">現在のネットワークカメラ情報</param>
		/// <returns>取得処理のエラー情報</returns>
		public ErrorId GetDioPopupResult(Guid sessionId, Guid deviceId, Guid networkCameraId,
			out RemoteDioResult errorDioResult, out RemoteDioResult nowDioResult)
		{
			// Mirrors GetDioResult step for step, but reads the popup judgement result, the popup
			// error image and the popup image file name. The current-image part is identical.
			errorDioResult = null;
			nowDioResult = null;

			var device = AdvanceWarningInterface.Instance.GetNode(deviceId) as TALTEREL.ProjectorInformation.DeviceInfoBase;
			if (device == null)
			{
				return ErrorId.CannnotNotGetDevicInfo;  //デバイスが見つからない
			}
			var network = device.AroundDeviceInfos.FindDevice(networkCameraId) as TALTEREL.ProjectorInformation.NetworkCameraInfo;
			if (network == null)
			{
				return ErrorId.CannotFindNetworkCamera; //ネットワークカメラが見つからない
			}

			// ポップアップ判定結果を取得
			DioResult result;
			var error = AdvanceWarningInterface.Instance.GetDioPopupResult(deviceId, networkCameraId, out result);
			if (error != ErrorId.OK)
			{
				return error;
			}

			// 最新ポップアップ判定結果の参照画像
			var serverPath = NetworkCameraImageDefinition.GetErrorPopupImageFilePath(network);

			// WEBサーバ上のコピー先
			var path = createNetworkCameraSaveFilePath(networkCameraId, sessionId,
							NetworkCameraImageDefinition.IMAGE_FILE_NAME_ERROR_POPUP_IMAGE);

			// ファイルコピー
			var imagePath = copyImage(serverPath, path);

			RemoteDioSetting remoteDioSetting = new RemoteDioSetting(result.DioSetting.Level, result.DioSetting.CutoutList,
				result.DioSetting.Interval, result.DioSetting.PersonDetMask, result.DioSetting.PopupDet);

			// クライアントに返す判定結果
			errorDioResult = new RemoteDioResult(result.DioDateTime, imagePath, result.InputChannel, result.RegisterSignalName, result.HorizontalClockNumber,
				result.VerticalClockNumber, remoteDioSetting);

			// ネットワークカメラの現在画像
			var imagePath2 = string.Empty;
			// As in GetDioResult, a failed image refresh only leaves the current image path empty.
			var command = new SyncNetworkCameraGetImage(deviceId, networkCameraId);
			if (command.Execute() == ErrorId.OK)
			{
				// WEBサーバに保存されている最新参照画像のパス
				var serverPath2 = NetworkCameraImageDefinition.GetNowImageFilePath(network);

				// WEBサーバ上のコピー先
				var path2 = createNetworkCameraSaveFilePath(networkCameraId, sessionId,
							NetworkCameraImageDefinition.IMAGE_FILE_NAME_NOW_IMAGE);

				// ファイルコピー
				imagePath2 = copyImage(serverPath2, path2);
			}

			// クライアントに返す現在のネットワークカメラ情報
			if (network.DioSetting == null)
			{
				// As above, errorDioResult is already filled when this NotExistDioSetting return
				// is taken.
				return ErrorId.NotExistDioSetting;
			}

			RemoteDioSetting remoteDioSetting2 = new RemoteDioSetting(network.DioSetting.Level, network.DioSetting.CutoutList,
				network.DioSetting.Interval, network.DioSetting.PersonDetMask, network.DioSetting.PopupDet);

			nowDioResult = new RemoteDioResult(network.LastUpdateDate, imagePath2, device, network);

			return ErrorId.OK;
		}

		/// <summary>
		/// DIOポップアップ履歴を取得
		/// </summary>
		/// <param name="sessionId">指定するセッションID</param>
		/// <param name="resultId">DIOポップアップ判定結果ID</param>
		/// <param name="errorDioResult">DIOポップアップ判定履歴</param>
		/// <returns>取得処理のエラー情報</returns>
		public ErrorId GetDioPopupResultHistory(Guid sessionId, Guid resultId, out RemoteDioResult errorDioResult)
		{
			errorDioResult = null;

			// 履歴から指定結果を取得
			DioResult result;
			// Parallels GetDioResultHistory, keyed only by resultId. It reads the popup error
			// image and copies it to "<sessionId>_<popup image file name>" in the history root
			// folder.
			var error = AdvanceWarningInterface.Instance.GetDioPopupResultHistory(resultId, out result);
			if (error != ErrorId.OK)
			{
				return error;
			}

			// ポップアップ判定結果の参照画像
			var srcErrorImagePath = DioResultHistoryManager.GetDioPopupResultHistoryErrorImagePath(resultId);

			// WEBサーバ上のコピー先
			var dstErrorImagePath = Path.Combine(getDioResultHistoryRootFolderPath(), string.Format(@"{0}_{1}", sessionId.ToString(), NetworkCameraImageDefinition.IMAGE_FILE_NAME_ERROR_POPUP_IMAGE));

			// ファイルコピー
			var errorImagePath = copyImage(srcErrorImagePath, dstErrorImagePath);

			RemoteDioSetting remoteDioSetting = new RemoteDioSetting(result.DioSetting.Level, result.DioSetting.CutoutList,
				result.DioSetting.Interval, result.DioSetting.PersonDetMask, result.DioSetting.PopupDet);

			// クライアントに返すポップアップ判定結果
			errorDioResult = new RemoteDioResult(result.DioDateTime, errorImagePath, result.InputChannel, result.RegisterSignalName, result.HorizontalClockNumber,
				result.VerticalClockNumber, remoteDioSetting);

			return ErrorId.OK;
		}

		/// <summary>
		/// デバイスのデジタルリンクスイッチャ情報を更新する
		/// </summary>
		/// <param name="sessionId">指定するセッションID</param>
		/// <param name="deviceId">機器を一意に識別するID</param>
		/// <param name="digitalLinkInfo">変更後のデジタルリンクスイッチャ情報</param>
		/// <returns>処理の受付結果</returns>
		/// <remarks>処理完了を待たず即時応答する</remarks>
		public ErrorId ChangeDigitalLinkSwitcherInfo(Guid sessionId, Guid deviceId, RemoteDigitalLinkSwitcherInfo digitalLinkInfo)
		{
			var digilink = convertDigitalLinkSwitcherInfo(digitalLinkInfo);
			if (digilink == default(DigitalLinkSwitcherInfo))
			{
				// A conversion equal to the type's default is answered with OK, and no transaction
				// is queued.
				return ErrorId.OK;
			}

			// An empty id marks an add. Unlike the camera path, no id is generated here and there
			// is no immediate branch, so every accepted change is queued.
			var isAdd = (Guid.Empty == digilink.Id);

			// 非同期動作で実行する
			var transaction = new AwsTransaction(sessionId, new AsyncChangeDigitalLinkSwitcher(deviceId, digilink, isAdd));

			// The return value reports whether the transaction was accepted; the switcher change
			// itself completes later under sessionId.
			return AwsTransactionManager.Instance.Add(transaction);
		}

		/// <summary>
		/// デバイスのデジタルリンクスイッチャ情報を削除する
		/// </summary>
		/// <param name="sessionId">指定するセッションID</param>
		/// <param name="deviceId">機器を一意に識別するID</param>
		/// <param name="targetId">削除するデジタルリンクスイッチャ情報のID</param>
		/// <returns>削除処理のエラー情報</returns>
		public ErrorId DeleteDigitalLinkSwitcherInfo(Guid sessionId, Guid deviceId, Guid targetId)
		{
			// Forwards the delete straight to the store. Unlike DeleteNetworkCameraInfo, no files
			// are cleaned up afterwards.
			return AdvanceWarningInterface.Instance.DeleteDigitalLinkSwitcher(deviceId, targetId);
		}

		/// <summary>
		/// エラーログの既読状態を変更する
		/// </summary>
		/// <param name="session_id">指定するセッションID</param>
		/// <param name="errorlog_id">エラーログID</param>
		/// <returns>エラーログ変更成功でOK</returns>
		public ErrorId SetReadAlready(Guid session_id, Guid errorlog_id)
		{
			// The start and end trace lines stamp the local time as a 14-digit yyyyMMddHHmmss
			// value around the status change.
			Logger.Instance.WriteInfoTrace(string.Format("SetReadAlready start:{0:yyyyMMddHHmmss}", DateTime.Now));
			var result = AdvanceWarningInterface.Instance.SetReadStatus(errorlog_id, ErrorReadInfo.Status.Read);
			Logger.Instance.WriteInfoTrace(string.Format("SetReadAlready end:{0:yyyyMMddHHmmss}", DateTime.Now));
			return result;
		}

		/// <summary>
		/// エラーログの未読状態を変更する
		/// </summary>
		/// <param name="session_id">指定するセッションID</param>
		/// <param name="errorlog_id">エラーログID</param>
		/// <returns>エラーログ変更成功でOK</returns>
		public ErrorId SetUnread(Guid session_id, Guid errorlog_id)
		{
			Logger.Instance.WriteInfoTrace(string.Format("SetUnread start:{0:yyyyMMddHHmmss}", DateTime.Now));
			// Same as SetReadAlready, except the status written is Unread.
			var result = AdvanceWarningInterface.Instance.SetReadStatus(errorlog_id, ErrorReadInfo.Status.Unread);
			Logger.Instance.WriteInfoTrace(string.Format("SetUnread end:{0:yyyyMMddHHmmss}", DateTime.Now));
			return result;
		}

		/// <summary>
		/// 全般設定を取得する
		/// </summary>
		/// <param name="session_id">指定するセッションID</param>
		/// <returns>全般設定</returns>
		public GeneralSetting GetGeneralSetting(Guid session_id)
		{
			// Builds a new GeneralSetting from the stored configuration and renames fields on the
			// way: AutoUpdateIntervalMinutes becomes Interval and HistoryRetentionCount becomes
			// SaveLimit.
			AdvanceWarningConfig config = AdvanceWarningInterface.Instance.GetConfiguration();
			return new GeneralSetting()
			{
				Interval = config.General.AutoUpdateIntervalMinutes,
				SaveLimit = config.General.HistoryRetentionCount,
				NtControlPortNumber = config.General.NtControlPortNumber,
				SelfNotificationEnabled = config.General.SelfNotificationEnabled,
				SelfNotificationPortNumber = config.General.SelfNotificationPortNumber
			};
		}

		/// <summary>
		/// 全般設定を保存する
		/// </summary>
		/// <param name="session_id">指定するセッションID</param>
		/// <param name="before">変更前の設定</param>
		/// <param name="changed">変更後の設定</param>
		/// <returns>保存処理のエラー情報</returns>
		public ErrorId SetGeneralSetting(Guid session_id, GeneralSetting before, GeneralSetting changed)
		{
			AdvanceWarningConfig config = AdvanceWarningInterface.Instance.GetConfiguration();
			// Each field passes the client's before value, its changed value and the stored value
			// to checkChengedValue, and the returned value is written back into config.
			config.General.AutoUpdateIntervalMinutes = checkChengedValue<uint>(before.Interval, changed.Interval, config.General.AutoUpdateIntervalMinutes);
			config.General.HistoryRetentionCount = checkChengedValue<uint>(before.SaveLimit, changed.SaveLimit, config.General.HistoryRetentionCount);
			config.General.NtControlPortNumber = checkChengedValue<uint>(before.NtControlPortNumber, changed.NtControlPortNumber, config.General.NtControlPortNumber);
			config.General.SelfNotificationEnabled = checkChengedValue<bool>(before.SelfNotificationEnabled, changed.SelfNotificationEnabled, config.General.SelfNotificationEnabled);
			config.General.SelfNotificationPortNumber = checkChengedValue<uint>(before.SelfNotificationPortNumber, changed.SelfNotificationPortNumber, config.General.SelfNotificationPortNumber);

			// 保存前に自己通知設定の変更有無を判定
			bool isChangedSelfNotification =
				config.General.SelfNotificationEnabled != AdvanceWarningInterface.Instance.GetConfiguration().General.SelfNotificationEnabled
				|| config.General.SelfNotificationPortNumber != AdvanceWarningInterface.Instance.GetConfiguration().General.SelfNotificationPortNumber;

			// The self-notification flag is computed before saving by comparing the merged values
			// with those from a new GetConfiguration call. UpdateSelfNotificationSetting runs only
			// when the save returns OK and the enabled flag or the port differs.
			var result = AdvanceWarningInterface.Instance.SaveConfiguration(config);
			//	自己通知設定に変更があり、保存成功の際は設定値を更新する
			if (result == ErrorId.OK && isChangedSelfNotification)
			{
				AdvanceWarningInterface.Instance.UpdateSelfNotificationSetting();
			}
			return result;
		}

		/// <summary>
		/// SNMP設定を取得する
		/// </summary>
		/// <param name="session_id">指定するセッションID</param>
		/// <returns>SNMP設定</returns>
		public SnmpSetting GetSnmpSetting(Guid session_id)
		{
			// SnmpSetting names differ from the stored ones: IpAddress→Address, HostName→Host,
			// CommunityName→Community, EnableSnmp→IsValidSnmp, UseIpAddress→IsValidAddress.
			AdvanceWarningConfig config = AdvanceWarningInterface.Instance.GetConfiguration();
			return new SnmpSetting()
			{
				Address = config.Snmp.IpAddress,
				Host = config.Snmp.HostName,
				Community = config.Snmp.CommunityName,
				IsValidSnmp = config.Snmp.EnableSnmp,
				IsValidAddress = config.Snmp.UseIpAddress
			};
		}

		/// <summary>
		/// SNMP設定を保存する
		/// </summary>
		/// <param name="session_id">指定するセッションID</param>
		/// <param name="before">変更前のSnmpTrap送信先設定</param>
		/// <param name="changed">変更後のSnmpTrap送信先設定</param>
		/// <returns>保存処理のエラー情報</returns>
		public ErrorId SetSnmpSetting(Guid session_id, SnmpSetting before, SnmpSetting changed)
		{
			// Uses the same merge-then-save pattern as SetGeneralSetting for the five SNMP fields;
			// nothing else runs after saving.
			AdvanceWarningConfig config = AdvanceWarningInterface.Instance.GetConfiguration();
			config.Snmp.IpAddress = checkChengedValue<string>(before.Address, changed.Address, config.Snmp.IpAddress);
			config.Snmp.HostName = checkChengedValue<string>(before.Host, changed.Host, config.Snmp.HostName);
			config.Snmp.CommunityName = checkChengedValue<string>(before.Community, changed.Community, config.Snmp.CommunityName);
			config.Snmp.EnableSnmp = checkChengedValue<bool>(before.IsValidSnmp, changed.IsValidSnmp, config.Snmp.EnableSnmp);
			config.Snmp.UseIpAddress = checkChengedValue<bool>(before.IsValidAddress, changed.IsValidAddress, config.Snmp.UseIpAddress);

			var result = AdvanceWarningInterface.Instance.SaveConfiguration(config);
			return result;
		}

		/// <summary>
		/// SNMP TRAP のテスト送信を行う
		/// </summary>
		/// <param name="session_id">指定するセッションID</param>
		/// <param name="snmpSetting">IPアドレス、ホスト名、コミュニティ名、SNMPの利用、IPアドレスの利用を含むsnmp設定</param>
		/// <param name="trapSetting">有効化、重要度、接続状態の重要度を含むトラップ情報</param>
		/// <returns>SNMP通知を実行したエラー情報</returns>
		public ErrorId TestSnmp(Guid session_id, SnmpSetting snmpSetting, TrapSetting trapSetting)
		{
			// The test uses only the values passed in, placed in a new SnmpConfig, so settings not
			// yet saved can be tried without changing the stored configuration.
			SnmpConfig config = new SnmpConfig();
			config.IpAddress = snmpSetting.Address;
			config.HostName = snmpSetting.Host;
			config.CommunityName = snmpSetting.Community;
			config.EnableSnmp = snmpSetting.IsValidSnmp;
			config.UseIpAddress = snmpSetting.IsValidAddress;
			// getTrapType chooses the trap type to send from the trap setting.
			SnmpTrapType trapType = getTrapType(trapSetting);

			return AdvanceWarningInterface.Instance.TestSnmp(trapType, config);
		}

		/// <summary>
		/// メールのSMTPサーバー設定・送信先設定・エラー通知送信条件をWebServerに取得要求する
		/// </summary>
		/// <param name="session_id">指定するセッションID</param>
		/// <returns>メールの送信先設定などを含んだ通知メール設定</returns>
		public MailSetting GetMailSetting(Guid session_id)
		{
			AdvanceWarningConfig config = AdvanceWarningInterface.Instance.GetConfiguration();
			MailSetting ret = new MailSetting();
			ret.IsValid = config.Mail.EnableMail;
			ret.Host = config.Mail.SmtpServer.ServerName;
			ret.Port = config.Mail.SmtpServer.PortNumber;
			ret.Memo = config.Mail.Memo;
			// SMTP server details are converted by getMailServerSetting, and send conditions by
			// getProhibitionSetting further down.
			ret.ServerSetting = getMailServerSetting(config.Mail.SmtpServer);
			ret.SourceAddress = config.Mail.FromAddress;
			// Each stored destination is copied into a new MailAddress with its address and use
			// flag, keeping the list order.
			foreach (MailConfig.MailAddress destAddress in config.Mail.ToAddressList)
			{
				MailAddress dest = new MailAddress();
				dest.Address = destAddress.Address;
				dest.UseAddress = destAddress.UseAddress;
				ret.DestinationAddress.Add(dest);
			}
			ret.MailTransmissionProhibitionSetting = getProhibitionSetting(config.Mail.SendConditions);
			return ret;
		}

		/// <summary>
		/// メールのSMTPサーバー設定・送信先設定・エラー通知送信条件をWebServerに設定要求する
		/// </summary>
		/// <param name="session_id">指定するセッションID</param>
		/// <param name="before">変更前の設定</param>
		/// <param name="changed">変更後の設定</param>
		/// <returns>WebServerへのメールのSMTPサーバー設定・エラー通知送信条件設定のアクセスが成功したらOK、失敗したら失敗した理由</returns>
		public ErrorId SetMailSetting(Guid session_id, MailSetting before, MailSetting changed)
		{
			AdvanceWarningConfig config = AdvanceWarningInterface.Instance.GetConfiguration();
			config.Mail.EnableMail = checkChengedValue<bool>(before.IsValid, changed.IsValid, config.Mail.EnableMail);
			config.Mail.SmtpServer.ServerName = checkChengedValue<string>(before.Host, changed.Host, config.Mail.SmtpServer.ServerName);
			config.Mail.SmtpServer.PortNumber = checkChengedValue<int>(before.Port, changed.Port, config.Mail.SmtpServer.PortNumber);
			config.Mail.Memo = checkChengedValue<string>(before.Memo, changed.Memo, config.Mail.Memo);
			// A property cannot be passed by ref, so SmtpServer is taken into a local, handed to
			// setMailServerSetting by ref and assigned back to keep the helper's result.
			// ServerName and PortNumber were merged just before and travel with it.
			SmtpServerConfig serverConfig = config.Mail.SmtpServer;
			setMailServerSetting(before.ServerSetting, changed.ServerSetting, ref serverConfig);
			config.Mail.SmtpServer = serverConfig;
			config.Mail.FromAddress = checkChengedValue<string>(before.SourceAddress, changed.SourceAddress, config.Mail.FromAddress);
			// setAddressList receives the stored list plus the before and changed destination
			// lists.
			setAddressList(config.Mail.ToAddressList, before.DestinationAddress, changed.DestinationAddress);
			MailConfig mainconfig = config.Mail;
			// The whole Mail section goes through the same local, ref call and write-back steps,
			// so setSendConditions can update its send conditions.
			setSendConditions(ref mainconfig, before.MailTransmissionProhibitionSetting, changed.MailTransmissionProhibitionSetting);
			config.Mail = mainconfig;
			var result = AdvanceWarningInterface.Instance.SaveConfiguration(config);
			return result;
		}

		/// <summary>
		/// メールのテスト送信を行う
		/// </summary>
		/// <param name="session_id">指定するセッションID</param>
		/// <param name="setting">メールの送信先設定などを含んだ通知メール設定</param>
		/// <returns>テストメール設定のエラーId</returns>
		/// <remarks>
		/// メールのテスト送信を行う。<br />
		/// こちらのAPIは、通知メール設定の[テスト送信]ボタンを押下した際に利用する。
		/// 変更後の設定項目とメール本文(固定)で、設定した送信アドレスへメールを送信する。<br />
		/// テストメールの時刻は送信時刻となる。<br />
		/// </remarks>
		public ErrorId TestMail(Guid session_id, MailSetting setting)
		{
			// Builds a brand-new MailConfig from the given setting alone, so the test uses unsaved
			// values and leaves the stored configuration untouched.
			MailConfig config = new MailConfig();
			config.EnableMail = setting.IsValid;
			config.Memo = setting.Memo;
			SmtpServerConfig serverConfig = new SmtpServerConfig();
			// createMailServerSetting fills the local server config from the auth type and server
			// setting. Host and port are set afterwards on the assigned SmtpServer.
			createMailServerSetting(setting.ServerSetting.MailAuthType, setting.ServerSetting, ref serverConfig);
			config.SmtpServer = serverConfig;
			config.SmtpServer.ServerName = setting.Host;
			config.SmtpServer.PortNumber = setting.Port;
			config.FromAddress = setting.SourceAddress;
			// Passing an empty before list lets setAddressList treat every destination in the
			// setting as new.
			setAddressList(config.ToAddressList, new List<MailAddress>(), setting.DestinationAddress);
			// Indexing [0] relies on a new MailConfig having at least one DateTimeConditions
			// entry. Its Enabled flag follows IsEnable, and createNewConditions then fills in the
			// remaining conditions.
			config.SendConditions.DateTimeConditions[0].Enabled = setting.MailTransmissionProhibitionSetting.IsEnable;
			createNewConditions(ref config, setting.MailTransmissionProhibitionSetting);

			return AdvanceWarningInterface.Instance.TestMail(config);
		}

		/// <summary>
		/// エラー設定を取得
		/// </summary>
		/// <param name="session_id">指定するセッションID</param>
		/// <returns>エラー監視設定</returns>
		public ErrorSetting GetErrorSetting(Guid session_id)
		{
			// The not-connected warning section maps to ErrorSetting: the enable flag, the count,
			// and a prohibition setting converted by getProhibitionSetting.
			AdvanceWarningConfig config = AdvanceWarningInterface.Instance.GetConfiguration();
			return new ErrorSetting()
			{
				IsUnconnectWarning = config.ErrorWarning.NotConnectWarning.EnableNotConnectWarning,
				WarningCount = config.ErrorWarning.NotConnectWarning.CountForNotConnect,
				UnconnectWarningProhibitionSetting = getProhibitionSetting(config.ErrorWarning.NotConnectWarning.NotConnectWarningCondition)
			};
		}

		/// <summary>
		/// エラー設定を設定
		/// </summary>
		/// <param name="session_id">指定するセッションID</param>
		/// <param name="before">変更前の設定</param>
		/// <param name="changed">変更後の設定</param>
		/// <returns>保存処理のエラー情報</returns>
		public ErrorId SetErrorSetting(Guid session_id, ErrorSetting before, ErrorSetting changed)
		{
			AdvanceWarningConfig config = AdvanceWarningInterface.Instance.GetConfiguration();
			// The enable flag and the count are merged through checkChengedValue, as in the other
			// setters.
			config.ErrorWarning.NotConnectWarning.EnableNotConnectWarning = checkChengedValue<bool>(before.IsUnconnectWarning, changed.IsUnconnectWarning, config.ErrorWarning.NotConnectWarning.EnableNotConnectWarning);
			config.ErrorWarning.NotConnectWarning.CountForNotConnect= checkChengedValue<uint>(before.WarningCount, changed.WarningCount, config.ErrorWarning.NotConnectWarning.CountForNotConnect);
			// The condition object goes through the same local, ref call and write-back steps as
			// the mail settings, so setNotConnectWarnConditions can update it before the whole
			// configuration is saved.
			NotConnectWarningConditionConfig noticonfig = config.ErrorWarning.NotConnectWarning.NotConnectWarningCondition;
			setNotConnectWarnConditions(ref noticonfig, before.UnconnectWarningProhibitionSetting, changed.UnconnectWarningProhibitionSetting);
			config.ErrorWarning.NotConnectWarning.NotConnectWarningCondition = noticonfig;
			return AdvanceWarningInterface.Instance.SaveConfiguration(config);
		}
		#endregion
	}
}
