/*
 * Runs a projector info update without exchanging any command with the device. It clones the live
 * info, builds the operations and their commands on the clone, and keeps only PJLink commands for
 * PJLink models. Because the communication step here returns Normal, it then rebuilds the clone's
 * error list from the operations. In the finally block it merges connection-related errors from
 * the live projector into the clone and applies the clone under a lock. It then sets the
 * connection status and raises the update-finished event. The clone and operation list are shared
 * fields, so they must be set before UpdateAllInfo or updateProjectorInfo uses them.
 */
using System;
using System.Collections.Generic;
using TALTEREL.Definition;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using TALTEREL.Controller.Process.PjCommunicate;

namespace TALTEREL.Controller.Process
{
    class UpdateInfoProcessForDemo: UpdateInfoProcess
    {
        public UpdateInfoProcessForDemo(DeviceInfoBase projector, CommProcessType type)
            : base(projector, type)
        {
        }

        protected override void OnExecute()
        {
            // The value stays UnknownError unless cloning and building the operation list both
            // succeed, and it is passed to updateProjectorInfo in the finally block.
            ErrorId updateResult = ErrorId.UnknownError;

            try
            {
                _updatedInfo = _projector.Clone() as DeviceInfoBase;
                _operationList = UpdateInfoOperationFactory.CreateOperationList(_updatedInfo);
                updateResult = ErrorId.Normal;

                List<Privatra.Comm.Projector.CommandBase> commandList = new List<Privatra.Comm.Projector.CommandBase>();
                foreach (UpdateInfoOperation operation in _operationList)
                {
                    commandList.AddRange(operation.CreateCommand(_updatedInfo));
                }
                // For PJLink models, every command that is not a PjLinkCommand is removed.
                if (_projector.ModelInformation.IsPjLinkModel)
                {
                    commandList.RemoveAll(delegate(Privatra.Comm.Projector.CommandBase item)
                    {
                        return !(item is Privatra.Comm.Projector.PjLink.PjLinkCommand);
                    });
                }   

                _result = CommunicateProjector(ref commandList);

                // Returning early skips UpdateAllInfo, but the finally block still applies the
                // info and raises the event.
                if (_result != ErrorId.Normal)
                {
                    return;
                }
                UpdateAllInfo(commandList);
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
            }
            finally
            {
                // Runs after success, an early return or a caught exception.
                updateProjectorInfo(updateResult, _result);
                _projector.RaiseUpdateFinishedEvent(this);
            }
        }

        /// <summary>
        /// Sends nothing and leaves the list as built, so OnExecute always goes on to UpdateAllInfo
        /// unless an exception occurs.
        /// </summary>
        protected override ErrorId CommunicateProjector(ref List<Privatra.Comm.Projector.CommandBase> commandList)
        {
            return ErrorId.Normal;
        }

        private void updateProjectorInfo(ErrorId connectionResult, ErrorId updateResult)
        {
            lock (_projector)
            {
                // Types are bit flags, and an item is kept when its Type contains every bit of
                // Projector, DioPopup or Dio. These errors are carried over because UpdateAllInfo
                // rebuilt the clone's list only from the operations.
                System.Collections.Generic.List<ErrorStatus> connectionErrorList = _projector.Status.List.FindAll(delegate(ErrorStatus item)
                {
                    return ((int)ErrorType.Projector == (((int)ErrorType.Projector) & (int)(item.Type)))
                    || ((int)ErrorType.DioPopup == (((int)ErrorType.DioPopup) & (int)(item.Type)))
                    || ((int)ErrorType.Dio == (((int)ErrorType.Dio) & (int)(item.Type)));
                });
                _updatedInfo.Status.List.AddRange(connectionErrorList);
                updateDioErrorStatus(_updatedInfo);
                updateDioPopupErrorStatus(_updatedInfo);
                _projector.UpdateInfo(_updatedInfo);

                // Disconnected message
                if (_projector.Status.List.Exists(delegate(ErrorStatus item)
                {
                    // This reads the live list after UpdateInfo, so it sees the errors just
                    // applied from the clone.
                    return item.Type.Equals(ErrorType.Internal) && item.DetailMessageId.EndsWith("SOS0001");
                }))
                {
                    _projector.Status.ConnectStatus = ProjectorConnectStatus.Disconnected;
                    if (ConfigManager.Instance.AdvanceWarningConfig.ErrorWarning.NotConnectWarning.EnableNotConnectWarning)   // KTKR0035対策
                    {
                        try
                        {
                            ErrorStatus error = createDiscconectedError(_projector);
                            if (!_projector.Status.List.Exists(delegate(ErrorStatus item)
                            {
                                return item.Equals(error);
                            }))
                            {
                                // The error is not added in place; a copy of the list with the
                                // error is assigned, which replaces the Status.List reference.
                                connectionErrorList = new System.Collections.Generic.List<ErrorStatus>(_projector.Status.List);
                                connectionErrorList.Add(error);
                                _projector.Status.List = connectionErrorList;
                            }
                        }
                        finally
                        {
                            // Because this is in finally, the warning flag is set even if creating
                            // or adding the error throws.
                            _projector.ConnectWarningStatus.IsOccurredDisconnectWarning = true;
                        }
                    }
                }
                else
                {
                    _projector.Status.ConnectStatus = ProjectorConnectStatus.Connected;
                }

                // Properties are refreshed only after the connection status is chosen, and the
                // waiting flag is cleared last, still inside the lock.
                _projector.UpdateProperty();
                _projector.IsWaitingForUpdate = false;  // KTKR0035対策
            }
        }

        protected override void UpdateAllInfo(System.Collections.Generic.List<Privatra.Comm.Projector.CommandBase> commandList)
        {
            // The error list is rebuilt from scratch, with each operation adding its own statuses.
            _updatedInfo.Status.List.Clear();
            foreach (UpdateInfoOperation operation in _operationList)
            {
                _updatedInfo.Status.List.AddRange(operation.GetErrorStatus(_updatedInfo));
            }

            _updatedInfo.UpdateProperty();

            // レーザー光源警告の置き換え
            System.Collections.Generic.List<ProjectorInternalData> dataList = _updatedInfo.InternalDataList.FindAll(delegate(ProjectorInternalData item)
            {
                return InternalDataId.LaserSource == item.Id;
            });
            // For each LaserSource entry, GetSosMessageId maps the value's string form to a
            // current and a source message id. On success, an Internal error is added with the
            // current id and, as its single detail, the source id.
            foreach (ProjectorInternalData data in dataList)
            {
                // SFT0036対応：フラットパネル用SOSメッセージへの入れ替え
                bool isFlatPanel = (_updatedInfo.ModelInformation == null)? false: _updatedInfo.ModelInformation.IsFlatPanel; 
                // The flat-panel flag is false when ModelInformation is null, and it selects which
                // message id variants are returned.
                string currentMessageId = null;
                string sourceMessageId = null;
                if (ErrorStatus.GetSosMessageId(data.Value.ToString(), isFlatPanel, out currentMessageId, out sourceMessageId))
                {
                    ErrorStatus error = new ErrorStatus(
                        ErrorType.Internal,
                        DefinitionManager.Instance.GetMessageId(currentMessageId, isFlatPanel),
                        new System.Collections.Generic.List<string>(new string[] { DefinitionManager.Instance.GetMessageId(sourceMessageId, isFlatPanel) }));
                    // Skips the error if an equal one is already listed, so the same laser status
                    // appearing twice adds only one entry.
                    if (!_updatedInfo.Status.List.Exists(delegate(ErrorStatus item)
                    {
                        return item.Equals(error);
                    }))
                    {
                        _updatedInfo.Status.List.Add(error);
                    }
                }
            }
        }
    }
}
