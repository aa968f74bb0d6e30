/*
 * Loads the error log and, after the load completed event, turns each log entry into a
 * SystemHistoryInfo row. The handler stores the event's log list and result. postProccess runs
 * only when that result is ERR_NONE and builds SystemHistoryList from the stored list.
 */
using System;
using System.Collections.Generic;
using TALTEREL.ProjectorInformation;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.RemoteServer.Command
{ 
    public class SyncLoadErrorLog : SyncCommand
    {
        #region field
        /// <summary>
        /// Set only by the completed handler, and null until then.
        /// </summary>
        ErrorLog.ErrorLogList _errorLogList;

        /// <summary>
        /// Stays null unless postProccess runs, so a failed or timed out load leaves
        /// SystemHistoryList null.
        /// </summary>
        List<SystemHistoryInfo> _list;
        #endregion

        #region property
        public List<SystemHistoryInfo> SystemHistoryList
        {
            get { return _list; }
        }
        #endregion

        #region constructor
        public SyncLoadErrorLog()
        {
            _errorLogList = null;
            _list = null;
        }
        #endregion

        #region override method
        protected override ErrorId startProccess()
        {
            return AdvanceWarningInterface.Instance.LoadErrorLog();
        }
        protected override ErrorId postProccess()
        {
            // The list is created before the null check, so a success event without a log list
            // leaves an empty SystemHistoryList and fails the command with ERR_UNKNOWN.
            _list = new List<SystemHistoryInfo>();
            if (_errorLogList != null)
            {
                foreach (var e in _errorLogList.Infos)
                {
                    var info = new SystemHistoryInfo();
                    // Zero padded year/month/day hour:minute:second on a 24 hour clock, since
                    // DateTime.Hour runs from 0 to 23.
                    info.Date = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", 
                        e.DateTime.Year, e.DateTime.Month, e.DateTime.Day, e.DateTime.Hour, e.DateTime.Minute, e.DateTime.Second);
                    info.Group = e.ProjectorInfo.ParentGroupName;
                    info.ParentId = e.ProjectorInfo.ParentId;
                    info.Projector = e.ProjectorInfo.ProjectorName;
                    info.DeviceId = e.ProjectorId;
                    info.IpAddr = e.ProjectorInfo.IpAddress;
                    // An empty or null model name or serial number is shown as three dashes.
                    info.ModelName = string.IsNullOrEmpty(e.ProjectorInfo.ModelName) ? "---" : e.ProjectorInfo.ModelName;
                    info.SerialNumber = string.IsNullOrEmpty(e.ProjectorInfo.SerialNumber) ? "---" : e.ProjectorInfo.SerialNumber;
                    info.ErrorLog.ErrorLogId = e.Status.ErrorReadInfo.Id;
                    info.ErrorLog.Status = e.Status.Type;
                    info.ErrorLog.ErrorStatusId = e.Status.Value.Id;
                    // The detail text is looked up from the message id together with the status
                    // value.
                    info.ErrorLog.Detail = TALTEREL.Resource.ResourceManager.Instance.GetDetailMessage(e.Status.DetailMessageId, e.Status.Value);
                    info.ErrorLog.DetailMessageId = e.Status.DetailMessageId;
                    info.ErrorLog.ReadStatus = convertReadStatusType(e.Status.ErrorReadInfo.ReadStatus);
                    // Only the direct sub statuses of each entry are copied, one level deep;
                    // deeper levels are not added to SubErrorLog.
                    foreach (var eSub in e.Status.SubStatusList)
                    {
                        SystemErrorLog subinfo = new SystemErrorLog();
                        subinfo.ErrorLogId = eSub.ErrorReadInfo.Id;
                        subinfo.Status = eSub.Type;
                        subinfo.ErrorStatusId = eSub.Value.Id;
                        subinfo.Detail = TALTEREL.Resource.ResourceManager.Instance.GetDetailMessage(eSub.DetailMessageId, eSub.Value);
                        subinfo.DetailMessageId = eSub.DetailMessageId;
                        subinfo.ReadStatus = convertReadStatusType(eSub.ErrorReadInfo.ReadStatus);
                        info.SubErrorLog.Add(subinfo);
                    }
                    _list.Add(info);
                }
                return ErrorId.ERR_NONE;
            }
            return ErrorId.ERR_UNKNOWN;
        }

        protected override void addEventHandler()
        {
            AdvanceWarningInterface.Instance.ErrorLogLoadCompleted += new ErrorLogLoadCompletedEventHandler(AwsIf_ErrorLogLoadCompleted);
        }

        protected override void removeEventHandler()
        {
            AdvanceWarningInterface.Instance.ErrorLogLoadCompleted -= new ErrorLogLoadCompletedEventHandler(AwsIf_ErrorLogLoadCompleted);
        }

        private void AwsIf_ErrorLogLoadCompleted(object sender, ErrorLogLoadCompletedEventArgs e)
        {
            _errorLogList = e.LogList;
            completeExecute(e.Result);
        }
        #endregion

        #region private method
        private TALTEREL.RemoteInterface.Data.ReadStatusType convertReadStatusType(TALTEREL.ProjectorInformation.ErrorReadInfo.Status status)
        {
            switch (status)
            {
                // Any status other than UnRead or Readed, including values outside the enum, maps
                // to None.
                default:
                case TALTEREL.ProjectorInformation.ErrorReadInfo.Status.None:
                    return TALTEREL.RemoteInterface.Data.ReadStatusType.None;

                case TALTEREL.ProjectorInformation.ErrorReadInfo.Status.UnRead:
                    return TALTEREL.RemoteInterface.Data.ReadStatusType.UnRead;

                case TALTEREL.ProjectorInformation.ErrorReadInfo.Status.Readed:
                    return TALTEREL.RemoteInterface.Data.ReadStatusType.Readed;
            }
        }
        #endregion
    }
}
