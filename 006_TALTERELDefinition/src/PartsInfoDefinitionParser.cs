/*
 * Builds, per model column, a list of part definitions from a parts CSV in which the first eight
 * columns describe the part and each later column holds that model's threshold. For every
 * non-empty model cell, the part type picks a definition object from PartsDefinitionFactory.
 * Upper-limit and pre-warning definitions are then filled from the shared columns and from the
 * model's own cell, with part and message IDs passed through ConvertId. A threshold cell either
 * gives a fixed value or names one of the conditions passed to the constructor, and a part that
 * fails to parse is logged and left out for that model only.
 */
using System;
using System.Collections.Generic;
using TALTEREL.DataAccesser;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Definition
{
    class PartsInfoDefinitionParser : MultiModelDefinitionParser<PartsDefinitionList>
    {
        #region Private Enum

        /// <summary>
        /// Shared columns in file order; StartOfModelDefinition (8) is passed to the base as the
        /// first model column.
        /// </summary>
        private enum ColumnNumber : int
        {
            PartsID = 0,
            PartsType,
            ResetFlag,
            VariablePartsFlag,
            OverThresholdDetailMessageID,
            OverThresholdProcMesseageID,
            PreWarningDetailMessageID,
            PreWarningProcMessageID,
            StartOfModelDefinition,
        }

        #endregion

        #region Private Member

        private List<Conditions> _definedConditions = new List<Conditions>();

        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="file">解析対象定義ファイルパス</param>
        public PartsInfoDefinitionParser(string file, string setId, bool useCrypt, bool isTest, List<Conditions> conditions)
            : base(file, setId, useCrypt, isTest, (int)ColumnNumber.StartOfModelDefinition)
        {
            // A null conditions list is replaced by an empty one, so any threshold that names a
            // condition then fails its lookup.
            _definedConditions = conditions ?? new List<Conditions>();
        }

        #endregion

        #region Protected Method

        protected override void InitDefinition(int colNumber)
        {
            // Called once per model column while the header row is parsed, giving each column an
            // empty list that AddDefinitionList appends to.
            _definitionList.Add(colNumber, new PartsDefinitionList());
        }

        protected override void AddDefinitionList(int colNumber, CsvRow csvRow)
        {
            // An empty cell means the part is not defined for this model, so nothing is added to
            // that column.
            if(!string.IsNullOrEmpty(csvRow.Datas[colNumber]))
            {
                var definition = createPartsDefinition(csvRow, colNumber);
                if(definition != null)
                {
                    _definitionList[colNumber].List.Add(definition);
                }
            }
        }

        #endregion

        #region Private Method

        private PartsDefinition createPartsDefinition(CsvRow csvRow, int columnNumber)
        {
            // When the factory returns null the part is skipped; a definition of neither handled
            // kind is returned as the factory created it, without the row's fields.
            var definition = PartsDefinitionFactory.CreatePartsDefinition(PartsDefinition.ParseType(csvRow.Datas[(int)ColumnNumber.PartsType]));

            if(definition != null)
            {
                try
                {
                    // The pre-warning check runs first because its path runs
                    // parseUpperLimitDefinition on the same object before adding the pre-warning
                    // fields.
                    if (definition is PreWarningPartsDefinition)
                    {
                        definition = parsePreWarningDefinition(csvRow, columnNumber, definition);
                    }
                    else if (definition is UpperLimitPartsDefinition)
                    {
                        definition = parseUpperLimitDefinition(csvRow, columnNumber, definition);
                    }
                }
                catch(Exception ex)
                {
                    // An exception from either path, including an unknown condition ID, drops only
                    // this model's entry; the row's other model columns still parse.
                    string message = string.Format("Parse Error at column.{0}\n\n", columnNumber);
                    Logger.Instance.WriteTrace(message, ex);

                    return null;
                }
            }

            return definition;
        }

        private PartsDefinition parseUpperLimitDefinition(CsvRow csvRow, int columnNumber, PartsDefinition define)
        {
            if(!(define is UpperLimitPartsDefinition))
            {
                return define;
            }

            var definition = (UpperLimitPartsDefinition)define;
            definition.IsVariableParts = PartsDefinition.ParseVariablePartsFlag(csvRow.Datas[(int)ColumnNumber.VariablePartsFlag]);
            definition.PartsId = PartsDefinition.ParsePartsId(csvRow.Datas[(int)ColumnNumber.PartsID]);
            definition.Type = PartsDefinition.ParseType(csvRow.Datas[(int)ColumnNumber.PartsType]);
            definition.DetailMessageId = PartsDefinition.ParseDetailMessageId(csvRow.Datas[(int)ColumnNumber.OverThresholdDetailMessageID]);
            definition.ProcedureMessageId = PartsDefinition.ParseProcedureMessageId(csvRow.Datas[(int)ColumnNumber.OverThresholdProcMesseageID]);

            // IDs are converted only after parsing, so the Parse methods see the raw cell text.
            definition.PartsId = ConvertId(definition.PartsId);
            definition.DetailMessageId = ConvertId(definition.DetailMessageId);
            definition.ProcedureMessageId = definition.ProcedureMessageId.ConvertAll<string>(item=> ConvertId(item));

            // The threshold comes from the model's own column, while every other field comes from
            // the shared columns.
            definition = parseThresholdValue(csvRow, columnNumber, definition);

            return definition;
        }

        private UpperLimitPartsDefinition parseThresholdValue(CsvRow csvRow, int columnNumber, UpperLimitPartsDefinition definition)
        {
            string conditionId;
            double value;
            // True means the cell held a fixed number, returned in value; false means it named a
            // condition, returned in conditionId.
            bool isFixId = PartsDefinition.ParseThresholdValue(csvRow.Datas[columnNumber], out value, out conditionId);
            if(isFixId)
            {
                definition.UpperThreshold = value;
            }
            else
            {
                // The condition ID is converted with ConvertId before it is compared with each
                // condition's Id, and the first match is used.
                var varCondition = _definedConditions.Find(item => ConvertId(conditionId).Equals(item.Id));
                if(varCondition == null)
                {
                    throw new FormatException("Invalid Condition ID");
                }

                definition.ThresholdConditions = varCondition;

                // The numeric threshold starts at the first entry of the matched condition's list,
                // and the whole condition is kept in ThresholdConditions.
                definition.UpperThreshold = varCondition.List[0].Value;
            }
            return definition;
        }

        private PartsDefinition parsePreWarningDefinition(CsvRow csvRow, int columnNumber, PartsDefinition define)
        {
            if(!(define is PreWarningPartsDefinition))
            {
                return define;
            }

            var definition = (PreWarningPartsDefinition)parseUpperLimitDefinition(csvRow, columnNumber, (UpperLimitPartsDefinition)define);
            // UseReset is the inverse of the parsed auto-reset flag, so a part marked auto-reset
            // gets UseReset false.
            definition.UseReset = !PartsDefinition.ParseAutoResetFlag(csvRow.Datas[(int)ColumnNumber.ResetFlag]);
            definition.PreWarningDetailMessageId = PartsDefinition.ParseDetailMessageId(csvRow.Datas[(int)ColumnNumber.PreWarningDetailMessageID]);
            definition.PreWarningProcedureMessageId = PartsDefinition.ParseProcedureMessageId(csvRow.Datas[(int)ColumnNumber.PreWarningProcMessageID]);

            definition.PreWarningDetailMessageId = ConvertId(definition.PreWarningDetailMessageId);
            definition.PreWarningProcedureMessageId = definition.PreWarningProcedureMessageId.ConvertAll<string>(item => ConvertId(item));

            return definition;
        }

        #endregion
    }
}
