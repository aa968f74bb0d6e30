/*
 * Runs batches of device control requests asynchronously and reports one combined result per
 * batch. RequestDeviceControl gives a batch a new Guid, stores a ControlResultDataList for it in
 * _resultListList, and enqueues one control process per target device on PjCommunicateManager.
 * Each device's outcome arrives either at once as an error (unknown device, different device,
 * enqueue failure) or later through the process's ControlFinished event; both paths record it and
 * then check the batch. When the batch reports IsValid or IsEmergency, ControlCompleted is raised
 * with it and the entry is removed. All access to _resultListList locks the list itself, and the
 * nested locks work because C# locks are re-entrant for the same thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TALTEREL.Control;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller
{

	/// <summary>
	/// Carries the finished batch result list to ControlCompleted handlers.
	/// </summary>
	public class ControlCompletedEventArgs : EventArgs
    {
        private ControlResultDataList _controlResultDataList;

        /// <summary>操作結果データ一覧を取得.</summary>
        public ControlResultDataList ControlResultDataList { get { return _controlResultDataList; } }

        /// <summary> オブジェクト初期化.</summary>
        public ControlCompletedEventArgs(ControlResultDataList controlResultDataList)
        {
            _controlResultDataList = controlResultDataList;
        }

    }

    /// <summary>
    /// デバイス操作制御管理クラス
    /// </summary>
    public class DeviceControlManager
    {
        #region イベント
        /// <summary>処理完了イベント.</summary>
        public event ControlCompletedEventHandler ControlCompleted;

        /// <summary>
        /// Called only from endProcessing, which holds the _resultListList lock, so handlers run
        /// inside that lock on the thread that recorded the deciding result, which may be the
        /// caller of RequestDeviceControl.
        /// </summary>
        protected void OnControlCompleted(ControlCompletedEventArgs e)
        {
            if (ControlCompleted != null)
            {
                ControlCompleted(this, e);
            }
        }
        #endregion

        #region メンバ変数
        private static DeviceControlManager _instance = new DeviceControlManager();

        /// <summary>
        /// Pending batches keyed by RequestId; an entry lives from RequestDeviceControl until
        /// endProcessing sees it complete.
        /// </summary>
        private List<ControlResultDataList> _resultListList = new List<ControlResultDataList>();
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DeviceControlManager()
        {
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// インスタンスI取得します。
        /// </summary>
        public static DeviceControlManager Instance => _instance;

        #endregion

        #region パブリック メソッド

        /// <summary>
        /// デバイス操作要求
        /// </summary>
        /// <param name="reqList">デバイス操作リクエスト</param>
        /// <param name="requestId">生成した操作要求ID</param>
        /// <returns>処理結果</returns>
        public ErrorId RequestDeviceControl(List<ControlRequestData> reqList,out Guid requestId)
        {
            // The id is assigned even when the request is rejected below, so callers always
            // receive one.
            requestId = createNewRequestId();

            // ログ出力
            writeRequestDeviceControlLog(reqList);

            // Rejected batches are logged but never stored, so no ControlCompleted is raised for
            // them.
            if (reqList == null || reqList.Count == 0)
            {
                return ErrorId.CTRL902;
            }

            // The entry is stored before any process is enqueued, so an early ControlFinished
            // callback or an immediate error can find it.
            ControlResultDataList resultData = new ControlResultDataList(requestId, reqList);

            lock (_resultListList)
            {
                _resultListList.Add(resultData);
            }

            // NONE is returned once the loop ends even if every device failed; per-device errors
            // reach callers only through ControlCompleted. Because endProcess checks completion
            // after each immediate error, the event can fire and the entry be removed before this
            // loop ends.
            foreach (ControlRequestData req in reqList)
            {
                DeviceInfoBase info = ProjectorManager.Instance.ProjectorTree.Find(req.TargetId) as DeviceInfoBase;
                if (info == null)
                {
                    Logger.Instance.WriteWarningTrace(string.Format("Device Not Found. ({0})[{1}] ", req.DeviceName, req.TargetId), ErrorId.P3020);
                    endProcess(requestId, req.TargetId, ErrorId.CTRL004);
                    continue;
                }

                if (ProjectorConnectStatus.DifferentDevice == info.ConnectStatus)
                {
                    Logger.Instance.WriteWarningTrace(string.Format("Different Device. ({0})[{1}] ", req.DeviceName, req.TargetId), ErrorId.P2011);
                    endProcess(requestId, req.TargetId, ErrorId.CTRL005);
                    continue;
                }

                Process.DeviceControlProcess process;
                // Demo mode substitutes DeviceControlProcessForDemo; both kinds get the same
                // completion handler.
                if (ApplicationMode.DEMO == ApplicationInfo.Mode)
                {
                    process = new Process.DeviceControlProcessForDemo(info, req.ControlList, requestId);
                    process.ControlFinished += deviceControlProcess_ControlFinished;
                }
                else
                {
                    process = new Process.DeviceControlProcess(info, req.ControlList, requestId);
                    process.ControlFinished += deviceControlProcess_ControlFinished;
                }


                // On enqueue failure the handler is detached first so this process cannot also
                // report through ControlFinished, and CTRL003 is recorded instead.
                if (!PjCommunicateManager.Instance.EnQueue(process))
                {
                    Logger.Instance.WriteWarningTrace(string.Format("Failed to enqueue. ({0})[{1}] ", req.DeviceName, req.TargetId), ErrorId.CTRL003);
                    process.ControlFinished -= deviceControlProcess_ControlFinished;
                    endProcess(requestId, req.TargetId, ErrorId.CTRL003);
                }
            }

            return ErrorId.NONE;
        }

        #endregion

        #region プライベート メソッド

        /// <summary>
        /// 新規に発番した要求IDを生成
        /// </summary>
        /// <returns></returns>
        private Guid createNewRequestId()
        {
            // Draws Guids until one is not used by a pending batch; holding the lock means no
            // other thread adds an entry between the check and the return.
            Guid newId = Guid.Empty;
            lock (_resultListList)
            {
                do
                {
                    newId = Guid.NewGuid();
                }
                while (_resultListList.Exists(delegate(ControlResultDataList item) { return item.RequestId.Equals(newId); }));
            }

            return newId;
        }

        /// <summary>
        /// デバイス操作完了イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deviceControlProcess_ControlFinished(object sender, ControlFinishedEventArgs e)
        {
            // Senders that are not a DeviceControlProcess or have no Projector are ignored,
            // leaving their result unrecorded.
            Process.DeviceControlProcess prc = sender as Process.DeviceControlProcess;
            if (prc == null || prc.Projector == null)
            {
                return;
            }
            // Detaching makes each process report at most once to this manager.
            prc.ControlFinished -= deviceControlProcess_ControlFinished;

            endProcess(e.RequestId, e.DeviceId, e.OperationResultList);
        }

        /// <summary>
        /// 処理終了時の共通処理。
        /// 
        /// 事前にロックを取って呼び出されることを想定。
        /// </summary>
        /// <param name="requestId">操作要求ID</param>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="operationResults">処理結果</param>
        private void endProcess(Guid requestId, Guid deviceId, List<ControlOperationResult> operationResults)
        {
            lock (_resultListList)
            {
                try
                {
                    // endProcessing runs in finally, so completion is still checked when recording
                    // fails, for example when no pending batch matches requestId; such failures
                    // are only logged.
                    updateResultList(requestId, deviceId, operationResults);
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteTrace(ex);
                }
                finally
                {
                    endProcessing(requestId);
                }
            }
        }

        /// <summary>
        /// 処理終了時の共通処理
        /// 
        /// 事前にロックを取って呼び出されることを想定。
        /// </summary>
        /// <param name="requestId">操作要求ID</param>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="error">エラーID</param>
        private void endProcess(Guid requestId, Guid deviceId, ErrorId error)
        {
            lock (_resultListList)
            {
                try
                {
                    // Same order as the list overload: record the ErrorId, then check completion
                    // even if recording threw.
                    updateResultList(requestId, deviceId, error);
                }
                catch (Exception ex)
                {
                    Logger.Instance.WriteTrace(ex);
                }
                finally
                {

                    endProcessing(requestId);
                }
            }
        }

        /// <summary>
        /// 指定された装置IDの結果データに操作通信結果を設定します。
        /// 
        /// 事前にロックを取って呼び出されることを想定。
        /// </summary>
        /// <param name="requestId">操作要求ID</param>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="commResults">処理結果</param>
        private void updateResultList(Guid requestId, Guid deviceId, List<ControlOperationResult> commResults)
        {
            lock (_resultListList)
            {
                // Find returns null when requestId is no longer pending, and SetResult then throws
                // NullReferenceException, which endProcess catches and logs.
                _resultListList.Find(delegate(ControlResultDataList item) { return requestId == item.RequestId; }).SetResult(deviceId, commResults);
            }
        }

        /// <summary>
        /// 指定された装置IDの結果データのエラーIDを設定します。
        /// 
        /// 事前にロックを取って呼び出されることを想定。
        /// </summary>
        /// <param name="requestId">操作要求ID</param>
        /// <param name="deviceId">デバイスID</param>
        /// <param name="error">エラーID</param>
        private void updateResultList(Guid requestId, Guid deviceId, ErrorId error)
        {
            lock (_resultListList)
            {
                // Like the list overload, but records a single ErrorId for the device.
                _resultListList.Find(delegate(ControlResultDataList item) { return requestId == item.RequestId; }).SetResult(deviceId, error);
            }
        }

        /// <summary>
        /// 対象デバイスの処理終了を通知し、終了済みであればデバイス終了を通知します。
        /// 
        /// 事前にロックを取って呼び出されることを想定。
        /// </summary>
        /// <param name="requestId">操作要求ID</param>
        private void endProcessing(Guid requestId)
        {
            lock (_resultListList)
            {
                Control.ControlResultDataList result = _resultListList.Find(delegate(Control.ControlResultDataList item)
                {
                    return item.RequestId == requestId;
                });

                // No match means the batch already completed and was removed, so nothing more
                // happens.
                if (result != null)
                {
                    // 終了したらイベント通知
                    if (result.IsValid || result.IsEmergency)
                    {
                        // Completion is decided only by IsValid or IsEmergency on
                        // ControlResultDataList; the event is raised before the entry is removed,
                        // and RemoveAll drops every entry with this id.
                        OnControlCompleted(new ControlCompletedEventArgs(result));

                        _resultListList.RemoveAll(delegate(Control.ControlResultDataList item)
                        {
                            return item.RequestId == requestId;
                        });
                    }
                }
            }
        }

        /// <summary>
        /// デバイス操作要求ログを出力します。  
        /// </summary>
        /// <param name="reqList">装置毎のデバイス操作リクエスト</param>
        private void writeRequestDeviceControlLog(List<ControlRequestData> reqList)
        {
            // Always writes an info log, even for a null list; any exception while building is
            // swallowed so the partial text is still logged.
            StringBuilder sb = new StringBuilder();
            try
            {
                sb.AppendLine("Requested to Control devices");
                sb.AppendLine();

                if (reqList == null)
                {
                    sb.AppendLine("reqList is null.");
                }
                else
                {
                    sb.AppendFormat("reqList count = {0}", reqList.Count);
                    sb.AppendLine();

                    foreach (ControlRequestData req in reqList)
                    {
                        sb.AppendLine(getDeviceControlRequestLog(req));
                    }
                }
            }
            catch { }
            Logger.Instance.WriteInfoTrace(sb.ToString());
        }

        /// <summary>
        /// デバイス操作要求ログを取得します。
        /// </summary>
        /// <param name="req">デバイス操作リクエスト</param>
        /// <returns>デバイス操作要求ログ</returns>
        private string getDeviceControlRequestLog(ControlRequestData req)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // A null req or ControlList throws inside the try and yields whatever text was
                // built, possibly empty.
                sb.AppendFormat(">> Target Device : {0} [{1}]", req.DeviceName, req.TargetId);
                sb.AppendLine();
                foreach (ControlOperationClassName dat in req.ControlList)
                {
                    sb.AppendFormat(" - {0}", dat.Control);
                    sb.AppendLine();
                }
            }
            catch { }

            return sb.ToString();
        }
        #endregion

    }

    /// <summary>デバイス操作完了イベント引数.</summary>
	public class ControlFinishedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries what deviceControlProcess_ControlFinished needs to route a device's results: the
        /// batch id, the device id and its operation results.
        /// </summary>
        private Guid _requestId = Guid.Empty;
        private Guid _deviceId = Guid.Empty;
        private List<ControlOperationResult> _operationResultList;

        /// <summary>操作要求IDを取得.</summary>
        public Guid RequestId { get { return _requestId; } }
        /// <summary>操作対象デバイスIDを取得.</summary>
        public Guid DeviceId { get { return _deviceId; } }
        /// <summary>操作結果一覧を取得.</summary>
        public List<ControlOperationResult> OperationResultList { get { return _operationResultList; } }

        /// <summary> オブジェクト初期化.</summary>
        public ControlFinishedEventArgs(Guid requestId, Guid deviceId, List<ControlOperationResult> operationResultList)
        {
            _requestId = requestId;
            _deviceId = deviceId;
            _operationResultList = operationResultList;
        }
    }
}
