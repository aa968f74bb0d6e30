using System;
using Dorvitro.Net.Http;
using Dorvitro.Net.Http.Client;
using TelopCommunicator.comm.TelopInterface;

namespace TelopCommunicator.comm {
	/// <summary>
	/// Telop通信クライアント
	/// </summary>
	public class TelopClient {
		/// <summary>
		/// The API URI is used for every session request and the content URI only for file
		/// download, so the two may point at different hosts.
		/// </summary>
		private string _apiUri = null;
		private string _contentUri = null;
		private string _userId = null;
		private string _password = null;
		private string _userAgent = null;
		private string _langCode = null;
		private TelopCommBase _comm = null;
		/// <summary>
		/// 通信開始イベント
		/// </summary>
		public EventHandler CommunicateStarted;
		/// <summary>
		/// 通信終了イベント
		/// </summary>
		public EventHandler CommunicateFinished;

		/// <summary>
		/// 通信開始イベントを実行する。
		/// </summary>
		protected void OnCommunicateStarted() {
			// The delegate is read twice, so a handler removed on another thread between the check
			// and the call can leave it null; this is a public field rather than an event, so
			// callers may also replace it outright.
			if (CommunicateStarted != null) {
				CommunicateStarted(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// 通信終了イベントを実行する。
		/// </summary>
		protected void OnCommunicateFinished() {
			if (CommunicateFinished != null) {
				CommunicateFinished(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Guards _comm, so Stop on another thread sees either the request in flight or null.
		/// </summary>
		private object _lockComm = new object();
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="apiUri"></param>
		/// <param name="contentUri"></param>
		/// <param name="userId"></param>
		/// <param name="password"></param>
		/// <param name="userAgent"></param>
		/// <param name="langCode"></param>
		public TelopClient(string apiUri, string contentUri, string userId, string password, string userAgent, string langCode) {
			_apiUri = apiUri;
			_contentUri = contentUri;
			_userId = userId;
			_password = password;
			_userAgent = userAgent;
			_langCode = langCode;
		}


		public TelopResponse Login(string sessionId, string login) {
			var comm = new Login(createCommParam(sessionId), login);
			return communicate(comm);
		}

		public TelopResponse Logout(string sessionId, string logout) {
			var comm = new Logout(createCommParam(sessionId), logout);
			return communicate(comm);
		}

		/// <summary>
		/// コンテンツ登録可能確認
		/// </summary>
		/// <param name="sessionId"></param>
		/// <param name="type"></param>
		/// <param name="filename"></param>
		/// <param name="filesize"></param>
		/// <returns></returns>
		public TelopResponse CanRegisterContent(string sessionId, string type, string filename, long? filesize) {
			var comm = new CanTelopRegisterContent(createCommParam(sessionId), type, filename, filesize);
			return communicate(comm);
		}

		/// <summary>
		/// コンテンツ登録
		/// </summary>
		/// <param name="sessionId"></param>
		/// <param name="itemInfo"></param>
		/// <param name="contentFilePath"></param>
		/// <returns></returns>
		public TelopResponse RegisterContent(string sessionId, string itemInfo, string contentFilePath) {
			var comm = new TelopRegisterContent(createCommParam(sessionId), itemInfo, contentFilePath);
			return communicate(comm);
		}

		/// <summary>
		/// コンテンツの削除
		/// </summary>
		/// <param name="sessionId"></param>
		/// <param name="itemInfoPath"></param>
		/// <returns></returns>
		public TelopResponse DeleteContent(string sessionId, string itemInfoPath) {
			var comm = new TelopDeleteContent(createCommParam(sessionId), itemInfoPath);
			return communicate(comm);
		}

		/// <summary>
		/// コンテンツ一覧の取得
		/// </summary>
		/// <param name="sessionId"></param>
		/// <param name="type"></param>
		/// <param name="search"></param>
		/// <returns></returns>
		public TelopResponse GetContentList(string sessionId, string type, string search) {
			var comm = new GetTelopContentsList(createCommParam(sessionId), type, search);
			return communicate(comm);
		}

		/// <summary>
		/// ログインデータの更新
		/// </summary>
		/// <param name="sessionId"></param>
		/// <param name="loginInfo"></param>
		/// <returns></returns>
		public TelopResponse UpdateLoginData(string sessionId, string loginInfo) {
			var comm = new UpdateTelopLoginData(createCommParam(sessionId), loginInfo);
			return communicate(comm);
		}

		/// <summary>
		/// 環境設定情報更新
		/// </summary>
		/// <param name="sessionId"></param>
		/// <param name="environmentInfo"></param>
		/// <returns></returns>
		public TelopResponse UpdateEnvironment(string sessionId, string environmentInfo) {
			var comm = new UpdateTelopEnvironment(createCommParam(sessionId), environmentInfo);
			return communicate(comm);
		}

		/// <summary>
		/// 最終設定情報更新
		/// </summary>
		/// <param name="sessionId"></param>
		/// <param name="defaultInfo"></param>
		/// <returns></returns>
		public TelopResponse UpdateDefault(string sessionId, string defaultInfo) {
			var comm = new UpdateTelopDefault(createCommParam(sessionId), defaultInfo);
			return communicate(comm);
		}

		/// <summary>
		/// プロジェクター情報取得
		/// </summary>
		/// <param name="sessionId"></param>
		/// <returns></returns>
		public TelopResponse GetProjectorInfo(string sessionId) {
			var comm = new GetTelopProjectorInfo(createCommParam(sessionId));
			return communicate(comm);
		}

		/// <summary>
		/// Telopコマンド送信
		/// </summary>
		/// <param name="sessionId"></param>
		/// <param name="command"></param>
		/// <returns></returns>
		public TelopResponse TelopComandIFInfo(string sessionId, string command) {
			var comm = new TelopCommandIF(createCommParam(sessionId), command);
			return communicate(comm);
		}
		/// <summary>
		/// Telopコマンド送信
		/// </summary>
		/// <param name="sessionId"></param>
		/// <param name="command"></param>
		/// <param name="filepath"></param>
		/// <returns></returns>
		public TelopResponse TelopSendDataIFInfo(string sessionId, string command, string filepath) {
			// This sends to the same upload interface as RegisterContent, passing the command as
			// the item info, so a null command throws ArgumentNullException.
			var comm = new TelopRegisterContent(createCommParam(sessionId), command, filepath);
			return communicate(comm);
		}

		/// <summary>
		/// プロジェクター動作モードの更新
		/// </summary>
		/// <param name="sessionId"></param>
		/// <param name="signageMode"></param>
		/// <param name="previewMode"></param>
		/// <param name="previewFilename"></param>
		/// <returns></returns>
		public TelopResponse UpdateProjectorMode(string sessionId, bool? signageMode, bool? previewMode, string previewFilename) {
			var comm = new UpdateTelopProjectorMode(createCommParam(sessionId), signageMode, previewMode, previewFilename);
			return communicate(comm);
		}

		/// <summary>
		/// ファイルダウンロード
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="downloadFilePath"></param>
		/// <returns></returns>
		public TelopResponse GetFile(string filename, string downloadFilePath) {
			// Uses the variant without a session, so the request goes to the content URI and
			// carries no session cookies.
			var comm = new GetFile(createCommParam(), filename, downloadFilePath);
			return communicate(comm);
		}

		/// <summary>
		/// 通信を中止する。
		/// </summary>
		public void Stop() {
			// Stop only cancels the request in flight; if nothing is running it does nothing and
			// does not affect a later call.
			lock (_lockComm) {
				if (_comm != null) {
					_comm.Stop();
				}
			}
		}

		/// <summary>
		/// Telop通信インタフェースを実行し、通信を行う。
		/// </summary>
		/// <param name="comm">Telop通信インタフェースオブジェクト</param>
		/// <returns>応答結果オブジェクト</returns>
		private TelopResponse communicate(TelopCommBase comm) {
			// Only the last request is tracked: if two calls overlap on one client, the second
			// overwrites _comm and Stop cancels only that one.
			lock (_lockComm) {
				_comm = comm;
			}
			try {
				// The handlers must be attached before Execute so the start event is relayed from
				// this client.
				addEventHandler(comm);
				return comm.Execute();
			} finally {
				// The handlers are removed and the reference cleared even when Execute throws, so
				// Stop never reaches a finished request.
				removeEventHandler(comm);
				lock (_lockComm) {
					_comm = null;
				}
			}
		}

		/// <summary>
		/// Telop通信インタフェースにイベントハンドラを追加する。
		/// </summary>
		/// <param name="comm">Telop通信インタフェースオブジェクト</param>
		private void addEventHandler(TelopCommBase comm) {
			if (comm == null) return;

			comm.CommunicateStart += new EventHandler(comm_CommunicateStart);
			comm.CommunicateFinished += new EventHandler(comm_CommunicateFinished);
		}

		/// <summary>
		/// Telop通信インタフェースからイベントハンドラを削除する。
		/// </summary>
		/// <param name="comm">Telop通信インタフェースオブジェクト</param>
		private void removeEventHandler(TelopCommBase comm) {
			if (comm == null) return;

			// Removing with a new delegate works because delegate equality compares the target and
			// method, not the instance.
			comm.CommunicateStart -= new EventHandler(comm_CommunicateStart);
			comm.CommunicateFinished -= new EventHandler(comm_CommunicateFinished);
		}

		/// <summary>
		/// Telop通信情報オブジェクトを生成する。
		/// </summary>
		/// <returns>セッション情報なし</returns>
		private TelopCommParam createCommParam() {
			return new TelopCommParam(_contentUri, _userId, _password, _userAgent, _langCode);
		}

		/// <summary>
		/// Telop通信情報オブジェクトを生成する。
		/// </summary>
		/// <param name="sessionId">セッションID</param>
		/// <returns></returns>
		private TelopSessionCommParam createCommParam(string sessionId) {
			// Every session request targets the API URI, with the given session id passed straight
			// through.
			return new TelopSessionCommParam(_apiUri, _userId, _password, sessionId, _userAgent, _langCode);
		}

		/// <summary>
		/// Telop通信開始イベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comm_CommunicateStart(object sender, EventArgs e) {
			OnCommunicateStarted();
		}

		/// <summary>
		/// Telop通信終了時のイベントハンドラ
		/// </summary>
		/// <param name="sender">通信中オブジェクト</param>
		/// <param name="e"></param>
		private void comm_CommunicateFinished(object sender, EventArgs e) {
			OnCommunicateFinished();
		}

	}
}
