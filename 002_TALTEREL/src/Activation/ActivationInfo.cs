namespace TALTEREL.Activation
{
	using System;

	/// <summary>
	/// アクティベーション情報クラス
	/// </summary>
	public class ActivationInfo
	{
        #region 定数
        /// <summary>
        /// アクティベートされていないときのストックナンバー
        /// </summary>
        public const string NOT_ACTIVATION = "---";
        #endregion

        #region メンバ
	    /// <summary>
		/// アクティベーションステータスを格納
		/// </summary>
		private ActivateStatus _status;
        /// <summary>
        /// アクティベーションステータスを取得
        /// </summary>
        public ActivateStatus Status
        {
            get { return _status; }
        }

        /// <summary>
        /// 制限日を格納
        /// </summary>
        private DateTime _limitDate;
        /// <summary>
        /// 制限日を取得
        /// </summary>
        public DateTime LimitDate
        {
            get { return _limitDate; }
        }

        /// <summary>
        /// グレードを格納
        /// </summary>
	    private ActivationGrade _grade;
        /// <summary>
        /// グレードを取得
        /// </summary>
	    public ActivationGrade Grade
	    {
            get { return _grade; }
        }

        /// <summary>
        /// Ewsへの登録可能台数を格納
        /// </summary>
        private int _registaerableDeviceNum;
        /// <summary>
        /// Ewsへの登録可能台数を取得
        /// </summary>
        public int RegistaerableDeviceNum
        {
            get { return _registaerableDeviceNum; }
        }

        /// <summary>
        /// ストックナンバーを格納
        /// </summary>
        private string _stockNumber;
        /// <summary>
        /// ストックナンバーを取得
        /// </summary>
        public string StockNumber
        {
            get { return _stockNumber; }
        }

        /// <summary>
        /// シリアル数を格納
        /// </summary>
        private string _serialVolume;
        /// <summary>
        /// シリアル数を取得/セットする 
        /// </summary>
	    public string SerialVolume
	    {
	        get { return _serialVolume; }
	        set { _serialVolume = value; }
        }

        /// <summary>
        /// バージョン情報を格納
        /// </summary>
        private Version _version;
        /// <summary>
        /// バージョン情報を取得
        /// </summary>
        public Version VersionInfo
        {
            get { return _version; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 指定コンストラクタ
        /// </summary>
        /// <param name="status">アクティベーションステータス</param>
        /// <param name="limitDate">制限日</param>
        /// <param name="connectNum">ewsへの接続可能台数</param>
        /// <param name="stockNumber">ストックナンバー</param>
        /// <param name="serialVolume">シリアル番号</param>
        /// <param name="version">バージョン情報</param>
        public ActivationInfo(ActivateStatus status, DateTime limitDate, ActivationGrade grade, int connectNum, string stockNumber, string serialVolume, Version version)
	    {
	        _status = status;
	        _limitDate = limitDate;
            _grade = grade;
	        _registaerableDeviceNum = connectNum;
	        _stockNumber = stockNumber;
            _serialVolume = serialVolume;
            _version = version;
	    }
        #endregion

        #region メソッド
        /// <summary>
        /// Aws4のアクティベーションされているか?
        /// </summary>
        /// <returns>アクティベーションされていればtrue、されていなければfalse</returns>
	    public bool IsActivated()
	    {
            // Activation is decided only by the stock number: any value other than NOT_ACTIVATION,
            // including null or an empty string, counts as activated, and Status is not checked.
            if (NOT_ACTIVATION != _stockNumber)
                return true;

            return false;
	    }
	    #endregion
    }
}
