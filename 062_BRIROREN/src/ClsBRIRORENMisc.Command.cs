using System;
using System.Reflection;
using System.Text;
using SyvaLin;

namespace BRIROREN
{
    /// <summary>
    /// Command numbers of schedules and the command names of the PJLink log.
    /// </summary>
    /// <remarks>
    /// A schedule slot holds a command as the decimal number of its EnuPJLinkCommand value. An input
    /// switch by a direct button is held as DIRECT_BUTTON_BASE + range + button number: range 50
    /// for the projector's own channel buttons (PJLink), 1000 for a DIGITAL LINK box's buttons;
    /// button numbers start at 1 and stay below the next range.
    /// </remarks>
    public static partial class ClsBRIRORENMisc
    {
        private const int DIRECT_BUTTON_BASE = 100000;
        private const int DIRECT_BUTTON_PJLINK = 50;
        private const int DIRECT_BUTTON_DIGITALLINKBOX = 1000;
        private const int DIRECT_BUTTON_END = 2000;

        #region 直接指定ボタン

        public static string ToCmsStrFromVirtualNumber(int virtualNumber, int range)
        {
            return (DIRECT_BUTTON_BASE + range + virtualNumber).ToString();
        }

        public static int ToVirtualNumberFromDirectButtonPJLinkIndex(int index)
        {
            return index + 1;
        }

        public static int ToVirtualNumberFromDirectButtonDigitalLinkBoxIndex(int index)
        {
            return index + 1;
        }

        /// <summary>
        /// The button number (1-based, as text) of a direct-button command of the range, or empty.
        /// </summary>
        public static string ToVirtualNumberFromCmdStr(string cmdStr, int range)
        {
            int cmd;
            if (!int.TryParse(cmdStr, out cmd))
            {
                return string.Empty;
            }
            int upper = range == DIRECT_BUTTON_PJLINK ? DIRECT_BUTTON_DIGITALLINKBOX : DIRECT_BUTTON_END;
            int number = cmd - DIRECT_BUTTON_BASE - range;
            if (number <= 0 || DIRECT_BUTTON_BASE + upper <= cmd)
            {
                return string.Empty;
            }
            return number.ToString();
        }

        public static bool IsInputByDirectButtonPJLinkFromCmdStr(int cmd)
        {
            return DIRECT_BUTTON_BASE + DIRECT_BUTTON_PJLINK < cmd && cmd < DIRECT_BUTTON_BASE + DIRECT_BUTTON_DIGITALLINKBOX;
        }

        public static bool IsInputByDirectButtonPJLinkFromCmdStr(string cmdStr)
        {
            int cmd;
            return int.TryParse(cmdStr, out cmd) && IsInputByDirectButtonPJLinkFromCmdStr(cmd);
        }

        public static bool IsInputByDirectButtonDigitalLinkBoxFromCmdStr(int cmd)
        {
            return DIRECT_BUTTON_BASE + DIRECT_BUTTON_DIGITALLINKBOX < cmd && cmd < DIRECT_BUTTON_BASE + DIRECT_BUTTON_END;
        }

        public static bool IsInputByDirectButtonDigitalLinkBoxFromCmdStr(string cmdStr)
        {
            int cmd;
            return int.TryParse(cmdStr, out cmd) && IsInputByDirectButtonDigitalLinkBoxFromCmdStr(cmd);
        }

        /// <summary>
        /// The button index (0-based, as text) of a projector direct-button command, or empty.
        /// </summary>
        public static string ToDirectButtonPJLinkIndexFromCmdStr(string cmdStr)
        {
            string number = ToVirtualNumberFromCmdStr(cmdStr, DIRECT_BUTTON_PJLINK);
            return string.IsNullOrEmpty(number) ? string.Empty : (int.Parse(number) - 1).ToString();
        }

        public static string ToDirectButtonDigitalLinkBoxIndexFromCmdStr(string cmdStr)
        {
            string number = ToVirtualNumberFromCmdStr(cmdStr, DIRECT_BUTTON_DIGITALLINKBOX);
            return string.IsNullOrEmpty(number) ? string.Empty : (int.Parse(number) - 1).ToString();
        }

        /// <summary>
        /// The input number sent to the DIGITAL LINK box for its direct-button command.
        /// </summary>
        public static string ConvertToDirectButtonDigitalLinkBoxDefinedParameter(string cmdStr)
        {
            return ToVirtualNumberFromCmdStr(cmdStr, DIRECT_BUTTON_DIGITALLINKBOX);
        }

        #endregion

        #region コマンド文字列

        /// <summary>
        /// The command of a schedule slot; UNKNOWN for an empty or non-numeric slot.
        /// </summary>
        public static EnuPJLinkCommand GetEnuPJLinkCommand(string cmdStr)
        {
            int cmd;
            if (string.IsNullOrEmpty(cmdStr) || !int.TryParse(cmdStr, out cmd))
            {
                return EnuPJLinkCommand.UNKNOWN;
            }
            if (IsInputByDirectButtonPJLinkFromCmdStr(cmd))
            {
                return EnuPJLinkCommand.DIRECT_BUTTONS;
            }
            if (IsInputByDirectButtonDigitalLinkBoxFromCmdStr(cmd))
            {
                return (EnuPJLinkCommand)ExtendedPJLinkCommand.DIRECT_BUTTONL;
            }
            return (EnuPJLinkCommand)cmd;
        }

        /// <summary>
        /// Name of a command in the PJLink log, followed by its parameter.
        /// </summary>
        public static string GetPJLinkCommandStr(EnuPJLinkCommand command, string appendStr)
        {
            return GetPJLinkCommandStr(command.ToString(), appendStr);
        }

        public static string GetPJLinkCommandStr(string commandKey, string appendStr)
        {
            if (string.IsNullOrEmpty(appendStr))
            {
                return commandKey;
            }
            return commandKey + " " + appendStr;
        }

        /// <summary>
        /// Text of the three command slots of a schedule (empty for an unused slot); an input
        /// switch shows the input index.
        /// </summary>
        public static string[] GetCommandStrs(ScheduleCommandInfo[] commandInfos, string inputIndex)
        {
            string[] result = new string[] { string.Empty, string.Empty, string.Empty };
            for (int i = 0; i < commandInfos.Length && i < result.Length; i++)
            {
                string cmdStr = commandInfos[i] == null ? null : commandInfos[i].CmdStr;
                if (string.IsNullOrEmpty(cmdStr))
                {
                    continue;
                }
                EnuPJLinkCommand command = GetEnuPJLinkCommand(cmdStr);
                if (IsInputByDirectButtonPJLinkFromCmdStr(cmdStr) || IsInputByDirectButtonDigitalLinkBoxFromCmdStr(cmdStr))
                {
                    int index;
                    string number = int.TryParse(inputIndex, out index) ? (index + 1).ToString() : inputIndex;
                    result[i] = GetPJLinkCommandStr(command, number);
                }
                else if (command == EnuPJLinkCommand.CmdInputSelect)
                {
                    result[i] = GetPJLinkCommandStr(command, inputIndex);
                }
                else
                {
                    result[i] = GetPJLinkCommandStr(command, string.Empty);
                }
            }
            return result;
        }

        /// <summary>
        /// When a schedule runs: the date, the weekdays or every day (RepeatIndex 1: once,
        /// 2: on the weekdays, 3: on the date, 4: every day).
        /// </summary>
        public static string GetDateStr(ScheduleInfo scheduleInfo)
        {
            switch (scheduleInfo.RepeatIndex)
            {
                case "2":
                    return scheduleInfo.Week;
                case "4":
                    return "*";
                default:
                    return scheduleInfo.DateString;
            }
        }

        #endregion

        #region 取得項目

        /// <summary>
        /// Turns every item of the PJLink, HTTP and NTControl requests on.
        /// </summary>
        public static void GetPJLinkFlags()
        {
            SetAllFlags(ClsBRIRORENDataControl.GetInstance().PJLinkFlags);
        }

        public static void GetHttpFlags()
        {
            SetAllFlags(ClsBRIRORENDataControl.GetInstance().HttpFlags);
        }

        public static void GetNTControlFlags()
        {
            SetAllFlags(ClsBRIRORENDataControl.GetInstance().NTControlFlags);
        }

        private static void SetAllFlags(object flags)
        {
            if (flags == null)
            {
                return;
            }
            foreach (PropertyInfo property in flags.GetType().GetProperties())
            {
                if (property.PropertyType == typeof(bool) && property.CanWrite)
                {
                    property.SetValue(flags, true, null);
                }
            }
        }

        #endregion
    }
}
