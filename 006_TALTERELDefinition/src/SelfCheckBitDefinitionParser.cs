/*
 * Builds one self-check bit definition list from the rows of one or more CSV files handed to the
 * MultiFileDefinitionParser base. parseBitDefinition reads each row into a SelfCheckBitDefinition
 * and passes its message IDs through ConvertId. ParseDefinition then adds that bit to the list
 * held in _definition, which InitDefinition creates.
 */
using System;
using TALTEREL.DataAccesser;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Definition
{
    class SelfCheckBitDefinitionParser : MultiFileDefinitionParser<SelfCheckBitDefinitionList>
    {
        #region Private Enum

        /// <summary>
        /// Fixed column positions of a bit row.
        /// </summary>
        private enum ColumnNumber : int
        {
            BitType = 0,
            BitNumber,
            Description,
            AssociatedBit,
            ErrorType,
            DetailMessageId,
            ProcedureMessageId,
            CommandId,
            TechnicalCode,
        }

        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileList">解析対象定義ファイルパス</param>
        public SelfCheckBitDefinitionParser(string[] fileList, string setId, bool useCrypt, bool isTest)
            : base(fileList, setId, useCrypt, isTest)
        {
        }

        #endregion

        #region Protected Method

        protected override void InitDefinition()
        {
            // Replaces _definition with a new empty list, discarding any bits collected before.
            _definition = new SelfCheckBitDefinitionList();
        }

        protected override void ParseDefinition(CsvRow csvRow)
        {
            var definition = parseBitDefinition(csvRow);
            // Rows whose error type parses as Undefined are dropped, and a bit number already in
            // the list keeps its first definition; two rows for bit 5 leave only the earlier one.
            if(definition.ErrorType != ErrorType.Undefined && !_definition.BitList.Exists(item => item.BitNumber == definition.BitNumber))
            {
                _definition.BitList.Add(definition);
            }
        }

        #endregion

        #region Private Method

        private SelfCheckBitDefinition parseBitDefinition(CsvRow csvRow)
        {
            var result = new SelfCheckBitDefinition();
            result.BitType = SelfCheckBitDefinition.ParseBitType(csvRow.Datas[(int)ColumnNumber.BitType]);
            result.BitNumber = SelfCheckBitDefinition.ParseBitNumber(csvRow.Datas[(int)ColumnNumber.BitNumber]);
            result.AssociatedBits = SelfCheckBitDefinition.ParseAssociatedBit(csvRow.Datas[(int)ColumnNumber.AssociatedBit]);
            result.ErrorType = SelfCheckBitDefinition.ParseErrorType(csvRow.Datas[(int)ColumnNumber.ErrorType]);
            result.DetailMessageId = SelfCheckBitDefinition.ParseDetailMessageId(csvRow.Datas[(int)ColumnNumber.DetailMessageId]);
            result.ProcedureMessageId = SelfCheckBitDefinition.ParseProcedureMessageId(csvRow.Datas[(int)ColumnNumber.ProcedureMessageId]);
            result.CommandId = SelfCheckBitDefinition.ParseCommandId(csvRow.Datas[(int)ColumnNumber.CommandId]);

            result.DetailMessageId = ConvertId(result.DetailMessageId);
            // Each procedure message ID is converted on its own; ConvertAll returns a new list,
            // which replaces the parsed one.
            result.ProcedureMessageId = result.ProcedureMessageId.ConvertAll<string>(item => ConvertId(item));
            result.TechnicalCode = SelfCheckBitDefinition.ParseTechnicalCode(csvRow.Datas[(int)ColumnNumber.TechnicalCode]);

            return result;
        }

        #endregion
    }
}
