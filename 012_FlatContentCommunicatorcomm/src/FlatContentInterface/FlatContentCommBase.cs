/*
 * Abstract base for a single request to the server. Execute asks the subclass for request
 * parameters, creates a fresh HTTP client, sends through the overridable Communicate and turns the
 * library response into a FlatContentResponse. Subclasses supply the interface script name and
 * usually extend CreateRequestParam with their own post fields, so the URI, credentials, user
 * agent and language always come from the shared parameters. While a request is in flight its
 * client is held under a lock so Stop can cancel it from another thread, and the client's send
 * events are re-raised as this object's start and finish events.
 */
using System;
using Dorvitro.Net.Http;
using Dorvitro.Net.Http.Client;

namespace FlatContentCommunicator.comm.FlatContentInterface
{
    /// <summary>
    /// 案内表示連携IFクラス
    /// </summary>
    public abstract class FlatContentCommBase
    {
        #region フィールド

        /// <summary>
        /// HTTP client of the request in progress, or null outside Execute; guarded by _lockClient.
        /// </summary>
        private HttpClient _client;
        private FlatContentCommParam _param;

        #endregion

        #region イベント

        /// <summary>
        /// 通信開始イベント
        /// </summary>
        public event EventHandler CommunicateStart;

        /// <summary>
        /// 通信完了イベント
        /// </summary>
        public event EventHandler CommunicateFinished;

        /// <summary>
        /// 通信開始PORT処理
        /// </summary>
        protected void OnCommunicateStart()
        {
            if (CommunicateStart != null) CommunicateStart(this, EventArgs.Empty);
        }
        /// <summary>
        /// 通信完了POST処理
        /// </summary>
        protected void OnCommunicateFinished()
        {
            if (CommunicateFinished != null) CommunicateFinished(this, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// Guards _client between Execute and Stop.
        /// </summary>
        private Object _lockClient = new Object();
        /// <summary>
        /// Starts empty and is replaced with the response's session ID on each Execute.
        /// </summary>
        private String _sessionID = String.Empty;

        #region プロパティ

        /// <summary>
        /// Script name or path that CreateRequestUri appends to the base address.
        /// </summary>
        protected abstract String InterfaceName { get; }

        protected FlatContentCommParam Param
        {
            get { return _param; }
        }

        #endregion


        #region コンストラクタ

        /// <summary>
        /// param is required; settings are read from it when Execute runs, not copied here.
        /// </summary>
        public FlatContentCommBase(FlatContentCommParam param)
        {
            if (param == null)
                throw new ArgumentNullException("param");

            _param = param;
        }

        #endregion


        #region プロテクテドメソッド

        public FlatContentResponse Execute()
        {
            // Parameters are built before the client exists, so if a subclass's CreateRequestParam
            // fails, there is no client for Stop to reach.
            HttpRequestParam param = CreateRequestParam();
            lock (_lockClient)
            {
                // A new client for every call; nothing from an earlier request's client is reused.
                _client = new HttpClient();
            }
            try
            {
                addEventHandler(_client);
                HttpResponse response = Communicate(_client, param);
                // The session ID is stored before the response is converted, so SessionID reflects
                // the latest call.
                _sessionID = response.SessionID;
                return GetResponse(response);
            }
            finally
            {
                // Always runs, also when Communicate throws or Stop cancels: handlers are detached
                // and the client is cleared for Stop.
                removeEventHandler(_client);
                lock(_lockClient)
                {
                    _client = null;
                }
            }
        }

        /// <summary>
        /// 通信中止
        /// </summary>
        public void Stop()
        {
            // Does nothing when no request is running, because _client is null outside Execute.
            lock(_lockClient)
            {
                if (_client != null)
                    _client.Stop();
            }
        }

        /// <summary>
        /// セッションID
        /// </summary>
        public String SessionID
        {
            get { return _sessionID; }
            set { _sessionID = value; }
        }

        /// <summary>
        /// リクエストパラメタ作成
        /// </summary>
        /// <returns></returns>
        protected virtual HttpRequestParam CreateRequestParam()
        {
            // PostParams starts as an empty array, so it is never null even for subclasses that
            // add no fields.
            return new HttpRequestParam(
                CreateRequestUri(),
                _param.UserId,
                _param.Password,
                _param.UserAgent,
                _param.LanguageCode)
            {
                PostParams = new PostParam[0]
            };
        }

        /// <summary>
        /// リクエストURI作成
        /// </summary>
        /// <returns></returns>
        protected String CreateRequestUri()
        {
            // Trailing slashes are trimmed so that exactly one separator is used: base a/b/ with
            // name X.php gives a/b/X.php. A null Uri throws here.
            String uri = _param.Uri.TrimEnd('/');
            return String.Format("{0}/{1}", uri, InterfaceName);
        }

        /// <summary>
        /// 通信
        /// </summary>
        /// <param name="client"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        protected virtual HttpResponse Communicate(HttpClient client, HttpRequestParam param)
        {
            // Sends a POST through the library's Post_FlatContent; GetFile overrides this method
            // to send a GET.
            return client.Post_FlatContent(param);
        }

        /// <summary>
        /// レスポンス取得
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        protected FlatContentResponse GetResponse(HttpResponse result)
        {
            // A null response becomes Undefined, with no result text and no session.
            if(result == null)
                return new FlatContentResponse(ResultCode.Undefined);
            // The result code comes from FlatContentCommUtility, which throws
            // NotSupportedException for an unmapped error kind.
            return new FlatContentResponse(FlatContentCommUtility.GetResultCode(result), result.Result, result.SessionID);
        }
        #endregion


        #region プライベートメソッド

        private void addEventHandler(HttpClient client)
        {
            if (client == null)
                return;

            // Send start and finish are re-raised through OnCommunicateStart and
            // OnCommunicateFinished.
            client.SendStarted += client_SendStarted;
            client.SendFinished += client_SendFinished;
            client.UploadProgressChanged += client_UploadProgressChanged;
            client.DownloadProgressChanged += client_DownloadProgressChanged;
        }

        private void removeEventHandler(HttpClient client)
        {
            if (client == null)
                return;

            // Mirrors addEventHandler, so the discarded client keeps no reference to this request.
            client.SendStarted -= client_SendStarted;
            client.SendFinished -= client_SendFinished;
            client.UploadProgressChanged -= client_UploadProgressChanged;
            client.DownloadProgressChanged -= client_DownloadProgressChanged;
        }

        private void client_SendStarted(Object sender, EventArgs e)
        {
            OnCommunicateStart();
        }

        private void client_SendFinished(Object sender, EventArgs e)
        {
            OnCommunicateFinished();
        }

        private void client_UploadProgressChanged(Object sender, UploadProgressChangedEventArgs e)
        {
        }

        private void client_DownloadProgressChanged(Object sender, DownloadProgressChangedEventArgs e)
        {
        }

        #endregion
    }
}
