/*
 * Error for a control data receive that did not finish in time; its message is the settings text
 * alone.
 */
namespace RennoTo.Exceptions
{
    /// <summary>
    /// 制御データ受信処理が一定時間満了までに処理終了しなかった場合の例外
    /// </summary>
    public sealed class ReceiveProcessTimedOutException : ExceptionBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReceiveProcessTimedOutException()
            : base(RennoTo.Properties.Settings.Default.ReceiveProcessTimedOut)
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
