/*
 * Defines registered user accounts and the list that holds them. RegistUserInfo carries the name,
 * password, authority, session and projector ids, the end time of a login block and a failed-login
 * counter. It maps failure counts to block durations through a static table. UserListInfo wraps
 * the accounts with add, remove and a lookup by user name, and can be copied through
 * Utility.DeepCopy.
 */
using System;
using System.Collections.Generic;

namespace TALTEREL.UserList
{
    [Serializable]
    public class RegistUserInfo
    {
        public const uint MinAllowFailedLoginNum = 3;

        /// <summary>
        /// Block durations for failure counts 3, 4, 5 and 6 in order: 1, 2, 5 and 15 minutes.
        /// </summary>
        private static TimeSpan[] _cannotLoginSpan = new TimeSpan[]
        {
            new TimeSpan(0, 1, 0),
            new TimeSpan(0, 2, 0),
            new TimeSpan(0, 5, 0),
            new TimeSpan(0, 15, 0)
        };

        /// <summary>
        /// Evaluates to 3 + 4 = 7. It must stay below the table in the source, because static
        /// initializers run in text order and the table would still be null here otherwise.
        /// </summary>
        public static uint MaxAllowFailedLoginNum = (uint)(MinAllowFailedLoginNum + _cannotLoginSpan.Length);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RegistUserInfo()
        {
            _user = "";
            _password = "";
            _auth = UserAuth.User;
            _sessionId = Guid.Empty;
            _projectorId = Guid.Empty;
            // DateTime.MinValue is earlier than any real time, so a new account starts with its
            // block end already passed.
            _cannotLoginEndTime = DateTime.MinValue;
            _numOfFailedLogins = 0;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RegistUserInfo(
            string user_name, string password, UserAuth auth)
        {
            _user = user_name;
            _password = password;
            _auth = auth;
            _sessionId = Guid.Empty;
            _projectorId = Guid.Empty;
            _cannotLoginEndTime = DateTime.MinValue;
            _numOfFailedLogins = 0;
        }

        /// <summary>
        /// ユーザー名
        /// </summary>
        public string UserName
        {
            get { return _user; }
            set { _user = value; }
        }

        /// <summary>
        /// パスワード
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// 権限
        /// </summary>
        public UserAuth UserAuth
        {
            get { return _auth; }
            set { _auth = value; }
        }

        /// <summary>
        /// 使用セッションID
        /// </summary>
        public Guid SessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }

        /// <summary>
        /// 使用プロジェクターID
        /// </summary>
        public Guid ProjectorId
        {
            get { return _projectorId; }
            set { _projectorId = value; }
        }

        /// <summary>
        /// ログイン不可終了時刻
        /// </summary>
        public DateTime CannotLoginEndTime
        {
            get { return _cannotLoginEndTime; }
            set { _cannotLoginEndTime = value; }
        }

        /// <summary>
        /// ログイン回数
        /// </summary>
        public uint NumOfFailedLogins
        {
            get { return _numOfFailedLogins; }
            set { _numOfFailedLogins = value; }
        }

        /// <summary>
        /// 指定した回数失敗したとき、ログインできない時間を返します。
        /// </summary>
        /// <param name="num">失敗回数</param>
        public static TimeSpan GetCannotLoginSpan(uint num)
        {
            // The index is num minus 3, so num 3 gives 1 minute and 6 gives 15 minutes. Only 3 to
            // 6 are in range: 7 (MaxAllowFailedLoginNum) is past the table, and values below 3
            // wrap around in unchecked uint arithmetic to a huge index, so both fall outside the
            // array.
            return _cannotLoginSpan[num - MinAllowFailedLoginNum];
        }

        private string _user;
        private string _password;
        private UserAuth _auth;
        private Guid _sessionId;
        private Guid _projectorId;
        private DateTime _cannotLoginEndTime;
        private uint _numOfFailedLogins;
    }

    /// <summary>
    /// ユーザーリスト登録ファイル情報
    /// </summary>
    [Serializable]
    public class UserListInfo : ICloneable
    {
        /// <summary>
        /// Not referenced by the methods of this class.
        /// </summary>
        public const int MAX_REGIST_USERS = 101;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UserListInfo()
        {
        }
    
        /// <summary>
        /// ユーザー識別情報
        /// </summary>
        public List<RegistUserInfo> UserList
        {
            get { return _list ?? new List<RegistUserInfo>(); }
            set { _list = value ?? new List<RegistUserInfo>(); }
        }

        /// <summary>
        /// 要素を追加します。
        /// </summary>
        /// <param name="node">追加する要素</param>
        public void Add(RegistUserInfo node)
        {
            // Does not check for an existing user of the same name; Find then returns whichever
            // was added first.
            _list.Add(node);
        }

        /// <summary>
        /// 要素を削除します。
        /// </summary>
        /// <param name="node">削除する要素</param>
        public Boolean Remove(RegistUserInfo node)
        {
            // List.Remove uses Equals, and RegistUserInfo shows no override, so only the same
            // instance is removed; returns false when it is not in the list.
            return _list.Remove(node);
        }

        /// <summary>
        /// ユーザー識別情報を検索
        /// </summary>
        /// <param name="user">ユーザー名</param>
        /// <returns></returns>
        public RegistUserInfo Find(string user)
        {
            RegistUserInfo result = null;
            foreach (RegistUserInfo info in _list)
            {
                // Exact, case-sensitive string comparison; the first match wins, and null is
                // returned when none matches.
                if (info.UserName == user)
                {
                    result = info;
                    break;
                }
            }
            return result;
        }

        #region ICloneable メンバ

        object ICloneable.Clone()
        {
            return Clone();
        }

        public UserListInfo Clone()
        {
            return Utility.DeepCopy(this);
        }

        #endregion

        #region Private Members
        private List<RegistUserInfo> _list = new List<RegistUserInfo>();
        #endregion
    }
}
