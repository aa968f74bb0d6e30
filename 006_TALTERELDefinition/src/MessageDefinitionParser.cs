/*
 * Reads message definitions from a UTF-8 CSV file whose first row is a header and whose other rows
 * hold an id and a message. The base class drives file access. ParseInitialSetting turns every
 * data row into a MessageDefinition in DefinitionList, while ParseAndExtractSetting copies the
 * header plus only those rows whose converted id is in a given list. In test mode a bad row stops
 * parsing with false; otherwise it is logged and skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TALTEREL.DataAccesser;

namespace TALTEREL.Definition
{
    internal class MessageDefinitionParser : DefinitionParserBase
    {
        public MessageDefinitionList DefinitionList { get { return _definitionList; } }
        private MessageDefinitionList _definitionList = new MessageDefinitionList();

        private enum RowNumber
        {
            Header = 0,
            StartOfDefinition = 1,
        }

        private enum ColumnNumber
        {
            Id = 0,
            Message = 1
        }

        public MessageDefinitionParser(string file, string setId, bool useCrypt, bool isTest)
            : base(setId, isTest)
        {
            // A single file accessor is registered, with useCrypt passed through unchanged.
            _definitionFileAccesserList.Add(new CsvFileAccess(file, false, useCrypt, Encoding.UTF8, true));
        }

        protected override bool ParseInitialSetting(CsvData data)
        {
            return parseCsvData(data);
        }

        protected override bool ParseAndExtractSetting(CsvData srcData, Object target, out CsvData dstData)
        {
            dstData = new CsvData();
            // target must be a List<string> of converted ids; the cast sits outside the try, so
            // any other type throws to the caller.
            List<string> _idList = (List<string>)target;
            for (int i = 0; i < srcData.Rows.Count; i++)
            {
                try
                {
                    CsvRow row = srcData.Rows[i];

                    // Row 0 is the header and is copied unfiltered, so the extracted data keeps
                    // the same layout.
                    if(i < 1)
                    {
                        dstData.Rows.Add(row);
                        continue;
                    }

                    string __id = MessageDefinition.ParseId(row.Datas[(int)ColumnNumber.Id]);
                    if (!String.IsNullOrEmpty(__id))
                    {
                        // The id is converted before the membership test, so the list is matched
                        // against converted ids, the same form parseDefinition stores.
                        __id = ConvertId(__id);//型番設定系の処理
                        if (_idList.Contains(__id))
                        {
                            dstData.Rows.Add(row);
                        }
                    }
                }
                catch (Exception e)
                {
                    // The reported line is the zero-based row index, with the header as row 0.
                    string message = string.Format("Parse Error at line.{0}\n\n", i);
                    Logger.Instance.WriteTrace(message, e);
                    if (_isTest)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private bool parseCsvData(CsvData data)
        {
            // Starting at row 1 skips the header.
            for (int index = (int)RowNumber.StartOfDefinition; index < data.Rows.Count; index++)
            {
                try
                {
                    parseDefinition(data.Rows[index]);
                }
                catch (Exception e)
                {
                    string message = string.Format("Parse Error at line.{0}\n\n", index);
                    Logger.Instance.WriteTrace(message, e);
                    if (_isTest)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private void parseDefinition(CsvRow csvRow)
        {
            MessageDefinition definition = new MessageDefinition();

            definition.Id = MessageDefinition.ParseId(csvRow.Datas[(int)ColumnNumber.Id]);
            definition.Message = MessageDefinition.ParseMessage(csvRow.Datas[(int)ColumnNumber.Message]);

            bool _add = false;

            // Normal mode needs both id and message; test mode also keeps rows whose message is
            // empty.
            if (!_isTest)
            {
                _add = (!String.IsNullOrEmpty(definition.Id) && !String.IsNullOrEmpty(definition.Message));
            }
            else
            {
                _add = (!String.IsNullOrEmpty(definition.Id));
            }

            if (_add)
            {
                // Validation uses the raw id, and conversion happens only for rows that are kept.
                definition.Id = ConvertId(definition.Id);//型番設定系の処理
                _definitionList.List.Add(definition);
            }
        }
    }
}
