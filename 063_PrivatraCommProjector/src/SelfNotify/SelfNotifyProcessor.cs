/*
 * Turns a received notification line such as "NVX:ESTI1=+12" into a command object. CreateCommand
 * splits the line on '=', matches the left part against the error, warning and info prefixes, and
 * parses the number after the prefix. It then passes that number and the right part to the
 * matching base class's GetCommand switch. Only error number 1 produces an object: an FPSosCommand
 * that keeps the parameter with any leading sign removed. Every other case gives null, and so does
 * any exception. The event-args class bundles a parsed command with a sender address and a receive
 * time.
 */
using System;

namespace Privatra.Comm.Projector.SelfNotify
{
    public class SelfNotifyCommandFactory
    {
        private const string COMMAND_PREFIX = "NVX:";
        private const string COMMAND_PREFIX_ERROR = "NVX:ESTI";
        private const string COMMAND_PREFIX_WARNING = "NVX:WSTI";
        private const string COMMAND_PREFIX_INFO = "NVX:ISTI";

        /// <summary>
        /// Callers must check for null. It is returned for null input, for input without exactly
        /// one '=', for an unknown prefix or number, and when an exception is thrown.
        /// </summary>
        public static SelfNotifyCommandBase CreateCommand(string recvData)
        {
            try
            {
                string[] splitData = recvData?.Split('=');

                // A missing '=' and more than one '=' both reject the line; for example, "A=B=C"
                // splits into three parts.
                if ((null == splitData) || (2 != splitData.Length))
                {
                    return null;
                }

                string command = splitData[0];
                string parm = splitData[1];

                int commandNo;
                // The error prefix is tried first, then warning, then info. The prefixes differ
                // after "NVX:", so at most one can match.
                if (isValidCommand(command, COMMAND_PREFIX_ERROR, out commandNo))
                {
                    return SelfNotifyErrorCommandBase.GetCommand(commandNo, parm);
                }
                else if (isValidCommand(command, COMMAND_PREFIX_WARNING, out commandNo))
                {
                    return SelfNotifyWarningCommandBase.GetCommand(commandNo, parm);
                }
                else if (isValidCommand(command, COMMAND_PREFIX_INFO, out commandNo))
                {
                    return SelfNotifyInfoCommandBase.GetCommand(commandNo, parm);
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        private static bool isValidCommand(string command, string prefix, out int commandNo)
        {
            commandNo = -1;

            if (command.StartsWith(prefix))
            {
                // Only the text after the prefix is parsed. "NVX:ESTI1" gives 1, while "NVX:ESTI"
                // or "NVX:ESTIx" fails and leaves commandNo at 0.
                if (int.TryParse(command.Substring(prefix.Length), out commandNo))
                {
                    return true;
                }
            }

            return false;
        }
    }

    public class SelfNotifyCommandReceivedEventArgs : EventArgs
    {
        private string _ipAddr;
        public string IPAddress { get { return _ipAddr; } }

        private DateTime _time;
        public DateTime Time { get { return _time; } }

        private SelfNotifyCommandBase _command;
        public SelfNotifyCommandBase Command { get { return _command; } }

        public SelfNotifyCommandReceivedEventArgs(string ipAddr, DateTime time, SelfNotifyCommandBase command)
        {
            _ipAddr = ipAddr;
            _time = time;
            _command = command;
        }
    }

    public class FPSosCommand : SelfNotifyErrorCommandBase
    {
        private string _errorNo;
        public string ErrorNo { get { return _errorNo; } }

        public FPSosCommand(string param)
        {
            // A parameter of "+12" or "-12" is stored as "12".
            _errorNo = removeSign(param);
        }
    }

    public abstract class SelfNotifyErrorCommandBase : SelfNotifyCommandBase
    {
        public static SelfNotifyCommandBase GetCommand(int commandNo, string param)
        {
            switch (commandNo)
            {
                case 1:
                    return new FPSosCommand(param);

                default:
                    return null;
            }
        }
    }

    public abstract class SelfNotifyInfoCommandBase : SelfNotifyCommandBase
    {
        public static SelfNotifyCommandBase GetCommand(int commandNo, string param)
        {
            switch (commandNo)
            {
                // No info number is mapped, so every info notification yields null.
                default:
                    return null;
            }
        }
    }

    public abstract class SelfNotifyCommandBase
    {
        protected string removeSign(string param)
        {
            // Only one leading sign is removed: "--5" becomes "-5".
            if (param.StartsWith("+") || param.StartsWith("-"))
            {
                return param.Substring(1);
            }

            return param;
        }
    }

    public abstract class SelfNotifyWarningCommandBase : SelfNotifyCommandBase
    {
        public static SelfNotifyCommandBase GetCommand(int commandNo, string param)
        {
            switch (commandNo)
            {
                // No warning number is mapped, so every warning notification yields null.
                default:
                    return null;
            }
        }
    }
}
