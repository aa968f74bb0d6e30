/*
 * Runs a firmware update over a set of devices on a background worker thread, one run at a time,
 * and keeps per-device progress that callers can read. RequestUpdate refuses empty input or a
 * second run while one is active. It then has ValidateExecutable check each device's power state
 * and remove from the caller's dictionary every device that fails or is not in standby. The
 * remaining devices get result entries and are handed to the worker, which adjusts any delayed
 * schedule around the executor run and clears the busy flag afterwards. Executor events copy model
 * name, progress and state into the shared result and trigger a database upload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TALTEREL.Controller.Process;
using TALTEREL.Controller.Process.FirmwareUpdate;
using TALTEREL.FirmwareUpdate;
using TALTEREL.ProjectorInformation;
using PJAWDataList;

namespace TALTEREL.Controller
{
    public class FirmwareUpdateManager
    {
        static FirmwareUpdateExecuteProcess  _firmwareUpdateExecutor = null;
        /// <summary>
        /// Built during type initialisation, so the constructor has created the shared executor and
        /// subscribed all three handlers before any caller can reach Instance.
        /// </summary>
        static FirmwareUpdateManager _instance = new FirmwareUpdateManager();
        public static FirmwareUpdateManager Instance { get { return _instance; } }
        Thread _setFirmwareUpdateThread;
        /// <summary>
        /// Set by RequestUpdate, and cleared either in the worker's finally block or when no device
        /// passes validation.
        /// </summary>
        bool _isFirmwareUpdateProcess;
        FirmwareUpdateResult _result;
        /// <summary>
        /// Holds the caller's own dictionary after rejected devices are removed from it. It is
        /// returned to later callers as ProcessingList while a run is active.
        /// </summary>
        Dictionary<Guid, FirmwareUpdateInfo> _processingInfo;

        public FirmwareUpdateResult Result
        {
            get { return _result; }
        }
        public bool IsFirmwareUpdating
        {
            get { return _isFirmwareUpdateProcess; }
        }

        private FirmwareUpdateManager()
        {

            _firmwareUpdateExecutor = new FirmwareUpdateExecuteProcess();

            _firmwareUpdateExecutor.StartedOnce += FirmwareUpdateExecutor_StartedOnce;
            _firmwareUpdateExecutor.DoneOnce += FirmwareUpdateExecutor_DoneOnce;
            _firmwareUpdateExecutor.ProgressChanged += FirmwareUpdateExecutor_ProgressChanged;
     
        }

        ~FirmwareUpdateManager()
        {

        }

        /// <summary>
        /// Returns an empty result when idle. While a run is active it returns
        /// AlreadyFirmwareUpdatingError together with the devices of that run.
        /// </summary>
        public FirmwareUpdateRequestResult CheckFirmwareUpdateStatus()
        {
            FirmwareUpdateRequestResult result = new FirmwareUpdateRequestResult();
            if (_isFirmwareUpdateProcess)
            {
                result.RequestResult = ErrorId.AlreadyFirmwareUpdatingError;
                result.ProcessingList = _processingInfo;
                return result;
            }


            return result;
        }
        public FirmwareUpdateRequestResult RequestUpdate(Dictionary<Guid, FirmwareUpdateInfo> info)
        {
            FirmwareUpdateRequestResult result = new FirmwareUpdateRequestResult();
            if (info == null || info.Count == 0)
            {
                result.RequestResult = ErrorId.FirmwareUpdateNoTargetDevice;
                return result;
            }
            if (_isFirmwareUpdateProcess)
            {
                result.RequestResult = ErrorId.AlreadyFirmwareUpdatingError;
                result.ProcessingList = _processingInfo;
                return result;
            }

            _isFirmwareUpdateProcess = true;
            _processingInfo = info;
            // ValidateExecutable removes rejected devices from info in place, so the count test
            // below sees only standby devices. Example: three devices, one powered on; that one is
            // listed with FirmwareUpdateNotStandbyError, two remain and the worker starts.
            result = ValidateExecutable(info);


            if (info.Count > 0)
            {
                _processingInfo = info;
                // A new result with one default entry per remaining device replaces the previous
                // run's result, so the event handlers fill in only devices of this run.
                _result = new FirmwareUpdateResult();
                foreach (var device in info.Keys)
                {
                    _result.ResultList.Add(device, new FirmwareUpdateResultInfo());
                }

                _setFirmwareUpdateThread = new Thread(new ParameterizedThreadStart(SetFirmwareUpdateThread));
                // A background thread does not keep the process alive on exit.
                _setFirmwareUpdateThread.IsBackground = true;
                _setFirmwareUpdateThread.Start(info);
            }
            else
            {
                // No device passed validation, so the busy flag set above is released and no
                // thread is started.
                _isFirmwareUpdateProcess = false;
                _processingInfo = null;
            }
            return result;
        }

        private void SetFirmwareUpdateThread(object obj)
        {
            Dictionary<Guid, FirmwareUpdateInfo> info = (Dictionary<Guid, FirmwareUpdateInfo>)obj;
            SystemManager.Instance.StopUpdateStatus();

            bool isDelayUpdateSchedule = false;
            string scheduleDate = string.Empty;
            // Called with 0, DelayUpdateStatus returns the scheduled date through its out
            // parameter. A non-empty value marks a delayed schedule, which is then called again
            // with 15 before the update runs.
            SystemManager.Instance.DelayUpdateStatus(0, out scheduleDate);
            if (scheduleDate != string.Empty)
            {
                isDelayUpdateSchedule = true;
                DateTime parsedScheduleDate = DateTime.Parse(scheduleDate);
                string result = string.Empty;
                SystemManager.Instance.DelayUpdateStatus(15, out result);
            }
            // Exceptions from Execute are swallowed so that the finally block runs and the busy
            // flag is cleared.
            try
            {
                _firmwareUpdateExecutor.Execute(info);
            }
            catch
            {
            }
            finally
            {
                if (isDelayUpdateSchedule)
                {
                    DateTime parsedScheduleDate = DateTime.Parse(scheduleDate);
                    // Decides the value passed when restoring the schedule. A future time passes
                    // its remaining whole minutes, but at least 1; a time already past passes 1.
                    // Example: 30 seconds left gives TotalMinutes 0.5, so 1 is passed.
                    if (parsedScheduleDate.CompareTo(DateTime.Now) > 0)
                    {
                        TimeSpan ts = parsedScheduleDate.Subtract(DateTime.Now);
                        if (ts.TotalMinutes < 1)
                        {
                            SystemManager.Instance.DelayUpdateStatus(1, out scheduleDate);
                        }
                        else
                        {
                            // Converts the remaining time into minutes. For example, 1 h 20 min
                            // left gives 80 minutes.
                            SystemManager.Instance.DelayUpdateStatus((int)ts.TotalMinutes, out scheduleDate);
                        }
                    }
                    else
                    {
                        SystemManager.Instance.DelayUpdateStatus(1, out scheduleDate);
                    }
                }
                // Cleared last, so status checks report busy until the schedule has been restored.
                _isFirmwareUpdateProcess = false;
                _processingInfo = null;
            }
        }


        /// <summary>
        /// Copies the starting device's model name, step and state into its entry when the device
        /// belongs to this run. Because the handler is async void, it returns to the executor at
        /// the await, so the one-second delay does not hold up the update.
        /// </summary>
        private async void FirmwareUpdateExecutor_StartedOnce(object sender, FirmwareUpdateExecuteProcess.OnceEventArgs e)
        {
            Guid id = e.StateData.DeviceId;
            if (_result.ResultList.ContainsKey(id))
            {
                _result.ResultList[id].ModelName = e.ProjInfo.ModelName;
                _result.ResultList[id].UpdateProgress = e.StateData.ProgressStep;
                _result.ResultList[id].UpdateResults = Convert.ToInt32(e.StateData.FirmUpdateState);
            }
            TALTEREL.Controller.DBUpload.PJAWDBUpload.UploadDBFirmwareUpdateData();
            await Task.Delay(1000);
        }

        /// <summary>
        /// Same as the start handler, but records the device's final state, stored as an integer,
        /// once its update finishes.
        /// </summary>
        private async void FirmwareUpdateExecutor_DoneOnce(object sender, FirmwareUpdateExecuteProcess.OnceEventArgs e)
        {
            Guid id = e.StateData.DeviceId;
            if (_result.ResultList.ContainsKey(id))
            {
                _result.ResultList[id].ModelName = e.ProjInfo.ModelName;
                _result.ResultList[id].UpdateProgress = e.StateData.ProgressStep;
                _result.ResultList[id].UpdateResults = Convert.ToInt32(e.StateData.FirmUpdateState);
            }
            TALTEREL.Controller.DBUpload.PJAWDBUpload.UploadDBFirmwareUpdateData();
            await Task.Delay(1000);
        }

        private async void FirmwareUpdateExecutor_ProgressChanged(object sender, FirmwareUpdateExecuteProcess.ProgressChangedEventArgs e)
        {
            if (_result != null && _result.ResultList.ContainsKey(e.DeviceId))
            {
                // Stores progress as a truncated percentage of Value over Max. Example: Value 3
                // and Max 8 give 37.5, stored as 37.
                _result.ResultList[e.DeviceId].UpdateProgress = (int)((double)e.Value / (double)e.Max * 100);
            }
            TALTEREL.Controller.DBUpload.PJAWDBUpload.UploadDBFirmwareUpdateData();
            await Task.Delay(1000);
        }

        /// <summary>
        /// Puts into OkList only the devices whose power query returns OK and reports standby.
        /// Every other device goes into NgList with the query's error code, or with
        /// FirmwareUpdateNotStandbyError when the query succeeded but the device was not in
        /// standby.
        /// </summary>
        private FirmwareUpdateRequestResult ValidateExecutable(Dictionary<Guid, FirmwareUpdateInfo> info)
        {
            FirmwareUpdateRequestResult firmRequestResult = new FirmwareUpdateRequestResult();
            foreach (var deviceId in info.Keys)
            {
                // A device no longer in the tree (deleted since the database's list was uploaded)
                // is refused as not found; its operation would throw and leave the busy flag set.
                DeviceInfoBase device = ProjectorManager.Instance.RegisteredProjectors.Find(item => item.Id == deviceId);
                var op = device == null ? null : new GetPowerStateOperation(device);
                ErrorId ret = op == null ? ErrorId.DeviceNotFound : op.Start();
                if (ret == ErrorId.OK && op.IsStandby)
                {
                    firmRequestResult.OkList[deviceId] = ret;
                }
                else
                {
                    ErrorId errorId = ret != ErrorId.OK ? ret : ErrorId.FirmwareUpdateNotStandbyError;
                    firmRequestResult.NgList[deviceId] = errorId;
                }
            }

            // Removes rejected devices from the caller's dictionary, which RequestUpdate also
            // stores as the processing list and passes to the worker.
            foreach (var deviceId in firmRequestResult.NgList.Keys.ToList())
            {
                info.Remove(deviceId);
            }

            return firmRequestResult;
        }
    }
}
