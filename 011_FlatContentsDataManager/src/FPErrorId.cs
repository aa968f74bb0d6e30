namespace FlatContentsDataManager
{
	/// <summary>
	/// クラスのエラーID
	/// </summary>
	internal enum FPErrorId
	{
		/// <summary>
		/// 成功
		/// </summary>
		Success,
		/// <summary>
		/// 失敗
		/// </summary>
		Failed,
		/// <summary>
		/// 未知のエラー
		/// </summary>
		Undefined,
		/// <summary>
		/// 対象物が存在しない
		/// </summary>
		NotFound,
	}
}
