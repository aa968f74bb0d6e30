/*
 * Holds one static table of supported file kinds, built once in the static constructor, and uses
 * it in two ways: to turn a file path into a fresh content object and to list the accepted
 * extensions. CreateContents matches the extension against the table without regard to case. For
 * an existing file of Image kind, it opens the file and may reject it by pixel size or JPEG
 * coding. It then copies the matched entry into a new object that carries the path. No shown code
 * changes the table after construction, so both methods see the same entries in the same order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace FlatContentsDataManager.Data.SupportContents
{
	/// <summary>
	/// サポートしているコンテンツクラス
	/// </summary>
	public static class FPSupportContents
	{
		#region Field

		/// <summary>
		/// サポートしているコンテンツ一覧
		/// </summary>
		private static List<FPContentsBase> _contentsList;

		#endregion
		#region Constractor
		/// <summary>
		/// コンストラクタ
		/// </summary>
		static FPSupportContents()
		{
			// サポートコンテンツリスト作成
			_contentsList = new List<FPContentsBase>();
			// Every image entry uses FPContentsType.Image, which is the type CreateContents tests
			// before opening a file; movie entries are never opened.
			_contentsList.Add(new FPImageContents(FPContentsType.Image, ".jpg", ImageFormat.Jpeg, new Size(4096, 4096)));
			_contentsList.Add(new FPImageContents(FPContentsType.Image, ".jpeg", ImageFormat.Jpeg, new Size(4096, 4096)));
			_contentsList.Add(new FPImageContents(FPContentsType.Image, ".jpe", ImageFormat.Jpeg, new Size(4096, 4096)));
			_contentsList.Add(new FPImageContents(FPContentsType.Image, ".bmp", ImageFormat.Jpeg, new Size(2048, 2048)));
			_contentsList.Add(new FPMovieContents(FPContentsType.Movie, ".avi"));
			_contentsList.Add(new FPMovieContents(FPContentsType.Movie, ".mkv"));
			_contentsList.Add(new FPMovieContents(FPContentsType.Movie, ".asf"));
			_contentsList.Add(new FPMovieContents(FPContentsType.Movie, ".wmv"));
			_contentsList.Add(new FPMovieContents(FPContentsType.Movie, ".ts"));
			_contentsList.Add(new FPMovieContents(FPContentsType.Movie, ".mts"));
			_contentsList.Add(new FPMovieContents(FPContentsType.Movie, ".mp4"));
			_contentsList.Add(new FPMovieContents(FPContentsType.Movie, ".3gp"));
			_contentsList.Add(new FPMovieContents(FPContentsType.Movie, ".mov"));
			_contentsList.Add(new FPMovieContents(FPContentsType.Movie, ".flv"));
			_contentsList.Add(new FPMovieContents(FPContentsType.Movie, ".f4v"));
			_contentsList.Add(new FPMovieContents(FPContentsType.Movie, ".mpg"));
			_contentsList.Add(new FPMovieContents(FPContentsType.Movie, ".mpeg"));
		}
		#endregion

		#region Method

		/// <summary>
		/// コンテンツファイルパスから該当するコンテンツクラスを作成する
		/// </summary>
		/// <param name="filepath">コンテンツファイルパス</param>
		/// <returns>生成されたコンテンツクラス・該当するコンテンツがない場合null</returns>
		public static FPContentsBase CreateContents(string filepath)
		{
			string extension = Path.GetExtension(filepath);
			// A path with no extension, or one ending in a dot, gives an empty string here, so it
			// is refused before the table is searched.
			if (string.IsNullOrEmpty(extension))
			{
				// 拡張子が無い
				return null;
			}
			// Find returns the shared instance from the list; each file gets a new instance of
			// its kind below, so a later call leaves the FilePath of an earlier result as it was.
			FPContentsBase contetns = _contentsList.Find(item => item.Extension.Equals(extension, StringComparison.OrdinalIgnoreCase));
			if (contetns == null)
			{
				return null;
			}


			// ファイルパスの存在チェックと画像サイズの事前チェック
			if (File.Exists(filepath))
			{
				// When the file does not exist, the checks are skipped and a content object is
				// still returned; Image_FP and Image_PJ never occur in the table.
				if (contetns.Type == FPContentsType.Image
					|| contetns.Type == FPContentsType.Image_FP
					|| contetns.Type == FPContentsType.Image_PJ)
				{
					// A file that Image.FromFile cannot decode throws out of this method; using
					// releases the file once the checks end.
					using (Image image = Image.FromFile(filepath))
					{
						ImageCodecInfo[] decoders = ImageCodecInfo.GetImageDecoders();
						foreach (ImageCodecInfo encoder in decoders)
						{
							// The decoder whose FormatID equals the image's actual format picks
							// the check, so a JPEG named .bmp gets the JPEG check, not the BMP
							// one.
							if (image.RawFormat.Guid == encoder.FormatID)
							{
								// エンコーダ形式と画像フォーマットが一致する
								if (encoder.FormatDescription == "JPEG")
								{
									// Either side over 4096 rejects: 4097x100 returns null, while
									// 4096x4096 passes.
									if (image.Size.Width > 4096 || image.Size.Height > 4096)
									{
										return null;
									}
									// JPEGファイルが生成可能形式かどうかを事前にチェックする
									// Baselineファイルの識別子 0xFF 0xC0
									// Progressiveファイルの識別子 0xFF 0xC2
									using (MemoryStream memory = new MemoryStream())
									{
										bool isOK = false;
										bool isChecked = false;
										// Each property value is searched for the first
										// start-of-frame marker. 0xC0 leaves isOK false and lets
										// the file through, while 0xC2, 0xC6, 0xCA or 0xCE set
										// isOK true, which leads to rejection below. A null value
										// stops the whole search.
										foreach (var item in image.PropertyItems)
										{
											if (item.Value == null)
											{
												break;
											}

											// Only pairs at even offsets are compared: for a
											// 10-byte value, i runs 0 to 3, covering bytes 0 to 7.
											for (int i = 0; i < (item.Value.Length / 2 - 1); i++)
											{
												if (item.Value[2 * i] == 0xFF && item.Value[2 * i + 1] == 0xC0)
												{
													isOK = false;
													isChecked = true;
													break;
												}
												else if ((item.Value[2 * i] == 0xFF && item.Value[2 * i + 1] == 0xC2)
													|| (item.Value[2 * i] == 0xFF && item.Value[2 * i + 1] == 0xC6)
													|| (item.Value[2 * i] == 0xFF && item.Value[2 * i + 1] == 0xCA)
													|| (item.Value[2 * i] == 0xFF && item.Value[2 * i + 1] == 0xCE))
												{
													isOK = true;
													isChecked = true;
													break;
												}
											}
											if (isChecked)
											{
												break;
											}
										}
										// With no marker found in the metadata, the image is
										// re-encoded as JPEG and the same search runs over the
										// encoded bytes; a 0xC2, 0xC6, 0xCA or 0xCE marker found
										// there returns null.
										if (!isChecked)
										{
											// プロパティアイテムでチェックできなかった場合は、ファイルのフォーマットでチェック
											image.Save(memory, ImageFormat.Jpeg);
											long size = memory.Length;
											byte[] bytes = new byte[size];
											// GetBuffer returns the stream's internal array, which
											// can be longer than the data, so the scan length
											// comes from memory.Length.
											bytes = memory.GetBuffer();
											int chkSize = 0;
											if (size <= int.MaxValue)
											{
												chkSize = (int)size;
											}
											else
											{
												chkSize = int.MaxValue;
											}
											for (int i = 0; i < (chkSize / 2 - 1); i++)
											{
												if (bytes[2 * i] == 0xFF && bytes[2 * i + 1] == 0xC0)
												{
													isOK = false;
													break;
												}
												else if ((bytes[2 * i] == 0xFF && bytes[2 * i + 1] == 0xC2)
													|| (bytes[2 * i] == 0xFF && bytes[2 * i + 1] == 0xC6)
													|| (bytes[2 * i] == 0xFF && bytes[2 * i + 1] == 0xCA)
													|| (bytes[2 * i] == 0xFF && bytes[2 * i + 1] == 0xCE))
												{
													isOK = true;
													break;
												}
											}
											if (isOK)
											{
												return null;
											}
										}
										// This is reached only after the metadata search found a
										// marker of the rejected kind.
										if (isChecked && isOK)
										{
											return null;
										}
									}
								}
								else if (encoder.FormatDescription == "BMP")
								{
									// Bitmaps over 2000 pixels on either side are refused, for
									// example 2001x10.
									if (image.Size.Width > 2000 || image.Size.Height > 2000)
									{
										return null;
									}
								}

								break;
							}
						}
					}
				}
			}
			FPImageContents imageContents = contetns as FPImageContents;
			// Any table entry that is not an FPImageContents is rebuilt as FPMovieContents,
			// keeping its type and extension.
			contetns = imageContents != null ? (FPContentsBase)new FPImageContents(imageContents.Type, imageContents.Extension, imageContents.Format, imageContents.MaxSize) : new FPMovieContents(contetns.Type, contetns.Extension);
			contetns.FilePath = filepath;

			return contetns;
		}

		/// <summary>
		/// サポートしているコンテンツの拡張子リストを取得
		/// </summary>
		/// <returns>拡張子リスト（先頭'.'まで含む）</returns>
		public static string[] GetSupportContentsExtensionList()
		{
			// Extensions come out in table order with their leading dot, one per entry, in a new
			// array on each call.
			List<string> extensionList = new List<string>();
			for (int i = 0; i < _contentsList.Count; i++)
			{
				string extension = _contentsList[i].Extension;
				extensionList.Add(extension);
			}
			return extensionList.ToArray();
		}

		#endregion
	}
}
