/*
 * Reads a small CSV definition file that carries a definition version and a set id. The
 * constructor registers one CsvFileAccess for the given path with the base parser. The base later
 * hands the loaded CsvData to ParseInitialSetting, which fills VersionInfo and SetId through
 * parseCsvData.
 */
using System;
using TALTEREL.DataAccesser;

namespace TALTEREL.Definition
{
    public class DefinitionFileVersionParser : DefinitionParserBase
    {
        #region Private Enum

        private enum ColumnNumber : int
        {
            Header = 0,
            Value = 1,
        }

        /// <summary>
        /// Row indices into the loaded CsvData, combined with ColumnNumber to pick single cells.
        /// </summary>
        private enum RowNumber : int
        {
            VersionInfo = 0,
            DefinitionSetId = 1,
            DefinitionSetName = 2,
        }

        #endregion

        #region Private Member

        private Version _version;
        private string _setId;

        #endregion

        #region Public Property

        /// <summary>
        /// バージョン情報
        /// </summary>
        public Version VersionInfo
        {
            get
            {
                return _version;
            }
        }

        /// <summary>
        /// セットID
        /// </summary>
        public string SetId
        {
            get
            {
                return _setId;
            }
        }

        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="file">解析対象定義ファイルパス</param>
        public DefinitionFileVersionParser(string file, bool useCrypt)
            : base(string.Empty, true)
        {
            // Passes an empty set id and true to the base, in the argument positions that
            // MultiModelDefinitionParser fills with setId and isTest; the accessor added here
            // supplies the file that is parsed.
            _definitionFileAccesserList.Add(new CsvFileAccess(file, false, useCrypt));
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
            return parseCsvData(data);
        }

        #endregion

        #region Private Method

        private bool parseCsvData(CsvData data)
        {
            try
            {
                // バージョン
                _version = new Version(data.Rows[(int)RowNumber.VersionInfo].Datas[(int)ColumnNumber.Header]);

                // IDを読み込む
                _setId = data.Rows[(int)RowNumber.DefinitionSetId].Datas[(int)ColumnNumber.Value].Trim();
            }
            catch(Exception ex)
            {
                string message = string.Format("Parse Error.\n\n");
                Logger.Instance.WriteTrace(message, ex);

                // Outside test mode a parse failure is only logged and true is still returned,
                // leaving VersionInfo or SetId null if they were not reached.
                if(_isTest)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
