/*
 * Keeps the user list in memory as a single shared instance, persists it through an XML data
 * accessor, and checks logins against it. Load falls back in three steps: the normal file, then a
 * copy of the default file, then a new list holding only an Administrator with an empty password.
 * Methods that change the list lock it, edit it, and then call Save. Each Load and Save rebuilds
 * the accessor through setFile. IsExistUser records failed logins and lockout times on the
 * in-memory records only.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using TALTEREL.UserList;


namespace TALTEREL.Controller
{
	/// <summary>
	/// UserListの管理を担当するクラスです。
	/// </summary>
	public class UserListManager
	{
		#region private fields

		/// <summary>USERリストのユーザでAdministratorに相当する名称</summary>
		public const string SPECIAL_USER_NAME = "Administrator";
		// The name the remote server (067) uses for the same user.
		public const string ADMINISTRATOR_NAME = SPECIAL_USER_NAME;

		// XMLファイル保存クラス
		TALTEREL.DataAccesser.IDataAccess<UserListInfo> _userListAccess;
		// UserList情報
		UserListInfo _userList = new UserListInfo();
		// インスタンス処理
		static UserListManager _instance = new UserListManager();

		#endregion

		/// <summary>
		/// インスタンスを取得します。
		/// </summary>
		public static UserListManager Instance
		{
			get { return _instance; }
		}

		#region constructor / destructor

		/// <summary>
		/// コンストラクタ
		/// </summary>
		UserListManager()
		{
			// The accessor must exist before the first Load or Save. The static initializer runs
			// this constructor when the class is first used.
			setFile();
		}

		#endregion

		#region public method

		/// <summary>
		/// ファイルからユーザ情報を読み込みます。
		/// ファイルにデータが無い場合にはAdministratorを規定のユーザとして作成します。
		/// </summary>
		/// <returns>読み込み結果</returns>
		public ErrorId Load()
		{
			// RecoveryZeroFile may leave the accessor pointing at the .bak path with other flags,
			// so the accessor is rebuilt for the main file.
			setFile();
			UserListInfo val;
			if (_userListAccess.GetData(out val) && (val != null))
			{
				_userList = val;
				return ErrorId.Succeed;
			}

			// 失敗した場合、初期設定ファイルを再度コピーして読み込みを試みる
			RegistUserInfo newInfo;
			// The distinct result code tells callers that the data came from the default file and
			// not from the user's saved file.
			if ((ReplaceInitialFile() &&
				 _userListAccess.GetData(out val) && (val != null)))
			{
				_userList = val;
				return ErrorId.ErrorForInitialFileReplaced;
			}

			// 初期ファイルの作成に失敗した場合
			_userList = new UserListInfo();
			// This is the last resort. GetUser refuses an Administrator whose password is empty,
			// so this account cannot log in until a password is set through ChangeUser.
			newInfo = new RegistUserInfo
			{
				UserName = SPECIAL_USER_NAME,
				Password = string.Empty,
				UserAuth = UserAuth.Administrator,
				SessionId = Guid.Empty,
				ProjectorId = Guid.Empty,
			};
			_userList.Add(newInfo);
			// The result of Save is ignored here, and this code is returned even when the save
			// fails.
			Save();

			return ErrorId.ErrorForCreatingDefaultUser;
		}

		/// <summary>
		/// ユーザ情報をファイルに保存します。
		/// </summary>
		/// <returns>保存結果</returns>
		public ErrorId Save()
		{
			setFile();
			if (! _userListAccess.SetData(_userList))
			{
				return ErrorId.FailedSaveUserInfo;
			}
			else
			{
				return ErrorId.Succeed;
			}
		}

		/// <summary>電源断で内容が空欄になってしまったファイルを探し、_userListで上書きします。</summary>
		public int RecoveryZeroFile()
		{
			// Counts the files rewritten, from 0 to 2.
			int cnt = 0;
			try
			{
				string path = ApplicationInfo.UserListFile;
				// 普段使わているファイルで内容が空欄になってしまったものを探します。
				if (Privatra.Crypt.Crypt.IsFilledZeroFile(path))
				{
					// _userListで上書きします。
					Logger.Instance.WriteInfoTrace("Recover PJAW_userlist.xml");
					// This replaces the accessor shared with Save. The next Load or Save restores
					// the main-file accessor through setFile.
					_userListAccess = new DataAccesser.XmlFileAccess<UserListInfo>(path, false, true);
					if (_userListAccess != null && _userListAccess.SetData(_userList))
					{
						cnt++;
					}
				}
				// バックアップで内容が空欄になってしまったものを探します。
				string bakPath = path + ".bak";
				// The backup is checked on its own, so both files may be rewritten in one call.
				if (Privatra.Crypt.Crypt.IsFilledZeroFile(bakPath))
				{
					// _userListで上書きします。
					Logger.Instance.WriteInfoTrace("Recover PJAW_userlist.xml.bak");
					_userListAccess = new DataAccesser.XmlFileAccess<UserListInfo>(bakPath, false, true);
					if (_userListAccess != null && _userListAccess.SetData(_userList))
					{
						cnt++;
					}
				}
			}
			catch (Exception e)
			{
				// An exception stops the recovery, and the count reached so far is returned.
				Logger.Instance.WriteTrace(e);
			}
			return cnt;
		}

		/// <summary>
		/// ユーザのプロジェクタIDを更新します。
		/// </summary>
		/// <param name="userName">ユーザ名</param>
		/// <param name="deviceId">プロジェクタID</param>
		/// <returns>更新結果</returns>
		public ErrorId UpdateDeviceId(string userName, Guid deviceId)
		{
			lock (_userList)
			{
				// ユーザを検索する。
				RegistUserInfo user =
					_userList.UserList.Find(item =>
					{
						// The match is exact and case-sensitive, and the first match wins.
						return userName == item.UserName;
					});
				if (user != null)
				{
					user.ProjectorId = deviceId;
					return Save();
				}
				else
				{
					return ErrorId.ErrorForMissingUser;
				}
			}
		}

		/// <summary>ユーザ名とパスワードについてユーザリストの照合を行います。</summary>
		/// <param name="userName">ユーザ名</param>
		/// <param name="password">パスワード</param>
		/// <param name="auth">認証情報</param>
		/// <param name="deviceId">プロジェクタID</param>
		/// <returns>ユーザがいるかどうか</returns>
		public ErrorId IsExistUser(string userName, string password, out UserAuth auth, out Guid deviceId)
		{
			List<RegistUserInfo> list;
			// Administrator rights return the whole list. ToList copies the list but not the
			// records, so the counter changes below reach the stored entries.
			GetUserList(userName, UserAuth.Administrator, out list);
			RegistUserInfo user = list.Find(item => (item.UserName == userName));
			if (user == null)
			{
				auth = UserAuth.Install;
				deviceId = Guid.Empty;
				return ErrorId.ErrorForMissingUser;//ユーザ未登録
			}

			// While a lockout is running, the password is not checked and the attempt is not
			// counted.
			if (DateTime.Now < user.CannotLoginEndTime)
			{
				auth = UserAuth.Install;
				deviceId = Guid.Empty;
				return ErrorId.ApsUserLoginOperationTime;
			}

			RegistUserInfo item = GetUser(userName, password);
			if (item == null)//見つからなかった
			{
				auth = UserAuth.Install;
				deviceId = Guid.Empty;
				// The counter changes only in memory, and nothing here calls Save.
				user.NumOfFailedLogins++;
				//ログイン失敗
				if (user.NumOfFailedLogins >= 3 && user.NumOfFailedLogins < RegistUserInfo.MaxAllowFailedLoginNum)
				{
					// Failures 1 and 2 fall through to ErrorForMissingUser. From the 3rd failure
					// below the maximum, the lock span grows with the count. For example, the 3rd
					// failure uses GetCannotLoginSpan(3).
					user.CannotLoginEndTime = DateTime.Now + RegistUserInfo.GetCannotLoginSpan(user.NumOfFailedLogins);
					return ErrorId.ApsUserLoginOperationTime;
				}
				else if (user.NumOfFailedLogins >= RegistUserInfo.MaxAllowFailedLoginNum)
				{
					// At or past the maximum, the span stays at the value for
					// MaxAllowFailedLoginNum - 1, so the lockout stops growing.
					user.CannotLoginEndTime = DateTime.Now + RegistUserInfo.GetCannotLoginSpan(RegistUserInfo.MaxAllowFailedLoginNum - 1);
					return ErrorId.ApsUserLoginOperationTime;
				}

				// An early wrong password returns the same code as an unknown user.
				return ErrorId.ErrorForMissingUser;
			}

			auth = item.UserAuth;
			deviceId = item.ProjectorId;
			// A successful login clears the failure count and any lockout.
			item.NumOfFailedLogins = 0;
			item.CannotLoginEndTime = DateTime.MinValue;
			return ErrorId.Succeed;
		}

		/// <summary>ユーザを追加します。</summary>
		/// <param name="userName">ユーザ名</param>
		/// <param name="password">パスワード</param>
		/// <param name="auth">認証情報</param>
		/// <returns>成功(ErrorId.Succeed)、中断(ErrorId.ErrorForMaxUserCount)又は失敗</returns>
		public ErrorId AddUser(string userName, string password, UserAuth auth)
		{
			// Validation runs before the lock, so bad input never touches the list.
			if (string.IsNullOrEmpty(userName))
			{
				return ErrorId.ErrorForMissingUserName;
			}
			if (string.IsNullOrEmpty(password))
			{
				return ErrorId.ErrorForMissingPassword;
			}

			lock (_userList)
			{
				// The cap counts every entry, Administrator included. It is checked before the
				// duplicate test, so a full list reports ErrorForMaxUserCount even for an existing
				// name.
				if (101 <= _userList.UserList.Count)//ユーザ一覧最大数100＋Administrator1で101とする
				{
					return ErrorId.ErrorForMaxUserCount;
				}

				// Passwords are stored upper-cased, and GetUser upper-cases the input too. A user
				// added with "abc" can log in with "Abc".
				password = password.ToUpper();
				// The name check is case-sensitive, so "bob" and "Bob" can both exist.
				RegistUserInfo item = _userList.UserList.Find(other => (userName == other.UserName));
				if (item != null)
				{
					return ErrorId.ErrorForSameUserName;
				}

				RegistUserInfo newInfo = new RegistUserInfo(userName, password, auth);
				_userList.UserList.Add(newInfo);
				return Save();
			}
		}

		/// <summary>ユーザを変更する。</summary>
		/// <param name="userName">ユーザ名</param>
		/// <param name="password">パスワード</param>
		/// <param name="auth">認証情報</param>
		public ErrorId ChangeUser(string userName, string password, UserAuth auth)
		{
			if (string.IsNullOrEmpty(userName))
			{
				return ErrorId.ErrorForMissingUserName;
			}
			if (string.IsNullOrEmpty(password))
			{
				return ErrorId.ErrorForMissingPassword;
			}

			lock (_userList)
			{
				// Both password and authority are overwritten. This is also how the default
				// Administrator gets a usable password.
				password = password.ToUpper();
				RegistUserInfo item = _userList.UserList.Find(other => (userName == other.UserName));
				if (item == null)
				{
					return ErrorId.ErrorForMissingUser;
				}

				item.Password = password;
				item.UserAuth = auth;
				return Save();
			}
		}

		/// <summary>ユーザを削除する。</summary>
		/// <param name="userName">ユーザ名</param>
		/// <returns></returns>
		public ErrorId DeleteUser(string userName)
		{
			lock (_userList)
			{
				// AddUser keeps names unique, so removing the first match removes the user.
				RegistUserInfo item = _userList.UserList.Find(other => (userName == other.UserName));
				if (item != null)
				{
					_userList.UserList.Remove(item);
					return Save();
				}
				else
				{
					return ErrorId.ErrorForMissingUser;
				}
			}
		}

		/// <summary>ユーザ名、認証情報で特定したユーザリストを取得する。</summary>
		/// <param name="userName">ユーザ名</param>
		/// <param name="auth">認証情報</param>
		/// <param name="list">ユーザリスト</param>
		/// <returns></returns>
		public ErrorId GetUserList(string userName, UserAuth auth, out List<RegistUserInfo> list)
		{
			// Returns a sorted copy of the list, while the records in it remain the stored ones.
			list = getUserList(userName, auth).OrderBy(item => item.UserName).ToList();
			return ErrorId.Succeed;
		}

		/// <summary>ユーザ名(=CN)とパスワードからユーザ情報を取得する。</summary>
		/// <param name="userName">ユーザ名</param>
		/// <param name="password">パスワード</param>
		/// <returns></returns>
		public RegistUserInfo GetUser(string userName, string password)
		{
			lock (_userList)
			{
				// A null password throws here, because ToUpper is called on it.
				password = password.ToUpper();
				RegistUserInfo item = _userList.UserList.Find(other => (userName == other.UserName) && password == other.Password);
				// An Administrator with an empty password counts as not found, which keeps the
				// default account from logging in.
				if ((item != null) && (SPECIAL_USER_NAME == item.UserName) && string.IsNullOrEmpty(item.Password))
				{
					return null;
				}
				return item;
			}
		}

		/// <summary>パスワードを確認する。</summary>
		/// <param name="userName">ユーザ名</param>
		/// <param name="password">パスワード</param>
		/// <returns>確認の結果</returns>
		public ErrorId CheckUserPassword(string userName, string password)
		{
			UserAuth auth = UserAuth.Install;
			Guid deviceId = Guid.Empty;
			// This goes through the full login path, so a wrong password here also adds to the
			// failure count and can start a lockout.
			return IsExistUser(userName, password, out auth, out deviceId);
		}

		/// <summary>パスワードを変更する。</summary>
		/// <param name="userName">ユーザ名</param>
		/// <param name="oldPassword">現在のパスワード</param>
		/// <param name="newPassword">変更後パスワード</param>
		/// <returns>変更の結果</returns>
		public ErrorId ChangeUserPassword(string userName, string oldPassword, string newPassword)
		{
			lock (_userList)
			{
				UserAuth auth;
				Guid deviceId;
				// A wrong old password counts as a failed login. Monitor locks are reentrant, so
				// the nested locks in IsExistUser's callees and in ChangeUser do not deadlock.
				ErrorId result = IsExistUser(userName, oldPassword, out auth, out deviceId);
				if (result == ErrorId.Succeed)
				{
					// The user keeps the authority they already have, and only the password
					// changes.
					return ChangeUser(userName, newPassword, auth);
				}
				return result;
			}
		}

		#endregion

		#region private method

		/// <summary>
		/// ユーザリストのファイルを設定する。
		/// </summary>
		void setFile()
		{
			string filePath = ApplicationInfo.UserListFile;
			// The path is read on every call, so a change to ApplicationInfo.UserListFile takes
			// effect on the next Load or Save.
			_userListAccess = new TALTEREL.DataAccesser.XmlFileAccess<UserListInfo>(filePath, true, true);
		}

		/// <summary>ユーザ名、認証情報で特定したユーザリストを取得する。</summary>
		/// <param name="userName">ユーザ名</param>
		/// <param name="auth">認証情報</param>
		/// <returns>ユーザリスト</returns>
		List<RegistUserInfo> getUserList(string userName, UserAuth auth)
		{
			lock (_userList)
			{
				// Install rights see no users, User rights see only their own entries, and
				// Administrator rights see the live list, which GetUserList copies.
				if (UserAuth.Install == auth)
				{
					return new List<RegistUserInfo>();
				}

				if (UserAuth.User == auth)
				{
					return _userList.UserList.FindAll(item =>
					{
						return userName == item.UserName;
					});
				}
				else if (auth == UserAuth.Administrator)
				{
					// This is the stored list itself, not a copy.
					return _userList.UserList;
				}
				else
				{
					return new List<RegistUserInfo>();
				}
			}
		}

		/// <summary>
		/// 初期ファイルを再登録する。
		/// </summary>
		/// <returns>再登録が成功したかどうか</returns>
		bool ReplaceInitialFile()
		{
			try
			{
				// 使用ファイル名。
				string useName = ApplicationInfo.UserListFile;

				// 存在ファイル名。
				string initName = "Default_" + Path.GetFileName(useName);

				// パス情報を作る。
				string initPath = Path.Combine(ApplicationInfo.InitSettingFileFolder, initName);
				// For a list file named userlist.xml, the source is Default_userlist.xml in the
				// initial-settings folder. The copy goes to userlist.xml.rtmp first and is then
				// moved into place.
				string tmpPath = useName + ".rtmp";

				// パス情報をチェックする。
				if (File.Exists(initPath))
				{
					// コピーして初期化する。
					File.Copy(initPath, tmpPath, true);
					// The old file is deleted first, because File.Move does not overwrite.
					Utility.DeleteFile(useName);
					File.Move(tmpPath, useName);

					// 置き換えたという通知をログに記録。
					Logger.Instance.WriteInfoTrace("Initialize File :" + Path.GetFileName(useName));
					return true;
				}
			}
			catch (Exception exception)
			{
				Logger.Instance.WriteTrace(exception);
			}

			// Returns false when the default file is missing or any file operation throws.
			return false;
		}

		#endregion
	}
}
