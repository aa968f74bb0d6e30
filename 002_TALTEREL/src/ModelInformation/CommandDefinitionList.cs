using System;
using System.Collections.Generic;

namespace TALTEREL.ModelInformation
{
    /// <summary>
    /// コマンド定義一覧。
    /// </summary>
    [Serializable]
    public class CommandDefinitionList
    {
        private List<CommandDefinition> _list = new List<CommandDefinition>();

        public List<CommandDefinition> List
        {
            get { return _list ?? new List<CommandDefinition>(); }
            set { _list = value ?? new List<CommandDefinition>(); }
        }

        /// <summary>The first definition of the command, or null.</summary>
        public CommandDefinition GetDefinition(CommandId id)
        {
            return List.Find(item => item.Id == id);
        }
    }
}
