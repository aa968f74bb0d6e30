/*
 * Sends a multipart/form-data POST whose body is streamed rather than built in memory.
 * CreateRequest, or its _FlatContent twin, must run first. It encodes one header block per
 * parameter into _postDataStart, encodes the closing boundary into _postDataEnd, sums the sizes of
 * all files, and sets ContentLength to the exact total. SendRequest then writes header i, followed
 * by file i's bytes for file parameters, and finally the closing boundary, so the bytes written
 * have to match that total. The shared _isStop flag is checked between steps to abandon work.
 */
namespace Dorvitro.Net.Http.Client {
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Net;
	using System.Text;

        #region MultipartFormDataMethod Class
        /// <summary>MultipartFormDataMethod Class</summary>
        internal class MultipartFormDataMethod : PostMethodBase {

            #region Field & Consts
            /// <summary>
            /// The boundary token is '-' plus the tick count in hex, so a tick count of 255 gives
            /// '-ff'. The Content-Type header carries this bare token, while part delimiters use
            /// BoundaryString, which adds the '--' prefix that multipart requires, giving '---ff'.
            /// </summary>
            private string _boundary = string.Format("-{0}", Environment.TickCount.ToString("x"));

            private const string PARAM_SEPARATOR = "; ";
            private const string PARAM_NAME_FORMAT = "name=\"{0}\"";
            private const string PARAM_FILENAME_FORMAT = "filename=\"{0}\"";
            private const int READ_BUFFER_SIZE = 4096;

            /// <summary>
            /// One encoded header block per parameter, in parameter order; SendRequest indexes it
            /// in step with PostParams.
            /// </summary>
            private List<byte[]> _postDataStart;
            private byte[] _postDataEnd;
            /// <summary>
            /// Sum of the file lengths on disk at the time the request is created; it is counted
            /// into ContentLength.
            /// </summary>
            private long _totalFileSize;
            #endregion Field & Consts

            #region Properities
            protected string BoundaryString {
                get {
                    return string.Format("--{0}", this._boundary);
                }
            }

            protected override string ContentType {
                get {
                    return string.Format("multipart/form-data; boundary={0}", this._boundary);
                }
            }
            #endregion Properities

            #region Method
            //
            // WebRequest Create
            //
            protected override HttpWebRequest CreateRequest(HttpRequestParam param) {
                this.createPostDataStart(param.PostParams, param.Encoding);
                this.createPostDataEnd(param.Encoding);

                // Throws IOException if any file parameter names a file that does not exist,
                // before any request is created.
                this._totalFileSize = this.getFileSize(param.PostParams);
                if (this._isStop) return null;

                var request = base.CreateRequest(param);
                // Exact body length: headers of 120 and 150 bytes, one 1000-byte file and an
                // 11-byte footer give 1281.
                request.ContentLength = this._postDataStart.Sum(item => item.Length) + this._totalFileSize + this._postDataEnd.Length;

                // With buffering off the body is sent as it is written, so ContentLength must be
                // set beforehand and the stream must receive exactly that many bytes.
                request.AllowWriteStreamBuffering = false;
                request.PreAuthenticate = true;

                return request;
            }

            //
            // Request Send
            //
            protected override void SendRequest(HttpWebRequest request, HttpRequestParam param) {
                // Each parameter needs its prebuilt header at the same index, so CreateRequest
                // must have run with the same PostParams.
                if (param.PostParams.Length != this._postDataStart.Count) {
                    throw new InvalidOperationException("Unmatch data length");
                }

                using (var stream = request.GetRequestStream()) {
                    for (int i = 0; i < param.PostParams.Length; ++i) {
                        // Checked before each part; returning leaves the remaining headers, files
                        // and the footer unwritten.
                        if (this._isStop) return;

                        var p = param.PostParams[i] as MultipartParam;

                        {
                            var posts = this._postDataStart[i];
                            stream.Write(posts, 0, posts.Length);
                        }

                        // Non-file values are already embedded in their header block; only file
                        // parameters add raw bytes from disk after it.
                        if (p.IsFilePath) {
                            this.writeFileToStream(p.Value, stream);
                        }
                    }

                    // The closing delimiter also supplies the CRLF that ends the last part's data.
                    stream.Write(this._postDataEnd, 0, this._postDataEnd.Length);
                }
            }

            protected override HttpWebRequest CreateRequest_FlatContent(HttpRequestParam param) {
                this.createPostDataStart_FlatContent(param.PostParams, param.Encoding);
                this.createPostDataEnd_FlatContent(param.Encoding);

                this._totalFileSize = this.getFileSize(param.PostParams);
                if (this._isStop) return null;

                var request = base.CreateRequest_FlatContent(param);
                request.ContentLength = this._postDataStart.Sum(item => item.Length) + this._totalFileSize + this._postDataEnd.Length;

                request.AllowWriteStreamBuffering = false;
                request.PreAuthenticate = true;

                return request;
            }

            #region Support Method
            /// <summary>
            /// Copies the file in 4096-byte chunks and reports cumulative progress after each one,
            /// so a 10000-byte file reports 4096, 8192 and 10000 out of 10000. Stopping breaks out
            /// after the current read and leaves the rest unsent.
            /// </summary>
            private void writeFileToStream(string file, Stream targetStream) {
                using (var fs = File.OpenRead(file)) {
                    byte[] buffer = new byte[READ_BUFFER_SIZE];

                    int readlen = 0;
                    long totalByte = 0;
                    while ((readlen = fs.Read(buffer, 0, buffer.Length)) != 0) {
                        if (this._isStop) break;

                        targetStream.Write(buffer, 0, readlen);
                        totalByte += readlen;
                        this.OnUploadProgressChanged(totalByte, fs.Length);
                    }
                }
            }


            private void createPostDataStart(PostParam[] paramlist, Encoding encoding) {
                this._postDataStart = new List<byte[]>();
                // A file part's header ends right before its raw bytes and nothing follows them.
                // The header after a file part therefore gets a leading CRLF to end the file data
                // before the next boundary; text parts end with their own CRLF.
                bool afterFile = false;

                foreach (var param in paramlist.Cast<MultipartParam>()) {
                    if (this._isStop) break;

                    string str = this.createEncapsulatedPartHeader(param, encoding);
                    if (afterFile) str = CRLF + str;
                    afterFile = param.IsFilePath;

                    this._postDataStart.Add(encoding.GetBytes(str));
                }
            }

            private void createPostDataEnd(Encoding encoding) {
                string str = this.createEncapsulatedPartFooter();
                this._postDataEnd = encoding.GetBytes(str);
            }

            private void createPostDataStart_FlatContent(PostParam[] paramlist, Encoding encoding) {
                this._postDataStart = new List<byte[]>();
                bool afterFile = false;

                foreach (var param in paramlist.Cast<MultipartParam>()) {
                    if (this._isStop) break;

                    string str = this.createEncapsulatedPartHeader_FlatContent(param, encoding);
                    if (afterFile) str = CRLF + str;
                    afterFile = param.IsFilePath;

                    this._postDataStart.Add(encoding.GetBytes(str));
                }
            }

            private void createPostDataEnd_FlatContent(Encoding encoding) {
                string str = this.createEncapsulatedPartFooter();
                this._postDataEnd = encoding.GetBytes(str);
            }

            /// <summary>$B%U%!%$%k%U%%!<%@$N9g7W%5%$%:$r<hF@$7$^$9!#(B</summary>
            /// <param name="paramlist">$B<hF@BP>]$N%U%%!<%@%j%9%H(B</param>
            /// <returns>$B%U%%!<%@Fb$N%U%!%$%k$r<hF@$7$?9g7W%5%$%:(B</returns>
            private long getFileSize(PostParam[] paramlist) {
                // Builds a FileInfo for every file parameter; with no file parameters the total is
                // 0.
                List<FileInfo> files = paramlist.Cast<MultipartParam>().Where(item => item.IsFilePath).ToList().ConvertAll(item => {
                    FileInfo fi = null;
                    fi = new FileInfo(item.Value);
                    return fi;
                });
                if (!files.TrueForAll(item => item.Exists)) {
                    throw new IOException("Not found file(s).");
                }

                return files.Sum(item => item.Length);
            }

            /// <summary>
            /// For a text field 'user' with value 'bob' and boundary '-ff', the block is '---ff'
            /// CRLF, then 'Content-Disposition: form-data; name="user"' CRLF, then an empty line,
            /// then 'bob' CRLF. A file part stops after the empty line, so the file's bytes follow
            /// directly.
            /// </summary>
            private string createEncapsulatedPartHeader(MultipartParam param, Encoding encoding) {
                    var sb = new StringBuilder();

                    sb.Append(this.BoundaryString).Append(CRLF);

                    // <Content-Disposition>    
                    {
                        sb.Append("Content-Disposition: form-data").Append(PARAM_SEPARATOR);
                        sb.AppendFormat(PARAM_NAME_FORMAT, param.Name);

                        // <filename>
                        if (param.IsFilePath) {
                            sb.Append(this.createFilePostHeader(param.Value));
                        }

                        sb.Append(CRLF);
                    }

                    // <CRLF>
                    sb.Append(CRLF);

                    // <field data>
                    if (!param.IsFilePath) {
                        sb.Append(param.Value);
                        sb.Append(CRLF);
                    }

                    return sb.ToString();
                }

            /// <summary>
            /// Builds the same block as createEncapsulatedPartHeader, except for one fixed
            /// hidden-input line written right after the boundary line.
            /// </summary>
            private string createEncapsulatedPartHeader_FlatContent(MultipartParam param, Encoding encoding) {
                var sb = new StringBuilder();

                sb.Append(this.BoundaryString).Append(CRLF);
                sb.Append("<input type=\"hidden\" name=\"MAX_FILE_SIZE\" value=\"2000000000\" />").Append(CRLF);

                // <Content-Disposition>    
                {
                    sb.Append("Content-Disposition: form-data").Append(PARAM_SEPARATOR);
                    sb.AppendFormat(PARAM_NAME_FORMAT, param.Name);

                    // <filename>
                    if (param.IsFilePath) {
                        sb.Append(this.createFilePostHeader(param.Value));
                    }

                    sb.Append(CRLF);
                }

                // <CRLF>
                sb.Append(CRLF);

                // <field data>
                if (!param.IsFilePath) {
                    sb.Append(param.Value);
                    sb.Append(CRLF);
                }

                return sb.ToString();
            }

            private string createEncapsulatedPartFooter() {
                // Produces CRLF, BoundaryString, '--', CRLF; with boundary '-ff' that is
                // '\r\n---ff--\r\n', 11 bytes.
                return string.Format("{0}{1}--{0}", CRLF, this.BoundaryString);
            }

            private string createEncapsulatedPartFooter_FlatContent() {
                return string.Format("{0}{1}--{0}", CRLF, this.BoundaryString);
            }

            /// <summary>$B%U%!%$%k%Q%m%a!<%?$N%P%$%J%j%G!<%?$r2C9)$7$^$9!#(B</summary>
            /// <param name="file">$B%Q%i%a!<%?!<$NFbMF(B</param>
            /// <returns>$B%U%!%$%k$N%Q%m%a!<%?%[%C%(%@!<(B</returns>
            private string createFilePostHeader(string file) {
                // Returns '; filename="..."' with the parameter value as given, then CRLF and a
                // Content-Type line looked up from the extension. It has no trailing CRLF because
                // the caller adds the line end and the blank line.
                var sb = new StringBuilder();

                sb.Append(PARAM_SEPARATOR);
                sb.AppendFormat(PARAM_FILENAME_FORMAT, file);
                sb.Append(CRLF);
                sb.AppendFormat("Content-Type: {0}", Privatra.Windows.ContentType.GetContentTypeByExtention(file));

                return sb.ToString();
            }
            #endregion Support Method
            #endregion Method
        }
        #endregion MultipartFormDataMethod Class
}
