/*
 * Holds the result and run state shared by every command, and declares the hooks that derived
 * commands override. startProccess, postProccess and errorPostProccess do the work, while
 * addEventHandler and removeEventHandler manage the completion event. Execute here only returns
 * ERR_UNKNOWN; derived classes drive the hooks and raise CommandFinished through
 * invokeCommandFinished.
 */
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.RemoteServer.Command
{
    public class CommandBase
    {
        #region member
        private ErrorId _errorId;
        private InvokeState _state;
        #endregion

        #region property
        public ErrorId Error
        {
            get { return _errorId; }
            set { _errorId = value; }
        }
        public InvokeState State
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// True only for the two end states, Success and Fail; any other state counts as
        /// unfinished.
        /// </summary>
        public bool IsFinished
        {
            get
            {
                return _state == InvokeState.Success || _state == InvokeState.Fail;
            }
        }
        #endregion

        #region constructor
        protected CommandBase()
        {
            // A command starts with ERR_UNKNOWN until a run sets a real result.
            _errorId = ErrorId.ERR_UNKNOWN;
        }
        #endregion

        #region method
        public virtual ErrorId Execute()
        {
            return ErrorId.ERR_UNKNOWN;
        }

        /// <summary>
        /// Writes Error into the caller's info and forces its State to Fail on any error. On
        /// ERR_NONE, info.State is left as the caller set it.
        /// </summary>
        public virtual void SetResultInfo(ref QueryStateInfo info)
        {
            info.Result = this.Error;
            if (this.Error != ErrorId.ERR_NONE)
            {
                info.State = InvokeState.Fail;
            }
        }
        #endregion

        #region protected method
        protected virtual ErrorId startProccess()
        {
            return ErrorId.ERR_NONE;
        }
        protected virtual ErrorId postProccess()
        {
            return ErrorId.ERR_NONE;
        }
        protected virtual void errorPostProccess()
        {
        }

        protected virtual void addEventHandler()
        {
        }
        protected virtual void removeEventHandler()
        {
        }
        #endregion

        #region event

        public event CommandFinishedEventHandler CommandFinished;

        protected void invokeCommandFinished()
        {
            // Checked for null because an event with no subscribers has no delegate to call.
            if (CommandFinished != null)
            {
                CommandFinished(this);
            }
        }

        #endregion
    }

    public delegate void CommandFinishedEventHandler(CommandBase cmd);
}
