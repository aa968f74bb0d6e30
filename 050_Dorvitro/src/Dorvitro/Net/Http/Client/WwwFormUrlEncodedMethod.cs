/*
 * Sends form fields as an application/x-www-form-urlencoded POST body. CreateRequest, or the
 * _FlatContent variant, joins each parameter's string with '&', encodes the text with the
 * request's encoding into _postDataBytes, and sets ContentLength to that byte count. SendRequest
 * later writes those same bytes, so it depends on CreateRequest having run first. The shared
 * _isStop flag stops work before the request is created or written.
 */
namespace Dorvitro.Net.Http.Client {
	using System.Collections.Generic;
	using System.Net;
	using System.Text;

        #region WwwFormUrlEncodedMethod Class
        /// <summary>WwwFormUrlEncodedMethod Class</summary>
        internal class WwwFormUrlEncodedMethod : PostMethodBase {

            #region Fields & Consts
            private const string PARAM_CONCAT_CHAR = "&";

            private byte[] _postDataBytes;
            #endregion Fields & Consts

            #region Properties
            protected override string ContentType {
                get {
                    return "application/x-www-form-urlencoded";
                }
            }
            #endregion Properties

            #region Method
            protected override HttpWebRequest CreateRequest(HttpRequestParam param) {
                string postdata = this.createPostData(param.PostParams, param.Encoding);
                // ContentLength counts encoded bytes, not characters: 'q=é' is 3 characters but 4
                // bytes in UTF-8.
                this._postDataBytes = param.Encoding.GetBytes(postdata);
                if (this._isStop) return null;

                var request = base.CreateRequest(param);
                request.ContentLength = this._postDataBytes.Length;

                return request;
            }

            protected override HttpWebRequest CreateRequest_FlatContent(HttpRequestParam param) {
                var bomCodes = param.Encoding.GetPreamble();
                var postdata = this.createPostData_FlatContent(param.PostParams, param.Encoding);
                var postByte = param.Encoding.GetBytes(postdata);

                // These bytes are the ones both ContentLength and SendRequest use.
                this._postDataBytes = param.Encoding.GetBytes(postdata);
                if (this._isStop) return null;

                var request = base.CreateRequest_FlatContent(param);
                request.ContentLength = this._postDataBytes.Length;

                return request;
            }

            protected override void SendRequest(HttpWebRequest request, HttpRequestParam param) {
                // A stopped request writes no body.
                if (this._isStop) {
                    return;
                }
                using (var stream = request.GetRequestStream()) {
                    stream.Write(this._postDataBytes, 0, this._postDataBytes.Length);
                }
            }

            #region Support methods
            private string createPostData(PostParam[] paramlist, Encoding encoding) {
                var sb = new StringBuilder();

                foreach (var param in paramlist) {
                    if (this._isStop) break;
                    sb.Append(param.GetParamString(encoding));
                    sb.Append(PARAM_CONCAT_CHAR);
                }

                // Drops the trailing '&', so 'a=1&b=2&' becomes 'a=1&b=2'. The check needs more
                // than one character, so with no parameters the body stays empty, and a buffer
                // that is only '&' is kept as is.
                if (PARAM_CONCAT_CHAR.Length < sb.Length) {
                    sb.Remove(sb.Length - PARAM_CONCAT_CHAR.Length, PARAM_CONCAT_CHAR.Length);
                }

                return sb.ToString();
            }

            private string createPostData_FlatContent(PostParam[] paramlist, Encoding encoding) {
                var sb = new StringBuilder();

                foreach (var param in paramlist) {
                    if (this._isStop) break;
                    sb.Append(param.GetParamString_FlatContent(encoding));
                    sb.Append(PARAM_CONCAT_CHAR);
                }

                // Same trailing '&' trim as createPostData.
                if (PARAM_CONCAT_CHAR.Length < sb.Length) {
                    sb.Remove(sb.Length - PARAM_CONCAT_CHAR.Length, PARAM_CONCAT_CHAR.Length);
                }

                return sb.ToString();
            }
            #endregion Support methods
            #endregion Method
        }
        #endregion WwwFormUrlEncodedMethod Class
}
