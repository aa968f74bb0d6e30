namespace TALTEREL.Activation
{
	//-------------------------------------------------------------------
	/// <summary>
	/// ライセンス情報の格納クラス
	/// </summary>
	//-------------------------------------------------------------------
	public class LicenseInfo
	{
		#region メンバ変数
		/// <summary>
		/// 返却されたエラー結果
		/// </summary>
		private int _errorID = -1;
		/// <summary>
		/// ライセンスサーバーのバージョン情報
		/// </summary>
		private string _version = string.Empty;
		/// <summary>
		/// ライセンスのリクエストコード
		/// </summary>
		private string _requestCoden = string.Empty;
		/// <summary>
		/// ライセンス種別名
		/// </summary>
		private string _typeName = string.Empty;
		/// <summary>
		/// ライセンス状況
		/// </summary>
		private LicenseStatus _status;
		/// <summary>
		/// ライセンス有効期間開始年月日
		/// </summary>
		private string _startDate = string.Empty;
		/// <summary>
		/// ライセンス有効期間終了年月日
		/// </summary>
		private string _endDate = string.Empty;
		#endregion

		#region プロパティ
		/// <summary>
		/// 返却されたエラー結果を取得する
		/// </summary>
		public int ErrorID
		{
			get { return _errorID; }
			set { _errorID = value; }
		}

		/// <summary>
		/// ライセンスサーバーのバージョン情報を取得する
		/// </summary>
		public string Version
		{
			get { return _version; }
			set { _version = value; }
		}

		/// <summary>
		/// ライセンスのリクエストコードを取得する
		/// </summary>
		public string RequestCode
		{
			get { return _requestCoden; }
			set { _requestCoden = value; }
		}

		/// <summary>
		/// ライセンス種別名を取得する
		/// </summary>
		public string TypeName
		{
			get { return _typeName; }
			set { _typeName = value; }
		}

		/// <summary>
		/// ライセンス状況を取得する
		/// </summary>
		public LicenseStatus Status
		{
			get { return _status; }
			set { _status = value; }
		}

		/// <summary>
		/// ライセンス有効期間開始年月日を取得する
		/// </summary>
		public string StartDate
		{
			get { return _startDate; }
			set { _startDate = value; }
		}

		/// <summary>
		/// ライセンス有効期間終了年月日を取得する
		/// </summary>
		public string EndDate
		{
			get { return _endDate; }
			set { _endDate = value; }
		}

		#endregion

		#region コンストラクタ
		/// <summary>
		/// デフォルトのコンストラクタ
		/// </summary>
		public LicenseInfo()
		{
		}
		#endregion

		#region メソッド
		/// <summary>
		/// LicenseInfo情報を比較する
		/// </summary>
		/// <param name="targetInfo">比較対象の情報</param>
		/// <returns>true：一致／false：不一致</returns>
		public bool Comparison(LicenseInfo targetInfo)
		{
			bool Result = false;

			// Version is left out of the comparison, so two results that differ only in server
			// version count as equal; a null targetInfo throws.
			if (this.ErrorID == targetInfo.ErrorID &&
				this.RequestCode == targetInfo.RequestCode &&
				this.TypeName == targetInfo.TypeName &&
				this.Status == targetInfo.Status &&
				this.StartDate == targetInfo.StartDate &&
				this.EndDate == targetInfo.EndDate)
			{
				Result = true;
			}

			return Result;
		}
		#endregion
	}

}
