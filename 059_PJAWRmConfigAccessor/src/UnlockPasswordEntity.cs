/*
 * Immutable wrapper for the unlock password; the constructor stores any value, including null or
 * empty.
 */
namespace PJAWRmConfigAccessor
{
    /// <summary>
    /// リモコンロック解除パスワードデータ定義クラス
    /// </summary>
    public class UnlockPasswordEntity
    {
        public UnlockPasswordEntity(string unlockPassword)
        {
            UnlockPassword = unlockPassword;
        }

        /// <summary>
        /// パスワード
        /// </summary>
        public string UnlockPassword { get; }
    }
}
