using System;

namespace Privatra.Comm.Projector.PjHttp
{
    /// <summary>
    /// Power state ("QPW"): "000" standby, "001" on, "002" warming up, "003" cooling down.
    /// </summary>
    public class PowerInfoQuery : PjHttpMisCommandBase
    {
        public enum PowerStates
        {
            Unknown = -1,
            Standby = 0,
            ON = 1,
            WARM_UP = 2,
            COOL_DOWN = 3,
            OFF = Standby,
        }

        private PowerStates _powerState = PowerStates.Unknown;
        public PowerStates PowerState { get { return _powerState; } }

        public override string GetCommandBody()
        {
            return "QPW";
        }

        public override bool OnSetMisResponse(string misResponse)
        {
            int value;
            if (!int.TryParse(misResponse, out value) || value < 0 || value > 3)
            {
                _powerState = PowerStates.Unknown;
                return false;
            }
            _powerState = (PowerStates)value;
            return true;
        }
    }

    /// <summary>
    /// Power state of the light source control ("Q$S"): "0" standby, "1" warming up, "2" on,
    /// "3" cooling down.
    /// </summary>
    public class PowerInfo1Query : PjHttpMisCommandBase
    {
        public enum PowerStates
        {
            Unknown = -1,
            Standby = 0,
            WarmUp = 1,
            On = 2,
            CoolDown = 3,
        }

        private PowerStates _powerState = PowerStates.Unknown;
        public PowerStates PowerState { get { return _powerState; } }

        public override string GetCommandBody()
        {
            return "Q$S";
        }

        public override bool OnSetMisResponse(string misResponse)
        {
            int value;
            if (!int.TryParse(misResponse, out value) || value < 0 || value > 3)
            {
                _powerState = PowerStates.Unknown;
                return false;
            }
            _powerState = (PowerStates)value;
            return true;
        }
    }

    /// <summary>
    /// Base of the commands whose reply echoes the command; Response keeps the reply.
    /// </summary>
    public abstract class PjHttpControlCommandBase : PjHttpMisCommandBase
    {
        private string _response = string.Empty;
        public string Response { get { return _response; } }

        public override bool OnSetMisResponse(string misResponse)
        {
            _response = misResponse;
            return misResponse == GetCommandBody();
        }
    }

    /// <summary>
    /// Power on ("PON").
    /// </summary>
    public class PowerOnQuery : PjHttpControlCommandBase
    {
        public override string GetCommandBody()
        {
            return "PON";
        }
    }

    /// <summary>
    /// Power off ("POF").
    /// </summary>
    public class PowerOffQuery : PjHttpControlCommandBase
    {
        public override string GetCommandBody()
        {
            return "POF";
        }
    }

    /// <summary>
    /// AV mute state ("QSH"): "0" off, "1" on.
    /// </summary>
    public class AvMuteInfoQuery : PjHttpMisCommandBase
    {
        public enum AvMuteStatus
        {
            Unknown = -1,
            AV_MUTE_OFF = 0,
            AV_MUTE_ON = 1,
        }

        private AvMuteStatus _avMuteState = AvMuteStatus.Unknown;
        public AvMuteStatus AvMuteState { get { return _avMuteState; } }

        public override string GetCommandBody()
        {
            return "QSH";
        }

        public override bool OnSetMisResponse(string misResponse)
        {
            switch (misResponse)
            {
                case "0": _avMuteState = AvMuteStatus.AV_MUTE_OFF; return true;
                case "1": _avMuteState = AvMuteStatus.AV_MUTE_ON; return true;
                default: _avMuteState = AvMuteStatus.Unknown; return false;
            }
        }
    }

    /// <summary>
    /// AV mute on (Mode 1) or off (Mode 0) ("OSH:n").
    /// </summary>
    public class AvMuteControlQuery : PjHttpControlCommandBase
    {
        public int Mode { get; set; }

        public override string GetCommandBody()
        {
            return string.Format("OSH:{0}", Mode);
        }
    }

    /// <summary>
    /// AV mute state of a flat panel ("QVX:AMTI1"): 0 off, 1 video, 2 audio, 3 both.
    /// </summary>
    public class FPAvMuteInfoQuery : PjHttpMisCommandBase
    {
        public enum AvMuteStatus
        {
            Unknown = -1,
            OFF = 0,
            VIDEO_MUTE = 1,
            AUDIO_MUTE = 2,
            VIDEO_AUDIO_MUTE = 3,
        }

        private const string REQ_KEY = "AMTI1";

        private AvMuteStatus _avMuteState = AvMuteStatus.Unknown;
        public AvMuteStatus AvMuteState { get { return _avMuteState; } }

        public override string GetCommandBody()
        {
            return "QVX:" + REQ_KEY;
        }

        public override bool OnSetMisResponse(string misResponse)
        {
            string value;
            int mode;
            if (!getKeyValue(misResponse, REQ_KEY, out value) || !int.TryParse(value, out mode) || mode < 0 || mode > 3)
            {
                _avMuteState = AvMuteStatus.Unknown;
                return false;
            }
            _avMuteState = (AvMuteStatus)mode;
            return true;
        }
    }

    /// <summary>
    /// Sets the AV mute of a flat panel ("VXX:AMTI1=n", n as in FPAvMuteInfoQuery).
    /// </summary>
    public class FPAvMuteControlQuery : PjHttpControlCommandBase
    {
        public int Mode { get; set; }

        public override string GetCommandBody()
        {
            return string.Format("VXX:AMTI1={0}", Mode);
        }
    }
}
