// Stand-in for a projector: the state it keeps (power, input, AV mute, errors, lamp hours) and
// its answers to the text ("MIS") and binary commands that NTCONTROL and the web server carry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ProjectorSimulator
{
    public class ProjectorState
    {
        private readonly object _lock = new object();

        private bool _powerOn = false;
        private DateTime _powerOnSince;
        private double _lampHoursBase;
        private int _powerOnCount = 0;

        // Inputs as PJLink codes ("11" RGB1, "21" VIDEO, "31" HDMI1 ...) with their MIS names.
        private static readonly Dictionary<string, string> INPUT_NAMES = new Dictionary<string, string>
        {
            { "11", "RG1" }, { "12", "RG2" }, { "21", "VID" }, { "31", "HD1" }, { "32", "HD2" }, { "33", "DVI" }, { "51", "NWP" },
        };

        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public ProjectorState(string model, string name, string serial, int lampHours, string errors)
        {
            Model = model;
            Name = name;
            Serial = serial;
            _lampHoursBase = lampHours;
            Errors = errors;
            Input = "31";
            AvMute = "30";
            foreach (var kv in new Dictionary<string, string>
            {
                { "OPEI1", "+00000" }, { "ECSI2", "+00000" }, { "MSTI1", "+00000" }, { "WLSI1", "+00000" },
                { "LPMI1", "0" }, { "LPWI1", "100" }, { "LPSI1", "0" }, { "DCTI1", "1" }, { "INSI1", "0" },
                { "LOPI1", "100" }, { "LOMI1", "100" }, { "WOBI1", "0" }, { "ECDI1", "0" }, { "VMOI2", "100" },
                { "ACCI1", "1.2" }, { "BCMI0", "0" }, { "BCPI1", "0" }, { "CH1S1", "1080/60p" }, { "RTMI1", "0" },
                { "MSCI1", "8000000000" }, { "MSUI1", "1000000000" }, { "MSVI1", "7000000000" }, { "PSVI1", "0" },
                { "IMDI1", "0" }, { "GEOI1", "0" }, { "PWCI1", "0" }, { "TLPI1", "0" }, { "LGIS1", "3" },
                { "FMEI1", "0/0/0" }, { "ERRS1", "0000000000000000" },
            })
            {
                _values[kv.Key] = kv.Value;
            }
        }

        public string Model { get; set; }
        public string Name { get; set; }
        public string Serial { get; set; }
        /// <summary>The maker's name (PJLink INF1), for which PJMC reads the device's model profile (/PJMI).</summary>
        public string Manufacturer { get; set; } = "Lorvolin";

        /// <summary>Ports, connections and push-notice target (network diagnosis pages).</summary>
        public NetworkInfo Network { get; } = new NetworkInfo();

        /// <summary>PJLink error state: fan, lamp, temperature, cover, filter, other (0 ok, 1 warning, 2 error).</summary>
        public string Errors { get; set; }

        /// <summary>Current input as a PJLink code.</summary>
        public string Input { get; private set; }

        /// <summary>PJLink AV mute state: "30" off, "11" video, "21" audio, "31" both.</summary>
        public string AvMute { get; private set; }

        public bool PowerOn { get { lock (_lock) { return _powerOn; } } }

        /// <summary>Lamp hours; they run while the power is on.</summary>
        public int LampHours
        {
            get
            {
                lock (_lock)
                {
                    double hours = _lampHoursBase + (_powerOn ? (DateTime.Now - _powerOnSince).TotalHours : 0);
                    return (int)hours;
                }
            }
        }

        public void SetPower(bool on)
        {
            lock (_lock)
            {
                if (on == _powerOn)
                {
                    return;
                }
                if (on)
                {
                    _powerOnSince = DateTime.Now;
                    _powerOnCount++;
                }
                else
                {
                    _lampHoursBase += (DateTime.Now - _powerOnSince).TotalHours;
                }
                _powerOn = on;
            }
        }

        /// <summary>Changes the input (PJLink code); false when the code is unknown.</summary>
        public bool SetInput(string code)
        {
            if (!INPUT_NAMES.ContainsKey(code))
            {
                return false;
            }
            Input = code;
            return true;
        }

        public bool SetAvMute(string code)
        {
            switch (code)
            {
                case "10": case "20": case "30": AvMute = "30"; return true;
                case "11": case "21": case "31": AvMute = code; return true;
                default: return false;
            }
        }

        public string InputList { get { return string.Join(" ", INPUT_NAMES.Keys); } }

        /// <summary>Raised with each text command received (over NTCONTROL or the web server), before it is answered.</summary>
        public event Action<string> CommandReceived;

        /// <summary>Tells a command received on another port (the device search).</summary>
        public void Received(string command)
        {
            CommandReceived?.Invoke(command);
        }

        // ---- text commands --------------------------------------------------------------

        /// <summary>
        /// Answers a text command; "ER401" when it is unknown or cannot be done now.
        /// </summary>
        public string HandleMis(string command)
        {
            const string ERROR = "ER401";
            CommandReceived?.Invoke(command);
            switch (command)
            {
                case "QPW": return PowerOn ? "001" : "000";
                case "PON": SetPower(true); return command;
                case "POF": SetPower(false); return command;
                case "Q$S": return PowerOn ? "2" : "0";
                case "QSH": return AvMute == "30" ? "0" : "1";
                case "QIN": return INPUT_NAMES[Input];
                case "QID": return Model;
                case "QSN": return Serial;
                case "Q$L": return LampHours.ToString("00000");
                case "QPM": return "NAT";
                case "QFM": case "QSP": case "QSL": case "QLP": case "QCC": return "0";
                case "QOS": return "1";
                case "QUS:MPT": return "MPTMPM001";
                case "QUS:MPN": return "MPNCONTENT1";
            }
            if (command.StartsWith("OSH:"))
            {
                string mode = command.Substring(4);
                return (mode == "0" || mode == "1") && SetAvMute(mode == "1" ? "31" : "30") ? command : ERROR;
            }
            if (command.StartsWith("IIS:"))
            {
                foreach (var kv in INPUT_NAMES)
                {
                    if (kv.Value == command.Substring(4))
                    {
                        if (!PowerOn)
                        {
                            return ERROR;
                        }
                        Input = kv.Key;
                        return command;
                    }
                }
                return ERROR;
            }
            if (command.StartsWith("QTM:"))
            {
                int no;
                return int.TryParse(command.Substring(4), out no) ? string.Format(CultureInfo.InvariantCulture, "+{0:0.0}", (PowerOn ? 35 : 25) + no) : ERROR;
            }
            if (command.StartsWith("QRV:"))
            {
                return command.Substring(4) + "1.00";
            }
            if (command.StartsWith("QFI:"))
            {
                return command.Substring(4) == "2" ? "A" : "100";
            }
            if (command.StartsWith("QVX:"))
            {
                string value = queryValue(command.Substring(4));
                return value == null ? ERROR : command.Substring(4) + "=" + value;
            }
            if (command.StartsWith("VXX:") || command.StartsWith("VUS:"))
            {
                int eq = command.IndexOf('=');
                if (eq > 4)
                {
                    setValue(command.Substring(4, eq - 4), command.Substring(eq + 1));
                }
                return command;
            }
            return ERROR;
        }

        private string queryValue(string key)
        {
            switch (key)
            {
                case "NCGS8": return Name;
                case "AMTI1": return AvMute == "30" ? "0" : AvMute == "11" ? "1" : AvMute == "21" ? "2" : "3";
                case "ERSI1": return Errors;
                case "LSTI1": return PowerOn ? "1/0" : "0/0";
                case "LTMI1": return LampHours.ToString();
                case "LTMI2": return "0";
                case "LGDS1": return "SYSTEM LOG\\nPOWER ON\\nPOWER OFF";
                case "LGSS1": return "SYSTEM LOG";
            }
            if (key.StartsWith("LGDS1="))
            {
                return "SYSTEM LOG\\nPOWER ON\\nPOWER OFF";
            }
            if (key.StartsWith("TM") && key.Length == 5)
            {
                return PowerOn ? "+35.0" : "+25.0";
            }
            if (key.StartsWith("TT") && key.Length == 5 || key.StartsWith("TWRS"))
            {
                return "+45.0/+50.0";
            }
            if (key.StartsWith("TWLS"))
            {
                return "+45.0/+50.0/+0.0";
            }
            if (key.StartsWith("F") && key.Length >= 5 && (key[1] == 'R' || key[1] == 'T' || key[1] == 'W' || key[1] == 'V'))
            {
                return key.StartsWith("FV") ? "12" : PowerOn ? "2000" : "0";
            }
            if (key.StartsWith("DLSI") || key.StartsWith("DLSO"))
            {
                return "1080/60p";
            }
            lock (_values)
            {
                string value;
                return _values.TryGetValue(key, out value) ? value : null;
            }
        }

        private void setValue(string key, string value)
        {
            if (key == "AMTI1")
            {
                SetAvMute(value == "0" ? "30" : value == "1" ? "11" : value == "2" ? "21" : "31");
                return;
            }
            lock (_values)
            {
                _values[key] = value;
            }
        }

        // ---- binary commands ------------------------------------------------------------

        /// <summary>
        /// Answers a binary frame (STX ... ETX). Most answers repeat the command (ETX left out)
        /// and add the data; "02 00 FF 03" refuses an unknown command.
        /// </summary>
        public byte[] HandleBin(byte[] command)
        {
            string hex = BitConverter.ToString(command).Replace("-", "").ToLower();
            byte[] head = new byte[command.Length - 1];
            Array.Copy(command, head, head.Length);
            switch (hex)
            {
                case "0200fbaa03":
                    return frame(head, text("HDMI1", 10), text("1080/60p", 20), text("67.50", 10), text("60.00", 10));
                case "0200fbae03":
                    return frame(head, text("HDMI1", 32), text("1080/60p", 20), text("67.50", 10), text("60.00", 10));
                case "02008e0303":
                    return frame(head, u32(LampHours), u32(0), u32(LampHours), u32(_powerOnCount));
                case "02008e0603":
                case "02008e1303":
                    return frame(head, u32(0), u32(0), u32(0), u32(_powerOnCount));
                case "02008e0103":
                    return frame(head, u32(LampHours), u32(0), u32(LampHours), u32(_powerOnCount), u32(_powerOnCount));
                case "02008e0203":
                case "02008e0403":
                case "02008e0503":
                    return frame(head, u32(0), u32(0), u32(0), u32(_powerOnCount), u32(0));
                case "0200fe03":
                case "0200fefe03":
                    return frame(new byte[] { 0x02, 0x00, 0xfe }, selfDiagnosis());
                case "02008b03":
                    return frame(head, new byte[] { 1, 0, 0 });
                case "0200a2e00003":
                    return frame(new byte[] { 0x02, 0x00, 0xa3, 0xe0 }, new byte[] { 100 });
                case "0200fb9303": case "0200fb9403": case "0200fbd403": case "0200fbd603":
                    return frame(head, u32(Math.Max(0, 20000 - LampHours)));
                case "0200fb9503": case "0200fb9603": case "0200fb9703": case "0200fb9803":
                    return frame(head, u32(19000), u32(20000), u32(20000));
                case "0200fbe103":
                    return frame(head, new byte[] { 0, 0, 0, 0x64, 0, 0, 0, 0, 0, 0x0a });
                case "0200fbc103":
                    return frame(head, new byte[] { 0, 30, 0, 60, 0, (byte)'0', (byte)'0', 0, 0 });
            }
            if (hex.StartsWith("0200fba") && command.Length == 5)
            {
                return frame(head, new byte[] { 0, 45, 0, 50 });
            }
            if (hex.StartsWith("0200fbc0") && command.Length == 6)
            {
                return frame(head, new byte[] { 1 });
            }
            if (hex.StartsWith("0200fae0"))
            {
                return frame(head);
            }
            return new byte[] { 0x02, 0x00, 0xff, 0x03 };
        }

        /// <summary>Self-diagnosis bits: one byte per PJLink error item that is not "0".</summary>
        private byte[] selfDiagnosis()
        {
            byte[] bits = new byte[8];
            for (int i = 0; i < Errors.Length && i < bits.Length; i++)
            {
                bits[i] = (byte)(Errors[i] - '0');
            }
            return bits;
        }

        private static byte[] frame(byte[] head, params byte[][] data)
        {
            var list = new List<byte>(head);
            foreach (byte[] d in data)
            {
                list.AddRange(d);
            }
            list.Add(0x03);
            return list.ToArray();
        }

        private static byte[] text(string value, int length)
        {
            byte[] data = new byte[length];
            byte[] bytes = Encoding.ASCII.GetBytes(value);
            Array.Copy(bytes, data, Math.Min(bytes.Length, length));
            return data;
        }

        private static byte[] u32(int value)
        {
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }
    }
}
