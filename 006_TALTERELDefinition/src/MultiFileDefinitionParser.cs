/*
 * Generic base for definition files that each apply to a group of models. Row 0 lists the model
 * names, row 1 is a header and is skipped, and each later row goes to the subclass's
 * ParseDefinition, which fills _definition. After a file is parsed, that one _definition object is
 * registered under each listed model not yet in DefinitionList, so those models share it. Extract
 * copies a file only when all of its models are in the target list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALTEREL.DataAccesser;
using TALTEREL.ModelInformation;

namespace TALTEREL.Definition
{
    abstract class MultiFileDefinitionParser<T> : DefinitionParserBase
    {
        protected enum RowNumber
        {
            ModelNameList = 0,
            Header,
            StartOfDefinition,
        }

        /// <summary>
        /// Rebuilt per file by InitDefinition. A subclass must create a new object there, or models
        /// from different files would share one object.
        /// </summary>
        protected T _definition;

        public Dictionary<string, T> DefinitionList
        {
            get { return _definitionList; }
        }

        protected Dictionary<string, T> _definitionList = new Dictionary<string, T>();

        public MultiFileDefinitionParser(string[] fileList, string setId, bool useCrypt, bool isTest)
            : base(setId, isTest)
        {
            if (fileList == null) { throw new ArgumentNullException(); }
            foreach (string file in fileList)
            {
                CsvFileAccess accesser = new CsvFileAccess(file, false, useCrypt, true);
                _definitionFileAccesserList.Add(accesser);
            }
        }

        /// <summary>
        /// Same as the constructor above but reads the files with the given encoding.
        /// </summary>
        public MultiFileDefinitionParser(string[] fileList, string setId, bool useCrypt, bool isTest, System.Text.Encoding encoding)
            : base(setId, isTest)
        {
            if (fileList == null) { throw new ArgumentNullException(); }
            foreach (string file in fileList)
            {
                CsvFileAccess accesser = new CsvFileAccess(file, false, useCrypt, encoding, true);
                _definitionFileAccesserList.Add(accesser);
            }
        }

        protected override bool ParseInitialSetting(CsvData data)
        {
            return ParseCsvData(data);
        }

        protected bool ParseCsvData(CsvData csvData)
        {
            if (csvData == null) { return false; }

            var modelList = new List<string>();
            // Must run before the rows, because ParseDefinition adds to the object it creates.
            InitDefinition();
            for (int index = 0; index < csvData.Rows.Count; ++index)
            {
                try
                {
                    if (index == (int)RowNumber.ModelNameList)
                    {
                        //機種が書いてある行配置を初期化
                        modelList = parseModelNames(csvData.Rows[index]);
                        continue;
                    }
                    else if ((int)RowNumber.Header == index) { continue; }

                    //設定値
                    ParseDefinition(csvData.Rows[index]);
                }
                catch (Exception e)
                {
                    string message = string.Format("Parse Error at line.{0}\n\n", index);
                    Logger.Instance.WriteTrace(message, e);

                    // Outside test mode a bad row is skipped. If row 0 is the bad row, modelList
                    // stays empty, and the file's definitions are registered under no model.
                    if (_isTest)
                    {
                        return false;
                    }
                }
            }

            // The first file listing a model wins. If file A lists M1 and M2 and file B lists M2
            // and M3, M2 keeps A's definition and only M3 gets B's.
            foreach (string model in modelList)
            {
                if (!_definitionList.ContainsKey(model))
                {
                    _definitionList.Add(model, _definition);
                }
            }

            return true;
        }

        protected abstract void InitDefinition();
        protected abstract void ParseDefinition(CsvRow csvRow);

        /// <summary>
        /// Empty cells are skipped; one cell may give several names, since all results of
        /// DefinitionParser.ParseModelName are added.
        /// </summary>
        private List<string> parseModelNames(CsvRow csvRow)
        {
            List<string> modelList = new List<string>();
            foreach (string item in csvRow.Datas)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    modelList.AddRange(DefinitionParser.ParseModelName(item));
                }
            }

            return modelList;
        }

        protected override bool ParseAndExtractSetting(CsvData srcData, object target, out CsvData dstData)
        {
            dstData = null;

            if (srcData == null) { return false; }

            List<string> targetModels = (List<string>)target;

            for (int index = 0; index < srcData.Rows.Count; ++index)
            {
                try
                {
                    if (index == (int)RowNumber.ModelNameList)
                    {
                        List<string> models = parseModelNames(srcData.Rows[index]);
                        // List.TrueForAll returns true for an empty list, so a file whose first
                        // row names no model is copied.
                        if (models.TrueForAll(item => targetModels.Contains(item)))
                        {
                            dstData = srcData;
                        }
                        else
                        {
                            dstData = null;
                        }

                        // Only row 0 is examined; returning true with null dstData means the file
                        // is skipped, not failed.
                        return true;
                    }
                }
                catch (Exception e)
                {
                    string message = string.Format("Parse Error at line.{0}\n\n", index);
                    Logger.Instance.WriteTrace(message, e);

                    // After an exception on row 0, the next pass reaches the break, so the method
                    // returns false.
                    continue;
                }

                break;
            }

            return false;
        }
    }
}
