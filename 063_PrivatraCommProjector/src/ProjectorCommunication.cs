using System;
using System.Collections.Generic;
using System.Threading;

namespace Privatra.Comm.Projector
{
    /// <summary>
    /// Sends a list of commands to one projector, each over its own protocol: PJLink commands
    /// over PJLink (with the PJLink password), NTCONTROL wrappers over the NTCONTROL port, and
    /// web-server queries over HTTP (both with the user name and password).
    /// </summary>
    public class ProjectorCommunication : IDisposable
    {
        private readonly string _ipAddress;
        private readonly string _userName;
        private readonly string _password;
        private readonly string _pjLinkPassword;
        private readonly int _ntControlPort;
        private readonly int _retryCount;
        private readonly int _timeoutRetryCount;
        private readonly int _retryIntervalSeconds;

        private PjLinkCommunication _pjLink;
        private NtControlCommunication _ntControl;
        private PjHttpCommunication _pjHttp;

        public ProjectorCommunication(string ipAddress, string userName, string password, string pjLinkPassword,
            uint ntControlPort, string modelName)
            : this(ipAddress, userName, password, pjLinkPassword, ntControlPort, 0, 0, 0, modelName)
        {
        }

        /// <param name="retryCount">Resends after a failed send.</param>
        /// <param name="timeoutRetryCount">Resends after a send that was not answered in time.</param>
        /// <param name="retryIntervalSeconds">Wait before a resend.</param>
        /// <param name="sessionMaintenance">The caller logs in for session maintenance.</param>
        /// <param name="isSingle">The caller sends the commands one at a time.</param>
        public ProjectorCommunication(string ipAddress, string userName, string password, string pjLinkPassword,
            uint ntControlPort, int retryCount, int timeoutRetryCount, int retryIntervalSeconds, string modelName,
            bool sessionMaintenance = false, bool isSingle = false)
        {
            _ipAddress = ipAddress;
            _userName = userName;
            _password = password;
            _pjLinkPassword = pjLinkPassword;
            _ntControlPort = (int)ntControlPort;
            _retryCount = retryCount;
            _timeoutRetryCount = timeoutRetryCount;
            _retryIntervalSeconds = retryIntervalSeconds;
        }

        public CommResult SendCommands(List<CommandBase> commands)
        {
            CommBase comm;
            return SendCommands(commands, out comm);
        }

        public CommResult SendCommands(List<CommandBase> commands, out CommBase comm)
        {
            return SendCommands(commands, out comm, 0, null);
        }

        /// <summary>
        /// Sends the commands in order. The first failure of a command that is not optional ends
        /// the send; comm is then the connection that failed (otherwise the last one used).
        /// </summary>
        /// <param name="secondsOfTransmissionInterval">Wait between two commands.</param>
        /// <param name="cancel">Stops the send between two commands.</param>
        public CommResult SendCommands(List<CommandBase> commands, out CommBase comm, int secondsOfTransmissionInterval,
            CancellationTokenSource cancel)
        {
            comm = null;
            if (commands == null)
            {
                return CommResult.ERR_INVALID_PARAM;
            }

            for (int i = 0; i < commands.Count; i++)
            {
                if (cancel != null && cancel.IsCancellationRequested)
                {
                    return CommResult.Error;
                }
                if (i > 0 && secondsOfTransmissionInterval > 0)
                {
                    Thread.Sleep(secondsOfTransmissionInterval * 1000);
                }

                CommandBase command = commands[i];
                if (command == null)
                {
                    return CommResult.ERR_INVALID_PARAM;
                }
                command.ResetResult();
                comm = getCommunication(command);
                if (comm == null)
                {
                    return CommResult.ERR_INVALID_PARAM;
                }

                CommResult ret = sendWithRetry(comm, command);
                if (ret != CommResult.SUCCESS && !command.Option)
                {
                    return ret;
                }
            }
            return CommResult.SUCCESS;
        }

        private CommResult sendWithRetry(CommBase comm, CommandBase command)
        {
            int retry = 0;
            int timeoutRetry = 0;
            while (true)
            {
                CommResult ret = comm.Send(command);
                if (ret == CommResult.ERR_SEND && retry < _retryCount)
                {
                    retry++;
                }
                else if (ret == CommResult.ERR_TIMEOUT && timeoutRetry < _timeoutRetryCount)
                {
                    timeoutRetry++;
                }
                else
                {
                    return ret;
                }
                Thread.Sleep(_retryIntervalSeconds * 1000);
            }
        }

        private CommBase getCommunication(CommandBase command)
        {
            if (command is PjLink.PjLinkCommand)
            {
                return _pjLink ?? (_pjLink = new PjLinkCommunication(_ipAddress, _pjLinkPassword));
            }
            if (command is NtControl.NtControlCommandBase)
            {
                return _ntControl ?? (_ntControl = new NtControlCommunication(_ipAddress, _userName, _password, _ntControlPort));
            }
            if (command is PjHttp.PjHttpCommandBase)
            {
                return _pjHttp ?? (_pjHttp = new PjHttpCommunication(_ipAddress, _userName, _password));
            }
            return null;
        }

        public void Dispose()
        {
            if (_pjLink != null) { _pjLink.Close(); }
            if (_ntControl != null) { _ntControl.Close(); }
            if (_pjHttp != null) { _pjHttp.Close(); }
        }
    }
}
