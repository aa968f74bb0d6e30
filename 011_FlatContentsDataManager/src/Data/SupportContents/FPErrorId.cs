namespace FlatContentsDataManager.Data.SupportContents
{
	/// <summary>
	/// クラスのエラーID
	/// </summary>
	public enum FPErrorId
	{
		/// <summary>
		/// 対応完了
		/// </summary>
		Success,
		/// <summary>
		/// 未対応コンテンツである
		/// </summary>
		NotSupportContents,
		/// <summary>
		/// 指定したコンテンツが存在しない
		/// </summary>
		ContentsNotFound,
		/// <summary>
		/// 画像サイズオーバー
		/// </summary>
		ImageContentsSizeOver,
		/// <summary>
		/// サムネイルの作成に失敗した
		/// </summary>
		FailedCreateThumbnail,
		/// <summary>
		/// ファイルサイズオーバー
		/// </summary>
		ContentsFileSizeOver,
		/// <summary>
		/// 指定の拡張子に準拠しない
		/// </summary>
		NotEqualExtentionContentsFormat,
	}
}
