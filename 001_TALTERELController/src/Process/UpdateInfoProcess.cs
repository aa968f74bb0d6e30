/*
 * Polls one networked display device and copies what it reports onto the shared device object.
 * OnExecute works on a clone (_updatedInfo). It identifies the model, handles first-time
 * registration, refreshes model definitions, and checks the connection. It then builds
 * model-specific command lists, sends them, and fills the clone through UpdateAllInfo.
 * updateProjectorInfo decides the outcome in _result and copies the clone into _projector, either
 * field by field through UpdateProjectorInfo or by replacing the object through a tree-replace
 * request. DIO error entries, disconnect warnings and system logs are reconciled afterwards, and
 * RaiseUpdateFinishedEvent fires in every case.
 */
using TALTEREL.Configuration;
using TALTEREL.Controller.Process.PjCommunicate;
using TALTEREL.Controller.Process.PjCommunicate.Operation;
using TALTEREL.Definition;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using Privatra.Comm.Projector;
using Privatra.Comm.Projector.PjLink;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace TALTEREL.Controller.Process
{
    /// <summary>
    /// 機器から情報を取得するプロセスです。
    /// </summary>
    class UpdateInfoProcess : PjCommunicateProcessBase
    {
        /// <summary>
        /// Working copy of _projector for one poll; UpdateAllInfo fills it and updateProjectorInfo
        /// merges it back, or swaps it in as the device object.
        /// </summary>
        protected DeviceInfoBase _updatedInfo = null;

        /// <summary>
        /// 定期ポーリング時に問い合わせを行うコマンドのリストを取得します。
        /// </summary>
        protected List<UpdateInfoOperation> _operationList = new List<UpdateInfoOperation>();


        /// <summary>
        /// ポーリング時にエラーステータスを判定するために必要な値を更新するコマンドのリストを取得します。
        /// </summary>
        private List<UpdateErrorStatusOperationBase> _update_error_status_list = new List<UpdateErrorStatusOperationBase>();

        /// <summary>
        /// コントローラーの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="projector">コントロールする機器。</param>
        /// <param name="type">プロセスタイプ。</param>
        public UpdateInfoProcess(DeviceInfoBase projector, CommProcessType type)
            : base(projector, type)
        {
        }

        /// <summary>
        /// プロセスの実行内容を派生クラスで記述します。
        /// </summary>
        protected override void OnExecute()
        {
            // Three values are tracked: errorStatusChanged is set by any step that alters the
            // error list, and it later forces the system log query. communicateResult holds the
            // last connection-level result, and updateResult holds the result of the status query.
            // Both starting values are what the catch block reports if an exception occurs before
            // any communication has finished.
            bool errorStatusChanged = false;
            ErrorId communicateResult = ErrorId.COMMUNICATION_ERROR;
            ErrorId updateResult = ErrorId.UPDATED_INFORMATION;
            try
            {
                // Every step up to UpdateProjectorInfo writes only to this clone, so a poll that
                // fails part way leaves _projector untouched.
                _updatedInfo = (DeviceInfoBase)_projector.Clone();

                if (this._cancelTokenSource.IsCancellationRequested)
                {
                    // Returning inside the try still runs the finally block, so listeners get the
                    // update-finished event even for a cancelled poll.
                    return;
                }

                // 機器の機種を判別する。
                var modelInfoOperation = new GetModelInfoOperation(this._updatedInfo);
                // Any non-success here, including a refused connection, goes to
                // updateProjectorInfo with the default updateResult, so the disconnect bookkeeping
                // runs before returning.
                communicateResult = modelInfoOperation.Start();
                if (communicateResult != ErrorId.NO_ERROR)
                {
                    // 接続エラーでポーリングによる状態取得と修復用の処理
                    updateProjectorInfo(communicateResult, updateResult, out errorStatusChanged);
                    return;
                }

                // 機種を取得できた場合

                // 新規登録時
                if (ModelDefinitionType.Unknown == this._updatedInfo.ModelType)
                {
                    // Only an Id equal to this fixed Guid takes the full registration path: serial
                    // lookup, duplicate check and assignment of a real Id.
                    if (this._updatedInfo.Id == new Guid("99999999-9999-9999-9999-999999999999"))
                    {
                        // The detected model's device object takes over the existing settings
                        // through ChangeInfo and then becomes the working copy, so later steps use
                        // the model-specific type.
                        modelInfoOperation.DeviceInfo.ChangeInfo(this._updatedInfo);
                        this._updatedInfo = modelInfoOperation.DeviceInfo;
                        this._updatedInfo.SetMaintenanceSetting(MaintenanceSettingManager.Instance.GetDefaultSetting(this._updatedInfo.ModelInformation));

                        // The Id is written again on the replaced object, because _updatedInfo now
                        // refers to the operation's DeviceInfo rather than the clone.
                        this._updatedInfo.Id = new Guid("99999999-9999-9999-9999-999999999999");
                        var getSerialNumberOperation = new GetSerialNumberOperation(this._updatedInfo);
                        communicateResult = getSerialNumberOperation.Start();
                        if (communicateResult != ErrorId.NO_ERROR)
                        {
                            // 接続エラーでポーリングによる状態取得と修復用の処理
                            updateProjectorInfo(communicateResult, updateResult, out errorStatusChanged);
                            return;
                        }

                        // The serial is needed before the duplicate check, which compares model
                        // and serial against devices already in the tree.
                        this._updatedInfo.SerialNumber = getSerialNumberOperation.SerialNumber;
                        if (ProjectorManager.Instance.IsExistsDuplicateModelAndSerial(this._updatedInfo))
                        {
                            // 同じ機種・シリアルを持つプロジェクタが既にツリーに存在する場合。
                            this._projector.Status.ConnectStatus = ProjectorConnectStatus.OTHER_ERROR;
                            // This return skips updateProjectorInfo, so DUPLICATE stays in _result
                            // and only the connect status of _projector is changed.
                            this._result = ErrorId.DUPLICATE;
                            return;
                        }
                        // Model name and serial go straight onto _projector because the new Id is
                        // assigned to that object. Standard models get their Id from
                        // ProjectorManager; any other type gets a fresh random Guid.
                        this._projector.ModelName = this._updatedInfo.ModelName;
                        this._projector.SerialNumber = this._updatedInfo.SerialNumber;
                        if (this._updatedInfo.ModelType == ModelDefinitionType.Standard)
                        {
                            ProjectorManager.Instance.EnsureDeviceId(this._projector, true);
                        }
                        else
                        {
                            this._projector.Id = Guid.NewGuid();
                        }
                    }
                    else
                    {
                        // A device whose model was unknown but whose Id is not the fixed value
                        // adopts the detected model type and default maintenance settings, without
                        // the serial or duplicate steps.
                        modelInfoOperation.DeviceInfo.ChangeInfo(this._updatedInfo);
                        this._updatedInfo = modelInfoOperation.DeviceInfo;
                        this._updatedInfo.SetMaintenanceSetting(MaintenanceSettingManager.Instance.GetDefaultSetting(this._updatedInfo.ModelInformation));
                    }
                }
                else
                {
                    // 機種情報の更新の場合
                    if (0 != this._updatedInfo.EqualsModel(modelInfoOperation.DeviceInfo))
                    {
                        // EqualsModel returning non-zero means the device now reports a different
                        // model from the one stored. This is reported as UNKNOWN_MODEL, which
                        // updateProjectorInfo turns into a WARNING status.
                        communicateResult = ErrorId.UNKNOWN_MODEL;
                        // 接続エラーでポーリングによる状態取得と修復用の処理
                        updateProjectorInfo(communicateResult, updateResult, out errorStatusChanged);
                        return;
                    }
                }

                // 情報ダウンロードに関わる処理
                if (ModelDefinitionType.PjMonitor == this._updatedInfo.ModelType ||
                    ModelDefinitionType.Standard == this._updatedInfo.ModelType)
                {
                    // Only PjMonitor and Standard types download model information. A failed
                    // download is logged as a warning and does not stop the poll.
                    DownloadPJMIFileOperation downloadPJMIFileOperation = new DownloadPJMIFileOperation(this._updatedInfo);
                    ErrorId downloadResult = downloadPJMIFileOperation.Start();

                    if(downloadResult != ErrorId.NO_ERROR)
                    {
                        Logger.Instance.WriteTrace(EventLogEntryType.Warning, downloadResult, "Failed to download PJMI.");
                    }

                    if (DefinitionManager.Instance.ExistsNewModelInfo(this._updatedInfo))
                    {
                        // When a newer model definition exists, a PjMonitor device gets a new
                        // device object from CreateDeviceInfo with default maintenance settings. A
                        // Standard device is refreshed in place, and its stored maintenance
                        // setting, keyed by Id, is updated and reloaded.
                        if (ModelDefinitionType.PjMonitor == this._updatedInfo.ModelType)
                        {
                            this._updatedInfo = DefinitionManager.Instance.CreateDeviceInfo(this._updatedInfo, true);
                            this._updatedInfo.SetMaintenanceSetting(MaintenanceSettingManager.Instance.GetDefaultSetting(this._updatedInfo.ModelInformation));
                        }
                        else if (this._updatedInfo.ModelType == ModelDefinitionType.Standard)
                        {
                            DefinitionManager.Instance.RefreshModelInfo(this._updatedInfo);
                            MaintenanceSettingManager.Instance.UpdateSetting(this._updatedInfo.Id, this._updatedInfo.ModelInformation);
                            this._updatedInfo.SetMaintenanceSetting(MaintenanceSettingManager.Instance.GetSetting(this._updatedInfo.Id, this._updatedInfo.ModelInformation));
                        }
                    }
                }

                // 状態取得コマンドを投げる前にプロジェクタのコマンド規格が既知である程度で接続確認を行う.
                ConnectionCheckOperation connectionCheckOperation = ConnectionCheckOperationFactory.CreateOperation(this._updatedInfo);
                // Session maintenance mode is offered only to Standard models. The check may
                // change the flag through ref, and the result is kept on the process for the later
                // command sends.
                bool sessionMaintenanceMode = this.SessionMaintenanceMode;
                if (ModelDefinitionType.Standard != this._updatedInfo.ModelType)
                {
                    sessionMaintenanceMode = false;
                }
                communicateResult = connectionCheckOperation.Execute(ref sessionMaintenanceMode);
                this.SessionMaintenanceMode = sessionMaintenanceMode;

                if (communicateResult != ErrorId.NO_ERROR)
                {
                    // 接続エラーでポーリングによる状態取得と修復用の処理
                    updateProjectorInfo(communicateResult, updateResult, out errorStatusChanged);
                    return;
                }
                // A successful connection check while an SOS error is recorded on _projector
                // raises the recovered event and counts as an error-status change.
                if (this._projector.IsExistSosError)
                {
                    this._projector.RaiseSosRecoveredEvent(this);
                    errorStatusChanged = true;
                }

                // This resets connect status and disconnect-warning counters on the clone only;
                // the values reach _projector later through UpdateInfo.
                recoverFromDisconnected(this._updatedInfo);

                // 機種に合ったコマンドリストを作る
                _operationList = UpdateInfoOperationFactory.CreateOperationList(_updatedInfo);
                _update_error_status_list = UpdateErrorStatusOperationFactory.CreateList(_updatedInfo.ModelInformation);

                // 機種に合ったコマンド群を作る処理
                List<CommandBase> commandList = new List<CommandBase>();
                foreach (UpdateInfoOperation operation in _operationList)
                {
                    commandList.AddRange(operation.CreateCommand(this._updatedInfo));
                }
                // For PJLink models every command that is not a PjLinkCommand is removed, so only
                // PJLink queries are sent.
                if (this._updatedInfo.ModelInformation.IsPjLinkModel)
                {
                    commandList.RemoveAll(item => !(item is PjLinkCommand));
                }

                // The list is passed by ref, so the same list, now carrying the responses, feeds
                // UpdateAllInfo. The clone is filled only when the whole exchange succeeded.
                updateResult = this.CommunicateProjector(ref commandList);

                if (updateResult == ErrorId.NO_ERROR)
                {
                    UpdateAllInfo(commandList);
                }

                // Cancellation is checked again after the network exchange and before any result
                // is written to _projector.
                if (this._cancelTokenSource.IsCancellationRequested)
                {
                    return;
                }

                bool isErrorStatusChangedByUpdate;
                bool isErrorStatusChangedByDio = false;

                // communicateResult here is the connection check result, which was NO_ERROR, so
                // updateProjectorInfo takes its update branch.
                updateProjectorInfo(communicateResult, updateResult, out isErrorStatusChangedByUpdate);
                if (isErrorStatusChangedByUpdate)
                {
                    errorStatusChanged = true;
                }

                // When updateProjectorInfo set UNKNOWN_MODEL, the DIO error entries are left as
                // they are.
                if (ErrorId.UNKNOWN_MODEL != this._result)
                {
                    updateDioErrorStatus(this._projector, out isErrorStatusChangedByUpdate);
                    updateDioPopupErrorStatus(this._projector, out isErrorStatusChangedByDio);

                    if (isErrorStatusChangedByUpdate || isErrorStatusChangedByDio)
                    {
                        errorStatusChanged = true;
                    }
                }

                // The system log is queried when any error status changed in this poll, or when no
                // device log has been saved today.
                if (errorStatusChanged ||
                    !SystemLogManager.Instance.IsDeviceLogUpdatedToday(this._projector))
                {
                    // GetType().Equals matches only objects whose exact type is SystemLogData;
                    // subclasses are not picked up.
                    List<ProjectorInternalData> systemLogList = this._projector.InternalDataList.FindAll(delegate (ProjectorInternalData data) {
                        return data.GetType().Equals(typeof(SystemLogData));
                    });

                    if (0 < systemLogList.Count)
                    {
                        // The operation works on clones, so the entries in InternalDataList are
                        // not changed unless the block below assigns one.
                        systemLogList = systemLogList.ConvertAll(delegate (ProjectorInternalData item) {
                            return item.Clone();
                        });

                        // システムログ問い合わせタイプの場合、型が違うのでコマンド作る前に一度入れ直す。
                        UpdateSystemLogOperation systemLogOperation = new UpdateSystemLogOperation(systemLogList);

                        commandList = systemLogOperation.CreateCommand(this._projector);
                        // This send does not retry. It is skipped when the operation creates no
                        // commands.
                        if (0 < commandList.Count &&
                            CommunicateProjector(ref commandList, false, this.SessionMaintenanceMode) == ErrorId.NO_ERROR)
                        {
                            byte[] systemLog = systemLogOperation.GetSystemLog(_projector, commandList);
                            if (null != systemLog)
                            {
                                // Slot 0 holds the system log and slot 1 the brightness log; each
                                // is backed up only when the operation returned data for it.
                                SystemLogManager.Instance.BackupSystemLog(this._projector, 0, systemLog);
                            }

                            systemLog = systemLogOperation.GetBrightnessLog(commandList);
                            if (null != systemLog)
                            {
                                SystemLogManager.Instance.BackupSystemLog(this._projector, 1, systemLog);
                            }

                            // The parsed log replaces SystemLog on _projector only in PjMonitor
                            // application mode or when errors changed; otherwise only the raw
                            // backups above are written.
                            if (ApplicationMode.PjMonitor == ApplicationInfo.Mode || errorStatusChanged)
                            {
                                lock (this._projector)
                                {
                                    systemLogOperation.Update(this._projector, commandList);
                                    // Only the first SystemLogData entry is assigned. Clear is
                                    // called on the previous SystemLog before it is replaced.
                                    this._projector.SystemLog?.Clear();
                                    this._projector.SystemLog = (SystemLogData)systemLogList[0];
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The connect status is derived from the last connection result reached;
                // COMMUNICATION_ERROR, the starting value, maps to CANT_CONNECT.
                this._projector.Status.ConnectStatus = convertConnectStatus(communicateResult);
                this._result = updateResult;
                Logger.Instance.WriteTrace(ex);

                SystemManager.Instance.DebugLog("Update Exception:" + ex.ToString());

            }
            finally
            {
                // This runs on every exit path: cancellation, duplicate, errors, exceptions and
                // normal completion.
                this._projector.RaiseUpdateFinishedEvent(this);
            }
        }

        /// <summary>
        /// ポーリング処理時のプロジェクタ情報の更新を行う。
        /// </summary>
        /// <param name="connectionResult">通信結果。</param>
        /// <param name="updateResult">アップデート結果。</param>
        /// <param name="isErrorStatusChanged">エラーステータス変更有無。</param>
        private void updateProjectorInfo(ErrorId connectionResult, ErrorId updateResult, out bool isErrorStatusChanged)
        {
            // The status is decided in this order: a model change, then a model mismatch
            // (UNKNOWN_MODEL), then a connection failure, then the update result. Work on
            // _projector happens under its lock. An unregistered working copy is not merged; it
            // sets isAccessDisrupted, and after the lock is released the device object is replaced
            // through the tree-replace request.
            isErrorStatusChanged = false;
            bool isAccessDisrupted = false;

            lock (this._projector)
            {
                // _isModelChanged takes precedence over every other result; no status or error
                // list is touched.
                if (this._isModelChanged)
                {
                    this._result = ErrorId.MODEL_CHANGED;
                }
                else if (ErrorId.UNKNOWN_MODEL == connectionResult ||
                    (updateResult == ErrorId.NO_ERROR &&
                    ModelDefinitionType.Unknown != this._projector.ModelType &&
                    0 != this._updatedInfo.EqualsModel(this._projector)))
                {
                    // * 機種は通信出来ているので接続できてる
                    // * 見つかった機種と選択された機種が違う
                    this._result = ErrorId.UNKNOWN_MODEL;
                    // A model mismatch means the device answered, so the status is WARNING rather
                    // than a connect error. Existing errors are cleared with recover events, and
                    // the disconnect counters are reset.
                    this._projector.Status.ConnectStatus = ProjectorConnectStatus.WARNING;
                    this._projector.ClearErrorWithRecoverEvent();
                    this._projector.ConnectWarningStatus.Reset();
                    return;
                }
                else
                {
                    // A registered device whose model definition build differs from the one on
                    // _projector has its definition and maintenance setting reloaded before
                    // anything else.
                    if (this._updatedInfo.IsRegistered &&
                        this._updatedInfo.ModelInformation?.BuildVersion != this._projector.ModelInformation?.BuildVersion)
                    {
                        DefinitionManager.Instance.RefreshModelInfo(this._projector);
                        MaintenanceSettingManager.Instance.UpdateSetting(this._projector.Id, this._projector.ModelInformation);
                        this._projector.SetMaintenanceSetting(MaintenanceSettingManager.Instance.GetSetting(this._projector.Id, this._projector.ModelInformation));
                    }
                    if (connectionResult != ErrorId.NO_ERROR)
                    {
                        // Every connection failure in this branch is reported with the
                        // result of the connection attempt.
                        this._result = connectionResult;
                        // An unregistered working copy is not merged field by field. The
                        // tree-replace path below handles it instead.
                        if (!this._updatedInfo.IsRegistered)
                        {
                            isAccessDisrupted = true;
                        }
                        else
                        {
                            // 接続関連エラーをプロジェクタオブジェクトに反映
                            updateToDisconnected(this._projector, connectionResult);
                            // The wait time comes from the working copy because
                            // ConnectStatusWaitTime is read from _updatedInfo.
                            this._projector.Status.AccessWaitTime = _updatedInfo.ConnectStatusWaitTime;
                        }
                    }
                    else
                    {
                        this._result = updateResult;
                        // The information is applied when the update failed, so the failure is
                        // recorded, or when the clone reports valid update data. A successful poll
                        // without valid data changes only _result.
                        if (updateResult != ErrorId.NO_ERROR || this._updatedInfo.IsValidUpdateInfo())
                        {
                            if (!this._updatedInfo.IsRegistered)
                            {
                                isAccessDisrupted = true;
                            }
                            else
                            {
                                // アップデートよる情報をプロジェクタオブジェクトに反映
                                var projectorErrorStatusBeforeUpdate = new List<ErrorStatus>(this._projector.Status.List);
                                this.UpdateProjectorInfo(updateResult);

                                // This compares both lists as sets using Equals. [A,B] against
                                // [B,A] counts as unchanged, while [A,B] against [A] or [A,B,C]
                                // counts as changed. Duplicate counts are not compared, so [A,A]
                                // against [A] counts as unchanged.
                                if (!_projector.Status.List.Exists(after => !projectorErrorStatusBeforeUpdate.Exists(before => before.Equals(after))) &&
                                    !projectorErrorStatusBeforeUpdate.Exists(before => !(this._projector.Status.List.Exists(after => before.Equals(after)))))
                                {
                                    isErrorStatusChanged = false;
                                }
                                else
                                {
                                    isErrorStatusChanged = true;
                                }
                            }
                        }
                    }
                }
            }

            if (isAccessDisrupted)
            {
                // The request is raised outside the _projector lock. IsRegistered is read again
                // afterwards, and the block runs only if the working copy is registered at that
                // point.
                this._projector.RaiseReplaceTreeRequestEvent(this, new ReplaceTreeRequestEventArgs(this._projector, this._updatedInfo));
                if (this._updatedInfo.IsRegistered)
                {
                    lock (this._updatedInfo)
                    {
                        if (connectionResult != ErrorId.NO_ERROR)
                        {
                            updateToDisconnected(this._updatedInfo, connectionResult);
                        }
                        else
                        {
                            if (updateResult == ErrorId.NO_ERROR)
                            {
                                // On success the copy's errors are cleared without recover events
                                // and the saved list is put back. Any remaining error counts as a
                                // status change.
                                var errors = new List<ErrorStatus>(this._updatedInfo.Status.List);
                                this._updatedInfo.ClearErrorWithoutRecoverEvent();
                                this._updatedInfo.Status.List = errors;
                                if (0 < errors.Count)
                                {
                                    isErrorStatusChanged = true;
                                }
                            }
                            // The Id is ensured on the old object, while the temperature history
                            // and bright-deterioration log are written for the working copy.
                            ProjectorManager.Instance.EnsureDeviceId(this._projector, true);

                            DateTime saveDateTimeTemperature = DateTime.Now;
                            TemperatureHistoryManager.Instance.Add(this._updatedInfo, saveDateTimeTemperature, this._updatedInfo.TemperaturePartsList, this._updatedInfo.AirFilterCloggingData);
                            TemperatureHistoryManager.Instance.Save(this._updatedInfo.Id, saveDateTimeTemperature);

                            BrightDeteriorationLogManager.Instance.Save(this._updatedInfo);
                        }
                    }
                    // From here on the process refers to the working copy as its device. Later
                    // steps in OnExecute, such as the DIO updates and the system log, act on it.
                    this._projector = this._updatedInfo;
                }
            }
        }

        /// <summary>
        /// 機器の情報の問い合わせを行います。
        /// </summary>
        /// <param name="commandList">使用するコマンドリスト。</param>
        /// <returns>通信実行の結果。</returns>
        protected virtual ErrorId CommunicateProjector(ref List<CommandBase> commandList)
        {
            // The polling query uses retries and the process's current session maintenance flag.
            // Derived classes may override this to send differently.
            return CommunicateProjector(ref commandList, true, this.SessionMaintenanceMode);
        }

        /// <summary>
        /// 機器の情報の問い合わせを行います。
        /// </summary>
        /// <param name="commandList">使用するコマンドリスト。</param>
        /// <param name="retry">リトライを実行するかどうか</param>
        /// <returns>通信実行の結果。</returns>
        private ErrorId CommunicateProjector(ref List<CommandBase> commandList, bool retry, bool sessionMaintenance = false)
        {
            CommResult result;
            CommBase errorInfo;
            // Address and credentials come from the working copy, and the port comes from
            // configuration. When retry is set, the first two count arguments are 2; otherwise
            // they are 0, and the third is 0 either way. The connection is disposed as soon as the
            // send finishes.
            using (var projectorCommunication = new ProjectorCommunication(this._updatedInfo.IpAddress,
                this._updatedInfo.UserName, this._updatedInfo.Password, this._updatedInfo.PJLinkPassword,
                ConfigManager.Instance.AdvanceWarningConfig.General.NtControlPortNumber,
                retry ? 2 : 0, retry ? 2 : 0, retry ? 0 : 0, this._updatedInfo.ModelName, sessionMaintenance))
            {
                result = projectorCommunication.SendCommands(commandList, out errorInfo,
                    this.SecondsOfTransmissionInterval, this._cancelTokenSource);
            }
            // The transport result and its error details are folded into a single ErrorId.
            return PjCommUtility.CommResultToErrorId(result, errorInfo);
        }

        /// <summary>
        /// 定期ポーリングにより取得したすべての値を更新する。
        /// </summary>
        /// <param name="commandList">アップデートに使用するコマンドリスト。</param>
        protected virtual void UpdateAllInfo(List<CommandBase> commandList)
        {
            // The error list is rebuilt from scratch, so it holds only what the current operations
            // report. UpdateProjectorInfo later adds back the error kinds kept on _projector.
            this._updatedInfo.Status.List.Clear();
            foreach (var operation in this._operationList)
            {
                // Each operation reads its values from the shared response list, then adds its own
                // error entries. The order of _operationList is therefore the order of entries in
                // the list.
                operation.Update(this._updatedInfo, commandList);
                this._updatedInfo.Status.List.AddRange(operation.GetErrorStatus(this._updatedInfo));
            }
            // Derived properties are computed only after every operation has written its raw
            // values. The error-status operations run last so they see the finished values.
            this._updatedInfo.UpdateProperty();
            ProjectorLogger.WriteInternalDataLog(this._updatedInfo);


            foreach (var operation in this._update_error_status_list)
            {
                operation.Update(this._updatedInfo);
            }
        }

        /// <summary>
        /// ポーリング時にプロジェクタオブジェクトに対して新しい情報をコピーする。
        /// </summary>
        /// <param name="updateResult">アップデート結果。</param>
        protected virtual void UpdateProjectorInfo(ErrorId updateResult)
        {
            // プロジェクタオブジェクト側で保持しているエラー情報をコピーする
            var preprojectorErrorStatus = this._projector.Status.List.FindAll(item => ErrorType.DioError == (ErrorType.DioError & item.Type) ||
                                                                                       ErrorType.DioPopupError == (ErrorType.DioPopupError & item.Type) ||
                                                                                       ErrorType.AdvanceWarning == (ErrorType.AdvanceWarning & item.Type) ||
                                                                                       ErrorType.SOSError == (ErrorType.SOSError & item.Type));
            // UpdateAllInfo rebuilt the clone's error list from poll operations only. DIO, DIO
            // popup, advance-warning and SOS entries held on _projector are appended so that they
            // remain in the list handed to UpdateInfo.
            this._updatedInfo.Status.List.AddRange(preprojectorErrorStatus);

            // Status becomes OK, properties are recomputed and the waiting flag is cleared only on
            // a successful update. A failed update still copies data and writes history.
            this._projector.UpdateInfo(this._updatedInfo);
            if (updateResult == ErrorId.NO_ERROR)
            {
                this._projector.Status.ConnectStatus = ProjectorConnectStatus.OK;
                this._projector.UpdateProperty();
                this._projector.IsWaitingForUpdate = false;
            }

            ProjectorManager.Instance.EnsureDeviceId(this._projector, true);

            // One timestamp is shared by every history manager, so all records from this poll
            // carry the same time. Each manager is given an Add followed by a Save for that time.
            DateTime saveDateTime = DateTime.Now;
            TemperatureHistoryManager.Instance.Add(this._projector, saveDateTime, this._projector.TemperaturePartsList, this._projector.AirFilterCloggingData);
            TemperatureHistoryManager.Instance.Save(this._projector.Id, saveDateTime);

            // AC voltage, AC current and brightness values are read from the working copy, while
            // temperature and fan data come from _projector after the merge.
            ACVoltageHistoryManager.Instance.Add(this._projector, saveDateTime, this._updatedInfo.GetData(InternalDataId.ACVoltage));
            ACVoltageHistoryManager.Instance.Save(this._projector.Id, saveDateTime);

            ACCurrentHistoryManager.Instance.Add(this._projector, saveDateTime, this._updatedInfo.GetData(InternalDataId.ACCurrent));
            ACCurrentHistoryManager.Instance.Save(this._projector.Id, saveDateTime);

            BrightnessHistoryManager.Instance.Add(this._projector, saveDateTime, this._updatedInfo.GetAssociatedData(InternalDataId.BrightDeteriorationLogData));
            BrightnessHistoryManager.Instance.Save(this._projector.Id, saveDateTime);

            BrightnessSensorLightDriveHistoryManager.Instance.Add(this._projector, saveDateTime);
            BrightnessSensorLightDriveHistoryManager.Instance.Save(this._projector.Id, saveDateTime);

            FanInfoHistoryManager.Instance.Add(this._projector, saveDateTime, this._projector.FanPartsList);
            FanInfoHistoryManager.Instance.Save(this._projector.Id, saveDateTime);

            BrightDeteriorationLogManager.Instance.Save(this._projector);

            // メニュー設定変更
            MenuSettingsHistoryManager.Instance.Add(this._projector, saveDateTime, SetMenuSettingsResult(saveDateTime));
            MenuSettingsHistoryManager.Instance.Save(this._projector.Id, saveDateTime);
        }

        /// <summary>
        /// メニュー設定変更
        /// </summary>
        /// <param name="saveDateTime">[in]保存日時</param>
        /// <returns>MenuSettingsHistoryクラス</returns>
        private TALTEREL.MenuSettingsLog.MenuSettingsHistory SetMenuSettingsResult(DateTime saveDateTime)
        {
            // フラットパネルモニタの場合、nullを返す
            if (_updatedInfo is FlatPanelInfo)
            {
                // Flat panel devices record no menu settings; the null is passed on to
                // MenuSettingsHistoryManager.Add as it is.
                return null;
            }

            // Any device that is not a FlatPanelInfo is assumed here to be a ProjectorInfo;
            // another type would make this cast throw.
            var projectorInfo = (ProjectorInfo)_updatedInfo;

            // メニュー設定変更
            var saveMenuSettings = new MenuSettingsLog.MenuSettingsHistory
            {
                SaveDateTime = saveDateTime,
                InputSelect = string.IsNullOrEmpty(_updatedInfo.InputChannel) ? "---" : _updatedInfo.InputChannel,
                OperatingMode = string.IsNullOrEmpty(projectorInfo.OperatingMode) ? "---" : projectorInfo.OperatingMode,
                LightOutput = string.IsNullOrEmpty(projectorInfo.LightOutput) ? "---" : projectorInfo.LightOutput,
                BrightnessControl = string.IsNullOrEmpty(projectorInfo.BrightnessControl) ? "---" : projectorInfo.BrightnessControl,
                MaxLightOutput = string.IsNullOrEmpty(projectorInfo.MaxLightOutput) ? "---" : projectorInfo.MaxLightOutput,
                DynamicContrast = string.IsNullOrEmpty(projectorInfo.DynamicContrast?.ToString()) ? "---" : projectorInfo.DynamicContrast?.ToString(),
                PictureMode = string.IsNullOrEmpty(projectorInfo.PictureMode) ? "---" : projectorInfo.PictureMode,
                TotalUsedTime = string.IsNullOrEmpty(_updatedInfo.SetRunTimeData.TotalUseHour.ToString("0")) ? "---" : _updatedInfo.SetRunTimeData.TotalUseHour.ToString("0"),
                LightDevice1MRuntime = string.IsNullOrEmpty(projectorInfo.LightDevice1MRuntime) ? "---" : projectorInfo.LightDevice1MRuntime,
                LightDevice2MRuntime = string.IsNullOrEmpty(projectorInfo.LightDevice2MRuntime) ? "---" : projectorInfo.LightDevice2MRuntime,
            };

            return saveMenuSettings;
        }

        #region 複写したExecute

        /// <summary>
        /// ツリーノードの接続状態のエラーを変換します。
        /// </summary>
        /// <param name="errorId">エラーID</param>
        /// <returns>接続状態。</returns>
        /// <remarks>接続エラー以外は Ok への変換のみ</remarks>
        private static ProjectorConnectStatus convertConnectStatus(ErrorId errorId)
        {
            // Only the listed authentication and use-mode errors keep their own status. Every
            // other ErrorId, including UNKNOWN_MODEL and COMMUNICATION_ERROR, becomes
            // CANT_CONNECT.
            switch (errorId)
            {
                case ErrorId.NO_ERROR:
                    return ProjectorConnectStatus.OK;
                case ErrorId.FAILED_AUTHENTICATION:
                    return ProjectorConnectStatus.WRONG_AUTHENTICATION;
                case ErrorId.FAILED_PJLINK_AUTHENTICATION:
                    return ProjectorConnectStatus.WRONG_PJLINK_AUTHENTICATION;
                case ErrorId.USE_MODE_RESTRICTED_BY_MAX_COUNT:
                    return ProjectorConnectStatus.USE_MODE_RESTRICTED_BY_MAX_COUNT;
                case ErrorId.CANT_CONNECT:
                default:
                    return ProjectorConnectStatus.CANT_CONNECT;
            }
        }

        /// <summary>
        /// 接続エラーとする機器の状態を記録します。
        /// </summary>
        /// <param name="projector">通信対象の機器</param>
        /// <param name="errorId">エラーID</param>
        private static void updateToDisconnected(DeviceInfoBase projector, ErrorId errorId)
        {
            // The connect status is always updated. With the not-connect warning disabled, the
            // counters are reset and every Connect-type entry is removed.
            projector.Status.ConnectStatus = convertConnectStatus(errorId);
            var warning = ConfigManager.Instance.AdvanceWarningConfig.ErrorWarning.NotConnectWarning;
            if (!warning.EnableNotConnectWarning)
            {
                projector.ConnectWarningStatus.Reset();
                projector.Status.List.RemoveAll(item => ErrorType.Connect == (ErrorType.Connect & item.Type));
                return;
            }

            // A failure is counted only when the configured condition allows warning now. With
            // CountForNotConnect set to 3, the third counted failure adds one disconnect error.
            // Later failures keep counting but add nothing more, because
            // IsOccurredDisconnectWarning stays true until recovery.
            if (warning.NotConnectWarningCondition.CanWarn(DateTime.Now))
            {
                projector.ConnectWarningStatus.DisconnectCount++;
                if (!projector.ConnectWarningStatus.IsOccurredDisconnectWarning &&
                    warning.CountForNotConnect <= projector.ConnectWarningStatus.DisconnectCount)
                {
                    try
                    {
                        // A new list is built and assigned, so the previous list object is not
                        // modified.
                        var newList = new List<ErrorStatus>(projector.Status.List);
                        newList.Add(createDiscconectedError(projector));
                        projector.Status.List = newList;
                    }
                    finally
                    {
                        // The flag is set and the event logged even if building or adding the
                        // error throws.
                        projector.ConnectWarningStatus.IsOccurredDisconnectWarning = true;
                        Logger.Instance.WriteInfoTrace("IPAddress : " + projector.IpAddress + Environment.NewLine + "Status to Disconnection");
                    }
                }
            }
        }

        /// <summary>
        /// 接続状態から接続エラーとなる前の状態に戻します。
        /// </summary>
        /// <param name="projector">通信対象の機器</param>
        private static void recoverFromDisconnected(DeviceInfoBase projector)
        {
            // Any status that is not a connected one is reset to OK. Counters and Connect-type
            // entries are cleared only if a disconnect warning had actually been raised.
            if (!projector.Status.IsConnect)
            {
                projector.Status.ConnectStatus = ProjectorConnectStatus.OK;
            }
            if (projector.ConnectWarningStatus.IsOccurredDisconnectWarning)
            {
                try
                {
                    var newList = new List<ErrorStatus>(projector.Status.List);
                    newList.RemoveAll(item => ErrorType.Connect == (ErrorType.Connect & item.Type));
                    projector.Status.List = newList;
                }
                finally
                {
                    Logger.Instance.WriteInfoTrace("IPAddress : " + projector.IpAddress + Environment.NewLine +
                        "Status to Connection" + Environment.NewLine +
                        "Number of disconnections before recovery : " + projector.ConnectWarningStatus.DisconnectCount);
                    // The count is logged before it is reset, which records how many failures led
                    // up to the recovery.
                    projector.ConnectWarningStatus.DisconnectCount = 0;
                    projector.ConnectWarningStatus.IsOccurredDisconnectWarning = false;
                }
            }
        }

        /// <summary>
        /// 機器情報で接続エラー時のエラーステータスを生成します。
        /// </summary>
        /// <param name="projector">通信対象の機器</param>
        /// <returns>生成したエラーステータス</returns>
        protected static ErrorStatus createDiscconectedError(DeviceInfoBase projector)
        {
            NotConnectWarningConfig config = ConfigManager.Instance.AdvanceWarningConfig.ErrorWarning.NotConnectWarning;
            // The entry is flagged both Disconnected and Connect, so the Connect-type removals in
            // updateToDisconnected and recoverFromDisconnected also remove it. Its value carries
            // the configured threshold and the current failure count.
            ErrorType type = ErrorType.Disconnected | ErrorType.Connect;
            string point = "NW0001";
            var processMessageList = new List<string>(ErrorStatus.DISCONNECTED_PROC_MSG_ID);
            var value = new ErrorStatusValue(config.CountForNotConnect, projector.ConnectWarningStatus.DisconnectCount);
            return new ErrorStatus(type, point, processMessageList, value);
        }

        /// <summary>
        /// Dioエラーステータスを更新します。
        /// </summary>
        /// <param name="projector">通信対象の機器</param>
        protected static void updateDioErrorStatus(DeviceInfoBase projector)
        {
            // This overload is for callers that do not need to know whether anything changed.
            bool isErrorStatusChanged = false;
            updateDioErrorStatus(projector, out isErrorStatusChanged);
        }

        /// <summary>
        /// Dioエラーステータスの更新と変更有無を取得します。
        /// </summary>
        /// <param name="projector">通信対象の機器</param>
        /// <param name="isErrorStatusChanged">エラーステータスの変更有無取得パラメータ</param>
        protected static void updateDioErrorStatus(DeviceInfoBase projector, out bool isErrorStatusChanged)
        {
            // The current DIO error from DioManager is compared with the one in the list. A
            // missing one is added, an existing one with a different value Id is replaced in
            // place, and a cleared one is removed. isErrorStatusChanged is set only for an add or
            // a removal.
            isErrorStatusChanged = false;

            lock (projector)
            {
                var dioList = new List<ErrorStatus>(projector.Status.List);
                ErrorType target = ErrorType.DioError;
                var preDioError = dioList.Find(item => target == (target & item.Type));
                var afterDioError = DioManager.Instance.GetDioErrorStatus(projector.Id);
                if (afterDioError is object)
                {
                    if (preDioError is null)
                    {
                        dioList.Add(afterDioError);
                        projector.Status.List = dioList;
                        isErrorStatusChanged = true;
                        return;
                    }
                    else if (!afterDioError.Value.Id.Equals(preDioError.Value.Id))
                    {
                        // The replacement is written into the live list at the old entry's
                        // position, found by reference, instead of assigning the copy.
                        projector.Status.List[projector.Status.List.FindIndex(item => item == preDioError)] = afterDioError;
                    }
                }
                else
                {
                    if (preDioError is object)
                    {
                        // Every DioError-typed entry is removed, not only the one found above.
                        dioList.RemoveAll(item => target == (target & item.Type));
                        projector.Status.List = dioList;
                        isErrorStatusChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// DioPopupエラーステータスを更新します。
        /// </summary>
        /// <param name="projector">通信対象の機器</param>
        protected static void updateDioPopupErrorStatus(DeviceInfoBase projector)
        {
            // This overload is for callers that do not need to know whether anything changed.
            bool isErrorStatusChanged = false;
            updateDioPopupErrorStatus(projector, out isErrorStatusChanged);
        }

        /// <summary>
        /// DioPopupエラーステータスの更新と変更有無を取得します。
        /// </summary>
        /// <param name="projector">通信対象の機器</param>
        /// <param name="isErrorStatusChanged">エラーステータスの変更有無取得パラメータ</param>
        protected static void updateDioPopupErrorStatus(DeviceInfoBase projector, out bool isErrorStatusChanged)
        {
            // This follows the same steps as updateDioErrorStatus, applied to DioPopupError
            // entries from GetDioPopupErrorStatus. A popup entry whose value Id changed is
            // replaced in place without setting the flag.
            isErrorStatusChanged = false;

            lock (projector)
            {
                var dioList = new List<ErrorStatus>(projector.Status.List);
                ErrorType target = ErrorType.DioPopupError;
                var preDioError = dioList.Find(item => target == (target & item.Type));
                var afterDioError = DioManager.Instance.GetDioPopupErrorStatus(projector.Id);
                if (afterDioError is object)
                {
                    if (preDioError is null)
                    {
                        dioList.Add(afterDioError);
                        projector.Status.List = dioList;
                        isErrorStatusChanged = true;
                        return;
                    }
                    else if (!afterDioError.Value.Id.Equals(preDioError.Value.Id))
                    {
                        projector.Status.List[projector.Status.List.FindIndex(item => item == preDioError)] = afterDioError;
                    }
                }
                else
                {
                    if (preDioError is object)
                    {
                        dioList.RemoveAll(item => target == (target & item.Type));
                        projector.Status.List = dioList;
                        isErrorStatusChanged = true;
                    }
                }
            }
        }

        #endregion 複写したExecute
    }
}
