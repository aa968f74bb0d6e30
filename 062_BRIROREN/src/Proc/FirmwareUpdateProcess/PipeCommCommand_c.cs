/*
 * Builds and parses the text frames exchanged over the firmware update pipe. An outgoing frame
 * wraps a four-character command code and a parameter as
 * <PPC><CMD>code</CMD><PRM>param</PRM></PPC>. An incoming frame is read for a <RES> value of OK or
 * NG and an optional <PRM>. The enum-to-code table drives GetSendString, IsCommandFound tells a
 * reader when a whole frame has arrived, and GetReceiveParam turns a reply into a result code and
 * a parameter string.
 */
using BRIROREN.Resource;
using System;
using System.Collections.Generic;
using System.IO.Pipes;

namespace BRIROREN.Proc.FirmwareUpdateProcess
{
    public class PipeCommCommand_c
    {
        private const string COMMAND_HEADER_START = "<PPC>";
        private const string COMMAND_HEADER_END = "</PPC>";
        private const string COMMAND_CMD_START = "<CMD>";
        private const string COMMAND_CMD_END = "</CMD>";
        private const string COMMAND_RSP_START = "<RES>";
        private const string COMMAND_RSP_END = "</RES>";
        private const string COMMAND_PRM_START = "<PRM>";
        private const string COMMAND_PRM_END = "</PRM>";

        /// <summary>
        /// Every member has an entry in m_cmdStringTable, so each defined value maps to a code.
        /// </summary>
        public enum CommandType_e
        {
            Dummy,
            GetMicomList,
            GetUpdateState,
            GetUpdateRomInfo,
            GetOptionVersionDown,
            GetMicomListG005,
            SetModelId,
            SetRomFile,
            SetPjInfo,
            SetUpdate,
            SetAccount,
            SetOptionVersionDown,
            SetDisconnect,
        };

        public CommandType_e Command { get; set; }
        public string Param { get; set; }
        /// <summary>
        /// Read only through GetCommandString, and the codes are sent exactly as listed.
        /// </summary>
        private Dictionary<CommandType_e, string> m_cmdStringTable = new Dictionary<CommandType_e, string>() {
            { CommandType_e.Dummy, "G000" },
            { CommandType_e.GetMicomList, "G001" },
            { CommandType_e.GetUpdateState, "G002" },
            { CommandType_e.GetUpdateRomInfo, "G003" },
            { CommandType_e.GetOptionVersionDown, "G004" },
            { CommandType_e.GetMicomListG005, "G005" },
            { CommandType_e.SetModelId, "S001" },
            { CommandType_e.SetRomFile, "S002" },
            { CommandType_e.SetPjInfo, "S003" },
            { CommandType_e.SetUpdate, "S004" },
            { CommandType_e.SetAccount, "S005" },
            { CommandType_e.SetOptionVersionDown, "S006" },
            { CommandType_e.SetDisconnect, "S999" }
        };

        /// <summary>
        /// Used when parsing replies, where the command itself is not needed.
        /// </summary>
        public PipeCommCommand_c()
        {
            Command = CommandType_e.Dummy;
            Param = string.Empty;
        }

        public PipeCommCommand_c(CommandType_e cmd, string param)
        {
            Command = cmd;
            Param = param;
        }

        public string GetCommandString(CommandType_e cmd)
        {
            string rtn = string.Empty;
            // For a value with no entry, TryGetValue sets rtn to null, and GetSendString then
            // appends it as nothing.
            m_cmdStringTable.TryGetValue(cmd, out rtn);

            return rtn;
        }

        public bool IsCommandFound(string cmd_str)
        {
            bool rtn = false;
            int offset = 0;

            // Null, empty or whitespace-only input is never treated as a complete frame.
            if (!string.IsNullOrWhiteSpace(cmd_str))
            {
                offset = cmd_str.IndexOf(COMMAND_HEADER_START, 0);
                if (offset >= 0)
                {
                    offset = offset + COMMAND_HEADER_START.Length;
                    // The end tag is searched only after the start tag, so "</PPC><PPC>" on its
                    // own is still incomplete.
                    if (cmd_str.IndexOf(COMMAND_HEADER_END, offset) >= 0)
                    {
                        rtn = true;
                    }
                }

            }

            return rtn;
        }

        /// <summary>
        /// For SetDisconnect with an empty Param the result is
        /// "&lt;PPC&gt;&lt;CMD&gt;S999&lt;/CMD&gt;&lt;PRM&gt;&lt;/PRM&gt;&lt;/PPC&gt;".
        /// </summary>
        public string GetSendString()
        {
            string ret = string.Empty;

            ret += COMMAND_HEADER_START;
            ret += COMMAND_CMD_START;
            ret += GetCommandString(Command);
            ret += COMMAND_CMD_END;
            ret += COMMAND_PRM_START;
            ret += Param;
            ret += COMMAND_PRM_END;

            ret += COMMAND_HEADER_END;
            return ret;
        }

        public int GetReceiveParam(string rcv_str, out string rcv_param)
        {
            int rtn = 0;

            int offset = 0;
            int end = 0;
            int len = 0;
            string str = string.Empty;

            string rcv_rslt_str = string.Empty;
            rcv_param = string.Empty;

            offset = 0;
            // Only the first <PPC>...</PPC> frame is parsed and any text after it is ignored; a
            // null rcv_str throws here.
            offset = rcv_str.IndexOf(COMMAND_HEADER_START);
            if (offset >= 0)
            {
                offset += COMMAND_HEADER_START.Length;
                end = rcv_str.IndexOf(COMMAND_HEADER_END, offset);
                if (end >= 0)
                {
                    len = end - offset;
                    str = rcv_str.Substring(offset, len);
                    // Inside the frame, <RES> and <PRM> are searched independently, so a missing
                    // RES still lets PRM be read, and empty tag contents leave the outputs empty.
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        offset = str.IndexOf(COMMAND_RSP_START);
                        if (offset >= 0)
                        {
                            offset += COMMAND_RSP_START.Length;
                            end = str.IndexOf(COMMAND_RSP_END, offset);
                            if (end >= 0)
                            {
                                len = end - offset;
                                if (len > 0)
                                {
                                    rcv_rslt_str = str.Substring(offset, len);
                                }
                            }
                        }
                        offset = str.IndexOf(COMMAND_PRM_START);
                        if (offset >= 0)
                        {
                            offset += COMMAND_PRM_START.Length;
                            end = str.IndexOf(COMMAND_PRM_END, offset);
                            if (end >= 0)
                            {
                                len = end - offset;
                                if (len > 0)
                                {
                                    rcv_param = str.Substring(offset, len);
                                }
                            }
                        }
                    }
                }
            }

            // For "<PPC><RES>OK</RES><PRM>1,45</PRM></PPC>" this returns 0 with rcv_param "1,45".
            // A RES of exactly "NG" returns 1, and a missing, empty or other value, including
            // "ok", returns -1.
            if (string.IsNullOrWhiteSpace(rcv_rslt_str))
            {
                rtn = -1;
            }
            else if (rcv_rslt_str == "OK")
            {
                rtn = 0;
            }
            else if (rcv_rslt_str == "NG")
            {
                rtn = 1;
            }
            else
            {
                rtn = -1;
            }

            return rtn;
        }
    }
}
