/*
 * Carries download progress counts for DownloadProgressChanged events. It is a plain class rather
 * than an EventArgs subclass, and both counts can be set after construction.
 */
#region Using Directives


#endregion

namespace Dorvitro.Net.Http.Client
{
	/// <summary>
	/// ダウンロード進捗変更イベント引数
	/// </summary>
	public class DownloadProgressChangedEventArgs
	{
		/// <summary>
		/// ダウンロードしたデータ部分のバイト数
		/// </summary>
		public long BytesReceived { get; set; }

		/// <summary>
		/// ダウンロードしている全データのバイト数
		/// </summary>
		public long TotalBytesToReceive { get; set; }

		public DownloadProgressChangedEventArgs(long bytes, long total)
		{
			BytesReceived = bytes;
			TotalBytesToReceive = total;
		}
	}
}
