/*
 * Public entry point that sends one GET or POST and returns an HttpResponse. Each call asks
 * MethodFactory for a fresh MethodBase and stores it in _method under _lockMethod, so Stop on
 * another thread can reach it. The client subscribes to the method's four events for the duration
 * of the call and re-raises them with itself as sender. The finally block unsubscribes and clears
 * _method, so Stop does nothing before a call has created its method or after it returns. The
 * plain and FlatContent paths differ only in which Send variant they run.
 */
#region Using Directives

using System;

#endregion

namespace Dorvitro.Net.Http.Client
{
	/// <summary>
	/// HTTP(S) Clientクラス.
	/// </summary>
	public class HttpClient
	{
		#region Private Methods

		/// <summary>
		/// HTTP送信.
		/// </summary>
		private HttpResponse send(MethodType type, HttpRequestParam param)
		{
			// This lock pairs with the one in Stop, so Stop sees either no method or a fully
			// created one.
			lock (_lockMethod)
			{
				_method = MethodFactory.CreateMethod(type, param);
			}

			try
			{
				// Handlers are attached before Send because Send raises SendStarted first, and
				// that event must reach this client's subscribers.
				addEventHandler();

				HttpResponse response = _method.Send(param);

				return response;
			}
			finally
			{
				// Detaching must happen before _method is cleared, because removeEventHandler
				// reads _method and does nothing when it is null.
				removeEventHandler();

				lock (_lockMethod)
				{
					_method = null;
				}
			}
		}

		/// <summary>
		/// HTTP送信（Flatcontent向け）.
		/// </summary>
		private HttpResponse send_FlatContent(MethodType type, HttpRequestParam param)
		{
			lock (_lockMethod)
			{
				_method = MethodFactory.CreateMethod(type, param);
			}

			try
			{
				addEventHandler();

				// Same sequence as send, but dispatches to Send_FlatContent, which uses a
				// five-minute timeout.
				HttpResponse response = _method.Send_FlatContent(param);

				return response;
			}
			finally
			{
				removeEventHandler();

				lock (_lockMethod)
				{
					_method = null;
				}
			}
		}

		/// <summary>
		/// イベントハンドラを追加.
		/// </summary>
		private void addEventHandler()
		{
			if (_method == null)
			{
				return;
			}

			_method.SendStarted += this.method_SendStarted;
			_method.SendFinished += this.method_SendFinished;
			_method.DownloadProgressChanged += this.method_DownloadProgressChanged;
			_method.UploadProgressChanged += this.method_UploadProgressChanged;
		}

		/// <summary>
		/// イベントハンドラを削除.
		/// </summary>
		private void removeEventHandler()
		{
			if (_method == null)
			{
				return;
			}

			_method.SendStarted -= this.method_SendStarted;
			_method.SendFinished -= this.method_SendFinished;
			_method.DownloadProgressChanged -= this.method_DownloadProgressChanged;
			_method.UploadProgressChanged -= this.method_UploadProgressChanged;
		}

		/// <summary>
		/// HTTP(S)メソッド送信開始時イベントハンドラ.
		/// </summary>
		private void method_SendStarted(object sender, EventArgs e)
		{
			OnSendStarted();
		}

		/// <summary>
		/// HTTP(S)メソッド送信終了時イベントハンドラ.
		/// </summary>
		private void method_SendFinished(object sender, EventArgs e)
		{
		    OnSendFinished();
		}

		/// <summary>
		/// HTTP(S)メソッドダウンロード進捗変更イベントハンドラ.
		/// </summary>
		private void method_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			// The method's event-args object is passed on as is, so subscribers see its byte
			// counts unchanged.
			OnDownloadProgressChanged(e);
		}

		/// <summary>
		/// HTTP(S)メソッドアップロード進捗変更イベントハンドラ.
		/// </summary>
		private void method_UploadProgressChanged(object sender, UploadProgressChangedEventArgs e)
		{
			OnUploadProgressChanged(e);
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// HTTP(S)メソッドダウンロード開始時イベント発火.
		/// </summary>
		protected void OnSendStarted()
		{
			if (SendStarted != null)
			{
				SendStarted(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// HTTP(S)メソッドダウンロード終了時イベント発火.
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
		protected void OnDownloadProgressChanged(DownloadProgressChangedEventArgs e)
		{
			if (DownloadProgressChanged != null)
			{
				DownloadProgressChanged(this, e);
			}
		}

		/// <summary>
		/// HTTP(S)メソッドアップロード進捗状態イベント発火.
		/// </summary>
		protected void OnUploadProgressChanged(UploadProgressChangedEventArgs e)
		{
			if (UploadProgressChanged != null)
			{
				UploadProgressChanged(this, e);
			}
		}

		#endregion

		#region Candidate Attributes

		/// <summary>
		/// _method is non-null only while a send call is running; _lockMethod guards its writes in
		/// send and its read in Stop.
		/// </summary>
		private MethodBase _method;
		private object _lockMethod = new object();

		#endregion

		#region Public Methods

		/// <summary>
		/// HTTP GETリクエストを送信.
		/// </summary>
		/// <param name="param">リクエストパラメータ</param>
		/// <returns>レスポンス</returns>
		public HttpResponse Get(HttpRequestParam param)
		{
			// Logs the URI, then the status and body. Result is null for file downloads and for
			// bodies that were not read, so the log falls back to an empty string.
			Logger.Instance.WriteInfoTrace("GET {0}", param.Uri);

			HttpResponse response = send(MethodType.Get, param);

			Logger.Instance.WriteInfoTrace(" => {0} {1}", response.StatusCode, response.Result ?? String.Empty);

			return response;
		}

		/// <summary>
		/// HTTP POSTリクエストを送信.
		/// </summary>
		/// <param name="param">リクエストパラメータ</param>
		/// <returns>レスポンス</returns>
		public HttpResponse Post(HttpRequestParam param)
		{
			Logger.Instance.WriteInfoTrace("POST {0}", param.Uri);

			HttpResponse response = send(MethodType.Post, param);

			Logger.Instance.WriteInfoTrace(" => {0} {1}", response.StatusCode, response.Result ?? String.Empty);

			return response;
		}

		/// <summary>
		/// HTTP GETリクエストを送信（Flatcontent向け）.
		/// </summary>
		/// <param name="param">リクエストパラメータ</param>
		/// <returns>レスポンス</returns>
		public HttpResponse Get_FlatContent(HttpRequestParam param)
		{
			Logger.Instance.WriteInfoTrace("GET {0}", param.Uri);

			HttpResponse response = send_FlatContent(MethodType.Get, param);

			Logger.Instance.WriteInfoTrace(" => {0} {1}", response.StatusCode, response.Result ?? String.Empty);

			return response;
		}

		/// <summary>
		/// HTTP POSTリクエストを送信（Flatcontent向け）.
		/// </summary>
		/// <param name="param">リクエストパラメータ</param>
		/// <returns>レスポンス</returns>
		public HttpResponse Post_FlatContent(HttpRequestParam param)
		{
			Logger.Instance.WriteInfoTrace("POST {0}", param.Uri);

			HttpResponse response = send_FlatContent(MethodType.Post, param);

			Logger.Instance.WriteInfoTrace(" => {0} {1}", response.StatusCode, response.Result ?? String.Empty);

			return response;
		}

		/// <summary>
		/// HTTP送信を停止.
		/// </summary>
		public void Stop()
		{
			// Stop only flags the method of the call in progress. That call ends at its next check
			// of _isStop, either in MethodBase.Send or in a subclass read loop.
			lock (_lockMethod)
			{
				if (_method != null)
				{
					_method.Stop();
				}
			}
		}

		#endregion

		#region Events

		/// <summary>
		/// Raised on the thread that called Get or Post, with this client as sender.
		/// </summary>
		public event EventHandler SendStarted;
		public event EventHandler SendFinished;
		public event DownloadProgressChangedEventHandler DownloadProgressChanged;
		public event UploadProgressChangedEventHandler UploadProgressChanged;
		#endregion
	}
}
