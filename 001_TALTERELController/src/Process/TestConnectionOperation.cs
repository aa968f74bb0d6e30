/*
 * Tests a connection by reading a small set of internal data items from the projector in one
 * batch. It first builds the commands with UpdateInfoOperation from the device's matching
 * InternalDataList entries, sends them, logs them and stores the replies. It then checks the
 * self-diagnosis value and copies the model name, device name and power state into the device's
 * properties, marking it as set up. Subclasses change the requested items, the self-diagnosis
 * check and the device name conversion through the virtual members.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Privatra.Comm.Projector;

using TALTEREL.Controller.Process.PjCommunicate;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process
{
    /// <summary>
    /// Test connection operation for HTTP model
    /// </summary>
    /// <remarks>
    /// There may be inherited class of this class for PJLink only model.
    /// TestConnectionPjLinkModelOperation is an example.
    /// </remarks>
    internal class TestConnectionOperation : PjCommunicateOperationBase
    {
        #region "Private Member"

        /// <summary>
        /// These are the items read for a non-PJLink model. SelfDiag is included because
        /// CheckSelfDiagData requires it.
        /// </summary>
        private static InternalDataId[] targetDatas = new InternalDataId[]
        {
            InternalDataId.ModelName, InternalDataId.DeviceName, InternalDataId.Power, InternalDataId.SelfDiag
        };

        #endregion

        #region "Protected Property"

        protected virtual InternalDataId[] _TargetDatas
        {
            get
            {
                return targetDatas;
            }
        }

        #endregion

        #region "Constructors"

        public TestConnectionOperation(DeviceInfoBase projector)
            : base(projector)
        { }

        #endregion

        #region "Protected Method"

        protected override void Execute()
        {
            // Only entries whose Id is in the target list are updated. An item missing from
            // InternalDataList is simply not requested.
            UpdateInfoOperation update = new UpdateInfoOperation(this._projector.InternalDataList.FindAll(item =>
            {
                return _TargetDatas.Contains(item.Id);
            }));
            List<CommandBase> commandBase = update.CreateCommand(this._projector);

            CommResult commResult = this._pjCom.SendCommands(commandBase);
            PjCommLogger.WritePjCommunicateLog(this._projector, commResult, commandBase);

            // The one-argument mapping is used, so a timeout gives ERR_PJC_TIMEOUT whatever the
            // protocol.
            this._result = PjCommUtility.CommResultToErrorId(commResult);
            if (this._result != ErrorId.E_OK)
            {
                return;
            }

            // The replies are stored first, so the checks below read fresh values.
            update.Update(this._projector, commandBase);

            this._result = CheckSelfDiagData();
            if (this._result != ErrorId.E_OK)
            {
                return;
            }

            // Updates projector property.
            this.UpdateProjectorProperty();
        }

        protected virtual ErrorId CheckSelfDiagData()
        {
            // If SelfDiagData exists but its Value is null, ToString throws. Start then changes
            // the E_OK set above into ERR_UNKNOWN.
            if (this._projector.SelfDiagData == null ||
                 string.IsNullOrEmpty(this._projector.SelfDiagData.Value.ToString()))
            {
                return ErrorId.E_PJC_NO_SELF_DIAG;
            }
           
            return ErrorId.E_OK;
        }

        protected virtual void UpdateProjectorProperty()
        {
            try
            {
                // Find returns null for a missing entry, which throws here. The catch then reports
                // ERR_UNKNOWN, and any property already assigned stays changed.
                this._projector.ModelName = _projector.InternalDataList.Find(item =>
                {
                    return item.Id == InternalDataId.ModelName;
                }).Value as string;

                this._projector.Name = _projector.InternalDataList.Find(item =>
                {
                    return item.Id == InternalDataId.DeviceName;
                }).Value as string;

                this._projector.Status.PowerStatus = PjCommUtility.ConvertPowerStatus(_projector.InternalDataList.Find(item =>
                {
                    return item.Id == InternalDataId.Power;
                }).Value);

                // The device is marked as set up and its connection warnings are cleared only
                // after all three values were read.
                this._projector.Status.ConnectStatus = ProjectorConnectStatus.SettingCompleted;
                this._projector.ConnectWarningStatus.Reset();
                // This runs after ModelName and Name were assigned, so the conversion sees the
                // newly read values.
                this._projector.Name = this.ConvertDeviceName(this._projector);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                this._result = ErrorId.ERR_UNKNOWN;
            }
        }

        protected virtual string ConvertDeviceName(DeviceInfoBase device)
        {
            return device.Name;
        }

        #endregion
    }
}
