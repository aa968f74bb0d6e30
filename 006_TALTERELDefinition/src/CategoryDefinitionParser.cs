/*
 * Parses a category definition CSV in which column 0 is a header and each column from 1 onward
 * belongs to one model and holds that model's integer category number. The base class is given
 * that start column, and this class builds one Category per column, keyed by the column index.
 */
using System;
using TALTEREL.DataAccesser;
using TALTEREL.ModelInformation;

namespace TALTEREL.Definition
{
    public class CategoryDefinitionParser : MultiModelDefinitionParser<Category>
    {
        public const string DEFAULT_PROJECTOR_ICON_DEFINITION_FILE = "PjIconDefinition.csv";

        enum ColumnNumber
        {
            Header = 0,                 //ヘッダ
            StartOfModelDefinition = 1, //モデル定義開始位置
        }

        public CategoryDefinitionParser(string file, string setId, bool useCrypt, bool isTest)
            : base(file, setId, useCrypt, isTest, (int)ColumnNumber.StartOfModelDefinition)
        {
        }

        protected override void InitDefinition(int colNumber)
        {
        }

        protected override void AddDefinitionList(int colNumber, CsvRow csvRow)
        {
            // Empty cells are skipped. Int32.Parse throws on text that is not an integer.
            if (!string.IsNullOrEmpty(csvRow.Datas[colNumber]))
            {
                // Only the first non-empty value seen for a column is kept; later rows for the
                // same column are ignored.
                if (!_definitionList.ContainsKey(colNumber))
                {
                    Category c = new Category
                    {
                        Number = Int32.Parse(csvRow.Datas[colNumber]),
                    };
                    _definitionList.Add(colNumber, c);
                }
            }
        }
    }
}
