/*
 * Error for a failed connection used to receive control data; its message is the settings text as
 * is.
 */
namespace RennoTo.Exceptions
{
    /// <summary>
    /// 制御受信用に接続失敗した場合の例外
    /// </summary>
    public sealed class FailedToConnectForControlException : ExceptionBase
    { 
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FailedToConnectForControlException()
            : base(RennoTo.Properties.Settings.Default.FailedToConnectForControl)
        { }

        /// <summary>
        /// 例外の種別を取得する
        /// </summary>
        public override ExceptionKind Kind
        {
            // Always reports Error.
            get { return ExceptionKind.Error; }
        }
    }
}
