/*
 * Parses a CSV in which each model has its own column. Column 0 is a parts id, column 1 is a parts
 * type, and each later column holds a command id for the model named at the top of that column.
 * For each row and model column, the command's definition gives an internal data id. The parts
 * defined for that model in the row are grouped under that internal data id. Lookups use the
 * command definitions and the per-model parts definitions passed to the constructor.
 */
using System;
using System.Collections.Generic;

using TALTEREL.ModelInformation;

namespace TALTEREL.Definition
{
    internal class InternalDataDefinitionParser : MultiModelDefinitionParser<InternalDataDefinitionList>
    {
        /// <summary>
        /// StartOfModelDefinition (2) is passed to the base class as the first model column.
        /// </summary>
        private enum ColumnNumber
        {
            PartsID = 0,
            PartsType,
            StartOfModelDefinition
        }

        private CommandDefinitionList _commandDefs;
        /// <summary>
        /// Keyed by model name; used to accept only parts that are defined for that model.
        /// </summary>
        private Dictionary<string, PartsDefinitionList> _partsDefs;

        public InternalDataDefinitionParser(string file, string setId, bool useCrypt, bool isTest, CommandDefinitionList commands, Dictionary<string, PartsDefinitionList> parts)
            : base(file, setId, useCrypt, isTest, (int)ColumnNumber.StartOfModelDefinition)
        {
            _commandDefs = commands;
            _partsDefs = parts;
        }

        protected override void InitDefinition(int colNumber)
        {
            _definitionList.Add(colNumber, new InternalDataDefinitionList());
        }

        /// <summary>
        /// A column with no model entry, or a command with no definition, adds nothing for that
        /// cell. A second row whose command has the same DataId appends its parts to the existing
        /// entry, which keeps the CommandId of the first row.
        /// </summary>
        protected override void AddDefinitionList(int columnNumber, CsvRow csvRow)
        {
            if (_modelDefinitionList[columnNumber].Count == 0)
            {
                return;
            }

            string model = _modelDefinitionList[columnNumber][0];
            List<string> partsIdList = parseDefPartsId(model, csvRow);
            CommandId commandId = parseCommandId(csvRow.Datas[columnNumber]);
            CommandDefinition commandDef = _commandDefs?.GetDefinition(commandId);
            if (commandDef == null)
            {
                return;
            }
            InternalDataId id = commandDef.DataId;

            int index = _definitionList[columnNumber].List.FindIndex(item => item.InternalDataId.Equals(id));
            if (0 <= index)
            {
                // すでに登録済みのので、追加
                _definitionList[columnNumber].List[index].PartsDefIdList.AddRange(partsIdList);
            }
            else
            {
                // 新規登録
                _definitionList[columnNumber].List.Add(new InternalDataDefinition(id, commandId, partsIdList));
            }
        }

        /// <summary>
        /// Builds the key "(id)_(type)" from the converted parts id and the parsed type. The key is
        /// returned only if the model's parts list defines it. Any exception, including a model
        /// absent from _partsDefs, is swallowed and yields an empty list, so the command is still
        /// registered without parts.
        /// </summary>
        private List<string> parseDefPartsId(string model, CsvRow csvRow)
        {
            List<string> ret = new List<string>();

            try
            {
                string partsId = ConvertId(PartsDefinition.ParsePartsId(csvRow.Datas[(int)ColumnNumber.PartsID]));
                PartsType partsType = PartsDefinition.ParseType(csvRow.Datas[(int)ColumnNumber.PartsType]);

                string partsDefId = string.Format("({0})_({1})", partsId, partsType);

                if ((_partsDefs != null) && _partsDefs[model].IsDefinedId(partsDefId))
                {
                    ret.Add(partsDefId);
                }
            }
            catch
            {
            }

            return ret;
        }

        /// <summary>
        /// An empty or null cell gives CommandId.NONE. A cell that cannot be parsed is logged and
        /// gives CommandId.UNDEFINED, which is then looked up like any other id.
        /// </summary>
        private CommandId parseCommandId(string data)
        {
            CommandId id = CommandId.UNDEFINED;

            try
            {
                if (string.IsNullOrEmpty(data))
                {
                    return CommandId.NONE;
                }

                id = CommandDefinition.ParseCommandId(data);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }

            return id;
        }
    }
}
