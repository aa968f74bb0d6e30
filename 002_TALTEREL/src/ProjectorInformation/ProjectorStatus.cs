/*
 * Tracks one projector's power and connection state, wait time, error dates and current list of
 * error statuses, and raises ErrorAdded and ErrorRecovered when that list is replaced. The List
 * setter diffs the old and new lists with ErrorStatus.Equals and stores the new list. It then lets
 * invokeSpecialErrorStatusProccess add statuses the diff cannot see, and fires the events, added
 * before recovered. The remaining properties filter the stored list by ErrorType flags, by
 * PartsType bits of each value, or by subclass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALTEREL.ModelInformation;
using System.Runtime.Serialization;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// プロジェクタのステータス
    /// </summary>
    [Serializable]
    public class ProjectorStatus
    {
        /// <summary>
        /// Both events are raised only from the List setter, each with the statuses that changed.
        /// </summary>
        public event ErrorAddedEventHandler ErrorAdded;
        public event ErrorRecoveredEventHandler ErrorRecovered;

        protected void OnErrorAdded(ErrorStatusEventArgs e)
        {
            // Handlers run synchronously inside the List setter, after the new list is stored.
            if (ErrorAdded != null)
                ErrorAdded(this, e);
        }

        protected void OnErrorRecovered(ErrorStatusEventArgs e)
        {
            if (ErrorRecovered != null)
                ErrorRecovered(this, e);
        }

        //電源の状態
        private ProjectorPowerStatus _powerStatus = ProjectorPowerStatus.NoInfo;

        //通信状態
        private ProjectorConnectStatus _connectStatus = ProjectorConnectStatus.Disconnected;

        /// <summary>電源の状態</summary>
        public ProjectorPowerStatus PowerStatus
        {
            get { return _powerStatus; }
            set { _powerStatus = value; }
        }
        /// <summary>通信状態</summary>
        public ProjectorConnectStatus ConnectStatus
        {
            get { return _connectStatus; }
            set { _connectStatus = value; }
        }
        /// <summary>
        /// 電源と通信の状態両方で、接続状態を問い合わせる
        /// </summary>
        public bool IsConnect
        {
            get
            {
                // Only ConnectStatus is read; these four states mean not connected, and any other
                // state, including ones not listed here, counts as connected.
                if (ConnectStatus == ProjectorConnectStatus.Disconnected ||
                    ConnectStatus == ProjectorConnectStatus.NTCtrlAuthError ||
                    ConnectStatus == ProjectorConnectStatus.PJLinkAuthError ||
                    ConnectStatus == ProjectorConnectStatus.NoResponse)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// ウォームアップ残り時間
        /// </summary>
        private string _accessWaitTime = string.Empty;

        public string AccessWaitTime
        {
            get { return _accessWaitTime; }
            set { _accessWaitTime = value; }
        }

        /// <summary>
        /// プロジェクタのエラー状態のリスト
        /// 最終更新日
        /// これと今現在のエラー状態を比較して、エラー状態と最終更新日が違うことで
        /// 最終更新日からエラー状態が起こったことを認識する
        /// </summary>
        private DateTime _lastErrorDate = DateTime.MinValue;

        public DateTime LastErrorDate
        {
            get { return _lastErrorDate; }
            set { _lastErrorDate = value; }
        }

        //SOS応答を受信時刻
        [OptionalField(VersionAdded = 2)]
        private DateTime _sosErrorDate = DateTime.MinValue;
        /// <summary>
        /// OptionalField lets serialized data without this field load, leaving it at the DateTime
        /// default, which equals MinValue.
        /// </summary>
        public DateTime SosErrorDate
        {
            get { return _sosErrorDate; }
            set { _sosErrorDate = value; }
        }

        /// <summary>
        /// エラーステータスの詳細
        /// PJにコマンド送信して、エラーだったときのデータが入る
        /// エラー状態を問い合わせる時は前回のリストと新規のリストの2つを用意して、比較する
        /// </summary>
        private List<ErrorStatus> _statusList = new List<ErrorStatus>();

        public ProjectorStatus() { }

        /// <summary>エラーステータスの詳細</summary>
        public List<ErrorStatus> List
        {
            // A null field reads as a new empty list that is not stored.
            get { return _statusList ?? new List<ErrorStatus>(); }
            set
            {
                //エラー状態になったとき、なくなったときに呼ばれる
                List<ErrorStatus> beforeStatus = _statusList;
                List<ErrorStatus> afterStatus = value;
                // Added means in the new list with no equal in the old one, and removed means the
                // reverse: old [A, B] and new [B, C] give added [C] and removed [A]. Equals
                // ignores values, so a status whose value changed appears in neither list. A null
                // value makes FindAll throw before the field changes.
                List<ErrorStatus> addedStatus = afterStatus.FindAll(delegate(ErrorStatus after)
                {
                    return !beforeStatus.Exists(delegate(ErrorStatus before)
                    {
                        return before.Equals(after);
                    });
                });
                List<ErrorStatus> removedStatus = beforeStatus.FindAll(delegate(ErrorStatus before)
                {
                    return !afterStatus.Exists(delegate(ErrorStatus after)
                    {
                        return before.Equals(after);
                    });
                });

                // Stored before the special processing and the events, so handlers that read List
                // see the new list.
                _statusList = value;

                //  特殊エラーステータス処理
                this.invokeSpecialErrorStatusProccess(beforeStatus, afterStatus, ref addedStatus, ref removedStatus);

                //エラー発生のとき
                if (0 < addedStatus.Count)
                    OnErrorAdded(new ErrorStatusEventArgs(addedStatus));
                //エラー解消のとき
                if (0 < removedStatus.Count)
                    OnErrorRecovered(new ErrorStatusEventArgs(removedStatus));
            }
        }

        //指定した種類のエラーが存在するかどうかを返します
        public bool IsExistError
        {
            get
            {
                // These are flag tests, so a Type that combines Error with other bits still
                // counts; the same holds for the warning and information checks below.
                return _statusList.Exists(delegate(ErrorStatus item)
                {
                    return ((ErrorType.Error & item.Type) == ErrorType.Error);
                });
            }
        }
        //指定した種類のエラーが存在するかどうかを返します
        public bool IsExistWarning
        {
            get
            {
                return _statusList.Exists(delegate(ErrorStatus item)
                {
                    return ((ErrorType.Warning & item.Type) == ErrorType.Warning);
                });
            }
        }
        //指定した種類のエラーが存在するかどうかを返します
        public bool IsExistInformation
        {
            get
            {
                return _statusList.Exists(delegate(ErrorStatus item)
                {
                    return ((ErrorType.Information & item.Type) == ErrorType.Information);
                });
            }
        }

        //インフォメーションのエラーリストを返する
        public List<ErrorStatus> InformationList
        {
            get
            {
                // Returns a new list on each call holding the same status objects, so removing
                // from it leaves the stored list unchanged.
                return _statusList.FindAll(delegate(ErrorStatus item)
                {
                    return ((ErrorType.Information & item.Type) == ErrorType.Information);
                });
            }
        }

        //交換情報が含まれているかを返す
        public bool IsExistReplaceInformation
        {
            get
            {
                // Each category check below runs over InformationList, so only statuses whose Type
                // carries the Information bit are considered.
                return InformationList.Exists(delegate(ErrorStatus item)
                {
                    // Bit test on the part type as an int, so a value carrying Replace alongside
                    // other bits counts.
                    return (int)PartsType.Replace ==
                    ((int)PartsType.Replace & (int)item.Value.ErrorPartsType);
                });
            }
        }

        //清掃情報が含まれているかを返す
        public bool IsExistCleaningInformation
        {
            get
            {
                return InformationList.Exists(delegate(ErrorStatus item)
                {
                    return (int)PartsType.Cleaning ==
                    ((int)PartsType.Cleaning & (int)item.Value.ErrorPartsType);
                });
            }
        }

        //オーバーホール情報が含まれているかを返す
        public bool IsExistOverhaulInformation
        {
            get
            {
                return InformationList.Exists(delegate(ErrorStatus item)
                {
                    return (int)PartsType.Overhaul ==
                    ((int)PartsType.Overhaul & (int)item.Value.ErrorPartsType);
                });
            }
        }

        //ランプ関連の点灯確認
        public bool IsExistAddedContinuousOperationInfo
        {
            get
            {
                return InformationList.Exists(delegate(ErrorStatus item)
                {
                    // Matched by subclass, not by part type.
                    return item is ErrorStatusContinuousOperation;
                });
            }
        }

        //無条件通知されるインフォメーションがあるかを返す
        public bool IsExistUnconditionallyNotifyInfo
        {
            get
            {
                return InformationList.Exists(delegate(ErrorStatus item)
                {
                    // True for an information status whose part type has none of the Replace,
                    // Cleaning or Overhaul bits and which is not a continuous-operation status,
                    // that is, one that fits none of the categories checked above.
                    return (int)PartsType.Replace !=
                    ((int)PartsType.Replace & (int)item.Value.ErrorPartsType) &&
                    (int)PartsType.Cleaning !=
                    ((int)PartsType.Cleaning & (int)item.Value.ErrorPartsType) &&
                    (int)PartsType.Overhaul !=
                    ((int)PartsType.Overhaul & (int)item.Value.ErrorPartsType) &&
                    !(item is ErrorStatusContinuousOperation);
                });
            }
        }

        /// <summary>
        /// 特殊エラー要処理判定
        /// </summary>
        private void invokeSpecialErrorStatusProccess(List<ErrorStatus> beforeStatus, List<ErrorStatus> afterStatus, ref List<ErrorStatus> addedStatus, ref List<ErrorStatus> removedStatus)
        {
            // Only the continuous-operation check runs, and it may append to addedStatus;
            // removedStatus passes through unchanged.
            ErrorStatusContinuousOperation.OccurErrorStatus(beforeStatus, afterStatus, ref addedStatus);
        }
    }

 }
