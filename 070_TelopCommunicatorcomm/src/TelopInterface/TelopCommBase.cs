/*
 * Defines the shared request flow for every Telop interface. Execute asks the subclass for request
 * parameters, creates a fresh HttpClient for that one call, relays the client's start and finish
 * events as this object's own events, sends the request and turns the reply into a TelopResponse.
 * Subclasses choose the endpoint through InterfaceName, the fields by overriding
 * CreateRequestParam, and the HTTP method by overriding Communicate, which is POST unless
 * overridden. Stop may be called from another thread while Execute runs, so the current client is
 * shared only under a lock.
 */
using System;
using Dorvitro.Net.Http;
using Dorvitro.Net.Http.Client;

namespace TelopCommunicator.comm.TelopInterface {
    /// <summary>
    /// Telopとの共通通信生成クラス
    /// </summary>
    public abstract class TelopCommBase {
        /// <summary>
        /// Non-null only while Execute is running; every read and write goes through _lockClient so
        /// Stop sees either the live client or null.
        /// </summary>
        private HttpClient _client = null;
        private TelopCommParam _param = null;
        private object _lockClient = new object();
        /// <summary>
        /// Starts empty and is replaced by the session id of each reply that arrives.
        /// </summary>
        private string _sessionID = string.Empty;

        /// <summary>
        /// 呼び出し先インターフェース名
        /// </summary>
        protected abstract string InterfaceName { get; }
        /// <summary>
        /// 設定
        /// </summary>
        protected TelopCommParam Param {
            get { return _param; }
        }

        public string SessionID {
            get { return _sessionID; }
            set { _sessionID = value; }
        }

        /// <summary>
        /// 通信開始イベント
        /// </summary>
        public event EventHandler CommunicateStart;
        /// <summary>
        /// 通信終了時のイベント
        /// </summary>
        public event EventHandler CommunicateFinished;

        /// <summary>
        /// 通信開始イベントを実行する。
        /// </summary>
        protected void OnCommunicateStart() {
            if (CommunicateStart != null) {
                CommunicateStart(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 通信終了時のイベントを実行する。
        /// </summary>
        protected void OnCommunicateFinished() {
            if (CommunicateFinished != null) {
                CommunicateFinished(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="param">Telop通信情報</param>
        public TelopCommBase(TelopCommParam param) {
            if (param == null) {
                throw (new ArgumentNullException("param"));
            }
            _param = param;
        }

        /// <summary>
        /// 通信を実行する。
        /// </summary>
        /// <returns>応答結果</returns>
        public TelopResponse Execute() {
            // Built before the client exists, so a subclass that throws here leaves no client to
            // clean up.
            var param = CreateRequestParam();
            // The lock makes the new client visible to Stop; the network call itself runs outside
            // the lock, so Stop is not blocked.
            lock (_lockClient) {
                _client = new HttpClient();
            }
            try {
                // Handlers are attached before sending, so the start event reaches
                // CommunicateStart listeners.
                addEventHandler(_client);
                var result = Communicate(_client, param);
                // The session id is kept only when a response arrived; a null result is left to
                // GetResponse, which gives Undefined.
                if (result != null) {
                    _sessionID = result.SessionID;
                }
                return (GetResponse(result));
            } finally {
                // Runs even if Communicate throws, so the handlers are detached and Stop no longer
                // sees the finished client.
                removeEventHandler(_client);
                lock (_lockClient) {
                    _client = null;
                }
            }
        }

        /// <summary>
        /// 通信を中止する。
        /// </summary>
        public void Stop() {
            // Holding the lock means Stop cannot act on a client that Execute is clearing at the
            // same moment; with no call running, it does nothing.
            lock (_lockClient) {
                if (_client != null) {
                    _client.Stop();
                }
            }
        }

        /// <summary>
        /// 通信情報を作成する。
        /// </summary>
        protected virtual HttpRequestParam CreateRequestParam() {
            // Every request carries the credentials, user agent and language code from the param,
            // and starts with an empty post list that subclasses replace.
            return (new HttpRequestParam(CreateRequestUri(), _param.UserId, _param.Password, _param.UserAgent, _param.LanguageCode) {
                PostParams = new PostParam[0]
            });
        }

        /// <summary>
        /// 呼び出し先URIを返す。
        /// </summary>
        /// <returns></returns>
        protected string CreateRequestUri() {
            // All trailing slashes are removed first: a base of "x/api/" and interface
            // "DelContentIF.php" give "x/api/DelContentIF.php". A null Uri throws here.
            var baseUri = _param.Uri.TrimEnd('/');
            return (string.Format("{0}/{1}", baseUri, InterfaceName));
        }

        /// <summary>
        /// POSTメソッドで通信を行う。
        /// </summary>
        /// <returns></returns>
        protected virtual HttpResponse Communicate(HttpClient client, HttpRequestParam param) {
            // Subclasses needing another HTTP method override this; GetFile uses GET.
            return (client.Post_FlatContent(param));
        }

        /// <summary>
        /// 通信結果を返す。
        /// </summary>
        /// <param name="result">応答内容</param>
        protected TelopResponse GetResponse(HttpResponse result) {
            // A null reply gives Undefined with no body and no session id.
            if (result == null) {
                return (new TelopResponse(ResultCode.Undefined));
            }
            // A successful reply is converted through TelopCommUtility, so an ErrorId outside its
            // switch throws NotSupportedException from here.
            return (new TelopResponse(TelopCommUtility.GetResultCode(result), result.Result, result.SessionID));
        }

        /// <summary>
        /// HttpClientにイベントハンドラを追加する。
        /// </summary>
        /// <param name="client">通信オブジェクト</param>
        private void addEventHandler(HttpClient client) {
            if (client == null) {
                return;
            }

            // Only the start and finish events are passed on to this object's listeners.
            client.SendStarted += new EventHandler(client_SendStarted);
            client.SendFinished += new EventHandler(client_SendFinished);
            client.UploadProgressChanged += client_UploadProgressChanged;
            client.DownloadProgressChanged += client_DownloadProgressChanged;
        }

        /// <summary>
        /// HttpClientからイベントハンドラを削除する。
        /// </summary>
        /// <param name="client">通信オブジェクト</param>
        private void removeEventHandler(HttpClient client) {
            if (client == null) {
                return;
            }

            // Removing a new delegate works because delegates with the same target and method
            // compare equal.
            client.SendStarted -= new EventHandler(client_SendStarted);
            client.SendFinished -= new EventHandler(client_SendFinished);
            client.UploadProgressChanged -= client_UploadProgressChanged;
            client.DownloadProgressChanged -= client_DownloadProgressChanged;
        }

        /// <summary>
        /// 通信開始イベント
        /// </summary>
        /// <param name="sender">通信オブジェクト</param>
        /// <param name="e"></param>
        private void client_SendStarted(object sender, EventArgs e) {
            OnCommunicateStart();
        }

        /// <summary>
        /// 通信終了時のイベントハンドラ
        /// </summary>
        /// <param name="sender">通信オブジェクト</param>
        /// <param name="e"></param>
        private void client_SendFinished(object sender, EventArgs e) {
            OnCommunicateFinished();
        }

        /// <summary>
        /// アップロード時のイベントハンドラ
        /// </summary>
        /// <param name="sender">通信オブジェクト</param>
        /// <param name="e"></param>
        private void client_UploadProgressChanged(object sender, UploadProgressChangedEventArgs e) {
        }

        /// <summary>
        /// ダウンロード時のイベントハンドラ
        /// </summary>
        /// <param name="sender">通信オブジェクト</param>
        /// <param name="e"></param>
        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e) {
        }
    }
}
