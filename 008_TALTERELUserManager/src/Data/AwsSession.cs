/*
 * Holds the state of one session (its Guid id, user name, projector id, access rights and last
 * access time) and decides when the session has expired. The user-name constructor draws a fresh
 * random id. The other constructor takes a known id and rights but no user name. setSessionInfo
 * fills in rights and projector after creation.
 */
using System;

namespace TALTEREL.UserManager.Data
{
	internal class AwsSession : IDisposable
	{
		// タイムアウト時間の設定
		private const int TIME_OUT_TIME = 20; 			// 20 分

		// コンストラクタ
		public AwsSession(string user_name)
		{
			_session_id = System.Guid.NewGuid();
			_user_name = user_name;
		}
		public AwsSession(System.Guid sessionId, UserList.UserAuth auth)
		{
			_session_id = sessionId;
			_auth = auth;
		}

		// プロパティ
		/// <summary>
		/// セッションIDを取得する
		/// </summary>
		public System.Guid SessionId { get { return _session_id; } }

		/// <summary>
		/// ユーザ名を取得する
		/// </summary>
		public string UserName { get { return _user_name; } }

		/// <summary>
		/// プロジェクタIDの取得、及び更新を行う
		/// </summary>
		public System.Guid ProjectorId { get { return _projector_id; } set { _projector_id = value; } }

		/// <summary>
		///  最終アクセス日時の取得、及び更新を行う
		/// </summary>
		public DateTime AccessDate { get { return _access_date; } set { _access_date = value; } }

		/// <summary>
		/// ユーザ権限を取得する
		/// </summary>
		public UserList.UserAuth Auth { get { return _auth; } }

		// パブリックメソッド
		public void setSessionInfo(UserList.UserAuth auth, Guid projId)
		{
			_auth = auth;
			_projector_id = projId;
		}

		/// <summary>
		/// タイムアウト判定処理
		/// </summary>
		/// <param name="now">時刻</param>
		/// <returns>true = タイムアウト, false = 未タイムアウト</returns>
		public bool IsTimeOut(DateTime now)
		{
			// The session expires 20 minutes after AccessDate. For example, a last access at 10:00
			// gives a limit of 10:20, so at 10:19 it is live and at exactly 10:20 it counts as
			// timed out.
			var limit = _access_date.AddMinutes(TIME_OUT_TIME);
			if (limit > now) return false;
			return true;
		}

		#region インターフェース:IDisposable の実装
		public void Dispose()
		{
		}
		#endregion


		// プライベートメンバ
		private System.Guid _session_id;
		private string _user_name;
		private System.Guid _projector_id;
		private UserList.UserAuth _auth;
		/// <summary>
		/// This stays at DateTime.MinValue until set, so a session that is never given an
		/// AccessDate counts as timed out.
		/// </summary>
		private DateTime _access_date;					// アクセス日時
	}
}
