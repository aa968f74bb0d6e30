/*
 * Runs the request cycle shared by all signage interfaces. Execute asks the subclass chain for a
 * request through CreateRequestParam, posts it to the base URI joined with InterfaceName, and
 * turns the HTTP reply into a SignageResponse. A fresh HttpClient is made for each call and held
 * in _client only while that call runs, guarded by _lockClient, so Stop from another thread can
 * abort it. The client's send start and finish events are relayed as CommunicateStart and
 * CommunicateFinished.
 */
using System;
using Dorvitro.Net.Http;
using Dorvitro.Net.Http.Client;
using HttpClient = Dorvitro.Net.Http.Client.HttpClient;

namespace Dorvitro.Comm.Projector.Signage.SignageInterface
{
    /// <summary>
    /// Signageサーバーとの通信を行うクラスの基底クラスです。
    /// </summary>
    public abstract class SignageCommBase
    {
        /// <summary>
        /// Set only during Execute and null otherwise, which makes Stop do nothing outside a call.
        /// </summary>
        private HttpClient _client;
        private SignageCommParam _param;

        /// <summary>
        /// 呼び出すインターフェースの名前を取得します。
        /// </summary>
        protected abstract string InterfaceName { get; }
        
        /// <summary>
        /// パラメータを取得します。
        /// </summary>
        protected SignageCommParam Param
        {
            get { return _param; }
        }

        /// <summary>
        /// サーバーとの通信を開始する際に発生します。
        /// </summary>
        public event EventHandler CommunicateStart;
        /// <summary>
        /// サーバーとの通信が終了した際に発生します。
        /// </summary>
        public event EventHandler CommunicateFinished;

        // CommunicateStartイベントを実行します。
        protected void OnCommunicateStart()
        {
            if (CommunicateStart != null)
            {
                CommunicateStart(this, EventArgs.Empty);
            }
        }

        // CommunicateFinishedイベントを実行します。
        protected void OnCommunicateFinished()
        {
            if (CommunicateFinished != null)
            {
                CommunicateFinished(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Guards every read and write of _client, since Execute and Stop can run on different
        /// threads.
        /// </summary>
        private object _lockClient = new object();

        /// <summary>
        /// SignageCommBaseクラスの新しいインスタンスを生成します。
        /// </summary>
        /// <param name="param">パラメータ。</param>
        /// <exception cref="ArgumentNullException">paramに参照が指定されていません。</exception>
        public SignageCommBase(SignageCommParam param)
        {
            if (param == null)
            {
                throw new ArgumentNullException("param");
            }

            _param = param;
        }

        /// <summary>
        /// Signageサーバーにデータを送信し、結果情報を受信します。
        /// </summary>
        /// <returns>送受信結果。</returns>
        public SignageResponse Execute()
        {
            // Built before the client exists, so an exception thrown while building the request
            // leaves _client untouched.
            HttpRequestParam param = CreateRequestParam();

            lock (_lockClient)
            {
                _client = new HttpClient();
            }

            try
            {
                // Handlers are attached before Communicate so that the start event of this send
                // reaches CommunicateStart listeners.
                addEventHandler(_client);

                HttpResponse result = Communicate(_client, param);

                return GetResponse(result);
            }
            finally
            {
                // Detaching in finally unhooks this object from the discarded client even when
                // Post throws; removal with a new delegate works because delegates compare equal
                // by target and method.
                removeEventHandler(_client);

                lock (_lockClient)
                {
                    // Cleared under the lock, so a later Stop finds null and does nothing.
                    _client = null;
                }
            }
        }

        /// <summary>
        /// 送受信を中断します。
        /// </summary>
        public void Stop()
        {
            lock (_lockClient)
            {
                // Stop only forwards to the client of the call in progress; what stopping does is
                // up to HttpClient.
                if (_client != null)
                {
                    _client.Stop();
                }
            }
        }

        // サーバーにデータを送信するためのパラメータを作成します。
        protected virtual HttpRequestParam CreateRequestParam()
        {
            // Every request starts with the connection's credentials, user agent and language code
            // and an empty post list, which subclasses replace.
            return new HttpRequestParam(CreateRequestUri(), _param.UserId, _param.Password, _param.UserAgent, _param.LanguageCode)
            {
                PostParams = new PostParam[0],
            };
        }

        // サーバーにリクエストを送信するURIを生成します。
        protected string CreateRequestUri()
        {
            string uri = _param.Uri.TrimEnd('/');

            return string.Format("{0}/{1}", uri, InterfaceName);
        }

        // サーバーとの通信を行います。
        protected virtual HttpResponse Communicate(HttpClient client, HttpRequestParam param)
        {
            return client.Post(param);
        }

        // 送信結果からSignageResponseを生成します。
        protected SignageResponse GetResponse(HttpResponse result)
        {
            // A null reply maps to Undefined with no body; otherwise the code comes from
            // SignageCommUtility.GetResultCode and the raw Result is kept alongside it.
            if (result == null)
            {
                return new SignageResponse(ResultCode.Undefined);
            }
            else
            {
                return new SignageResponse(SignageCommUtility.GetResultCode(result), result.Result);
            }
        }

        // HttpClientにイベントハンドラを追加します。
        private void addEventHandler(HttpClient client)
        {
            if (client == null)
            {
                return;
            }

            client.SendStarted += new EventHandler(client_SendStarted);
            client.SendFinished += new EventHandler(client_SendFinished);
            client.UploadProgressChanged += new UploadProgressChangedEventHandler(client_UploadProgressChanged);
            client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
        }

        // HttpClientからイベントハンドラを削除します。
        private void removeEventHandler(HttpClient client)
        {
            if (client == null)
            {
                return;
            }

            client.SendStarted -= new EventHandler(client_SendStarted);
            client.SendFinished -= new EventHandler(client_SendFinished);
            client.UploadProgressChanged -= new UploadProgressChangedEventHandler(client_UploadProgressChanged);
            client.DownloadProgressChanged -= new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
        }

        private void client_SendStarted(object sender, EventArgs e)
        {
            OnCommunicateStart();
        }

        private void client_SendFinished(object sender, EventArgs e)
        {
            OnCommunicateFinished();
        }

        /// <summary>
        /// Progress events are subscribed but ignored, so no progress reaches listeners of this
        /// class.
        /// </summary>
        private void client_UploadProgressChanged(object sender, UploadProgressChangedEventArgs e)
        {
            // 現状では何もしない
        }

        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // 現状では何もしない
        }
    }
}
