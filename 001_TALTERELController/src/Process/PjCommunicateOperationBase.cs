/*
 * Base class for one-shot projector operations. The constructor stores the device. Start creates
 * the communicator through an overridable factory, runs the subclass's Execute and returns the
 * ErrorId that Execute left in _result. The helpers send a single CommandDefinition and read its
 * reply property through reflection. They map the result with the protocol-aware
 * CommResultToErrorId, so an NTCONTROL or HTTP timeout is reported as "not supported".
 */
using System;
using System.Collections.Generic;

using TALTEREL.ProjectorInformation;
using Privatra.Comm.Projector;
using TALTEREL.ModelInformation;

namespace TALTEREL.Controller.Process
{
    /// <summary>
    /// Represents base class for opreation for projector.
    /// </summary>
    internal abstract class PjCommunicateOperationBase
    {
        #region "Protected Property"

        /// <summary>
        /// Gets the communicator for projector.
        /// </summary>
        /// <remarks>
        /// Gets null until setup processing is finished.
        /// </remarks>
        protected ProjectorCommunication _pjCom;

        /// <summary>
        /// Gets the projector
        /// </summary>
        protected DeviceInfoBase _projector;

        /// <summary>
        /// Execute reports its outcome here. Start returns this value.
        /// </summary>
        protected ErrorId _result;

        #endregion

        #region "Constructors"

        public PjCommunicateOperationBase(DeviceInfoBase projector)
        {
            if (projector == null) { throw new ArgumentNullException(); }

            this._projector = projector;
        }

        #endregion

        #region "Public Method"

        public ErrorId Start()
        {
            try
            {
                // Subclasses can reassign _projector, so it is checked again at each start.
                if (this._projector == null) { throw new InvalidOperationException(); }

                // The communicator is created anew on each Start and is what the send helpers use.
                _pjCom = createDeviceCommunication();

                this.Execute();
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);

                // An earlier specific error is kept. Only a result that still reads E_OK is
                // changed to ERR_UNKNOWN, so a thrown exception is never reported as success.
                if (this._result == ErrorId.E_OK)
                {
                    this._result = ErrorId.ERR_UNKNOWN;
                }
            }

            return this._result;
        }

        #endregion

        #region "Protected Method"

        protected abstract void Execute();

        protected virtual ProjectorCommunication createDeviceCommunication()
        {
            return new ProjectorCommunication(_projector.IpAddress,
                                              _projector.UserName,
                                              _projector.Password,
                                              _projector.PJLinkPassword,
                                              ConfigManager.Instance.AdvanceWarningConfig.General.NtControlPortNumber,
                                              this._projector.ModelName);
        }

        /// <summary>
        /// Sends given commandDefinition to projector.
        /// </summary>
        /// <param name="commandDef">Command definition</param>
        /// <param name="response">Command response. if error is occured in communication, getting value is null.</param>
        /// <param name="comm">Communicator</param>
        /// <returns>Command communication result.</returns>
        protected CommResult SendCommand(CommandDefinition commandDef, out object response, out CommBase comm)
        {
            response = null;
            comm = null;

            // A command that cannot be created returns ERR_INVALID_PARAM without contacting the
            // device and leaves comm null.
            List<CommandBase> comms = new List<CommandBase>() { PjCommUtility.CreateCommandBase(commandDef) };
            if (comms[0] == null)
            {
                return CommResult.ERR_INVALID_PARAM;
            }

            CommResult ret = this._pjCom.SendCommands(comms, out comm);

            try
            {
                // The reply property is read whatever the send result was. If reading it throws,
                // response stays null.
                response = comms[0].GetType().GetProperty(commandDef.ResponseProperty).GetValue(comms[0], null);
            }
            catch
            { }

            return ret;
        }

        protected ErrorId getCommandResponse(CommandDefinition commDef, out string responseStr)
        {
            object responseObj = null;
            CommBase comm;
            ErrorId ret = PjCommUtility.CommResultToErrorId(SendCommand(commDef, out responseObj, out comm), comm);

            // A reply that is not a string becomes null, which callers treat as an empty answer.
            responseStr = responseObj as string;
            return ret;
        }
        
        protected ErrorId getCommandResponse(CommandDefinition commDef, out object responseObj)
        {
            CommBase comm;
            return PjCommUtility.CommResultToErrorId(SendCommand(commDef, out responseObj, out comm), comm);
        }

        #endregion
    }
}
