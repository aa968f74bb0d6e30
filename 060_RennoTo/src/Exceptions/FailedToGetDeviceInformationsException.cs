/*
 * Error for a failed collection of device information; its message is the settings text without
 * parameters.
 */
namespace RennoTo.Exceptions
{
    /// <summary>
    /// 装置情報収集に失敗した場合の例外
    /// </summary>
    public sealed class FailedToGetDeviceInformationsException : ExceptionBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FailedToGetDeviceInformationsException()
            : base(RennoTo.Properties.Settings.Default.FailedToGetDeviceInformationsException)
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
