/*
 * Error raised when access to the AwsRemoteInterface fails, with a fixed English message and no
 * inner exception text.
 */
namespace RennoTo.Exceptions
{
    /// <summary>
    /// AwsRemoteInterfaceのアクセスに失敗した場合の例外
    /// </summary>
    public sealed class FailedToAccessAwsRemoteInterface : ExceptionBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FailedToAccessAwsRemoteInterface()
            : base("Failed to Access AwsRemoteInterface.")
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
