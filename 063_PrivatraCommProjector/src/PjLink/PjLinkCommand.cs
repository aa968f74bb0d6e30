namespace Privatra.Comm.Projector.PjLink
{
    /// <summary>
    /// Base of the PJLink class 1 commands ("%1POWR ?" + CR). The reply is "%1POWR=param" + CR;
    /// "ERR1" to "ERR4" are the device's error answers.
    /// </summary>
    public abstract class PjLinkCommand : CommandBase
    {
        /// <summary>
        /// The device's answer to a command.
        /// </summary>
        public enum ResultCode
        {
            Ok,
            Undefined,
            ParamError,
            Busy,
            Abnormal,
        }

        protected const string RES_OK = "OK";
        protected const string RES_UNDEFINED = "ERR1";
        protected const string RES_PARAMERROR = "ERR2";
        protected const string RES_BUSY = "ERR3";
        protected const string RES_ABNORMAL = "ERR4";

        private const string COMMAND_HEADER = "%1";
        private const string COMMAND_END = "\r";

        protected ResultCode _result = ResultCode.Ok;

        private string _commandString = string.Empty;
        private string _commandName = string.Empty;

        /// <summary>
        /// The command as sent, header and CR included.
        /// </summary>
        internal string CommandString { get { return _commandString; } }

        /// <summary>
        /// Makes the command from its body, e.g. "POWR ?".
        /// </summary>
        protected void makeCommandString(string command)
        {
            _commandName = command.Substring(0, 4);
            _commandString = COMMAND_HEADER + command + COMMAND_END;
        }

        /// <summary>
        /// Checks the reply's parameter for an error answer. True when it is not one.
        /// </summary>
        protected abstract bool checkResultCode(string param);

        /// <summary>
        /// Reads the reply's parameter into the command's values.
        /// </summary>
        protected virtual bool onSetResParam(string param)
        {
            return true;
        }

        /// <summary>
        /// Takes in a reply line (CR removed). False when it is not the reply to this command.
        /// </summary>
        internal bool SetResponse(string line)
        {
            ResetResult();
            if (line == null || line.Length < 7 || line[0] != '%' || line[6] != '='
                || string.Compare(line.Substring(2, 4), _commandName, true) != 0)
            {
                return false;
            }
            string param = line.Substring(7);
            if (checkResultCode(param))
            {
                _valid = onSetResParam(param);
            }
            return true;
        }
    }

    /// <summary>
    /// Reads the other-information text ("INFO ?"), which carries the main and network micon
    /// versions, each after its prefix, separated by spaces.
    /// </summary>
    public class OtherInfoCommandForPJ : PjLinkInfoCommand
    {
        protected string _mainMiconVersionPrefix = "MAIN:";
        protected string _networkMiconVersionPrefix = "NET:";

        private string _mainMiconVersion = string.Empty;
        private string _networkMiconVersion = string.Empty;

        public string MainMiconVersion { get { return _mainMiconVersion; } }
        public string NetworkMiconVersion { get { return _networkMiconVersion; } }

        public OtherInfoCommandForPJ()
        {
            makeCommandString("INFO ?");
        }

        protected override bool onSetResParam(string param)
        {
            foreach (string item in param.Split(' '))
            {
                if (item.StartsWith(_mainMiconVersionPrefix))
                {
                    _mainMiconVersion = item.Substring(_mainMiconVersionPrefix.Length);
                }
                else if (item.StartsWith(_networkMiconVersionPrefix))
                {
                    _networkMiconVersion = item.Substring(_networkMiconVersionPrefix.Length);
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Power state query ("POWR ?").
    /// </summary>
    public class PowerInfoCommand : PjLinkInfoCommand
    {
        public enum PowerStates
        {
            OFF = 0,
            ON = 1,
            COOL = 2,
            WARM = 3,
        }

        private PowerStates _powerState = PowerStates.OFF;

        public PowerStates PowerState { get { return _powerState; } }

        public PowerInfoCommand()
        {
            makeCommandString("POWR ?");
        }

        protected override bool onSetResParam(string param)
        {
            int value;
            if (!int.TryParse(param, out value) || value < 0 || value > 3)
            {
                return false;
            }
            _powerState = (PowerStates)value;
            return true;
        }
    }

    /// <summary>
    /// AV mute state query ("AVMT ?"): "11" video, "21" audio, "31" both muted; "x0" is off.
    /// </summary>
    public class AvMuteInfoCommand : PjLinkInfoCommand
    {
        public enum AvMuteStates
        {
            AvMuteOff,
            VideoMute,
            AudioMute,
            AvMute,
        }

        private AvMuteStates _avMuteState = AvMuteStates.AvMuteOff;

        public AvMuteStates AvMuteState { get { return _avMuteState; } }

        public AvMuteInfoCommand()
        {
            makeCommandString("AVMT ?");
        }

        protected override bool onSetResParam(string param)
        {
            switch (param)
            {
                case "11": _avMuteState = AvMuteStates.VideoMute; return true;
                case "21": _avMuteState = AvMuteStates.AudioMute; return true;
                case "31": _avMuteState = AvMuteStates.AvMute; return true;
                case "10":
                case "20":
                case "30": _avMuteState = AvMuteStates.AvMuteOff; return true;
                default: return false;
            }
        }
    }

    /// <summary>
    /// Lamp query ("LAMP ?"): pairs of used hours and on/off state, one pair per lamp.
    /// </summary>
    public class LampInfoCommand : PjLinkInfoCommand
    {
        public class LampStatus
        {
            public string Time { get; set; }
            public string Status { get; set; }
        }

        private LampStatus[] _status = null;

        public LampStatus[] Status { get { return _status; } }

        public int Number { get { return _status == null ? 0 : _status.Length; } }

        public LampInfoCommand()
        {
            makeCommandString("LAMP ?");
        }

        protected override bool onSetResParam(string param)
        {
            string[] items = param.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (items.Length == 0 || items.Length % 2 != 0)
            {
                return false;
            }
            var status = new LampStatus[items.Length / 2];
            for (int i = 0; i < status.Length; i++)
            {
                status[i] = new LampStatus() { Time = items[i * 2], Status = items[i * 2 + 1] };
            }
            _status = status;
            return true;
        }
    }
}
