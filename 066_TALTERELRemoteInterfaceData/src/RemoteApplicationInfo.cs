using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace TALTEREL.RemoteInterface.Data
{
    /// <summary>
    /// アプリケーション情報
    /// </summary>
    [DataContractAttribute]
    public class RemoteApplicationInfo
    {
        /// <summary>
        /// アプリケーションバージョン
        /// </summary>
        private string _applicationVersion;

        /// <summary>
        /// 著作権情報
        /// </summary>
        private string _copyright;

        /// <summary>
        /// 定義ファイルバージョン
        /// </summary>
        private string _definitionFileVersion;

        /// <summary>
        /// アプリケーションバージョン
        /// </summary>
        [DataMemberAttribute]
        public string ApplicationVersion
        {
            // Returns exactly what was stored, so null or empty text passes through unchanged.
            get
            {
                return _applicationVersion;
            }
            // The setter is public, so the value can be replaced after construction.
            set
            {
                _applicationVersion = value;
            }
        }

        /// <summary>
        /// 著作権情報
        /// </summary>
        [DataMemberAttribute]
        public string Copyright
        {
            get
            {
                return _copyright;
            }
            set
            {
                _copyright = value;
            }
        }

        /// <summary>
        /// 定義ファイルバージョン
        /// </summary>
        [DataMemberAttribute]
        public string DefinitionFileVersion
        {
            get
            {
                return _definitionFileVersion;
            }
            set
            {
                _definitionFileVersion = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private RemoteApplicationInfo()
            : base()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="applicationVersion">アプリケーションバージョン</param>
        /// <param name="copyright">著作権</param>
        /// <param name="definitionFileVersion">定義ファイルバージョン</param>
        public RemoteApplicationInfo(string applicationVersion, string copyright, string definitionFileVersion)
        {
            // Arguments are stored as passed; null or empty values get no placeholder.
            this._applicationVersion  = applicationVersion;
            this._copyright           = copyright;
            this._definitionFileVersion = definitionFileVersion;
        }
    }
}
