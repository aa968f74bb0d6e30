using System;
using System.Globalization;

namespace Privatra.Comm.Projector.PjHttp
{
    /// <summary>
    /// Conversions of the temperature replies, which are given in degrees Celsius.
    /// </summary>
    internal static class TemperatureText
    {
        /// <summary>
        /// Reads a Celsius value ("+25.0", "-3") and gives its Celsius and Fahrenheit texts.
        /// </summary>
        internal static bool TryConvert(string value, out string degC, out string degF)
        {
            degC = string.Empty;
            degF = string.Empty;
            decimal c;
            if (!decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out c))
            {
                return false;
            }
            degC = c.ToString("0.0", CultureInfo.InvariantCulture);
            degF = (c * 9 / 5 + 32).ToString("0.0", CultureInfo.InvariantCulture);
            return true;
        }

        /// <summary>
        /// Same as TryConvert for a signed big-endian 16-bit value in a binary reply.
        /// </summary>
        internal static void FromInt16(byte[] response, int start, out string degC, out string degF)
        {
            short c = (short)((response[start] << 8) | response[start + 1]);
            TryConvert(c.ToString(CultureInfo.InvariantCulture), out degC, out degF);
        }
    }

    /// <summary>
    /// Intake air temperature ("QTM:0"); subclasses read the other sensors ("QTM:n"). The reply
    /// is the temperature in degrees Celsius.
    /// </summary>
    public class InputAirTemperatureQuery : PjHttpMisCommandBase
    {
        protected string _degC = string.Empty;
        protected string _degF = string.Empty;

        public string DegC { get { return _degC; } }
        public string DegF { get { return _degF; } }

        public override string GetCommandBody()
        {
            return "QTM:0";
        }

        public override bool OnSetMisResponse(string misResponse)
        {
            return TemperatureText.TryConvert(misResponse, out _degC, out _degF);
        }
    }

    /// <summary>
    /// Temperature of sensor TempNo ("QTM:n").
    /// </summary>
    public class IntegratedTemperatureQuery : InputAirTemperatureQuery
    {
        public int TempNo { get; set; }

        public override string GetCommandBody()
        {
            return string.Format("QTM:{0}", TempNo);
        }
    }

    /// <summary>
    /// Warning and error temperatures of the intake air sensor ("0200fba203"). The reply
    /// repeats the command's first four bytes and then holds the warning and the error
    /// temperature, each a signed 16-bit Celsius value.
    /// </summary>
    public class WarningInputAirTemperatureQuery : PjHttpBinCommandBase
    {
        private string _warningDegC = string.Empty;
        private string _warningDegF = string.Empty;
        private string _errorDegC = string.Empty;
        private string _errorDegF = string.Empty;

        public string WarningDegC { get { return _warningDegC; } }
        public string WarningDegF { get { return _warningDegF; } }
        public string ErrorDegC { get { return _errorDegC; } }
        public string ErrorDegF { get { return _errorDegF; } }

        public override string GetCommandBody()
        {
            return "0200fba203";
        }

        public override bool OnSetBinResponse(byte[] response)
        {
            if (response.Length < 9)
            {
                return false;
            }
            TemperatureText.FromInt16(response, 4, out _warningDegC, out _warningDegF);
            TemperatureText.FromInt16(response, 6, out _errorDegC, out _errorDegF);
            return true;
        }
    }

    /// <summary>
    /// Base of the flat panel temperature queries ("QVX:" + header + No), answered
    /// "KEY=temperature" in degrees Celsius.
    /// </summary>
    public abstract class FPTemperatureQueryBase : PjHttpMisCommandBase
    {
        protected string _cmdHeader = string.Empty;
        protected string _reqKey = string.Empty;
        private char _no = '1';

        private string _degC = string.Empty;
        private string _degF = string.Empty;

        public char No
        {
            get { return _no; }
            set { _no = value; _reqKey = _cmdHeader + _no; }
        }

        public string DegC { get { return _degC; } }
        public string DegF { get { return _degF; } }

        protected FPTemperatureQueryBase()
        {
            setCommandHeader();
            _reqKey = _cmdHeader + _no;
        }

        /// <summary>
        /// Sets the sensor's command header.
        /// </summary>
        protected abstract void setCommandHeader();

        public override bool OnSetMisResponse(string misResponse)
        {
            string value;
            return getKeyValue(misResponse, _reqKey, out value) && TemperatureText.TryConvert(value, out _degC, out _degF);
        }
    }

    /// <summary>
    /// Base of the flat panel warning temperature queries ("QVX:" + header + No), answered
    /// "KEY=warning/error" in degrees Celsius.
    /// </summary>
    public abstract class WarningFPTemperatureQueryBase : PjHttpMisCommandBase
    {
        protected string _cmdHeader = string.Empty;
        protected string _reqKey = string.Empty;
        private char _no = '1';

        private string _warningDegC = string.Empty;
        private string _warningDegF = string.Empty;
        private string _errorDegC = string.Empty;
        private string _errorDegF = string.Empty;

        public char No
        {
            get { return _no; }
            set { _no = value; _reqKey = _cmdHeader + _no; }
        }

        public string WarningDegC { get { return _warningDegC; } }
        public string WarningDegF { get { return _warningDegF; } }
        public string ErrorDegC { get { return _errorDegC; } }
        public string ErrorDegF { get { return _errorDegF; } }

        protected WarningFPTemperatureQueryBase()
        {
            setCommandHeader();
            _reqKey = _cmdHeader + _no;
        }

        protected abstract void setCommandHeader();

        public override bool OnSetMisResponse(string misResponse)
        {
            string value;
            if (!getKeyValue(misResponse, _reqKey, out value))
            {
                return false;
            }
            string[] items = value.Split('/');
            return items.Length >= 2
                && TemperatureText.TryConvert(items[0], out _warningDegC, out _warningDegF)
                && TemperatureText.TryConvert(items[1], out _errorDegC, out _errorDegF);
        }
    }

    /// <summary>
    /// Warning and error temperatures of sensor TempNo ("QVX:TWRSn"), answered
    /// "KEY=warning/error" in degrees Celsius.
    /// </summary>
    public class IntegratedWaringTemperatureQuery : PjHttpMisCommandBase
    {
        protected string _warningDegC = string.Empty;
        protected string _warningDegF = string.Empty;
        protected string _errorDegC = string.Empty;
        protected string _errorDegF = string.Empty;

        public int TempNo { get; set; }
        public string WarningDegC { get { return _warningDegC; } }
        public string WarningDegF { get { return _warningDegF; } }
        public string ErrorDegC { get { return _errorDegC; } }
        public string ErrorDegF { get { return _errorDegF; } }

        protected virtual string getReqKey()
        {
            return "TWRS" + TempNo;
        }

        public override string GetCommandBody()
        {
            return "QVX:" + getReqKey();
        }

        public override bool OnSetMisResponse(string misResponse)
        {
            string value;
            if (!getKeyValue(misResponse, getReqKey(), out value))
            {
                return false;
            }
            return onSetTemperatures(value.Split('/'));
        }

        protected virtual bool onSetTemperatures(string[] items)
        {
            return items.Length >= 2
                && TemperatureText.TryConvert(items[0], out _warningDegC, out _warningDegF)
                && TemperatureText.TryConvert(items[1], out _errorDegC, out _errorDegF);
        }
    }

    /// <summary>
    /// As IntegratedWaringTemperatureQuery with the low error temperature as well
    /// ("QVX:TWLSn", "KEY=warning/error/low error").
    /// </summary>
    public class IntegratedWaringTemperatureQuery2 : IntegratedWaringTemperatureQuery
    {
        private string _errorLowDegC = string.Empty;
        private string _errorLowDegF = string.Empty;

        public string ErrorLowDegC { get { return _errorLowDegC; } }
        public string ErrorLowDegF { get { return _errorLowDegF; } }

        protected override string getReqKey()
        {
            return "TWLS" + TempNo;
        }

        protected override bool onSetTemperatures(string[] items)
        {
            return items.Length >= 3
                && base.onSetTemperatures(items)
                && TemperatureText.TryConvert(items[2], out _errorLowDegC, out _errorLowDegF);
        }
    }
}
