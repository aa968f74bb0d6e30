/*
 * Parses error-information CSVs. Each data row becomes an ErrorInfoDefinition in one
 * ErrorInfoDefinitionList per file, which the base registers under every model named in the file's
 * first row. Rows whose error type is Undefined are dropped. For duplicate ParamNo and Value
 * pairs, only the first row is kept. Detail and procedure message IDs get the set-ID prefix.
 */
using System;
using TALTEREL.DataAccesser;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Definition
{
    class ErrorInfoDefinitionParser : MultiFileDefinitionParser<ErrorInfoDefinitionList>
    {
        /// <summary>
        /// Columns 3 and 7 are not read by this parser.
        /// </summary>
        private enum ColumnNumber
        {
            ParamNo         = 0,    // ﾊﾟﾗﾒｰﾀNo
            Value           = 1,    // 値
            Description     = 2,    // Detail
            __reserved      = 3,    // 単位「％」など
            ErrorType       = 4,    // 種別
            DetailMessageId = 5,    // Detailメッセージ
            ProcedureMessageId = 6, // 操作手順メッセージ
            __reserved2     = 7,    // 「要点検」か否か
            TechnicalCode   = 8,    // 技連NO.
        }

        public ErrorInfoDefinitionParser(string[] fileList, string setId, bool useCrypt, bool isTest)
            : base(fileList, setId, useCrypt, isTest)
        {
        }

        protected override void InitDefinition()
        {
            // A new list per file keeps different files' models from sharing one list.
            _definition = new ErrorInfoDefinitionList();
        }

        protected override void ParseDefinition(CsvRow csvRow)
        {
            var definition = parseBitDefinition(csvRow);

            if (ErrorType.Undefined != definition.ErrorType)
            {
                //ビット定義のリストに存在している場合は追加しない
                if (!_definition.BitList.Exists(
                    item => item.ParamNo.Equals(definition.ParamNo) &&
                            item.Value.Equals(definition.Value)))
                {
                    _definition.BitList.Add(definition);
                }
            }
        }

        private ErrorInfoDefinition parseBitDefinition(CsvRow csvRow)
        {
            ErrorInfoDefinition errorInfoDef = new ErrorInfoDefinition();
            // Each column goes through its ErrorInfoDefinition parse helper; an exception from any
            // of them fails the row in the base loop.
            errorInfoDef.ParamNo = ErrorInfoDefinition.ParseParamNo(csvRow.Datas[(int)ColumnNumber.ParamNo]);
            errorInfoDef.Value = ErrorInfoDefinition.ParseValue(csvRow.Datas[(int)ColumnNumber.Value]);
            errorInfoDef.ErrorType = ErrorInfoDefinition.ParseErrorType(csvRow.Datas[(int)ColumnNumber.ErrorType]);
            errorInfoDef.DetailMessageId = ErrorInfoDefinition.ParseDetailMessageId(csvRow.Datas[(int)ColumnNumber.DetailMessageId]);
            errorInfoDef.ProcedureMessageId = ErrorInfoDefinition.ParseProcedureMessageId(csvRow.Datas[(int)ColumnNumber.ProcedureMessageId]);
            // The prefix is added after parsing, to the detail ID and to each procedure ID; empty
            // IDs stay empty.
            errorInfoDef.DetailMessageId = ConvertId(errorInfoDef.DetailMessageId);
            errorInfoDef.ProcedureMessageId = errorInfoDef.ProcedureMessageId.ConvertAll<string>(item => ConvertId(item));
            errorInfoDef.TechnicalCode = ErrorInfoDefinition.ParseTechnicalCode(csvRow.Datas[(int)ColumnNumber.TechnicalCode]);

            return errorInfoDef;
        }
    }
}
