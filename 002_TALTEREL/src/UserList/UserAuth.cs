namespace TALTEREL.UserList
{
    /// <summary>
    /// ユーザー認証の状態を示す列挙体。
    /// </summary>
    public enum UserAuth
    {
        /// <summary>
        /// 管理者権限。
        /// </summary>
        Administrator = 0,

        /// <summary>
        ///ユーザー権限。
        /// </summary>
        User = 1,

        /// <summary>
        /// 不明。
        /// </summary>
        None = 2,

        // Names that other versions of the callers use for the same values.
        ADMINISTRATOR = Administrator, AUTH_ADMIN = Administrator, OPERATOR = User,
        NoAuth = None, NoUser = None, Install = None, Guest = None, ReadOnly = None, VIEWER = None, View = None,
    }
}
