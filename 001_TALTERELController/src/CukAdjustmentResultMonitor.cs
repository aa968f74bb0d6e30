/*
 * Collects cabinet unit adjustment results and forwards them to CukAdjustmentResultManager in
 * batches. SetCukAdjustmentResult snapshots each result's per-device error lists into
 * _latestErrorInfo, queues the result, pushes the notify time 2 seconds ahead and starts the
 * worker. Execute ticks every 1000 ms and waits until that time has passed. It then drains the
 * queue under its lock, processes the batch outside the lock, and stops the worker and parks the
 * notify time at MaxValue if nothing new arrived meanwhile. GetCukErrorStatus hands out and
 * removes the snapshot for one device, and two separate locks guard the queue and the snapshot.
 */
using System;
using System.Collections.Generic;

namespace TALTEREL.Controller
{
    /// <summary>キャビネットユニット調整結果情報スレッドクラス</summary>
    /// <summary><see cref="PJAW.Controller.SingleThreadTimerWorkerBase"/>を継承</summary>
    internal class CukAdjustmentResultMonitor : SingleThreadTimerWorkerBase
    {
        #region 定数
        /// <summary>定期時間.</summary>
        private const int DEFAULT_INTERVAL = 1000;

        /// <summary>CukAdjustmentResult Notify Interval</summary>
        public const int DEFAULT_CUK_NOTIFY_INTERVAL_SEC = 2;
        #endregion

        #region 変数

        /// <summary>キャビネットユニット調整結果 サーバー通知時間</summary>
        private DateTime _notfyCukAdjustmentResultHistoryDate = DateTime.MaxValue;

        /// <summary>キャビネットユニット調整結果リストロック</summary>
        private static object _requestLockList = new object();

        /// <summary>キャビネットユニット調整結果情報リスト</summary>
        public List<TALTEREL.ProjectorInformation.CukAdjustmentResultInfo> _requestInfoList = new List<TALTEREL.ProjectorInformation.CukAdjustmentResultInfo>();

        /// <summary>高輝度シミュレーション前最終エラー情報リストロック</summary>
        private static object _latestErrorLockInfo = new object();

        /// <summary>高輝度シミュレーション前最終エラー情報リスト</summary>
        private List<TALTEREL.ProjectorInformation.DeviceErrorStatus> _latestErrorInfo = new List<ProjectorInformation.DeviceErrorStatus>();
        #endregion

        public CukAdjustmentResultMonitor()
            : base(DEFAULT_INTERVAL)
        {
        }

        /// <summary>キャビネットユニット調整結果サーバー通知</summary>
        /// <for>SA750</for>
        public void SetCukAdjustmentResult(TALTEREL.ProjectorInformation.CukAdjustmentResultInfo resultInfo)
        {

            // In DotNet mode the result is dropped: neither the snapshot nor the queue is touched,
            // and the worker is not started.
            if (ApplicationInfo.Mode == ApplicationMode.DotNet)
            {
                return;
            }
            lock (_latestErrorLockInfo)
            {
                // Each call replaces the whole snapshot, so only the devices listed in the most
                // recent result can be read through GetCukErrorStatus.
                _latestErrorInfo.Clear();
                foreach (TALTEREL.ProjectorInformation.DeviceErrorStatus resultStatusWk in resultInfo.DeviceErrorStatusList)
                {
                    // Builds a separate DeviceErrorStatus per device and fills its ErrorStatusList
                    // from the incoming one, so the snapshot is kept apart from the incoming list
                    // objects.
                    TALTEREL.ProjectorInformation.DeviceErrorStatus copyStatus = new TALTEREL.ProjectorInformation.DeviceErrorStatus();
                    copyStatus.Projector = resultStatusWk.Projector;
                    copyStatus.OccurredDateTime = resultStatusWk.OccurredDateTime;
                    copyStatus.ErrorStatusList.AddRange(resultStatusWk.ErrorStatusList);
                    _latestErrorInfo.Add(copyStatus);
                }
            }

            lock (_requestLockList)
            {
                _requestInfoList.Add(resultInfo);
                // Every new result restarts the 2-second window. For example, results at 10:00:00
                // and 10:00:01.5 move the notify time to 10:00:03.5, so both go out in one batch.
                _notfyCukAdjustmentResultHistoryDate = DateTime.Now;
                _notfyCukAdjustmentResultHistoryDate = _notfyCukAdjustmentResultHistoryDate.AddSeconds(DEFAULT_CUK_NOTIFY_INTERVAL_SEC);

                // Start runs under the queue lock, the same lock Execute holds for its Stop check,
                // so a start and a stop for the same queue state cannot interleave.
                Start();
            }
        }

        /// <summary>高輝度シミュレーション前最終エラー情報取得</summary>
        /// <for>SA750</for>
        public List<TALTEREL.ProjectorInformation.ErrorStatus> GetCukErrorStatus(Guid Id)
        {
            // Returns new ErrorStatus copies for the first device whose Projector.Id matches, or
            // an empty list when none matches or the snapshot is empty.
            List<TALTEREL.ProjectorInformation.ErrorStatus> result = new List<ProjectorInformation.ErrorStatus>();
            lock (_latestErrorLockInfo)
            {
                foreach (TALTEREL.ProjectorInformation.DeviceErrorStatus errorDevice in _latestErrorInfo)
                {
                    if (errorDevice.Projector.Id == Id)
                    {
                        foreach (TALTEREL.ProjectorInformation.ErrorStatus errorStatusWk in errorDevice.ErrorStatusList)
                        {
                            TALTEREL.ProjectorInformation.ErrorStatus copyStatus = new TALTEREL.ProjectorInformation.ErrorStatus(errorStatusWk.Type, errorStatusWk.DetailMessageId, errorStatusWk.ProcedureMessageId);
                            result.Add(copyStatus);
                        }
                        break;
                    }
                }
                // Removes every snapshot entry for this Id. A second call with the same Id
                // therefore returns an empty list until the next SetCukAdjustmentResult.
                _latestErrorInfo = _latestErrorInfo.FindAll(item => item.Projector.Id != Id);
            }
            return result;
        }

        /// <summary>キャビネットユニット調整結果サーバー通知の同期処理</summary>
        protected override void Execute()
        {
            if (ApplicationInfo.Mode == ApplicationMode.DotNet)
            {
                return;
            }

            // Nothing happens until the notify time has passed. While idle the value rests at
            // DateTime.MaxValue, so this branch never fires.
            if (_notfyCukAdjustmentResultHistoryDate < DateTime.Now)
            {
                // Copies the queue under the lock and processes the copy outside it, so
                // SetCukAdjustmentResult is not blocked while CukAdjustmentResultProc runs.
                List<TALTEREL.ProjectorInformation.CukAdjustmentResultInfo> requestList = new List<TALTEREL.ProjectorInformation.CukAdjustmentResultInfo>();
                lock (_requestLockList)
                {
                    if (0 < _requestInfoList.Count)
                    {
                        foreach (TALTEREL.ProjectorInformation.CukAdjustmentResultInfo request in _requestInfoList)
                        {
                            requestList.Add(request);
                        }
                        _requestInfoList.Clear();
                    }
                }

                if (0 < requestList.Count)
                {
                    CukAdjustmentResultManager.Instance.CukAdjustmentResultProc(requestList);
                }

                // Rechecked under the lock after processing. Results added during processing keep
                // the worker running with their own later notify time, so they are not left
                // unsent.
                lock (_requestLockList)
                {
                    if (_requestInfoList.Count == 0)
                    {
                        Stop();
                        _notfyCukAdjustmentResultHistoryDate = DateTime.MaxValue;
                    }
                }
            }
        }
    }
}
