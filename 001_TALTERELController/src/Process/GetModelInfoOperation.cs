/*
 * Finds out which model a projector is and replaces the operation's device object with one built
 * for that model. It first tries the MIS model name query, but only when both the user name and
 * the password are set. It falls back to the PJLink model name query when that leaves the name
 * empty. Callers read the new device from DeviceInfo and read IsMisCommandSuccessful to learn
 * which path supplied the name.
 */
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using Privatra.Comm.Projector;
using Privatra.Comm.Projector.PjHttp;

using TALTEREL.Definition;

namespace TALTEREL.Controller.Process
{
    internal class GetModelInfoOperation : PjCommunicateOperationBase
    {
        #region "Public Property"

        /// <summary>
        /// After Execute this returns the device object created from the detected model name, not
        /// the one passed to the constructor.
        /// </summary>
        public DeviceInfoBase DeviceInfo
        { get { return this._projector; } }

        /// <summary>
        /// This is set only when the MIS query produced a non-empty model name.
        /// </summary>
        public bool IsMisCommandSuccessful { get; private set; }

        #endregion

        #region "Constructors"

        public GetModelInfoOperation(DeviceInfoBase projector)
            : base(projector)
        { }

        #endregion

        #region "Protected Method"

        protected override void Execute()
        {
            string modelName = string.Empty;

            if ((!string.IsNullOrEmpty(this._projector.UserName) &&
                 !string.IsNullOrEmpty(this._projector.Password))
                )
            {
                this._result = getCommandResponse(DefinitionManager.Instance.GetModelNameMisCommand(), out modelName);
                // A forbidden answer means the credentials were rejected, so the PJLink fallback
                // is skipped. Other MIS failures still fall through to PJLink when the name stays
                // empty.
                if (_result == ErrorId.E_LIB_PJC_FORBIDDEN)
                {
                    // User/Password is invalid.
                    return;
                }
            }

            if (string.IsNullOrEmpty(modelName))
            {
                // This also covers devices with no credentials set, for which the MIS query is
                // never sent.
                this._result = getCommandResponse(DefinitionManager.Instance.GetModelNamePJLinkCommand(), out modelName);
                if (this._result != ErrorId.E_OK)
                {
                    return;
                }
            }
            else
            {
                this.IsMisCommandSuccessful = true;
            }

            // The device is replaced before the model type is checked, so DeviceInfo holds the new
            // object even when E_PJC_UNSUPPORTED_MODEL is returned.
            this._projector = DefinitionManager.Instance.CreateDeviceInfo(this._projector.IpAddress,
                                                                          this._projector.UserName,
                                                                          this._projector.Password,
                                                                          this._projector.PJLinkPassword,
                                                                          modelName);

            if (ModelDefinitionType.Unknown == this._projector.ModelType)
            {
                _result = ErrorId.E_PJC_UNSUPPORTED_MODEL;
                return;
            }
        }

        #endregion
    }
}
