/*
 * Keeps an in-memory list of AwsSession objects behind one static instance and handles opening,
 * closing, looking up and expiring sessions. The private constructor seeds the list with a Guest
 * session for each id in SpecialSessionIdDefinition.AllSessionIdList and asks AwsRemoteClient to
 * delete temp files. OpenSession adds sessions under a fresh id, and IsExistSession first evicts
 * expired sessions and then refreshes the access time of the one asked for. Closing a session
 * cancels its transaction and deletes its temp files through AwsRemoteClient before removing it
 * from the list.
 */
using System;
using System.Collections.Generic;
using TALTEREL.RemoteClient;
using TALTEREL.UserList;
using TALTEREL.UserManager.Data;

namespace TALTEREL.UserManager
{
	public class SessionManager
	{
		// コンストラクタ
		private SessionManager()
		{
			// 既知のセッションの登録
			_session_list = new List<AwsSession> ();
			// CloseSession returns early for these ids and removeTimeoutSession skips them, so
			// they stay in the list for the life of the instance.
			foreach (var id in SpecialSessionIdDefinition.AllSessionIdList) {
				_session_list.Add (new AwsSession (id, UserList.UserAuth.Guest));
			}
			// 一時ファイルの削除
			var handler = new RemoteClient.AwsRemoteClient ();
			handler.DeleteTempFile ();
		}

		// プロパティ
		public static SessionManager Instance { get { return _instance; } }

		//パブリックメソッド
		/// <summary>
		/// セッションを開く
		/// </summary>
		/// <param name="user">ユーザ名</param>
		/// <param name="auth">ユーザ権限</param>
		/// <param name="projId">プロジェクタID</param>
		/// <param name="sessionId">セッションIDを返すバッファ</param>
		/// <returns>処理結果エラーコード</returns>
		public ErrorId OpenSession(string user, UserList.UserAuth auth, System.Guid projId, out System.Guid sessionId)
		{
			AwsSession session = null;
			// New random ids are drawn until one is not already in the list, and each rejected
			// candidate is disposed.
			do
			{
				if (session != null)
				{
					session.Dispose();
					session = null;
				}
				session = new AwsSession(user);
			}
			while (_session_list.Find(item => item.SessionId == session.SessionId) != null);
			// The access time must be set here; otherwise the next removeTimeoutSession would see
			// the MinValue default and close the new session at once.
			session.AccessDate = DateTime.Now;
			session.setSessionInfo (auth, projId);
			_session_list.Add(session);
			sessionId = session.SessionId;
			return ErrorId.Ok;
		}

		/// <summary>
		/// セッションを閉じる
		/// </summary>
		/// <param name="session_id">セッションID</param>
		/// <param name="user_name">ユーザ名を返すバッファ</param>
		/// <param name="projector_id">プロジェクタIDを返すバッファ</param>
		public void CloseSession(System.Guid session_id, out string user_name, out Guid projector_id)
		{
			user_name = string.Empty;
			projector_id = Guid.Empty;
			// 特殊セッションID番号の場合は処理しない
			if (SpecialSessionIdDefinition.Has (session_id)) {
				return;
			}
			var session = getSession(session_id);
			if (session == null)
			{
				user_name = ""; 				// クライアント側 の、ユーザ名を消すための情報
				projector_id = System.Guid.Empty;
				return;
			}
			user_name = session.UserName;
			projector_id = session.ProjectorId;
			RemoteClient.AwsRemoteClient client = new RemoteClient.AwsRemoteClient();
			client.CancelTransaction(session_id);
			client.DeleteTempFileForSession(session_id);
			_session_list.Remove(session);
			session.Dispose();
		}

		/// <summary>
		/// 指定されたセッションが現存するか
		/// </summary>
		/// <param name="session_id"></param>
		/// <returns></returns>
		public ErrorId IsExistSession(System.Guid session_id)
		{
			// Expired sessions are removed before the lookup, so a session left idle for 20
			// minutes or more reports NoSession.
			removeTimeoutSession();
			var session = getSession(session_id);
			if (session != null)
			{
				// A successful check counts as an access and restarts the 20-minute window.
				session.AccessDate = DateTime.Now;
				return ErrorId.Ok;
			}
			return ErrorId.NoSession;
		}

		/// <summary>
		/// セッション情報を更新する
		/// </summary>
		/// <param name="session_id">対象のセッションID</param>
		/// <param name="projector_id">更新するプロジェクタID</param>
		public void UpdateProjectorId(System.Guid session_id, Guid projector_id)
		{
			var session = getSession(session_id);
			if (session != null) {
				session.ProjectorId = projector_id;
			}
		}

		/// <summary>
		/// セッションから付帯情報を取得する
		/// </summary>
		/// <param name="session_id">目的のセッションID</param>
		/// <param name="user_name">ユーザ名を返すバッファ</param>
		/// <param name="auth">権限を返すバッファ</param>
		/// <returns>処理結果エラーコード</returns>
		public ErrorId GetSessionInfo(System.Guid session_id, out string user_name, out UserList.UserAuth auth)
		{
			var session = getSession(session_id);
			if (session == null) {
				user_name = string.Empty;
				auth = UserList.UserAuth.NoAuth;
				return ErrorId.NoSession;
			}
			user_name = session.UserName;
			auth = session.Auth;
			return ErrorId.Ok;
		}


		// プライベートメソッド
		/// <summary>
		/// セッション一覧からセッションを検索し取得する
		/// </summary>
		/// <param name="session_id">目的のセッションID</param>
		/// <returns>取得したセッションオブジェクト</returns>
		private AwsSession getSession(System.Guid session_id)
		{
			try {
				return _session_list.Find(item => item.SessionId == session_id);
			} catch {
				return null;
			}
		}

		/// <summary>
		/// 有効時間の切れたセッションを削除する
		/// </summary>
		private void removeTimeoutSession()
		{
			var now = DateTime.Now;
			bool flag = false;
			// Expired sessions go into a separate list first because CloseSession removes them
			// from _session_list, which must not change while it is being enumerated.
			var list = new List<AwsSession> ();
			foreach (var item in _session_list) {
				if (!SpecialSessionIdDefinition.Has (item.SessionId) && item.IsTimeOut (now)) {
					list.Add (item);
					flag = true;
				}
			}
			if (flag) {
				RemoteClient.AwsRemoteClient client = new RemoteClient.AwsRemoteClient ();
				foreach (var item in list) {
					string user_name;
					Guid projector_id;
					CloseSession (item.SessionId, out user_name, out projector_id);
					// CloseSession hands back the user name and projector id of the removed
					// session, and these are passed on to UpdateDeviceId for the same session id.
					client.UpdateDeviceId (item.SessionId, user_name, projector_id);
				}
			}
		}


		// インスタンスの作成
		static SessionManager _instance = new SessionManager ();


		// プライベートメンバ
		private List<AwsSession> _session_list;
	}
}
