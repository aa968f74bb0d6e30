using System;
using System.Security.Cryptography;
using System.Text;

namespace ValroLor
{
    /// <summary>
    /// Result codes of the ValroLor calls, and the device's error answer.
    /// </summary>
    public class ClsNTControlErrorCode
    {
        public const int SUCCESS = 0;
        public const int ERROR_EXCEPTION = -11;
        public const int ERROR_ARGUMENT = -12;
        public const int ERROR_PASSWORD = -13;
        public const int ERROR_NO_NTCONTROL = -14;
        public const int ERROR_MODEL_DIFFERENT = -15;
        public const int ERROR_PJERROR = -31;

        /// <summary>
        /// Start of the device's answer to a command it refuses ("ER401" ...).
        /// </summary>
        public const string ER_RESP = "ER4";
    }

    /// <summary>
    /// One NTCONTROL connection. The device greets with "NTCONTROL 0" (no login) or
    /// "NTCONTROL 1 random"; each command is then sent as the hash MD5("user:password:random"),
    /// the header ("00" for a text command, "01" for a binary one given as hex) and the body,
    /// ended by CR. The reply is the header and the answer; "ERRA" refuses the login.
    /// </summary>
    internal class ClsNTControl
    {
        private const string GREETING = "NTCONTROL ";
        private const string HEADER = "00";
        private const string BIN_HEADER = "01";
        private const string AUTH_ERROR = "ERRA";
        private const string MODEL_QUERY = "QID";
        private const string END = "\r";

        private tcpcomm _tcp = null;

        public int Connect(ClsNTControlFPInfo fpInfo, bool checkModel, out string hashcode, out string errcount)
        {
            hashcode = string.Empty;
            errcount = string.Empty;
            try
            {
                _tcp = new tcpcomm();
                _tcp.Connect(fpInfo.IPAddress);
                string greeting = _tcp.ReceiveLine();
                if (!greeting.StartsWith(GREETING))
                {
                    Disconnect();
                    return ClsNTControlErrorCode.ERROR_NO_NTCONTROL;
                }
                string[] items = greeting.Split(' ');
                if (items.Length >= 3 && items[1] == "1")
                {
                    hashcode = md5Hex((fpInfo.User ?? string.Empty) + ":" + (fpInfo.Password ?? string.Empty) + ":" + items[2]);
                }
                if (!checkModel)
                {
                    return ClsNTControlErrorCode.SUCCESS;
                }

                // The model query also proves the login.
                string reply = sendCommand(hashcode, frame(MODEL_QUERY, false));
                int ret = ClsNTControlErrorCode.SUCCESS;
                if (reply.StartsWith(AUTH_ERROR))
                {
                    string[] errItems = reply.Split(' ');
                    if (errItems.Length > 1)
                    {
                        errcount = errItems[1];
                    }
                    ret = ClsNTControlErrorCode.ERROR_PASSWORD;
                }
                else if (!reply.StartsWith(HEADER) || reply.IndexOf(ClsNTControlErrorCode.ER_RESP) == HEADER.Length)
                {
                    ret = ClsNTControlErrorCode.ERROR_PJERROR;
                }
                else
                {
                    string model = reply.Substring(HEADER.Length);
                    if (!string.IsNullOrEmpty(fpInfo.ModelName) && model != string.Empty && model != fpInfo.ModelName)
                    {
                        ret = ClsNTControlErrorCode.ERROR_MODEL_DIFFERENT;
                    }
                }
                if (ret != ClsNTControlErrorCode.SUCCESS)
                {
                    Disconnect();
                }
                return ret;
            }
            catch
            {
                Disconnect();
                return ClsNTControlErrorCode.ERROR_EXCEPTION;
            }
        }

        /// <summary>
        /// Sends the command of commandInfo and gives back the whole reply in recvInfo.
        /// </summary>
        public int GetNTControlInfo(EnuNTControlCommand commandInfo, string hashcode, ref string recvInfo, int index)
        {
            bool binType;
            string command = makeCommand(commandInfo, index, 0, out binType);
            if (string.IsNullOrEmpty(command))
            {
                return ClsNTControlErrorCode.ERROR_ARGUMENT;
            }
            return query(hashcode, frame(command, binType), ref recvInfo);
        }

        /// <summary>
        /// Sends a command given as text (hex when binType) and checks that it was accepted.
        /// </summary>
        public int SetNTControlInfo(string commandInfo, string hashcode, bool binType, int index)
        {
            string recvInfo = string.Empty;
            int ret = query(hashcode, frame(commandInfo, binType), ref recvInfo);
            if (ret == ClsNTControlErrorCode.SUCCESS && recvInfo.IndexOf(ClsNTControlErrorCode.ER_RESP) != -1)
            {
                ret = ClsNTControlErrorCode.ERROR_PJERROR;
            }
            return ret;
        }

        /// <summary>
        /// Sets the maximum target gain (BRIGHTNESS_MAXGAIN) and checks that it was accepted.
        /// </summary>
        public int SetNTControlMaxTargetGainInfo(EnuNTControlCommand commandInfo, string hashcode, bool binType, int gain, int index)
        {
            bool commandBin;
            string command = makeCommand(commandInfo, index, gain, out commandBin);
            if (string.IsNullOrEmpty(command))
            {
                return ClsNTControlErrorCode.ERROR_ARGUMENT;
            }
            return SetNTControlInfo(command, hashcode, binType, index);
        }

        /// <summary>
        /// Sends a command given as its whole frame (header, body and CR, as the GUI's order and command lists build
        /// it) and gives back the whole reply.
        /// </summary>
        public int GetNTControlInfoString(string commandInfo, string hashcode, ref string recvInfo, int index)
        {
            return query(hashcode, commandInfo, ref recvInfo);
        }

        /// <summary>
        /// Sends a log read command given as its whole frame and gives back the whole reply.
        /// </summary>
        public int GetNTControlLogInfoString(string commandInfo, string hashcode, ref string recvInfo, int index)
        {
            return query(hashcode, commandInfo, ref recvInfo);
        }

        public void Disconnect()
        {
            if (_tcp != null)
            {
                _tcp.Close();
                _tcp = null;
            }
        }

        private int query(string hashcode, string line, ref string recvInfo)
        {
            if (_tcp == null)
            {
                return ClsNTControlErrorCode.ERROR_EXCEPTION;
            }
            try
            {
                string reply = sendCommand(hashcode, line);
                recvInfo = reply;
                return reply.StartsWith(AUTH_ERROR) ? ClsNTControlErrorCode.ERROR_PASSWORD : ClsNTControlErrorCode.SUCCESS;
            }
            catch
            {
                Disconnect();
                return ClsNTControlErrorCode.ERROR_EXCEPTION;
            }
        }

        private string sendCommand(string hashcode, string line)
        {
            _tcp.Send((hashcode ?? string.Empty) + line);
            return _tcp.ReceiveLine();
        }

        private static string frame(string command, bool binType)
        {
            return (binType ? BIN_HEADER : HEADER) + command + END;
        }

        /// <summary>
        /// Command text of a command; binary commands are given as hex.
        /// </summary>
        private static string makeCommand(EnuNTControlCommand commandInfo, int index, int gain, out bool binType)
        {
            binType = false;
            switch (commandInfo)
            {
                case EnuNTControlCommand.SELFDIAG128: binType = true; return "0200fe03";
                case EnuNTControlCommand.SETRUNTIME: binType = true; return "02008e0303";
                case EnuNTControlCommand.POWER_ON_COUNT: binType = true; return "02008e0303";
                case EnuNTControlCommand.SERIAL_NUMBER: return "QSN";
                case EnuNTControlCommand.FAN_TARGET: return "QVX:FTRS" + index;
                case EnuNTControlCommand.FAN_REGULAR: return "QVX:FRRS" + index;
                case EnuNTControlCommand.FAN_WARNING: return "QVX:FWRS" + index;
                case EnuNTControlCommand.INPUT_INFO: binType = true; return "0200fbaa03";
                case EnuNTControlCommand.POWER_SAVE_SETTING: return "QVX:PSVI1";
                case EnuNTControlCommand.BOARD_TEMP: return "QVX:TMBS" + index;
                case EnuNTControlCommand.EXHAUST_TEMP: return "QVX:TMES" + index;
                case EnuNTControlCommand.INTAKE_TEMP: return "QVX:TMIS" + index;
                case EnuNTControlCommand.PANEL_TEMP: return "QVX:TMPS" + index;
                case EnuNTControlCommand.BOARD_WARNING_TEMP: return "QVX:TTBS" + index;
                case EnuNTControlCommand.EXHAUST_WARNING_TEMP: return "QVX:TTES" + index;
                case EnuNTControlCommand.INTAKE_WARNING_TEMP: return "QVX:TTIS" + index;
                case EnuNTControlCommand.PANEL_WARNING_TEMP: return "QVX:TTPS" + index;
                case EnuNTControlCommand.IMAGE_DIST: return "QVX:IMDI1";
                case EnuNTControlCommand.SUB_VERSION: binType = true; return "02008b03";
                case EnuNTControlCommand.SUB_VERSION_MIS: return "QRV:STB";
                case EnuNTControlCommand.USB_MEMORY_TOTAL: return "QVX:MSCI1";
                case EnuNTControlCommand.USB_MEMORY_USED: return "QVX:MSUI1";
                case EnuNTControlCommand.USB_MEMORY_NOTUSED: return "QVX:MSVI1";
                case EnuNTControlCommand.USB_MEMORY_STATUS: return "QVX:MSTI1";
                case EnuNTControlCommand.POWER_ON_COUNT_EXT: return "QVX:PWCI1";
                case EnuNTControlCommand.MODELID: return MODEL_QUERY;
                case EnuNTControlCommand.GEOMETORY: return "QVX:GEOI1";
                case EnuNTControlCommand.FP_CONTENTS_ST: return "VUS:MPS";
                case EnuNTControlCommand.FP_CONTENTS_ED: return "VUS:MPE";
                case EnuNTControlCommand.FP_MEDIAPLAYER_INFO: return "QUS:MPT";
                case EnuNTControlCommand.FP_MEDIAPLAYER_RST: return "VUS:MPR";
                case EnuNTControlCommand.FP_CONTENTSNAME_INFO: return "QUS:MPN";
                case EnuNTControlCommand.TELOP_START: return "VXX:TLPI1=1";
                case EnuNTControlCommand.TELOP_STOP: return "VXX:TLPI1=0";
                case EnuNTControlCommand.TELOP_PAUSE: return "VXX:TLPI1=2";
                case EnuNTControlCommand.TELOP_RESUME: return "VXX:TLPI1=3";
                case EnuNTControlCommand.TELOP_STATUS: return "QVX:TLPI1";
                case EnuNTControlCommand.BRIGHTNESS_ADJMODE: return "QVX:BCMI0";
                case EnuNTControlCommand.BRIGHTNESS_TARGETGAIN: binType = true; return "0200fbe103";
                case EnuNTControlCommand.BRIGHTNESS_MAXGAIN: binType = true; return string.Format("0200fae0{0:x4}03", gain);
                case EnuNTControlCommand.DEVICE_NAME: return "QVX:NCGS8";
                case EnuNTControlCommand.POWER_ON: return "PON";
                case EnuNTControlCommand.POWER_OFF: return "POF";
                case EnuNTControlCommand.AVMUTE_ON: return "OSH:1";
                case EnuNTControlCommand.AVMUTE_OFF: return "OSH:0";
                default: return string.Empty;
            }
        }

        private static string md5Hex(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.ASCII.GetBytes(text))).Replace("-", "").ToLower();
            }
        }
    }
}
