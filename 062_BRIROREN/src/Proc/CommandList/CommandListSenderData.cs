/*
 * Carries one projector's data for a command-list send. The projector info and setting are fixed
 * by the constructor and exposed read-only. The success flag, the geometry-correction switch, the
 * batch file path and the two target IP addresses are read and written through properties. The
 * flag starts false and the three strings start empty, so a reader sees false or "" until a caller
 * assigns them.
 */
namespace BRIROREN.Proc.CommandList
{
    /// <summary>
    /// コマンドリスト送信クラス
    /// </summary>
    public class CommandListSenderData
    {
        #region メンバ
        /// <summary>
        /// Set once by the constructor and exposed only through the getter-only ProjInfo, so it
        /// cannot be replaced afterwards.
        /// </summary>
        private ClsProjectorInfo _projInfo;
        private BRIROREN.Data.CommandListSetting _setting;
        private bool _isSuccess;
        /// <summary>
        /// The constructor does not touch it, so it keeps the bool default false until
        /// IsGeoProcessValid is assigned.
        /// </summary>
        private bool _isGeoProcessValid;
        //ジオメトリ補正処理実行パスリスト供給データ情報
        private string _geoBatFilePath = string.Empty;
        /// <summary>
        /// Starts as an empty string rather than null, like the other two strings, so readers get
        /// "" before any assignment.
        /// </summary>
        private string _actionIPAddress = string.Empty;
        private string _actionGeoProcessSetIPAddress = string.Empty;

        #endregion
        #region コンストラクタ
        public CommandListSenderData(ClsProjectorInfo projInfo, BRIROREN.Data.CommandListSetting setting)
        {
        
            _projInfo = projInfo;
            _setting = setting;
            // Starts false; only an assignment through IsSuccess turns it true.
            _isSuccess = false;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 実行結果情報
        /// </summary>
        public bool IsSuccess
        {
            get
            {
                return _isSuccess;
            }
            set
            {
                _isSuccess = value;
            }
        }
        #endregion

        /// <summary>プロジェクタ情報を取得します。</summary>
        public ClsProjectorInfo ProjInfo { get { return _projInfo; } }

        /// <summary>コマンドリスト送信設定を取得します。</summary>
        public BRIROREN.Data.CommandListSetting Setting { get { return _setting; } }

        /// <summary>ジオメトリ補正処理実行の可否情報を取得・設定します。</summary>
        public bool IsGeoProcessValid
        {
            get
            {
                return _isGeoProcessValid;
            }
            set
            {
                _isGeoProcessValid = value;
            }
        }

        /// <summary>ジオメトリ補正処理実行用バッチファイルパス情報を取得・設定します。</summary>
        public string GeoBatFilePath
        {
            get
            {
                return _geoBatFilePath;
            }
            set
            {
                _geoBatFilePath = value;
            }
        }
        /// <summary>コマンド送信アクション対象IPアドレス情報を取得・設定します。</summary>
        public string ActionIPAddress
        {
            get
            {
                return _actionIPAddress;
            }
            set
            {
                _actionIPAddress = value;
            }
        }
        /// <summary>ジオメトリ補正処理実行アクション対象IPアドレス情報を取得・設定します。</summary>
        public string ActionGeoProcessSetIPAddress
        {
            get
            {
                return _actionGeoProcessSetIPAddress;
            }
            set
            {
                _actionGeoProcessSetIPAddress = value;
            }
        }

        
    }
}
