using System;
using System.Collections.Generic;
using TALTEREL.DataAccesser;
using TALTEREL.ModelInformation;

namespace TALTEREL.Definition
{
    /// <summary>
    /// Parses the single command definition CSV, one command per row after the header row.
    /// </summary>
    public class CommandDefinitionParser : DefinitionParserBase
    {
        private enum ColumnNumber
        {
            AvailableFlag = 0,
            CommandID,
            InternalDataID,
            CommandClass,
            Option,
            UseSetProperty,
            SetProperty,
            SetValue,
            UseResProperty,
            ResponseProperty,
            ResponseIndex,
            Note
        }

        private enum RowNumber
        {
            Header = 0,
            StartOfDefinition,
        }

        public CommandDefinitionList DefinitionList
        {
            get
            {
                // Each access wraps the same underlying list in a new container, so changes to its
                // contents are shared between callers.
                CommandDefinitionList _commandList = new CommandDefinitionList();
                _commandList.List = _definitionList;
                return _commandList;
            }
        }

        private List<CommandDefinition> _definitionList = new List<CommandDefinition>();

        public CommandDefinitionParser(string file, bool useCrypt)
            :base(String.Empty, true)
        {
            _definitionFileAccesserList.Add(new CsvFileAccess(file, false, useCrypt));
        }

        protected override bool ParseInitialSetting(CsvData data)
        {
             return parseCsvData(data);
        }

        private bool parseCsvData(CsvData data)
        {
            // Row 0 is the header and is skipped, so data starts at row 1.
            for (int index = (int)RowNumber.Header + 1;index < data.Rows.Count; ++index) 
            {
                try
                {
                    parseCommandDefinition(data.Rows[index]);
                }
                catch (Exception e)
                {
                    string message = string.Format("Parse Error at line.{0}\n\n", index);
                    Logger.Instance.WriteTrace(message, e);

                    // Outside test mode a bad row is logged and skipped so the rest of the file
                    // still loads. In test mode the first bad row fails the load.
                    if (_isTest)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private void parseCommandDefinition(CsvRow csvRow)
        {
            CommandDefinition def = new CommandDefinition();

            // Rows marked as not available are dropped before any other column is read, so their
            // remaining cells may be empty or malformed.
            if (!CommandDefinition.ParseAvailabe(csvRow.Datas[(int)ColumnNumber.AvailableFlag]))
            {
                return;
            }

            def.Id = CommandDefinition.ParseCommandId(csvRow.Datas[(int)ColumnNumber.CommandID]);
            def.DataId = CommandDefinition.ParseInternalDataId(csvRow.Datas[(int)ColumnNumber.InternalDataID]);
            def.CommandClass = CommandDefinition.ParseCommandClass(csvRow.Datas[(int)ColumnNumber.CommandClass]);
            def.IsOption = CommandDefinition.ParseUseFlag(csvRow.Datas[(int)ColumnNumber.Option]);
            def.UseSetProperty = CommandDefinition.ParseUseFlag(csvRow.Datas[(int)ColumnNumber.UseSetProperty]);
            // The set property and value columns are read only when the row enables them.
            // Otherwise they keep their defaults.
            if (def.UseSetProperty)
            {
                def.SetProperty = CommandDefinition.ParsePropertyString(csvRow.Datas[(int)ColumnNumber.SetProperty]);
                def.SetValueInt = CommandDefinition.ParseSetValue(csvRow.Datas[(int)ColumnNumber.SetValue]);
            }
            def.UseResponseProperty = CommandDefinition.ParseUseFlag(csvRow.Datas[(int)ColumnNumber.UseResProperty]);
            if (def.UseResponseProperty)
            {
                def.ResponseProperty = CommandDefinition.ParsePropertyString(csvRow.Datas[(int)ColumnNumber.ResponseProperty]);
                def.ResponseIndex = CommandDefinition.ParseResponseIndex(csvRow.Datas[(int)ColumnNumber.ResponseIndex]);
            }

            _definitionList.Add(def);
        }
       
    }
}
