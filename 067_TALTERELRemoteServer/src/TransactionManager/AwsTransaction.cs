/*
 * Pairs a session id with one command and passes on the command's completion. Execute subscribes
 * to the command's CommandFinished before running it, and the handler unsubscribes and raises
 * TransactionFinished. A transaction without a command reports Terminate and finished, and signals
 * completion at once from Execute.
 */
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteServer.Command;
using System;

namespace TALTEREL.RemoteServer.TransactionManager
{
    public class AwsTransaction
    {
        private Guid _session_id;
        private CommandBase _command;
        public Guid SessionId { get { return _session_id; } }
        public CommandBase Command { get { return _command; } }
        public InvokeState State
        {
            get
            {
                if (_command == null)
                {
                    return InvokeState.Terminate;
                }
                else
                {
                    return _command.State;
                }
            }
        }
        public bool IsFinished
        {
            get
            {
                if (_command == null)
                {
                    return true;
                }
                else
                {
                    return _command.IsFinished;
                }
            }
        }

        public event TransactionFinishedEventHandler TransactionFinished;


        public AwsTransaction(Guid session_id,CommandBase cmd)
        {
            _session_id = session_id;
            _command = cmd;
        }

        public ErrorId Execute()
        {
            if (_command != null)
            {
                // Subscribed before Execute runs, so a completion raised during Execute is still
                // passed on.
                _command.CommandFinished += new CommandFinishedEventHandler(commandFinished);
                return _command.Execute();
            }
            // With no command, listeners are told it finished before the error is returned.
            invokeTransactionFinished();
            return ErrorId.NG_SystemError;
        }


        private void commandFinished(CommandBase cmd)
        {
            // A new delegate built from the same instance method compares equal to the one added,
            // so this removes the original subscription.
            cmd.CommandFinished -= new CommandFinishedEventHandler(commandFinished);
            invokeTransactionFinished();
        }

        private void invokeTransactionFinished()
        {
            if (TransactionFinished != null)
            {
                TransactionFinished(this);
            }
        }
    }
}
