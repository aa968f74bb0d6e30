/*
 * Error for configuration data that fails its checks, with a fixed English message.
 */
namespace RennoTo.Exceptions
{
    /// <summary>
    /// RmConfigファイル値チェック失敗した場合の例外
    /// </summary>
    public sealed class InvalidRmConfigDataExecption : ExceptionBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InvalidRmConfigDataExecption()
            : base("ConfigData is invalid. ")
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
