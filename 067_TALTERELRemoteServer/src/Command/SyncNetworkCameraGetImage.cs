/*
 * Requests an image from a network camera and blocks until the camera info shows a recent enough
 * update, or until a timeout. Execute settles the camera id and sends the request. waitUpdate then
 * polls the node tree every 250 ms for up to 3000 ms, comparing the camera's LastUpdateDate with
 * the time the command was constructed. The outcome is left in Error, which Execute returns.
 */
using TALTEREL.ProjectorInformation;
using System;
using System.Diagnostics;
using System.Threading;

namespace TALTEREL.RemoteServer.Command
{
    class SyncNetworkCameraGetImage : CommandBase
    {
        private const int NETWORK_CAMERA_MONITOR_INTERVAL_MILLISECONDS = 250;       // 画像更新日付確認実行間隔(ミリ秒)
        private const int NETWORK_CAMERA_MONITOR_TIMEOUT_MILLISECONDS = 3000;       // 画像更新日付確認タイムアウト時間(ミリ秒)
        private const int NETWORK_CAMERA_SAVE_TIMEOUT_MILLISECONDS = 2000;          // 画像保存時間(ミリ秒)

        private Guid _deviceId;                 // デバイスID
        public Guid _networkCameraId;           // Network CameraデバイスID
        /// <summary>
        /// Taken when the command is constructed, not when Execute runs. Any update at or after
        /// this time minus 2000 ms ends the wait with OK.
        /// </summary>
        private DateTime _requestDate;          // リクエスト日時

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="networkCameraId">Network CameraデバイスID</param>
        public SyncNetworkCameraGetImage(Guid deviceId, Guid networkCameraId)
        {
            _deviceId = deviceId;                                                   // デバイスID
            _networkCameraId = networkCameraId;                                     // Network CameraデバイスID
            _requestDate = DateTime.Now;                                            // リクエスト日時設定
        }

        /// <summary>
        /// 実行処理
        /// </summary>
        /// <returns>エラー情報</returns>
        public override ErrorId Execute()
        {
            // When the device's node is a GroupInfo, the camera id given to the constructor is
            // replaced by the group's own camera id.
            GroupInfo GroupInfoNetworkCamera = AdvanceWarningInterface.Instance.GetNode(_deviceId) as GroupInfo;
            if (GroupInfoNetworkCamera != null)
            {
                _networkCameraId = GroupInfoNetworkCamera.networkCameraInfo.Id;     // Network CameraデバイスID再設定
            }

            // The outcome is decided only by the polling that follows.
            AdvanceWarningInterface.Instance.NetworkCameraGetImage(_deviceId, _networkCameraId);        // Network Camera画像取得
            waitUpdate();                                                                               // 更新待ち

            return Error;                                                           // エラー情報返却
        }

        /// <summary>
        /// 更新待ち
        /// </summary>
        private void waitUpdate()
        {
            Stopwatch stopwatch = Stopwatch.StartNew();                                     // ストップウォッチ生成／開始
            try
            {
                while (stopwatch.ElapsedMilliseconds <= NETWORK_CAMERA_MONITOR_TIMEOUT_MILLISECONDS)    // ストップウォッチ経過時間 <= Network Camera画像更新日付確認タイムアウト時間(ミリ秒)(3000ミリ秒) ?
                {
                    NetworkCameraInfo networkCameraInfo;

                    // The node is looked up again on every round, so updates made while waiting
                    // are seen.
                    DeviceInfoBase devInfo = AdvanceWarningInterface.Instance.GetNode(_deviceId) as DeviceInfoBase;     // デバイス情報取得
                    if (devInfo == null)                                                                                // デバイス情報比較(null)
                    {
                        // AARACカメラ紐付け一体クラスからのNetwork Camera情報取得の追加対応
                        GroupInfo GroupInfoWithNetworkCamera = AdvanceWarningInterface.Instance.GetNode(_deviceId) as GroupInfo;
                        // A node that is not a DeviceInfoBase may still be a GroupInfo carrying
                        // its camera info directly. Anything else ends the wait at once with
                        // NG_GotNullObject.
                        if (GroupInfoWithNetworkCamera != null)
                        {
                            networkCameraInfo = GroupInfoWithNetworkCamera.networkCameraInfo;

                        }
                        else
                        {
                            Error = ErrorId.NG_GotNullObject;   // エラー設定(取得できないObjectを指定した。)
                            return;                             // 処理終了
                        }
                    }
                    else
                    {
                        // If the device has no around device with this id, the wait ends at once
                        // with error _002 instead of timing out.
                        networkCameraInfo = devInfo.AroundDeviceInfos.FindDevice(_networkCameraId) as NetworkCameraInfo;    // Network Camera情報取得
                        if (networkCameraInfo == null)                                                                      // Network Camera情報比較(null)
                        {
                            Error = ErrorId.NG_PJLink_NetworkCameraGetImage_002; // エラー設定(対応するNetwork Cameraが見つかりません)
                            return;                                              // 処理終了
                        }
                    }

                    // Example with the request made at T. If LastUpdateDate is T−1.5 s, the sum is
                    // T+0.5 s, which is not earlier than T, so OK is returned on this check. If it
                    // is T−2.5 s, the sum is T−0.5 s and polling goes on.
                    DateTime networkCameraLastUpdateDate = networkCameraInfo.LastUpdateDate + new TimeSpan(0, 0, 0, 0, NETWORK_CAMERA_SAVE_TIMEOUT_MILLISECONDS);     // Network Camera最終更新日付 + 画像保存時間(ミリ秒)加算
                    if (_requestDate <= networkCameraLastUpdateDate) // リクエスト日時 <= Network Camera最終更新日付 ?
                    {
                        Error = ErrorId.OK;             // エラー設定(正常終了)
                        return;                         // 処理終了
                    }

                    Thread.Sleep(NETWORK_CAMERA_MONITOR_INTERVAL_MILLISECONDS);     // 指定ミリ秒間処理停止(画像更新日付確認実行間隔(ミリ秒)(250ミリ秒))
                }

                // Reached once more than 3000 ms have elapsed with no fresh update. With 250 ms
                // sleeps that allows at most about 13 checks.
                Error = ErrorId.NG_PJLink_NetworkCameraGetImage_001; // エラー設定(Network Camera画像取得失敗)

            }
            catch (Exception ex)
            {
                // Any exception while polling is logged and reported as NG_SystemError. The
                // stopwatch is stopped on every exit path.
                Logger.Instance.WriteTrace(ex);
                Error = ErrorId.NG_SystemError;
            }
            finally
            {
                stopwatch.Stop();
            }
        }
    }
}
