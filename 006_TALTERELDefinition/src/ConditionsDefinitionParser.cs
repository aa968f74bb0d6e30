/*
 * Parses condition CSVs into one Conditions object per file. Row 0 holds the ID, which gets the
 * set-ID prefix. Row 1 is a header naming an InternalDataId for each column from 3 onward. Each
 * later row gives two thresholds, a warning level and one match condition per named column. The
 * base Load calls ParseInitialSetting once per file, appending to DefinitionList. Extract copies a
 * file only when its ID is in the target list. The header row must be parsed before any data row,
 * because the per-column IDs are read from the cache it fills.
 */
using System;
using System.Collections.Generic;
using TALTEREL.DataAccesser;
using TALTEREL.ModelInformation;

namespace TALTEREL.Definition
{
    public class ConditionsDefinitionParser : DefinitionParserBase
    {
        enum ColumnNumber
        {
            Threshold = 0,
            Threshold2,
            WarningLevel,
            StartOfDefinition,
        }

        enum RowNumber
        {
            Id = 0,
            Header,
            StartOfDefinition,
        }

        public List<Conditions> DefinitionList
        {
            get { return _definitionList; }
        }

        List<Conditions> _definitionList = new List<Conditions>();
        /// <summary>
        /// Maps a column index to the InternalDataId named in the header row. It is refilled for
        /// each file.
        /// </summary>
        Dictionary<int, InternalDataId> _conditionalIdCache = new Dictionary<int,InternalDataId>();
        
        public ConditionsDefinitionParser(string[] fileList, string setId, bool useCrypt, bool isTest)
            : base(setId, isTest)
        {
            if (fileList == null) { throw new ArgumentNullException(); }

            foreach (string file in fileList)
            {
                CsvFileAccess accesser = new CsvFileAccess(file, false, useCrypt, true);
                _definitionFileAccesserList.Add(accesser);
            }
        }

        protected override bool ParseInitialSetting(CsvData data)
        {
            return parseCsvData(data);
        }

        protected override bool ParseAndExtractSetting(CsvData srcData, object target, out CsvData dstData)
        {
            dstData = null;

            if (srcData == null) { return false; }

            // Extract passes its target unchanged; anything other than a List<string> makes this
            // cast throw, and the base Extract logs that and returns false.
            List<string> targetObj = (List<string>)target;

            for (int index = 0; index < srcData.Rows.Count; ++index)
            {
                try
                {
                    // Only row 0 decides: dstData stays null when the ID is not in the target
                    // list, and returning true in that case means the file is skipped, not failed.
                    if (index == 0)
                    {
                        string id = parseId(srcData.Rows[index].Datas[0]);
                        if (targetObj.Contains(id))
                        {
                            dstData = srcData;
                        }
                        else
                        {
                            dstData = null;
                        }

                        return true;
                    }
                }
                catch (Exception e)
                {
                    string message = string.Format("Parse Error at line.{0}\n\n", index);
                    Logger.Instance.WriteTrace(message, e);

                    // If row 0 throws, the loop moves to row 1. There the index is not 0, so it
                    // reaches the break below and the method returns false.
                    continue;
                }

                // This is also reached at row 0's slot when there are no rows at all, giving
                // false.
                break;
            }

            return false;
        }

        private bool parseCsvData(CsvData csvData)
        {
            if (csvData == null) { return false; }

            // The cache is cleared per file; without this, the header of a second file would hit
            // duplicate keys in Dictionary.Add and throw.
            _conditionalIdCache.Clear();
            Conditions conditions = new Conditions();

            for (int index = 0; index < csvData.Rows.Count; ++index)
            {
                try
                {
                    if (index == (int)RowNumber.Id)
                    {
                        conditions.Id = parseId(csvData.Rows[index].Datas[0]);
                        continue;
                    }
                    else if ((int)RowNumber.Header == index)
                    {
                        parseHeader(csvData.Rows[index]);
                        continue;
                    }

                    // Every row from index 2 onward becomes one ConditionalValue.
                    conditions.List.Add(parseDefinition(csvData.Rows[index]));
                }
                catch (Exception e)
                {
                    string message = string.Format("Parse Error at line.{0}\n\n", index);
                    Logger.Instance.WriteTrace(message, e);

                    // Outside test mode, a bad row is logged and dropped and parsing goes on. In
                    // test mode the whole file fails and its Conditions is not added.
                    if (_isTest)
                    {
                        return false;
                    }
                }
            }

            _definitionList.Add(conditions);

            return true;
        }

        private string parseId(string data)
        {
            // A null cell makes Trim throw, which the caller's catch handles.
            return ConvertId(data.Trim());
        }

        private void parseHeader(CsvRow row)
        {
            for (int index = 0; index < row.Datas.Length; ++index)
            {
                if ((int)ColumnNumber.StartOfDefinition <= index)
                {
                    // Enum.Parse throws ArgumentException for a name that is not an InternalDataId
                    // member. That fails the header row and leaves the cache without some columns.
                    InternalDataId id = (InternalDataId)Enum.Parse(typeof(InternalDataId), row.Datas[index].Trim());
                    _conditionalIdCache.Add(index, id);
                }
            }
        }

        private ConditionalValue parseDefinition(CsvRow row)
        {
            ConditionalValue conditionDef = new ConditionalValue();
            for (int index = 0; index < row.Datas.Length; ++index)
            {
                // Columns 0 to 2 are parsed with double.Parse under the current culture. Every
                // other column, including any before the header's range, becomes a condition.
                if (index == (int)ColumnNumber.Threshold) { conditionDef.Value = double.Parse(row.Datas[index].Trim()); }
                else if (index == (int)ColumnNumber.Threshold2) { conditionDef.Value2 = double.Parse(row.Datas[index].Trim()); }
                else if (index == (int)ColumnNumber.WarningLevel) { conditionDef.WarningLevel = double.Parse(row.Datas[index].Trim()); }
                else { conditionDef.Conditions.Add(parseConditionDefine(row.Datas[index], index)); }
            }

            return conditionDef;
        }

        /// <summary>
        /// The rowNumber argument is the column index used as the cache key; a data row wider than
        /// the header makes the lookup throw KeyNotFoundException. For a row "10,20,1,X,", the
        /// result has Value 10, Value2 20 and WarningLevel 1. Column 3 becomes Equal "X", and the
        /// empty column 4 becomes All.
        /// </summary>
        private ProjectorDataCondition parseConditionDefine(string data, int rowNumber)
        {
            return new ProjectorDataCondition()
            {
                DataId = _conditionalIdCache[rowNumber],
                Operator = (string.IsNullOrEmpty(data.Trim())) ? ConditionalOperator.All : ConditionalOperator.Equal,
                Value = data.Trim()
            };
        }
    }
}
