/*
 * Downloads one file from the content address with an HTTP GET and saves it to a local path. It
 * uses no session, so no cookies are added. The file name itself serves as the interface name
 * appended to the base address.
 */
using System;
using Dorvitro.Net.Http;
using Dorvitro.Net.Http.Client;

namespace FlatContentCommunicator.comm.FlatContentInterface
{
    /// <summary>
    /// ファイル取得
    /// </summary>
    class GetFile : FlatContentCommBase
    {
        #region フィールド

        private String _filename;
        private String _downloadFilePath;

        #endregion


        #region プロパティ

        protected override String InterfaceName
        {
            // The file name, so CreateRequestUri yields the base address plus this path.
            get { return _filename; }
        }

        #endregion


        #region コンストラクタ

        public GetFile(FlatContentCommParam param, String filename, String downloadFilePath)
            : base(param)
        {
            if (filename == null)
                throw new ArgumentNullException("filename");
            if (downloadFilePath == null)
                throw new ArgumentNullException("downloadFilePath");

            // Leading slashes are removed so the joined address has a single separator: /img/a.png
            // becomes img/a.png.
            _filename = filename.TrimStart('/');
            _downloadFilePath = downloadFilePath;
        }

        #endregion


        #region プロテクテドメソッド

        protected override HttpRequestParam CreateRequestParam()
        {
            HttpRequestParam param = base.CreateRequestParam();
            // The download target travels as the only GET parameter; the base's empty post list is
            // left in place.
            param.GetParams = new[] {
                new GetParam{ DownloadFilePath = _downloadFilePath }
            };

            return param;
        }

        protected override HttpResponse Communicate(HttpClient client, HttpRequestParam param)
        {
            // GET instead of the base class's POST.
            return client.Get(param);
        }

        #endregion
    }
}
