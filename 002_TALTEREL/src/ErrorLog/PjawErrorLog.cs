/*
 * Records projector errors for a log. Each ErrorLogInfo pairs an error time, a snapshot of the
 * projector's identity taken from the device and its parent tree node, and an ErrorStatus tree.
 * Building an ErrorLogInfo stamps the status and its direct sub-statuses with new Guids and marks
 * them unread, and SetReadStatus later looks up those Guids. ErrorLogList holds the entries, sums
 * their error counts, and forwards read-status changes to each entry in turn until one reports a
 * change. Its IsSaved flag is not serialized and starts true.
 */
using System;
using System.Collections.Generic;

namespace TALTEREL.ErrorLog
{
    /// <summary>
    /// エラーログ情報
    /// </summary>
    [Serializable]
    public class ErrorLogInfo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ErrorLogInfo(){}

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="date">エラー日付</param>
        /// <param name="projector">プロジェクター</param>
        /// <param name="parent">親</param>
        /// <param name="status">エラーステータス</param>
        public ErrorLogInfo(DateTime date, TALTEREL.ProjectorInformation.DeviceInfoBase projector, TALTEREL.ProjectorInformation.TreeNodeBase parent, TALTEREL.ProjectorInformation.ErrorStatus status)
        {
            // All three arguments are required; the exception carries no parameter name.
            if ((projector == null) || (parent == null) || (status == null))
            {
                throw new ArgumentNullException();
            }
            _dateTime = date;
            // The projector details are read into a separate ErrorProjectorInfo now, so the entry
            // keeps the name, address and model values the device had at this moment.
            _projectorInfo = new ErrorProjectorInfo(projector, parent);
            _status = status;

            //ID設定
            status.ErrorReadInfo.Id = Guid.NewGuid();
            status.ErrorReadInfo.ReadStatus = TALTEREL.ProjectorInformation.ErrorReadInfo.Status.Unread;
            foreach (var sub in status.SubStatusList)
            {
                sub.ErrorReadInfo.Id = Guid.NewGuid();
                sub.ErrorReadInfo.ReadStatus = TALTEREL.ProjectorInformation.ErrorReadInfo.Status.Unread;
            }
        }

        /// <summary>
        /// エラー日付
        /// </summary>
        public DateTime DateTime
        {
            get { return _dateTime; }
            set { _dateTime = value; }
        }

        public Guid ProjectorId { get { return _projectorInfo.ProjectorId; } }

        /// <summary>
        /// プロジェクター情報
        /// </summary>
        public ErrorProjectorInfo ProjectorInfo
        {
            get { return _projectorInfo; }
            set { _projectorInfo = value; }
        }

        /// <summary>
        /// エラーステータス
        /// </summary>
        public TALTEREL.ProjectorInformation.ErrorStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// エラー総数
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int Count
        {
            get
            {
                // A status cleared through the setter counts as zero errors.
                if (_status == null) { return 0; }
                return _status.Count;
            }
        }

        /// <summary>
        /// 指定されたIDに関するステータスを切り替える
        /// </summary>
        /// <param name="error_id">エラーID情報</param>
        /// <param name="read_status">既読情報ステータス</param>
        public bool SetReadStatus(Guid error_id, TALTEREL.ProjectorInformation.ErrorReadInfo.Status read_status)
        {
            TALTEREL.ProjectorInformation.ErrorStatus errorItem = getErrorStatus(_status, error_id);
            if (errorItem == null) { return false; }
            // Returns false both when the id is not in this entry and when it already has the
            // requested status, so true means something actually changed.
            if (errorItem.ErrorReadInfo.ReadStatus == read_status)
            {
                return false;
            }
            errorItem.ErrorReadInfo.ReadStatus = read_status;
            return true;
        }

        /// <summary>
        /// Depth-first search that checks a node before its sub-statuses and returns the first node
        /// whose id matches, or null; status must not be null.
        /// </summary>
        private TALTEREL.ProjectorInformation.ErrorStatus getErrorStatus(TALTEREL.ProjectorInformation.ErrorStatus status, Guid error_id)
        {
            TALTEREL.ProjectorInformation.ErrorStatus result = null;
            if (status.ErrorReadInfo.Id == error_id)
            {
                result = status;
            }
            else
            {
                foreach (var sub in status.SubStatusList)
                {
                    result = getErrorStatus(sub, error_id);
                    if (result != null) { break; }
                }
            }

            return result;
        }

        private DateTime _dateTime;
        private ErrorProjectorInfo _projectorInfo;
        private TALTEREL.ProjectorInformation.ErrorStatus _status;
    }

    /// <summary>
    /// エラー時のプロジェクター情報
    /// </summary>
    [Serializable]
    public class ErrorProjectorInfo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ErrorProjectorInfo(){}

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pInfo">プロジェクター情報</param>
        /// <param name="parentNode">親</param>
        public ErrorProjectorInfo(TALTEREL.ProjectorInformation.DeviceInfoBase pInfo, TALTEREL.ProjectorInformation.TreeNodeBase parentNode)
        {
            if ((pInfo == null) || (parentNode == null))
            {
                throw new ArgumentNullException();
            }
            // The group name comes from the parent node, while ParentId comes from the device's
            // own ParentId, so the two are not taken from the same object.
            _parentGroupName = parentNode.Name;
            _projectorId = pInfo.Id;
            _parentId = pInfo.ParentId;
            _projectorName = pInfo.Name;
            _ipAddress = pInfo.IpAddress;
            _modelName = pInfo.ModelName;
            _serialNumber = pInfo.SerialNumber;
        }

        /// <summary>
        /// プロジェクターID
        /// </summary>
        public Guid ProjectorId
        {
            get { return _projectorId; }
            set { _projectorId = value; }
        }

        /// <summary>
        /// 親ID
        /// </summary>
        public Guid ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }

        /// <summary>
        /// 親名
        /// </summary>
        public string ParentGroupName
        {
            get { return _parentGroupName; }
            set { _parentGroupName = value; }
        }

        /// <summary>
        /// プロジェクター名
        /// </summary>
        public string ProjectorName
        {
            get { return _projectorName; }
            set { _projectorName = value; }
        }

        /// <summary>
        /// IPアドレス
        /// </summary>
        public string IpAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        /// <summary>
        /// モデル名
        /// </summary>
        public string ModelName
        {
            get { return _modelName; }
            set { _modelName = value; }
        }

        /// <summary>
        /// シリアル番号
        /// </summary>
        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }

        private Guid _projectorId;
        private Guid _parentId;
        private string _parentGroupName;
        private string _projectorName;
        private string _ipAddress;
        private string _modelName;
        private string _serialNumber;
    }

    /// <summary>
    /// エラーログ情報セット
    /// </summary>
    [Serializable]
    public class ErrorLogList
    {
        /// <summary>
        /// エラーログ情報
        /// </summary>
        public List<ErrorLogInfo> Infos
        {
            // The setter turns null into an empty list and the field starts non-null, so the
            // getter normally returns the stored list and items added to it are kept.
            get{ return _infos??new List<ErrorLogInfo>();}
            set { _infos = value ?? new List<ErrorLogInfo>(); }
        }

        /// <summary>
        /// エラー総数
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int Count
        {
            get
            {
                int result = 0;
                // Total across all entries, each counted through its own status tree; an entry
                // with no status adds 0.
                foreach (var item in _infos)
                {
                    result += item.Count;
                }
                return result;
            }
        }

        /// <summary>
        /// 保存済みかどうか
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsSaved
        {
            get { return _isSaved; }
            set { _isSaved = value; }
        }

        /// <summary>
        /// 指定されたIDに関するステータスを切り替える
        /// </summary>
        /// <param name="error_id">エラーID情報</param>
        /// <param name="status">既読情報ステータス</param>
        public bool SetReadStatus(Guid error_id, TALTEREL.ProjectorInformation.ErrorReadInfo.Status status)
        {
            bool result = false;
            // The loop stops at the first entry that reports a change. An entry that holds the id
            // but already has that status returns false, so the search moves on and the method
            // ends up returning false.
            foreach (var item in _infos)
            {
                result = item.SetReadStatus(error_id, status);
                if (result) { break; }
            }
            return result;
        }

        /// <summary>
        /// 保存済みフラグ
        /// </summary>
        private bool _isSaved = true;

        private List<ErrorLogInfo> _infos = new List<ErrorLogInfo>();
    }
}
