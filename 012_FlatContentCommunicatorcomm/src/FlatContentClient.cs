/*
 * Exposes one public method per server operation. Each method builds a request object for that
 * operation from the settings captured at construction, then runs it through the private
 * communicate helper, which returns the server's response. Session operations get the API address
 * and the caller's session ID. GetFile gets the content address and no session. While a request
 * runs, the client keeps it under a lock so Stop, called from another thread, can cancel it. The
 * request's start and finish notifications are re-raised as this client's own events, and each
 * public call blocks until the request's Execute returns.
 */
using System;
using FlatContentCommunicator.comm.FlatContentInterface;

namespace FlatContentCommunicator.comm
{
    public class FlatContentClient
    {
        #region フィールド

        /// <summary>
        /// Base address for the session interface scripts; only the createCommParam overload that
        /// takes a session ID reads it.
        /// </summary>
        private String _apiUri;
        /// <summary>
        /// Base address used only by GetFile, through the parameterless createCommParam.
        /// </summary>
        private String _contentUri;
        private String _userId;
        private String _password;
        private String _userAgent;
        private String _langCode;
        /// <summary>
        /// The request currently executing, or null between calls; written in communicate and read
        /// in Stop, always under _lockComm.
        /// </summary>
        private FlatContentCommBase _comm;

        #endregion


        #region イベント

        /// <summary>
        /// These are public delegate fields rather than events, so outside code can also assign or
        /// invoke them directly; they fire when a running request reports that sending started or
        /// finished.
        /// </summary>
        public EventHandler CommunicateStarted;
        public EventHandler CommunicateFinished;

        /// <summary>
        /// 通信開始POST処理
        /// </summary>
        protected void OnCommunicateStarted()
        {
            // The null check covers the case of no subscribers; the sender passed on is this
            // client, not the request.
            if (CommunicateStarted != null) CommunicateStarted(this, EventArgs.Empty);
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
        /// Guards _comm between the thread running communicate and a thread calling Stop.
        /// </summary>
        private Object _lockComm = new Object();

        #region コンストラクタ

        /// <summary>
        /// Only stores the settings without validating them; a null or relative address fails
        /// later, when a request builds its URI or cookies.
        /// </summary>
        public FlatContentClient(String apiUri, String contentUri, String userId, String password, string userAgent,string langCode)
        {
            _apiUri = apiUri;
            _contentUri = contentUri;
            _userId = userId;
            _password = password;
            _userAgent = userAgent;
            _langCode = langCode;
        }

        #endregion


        #region メソッド

        /// <summary>
        /// ログイン
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="login"></param>
        /// <returns></returns>
        public FlatContentResponse Login(String sessionId, String login)
        {
            // Posts the login value to the command interface; the session ID becomes a cookie
            // unless it is an empty string.
            var comm = new Login(createCommParam(sessionId), login);
            return communicate(comm);
        }

        /// <summary>
        /// ログアウト
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="logout"></param>
        /// <returns></returns>
        public FlatContentResponse Logout(String sessionId, String logout)
        {
            // Targets the same command interface as Login, with the same post key.
            var comm = new Logout(createCommParam(sessionId), logout);
            return communicate(comm);
        }

        /// <summary>
        /// コンテンツ登録可否判定
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="type"></param>
        /// <param name="filename"></param>
        /// <param name="filesize"></param>
        /// <returns></returns>
        public FlatContentResponse CanRegisterContent(String sessionId, String type, String filename, long? filesize)
        {
            // A null filesize leaves the size field out of the post; a null type or filename makes
            // the request constructor throw before anything is sent.
            var comm = new CanFlatContentRegisterContent(createCommParam(sessionId), type, filename, filesize);
            return communicate(comm);
        }

        /// <summary>
        /// コンテンツ登録
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="itemInfo"></param>
        /// <param name="contentFilePath"></param>
        /// <returns></returns>
        public FlatContentResponse RegisterContent(String sessionId, String itemInfo, String contentFilePath)
        {
            // itemInfo must not be null; contentFilePath is passed on unchecked.
            var comm = new FlatContentRegisterContent(createCommParam(sessionId), itemInfo, contentFilePath);
            return communicate(comm);
        }
        
        /// <summary>
        /// コンテンツ削除
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="itemInfoPath"></param>
        /// <returns></returns>
        public FlatContentResponse DeleteContent(String sessionId, String itemInfoPath)
        {
            // A null itemInfoPath throws ArgumentNullException before any request runs.
            var comm = new FlatContentDeleteContent(createCommParam(sessionId), itemInfoPath);
            return communicate(comm);
        }

        /// <summary>
        /// コンテンツ一覧取得
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="type"></param>
        /// <param name="search"></param>
        /// <returns></returns>
        public FlatContentResponse GetContentList(String sessionId, String type, String search)
        {
            // Either filter may be null and is then left out of the post.
            var comm = new GetFlatContentContentsList(createCommParam(sessionId), type, search);
            return communicate(comm);
        }

        /// <summary>
        /// ログインデータ更新
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="loginInfo"></param>
        /// <returns></returns>
        public FlatContentResponse UpdateLoginData(String sessionId, String loginInfo)
        {
            // A null loginInfo throws before any request runs.
            var comm = new UpdateFlatContentLoginData(createCommParam(sessionId), loginInfo);
            return communicate(comm);
        }

        /// <summary>
        /// 外形環境設定
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="environmentInfo"></param>
        /// <returns></returns>
        public FlatContentResponse UpdateEnvironment(String sessionId, String environmentInfo)
        {
            // A null environmentInfo throws before any request runs.
            var comm = new UpdateFlatContentEnvironment(createCommParam(sessionId), environmentInfo);
            return communicate(comm);
        }

        /// <summary>
        /// デフォルト設定
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="defaultInfo"></param>
        /// <returns></returns>
        public FlatContentResponse UpdateDefault(String sessionId, String defaultInfo)
        {
            // A null defaultInfo throws before any request runs.
            var comm = new UpdateFlatContentDefault(createCommParam(sessionId), defaultInfo);
            return communicate(comm);
        }

        /// <summary>
        /// 案内ディスプレイ情報
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        public FlatContentResponse GetProjectorInfo(String sessionId)
        {
            // Adds no post fields of its own; the session cookies and credentials identify the
            // caller.
            var comm = new GetFlatContentProjectorInfo(createCommParam(sessionId));
            return communicate(comm);
        }

        /// <summary>
        /// 案内ディスプレイ情報
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        public FlatContentResponse FPComandIFInfo(String sessionId, string command)
        {
            // A null command posts no fields at all.
            var comm = new FlatContentCommandIF(createCommParam(sessionId), command);
            return communicate(comm);
        }

        /// <summary>
        /// 案内ディスプレイ情報
        /// </summary>
        /// <param name="sessionId"></param>
        /// <returns></returns>
        public FlatContentResponse FPSendDataIFInfo(String sessionId, string command, string filepath)
        {
            // Reuses the content registration request: command becomes its item info and must not
            // be null, and filepath becomes its file path.
            var comm = new FlatContentRegisterContent(createCommParam(sessionId), command, filepath);
            return communicate(comm);
        }

        /// <summary>
        /// プロジェクターモード設定
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="signageMode"></param>
        /// <param name="previewMode"></param>
        /// <param name="previewFilename"></param>
        /// <returns></returns>
        public FlatContentResponse UpdateProjectorMode(String sessionId, bool? signageMode, bool? previewMode, String previewFilename)
        {
            // Each null argument is left out of the post; the booleans are sent as lowercase text.
            var comm = new UpdateFlatContentProjectorMode(createCommParam(sessionId), signageMode, previewMode, previewFilename);
            return communicate(comm);
        }

        /// <summary>
        /// ファイル取得
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="downloadFilePath"></param>
        /// <returns></returns>
        public FlatContentResponse GetFile(String filename, string downloadFilePath)
        {
            // Uses the content address and no session, so no cookies are added; filename is joined
            // to that address and the body is saved to downloadFilePath.
            var comm = new GetFile(createCommParam(), filename, downloadFilePath);
            return communicate(comm);
        }

        /// <summary>
        /// 通信中止
        /// </summary>
        public void Stop()
        {
            // Cancels only a request already stored in _comm; called between requests it does
            // nothing.
            lock (_lockComm)
            {
                if (_comm != null)
                    _comm.Stop();
            }
        }

        #endregion


        #region プライベートメソッド

        /// <summary>
        /// Stores comm where Stop can find it, wires its events and executes it. The finally block
        /// always unhooks the events and clears _comm, even when Execute throws, so a finished
        /// request is never stopped and no longer calls back into this client.
        /// </summary>
        private FlatContentResponse communicate(FlatContentCommBase comm)
        {
            lock(_lockComm)
            {
                _comm = comm;
            }
            try
            {
                addEventHandler(comm);
                return comm.Execute();
            }
            finally
            {
                removeEventHandler(comm);
                lock(_lockComm)
                {
                    _comm = null;
                }
            }
        }

        private void addEventHandler(FlatContentCommBase comm)
        {
            // A null request is ignored rather than throwing here.
            if (comm == null) return;
            comm.CommunicateStart += comm_CommunicateStart;
            comm.CommunicateFinished += comm_CommunicateFinished;
        }

        private void removeEventHandler(FlatContentCommBase comm)
        {
            if (comm == null) return;
            comm.CommunicateStart -= comm_CommunicateStart;
            comm.CommunicateFinished -= comm_CommunicateFinished;
        }

        /// <summary>
        /// Session-free parameters built from the content address, used only by GetFile.
        /// </summary>
        private FlatContentCommParam createCommParam()
        {
            return new FlatContentCommParam(_contentUri, _userId, _password, _userAgent,_langCode);
        }

        /// <summary>
        /// Session parameters built from the API address; a new object is created per call, so one
        /// call's session ID never carries into another.
        /// </summary>
        private FlatContentSessionCommParam createCommParam(String sessionId)
        {
            return new FlatContentSessionCommParam(_apiUri, _userId, _password, sessionId, _userAgent, _langCode);
        }

        /// <summary>
        /// Re-raises the request's start as CommunicateStarted, with this client as the sender.
        /// </summary>
        private void comm_CommunicateStart(Object sender, EventArgs e)
        {
            OnCommunicateStarted();
        }

        private void comm_CommunicateFinished(Object sender, EventArgs e)
        {
            OnCommunicateFinished();
        }

        #endregion
    }
}
