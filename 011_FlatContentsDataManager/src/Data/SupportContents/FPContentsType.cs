namespace FlatContentsDataManager.Data.SupportContents
{
	/// <summary>
	/// コンテンツ種類
	/// </summary>
	public enum FPContentsType
	{
		/// <summary>
		/// 動画ファイル
		/// </summary>
		Movie,
		/// <summary>
		/// 画像ファイル
		/// </summary>
		Image,
		/// <summary>
		/// その他コンテンツ
		/// </summary>
		Other,
		/// <summary>
		/// 3D映像の動画ファイル（Projector用）
		/// </summary>
		Movie_PJ,
		/// <summary>
		/// 3D映像の画像ファイル（Projector用）
		/// </summary>
		Image_PJ,
		/// <summary>
		/// 3D映像の動画ファイル（FlatPanel用）
		/// </summary>
		Movie_FP,
		/// <summary>
		/// 3D映像の画像ファイル（FlatPanel用）
		/// </summary>
		Image_FP,
	}
}
