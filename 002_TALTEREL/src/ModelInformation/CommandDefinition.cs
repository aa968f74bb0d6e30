using System;

namespace TALTEREL.ModelInformation
{
    /// <summary>
    /// コマンド定義。
    /// One row of the command definition CSV: which command class of the projector communicator
    /// reads which internal data, the property set on the command before it is sent and the
    /// property its response is read from.
    /// </summary>
    [Serializable]
    public class CommandDefinition
    {
        private const string AVAILABLE_STRING = "1";

        public CommandId Id { get; set; }

        public InternalDataId DataId { get; set; }

        /// <summary>Full name of the command class in the projector communicator.</summary>
        public string CommandClass { get; set; } = string.Empty;

        public bool IsOption { get; set; }

        public bool UseSetProperty { get; set; }

        public string SetProperty { get; set; } = string.Empty;

        public int SetValueInt { get; set; }

        public bool UseResponseProperty { get; set; }

        public string ResponseProperty { get; set; } = string.Empty;

        public int ResponseIndex { get; set; }

        /// <summary>
        /// The available column holds "1" for a row in use; anything else leaves the row out.
        /// </summary>
        public static bool ParseAvailabe(string data)
        {
            return AVAILABLE_STRING.Equals(data?.Trim());
        }

        /// <summary>Throws when the cell is not a CommandId name.</summary>
        public static CommandId ParseCommandId(string data)
        {
            return (CommandId)Enum.Parse(typeof(CommandId), data.Trim());
        }

        /// <summary>Throws when the cell is not an InternalDataId name.</summary>
        public static InternalDataId ParseInternalDataId(string data)
        {
            return (InternalDataId)Enum.Parse(typeof(InternalDataId), data.Trim());
        }

        public static string ParseCommandClass(string data)
        {
            return data.Trim();
        }

        public static bool ParseUseFlag(string data)
        {
            return DefinitionParser.ParseFlag(data);
        }

        public static string ParsePropertyString(string data)
        {
            return data.Trim();
        }

        public static int ParseSetValue(string data)
        {
            return int.Parse(data.Trim());
        }

        public static int ParseResponseIndex(string data)
        {
            return int.Parse(data.Trim());
        }
    }
}
