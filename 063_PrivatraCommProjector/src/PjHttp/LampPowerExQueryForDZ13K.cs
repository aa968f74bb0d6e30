namespace Privatra.Comm.Projector.PjHttp
{
    // シリーズ : DZ13+LD/DZ10+LD

    /// <summary>
    /// レーザー入力中のランプ電力状態情報の取得を表すプロジェクタ HTTP 通信コマンドクラスです。
    /// </summary>
    internal class LampPowerExQueryForDZ13K : LampPowerExtensibleQueryBase
    {
        /// <summary>
        /// LampPowerExQueryForDZ13K クラスの新しいインスタンスを初期化します。
        /// </summary>
        public LampPowerExQueryForDZ13K( )
        : base( )
        {
            // nop
        }
    }
}
