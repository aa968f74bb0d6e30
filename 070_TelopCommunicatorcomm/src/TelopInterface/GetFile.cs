/*
 * Downloads one file by GET and saves it to a local path. The file name itself is the interface
 * name, so the request URI is the base URI followed by the file's relative path. TelopClient
 * builds this with the content URI and no session, so no session cookies are sent.
 */
using System;
using Dorvitro.Net.Http;
using Dorvitro.Net.Http.Client;

namespace TelopCommunicator.comm.TelopInterface {
    /// <summary>
    /// ファイルをダウンロードする。
    /// </summary>
    internal class GetFile : TelopCommBase {
        private string _filename;
        private string _downloadFilePath;

        /// <summary>
        /// CreateRequestUri appends this value after a slash, so the file name acts as the path
        /// under the base URI.
        /// </summary>
        protected override string InterfaceName {
            get { return (_filename); }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="param">通信情報</param>
        /// <param name="filename">ファイル名</param>
        /// <param name="downloadFilePath">ダウンロードファイルパス</param>
        public GetFile(TelopCommParam param, string filename, string downloadFilePath) : base(param) {
            if (filename == null) {
                throw (new ArgumentNullException("filename"));
            } else if (downloadFilePath == null) {
                throw (new ArgumentNullException("downloadFilePath"));
            }

            // Leading slashes are trimmed so the URI has no doubled slash: "/img/a.png" becomes
            // "img/a.png", giving "base/img/a.png".
            _filename = filename.TrimStart('/');
            _downloadFilePath = downloadFilePath;
        }

        /// <summary>
        /// 通信情報を作成する。
        /// </summary>
        /// <returns></returns>
        protected override HttpRequestParam CreateRequestParam() {
            var param = base.CreateRequestParam();
            // A single GetParam carries only the target path on disk; the base request's empty
            // PostParams are left as they are.
            param.GetParams = new GetParam[] {
                new GetParam() {
					DownloadFilePath = _downloadFilePath
				}
            };
            return (param);
        }

        /// <summary>
        /// GETメソッドで通信を行う。
        /// </summary>
        /// <returns></returns>
        protected override HttpResponse Communicate(HttpClient client, HttpRequestParam param) {
            // Overrides the base POST so this interface is fetched with GET.
            return (client.Get(param));
        }
    }
}
