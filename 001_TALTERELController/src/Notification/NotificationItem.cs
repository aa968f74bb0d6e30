/*
 * Bundles one projector snapshot with the statuses raised and cleared at one detection time, plus
 * its remaining-capacity warning, and answers questions about the raised statuses. The constructor
 * stores the lists and capacity info as given and keeps a clone of the projector. The list and
 * capacity properties return a fresh empty object whenever their field is null. The IsExistAdded*
 * properties test only AddedStatusList, using bit masks on each status's level and part type,
 * while IsWarningCapacityInfo reads the capacity flag. NotificationItemList queries these items
 * and merges them per projector.
 */
using TALTEREL.ProjectorInformation;
using TALTEREL.RemainingCapacityInfo;
using System;
using System.Collections.Generic;
using ErrorLevel = TALTEREL.ProjectorInformation.ErrorType;
using ErrorPartsType = TALTEREL.ModelInformation.PartsType;

namespace TALTEREL.Controller.Notification
{
    /// <summary>
    /// 対象プロジェクターの情報のみを持つ通知用アイテム
    /// </summary>
    public class NotificationItem
    {
        /// <summary>
        /// プロジェクター検出日時
        /// </summary>
        private DateTime _occurredDateTime;
        /// <summary>
        /// Set only by the constructor; NotificationItemList.mergeProjectorItem sorts one
        /// projector's items by this value to find the latest one.
        /// </summary>
        public DateTime OccurredDateTime { get { return _occurredDateTime; } }

        /// <summary>
        /// プロジェクターとその配下にあるユニットの情報
        /// </summary>
        private DeviceInfoBase _projector;
        public DeviceInfoBase Projector
        {
            get { return _projector; }
            set { _projector = value; }
        }

        /// <summary>
        /// 即時性の発生した情報リスト
        /// </summary>
        private List<ErrorStatus> _addedStatusList = new List<ErrorStatus>();
        public List<ErrorStatus> AddedStatusList
        {
            // A null field reads as a new empty list each time, so callers need no null check.
            get { return _addedStatusList??new List<ErrorStatus>(); }
            // Null assigned through the setter becomes an empty list, while null passed to the
            // constructor is stored as null and left to this getter.
            set { _addedStatusList = value??new List<ErrorStatus>(); }
        }

        /// <summary>
        /// 履歴性の発生した情報リスト
        /// </summary>
        private List<ErrorStatus> _recoveredStatusList = new List<ErrorStatus>();
        public List<ErrorStatus> RecoveredStatusList
        {
            get { return _recoveredStatusList ?? new List<ErrorStatus>(); }
            set { _recoveredStatusList = value ?? new List<ErrorStatus>(); }
        }

        /// <summary>
        /// 残容量警告情報
        /// </summary>
        private RemainingCapacityInfo.RemainingCapacityInfo _remainingCapacityInfo = new RemainingCapacityInfo.RemainingCapacityInfo();
        public RemainingCapacityInfo.RemainingCapacityInfo RemainingCapacityInfo
        {
            get { return _remainingCapacityInfo ?? new RemainingCapacityInfo.RemainingCapacityInfo(); }
            set { _remainingCapacityInfo = value ?? new RemainingCapacityInfo.RemainingCapacityInfo(); }
        }

        /// <summary>
        /// 追加・発生したエラー情報を含んでいるか 
        /// </summary>
        public bool IsExistAddedError
        {
            // True when some raised status has every bit of ErrorLevel.Error set in its Type; a
            // Type that also carries other level bits still matches, so one status can make
            // several of these properties true.
            get { return AddedStatusList.Exists((ErrorStatus item) => { return ((ErrorLevel.Error) == ((ErrorLevel.Error) & item.Type)); }); }
        }

        /// <summary>
        /// 追加・発生したアラート情報を含んでいるか 
        /// </summary>
        public bool IsExistAddedWarning
        {
            get { return AddedStatusList.Exists((ErrorStatus item) => { return (ErrorLevel.Warning == (ErrorLevel.Warning & item.Type)); }); }
        }
        /// <summary>
        /// 追加(発生)した部品交換の情報を含んでいるか 
        /// </summary>
        public bool IsExistAddedReplaceInfo
        {
            // The part-type mask is read only for statuses that pass the Information test, because
            // && stops at the first false operand.
            get { return AddedStatusList.Exists((ErrorStatus item) => { return (ErrorLevel.Information == (ErrorLevel.Information & item.Type)) && (ErrorPartsType.Replace == (ErrorPartsType.Replace & item.Value.ErrorPartsType)); }); }
        }
        /// <summary>
        /// 追加(発生)した清掃の情報を含んでいるか 
        /// </summary>
        public bool IsExistAddedCleaningInfo
        {
            get { return AddedStatusList.Exists((ErrorStatus item) => { return (ErrorLevel.Information == (ErrorLevel.Information & item.Type)) && (ErrorPartsType.Cleaning == (ErrorPartsType.Cleaning & item.Value.ErrorPartsType)); }); }
        }
        /// <summary>
        /// 追加(発生)したAP発行の情報を含んでいるか 
        /// </summary>
        public bool IsExistAddedOverhaulInfo
        {
            get { return AddedStatusList.Exists((ErrorStatus item) => { return (ErrorLevel.Information == (ErrorLevel.Information & item.Type)) && (ErrorPartsType.Overhaul == (ErrorPartsType.Overhaul & item.Value.ErrorPartsType)); }); }
        }
        /// <summary>
        /// 追加したPCA 稼働保証設定 警告を含んでいるか
        /// (※PCA 稼働保証設定 警告は直ちに通知情報であるが警告であるため、本情報にて含まれているか
        /// 判定を行う)
        /// </summary>
        public bool IsExistAddedContinuousOperationInfo
        {
            // Matches by runtime type alone, whatever level or part type the status carries.
            get { return AddedStatusList.Exists((ErrorStatus item) => { return item is ErrorStatusContinuousOperation; }); }
        }
        /// <summary>
        /// 追加(発生)した無条件に通知すべきの情報を含んでいるか 
        /// </summary>
        public bool IsExistAddedUnconditionallyNotifyInfo
        {
            get
            {
                return AddedStatusList.Exists((ErrorStatus item) =>
                                                {
                                                    // Catches the Information statuses left over by the
                                                    // three part-type checks and the
                                                    // continuous-operation check: an Information status
                                                    // whose part type fully contains none of the
                                                    // Replace, Cleaning or Overhaul masks, and which is
                                                    // not an ErrorStatusContinuousOperation, makes this
                                                    // true.
                                                    return (ErrorLevel.Information == (ErrorLevel.Information & item.Type))
                                                            && (ErrorPartsType.Replace != (ErrorPartsType.Replace & item.Value.ErrorPartsType))
                                                            && (ErrorPartsType.Cleaning != (ErrorPartsType.Cleaning & item.Value.ErrorPartsType))
                                            && (ErrorPartsType.Overhaul != (ErrorPartsType.Overhaul & item.Value.ErrorPartsType))
                                            && !(item is ErrorStatusContinuousOperation)
                                                    ; });
            }
        }
        /// <summary>
        /// 残容量警告情報を含んでいるか 
        /// </summary>
        public bool IsWarningCapacityInfo
        {
            // NotificationManager.ExecuteRemainigNotify splits its drained queue on this value.
            get { return _remainingCapacityInfo.WarnigCapacity; }
        }

        /// <summary>
        /// Private, so the five-argument constructor is the only way to build an item from outside
        /// the class.
        /// </summary>
        private NotificationItem()
        {
        }
        /// <summary>
        /// 通知用アイテム コンストラクタ 
        /// </summary>
        /// <param name="datetime">プロジェクター検出日時</param>
        /// <param name="projector">プロジェクター情報</param>
        /// <param name="addedStatus">即時性の発生した通知状態情報リスト</param>
        /// <param name="recoveredStatus">履歴性の発生した通知状態情報リスト</param>
        /// <param name="remainingCapacity">残容量警告情報</param>
        public NotificationItem(DateTime datetime, DeviceInfoBase projector, List<ErrorStatus> addedStatus, List<ErrorStatus> recoveredStatus, RemainingCapacityInfo.RemainingCapacityInfo remainingCapacity)
        {
            _occurredDateTime = datetime;
            // Keeps the result of Clone rather than the passed reference; a null projector throws
            // NullReferenceException here.
            _projector = (DeviceInfoBase)projector.Clone();
            // The lists and capacity info are stored as given, without the null replacement the
            // setters apply.
            _addedStatusList = addedStatus;
            _recoveredStatusList = recoveredStatus;
            _remainingCapacityInfo = remainingCapacity;
        }
    }
}
