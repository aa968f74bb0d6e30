/*
 * Parses a CSV definition whose first row names, per column, the models that column applies to,
 * and whose later rows hold one definition item per model column. Columns before
 * _modelDefColumnNumber are shared row data. From that column on, ParseHeader records each
 * column's model names and asks the subclass to create an empty T, and ParseDefinition then lets
 * the subclass add each row's cell to that column's T through AddDefinitionList. DefinitionList
 * and SeriesList expose the result per model name and per column, while ParseAndExtractSetting
 * instead copies out only the columns that belong to a given set of models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALTEREL.DataAccesser;
using TALTEREL.ModelInformation;

namespace TALTEREL.Definition
{
    public abstract class MultiModelDefinitionParser<T> : DefinitionParserBase
    {
        #region Private Enum

        private enum RowNumber : int
        {
            Header = 0,
            StartOfDefinition = 1,
        }

        #endregion

        #region Protected Member

        /// <summary>
        /// Index of the first model column, set by the subclass through the constructor.
        /// </summary>
        protected int _modelDefColumnNumber;
        /// <summary>
        /// Keyed by column index, with the same keys as _modelDefinitionList.
        /// </summary>
        protected Dictionary<int, T> _definitionList = new Dictionary<int, T>();
        protected abstract void InitDefinition(int colNumber);
        protected abstract void AddDefinitionList(int colNumber, CsvRow data);
        /// <summary>
        /// Model names parsed from each header cell, keyed by column index.
        /// </summary>
        protected Dictionary<int, List<string>> _modelDefinitionList = new Dictionary<int, List<string>>();

        public Dictionary<string, T> DefinitionList
        {
            get
            {
                // Flattens column-keyed data to model-name keys, so a model listed in column 8
                // maps to the T built for column 8. If the same name appears in more than one
                // column, the column enumerated first keeps it and later ones are ignored.
                var result = new Dictionary<string, T>();

                foreach(var key in _modelDefinitionList.Keys)
                {
                    foreach(var modelName in _modelDefinitionList[key])
                    {
                        if(!result.ContainsKey(modelName))
                        {
                            result.Add(modelName, _definitionList[key]);
                        }
                    }
                }

                return result;
            }
        }

        public List<List<string>> SeriesList
        {
            get
            {
                // One model-name list per model column, in the dictionary's enumeration order.
                var result = new List<List<string>>();
                foreach(var key in _modelDefinitionList.Keys)
                {
                    result.Add(_modelDefinitionList[key]);
                }

                return result;
            }
        }

        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="file">解析対象定義ファイルパス</param>
        public MultiModelDefinitionParser(string file, string setId, bool useCrypt, bool isTest, int modelDefColumnNumber)
            : base(setId, isTest)
        {
            _definitionFileAccesserList.Add(new CsvFileAccess(file, false, useCrypt, true));
            _modelDefColumnNumber = modelDefColumnNumber;
        }

        #endregion

        #region Protected Method

        /// <summary>
        /// 読み込んだ定義ファイルをパースする。
        /// </summary>
        /// <param name="data">読み込んだ定義ファイルデータ</param>
        /// <returns>解析結果</returns>
        protected override bool ParseInitialSetting(CsvData data)
        {
            return ParseCsvData(data);
        }

        /// <summary>
        /// 読み込んだ定義ファイルをパースする。
        /// </summary>
        /// <param name="data">読み込んだ定義ファイルデータ</param>
        /// <returns>解析結果</returns>
        protected bool ParseCsvData(CsvData data)
        {
            // CSVファイルの全行分回す
            for(int i = 0; i < data.Rows.Count; ++i)
            {
                try
                {
                    // Row 0 must be the header, since it sets up the columns and the per-column T
                    // objects that every later row writes into.
                    if(i == (int)RowNumber.Header)
                    {
                        // ヘッダー(機種)行の解析
                        ParseHeader(data.Rows[i]);
                    }
                    else
                    {
                        // 各機種の定義行の解析
                        ParseDefinition(data.Rows[i]);
                    }
                }
                catch(Exception ex)
                {
                    // A failing row is logged with its index; in test mode parsing stops and
                    // reports false, otherwise the row is skipped and later rows still parse.
                    string message = string.Format("Parse Error at line.{0}\n\n", i);
                    Logger.Instance.WriteTrace(message, ex);

                    if(_isTest)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        protected void ParseHeader(CsvRow csvRow)
        {
            _modelDefinitionList.Clear();
            // A header with no cells at or beyond _modelDefColumnNumber yields no model columns at
            // all.
            for(int i = _modelDefColumnNumber; i < csvRow.Datas.Length; ++i)
            {
                var modelDefinition = DefinitionParser.ParseModelName(csvRow.Datas[i]);
                _modelDefinitionList.Add(i, modelDefinition);
                InitDefinition(i);
            }
        }

        protected void ParseDefinition(CsvRow csvRow)
        {
            // Only cells that exist in this row are visited, so a short row contributes nothing to
            // its missing trailing columns.
            for(int i = _modelDefColumnNumber; i < csvRow.Datas.Length; ++i)
            {
                AddDefinitionList(i, csvRow);
            }
        }

        protected override bool ParseAndExtractSetting(CsvData srcData, object target, out CsvData dstData)
        {
            dstData = new CsvData();

            // target must be a List<string> of model names; any other type throws here, before the
            // loop and outside its catch.
            var targetModels = (List<string>)target;
            var targetColumns = new List<int>();

            // CSVファイルの全行分回す
            for(int i = 0; i < srcData.Rows.Count; ++i)
            {
                try
                {
                    var srcRow = srcData.Rows[i];
                    if(i == (int)RowNumber.Header)
                    {
                        // ヘッダー(機種)行の解析
                        ParseHeader(srcRow);
                        for(int j = _modelDefColumnNumber; j < srcRow.Datas.Length; ++j)
                        {
                            // A column is selected only when every model in its header is among
                            // targetModels: a column listing models A and B is kept for targets A,
                            // B, C but not for target A alone. A column whose parsed list is empty
                            // also passes, since TrueForAll is true for an empty list.
                            if(_modelDefinitionList[j].TrueForAll(item => targetModels.Contains(item)))
                            {
                                targetColumns.Add(j);
                            }
                        }
                    }

                    // The header row goes through the same extraction, so it is copied only if one
                    // of its selected cells is non-empty.
                    var dstRow = extractRow(srcRow, targetColumns);
                    if(dstRow != null)
                    {
                        dstData.Rows.Add(dstRow);
                    }

                }
                catch(Exception ex)
                {
                    string message = string.Format("Parse Error at line.{0}\n\n", i);
                    Logger.Instance.WriteTrace(message, ex);

                    if(_isTest)
                    {
                        return false;
                    }
                }
            }

            // When nothing was extracted the output is null rather than an empty CsvData, while
            // true is still returned.
            if(dstData.Rows.Count == 0)
            {
                dstData = null;
            }

            return true;
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Keeps every leading column before _modelDefColumnNumber plus the selected model columns,
        /// in their original order, and returns null when all selected cells are null or empty. For
        /// example, with _modelDefColumnNumber 2 and targetColumns {3}, the row ["a","b","c","d"]
        /// becomes ["a","b","d"], while ["a","b","c",""] is dropped.
        /// </summary>
        private CsvRow extractRow(CsvRow srcRow, List<int> targetColumns)
        {
            var isExit = false;
            var dstList = new List<string>();

            for(int i = 0; i < srcRow.Datas.Length; ++i )
            {
                if(i < _modelDefColumnNumber)
                {
                    dstList.Add(srcRow.Datas[i]);
                }
                else if (targetColumns.Contains(i))
                {
                    // isExit only ever turns true, so one non-empty selected cell is enough to
                    // keep the row.
                    isExit = string.IsNullOrEmpty(srcRow.Datas[i]) ? isExit : true;
                    dstList.Add(srcRow.Datas[i]);
                }
            }

            if(isExit == false)
            {
                return null;
            }

            return new CsvRow(dstList.ToArray());
        }

        #endregion
    }
}
