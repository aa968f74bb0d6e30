/*
 * Holds a schedule list and sends it in one direct call through SyncStartProcess, which returns
 * the interface's result at once. Nothing here overrides startProccess or subscribes to an event,
 * so SyncStartProcess is the only path that sends the list.
 */
using System.Collections.Generic;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteServer.Command
{
    public class SyncSetScheduleList : SyncCommand
    {
        #region member
        private List<IxritecScheduleInfo> _lstScheInfo = new List<IxritecScheduleInfo>();
        #endregion

        #region constructor
        public SyncSetScheduleList(List<IxritecScheduleInfo> lstInfo)
        {
            // Replaces the initializer's empty list with the caller's own list reference, which
            // may be null.
            _lstScheInfo = lstInfo;
        }
        #endregion

        #region function
        /// <summary>
        /// スケジュール情報を取得する
        /// </summary>
        /// <returns></returns>
        public List<IxritecScheduleInfo> GetSchduleLintInfo()
        {
            return _lstScheInfo;
        }

        /// <summary>
        /// 同期処理開始
        /// </summary>
        /// <returns></returns>
        public ErrorId SyncStartProcess()
        {
            return AdvanceWarningInterface.Instance.SetIXRITECScheduleListInfo(_lstScheInfo);
        }

        #endregion
    }
}
