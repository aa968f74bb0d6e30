/*
 * Runs a command as one blocking call by placing startProccess between event subscription and a
 * timed wait, then choosing postProccess or errorPostProccess from the result. Derived classes end
 * the wait from their event handler through completeExecute, which may also set the result.
 */
namespace TALTEREL.RemoteServer.Command
{
    /// <summary>
    /// Turns an event based request into a blocking call: start, wait until the completion event,
    /// then post process; a timeout fails the command.
    /// </summary>
    public class SyncCommand : CommandBase
    {
        /// <summary>
        /// Default wait of 60000 ms (60 s), used by the parameterless constructor.
        /// </summary>
        private int SYNC_COMMAND_DEFAULT_TIME_OUT = 60 * 1000;

        /// <summary>
        /// Set by completeExecute. It both ends the wait and tells Execute that the event arrived.
        /// </summary>
        private bool _isCancelled;
        private int _time_out;

        protected SyncCommand()
        {
            _isCancelled = false;
            _time_out = SYNC_COMMAND_DEFAULT_TIME_OUT;
            this.State = TALTEREL.RemoteInterface.Data.InvokeState.Wait;
        }

        protected SyncCommand(int timeout)
        {
            _isCancelled = false;
            _time_out = timeout;
            this.State = TALTEREL.RemoteInterface.Data.InvokeState.Wait;
        }

        public override ErrorId Execute()
        {
            // Subscribing before startProccess lets the handler catch an event that is raised
            // while the request is being sent.
            addEventHandler();

            // Cleared before each run so that a flag left over from an earlier run does not end
            // the wait at once.
            _isCancelled = false;
            State = TALTEREL.RemoteInterface.Data.InvokeState.Run;

            Error = startProccess();
            // A failed start skips both the wait and errorPostProccess.
            if (Error != ErrorId.ERR_NONE)
            {
                removeEventHandler();
                State = TALTEREL.RemoteInterface.Data.InvokeState.Fail;
                invokeCommandFinished();
                return Error;
            }

            // A wait that ends with no completion event fails the command with ERR_TIMEOUT.
            waitResponse();

            removeEventHandler();
            if (!_isCancelled)
            {
                Error = ErrorId.ERR_TIMEOUT;
            }
            // Error is ERR_NONE here only if the event arrived and the handler left or set
            // ERR_NONE. State becomes Success whatever postProccess returns, while Error carries
            // that return value.
            if (Error == ErrorId.ERR_NONE)
            {
                (this.Error) = postProccess();
                State = TALTEREL.RemoteInterface.Data.InvokeState.Success;
            }
            else
            {
                errorPostProccess();
                State = TALTEREL.RemoteInterface.Data.InvokeState.Fail;
            }

            invokeCommandFinished();
            return Error;
        }

        protected ErrorId completeExecute()
        {
            _isCancelled = true;
            return this.Error;
        }

        protected ErrorId completeExecute(ErrorId error)
        {
            this.Error = error;
            _isCancelled = true;
            return this.Error;
        }

        private void waitResponse()
        {
            // The flag is passed by reference so that a handler setting it during the wait is seen
            // by the sleep loop.
            Utility.SleepWithDoEvents(_time_out, ref _isCancelled);
        }
    }
}
