using System;
using System.Runtime.Serialization;

namespace TALTEREL.UserManager.Data
{
	/// <summary>
	/// ログイン情報クラス
	/// </summary>
	[DataContract]
	public class LoginInfo
	{
		// コンストラクタ
		public LoginInfo ()
		{
			// Defaults mean no rights and no session, with empty GUIDs for projector and session,
			// until values are filled in.
			Auth = TALTEREL.UserList.UserAuth.NoAuth;
			ProjectorId = Guid.Empty;
			SessionId = Guid.Empty;
		}

		/// <summary>
		/// ユーザ権限
		/// </summary>
		[DataMember]
		public TALTEREL.UserList.UserAuth Auth { get; set; }

		/// <summary>
		/// プロジェクタID
		/// </summary>
		[DataMember]
		public Guid ProjectorId { get; set; }

		/// <summary>
		/// セッションID
		/// </summary>
		[DataMember]
		public Guid SessionId { get; set; }
	}
}
