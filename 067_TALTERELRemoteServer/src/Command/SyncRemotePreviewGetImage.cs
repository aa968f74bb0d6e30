/*
 * Requests a remote preview image for a device and blocks until the device's
 * RemotePreviewLastUpdateDate shows a recent enough update, or until a timeout. Execute sends the
 * request, and waitUpdate polls the device node every 250 ms for up to 3000 ms. The result is left
 * in Error.
 */
using TALTEREL.ProjectorInformation;
using System;
using System.Diagnostics;
using System.Threading;

namespace TALTEREL.RemoteServer.Command
{
    class SyncRemotePreviewGetImage : CommandBase
    {
        private const int REMOTE_PREVIEW_MONITOR_INTERVAL_MILLISECONDS = 250;       // RemotePreview更新日付確認実行間隔(ミリ秒)
        private const int REMOTE_PREVIEW_MONITOR_TIMEOUT_MILLISECONDS = 3000;       // RemotePreview更新日付確認タイムアウト時間(ミリ秒)
        private const int REMOTE_PREVIEW_SAVE_TIMEOUT_MILLISECONDS = 2000;          // RemotePreview保存時間(ミリ秒)

        private Guid _deviceId;                 // デバイスID
        /// <summary>
        /// Fixed at construction. An update no more than 2000 ms before this time still counts as
        /// fresh.
        /// </summary>
        private DateTime _requestDate;          // リクエスト日時

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        public SyncRemotePreviewGetImage(Guid deviceId)
        {
            _deviceId = deviceId;               // デバイスID設定
            _requestDate = DateTime.Now;        // リクエスト日時設定
        }

        /// <summary>
        /// 実行処理
        /// </summary>
        /// <returns>エラー情報</returns>
        public override ErrorId Execute()
        {
            AdvanceWarningInterface.Instance.RemotePreviewGetImage(_deviceId);      // RemotePreview画像取得
            waitUpdate();                                                           // 更新待ち

            return Error;                       // エラー情報返却
        }

        /// <summary>
        /// 更新待ち
        /// </summary>
        private void waitUpdate()
        {
            Stopwatch stopwatch = Stopwatch.StartNew();                             // ストップウォッチ生成／開始
            try
            {
                while (stopwatch.ElapsedMilliseconds <= REMOTE_PREVIEW_MONITOR_TIMEOUT_MILLISECONDS)    // ストップウォッチ経過時間 <= RemotePreview更新日付確認タイムアウト時間(ミリ秒)(3000ミリ秒) ?
                {
                    // Re-read on each round. A device that is missing, or is not a DeviceInfoBase,
                    // ends the wait at once.
                    DeviceInfoBase devInfo = AdvanceWarningInterface.Instance.GetNode(_deviceId) as DeviceInfoBase;     // デバイス情報取得
                    if (devInfo == null)                                                                                // デバイス情報比較(null)
                    {
                        Error = ErrorId.NG_GotNullObject;                                                               // エラー設定(取得できないObjectを指定した。)
                        return;                                                                                         // 処理終了
                    }

                    // With the request at T, a preview updated at T−1 s gives T+1 s and succeeds.
                    // One updated at T−3 s gives T−1 s, so the loop sleeps 250 ms and checks
                    // again.
                    DateTime RemotePreviewLastUpdateDate = devInfo.RemotePreviewLastUpdateDate + new TimeSpan(0, 0, 0, 0, REMOTE_PREVIEW_SAVE_TIMEOUT_MILLISECONDS);     // RemotePreview更新日付 + RemotePreview保存時間(ミリ秒)加算
                    if (_requestDate <= RemotePreviewLastUpdateDate)                                                                                                    // リクエスト日時 <= RemotePreview最終更新日付 ?
                    {
                        Error = ErrorId.OK;             // エラー設定(正常終了)
                        return;                         // 処理終了
                    }

                    Thread.Sleep(REMOTE_PREVIEW_MONITOR_INTERVAL_MILLISECONDS);                 // 指定ミリ秒間処理停止(RemotePreview更新日付確認実行間隔(ミリ秒)(250ミリ秒))
                }

                // Reached only after more than 3000 ms pass without a fresh preview.
                Error = ErrorId.NG_PJLink_RemotePreviewGetImage_003;    // エラー設定(RemotePreview画像取得失敗)

            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported as NG_SystemError; the finally block stops
                // the stopwatch on every exit.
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
