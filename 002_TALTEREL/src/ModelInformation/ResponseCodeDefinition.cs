using System;
using System.Collections.Generic;

namespace TALTEREL.ModelInformation
{
    /// <summary>
    /// 応答コード定義。
    /// One row of a response code file: the code shown for a response of a command.
    /// </summary>
    [Serializable]
    public class ResponseCodeDefinition
    {
        public CommandId CommandId { get; set; }

        public string Response { get; set; } = string.Empty;

        public string Code { get; set; } = string.Empty;

        public static CommandId ParseCommandId(string data)
        {
            return CommandDefinition.ParseCommandId(data);
        }

        public static string ParseResponse(string data)
        {
            return data.Trim();
        }

        public static string ParseCode(string data)
        {
            return data.Trim();
        }
    }

    /// <summary>
    /// 応答コード定義一覧。
    /// </summary>
    [Serializable]
    public class ResponseCodeDefinitionList
    {
        private Guid _id = Guid.NewGuid();
        private List<ResponseCodeDefinition> _list = new List<ResponseCodeDefinition>();

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public List<ResponseCodeDefinition> List
        {
            get { return _list ?? new List<ResponseCodeDefinition>(); }
            set { _list = value ?? new List<ResponseCodeDefinition>(); }
        }

        /// <summary>The code for the response of the command, or null when none is defined.</summary>
        public string GetCode(CommandId commandId, string response)
        {
            return List.Find(item => item.CommandId == commandId && item.Response.Equals(response))?.Code;
        }
    }
}
