/*
 * Tracks push-notification state for each device as a list of id/status pairs and moves devices
 * through the states WaitForUpdate, Updating, CanNotify and Notified. Adding a device puts it in
 * WaitForUpdate, or returns it there, unless it is Updating. The Set methods change devices that
 * are already listed and skip any other id. The query methods filter the list by status. Every
 * method that reads or changes the list takes one static lock, and the Add methods call
 * SetWairForUpdate while holding it, which works because a C# lock can be re-entered by the same
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TALTEREL.PushNotification
{
    /// <summary>
    /// プッシュ通知状態管理クラス
    /// </summary>
    public class PushNotificationInfo
    {
        /// <summary>
        /// Static, so all PushNotificationInfo instances lock on this same object, not just on
        /// their own list.
        /// </summary>
        private static readonly object lockobj = new object();

        /// <summary>
        /// Public field, so code that reads or changes it directly does not take lockobj; filled
        /// only through AddNotifyDevice, it holds at most one entry per device id, because both
        /// overloads look the id up before adding.
        /// </summary>
        public List<PushNotificationDeviceSatus> Status;

        public PushNotificationInfo()
        {
            Status = new List<PushNotificationDeviceSatus>();
        }

        public bool ExistsReadyDevice()
        {
            lock (lockobj)
            {
                // False on an empty list; true as soon as one device is CanNotify.
                return Status.Any(s => s.NotifyStatus == NotifyStatus.CanNotify);

            }
        }

        /// <summary>
        /// プロジェクターが更新通知中であるか
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public bool IsUpdating(Guid deviceId)
        {
            return IsStatus(deviceId, NotifyStatus.Updating);
        }

        /// <summary>
        /// プロジェクターが更新通知待ち状態か
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public bool IsWaitForUpdate(Guid deviceId)
        {
            return IsStatus(deviceId, NotifyStatus.WaitForUpdate);
        }

        private bool IsStatus(Guid deviceId, NotifyStatus notifyStatus)
        {
            NotifyStatus? status;
            lock (lockobj)
            {
                // For an unknown id FirstOrDefault gives null and the ?. operator turns status
                // into null, so the comparison below returns false rather than throwing.
                status = Status.FirstOrDefault(s => s.DeviceId == deviceId)?.NotifyStatus;
            }
            return status == notifyStatus;
        }

        /// <summary>
        /// 通知可能なデバイスのリストを取得
        /// </summary>
        /// <returns></returns>
        public List<Guid> GetReadyForNotifyDeviceIds()
        {
            lock (lockobj)
            {
                // Builds a new list of ids under the lock, in the order the devices were added to
                // Status.
                return Status.Where(s => s.NotifyStatus == NotifyStatus.CanNotify)
                    .Select(s => s.DeviceId)
                    .ToList();
            }
        }

        public IEnumerable<PushNotificationDeviceSatus> GetWaitForUpdateDevice()
        {
            lock (lockobj)
            {
                // The result is materialized inside the lock, so callers get a snapshot of the list.
                return Status.Where(s => s.NotifyStatus == NotifyStatus.WaitForUpdate).ToList();
            }
        }
        /// <summary>
        /// 新しい通知先デバイスを追加
        /// </summary>
        public void AddNotifyDevice(List<Guid> deviceIds)
        {
            lock (lockobj)
            {
                // A listed device goes back to WaitForUpdate from CanNotify or Notified, an
                // Updating one keeps its state, and an unknown id is appended; a repeated id in
                // deviceIds finds the entry made on its first pass, so no duplicate is added.
                foreach (var id in deviceIds)
                {
                    var stat = Status.FirstOrDefault(s => s.DeviceId == id);
                    if (stat != null)
                    {
                        if (stat.NotifyStatus != NotifyStatus.Updating)
                        {
                            // SetStatus takes lockobj again on this thread; the lock is reentrant,
                            // so this nests instead of deadlocking.
                            SetWairForUpdate(stat.DeviceId);
                        }
                    }
                    else
                    {
                        Status.Add(new PushNotificationDeviceSatus(id, NotifyStatus.WaitForUpdate));
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as the list overload, applied to one id.
        /// </summary>
        public void AddNotifyDevice(Guid deviceId)
        {
            lock (lockobj)
            {
                var stat = Status.FirstOrDefault(s => s.DeviceId == deviceId);
                if (stat != null)
                {
                    if (stat.NotifyStatus != NotifyStatus.Updating)
                    {
                        SetWairForUpdate(stat.DeviceId);
                    }
                }
                else
                {
                    Status.Add(new PushNotificationDeviceSatus(deviceId, NotifyStatus.WaitForUpdate));
                }
            }
        }

        public void SetWairForUpdate(Guid deviceId)
        {
            SetStatus(new List<Guid> { deviceId }, NotifyStatus.WaitForUpdate);
        }

        /// <summary>
        /// デバイス状態を更新中に更新
        /// </summary>
        /// <param name="deviceId"></param>
        public void SetUpdating(Guid deviceId)
        {
            SetStatus(new List<Guid> { deviceId }, NotifyStatus.Updating);
        }

        /// <summary>
        /// デバイス状態を通知可能に更新
        /// </summary>
        /// <param name="deviceId"></param>
        public void SetCanNotify(Guid deviceId)
        {
            SetStatus(new List<Guid> { deviceId }, NotifyStatus.CanNotify);
        }

        /// <summary>
        /// デバイス状態を通知済みに更新
        /// </summary>
        /// <param name="deviceIds"></param>
        public void SetNotified(List<Guid> deviceIds)
        {
            SetStatus(deviceIds, NotifyStatus.Notified);
        }

        /// <summary>
        /// All Set methods end here: ids with no entry are ignored and never added, so a device
        /// must first be registered through AddNotifyDevice; an empty list changes nothing.
        /// </summary>
        private void SetStatus(List<Guid> deviceIds, NotifyStatus status)
        {
            lock (lockobj)
            {
                foreach (var id in deviceIds)
                {
                    var stat = Status.FirstOrDefault(s => s.DeviceId == id);
                    if (stat != null)
                    {
                        stat.NotifyStatus = status;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Mutable per-device record; SetStatus changes NotifyStatus on the object held in Status, so
    /// references returned by GetWaitForUpdateDevice see those later changes.
    /// </summary>
    public class PushNotificationDeviceSatus
    {
        public Guid DeviceId;
        public NotifyStatus NotifyStatus;

        public PushNotificationDeviceSatus(Guid deviceId, NotifyStatus status)
        {
            DeviceId = deviceId;
            NotifyStatus = status;
        }
    }

    /// <summary>
    /// Values follow a device's lifecycle, WaitForUpdate (0) to Updating (1) to CanNotify (2) to
    /// Notified (3), and AddNotifyDevice puts a device back at 0.
    /// </summary>
    public enum NotifyStatus
    {
        /// <summary>
        /// 更新待ち
        /// </summary>
        WaitForUpdate = 0,

        /// <summary>
        /// 更新中
        /// </summary>
        Updating = 1,

        /// <summary>
        /// 通知可能
        /// </summary>
        CanNotify = 2,

        /// <summary>
        /// 通知済み
        /// </summary>
        Notified = 3,
    }
}
