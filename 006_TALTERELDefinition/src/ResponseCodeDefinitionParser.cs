/*
 * Reads response-code CSVs as UTF-8 into one ResponseCodeDefinitionList per file. Each row's
 * columns give a command ID, a response and a code. Only the first row for each command ID and
 * response pair is kept.
 */
using System;
using System.Collections.Generic;
using TALTEREL.DataAccesser;
using TALTEREL.ModelInformation;

namespace TALTEREL.Definition
{
    class ResponseCodeDefinitionParser : MultiFileDefinitionParser<ResponseCodeDefinitionList>
    {
        private enum ColumnNumber
        {
            CommandId,
            Response,
            Code,
        }

        public ResponseCodeDefinitionParser(string[] fileList, string setId, bool useCrypt, bool isTest)
            : base(fileList, setId, useCrypt, isTest, System.Text.Encoding.UTF8)
        {
        }

        protected override void InitDefinition()
        {
            _definition = new ResponseCodeDefinitionList();
        }

        protected override void ParseDefinition(CsvRow csvRow)
        {
            var definition = parseDefinition(csvRow);

            // The command ID is compared with == and the response with Equals; only a row matching
            // both is a duplicate.
            if (!_definition.List.Exists(item => (item.CommandId == definition.CommandId && item.Response.Equals(definition.Response))))
            {
                _definition.List.Add(definition);
            }
        }

        private ResponseCodeDefinition parseDefinition(CsvRow csvRow)
        {
            // Each column goes through its ResponseCodeDefinition parse helper; an exception fails
            // the row in the base loop.
            return new ResponseCodeDefinition()
            {
                CommandId = ResponseCodeDefinition.ParseCommandId(csvRow.Datas[(int)ColumnNumber.CommandId]),
                Response = ResponseCodeDefinition.ParseResponse(csvRow.Datas[(int)ColumnNumber.Response]),
                Code = ResponseCodeDefinition.ParseCode(csvRow.Datas[(int)ColumnNumber.Code]),
            };
        }
    }
}
