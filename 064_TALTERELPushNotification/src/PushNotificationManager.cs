/*
 * Provides one process-wide access point to a PushNotificationInfo plus a per-device store of
 * commands to send again. Devices flow as follows: AddNotifyDevice marks them waiting,
 * GetNeedUpdateAndSetStatus hands them out and marks them Updating, Ready marks one CanNotify, and
 * GetNotifiedDeviceList collects those and marks them Notified. Renotify commands live in a
 * separate dictionary under their own lock, and GetRenotifyCommand empties a device's entry when
 * it reads it.
 */
using Privatra.Comm.Projector.PushNotityComm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TALTEREL.PushNotification
{
    public class PushNotificationManager
    {
        /// <summary>
        /// Created once when the type is initialized; the private constructor keeps other code from
        /// making further instances.
        /// </summary>
        public static PushNotificationManager Instance = new PushNotificationManager();

        private PushNotificationInfo _pushNotificationInfo;
        /// <summary>
        /// Guarded by locking on this dictionary itself, separate from the static lock inside
        /// PushNotificationInfo.
        /// </summary>
        private Dictionary<Guid, List<PushNotifyCommandInfo>> _renotifyCommands;

        private PushNotificationManager()
        {
            _pushNotificationInfo = new PushNotificationInfo();
            _renotifyCommands = new Dictionary<Guid, List<PushNotifyCommandInfo>>();
        }

        /// <summary>
        /// プロジェクターが更新通知中であるか
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public bool IsUpdating(Guid deviceId)
        {
            return _pushNotificationInfo.IsUpdating(deviceId);
        }

        /// <summary>
        /// プロジェクターが更新通知待ち状態か
        /// </summary>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public bool IsWaitForUpdate(Guid deviceId)
        {
            return _pushNotificationInfo.IsWaitForUpdate(deviceId);
        }

        /// <summary>
        /// 全デバイスのリロードを要求
        /// </summary>
        /// <param name="deviceIdList"></param>
        public void AddNotifyDevice(List<Guid> deviceIdList)
        {
            _pushNotificationInfo.AddNotifyDevice(deviceIdList);
        }

        /// <summary>
        /// デバイスの更新を要求
        /// </summary>
        /// <param name="deviceId"></param>
        public void AddNotifyDevice(Guid deviceId)
        {
            _pushNotificationInfo.AddNotifyDevice(deviceId);
        }

        public void AddRenotifyCommand(Guid deviceId, PushNotifyCommandInfo command)
        {
            lock (_renotifyCommands)
            {
                // The first command for a device creates its list.
                if (!_renotifyCommands.ContainsKey(deviceId))
                {
                    _renotifyCommands.Add(deviceId, new List<PushNotifyCommandInfo>());
                }
                _renotifyCommands[deviceId].Add(command);
            }
        }

        /// <summary>
        /// デバイスにプッシュ通知可能なことを知らせる
        /// </summary>
        /// <param name="deviceId"></param>
        public void Ready(Guid deviceId)
        {
            _pushNotificationInfo.SetCanNotify(deviceId);
        }

        /// <summary>
        /// 再通知を要求されているコマンドを取得
        /// </summary>
        /// <returns></returns>
        public PushNotifyCommandInfo GetRenotifyCommand(Guid deviceId)
        {
            lock (_renotifyCommands)
            {
                // Returns only the earliest command and clears the rest; for example, after
                // commands A then B are added the call returns A and B is dropped, and the key
                // stays with an empty list, so the next call returns null until another command
                // arrives.
                if (_renotifyCommands.ContainsKey(deviceId) && _renotifyCommands[deviceId].Any())
                {
                    var command = _renotifyCommands[deviceId].First();
                    _renotifyCommands[deviceId].Clear();
                    return command;
                }
            }
            return null;
        }

        /// <summary>
        /// プッシュ通知対象のデバイスIDリストと
        /// プッシュ通知済みとしてステータスを更新する
        /// </summary>
        /// <returns></returns>
        public List<Guid> GetNotifiedDeviceList()
        {
            // Reading and marking take the info lock as two separate steps; with X CanNotify and Y
            // Updating, the result is [X], X becomes Notified and Y is untouched.
            var notifiedDeviceList = _pushNotificationInfo.GetReadyForNotifyDeviceIds();
            _pushNotificationInfo.SetNotified(notifiedDeviceList);
            return notifiedDeviceList;
        }

        /// <summary>
        /// Iterator: nothing runs until it is enumerated, and the waiting devices are copied on the
        /// first MoveNext; each one is set Updating just before it is yielded, so stopping early
        /// leaves the rest in WaitForUpdate, and enumerating again fetches a new copy without the
        /// ones already taken.
        /// </summary>
        public IEnumerable<Guid> GetNeedUpdateAndSetStatus()
        {
            foreach (var t in _pushNotificationInfo.GetWaitForUpdateDevice())
            {
                _pushNotificationInfo.SetUpdating(t.DeviceId);
                yield return t.DeviceId;
            }
        }

        /// <summary>
        /// 更新中に更新
        /// </summary>
        /// <param name="deviceId"></param>
        public void SetUpdating(Guid deviceId)
        {
            _pushNotificationInfo.SetUpdating(deviceId);
        }
    }
}
