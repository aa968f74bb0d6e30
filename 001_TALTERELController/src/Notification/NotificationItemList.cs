/*
 * Holds a set of notification items and answers, across all of them, whether a status of a given
 * kind exists. It then folds several items per projector into one. The IsExist* properties fall
 * into two groups: IsExistError, IsExistWarning, IsExistInformation and the Replacement, Cleaning
 * and Overhaul properties look at each item's projector status, while the IsExistRecovered*
 * properties look at the cleared lists. MergeProjectorNotificationItem groups items by projector
 * Id. For each group, mergeProjectorItem keeps the latest item, gives it the union of every raised
 * and cleared status, and sets its system log from the newest item that has one.
 * NotificationManager runs the merge on drained queue items before notifying.
 */
using TALTEREL.ProjectorInformation;
using System;
using System.Collections.Generic;
using ErrorLevel = TALTEREL.ProjectorInformation.ErrorType;
using ErrorPartsType = TALTEREL.ModelInformation.PartsType;
using System.Linq;

namespace TALTEREL.Controller.Notification
{
    /// <summary>
    /// 通知用アイテムリスト
    /// </summary>
    public class NotificationItemList
    {
        private List<NotificationItem> _itemList = new List<NotificationItem>();
        public List<NotificationItem> Items 
        {
            // A null field reads as a new empty list, and null assigned becomes an empty list.
            get { return _itemList??new List<NotificationItem>(); }
            set { _itemList = value??new List<NotificationItem>();  }
        }

        /// <summary>
        /// エラー情報を含んでいるか 
        /// </summary>
        public bool IsExistError
        {
            get
            {
                // Delegates to the projector's own flag, so this reflects the projector state
                // stored in each item, not its AddedStatusList.
                return Items.Exists((NotificationItem item) => { return item.Projector.IsExistError; });
            }
        }
        /// <summary>
        /// アラート情報を含んでいるか 
        /// </summary>
        public bool IsExistWarning
        {
            get
            {
                return Items.Exists((NotificationItem item) => { return item.Projector.IsExistWarning; });
            }
        }
        /// <summary>
        /// インフォメーション(部品交換や清掃や寿命設計目標値超過)情報を含んでいるか 
        /// </summary>
        public bool IsExistInformation
        {
            get
            {
                return Items.Exists((NotificationItem item) => { return item.Projector.IsExistInformation; });
            }
        }
        /// <summary>
        /// 復帰したエラー情報を含んでいるか 
        /// </summary>
        public bool IsExistRecoveredError
        {
            get
            {
                // Two nested Exists calls: true as soon as one cleared status in any item has
                // every Error bit set in its Type.
                return Items.Exists((NotificationItem item) => { return item.RecoveredStatusList.Exists((ErrorStatus d) => { return (ErrorLevel.Error == (ErrorLevel.Error & d.Type)); }); });
            }
        }
        /// <summary>
        /// 復帰したアラート情報を含んでいるか 
        /// </summary>
        public bool IsExistRecoveredWarning
        {
            get
            {
                return Items.Exists((NotificationItem item) => { return item.RecoveredStatusList.Exists((ErrorStatus d) => { return (ErrorLevel.Warning == (ErrorLevel.Warning & d.Type)); }); });
            }
        }
        /// <summary>
        /// 復帰したインフォメーション(部品交換や清掃や寿命設計目標値超過)情報を含んでいるか
        /// </summary>
        public bool IsExistRecoveredInformation
        {
            get
            {
                return Items.Exists((NotificationItem item) => { return item.RecoveredStatusList.Exists((ErrorStatus d) => { return (ErrorLevel.Information == (ErrorLevel.Information & d.Type)); }); });
            }
        }
        /// <summary>
        /// 通知状態に達しているか(交換時期になっているか)
        /// </summary>
        public bool IsExistReplacementInfo
        {
            get
            {
                return Items.Exists((NotificationItem item) =>
                {
                    // Scans the projector's full status list rather than the raised list, so a
                    // replacement status counts even when it is not among this item's
                    // AddedStatusList.
                    return item.Projector.Status.List.Exists((ErrorStatus d) =>
                    {
                        return (ErrorLevel.Information == (ErrorLevel.Information & d.Type)) && (ErrorPartsType.Replace == (ErrorPartsType.Replace & d.Value.ErrorPartsType));
                    });
                });
            }
        }
        /// <summary>
        /// 通知状態に達しているか(清掃時期になっているか)
        /// </summary>
        public bool IsExistCleaningInfo
        {
            get
            {
                return Items.Exists((NotificationItem item) =>
                {
                    return item.Projector.Status.List.Exists((ErrorStatus d) =>
                    {
                        return (ErrorLevel.Information == (ErrorLevel.Information & d.Type)) && (ErrorPartsType.Cleaning == (ErrorPartsType.Cleaning & d.Value.ErrorPartsType));
                    });
                });
            }
        }
        /// <summary>
        /// 通知状態に達しているか(AP発行時期になっているか)
        /// </summary>
        public bool IsExistOverhaulInfo
        {
            get
            {
                return Items.Exists((NotificationItem item) =>
                {
                    return item.Projector.Status.List.Exists((ErrorStatus d) =>
                    {
                        return (ErrorLevel.Information == (ErrorLevel.Information & d.Type)) && (ErrorPartsType.Overhaul == (ErrorPartsType.Overhaul & d.Value.ErrorPartsType));
                    });
                });
            }
        }
        /// <summary>
        /// 復帰した交換時期になっている情報を含んでいるか 
        /// </summary>
        public bool IsExistRecoveredReplacementInfo
        {
            get
            {
                return Items.Exists((NotificationItem item) =>
                {
                    return item.RecoveredStatusList.Exists((ErrorStatus d) =>
                    {
                        // Mirrors IsExistReplacementInfo, but over cleared statuses; the part type
                        // is read only for Information entries.
                        return (ErrorLevel.Information == (ErrorLevel.Information & d.Type)) &&
                            (ErrorPartsType.Replace == (ErrorPartsType.Replace & d.Value.ErrorPartsType));
                    });
                });
            }
        }
        /// <summary>
        /// 復帰した清掃時期になっている情報を含んでいるか 
        /// </summary>
        public bool IsExistRecoveredCleaningInfo
        {
            get
            {
                return Items.Exists((NotificationItem item) =>
                {
                    return item.RecoveredStatusList.Exists((ErrorStatus d) =>
                    {
                        return (ErrorLevel.Information == (ErrorLevel.Information & d.Type)) &&
                            (ErrorPartsType.Cleaning == (ErrorPartsType.Cleaning & d.Value.ErrorPartsType));
                    });
                });
            }
        }
        /// <summary>
        /// 復帰したAP発行時期になっている情報を含んでいるか 
        /// </summary>
        public bool IsExistRecoveredOverhaulInfo
        {
            get
            {
                return Items.Exists((NotificationItem item) =>
                {
                    return item.RecoveredStatusList.Exists((ErrorStatus d) =>
                    {
                        return (ErrorLevel.Information == (ErrorLevel.Information & d.Type)) &&
                            (ErrorPartsType.Overhaul == (ErrorPartsType.Overhaul & d.Value.ErrorPartsType));
                    });
                });
            }
        }
        /// <summary>
        /// 復帰したPCA 稼働保証設定 警告を含んでいるか
        /// (※PCA 稼働保証設定 警告は直ちに通知情報であるが警告であるため、本情報にて含まれているか
        /// 判定を行う)
        /// </summary>
        public bool IsIsExistRecoveredContinuousOperationInfo
        {
            get
            {
                return Items.Exists((NotificationItem item) =>
                {
                    return item.RecoveredStatusList.Exists((ErrorStatus d) =>
                    {
                        // Runtime type only, as in
                        // NotificationItem.IsExistAddedContinuousOperationInfo.
                        return d is ErrorStatusContinuousOperation;
                    });
                });
            }
        }
        /// <summary>
        /// 復帰したインフォメーション(部品交換、清掃、寿命設計目標値超過を除く)情報を含んでいるか
        /// </summary>
        public bool IsExistUnconditionallyNotifyRecoveredInfo
        {
            get
            {
                return Items.Exists((NotificationItem item) =>
                {
                    return item.RecoveredStatusList.Exists((ErrorStatus d) =>
                    {
                        // Same leftover rule as
                        // NotificationItem.IsExistAddedUnconditionallyNotifyInfo, applied to
                        // cleared statuses.
                        return (ErrorLevel.Information == (ErrorLevel.Information & d.Type))
                        && (ErrorPartsType.Replace != (ErrorPartsType.Replace & d.Value.ErrorPartsType))
                        && (ErrorPartsType.Cleaning != (ErrorPartsType.Cleaning & d.Value.ErrorPartsType))
                        && (ErrorPartsType.Overhaul != (ErrorPartsType.Overhaul & d.Value.ErrorPartsType))
                        && !(d is ErrorStatusContinuousOperation);
                    });
                });
            }
        }

        /// <summary>
        /// 通知用アイテムリストを対象プロジェクター毎に1つのアイテムに変換する
        /// (履歴性の発生した情報に即時性の発生した情報が既に存在する場合は除く)
        /// ※最初のアイテムをプロジェクター毎に更新していく為、更新元のアイテム
        ///   情報が変更する可能性がある。
        /// </summary>
        public void MergeProjectorNotificationItem()
        {
            // The result keeps one item per projector Id, ordered by the first appearance of each
            // Id in Items. For example, items A(10:00), B(10:01), A(10:02) become [merged A, B],
            // where merged A is the 10:02 item.
            List<NotificationItem> newItems = new List<NotificationItem>();


            foreach (NotificationItem item in Items)
            {
                // Ids already merged are skipped, so each projector's group is built once; the
                // check is a linear scan, which makes the whole merge quadratic in the item count.
                if (newItems.Exists((NotificationItem d) => { return d.Projector.Id == item.Projector.Id; }))
                    continue;

                // FindAll gathers every item for this Id, including the current one, so a group is
                // never empty.
                List<NotificationItem> mergeDestList = Items.FindAll((NotificationItem d) => { return d.Projector.Id == item.Projector.Id; });
                newItems.Add(mergeProjectorItem(mergeDestList));
            }
            // The items placed here are the mutated latest items of each group, not copies.
            Items = newItems;
        }

        private NotificationItem mergeProjectorItem(List<NotificationItem> list)
        {
            // OrderBy is a stable sort, so when items share an OccurredDateTime, the one later in
            // Items becomes the last.
            List<NotificationItem> mergeDestList = list.OrderBy((NotificationItem item) => { return item.OccurredDateTime; }).ToList();

            // Only the latest item of each group is mutated and returned; the earlier items of the
            // group drop out of the result.
            NotificationItem lastItem = mergeDestList.Last();

            //プロジェクターシステム情報差し替え
            lastItem.Projector.SystemLog = mergeDestList.FindLast((NotificationItem item) => { return ((ProjectorInternalData)item.Projector.SystemLog)?.Value != null; })?.Projector.SystemLog;

            //通知状態情報マージ
            List<ErrorStatus> addedList = new List<ErrorStatus>();
            List<ErrorStatus> recoveredList = new List<ErrorStatus>();

            foreach (NotificationItem mergeItem in mergeDestList)
            {
                // Walks the items in time order and folds each item's lists into the running ones;
                // equality is decided by ErrorStatus.Equals.
                addedList = unionList(addedList, mergeItem.AddedStatusList);
                // Because recoveredList only grows, a status cleared in any item of the group is
                // removed from the raised list, whichever came first. For example, X cleared at
                // 10:00 and raised again at 10:05 ends up only in the recovered list.
                recoveredList = unionList(recoveredList, mergeItem.RecoveredStatusList);

                //・同じ日時で発生・解除しているので、以下の対応を実施
                //　発生リストから解除リストと同じとなった場合は、発生リストの情報から削除し、解除リストには残しておく
                //　※残しておかないと、状態のノーティフに解除リストの情報で行われるが、残しておくことで、
                //　　状態ノーティフにて履歴性の通知情報となり、判定される
                //　　※解除は即時性の通知情報とならずに、履歴性の通知情報になる
                List<ErrorStatus> duplicateError = addedList.FindAll((ErrorStatus added) => { return recoveredList.Exists((ErrorStatus recovered) => { return recovered.Equals(added); }); });
                // Matching is redone after every item, so a status both raised and cleared within
                // the merged items leaves the added list and stays in the recovered list.
                addedList.RemoveAll((ErrorStatus added) => { return duplicateError.Exists((ErrorStatus d) => { return d.Equals(added); }); });

            }
            // These unions replace the latest item's own lists, so its original statuses survive
            // only as part of them.
            lastItem.AddedStatusList = addedList;
            lastItem.RecoveredStatusList = recoveredList;

            return lastItem;
        }

        private List<ErrorStatus> unionList(List<ErrorStatus> baseList,  List<ErrorStatus> addList)
        { 
            // Starts from a copy of baseList, so neither input list is changed.
            List<ErrorStatus> unionList = new List<ErrorStatus>(baseList);

            foreach (ErrorStatus status in addList)
            {
                // Each entry is checked against baseList only, not against entries already
                // appended, so two equal entries inside addList both reach the result.
                if (!baseList.Exists((ErrorStatus item) => { return item.Equals(status); }))
                {
                    unionList.Add(status);
                }
            }
            return unionList;
        }
    }
}
