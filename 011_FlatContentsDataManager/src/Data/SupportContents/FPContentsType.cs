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
		/// <summary>
		/// 拡張子で分けた種類: .jpe の静止画、.bmp の静止画、付属情報ありの動画(.mkv ほか)、
		/// MPEG-2 動画(.mpg/.mpeg)、取り込めないファイル(.ppt ほか)
		/// </summary>
		Photo,
		Font,
		H264,
		MP2,
		ExternalFolder,

		// The same kinds under the names of the other content-list version (PJMC's device
		// list): .jpg/.jpeg, .jpe, .bmp, plain video, video with side information, MPEG, PowerPoint.
		JPEG = Image,
		JPE = Photo,
		BMP = Font,
		AVI = Movie,
		MKV = H264,
		MPEG = MP2,
		PPT = ExternalFolder,
		Unknown = Other,
	}
}
