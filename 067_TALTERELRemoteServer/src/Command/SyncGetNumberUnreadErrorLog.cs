/*
 * Counts the unread error log entries from an error log load by walking each entry's status tree.
 * The count is taken in the load completed handler, and the event result becomes the command
 * result.
 */
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteServer.Command
{ 
    /// <summary>
    /// Reuses the base error log load but replaces its handler and post process, so only the unread
    /// count is filled and SystemHistoryList stays null.
    /// </summary>
    public class SyncGetNumberUnreadErrorLog : SyncLoadErrorLog
    {
        #region field
        /// <summary>
        /// Stays zero after a failed load or a timeout.
        /// </summary>
        private int _unread_count;
        #endregion

        #region property
        public int UnreadCount
        {
            get { return _unread_count; }
        }
        #endregion

        #region event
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
            // A failed load comes with no list.
            _unread_count = (e.LogList != null) ? countUnreadErrorLog(e.LogList) : 0;
            completeExecute(e.Result);
        }
        #endregion

        #region override method
        protected override ErrorId postProccess()
        {
            return ErrorId.ERR_NONE;
        }
        #endregion


        #region private method
        /// <summary>
        /// Sums the unread leaves over every top level entry in the list.
        /// </summary>
        private int countUnreadErrorLog(TALTEREL.ErrorLog.ErrorLogList list)
        {
            int count = 0;
            foreach(var data in list.Infos)
            {
                count += countUnreadErrorLog(data.Status);
            }
            return count;
        }

        private int countUnreadErrorLog(TALTEREL.ProjectorInformation.ErrorStatus info)
        {
            int count = 0;
            // Only a status with no sub statuses is counted, so an unread parent adds nothing of
            // its own: an unread parent with two subs, one of them unread, gives 1.
            if ((info.ErrorReadInfo.ReadStatus == ErrorReadInfo.Status.UnRead) && (info.SubStatusList.Count == 0))
            {
                count++;
            }
            // The recursion follows sub statuses to any depth.
            foreach (var sub in info.SubStatusList)
            {
                count += countUnreadErrorLog(sub);
            }
            return count;
        }
        #endregion
    }
}
