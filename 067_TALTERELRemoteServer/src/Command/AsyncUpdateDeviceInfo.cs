/*
 * Requests a status refresh for a list of device ids, then watches those devices on a background
 * thread until each one reports a newer update, disappears or has its update aborted.
 * startProccess sends the requests, drops the ids whose request failed and starts waitUpdate.
 * waitUpdate polls each remaining device in list order against one shared deadline and sets Error.
 * The list passed to the constructor is the one that gets shortened. Once the polling loop has
 * started, the finally block notifies the interface that the update finished and completes the
 * command, whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.RemoteServer.Command
{
    class AsyncUpdateDeviceInfo : AsyncCommand
    {   
        private const int UPDATE_MONITOR_INTERVAL_MILLISECONDS = 1 * 1000;
        private const int UPDATE_MONITOR_TIMEOUT_MILLISECONDS = 30 * 1000;

        private List<Guid> _targetList;
        /// <summary>
        /// Taken at construction. A device counts as refreshed once its LastUpdateDate is at or
        /// after this moment.
        /// </summary>
        private DateTime _requestDate;

        public AsyncUpdateDeviceInfo(List<Guid> targetList)
        {
            _requestDate = DateTime.Now;
            _targetList = targetList;
        }

        // error ID 902 Target was none
        protected override ErrorId startProccess()
        {
            if (this._targetList == null || this._targetList.Count == 0)
            {
                // 対象無し
                return ErrorId.ERR_TARGET_NONE;
            }

            // 全部更新リクエスト出す
            var error = ErrorId.ERR_UNKNOWN;
            // Ids whose request failed are collected first and removed after the loop, since a
            // List cannot change while foreach walks it.
            var removeList = new List<Guid>();
            foreach (var id in _targetList)
            {
                error = AdvanceWarningInterface.Instance.UpdateStatus(id);
                if (error != ErrorId.ERR_NONE)
                {
                    removeList.Add(id);
                }
            }
            // リクエスト出せなかったやつは待たないのでリストから除外
            _targetList.RemoveAll(removeList.Contains);

            // error keeps the result of the last request; when the list is empty here every
            // request failed, so the last failure is returned.
            if (_targetList.Count == 0)
            {
                // 出せなかった
                return error;
            }

            // スレッドで abort, finish 待ち
            var th = new Thread(this.waitUpdate);
            // A background thread does not keep the process alive if it is still polling at
            // shutdown.
            th.IsBackground = true;
            th.Start();

            return ErrorId.ERR_NONE;
        }

        private void waitUpdate()
        {
            var sw = Stopwatch.StartNew();

            // The deadline is 30 s per batch of NumberOfConnection devices, rounded up: 5 targets
            // over 2 connections give 5/2*30000 + 30000 = 90000 ms.
            int timeout = (this._targetList.Count / AdvanceWarningInterface.Instance.NumberOfConnection * UPDATE_MONITOR_TIMEOUT_MILLISECONDS) +
                (this._targetList.Count % AdvanceWarningInterface.Instance.NumberOfConnection == 0 ? 0 : UPDATE_MONITOR_TIMEOUT_MILLISECONDS);
            // Counts only devices whose update date moved past the request. If none did, because
            // all were removed or aborted, the result is ERR_TARGET_ALIVE instead of ERR_NONE.
            int count = 0;
            try
            {
                foreach (var id in _targetList)
                {
                    var isOk = false;
                    // One stopwatch serves all devices, so time spent waiting on earlier devices
                    // is taken from the later ones.
                    while (sw.ElapsedMilliseconds <= timeout)
                    {
                        var node = AdvanceWarningInterface.Instance.GetNode(id) as DeviceInfoBase;
                        // A device removed from the tree meanwhile is accepted as done but is not
                        // counted.
                        if (node == null)
                        {
                            // 途中で削除
                            isOk = true;
                            break;
                        }
                        if (node.IsAbortedUpdate)
                        {
                            // The flag is cleared so that a later check of this device does not
                            // see the same abort again.
                            node.IsAbortedUpdate = false;
                            // 異常(途中で取得中止された)
                            isOk = true;
                            break;
                        }
                        if (this._requestDate <= node.LastUpdateDate)
                        {
                            count++;
                            isOk = true;
                            break;
                        }

                        Thread.Sleep(UPDATE_MONITOR_INTERVAL_MILLISECONDS);
                    }

                    // The first device that misses the deadline ends the whole wait with
                    // ERR_TIMEOUT, and the devices after it are not checked.
                    if (!isOk)
                    {
                        // タイムアウトで1つ足りず終了なので異常終了
                        Error = ErrorId.ERR_TIMEOUT;
                        return;
                    }
                }

                // 全て成功で成功
                this.Error = count == 0 ? ErrorId.ERR_TARGET_ALIVE : ErrorId.ERR_NONE;
            }
            catch (Exception e)
            {
                // 異常終了
                Logger.Instance.WriteTrace(e);
                this.Error = ErrorId.ERR_UNKNOWN;
            }
            finally
            {
                AdvanceWarningInterface.Instance.NotifyProjectorUpdateinfoFinished();

                completeExecute(this.Error);
            }
        }
    }
}
