namespace Privatra.Comm.Projector.PjHttp
{
    /// <summary>
    /// 光学ユニット内温度の取得を表すプロジェクタ HTTP 通信コマンドクラスです。
    /// </summary>
    /// <remarks> 32 bit float のビッグエンディアン </remarks>
    /// <remarks> WQ7510系のみ有効 </remarks>
    public class OpticsModuleTemperatureQuery : InputAirTemperatureQuery
    {
        /// <summary>
        /// OpticsModuleTemperatureQuery クラスの新しいインスタンスを初期化します。
        /// </summary>
        public OpticsModuleTemperatureQuery( )
        : base( )
        {
            // nop
        }

        /// <summary>
        /// 送信するコマンドボディを取得します。
        /// </summary>
        /// <returns></returns>
        public override string GetCommandBody( )
        {
            // Only the command body differs from the inherited intake-air query, so the reply is
            // parsed by the base class; the notes above give the reading as a big-endian 32-bit
            // float.
            return "QTM:2";
        }
    }
}
