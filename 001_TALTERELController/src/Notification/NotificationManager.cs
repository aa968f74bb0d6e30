/*
 * Queues notification items, merges them per projector and passes them to three notifiers: SNMP,
 * mail and alarm. Callers add items directly or through Execute(NotificationItem), which notifies
 * an item at once only when its ClientType contains every PowerControlMask bit and otherwise
 * queues it. The other Execute overloads and ExecuteRemainigNotify drain matching items from the
 * queue under a lock on _itemList, merge them, log them and call every notifier. Alarm requests
 * raised by the alarm notifier are forwarded through the manager's own AlarmRequired event.
 */
using TALTEREL.ProjectorInformation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TALTEREL.Controller.Notification
{
    class NotificationManager
    {
        /// <summary>
        /// 通知キュー
        /// </summary>
        private NotificationItemList _itemList = new NotificationItemList();

        /// <summary>
        /// ノーティフリスト
        /// </summary>
        private List<INotification> _notifiyMethods = new List<INotification>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NotificationManager()
        {
            //AlarmRequired追加
            var alarmNotify = new Alarm.AlarmNotify();
            alarmNotify.AlarmRequired += OnAlarmRequired;

            // This list order is the call order in executeNotify and executeRemainingNotify: SNMP,
            // then mail, then alarm.
            _notifiyMethods.Add(new Snmp.SnmpNotify());
            _notifiyMethods.Add(new Mail.MailNotify());
            _notifiyMethods.Add(alarmNotify);
        }

        /// <summary>
        /// 通知キューにアイテムを追加
        /// </summary>
        public void Add(NotificationItem item)
        {
            // Every access to the queue locks the same _itemList object;
            // MergeProjectorNotificationItem swaps its Items list but never the object, so the
            // lock stays valid.
            lock (_itemList)
            {
                _itemList.Items.Add(item);
            }
        }

        /// <summary>
        /// 通知キューよりアイテムを削除
        /// </summary>
        public void Remove(NotificationItem item)
        {
            lock (_itemList)
            {
                _itemList.Items.Remove(item);
            }
        }

        /// <summary>
        /// 通知キュー全てに対して通知を実行
        /// </summary>
        public void Execute()
        {
            NotificationItemList mergedList = getAllQueuedItems();
            executeNotify(mergedList);
        }
        /// <summary>
        /// 対象プロジェクター指定で通知キューを通知を実行
        /// </summary>
        /// <param name="deviceId">プロジェクターID</param>
        public void Execute(Guid deviceId)
        {
            NotificationItemList target = getQueuedItems(deviceId);
            executeNotify(target);
        }

        /// <summary>
        /// 対象プロジェクターのアイテムに対して通知を実行
        /// 電源OFF通知はキューイングしない
        /// ＊※通知が漏れることはないと考えている為
        /// </summary>
        /// <param name="item">通知用アイテム</param>
        public void Execute(NotificationItem item)
        {
            // Items whose ClientType lacks any PowerControlMask bit are queued for a later
            // Execute; the rest are notified at once in a one-item list, without merging.
            if (ClientType.PowerControlMask != (ClientType.PowerControlMask & item.Projector.ClientType))
            {
                Add(item);
                return;
            }

            NotificationItemList noqueood = new NotificationItemList();
            noqueood.Items.Add(item);
            executeNotify(noqueood);
        }

        //残容量警告通知実行
        public void ExecuteRemainigNotify()
        {
            // Draining takes the qualifying items out of the queue in one locked step; the
            // re-adding below happens afterwards, one locked Add per item.
            NotificationItemList allList = getAllQueuedItems();
            NotificationItemList target = new NotificationItemList();
            for (int i=0; i< allList.Items.Count; i++)
            {
                // For example, with three drained items where only the second has a capacity
                // warning, the second is notified and the first and third go back to the queue.
                if (allList.Items[i].IsWarningCapacityInfo)
                {
                    target.Items.Add(allList.Items[i]);
                }
                else
                {
                    // Drained items without a capacity warning go back to the queue for the next
                    // notification run.
                    Add(allList.Items[i]);
                }
            }
            if( 0 < target.Items.Count )
            {
                executeRemainingNotify(target);
            }
            return;
        }

        /// <summary>
        /// キューイングされた全てのアイテムを取得し、キューを削除
        /// </summary>
        /// <returns></returns>
        private NotificationItemList getAllQueuedItems()
        { 
            NotificationItemList noQueoodList = new NotificationItemList(); //非リモートクライアント

            //キューイングされているクライアントは全て非リモートクライアント
            lock (_itemList)
            {
            // Moves out the items with every PowerControlMask bit set; RemoveAll with Contains
            // removes them by reference, since NotificationItem does not override Equals.
            noQueoodList.Items.AddRange(_itemList.Items.FindAll((NotificationItem item) => { return ClientType.PowerControlMask == (ClientType.PowerControlMask & item.Projector.ClientType); }));
            _itemList.Items.RemoveAll(noQueoodList.Items.Contains);

            if (0 < _itemList.Items.Count)
            {
                // The items still in the queue are merged in place, one per projector, and stay
                // queued; they are not part of the returned list.
                _itemList.MergeProjectorNotificationItem();
                // Items left with no added or recovered status after merging are dropped, as they
                // have nothing to notify.
                _itemList.Items.RemoveAll((NotificationItem item) => { return item.AddedStatusList.Count == 0 && item.RecoveredStatusList.Count == 0;  });
            }

            }
            // The returned list is merged outside the lock, because no other caller can reach it.
            noQueoodList.MergeProjectorNotificationItem();
            return noQueoodList;
        }

        /// <summary>
        /// キューイングされた指定プロジェクターのアイテムを取得し、キューを削除
        /// </summary>
        /// <param name="deviceId">プロジェクターID</param>
        /// <returns></returns>
        private NotificationItemList getQueuedItems(Guid deviceId)
        {
            NotificationItemList result = new NotificationItemList();
            //キューイングされているクライアント 対象プロジェクターのアイテムを取得
            lock (_itemList)
            {
                // Matches both the device Id and the full PowerControlMask; items for the same
                // device without that mask stay queued.
                result.Items.AddRange(_itemList.Items.FindAll((NotificationItem item) => { return  (item.Projector.Id.Equals(deviceId) && ClientType.PowerControlMask == (ClientType.PowerControlMask & item.Projector.ClientType)); }));
                _itemList.Items.RemoveAll(result.Items.Contains);
            }
            result.MergeProjectorNotificationItem();
            return result;
        }

        /// <summary>
        /// 通知実行
        /// </summary>
        private void executeNotify(NotificationItemList items)
        {
            // An empty list writes no logs and reaches no notifier.
            if (items.Items.Count == 0)
            {
                return;
            }

            NotificationLogger.WriteNotificationLog(items);
            NotificationLogger.WriteNotificationSettingLog();

            foreach (INotification notify in _notifiyMethods)
            {
                // An exception from one notifier propagates, and the notifiers after it in the
                // list are not called.
                notify.Notify(items);
            }

        }

        /// <summary>
        /// 通知実行
        /// </summary>
        private void executeRemainingNotify(NotificationItemList items)
        {
            if (items.Items.Count == 0)
            {
                return;
            }

            NotificationLogger.WriteNotificationLog(items);
            NotificationLogger.WriteNotificationSettingLog();

            foreach (INotification notify in _notifiyMethods)
            {
                notify.Notify(items);
            }
        }
        public event ProjectorInformation.AlarmRequiredEventHandler AlarmRequired;
        /// <summary>
        /// AlarmRequiredイベント
        /// </summary>
        protected void OnAlarmRequired(object sender, EventArgs e)
        {
            // Forwards the alarm notifier's event with its original sender and arguments; with no
            // subscriber, the null check skips the call.
            if (AlarmRequired != null)
            {
                AlarmRequired(sender, e);
            }
        }
    }
}
