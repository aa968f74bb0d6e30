/*
 * Base for commands that finish through an event. Execute attaches the subclass handler, marks the
 * command Running and starts the work. completeExecute runs either at once when the start fails,
 * or later from the subclass's completion handler. It detaches the handler, runs the success or
 * error post step, sets the final state and raises the finished notification.
 */
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.RemoteServer.Command
{
    public class AsyncCommand : CommandBase
    {
        protected AsyncCommand()
        {
            State = InvokeState.NotYetStarted;
        }

        public override ErrorId Execute()
        {
            // The handler is attached before the work starts, so a completion raised during
            // startProccess is not missed.
            addEventHandler();
            State = InvokeState.Running;
            Error = startProccess();
            if (Error != ErrorId.OK)
            {
                completeExecute(Error);
            }
            return Error;
        }

        protected ErrorId completeExecute(ErrorId error)
        {
            removeEventHandler();
            Error = error;
            if (Error == ErrorId.OK)
            {
                Error = postProccess();
                // Finished is set even when postProccess returns an error, so Error, not State,
                // tells whether the command succeeded.
                State = InvokeState.Finished;
            }
            else
            {
                errorPostProccess();
                State = InvokeState.Terminate;
            }
            invokeCommandFinished();
            return Error;
        }
    }
}
