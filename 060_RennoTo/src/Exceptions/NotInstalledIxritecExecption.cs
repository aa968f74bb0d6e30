
namespace RennoTo.Exceptions
{
    /// <summary>
    /// mmcsがインストールされていない場合の例外
    /// </summary>
    public sealed class NotInstalledIxritecExecption : ExceptionBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NotInstalledIxritecExecption(string appPath, string appVer)
            : base(RennoTo.Properties.Settings.Default.NotInstalledIxritecExeception)
        {

        }

        /// <summary>
        /// 例外の種別を取得する
        /// </summary>
        public override ExceptionKind Kind
        {
            // Always Error. The message is the NotInstalledIxritecExeception setting text alone.
            get { return ExceptionKind.Error; }
        }
    }
}
