/*
 * Downloads one file from the content address to a local path, without a session. It does this by
 * sending a GET for the file name.
 */
using System;
using Dorvitro.Net;
using Dorvitro.Net.Http;
using Dorvitro.Net.Http.Client;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
	class GetFile : SignageCommBase
	{
		private String _filename;
		private String _downloadFilePath;

		#region 実装
		/// <summary>
		/// The file name itself serves as the interface name, so each file is its own target.
		/// </summary>
		protected override string InterfaceName => _filename;
		#endregion

		#region コンストラクタ
		public GetFile(SignageCommParam param, string filename, string downloadFilePath)
			: base(param)
		{
			if (filename is null)
				throw new ArgumentNullException(nameof(filename));
			if (downloadFilePath is null)
				throw new ArgumentNullException(nameof(downloadFilePath));

			// Leading slashes are removed, so "/media/a.png" becomes "media/a.png".
			_filename = filename.TrimStart('/');
			_downloadFilePath = downloadFilePath;
		}
		#endregion

		#region プロトコル関連
		protected override HttpRequestParam CreateRequestParam()
		{
			HttpRequestParam param = base.CreateRequestParam();

			// The local destination travels in a single GetParam's DownloadFilePath.
			var list = new[] { new GetParam() { DownloadFilePath = _downloadFilePath } };
			param.GetParams = list;

			return param;
		}

		/// <summary>
		/// Overrides the base Communicate so this request goes out through client.Get.
		/// </summary>
		protected override HttpResponse Communicate(HttpClient client, HttpRequestParam param)
		{
			return client.Get(param);
		}
		#endregion
	}
}
