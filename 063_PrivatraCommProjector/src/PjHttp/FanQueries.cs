using System;

namespace Privatra.Comm.Projector.PjHttp
{
    /// <summary>
    /// Base of the fan queries ("QVX:" + header + fan number), answered "KEY=value".
    /// </summary>
    public abstract class FanValueQueryBase : PjHttpKeyQueryBase
    {
        private readonly string _header;

        protected FanValueQueryBase(string header, string fanNo) : base(header + fanNo)
        {
            _header = header;
        }

        protected string fanNoText
        {
            get { return _reqKey.Substring(_header.Length); }
            set { _reqKey = _header + value; }
        }

        protected override bool onSetValue(string value)
        {
            return isUInt(value);
        }
    }

    /// <summary>Speed of fan FanNo ("QVX:FRPSn").</summary>
    public class FanRpmQuery : FanValueQueryBase
    {
        public char FanNo { get { return fanNoText[0]; } set { fanNoText = value.ToString(); } }
        public uint RPM { get { return toUInt(_value); } }
        public FanRpmQuery() : base("FRPS", "1") { }
    }

    /// <summary>Target speed of fan FanNo ("QVX:FTRSn").</summary>
    public class FanTargetRpmQuery : FanValueQueryBase
    {
        public char FanNo { get { return fanNoText[0]; } set { fanNoText = value.ToString(); } }
        public uint RPM { get { return toUInt(_value); } }
        public FanTargetRpmQuery() : base("FTRS", "1") { }
    }

    /// <summary>Rated speed of fan FanNo ("QVX:FRRSn").</summary>
    public class FanRatedRpmQuery : FanValueQueryBase
    {
        public char FanNo { get { return fanNoText[0]; } set { fanNoText = value.ToString(); } }
        public uint RPM { get { return toUInt(_value); } }
        public FanRatedRpmQuery() : base("FRRS", "1") { }
    }

    /// <summary>Warning speed of fan FanNo ("QVX:FWRSn").</summary>
    public class FanWarningRpmQuery : FanValueQueryBase
    {
        public char FanNo { get { return fanNoText[0]; } set { fanNoText = value.ToString(); } }
        public UInt32 RPM { get { return toUInt(_value); } }
        public FanWarningRpmQuery() : base("FWRS", "1") { }
    }

    /// <summary>Voltage of fan FanNo ("QVX:FVLSn").</summary>
    public class FanVoltageQuery : FanValueQueryBase
    {
        public char FanNo { get { return fanNoText[0]; } set { fanNoText = value.ToString(); } }
        public UInt32 FanVoltage { get { return toUInt(_value); } }
        public FanVoltageQuery() : base("FVLS", "1") { }
    }

    /// <summary>Speed of fan FanNo, two-digit numbering ("QVX:FRPXnn").</summary>
    public class FanRpmExtensibleQuery : FanValueQueryBase
    {
        public int FanNo { get { return int.Parse(fanNoText); } set { fanNoText = value.ToString("00"); } }
        public uint RPM { get { return toUInt(_value); } }
        public FanRpmExtensibleQuery() : base("FRPX", "01") { }
    }

    /// <summary>Target speed of fan FanNo, two-digit numbering ("QVX:FTRXnn").</summary>
    public class FanTargetRpmExtensibleQuery : FanValueQueryBase
    {
        public int FanNo { get { return int.Parse(fanNoText); } set { fanNoText = value.ToString("00"); } }
        public uint RPM { get { return toUInt(_value); } }
        public FanTargetRpmExtensibleQuery() : base("FTRX", "01") { }
    }

    /// <summary>Voltage of fan FanNo, two-digit numbering ("QVX:FVLXnn").</summary>
    public class FanVoltageExtensibleQuery : FanValueQueryBase
    {
        public int FanNo { get { return int.Parse(fanNoText); } set { fanNoText = value.ToString("00"); } }
        public uint FanVoltage { get { return toUInt(_value); } }
        public FanVoltageExtensibleQuery() : base("FVLX", "01") { }
    }

    /// <summary>
    /// Fan mode, extended form ("QVX:FMEI" + Argv), answered "KEY=mode/..." with fields
    /// separated by "/".
    /// </summary>
    public abstract class FanModeExtensibleQueryBase : PjHttpKeyQueryBase
    {
        protected string[] _fields = new string[0];

        public char Argv { get { return _reqKey[_reqKey.Length - 1]; } set { _reqKey = "FMEI" + value; } }
        public string FanMode { get { return getField(0); } }

        protected FanModeExtensibleQueryBase() : base("FMEI1") { }

        protected override bool onSetValue(string value)
        {
            _fields = value.Split('/');
            return true;
        }

        protected string getField(int index)
        {
            return index < _fields.Length ? _fields[index] : string.Empty;
        }
    }

    /// <summary>Fan mode with the clog level and quiet fields.</summary>
    public class FanModeExtensibleQuery : FanModeExtensibleQueryBase
    {
        public string CLogLevel { get { return getField(1); } }
        public string Quiet { get { return getField(2); } }
    }

    /// <summary>Fan mode with the altitude field.</summary>
    public class FanModeExtensibleQueryForRZ470 : FanModeExtensibleQueryBase
    {
        public string Alt { get { return getField(1); } }
    }

    /// <summary>
    /// Rotation check of fan FanNo ("0200fbc0nn03"). The reply repeats the command's first five
    /// bytes and then holds the state: 0 none, 1 normal, 2 about to be invalid, 3 invalid.
    /// </summary>
    public class FanRotateInvalidQuery : PjHttpBinCommandBase
    {
        public enum Status
        {
            None = 0,
            Normal = 1,
            BeforeInvalid = 2,
            Invalid = 3,
        }

        private Status _rotateStatus = Status.None;

        public byte FanNo { get; set; } = 1;
        public Status RotateStatus { get { return _rotateStatus; } }

        public override string GetCommandBody()
        {
            return string.Format("0200fbc0{0:x2}03", FanNo);
        }

        public override bool OnSetBinResponse(byte[] response)
        {
            if (response.Length < 7 || response[4] != FanNo || response[5] > 3)
            {
                return false;
            }
            _rotateStatus = (Status)response[5];
            return true;
        }
    }

    /// <summary>
    /// Air filter clog sensor ("0200fbc103"). The reply repeats the command's first four bytes
    /// and then holds the temperature and the threshold (signed 16-bit), the invalid flag, the
    /// fan mode and altitude characters and the clog count (16-bit).
    /// </summary>
    public class FilterClogQuery : PjHttpBinCommandBase
    {
        private int _clogTemperature = 0;
        private int _clogThreshold = 0;
        private bool _isInvalid = false;
        private char _fanmode = '0';
        private string _altitude = string.Empty;
        private string _clogCount = string.Empty;

        public int ClogTemperature { get { return _clogTemperature; } }
        public int ClogThreshold { get { return _clogThreshold; } }
        public bool IsInvalid { get { return _isInvalid; } }
        public char Fanmode { get { return _fanmode; } }
        public string Altitude { get { return _altitude; } }
        public string ClogCount { get { return _clogCount; } }

        public override string GetCommandBody()
        {
            return "0200fbc103";
        }

        public override bool OnSetBinResponse(byte[] response)
        {
            if (response.Length < 14 || response[2] != 0xfb || response[3] != 0xc1)
            {
                return false;
            }
            _clogTemperature = (short)((response[4] << 8) | response[5]);
            _clogThreshold = (short)((response[6] << 8) | response[7]);
            _isInvalid = response[8] != 0;
            _fanmode = (char)response[9];
            _altitude = ((char)response[10]).ToString();
            _clogCount = ((response[11] << 8) | response[12]).ToString();
            return true;
        }
    }
}
