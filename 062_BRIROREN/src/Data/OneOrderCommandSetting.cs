/*
 * Holds one order command as the user typed it, and when built from a command string it derives
 * two transmit forms: a hex send command and an NTControl command. Each value-taking constructor
 * strips spaces, chooses a binary or text path by whether the input starts with the header, and
 * records which path was taken in BinType. The class is shaped for XML serialization: it has
 * public read/write properties and a parameterless constructor, and the wait time travels as a
 * string because the TimeSpan property is ignored.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace BRIROREN.Data
{
    [Serializable()]

    public class OneOrderCommandSetting
    {
        public const int MAX_LENGTH_INPUT_COMMAND = 64;

        /// <summary>
        /// Prefix that marks an input as already binary (hex) on both conversion paths; it is also
        /// written in front of the hex text built for a text command.
        /// </summary>
        private const string BIN_COMMAND_HEADER = "02";
        private string _inputCommand;
        private string _sendCommand;
        private string _ntcontrolSendCommand;
        private bool _isValid;
        private TimeSpan _waitTime;
        /// <summary>
        /// True when the input took the header path, and also for empty input; false for converted
        /// text.
        /// </summary>
        private bool _binType;

        public string InputCommand
        {
            get
            {
                return _inputCommand;
            }
            set
            {
                _inputCommand = value;
            }
        }

        public string SendCommand
        {
            get
            {
                return _sendCommand;
            }
            set
            {
                _sendCommand = value;
            }
        }

        public string NTControlSendCommand
        {
            get
            {
                return _ntcontrolSendCommand;
            }
            set
            {
                _ntcontrolSendCommand = value;
            }
        }

        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                _isValid = value;
            }
        }

		/// <summary>
		/// Kept out of XML and has no setter, so only XML loading through WaitTimeXml or the
		/// three-argument constructor can change it.
		/// </summary>
		[XmlIgnore()]
		public TimeSpan WaitTime
        {
            get
            {
                return _waitTime;
            }
        }

		/// <summary>
		/// Round-trips the wait time as an XML duration string, e.g. 1.5 seconds becomes "PT1.5S";
		/// the setter throws a FormatException for text that is not such a duration.
		/// </summary>
		public string WaitTimeXml
		{
			get
			{
				return XmlConvert.ToString(_waitTime);
			}
			set
			{
				_waitTime = XmlConvert.ToTimeSpan(value);
			}
		}

        public bool BinType
        {
            get
            {
                return _binType;
            }
            set
            {
                _binType = value;
            }
        }

        /// <summary>
        /// Needed for XML deserialization; every field keeps its default, so both commands stay
        /// null and WaitTime is zero until set.
        /// </summary>
        public OneOrderCommandSetting()
        {
        }

        /// <summary>
        /// Always marked valid with zero wait; bMainte selects the maintenance header on the
        /// NTControl form only.
        /// </summary>
        public OneOrderCommandSetting(string inputCommand, bool bMainte, bool bLog)
        {
            _inputCommand = inputCommand;
            _binType = false;
            // Both conversions write _binType and the second call overwrites the first, but both
            // decide from the same empty and header tests, so they store the same value.
            _sendCommand = convertSendCommand(inputCommand, out _binType);
            _ntcontrolSendCommand = convertNTControlSendCommand(inputCommand, bMainte, out _binType);
            _isValid = true;
            _waitTime = TimeSpan.Zero;
        }

        /// <summary>
        /// Same conversion as above outside maintenance mode, with the validity chosen by the
        /// caller.
        /// </summary>
        public OneOrderCommandSetting(string inputCommand, bool isValid)
        {
            _inputCommand = inputCommand;
            _binType = false;
            _sendCommand = convertSendCommand(inputCommand, out _binType);
            _ntcontrolSendCommand = convertNTControlSendCommand(inputCommand, false, out _binType);
            _isValid = isValid;
            _waitTime = TimeSpan.Zero;
        }

        public OneOrderCommandSetting(string inputCommand, bool isValid, TimeSpan waitTime)
        {
            _inputCommand = inputCommand;
            _binType = false;
            _sendCommand = convertSendCommand(inputCommand, out _binType);
            _ntcontrolSendCommand = convertNTControlSendCommand(inputCommand, false, out _binType);
            _isValid = isValid;
            _waitTime = waitTime;
        }

        public static bool CheckInputCommand(string command)
        {
            if (String.IsNullOrEmpty(trimInputCommand(command)))
            {
                return false;
            }
            return true;
        }

        private static string trimInputCommand(string command)
        {
            string trimCommand = String.Empty;
            if (String.IsNullOrEmpty(command))
            {
                trimCommand = String.Empty;
            }
            else
            {
                // Removes every half-width and full-width space, including ones inside the
                // command, so "A B" becomes "AB".
                trimCommand = command.Replace(" ", String.Empty).Replace("　", String.Empty);
            }
            return trimCommand;
        }

        /// <summary>
        /// Input that starts with the header is passed on trimmed; other text is encoded as
        /// Shift_JIS, and each byte is written as two upper-case hex digits between "02" and "03",
        /// e.g. "AB" gives bytes 0x41 0x42 and so "02414203". Space-only input gives an empty
        /// string with binType true.
        /// </summary>
        private static string convertSendCommand(string command, out bool binType)
        {
            string sendCommand = String.Empty;

            binType = true;
            // The header test below checks the untrimmed input, so " 02AB" with a leading space
            // takes the text path.
            string trimCommand = trimInputCommand(command);
            if (String.IsNullOrEmpty(trimCommand))
            {
                sendCommand = String.Empty;
            }
            else if (command.StartsWith(BIN_COMMAND_HEADER))
            {
                sendCommand = trimCommand;
                binType = true;
            }
            else
            {
                byte[] convertedBytes = System.Text.Encoding.GetEncoding("Shift_JIS").GetBytes(trimCommand);

                string headerCode = BIN_COMMAND_HEADER;
                for (int i = 0; i < convertedBytes.Length; ++i)
                {
                    headerCode += convertedBytes[i].ToString("X2");
                }
                headerCode += "03";

                sendCommand = headerCode;
                binType = false;
            }
            return sendCommand;
        }

        /// <summary>
        /// Header input gets "01" (or "21" in maintenance mode) in front of the trimmed text plus a
        /// carriage return, e.g. "02AB" becomes "0102AB\r"; other text gets "00" (or "20") in front
        /// of the command as given, spaces kept, e.g. "A B" becomes "00A B\r".
        /// </summary>
        private static string convertNTControlSendCommand(string command, bool bMainte, out bool binType)
        {
            string sendCommand = String.Empty;

            binType = true;
            string trimCommand = trimInputCommand(command);
            if (String.IsNullOrEmpty(trimCommand))
            {
                sendCommand = String.Empty;
            }
            else if (command.StartsWith(BIN_COMMAND_HEADER))
            {
                if (!bMainte)
                {
                    sendCommand = "01" + trimCommand + "\r";
                }
                else
                {
                    sendCommand = "21" + trimCommand + "\r";
                }
                binType = true;
            }
            else
            {
               System.Text.Encoding.GetEncoding("Shift_JIS");
                string headerCode;
                if (!bMainte)
                {
                    headerCode = "00";
                }
                else
                {
                    headerCode = "20";
                }
                headerCode += command;
                headerCode += "\r";
                sendCommand = headerCode;
                binType = false;
            }

            return sendCommand;
        }
    }
}
