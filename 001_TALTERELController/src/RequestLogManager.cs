/*
 * Keeps one shared instance that asks the projector manager to refresh each listed device, handing
 * over BackupAndNortification as the completion handler; that handler saves the refreshed node's
 * log, notifies the system manager, and then detaches itself from the sender.
 */
using System;
using System.Collections.Generic;
using TALTEREL.Controller;
using TALTEREL.Controller.Process;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller
{
    public class RequestLogManager
    {
        public static RequestLogManager Instance
        {
            get { return _instance; }
        }

        private RequestLogManager()
        { 
        }

        ~RequestLogManager()
        {
        }

        /// <summary>
        /// ログデータ更新依頼
        /// </summary>
        public void LogUpdateRequest(List<Guid> deviceList)
        {
            // An empty list starts no updates.
            foreach (Guid id in deviceList)
            {
                ProjectorManager.Instance.UpdateStatus(id, BackupAndNortification);
            }
        }

        public void BackupAndNortification(object sender, EventArgs e)
        {
            UpdateInfoProcess proc = null;

            try
            {
                // If the sender is not an UpdateInfoProcess, proc stays null and the next line
                // throws, which the catch logs.
                proc = sender as UpdateInfoProcess;

                // ●ログ一覧の保存
                // ノードの状態はアップデートされた最新に置き換えられる
                TALTEREL.ProjectorInformation.DeviceInfoBase target = ProjectorManager.Instance.GetNode(proc.Projector.Id) as TALTEREL.ProjectorInformation.DeviceInfoBase;
                BackupLogManager.Instance.SaveDeviceLogForWSA700(target);

                // Runs only after the save succeeds; a failed save skips the notification.
                SystemManager.Instance.NotifyLogUpdateToSwa700();
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteErrorTrace(ex.Message, ErrorId.InternalError);
            }
            finally
            {
                if (proc != null)
                {
                    // Sits in finally so the handler is detached from the process even when saving
                    // or notifying throws.
                    proc.Finished -= BackupAndNortification;
                }
            }
        }

        private static RequestLogManager _instance = new RequestLogManager();
    }
}
