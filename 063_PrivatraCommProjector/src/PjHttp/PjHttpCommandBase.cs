using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Privatra.Comm.Projector.PjHttp
{
    /// <summary>
    /// Base of the commands sent to the projector's web server. A command body is framed by STX
    /// (0x02) and ETX (0x03) and sent as hex in "cgi-bin/sd95cgi?cm=..."; the reply is the same
    /// framing written as space-separated hex bytes.
    /// </summary>
    public abstract class PjHttpCommandBase : CommandBase
    {
        protected const byte STX = 0x02;
        protected const byte ETX = 0x03;

        private const string SD95CGI_PATH = "cgi-bin/sd95cgi?cm={0}";

        /// <summary>
        /// Returns the command body.
        /// </summary>
        public abstract string GetCommandBody();

        /// <summary>
        /// Returns the whole command, STX and ETX included, as hex text.
        /// </summary>
        internal abstract string GetCommandHex();

        /// <summary>
        /// Takes in a reply frame (STX ... ETX). Returns false when it could not be read.
        /// </summary>
        internal abstract bool SetResponse(byte[] response);

        /// <summary>
        /// Path and query of the request, relative to the device's address.
        /// </summary>
        internal virtual string GetRequestPath()
        {
            return string.Format(SD95CGI_PATH, GetCommandHex());
        }

        /// <summary>
        /// Takes in the body of the web server's answer.
        /// </summary>
        internal virtual bool SetHttpResponse(byte[] body)
        {
            byte[] frame = ParseHexFrame(Encoding.ASCII.GetString(body));
            if (frame == null)
            {
                return false;
            }
            return SetResponse(frame);
        }

        /// <summary>
        /// Reads the run of hex bytes that starts with "02" out of a text.
        /// </summary>
        internal static byte[] ParseHexFrame(string text)
        {
            Match m = Regex.Match(text, "02(?: [0-9a-fA-F]{2})+");
            if (!m.Success)
            {
                return null;
            }
            string[] tokens = m.Value.Split(' ');
            byte[] bytes = new byte[tokens.Length];
            for (int i = 0; i < tokens.Length; i++)
            {
                bytes[i] = Convert.ToByte(tokens[i], 16);
            }
            return bytes;
        }

        /// <summary>
        /// Hex text of a byte array ("0251..").
        /// </summary>
        internal static string ToHex(byte[] data)
        {
            return BitConverter.ToString(data).Replace("-", "").ToLower();
        }

        /// <summary>
        /// Bytes of a hex text ("0251..").
        /// </summary>
        internal static byte[] FromHex(string hex)
        {
            byte[] data = new byte[hex.Length / 2];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return data;
        }
    }

    /// <summary>
    /// A command whose body is text, such as "QPW" or "QVX:OPEI1". The reply is text as well;
    /// "ER4xx" is the device's error answer.
    /// </summary>
    public abstract class PjHttpMisCommandBase : PjHttpCommandBase
    {
        private const string ERROR_RESPONSE = "ER4";

        /// <summary>
        /// Reads the reply text (without STX and ETX) into the command's values.
        /// </summary>
        public abstract bool OnSetMisResponse(string misResponse);

        internal override string GetCommandHex()
        {
            return "02" + ToHex(Encoding.ASCII.GetBytes(GetCommandBody())) + "03";
        }

        internal override bool SetResponse(byte[] response)
        {
            if (response == null || response.Length < 2 || response[0] != STX || response[response.Length - 1] != ETX)
            {
                return false;
            }
            return SetMisText(Encoding.ASCII.GetString(response, 1, response.Length - 2));
        }

        /// <summary>
        /// Takes in the reply text. A parser that throws on a short reply counts as a reply that
        /// could not be read.
        /// </summary>
        internal bool SetMisText(string text)
        {
            ResetResult();
            if (text.StartsWith(ERROR_RESPONSE))
            {
                _isError = true;
                return true;
            }
            try
            {
                _valid = OnSetMisResponse(text);
            }
            catch
            {
                _valid = false;
            }
            return true;
        }

        /// <summary>
        /// Reads "KEY=value" replies: returns the value when the reply starts with the key.
        /// </summary>
        protected static bool getKeyValue(string response, string key, out string value)
        {
            value = null;
            if (response == null || !response.StartsWith(key + "="))
            {
                return false;
            }
            value = response.Substring(key.Length + 1);
            if (value.StartsWith("+"))
            {
                value = value.Substring(1);
            }
            return true;
        }
    }

    /// <summary>
    /// Base of the queries whose whole reply is the value, such as "QID".
    /// </summary>
    public abstract class PjHttpPlainQueryBase : PjHttpMisCommandBase
    {
        private readonly string _command;
        protected string _value = string.Empty;

        protected PjHttpPlainQueryBase(string command)
        {
            _command = command;
        }

        public override string GetCommandBody()
        {
            return _command;
        }

        public override bool OnSetMisResponse(string misResponse)
        {
            _value = misResponse;
            return onSetValue(misResponse);
        }

        /// <summary>
        /// Checks the value; true when it can be used.
        /// </summary>
        protected virtual bool onSetValue(string value)
        {
            return true;
        }

        protected static uint toUInt(string value)
        {
            uint ret;
            return uint.TryParse(value, out ret) ? ret : 0;
        }

        protected static bool isUInt(string value)
        {
            uint ret;
            return uint.TryParse(value, out ret);
        }
    }

    /// <summary>
    /// Base of the "QVX:KEY" queries answered "KEY=value" (a leading "+" is dropped).
    /// </summary>
    public abstract class PjHttpKeyQueryBase : PjHttpPlainQueryBase
    {
        protected string _reqKey;

        protected PjHttpKeyQueryBase(string reqKey) : base(null)
        {
            _reqKey = reqKey;
        }

        public override string GetCommandBody()
        {
            return "QVX:" + _reqKey;
        }

        public override bool OnSetMisResponse(string misResponse)
        {
            string value;
            if (!getKeyValue(misResponse, _reqKey, out value))
            {
                return false;
            }
            _value = value;
            return onSetValue(value);
        }
    }

    /// <summary>
    /// A command whose body is given as hex bytes, STX and ETX included, such as "0200fbaa03".
    /// The device's error answer carries 0xFF as its third byte.
    /// </summary>
    public abstract class PjHttpBinCommandBase : PjHttpCommandBase
    {
        /// <summary>
        /// Reads the reply frame into the command's values.
        /// </summary>
        public abstract bool OnSetBinResponse(byte[] response);

        internal override string GetCommandHex()
        {
            return GetCommandBody();
        }

        internal override bool SetResponse(byte[] response)
        {
            ResetResult();
            if (response == null || response.Length < 3 || response[0] != STX)
            {
                return false;
            }
            if (response[2] == 0xff && response.Length <= 5)
            {
                _isError = true;
                return true;
            }
            try
            {
                _valid = OnSetBinResponse(response);
            }
            catch
            {
                _valid = false;
            }
            return true;
        }

        /// <summary>
        /// ASCII text of count bytes from start; a zero byte ends it.
        /// </summary>
        protected static string bytesToString(byte[] response, int start, int count)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = start; i < start + count && i < response.Length; i++)
            {
                if (response[i] == 0 || response[i] == ETX)
                {
                    break;
                }
                sb.Append((char)response[i]);
            }
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Big-endian 32-bit value at start.
        /// </summary>
        protected static uint bytesToUInt32(byte[] response, int start)
        {
            return ((uint)response[start] << 24) | ((uint)response[start + 1] << 16) | ((uint)response[start + 2] << 8) | response[start + 3];
        }
    }

    /// <summary>
    /// Reads a block of a log from "cgi-bin/getlogdata.cgi". The answer is the log as hex bytes.
    /// </summary>
    public abstract class PjHttpLogCommand : PjHttpCommandBase
    {
        private const string LOG_PATH = "cgi-bin/getlogdata.cgi?select={0}&start={1}&end={2}&display=off";

        private byte[] _logBytes = null;

        /// <summary>
        /// First record to read.
        /// </summary>
        public int StartAddress { get; set; }

        /// <summary>
        /// Last record to read.
        /// </summary>
        public int EndAddress { get; set; }

        /// <summary>
        /// The log as read.
        /// </summary>
        public byte[] LogBytes { get { return _logBytes; } }

        /// <summary>
        /// Number of the log that the request selects.
        /// </summary>
        protected abstract int getLogType();

        public override string GetCommandBody()
        {
            return string.Format(LOG_PATH, getLogType(), StartAddress, EndAddress);
        }

        internal override string GetCommandHex()
        {
            return ToHex(Encoding.ASCII.GetBytes(GetCommandBody()));
        }

        internal override string GetRequestPath()
        {
            return GetCommandBody();
        }

        internal override bool SetHttpResponse(byte[] body)
        {
            ResetResult();
            var hex = new StringBuilder();
            foreach (string token in Encoding.ASCII.GetString(body).Split(new char[] { ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                byte b;
                if (token.Length == 2 && byte.TryParse(token, System.Globalization.NumberStyles.HexNumber, null, out b))
                {
                    hex.Append(token);
                }
            }
            _logBytes = FromHex(hex.ToString());
            _valid = true;
            return true;
        }

        internal override bool SetResponse(byte[] response)
        {
            ResetResult();
            _logBytes = response;
            _valid = response != null;
            return true;
        }
    }
}
