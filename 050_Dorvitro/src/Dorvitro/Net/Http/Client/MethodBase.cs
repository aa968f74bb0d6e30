/*
 * Base for the HTTP verbs: builds an HttpWebRequest, lets the subclass write a body, reads the
 * response and turns every outcome into an HttpResponse instead of throwing. Send and
 * Send_FlatContent raise SendStarted and check _isStop between steps. GetResponse or
 * FlatContentsGetResponse then reads the body according to its framing header and extracts a
 * session ID from Set-Cookie. Subclasses supply Method and SendRequest, and may override
 * AdjustReceiveSize and both ReadResponse overloads to change how the body is stored.
 */
#region Using Directives

using System;
using System.Linq;
using System.Net;
using System.IO;

#endregion

namespace Dorvitro.Net.Http.Client
{
	/// <summary>
	/// HTTP(S)メソッドの基本クラス.
	/// </summary>
	internal abstract class MethodBase
	{
		#region Protected Methods

		/// <summary>
		/// HTTP(S)メソッド送信開始時イベント発火.
		/// </summary>
		protected void OnSendStarted()
		{
			if (SendStarted != null)
			{
				SendStarted(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// HTTP(S)メソッド送信終了時イベント発火.
		/// </summary>
		protected void OnSendFinished()
		{
			if (SendFinished != null)
			{
				SendFinished(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// HTTP(S)メソッドダウンロード進捗状態イベント発火.
		/// </summary>
		protected void OnDownloadProgressChanged(Int64 bytes, Int64 total)
		{
			if (DownloadProgressChanged != null)
			{
				// A new args object is built for each event, so handlers can keep it.
				DownloadProgressChanged(this, new DownloadProgressChangedEventArgs(bytes, total));
			}
		}

		/// <summary>
		/// HTTP(S)メソッドアップロード進捗状態イベント発火.
		/// </summary>
		protected void OnUploadProgressChanged(Int64 bytes, Int64 total)
		{
			if (UploadProgressChanged != null)
			{
				UploadProgressChanged(this, new UploadProgressChangedEventArgs(bytes, total));
			}
		}

		/// <summary>
		/// HttpWebRequestを生成.
		/// </summary>
		protected virtual HttpWebRequest CreateRequest(HttpRequestParam param)
		{
			// A URI that WebRequest.Create maps to a non-HTTP request fails this cast, and Send's
			// general catch handles it. Credentials and the cookie container are copied only when
			// they were supplied.
			HttpWebRequest request = (HttpWebRequest) WebRequest.Create(param.Uri);

			request.Method = this.Method;
			request.UserAgent = param.UserAgent;
			request.Headers.Add("Accept-Language", param.LanguageCode);
			request.PreAuthenticate = true;
			if (param.Credentials != null)
				request.Credentials = param.Credentials;
			if (param.Cookies != null)
				request.CookieContainer = param.Cookies;

			return request;
		}

		/// <summary>
		/// HttpWebRequestを生成（Flatcontent向け）.
		/// </summary>
		protected virtual HttpWebRequest CreateRequest_FlatContent(HttpRequestParam param)
		{
			// Builds the same request as CreateRequest. Send_FlatContent calls this one, so an
			// override here changes only that path.
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(param.Uri);

			request.Method = this.Method;
			request.UserAgent = param.UserAgent;
			request.Headers.Add("Accept-Language", param.LanguageCode);
			request.PreAuthenticate = true;
			if (param.Credentials != null)
				request.Credentials = param.Credentials;
			if (param.Cookies != null)
				request.CookieContainer = param.Cookies;

			return request;
		}

		/// <summary>
		/// 通信結果を作成.
		/// </summary>
		protected virtual HttpResponse GetResponse(HttpWebResponse res)
		{
			HttpResponse result = new HttpResponse();

			// If _isStop is already set, this empty result with ErrorId Undefined is returned, and
			// Send turns it into Canceled.
			if (_isStop == true)
			{
				return result;
			}

			using (Stream stream = res.GetResponseStream())
			{
				// StatusCode is set before the body is read. A response with neither
				// Content-Length nor Transfer-Encoding is not read, and its Result stays null.
				result.StatusCode = res.StatusCode;

				// Content-Lengthで受信する場合
				if (res.Headers.AllKeys.Contains("Content-Length"))
				{
					// サイズを超えた場合の対応を行う
					Int64 size = AdjustReceiveSize(res.ContentLength, ref result);

					// Content-Length 0 gives size 0, so the body is not read; Result stays null
					// and AdjustReceiveSize has already set ErrorId to Success.
					if (0 < size)
					{
						ReadResponse(stream, size, ref result);
					}
				}
				// Transfer-Encodingで受信する場合
				else if (res.Headers.AllKeys.Contains("Transfer-Encoding"))
				{
					// Chunked bodies go to the overload without a size, which reads up to
					// _maxReceiveSize characters.
					ReadResponse(stream, ref result);
				}

				// SessionIDを作成
				// レスポンスヘッダにSet-Cookieがあるかチェック
				if (res.Headers.AllKeys.Contains("Set-Cookie"))
				{
					// Set-Cookieがある場合
					// SessionIDを見に行く

					Int32 cnt = res.Headers.Count;
					for (Int32 i=0; i<cnt; i++)
					{
						if (res.Headers.GetKey(i) == "Set-Cookie")
						{
							// Set-Cookieを見つけた場合、ヘッダ情報を全取得
							String[] work = res.Headers.GetValues(i);

							// Only work[0], the first value of the Set-Cookie header, is searched,
							// and the loop ends at the first match.
							if (work[0].IndexOf("SignageSessionId=") != -1)
							{
								// Takes the text between the first '=' and the first ';'. For
								// "SignageSessionId=abc; path=/", first is 16 and last is 20,
								// giving Substring(17, 3) = "abc". The key must be the first pair,
								// and a value with no ';' runs to the end of the header value.
								Int32 first = work[0].IndexOf("=");	// SessionIDの先頭位置
								Int32 last = work[0].IndexOf(";");	// SessionIDの末尾位置
								if (last == -1)
									last = work[0].Length;
								String sessionId = work[0].Substring(first + 1, (last - first) - 1);
								result.SessionID = sessionId;
								break;
							}
						}
					}
				}

				// Cookies are copied whether or not a session ID was found.
				result.Cookies = res.Cookies;
			}

			return result;
		}

		/// <summary>
		/// 通信結果を作成（Flatcontent向け）.
		/// </summary>
		protected virtual HttpResponse FlatContentsGetResponse(HttpWebResponse res)
		{
			HttpResponse result = new HttpResponse();

			if (_isStop == true)
			{
				return result;
			}

			using (Stream stream = res.GetResponseStream())
			{
				result.StatusCode = res.StatusCode;

				// Content-Lengthで受信する場合
				if (res.Headers.AllKeys.Contains("Content-Length"))
				{
					// サイズを超えた場合の対応を行う
					Int64 size = AdjustReceiveSize(res.ContentLength, ref result);

					if (0 < size)
					{
						ReadResponse(stream, size, ref result);
					}
				}
				// Transfer-Encodingで受信する場合
				else if (res.Headers.AllKeys.Contains("Transfer-Encoding"))
				{
					ReadResponse(stream, ref result);
				}

				// SessionIDを作成
				// レスポンスヘッダにSet-Cookieがあるかチェック
				if (res.Headers.AllKeys.Contains("Set-Cookie"))
				{
					// Set-Cookieがある場合
					// SessionIDを見に行く

					Int32 cnt = res.Headers.Count;
					for (Int32 i=0; i<cnt; i++)
					{
						if (res.Headers.GetKey(i) == "Set-Cookie")
						{
							// Set-Cookieを見つけた場合、ヘッダ情報を全取得
							String[] work = res.Headers.GetValues(i);

							// Uses the same slicing as GetResponse but keyed on
							// FlatContentSessionId, so that key must also be the first pair of the
							// first Set-Cookie value.
							if (work[0].IndexOf("FlatContentSessionId=") != -1)
							{
								Int32 first = work[0].IndexOf("=");	// SessionIDの先頭位置
								Int32 last = work[0].IndexOf(";");	// SessionIDの末尾位置
								if (last == -1)
									last = work[0].Length;
								String sessionId = work[0].Substring(first + 1, (last - first) - 1);
								result.SessionID = sessionId;
								break;
							}
						}
					}
				}

				result.Cookies = res.Cookies;
			}

			return result;
		}

		/// <summary>
		/// 受信の打ち切りを設定.
		/// </summary>
		protected void ChangeStop(Boolean isStop)
		{
			// Stop calls this from another thread while Send reads _isStop, so the write is taken
			// under _lockStop.
			lock (_lockStop)
			{
				_isStop = isStop;
			}
		}

		/// <summary>
		/// Caps the read length. With the 1,048,576 default, Content-Length 2,000,000 yields
		/// 1,048,576 and ResultTruncated, while 500 yields 500 and Success.
		/// </summary>
		protected virtual Int64 AdjustReceiveSize(Int64 contentLength, ref HttpResponse result)
		{
			Int64 size = MaxReceiveSize;

			if (MaxReceiveSize < contentLength || Int32.MaxValue < contentLength)
			{
				size = MaxReceiveSize;
				result.ErrorId = ErrorId.ResultTruncated;
			}
			else
			{
				size = contentLength;
				result.ErrorId = ErrorId.Success;
			}

			return size;
		}

		protected virtual void ReadResponse(Stream stream, Int64 size, ref HttpResponse result)
		{
			using (StreamReader reader = new StreamReader(stream))
			{
				// Size comes from a byte count but is used as a character count; a multi-byte body
				// fills fewer characters, so only the characters actually read are kept.
				Char[] charArray = new Char[size];
				Int32 read = reader.ReadBlock(charArray, 0, (Int32) size);
				result.Result = new String(charArray, 0, read);
			}
		}

		protected virtual void ReadResponse(Stream stream, ref HttpResponse result)
		{
			using (StreamReader reader = new StreamReader(stream))
			{
				// ReadBlock fills the array until _maxReceiveSize characters have been read or the
				// stream ends. A longer body is cut at that length, and ErrorId is still set to
				// Success.
				Char[] charArray = new Char[_maxReceiveSize];
				reader.ReadBlock(charArray, 0, _maxReceiveSize);

				// Unread slots of the array stay '\0', so the string has trailing nulls until
				// TrimEnd removes them. A body that itself ends in '\0' loses those characters
				// too.
				String cache = new String(charArray);

				// UTF8でエンコーディングした時等、null文字が含まれるため、それを除去する.
				result.Result = cache.TrimEnd(new Char[] { '\0' });
				result.ErrorId = ErrorId.Success;
			}
		}

		/// <summary>
		/// WebException時の処理.
		/// </summary>
		private void webExceptionToResponse(WebException ex, ref HttpResponse response)
		{
			// An HttpWebResponse here means the server answered with an error status. For example,
			// 404 gives ErrorId HttpError and StatusCode NotFound, and the response is closed
			// because its body is not read.
			if (ex.Response is HttpWebResponse)
			{
				response.ErrorId = ErrorId.HttpError;
				response.StatusCode = ((HttpWebResponse) ex.Response).StatusCode;
				ex.Response.Close();
			}
			else
			{
				response.ErrorId = getErrorId(ex.Status);
			}
		}

		/// <summary>
		/// WebExceptionStatus.
		/// </summary>
		private ErrorId getErrorId(WebExceptionStatus status)
		{
			// Name-resolution and connect failures become ConnectError, and RequestCanceled
			// becomes Canceled. Every other status, Timeout included, maps to Undefined.
			switch (status)
			{
				case WebExceptionStatus.ConnectFailure:
				case WebExceptionStatus.NameResolutionFailure:
				case WebExceptionStatus.ProxyNameResolutionFailure:
					return ErrorId.ConnectError;

				case WebExceptionStatus.RequestCanceled:
					return ErrorId.Canceled;

				default:
					return ErrorId.Undefined;
			}
		}

		/// <summary>
		/// Exceptionで返される型からErrorIdを返す.
		/// </summary>
		private ErrorId getErrorId(Exception ex)
		{
			// Only IOException and its subclasses get a specific id.
			if (ex is IOException)
			{
				return ErrorId.IOError;
			}

			return ErrorId.Undefined;
		}

		#endregion

		#region Candidate Attributes

		/// <summary>
		/// 応答最大サイズのデフォルト値（1Mbyte）.
		/// </summary>
		protected const Int32 DEFAULT_MAX_RECEIVE_SIZE = 1048576;

		protected const String CRLF = "\r\n";

		/// <summary>
		/// Set by Stop, possibly from another thread, and polled by Send, GetResponse and subclass
		/// read loops.
		/// </summary>
		protected Boolean _isStop;
		/// <summary>
		/// Default is 1,048,576 (1024 × 1024) characters; exposed through MaxReceiveSize, which has
		/// no setter.
		/// </summary>
		protected Int32 _maxReceiveSize = DEFAULT_MAX_RECEIVE_SIZE;

		protected object _lockStop = new object();

		#endregion

		#region Constractor

		protected MethodBase()
		{
			//nop.
		}

		#endregion

		#region Characteristic Operations

		/// <summary>
		/// The verb string that both request builders copy into HttpWebRequest.Method.
		/// </summary>
		protected abstract String Method { get; }

		/// <summary>
		/// 受信データの最大サイズ.
		/// 設定しない場合は1Mbyte.
		/// </summary>
		public Int32 MaxReceiveSize
		{
			get { return _maxReceiveSize; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// HTTP(S)リクエストメッセージの送信.
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public HttpResponse Send(HttpRequestParam param)
		{
			// A fresh response starts with ErrorId Undefined. The finally block relies on that to
			// tell an untouched response from one that a step has filled in.
			HttpResponse response = new HttpResponse();

			try
			{
				OnSendStarted();

				// Each early return still runs the finally block, so a stop before sending yields
				// ErrorId Canceled and still raises SendFinished.
				if (this._isStop == true)
				{
					return response;
				}

				HttpWebRequest request = CreateRequest(param);
				// Int32.MaxValue milliseconds is about 24.8 days.
				request.Timeout = Int32.MaxValue;	// Transfer End 待ち時間を最大にする

				if (this._isStop == true)
				{
					return response;
				}

				SendRequest(request, param);

				if (this._isStop == true)
				{
					return response;
				}

				// GetResponse replaces the pre-built response, so its ErrorId, status and body are
				// what the caller receives.
				response = GetResponse((HttpWebResponse) request.GetResponse());
			}
			catch (WebException ex)
			{
				Logger.Instance.WriteErrorTrace("WebException : Send Failed. ({0})", ex.Message);
				this.webExceptionToResponse(ex, ref response);
			}
			catch (Exception ex)
			{
				Logger.Instance.WriteErrorTrace("Exception : Send Failed. ({0})", ex.Message);
				response.ErrorId = this.getErrorId(ex);
			}
			finally
			{
				if (ErrorId.Undefined == response.ErrorId && this._isStop == true)
				{
					response.ErrorId = ErrorId.Canceled;
				}

				OnSendFinished();
			}

			return response;
		}

		/// <summary>
		/// HTTP(S)リクエストメッセージの送信（Flatcontent向け）.
		/// </summary>
		public HttpResponse Send_FlatContent(HttpRequestParam param)
		{
			HttpResponse response = new HttpResponse();

			try
			{
				OnSendStarted();

				if (this._isStop == true)
				{
					return response;
				}

				HttpWebRequest request = CreateRequest_FlatContent(param);
				request.Timeout = 300000;	// Transfer End 待ち時間を5分にする

				if (this._isStop == true)
				{
					return response;
				}

				SendRequest(request, param);

				if (this._isStop == true)
				{
					return response;
				}

				// Same steps as Send, except for the request builder, the response reader and the
				// five-minute timeout.
				response = FlatContentsGetResponse((HttpWebResponse)request.GetResponse());
			}
			catch (WebException ex)
			{
				Logger.Instance.WriteErrorTrace("WebException : Send Failed. ({0})", ex.Message);
				this.webExceptionToResponse(ex, ref response);
				
				// Stop処理
				this._isStop = true;
			}
			catch (Exception ex)
			{
				Logger.Instance.WriteErrorTrace("Exception : Send Failed. ({0})", ex.Message);
				response.ErrorId = this.getErrorId(ex);

				// Stop処理
				this._isStop = true;
			}
			finally
			{
				// Unlike in Send, both catch blocks here set _isStop, so an Undefined id becomes
				// Canceled. A Timeout WebException or a non-IO exception is therefore reported as
				// Canceled, while IOError and HttpError keep their ids.
				if (ErrorId.Undefined == response.ErrorId && this._isStop == true)
				{
					response.ErrorId = ErrorId.Canceled;
				}

				OnSendFinished();
			}

			return response;
		}

		public void Stop()
		{
			// Only sets the flag. A blocking GetResponse or stream read is not interrupted, and
			// the stop takes effect at the next check.
			ChangeStop(true);
		}

		#endregion

		#region Protected Abstract Methods

		/// <summary>
		/// Called after the request is built and before GetResponse. Implementations write any body
		/// to the request; GetMethod writes nothing.
		/// </summary>
		protected abstract void SendRequest(HttpWebRequest request, HttpRequestParam param);

		#endregion

		#region Events

		/// <summary>
		/// Raised synchronously on the thread running Send. HttpClient subscribes only for the
		/// length of one call.
		/// </summary>
		public event EventHandler SendStarted;
		public event EventHandler SendFinished;
		public event DownloadProgressChangedEventHandler DownloadProgressChanged;
		public event UploadProgressChangedEventHandler UploadProgressChanged;

		#endregion
	}
}
