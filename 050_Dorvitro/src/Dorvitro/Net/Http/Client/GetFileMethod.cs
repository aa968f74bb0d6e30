/*
 * Saves a GET response body to a file instead of returning it as text. It lifts the size cap that
 * MethodBase applies, then copies the stream in 4096-byte chunks. A progress event is raised after
 * each chunk, and the copy ends early once Stop has set _isStop. Afterwards ErrorId records
 * whether the file reached Content-Length, was cut by a stop, or arrived by chunked transfer.
 */
#region Using Directives

using System;
using System.IO;

#endregion

namespace Dorvitro.Net.Http.Client
{
	internal class GetFileMethod
		: GetMethod
	{
		#region Candidate Attributes

		private const int BUFFER_SIZE = 4096;
		private String _filepath;

		#endregion

		#region Protected Methods

		/// <summary>
		/// Returns Content-Length unchanged, so a downloaded file is not limited to MaxReceiveSize.
		/// A length of 0 makes GetResponse skip ReadResponse, so no file is created.
		/// </summary>
		protected override Int64 AdjustReceiveSize(Int64 contentLength, ref HttpResponse result)
		{
			result.ErrorId = ErrorId.Success;

			return contentLength;
		}

		protected override void ReadResponse(Stream stream, Int64 size, ref HttpResponse result)
		{
			// FileMode.Create truncates any existing file at this path.
			using (FileStream fs = new FileStream(_filepath, FileMode.Create, FileAccess.Write))
			{
				fs.Seek(0, SeekOrigin.Begin);

				byte[] buffer = new byte[BUFFER_SIZE];
				Int32 length = 0;

				while ((length = stream.Read(buffer, 0, buffer.Length)) != 0)
				{
					if (_isStop == true)
					{
						break;
					}

					fs.Write(buffer, 0, length);

					// バッファの処理が終わるごとにイベント発火
					OnDownloadProgressChanged(fs.Length, size);
				}
			}

			// The size check runs after the using block has closed the file, so FileInfo sees the
			// written length. Example: Content-Length 10000 with a stop after 4096 bytes leaves a
			// 4096-byte file, the check fails and ErrorId becomes Canceled. A short file without a
			// stop gives ResultTruncated.
			result.ErrorId = ErrorId.Success;

			// ファイルサイズを確認する
			if (checkFileSize(size) == false)
			{
				result.ErrorId = _isStop ? ErrorId.Canceled : ErrorId.ResultTruncated;
			}
		}

		protected override void ReadResponse(Stream stream, ref HttpResponse result)
		{
			using (FileStream fs = new FileStream(_filepath, FileMode.Create, FileAccess.Write))
			{
				fs.Seek(0, SeekOrigin.Begin);

				byte[] buffer = new byte[BUFFER_SIZE];
				Int32 length = 0;

				while ((length = stream.Read(buffer, 0, buffer.Length)) != 0)
				{
					if (_isStop == true)
					{
						break;
					}

					fs.Write(buffer, 0, length);

					// バッファの処理が終わるごとにイベント発火
					OnDownloadProgressChanged(fs.Length, length);
				}
			}

			// Chunked transfer has no expected size, so only a stop separates Canceled from
			// Success.
			result.ErrorId = _isStop ? ErrorId.Canceled : ErrorId.Success;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// ダウンロードしたファイルのサイズをチェック
		/// </summary>
		/// <param name="size">指定のファイルサイズ</param>
		private Boolean checkFileSize(Int64 size)
		{
			FileInfo fi = new FileInfo(_filepath);

			// 指定のファイルサイズより、値が小さい時はfalseにする
			if (fi.Length < size)
			{
				return false;
			}

			return true;
		}

		#endregion

		#region Constructors

		public GetFileMethod(String filepath)
		{
			_filepath = filepath;
		}

		#endregion
	}
}
