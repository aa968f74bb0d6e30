/*
 * Carries upload progress counts for UploadProgressChanged events; like the download args, it is a
 * plain class rather than an EventArgs subclass.
 */
#region Using Directives


#endregion

namespace Dorvitro.Net.Http.Client
{
	public class UploadProgressChangedEventArgs
	{
		/// <summary>
		/// アップロードしたデータ部分のバイト数
		/// </summary>
		public long BytesSent { get; set; }

		/// <summary>
		/// アップロードしている全データのバイト数
		/// </summary>
		public long TotalBytesToSend { get; set; }

		public UploadProgressChangedEventArgs(long bytes, long total)
		{
			BytesSent = bytes;
			TotalBytesToSend = total;
		}
	}
}
