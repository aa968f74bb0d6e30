namespace Privatra.Comm.Projector.PjHttp
{
    // シリーズ : DZ10

    /// <summary>
    /// レーザー入力中のランプ電力状態情報の取得を表すプロジェクタ HTTP 通信コマンドクラスです。
    /// </summary>
    internal class LampPowerExQueryForDZ10K : LampPowerExtensibleQueryBase
    {
        /// <summary>
        /// LampPowerExQueryForDZ10K クラスの新しいインスタンスを初期化します。
        /// </summary>
        public LampPowerExQueryForDZ10K( )
        : base( )
        {
            // nop
        }
    }
}
