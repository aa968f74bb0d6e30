/*
 * Fetches remote preview images from projectors one device at a time and hands each result to the
 * backup store, followed by a notification. For each device it asks ProjectorManager for the image
 * and polls RemotePreviewLastUpdateDate in WaitUpdate until the image is recent enough or a
 * timeout passes. It then saves the preview through BackupRemotePreviewManager and notifies
 * SystemManager. Stored backup files are cleared when the single instance is created and again
 * when it is finalized.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller
{
    /// <summary>
    /// 投写機からのリモートプレビュー画像取得の制御を行うクラスです。
    /// </summary>
    public class RequestRemotePreviewManager
    {
        /// <summary>
        /// リモートプレビュー監視間隔を表します。
        /// </summary>
        private const int REMOTE_PREVIEW_MONITOR_INTERVAL_MILLISECONDS = 250;

        /// <summary>
        /// リモートプレビュー監視タイムアウト時間を表します。
        /// </summary>
        private const int REMOTE_PREVIEW_MONITOR_TIMEOUT_MILLISECONDS = 3000;

        /// <summary>
        /// リモートプレビュー保存の許容時間を表します。
        /// </summary>
        private const int REMOTE_PREVIEW_SAVE_TIMEOUT_MILLISECONDS = 2000;

        /// <summary>
        /// この唯一のシングルトンインスタンスを表します。
        /// </summary>
        private static RequestRemotePreviewManager _instance = new RequestRemotePreviewManager();

        /// <summary>
        /// このクラスの唯一のインスタンスを取得します。
        /// </summary>
        public static RequestRemotePreviewManager Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        private RequestRemotePreviewManager()
        {
            // Runs once from the static initializer, so stored previews are cleared on first use
            // of the class.
            BackupRemotePreviewManager.Instance.ClearFile();
        }

        /// <summary>
        /// デストラクタです。
        /// </summary>
        ~RequestRemotePreviewManager()
        {
            BackupRemotePreviewManager.Instance.ClearFile();
        }

        /// <summary>
        /// プロジェクターのリモートプレビュー画像の取得処理を開始します。
        /// </summary>
        /// <param name="deviceList">通信処理を要求する投写機のデバイスIDのリスト</param>
        public void RemotePreviewRequest(List<Guid> deviceList)
        {
            // Devices are handled strictly in sequence, so each one can block for about the
            // monitor timeout before the next one starts.
            foreach (Guid deviceId in deviceList)
            {
                try
                {
                    ProjectorManager.Instance.RemotePreviewGetImage(deviceId);
                    // The save and the notification that follow run whether the wait ended by a
                    // fresh image, a missing device or the timeout, because WaitUpdate does not
                    // report which of these happened.
                    WaitUpdate(deviceId, DateTime.Now);
                    BackupRemotePreviewManager.Instance.SaveRemotePreviewForSWA700(deviceId);
                    SystemManager.Instance.NotifyRemotePreviewToSwa700();
                }
                catch (Exception e)
                {
                    // Errors are logged by message only, and the loop moves on to the next device.
                    Logger.Instance.WriteErrorTrace(e.Message, ErrorId.UnexpectedError);
                }
            }
        }

        /// <summary>
        /// プロジェクターの
        /// リモートプレビュー画像の取得日時が更新状態を確認します。
        /// </summary>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="requestDate">リクエスト開始時間</param>
        private void WaitUpdate(Guid deviceId, DateTime requestDate)
        {
            Stopwatch sw = Stopwatch.StartNew();
            try
            {
                // Polls every 250 ms while at most 3000 ms have elapsed; the test comes before
                // each check, so the method can return up to one interval after 3000 ms.
                while (sw.ElapsedMilliseconds <= REMOTE_PREVIEW_MONITOR_TIMEOUT_MILLISECONDS)
                {
                    DeviceInfoBase device = ProjectorManager.Instance.GetNode(deviceId) as DeviceInfoBase;
                    // A device that is not found, or is not a DeviceInfoBase, ends the wait at
                    // once.
                    if (device == null)
                    {
                        break;
                    }
                    // The last update counts as current if it is at most 2 seconds older than the
                    // request. With a request at T and an update at T-1.5 s, T+0.5 s is not
                    // earlier than T, so the wait ends; an update at T-3 s gives T-1 s and polling
                    // continues.
                    DateTime previewDate = device.RemotePreviewLastUpdateDate + new TimeSpan(0, 0, 0, 0, REMOTE_PREVIEW_SAVE_TIMEOUT_MILLISECONDS);
                    if (requestDate <= previewDate)
                    {
                        break;
                    }
                    Thread.Sleep(REMOTE_PREVIEW_MONITOR_INTERVAL_MILLISECONDS);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
            finally
            {
                sw.Stop();
            }
        }
    }
}
