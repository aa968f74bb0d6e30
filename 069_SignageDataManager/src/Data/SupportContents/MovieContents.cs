using System.Drawing;
using System.IO;
using BRIROREN.Common;

namespace SignageDataManager.Data.SupportContents
{
	/// <summary>
	/// 動画コンテンツ。
	/// </summary>
	public class MovieContents : ContentsBase
	{
		/// <summary>
		/// ビデオファイルサイズ制限2GB
		/// </summary>
		private const long THRESHOLD_CONTENTS_FILE_SIZE = 2147483648L;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="type">コンテンツタイプ</param>
		/// <param name="extension">取り込みファイルの拡張子</param>
		public MovieContents(ContentsType type,string extension)
			:base(type, extension)
		{
		}

		/// <summary>
		/// コンテンツ指定の入力チェック
		/// </summary>
		/// <returns>入力チェック結果</returns>
		public override ErrorId CheckInput()
		{
			//ファイルの存在チェック
			if(File.Exists(_filepath) == false)
			{
				// A missing file returns here before the size is read, so GetFileSize is only
				// called on a path that existed.
				return ErrorId.ContentsNotFound;
			}

			//ファイルサイズチェック
			long fileSize = BRIROREN.Common.Utility.GetFileSize(_filepath);
			// 2147483648 is 2 × 1024³ bytes. The strict comparison means a file of exactly that
			// size still passes; only larger files are rejected.
			if(THRESHOLD_CONTENTS_FILE_SIZE < fileSize )
			{
				return ErrorId.ContentsFileSizeOver;
			}

			return ErrorId.Success;
		}

		/// <summary>
		/// コンテンツのプレビュー
		/// </summary>
		/// <returns>プレビューの画像</returns>
		public override Image CreateThumbnail()
		{
			// Every movie shares this one resource image, whatever file was chosen.
			return Properties.Resources.preview_movie_400;
		}

	}
}
