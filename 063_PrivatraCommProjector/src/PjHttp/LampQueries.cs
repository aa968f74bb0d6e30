using System;

namespace Privatra.Comm.Projector.PjHttp
{
    /// <summary>Lamp 1 and 2 states ("QVX:LSTI1", "KEY=lamp1/lamp2").</summary>
    public class LampStatusQuery : PjHttpKeyQueryBase
    {
        private string _lamp1Status = string.Empty;
        private string _lamp2Status = string.Empty;

        public string Lamp1Status { get { return _lamp1Status; } }
        public string Lamp2Status { get { return _lamp2Status; } }

        public LampStatusQuery() : base("LSTI1") { }

        protected override bool onSetValue(string value)
        {
            string[] items = value.Split('/');
            if (items.Length < 2)
            {
                return false;
            }
            _lamp1Status = items[0];
            _lamp2Status = items[1];
            return true;
        }
    }

    /// <summary>Light source mode ("QVX:LPMI1").</summary>
    public abstract class LampModeQueryBase : PjHttpKeyQueryBase
    {
        public string LampMode { get { return _value; } }
        protected LampModeQueryBase() : base("LPMI1") { }
    }

    /// <summary>Lamp select ("QSL").</summary>
    public abstract class LampSelectQueryBase : PjHttpPlainQueryBase
    {
        public string LampSelect { get { return _value; } }
        protected LampSelectQueryBase() : base("QSL") { }
    }

    /// <summary>Lamp power, extended form ("QVX:LPWI1").</summary>
    public abstract class LampPowerExtensibleQueryBase : PjHttpKeyQueryBase
    {
        public string LampPower { get { return _value; } }
        protected LampPowerExtensibleQueryBase() : base("LPWI1") { }
    }

    /// <summary>Lamp power ("QLP").</summary>
    public class LampPowerQuery : PjHttpPlainQueryBase
    {
        public string LampPower { get { return _value; } }
        public LampPowerQuery() : base("QLP") { }
    }

    /// <summary>Lamp power state ("QVX:LPSI1").</summary>
    public class LampPowerStateQuery : PjHttpKeyQueryBase
    {
        public string LampPowerState { get { return _value; } }
        public LampPowerStateQuery() : base("LPSI1") { }
    }

    /// <summary>Run time of light source LampNo ("QVX:LTMIn", hours).</summary>
    public class LampOpeTimeQuery : PjHttpKeyQueryBase
    {
        private int _lampNo = 1;

        public int LampNo { get { return _lampNo; } set { _lampNo = value; _reqKey = "LTMI" + value; } }
        public string OpeTime { get { return _value; } }

        public LampOpeTimeQuery() : base("LTMI1") { }
    }

    /// <summary>Run time of light source 1 ("QVX:LTMI1", hours).</summary>
    public class LampOpeTime1Query : PjHttpKeyQueryBase
    {
        public string LightDevice1Runtime { get { return _value; } }
        public LampOpeTime1Query() : base("LTMI1") { }
    }

    /// <summary>Run time of light source 2 ("QVX:LTMI2", hours).</summary>
    public class LampOpeTime2Query : PjHttpKeyQueryBase
    {
        public string LightDevice2Runtime { get { return _value; } }
        public LampOpeTime2Query() : base("LTMI2") { }
    }

    /// <summary>
    /// Base of the binary queries answered with the command's bytes (ETX left out) followed by
    /// big-endian 32-bit values.
    /// </summary>
    public abstract class PjHttpUInt32QueryBase : PjHttpBinCommandBase
    {
        /// <summary>
        /// Reads count values after the echoed command; false when the reply is not the
        /// command's or is too short.
        /// </summary>
        protected bool readValues(byte[] response, int count, out uint[] values)
        {
            values = null;
            byte[] command = FromHex(GetCommandBody());
            int head = command.Length - 1;
            if (response.Length < head + count * 4 + 1)
            {
                return false;
            }
            for (int i = 0; i < head; i++)
            {
                if (response[i] != command[i])
                {
                    return false;
                }
            }
            values = new uint[count];
            for (int i = 0; i < count; i++)
            {
                values[i] = bytesToUInt32(response, head + i * 4);
            }
            return true;
        }
    }

    /// <summary>Remaining time of lamp LampNo (1 to 4; "0200fb9303" ...).</summary>
    public class LampRemainTimeQuery : PjHttpUInt32QueryBase
    {
        private static readonly string[] COMMANDS = { "0200fb9303", "0200fb9403", "0200fbd403", "0200fbd603" };

        private uint _remain = 0;

        public int LampNo { get; set; } = 1;
        public uint Remain { get { return _remain; } }

        public override string GetCommandBody()
        {
            return COMMANDS[LampNo - 1];
        }

        public override bool OnSetBinResponse(byte[] response)
        {
            uint[] values;
            if (!readValues(response, 1, out values))
            {
                return false;
            }
            _remain = values[0];
            return true;
        }
    }

    /// <summary>Warning, shutdown and life hours of lamp LampNo (1 to 4; "0200fb9503" ...).</summary>
    public class LampWarningAndShutdownTimeQuery : PjHttpUInt32QueryBase
    {
        private static readonly string[] COMMANDS = { "0200fb9503", "0200fb9603", "0200fb9703", "0200fb9803" };

        private uint _lampWarningHour = 0;
        private uint _lampErrorHour = 0;
        private uint _lampLifeTime = 0;

        public int LampNo { get; set; } = 1;
        public uint LampWarningHour { get { return _lampWarningHour; } }
        public uint LampErrorHour { get { return _lampErrorHour; } }
        public uint LampLifeTime { get { return _lampLifeTime; } }

        public override string GetCommandBody()
        {
            return COMMANDS[LampNo - 1];
        }

        public override bool OnSetBinResponse(byte[] response)
        {
            uint[] values;
            if (!readValues(response, 3, out values))
            {
                return false;
            }
            _lampWarningHour = values[0];
            _lampErrorHour = values[1];
            _lampLifeTime = values[2];
            return true;
        }
    }

    /// <summary>
    /// Usage counters of lamp LampNo (1 to 4; "02008e0103" ...): low and high used time, set used
    /// time, power-on count and lamp-on count.
    /// </summary>
    public class LampUsedTimeQuery : PjHttpUInt32QueryBase
    {
        private static readonly string[] COMMANDS = { "02008e0103", "02008e0203", "02008e0403", "02008e0503" };

        private uint[] _values = new uint[5];

        public int LampNo { get; set; } = 1;
        public uint LowUsedTime { get { return _values[0]; } }
        public uint HighUsedTime { get { return _values[1]; } }
        public uint SetUsedTime { get { return _values[2]; } }
        public uint PowerOnCount { get { return _values[3]; } }
        public uint LampOnCount { get { return _values[4]; } }

        public override string GetCommandBody()
        {
            return COMMANDS[LampNo - 1];
        }

        public override bool OnSetBinResponse(byte[] response)
        {
            uint[] values;
            if (!readValues(response, 5, out values))
            {
                return false;
            }
            _values = values;
            return true;
        }
    }

    /// <summary>
    /// Used hours of lamp LampNo converted to the normal mode: lamps 1 and 2 from "02008e0303",
    /// lamps 3 and 4 from "02008e0603".
    /// </summary>
    public class LampUsedTimeConversionQuery : PjHttpUInt32QueryBase
    {
        private string _lampHour = string.Empty;

        public int LampNo { get; set; } = 1;
        public string LampHour { get { return _lampHour; } }

        public override string GetCommandBody()
        {
            return LampNo <= 2 ? "02008e0303" : "02008e0603";
        }

        public override bool OnSetBinResponse(byte[] response)
        {
            uint[] values;
            if (!readValues(response, 2, out values))
            {
                return false;
            }
            _lampHour = values[(LampNo - 1) % 2].ToString();
            return true;
        }
    }

    /// <summary>
    /// Used hours of lamps 1 and 2, set used time and power-on count ("02008e0303").
    /// </summary>
    public class UsedTimeQuery : PjHttpBinCommandBase
    {
        protected uint _lamp1Time = 0;
        protected uint _lamp2Time = 0;
        protected uint _setUsedTime = 0;
        protected uint _powerOnCount = 0;

        public uint Lamp1Time { get { return _lamp1Time; } }
        public uint Lamp2Time { get { return _lamp2Time; } }
        public uint SetUsedTime { get { return _setUsedTime; } }
        public uint PowerOnCount { get { return _powerOnCount; } }

        public override string GetCommandBody()
        {
            return "02008e0303";
        }

        public override bool OnSetBinResponse(byte[] response)
        {
            if (response.Length < 21 || response[2] != 0x8e || response[3] != 0x03)
            {
                return false;
            }
            _lamp1Time = bytesToUInt32(response, 4);
            _lamp2Time = bytesToUInt32(response, 8);
            _setUsedTime = bytesToUInt32(response, 12);
            _powerOnCount = bytesToUInt32(response, 16);
            return true;
        }
    }

    /// <summary>
    /// Self-diagnosis ("0200fe03"). The reply is STX, 00, FE, the diagnosis bytes and ETX;
    /// SelfDiagnoses is the diagnosis as hex text.
    /// </summary>
    public class SelfDiagnosisQuery : PjHttpBinCommandBase
    {
        protected string _selfDiagnoses = string.Empty;

        public string SelfDiagnoses { get { return _selfDiagnoses; } }

        public override string GetCommandBody()
        {
            return "0200fe03";
        }

        public override bool OnSetBinResponse(byte[] response)
        {
            if (!checkFormat(response))
            {
                return false;
            }
            _selfDiagnoses = bytesToSelfDiagnoses(response, 3, response.Length - 4);
            return true;
        }

        /// <summary>
        /// True when the reply is a self-diagnosis frame.
        /// </summary>
        protected bool checkFormat(byte[] response)
        {
            return response != null && response.Length >= 5 && response[0] == STX && response[2] == 0xfe
                && response[response.Length - 1] == ETX;
        }

        /// <summary>
        /// Hex text of count diagnosis bytes from start.
        /// </summary>
        protected string bytesToSelfDiagnoses(byte[] response, int start, int count)
        {
            count = Math.Min(count, response.Length - 1 - start);
            byte[] bytes = new byte[count];
            Array.Copy(response, start, bytes, 0, count);
            return ToHex(bytes);
        }
    }

    /// <summary>
    /// Self-diagnosis of _bitCount bits ("QVX:ERRS1", answered "KEY=hex text").
    /// </summary>
    public class SelfDiagnosisQueryBase : PjHttpKeyQueryBase
    {
        protected int _bitCount = 64;

        public string SelfDiagnoses { get { return _value; } }

        public SelfDiagnosisQueryBase() : base("ERRS1") { }

        protected override bool onSetValue(string value)
        {
            if (value.Length < _bitCount / 4)
            {
                return false;
            }
            foreach (char c in value)
            {
                if (!Uri.IsHexDigit(c))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
