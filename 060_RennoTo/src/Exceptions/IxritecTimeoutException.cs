namespace RennoTo.Exceptions
{
    /// <summary>
    /// 装置とmmcs.exe通信処理が一定時間満了までに処理終了しなかった場合の例外
    /// </summary>
    public sealed class IxritecTimeoutException : ExceptionBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IxritecTimeoutException()
            : base(RennoTo.Properties.Settings.Default.IxritecTimeoutException)
        { }

        /// <summary>
        /// 例外の種別を取得する
        /// </summary>
        public override ExceptionKind Kind
        {
            // Always Error. The message is the IxritecTimeoutException setting text without
            // parameters.
            get { return ExceptionKind.Error; }
        }
    }
}
