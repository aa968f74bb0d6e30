namespace Privatra.Comm.Projector.PjHttp
{
    // Device : Unknown

    /// <summary>
    /// 排気温度の取得を表すプロジェクタ HTTP 通信コマンドクラスです。
    /// </summary>
    public class OutputAirTemperatureQuery : InputAirTemperatureQuery
    {
        /// <summary>
        /// OutputAirTemperatureQuery クラスの新しいインスタンスを初期化します。
        /// </summary>
        public OutputAirTemperatureQuery( )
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
            // Sends index 1 of the same QTM command; everything else, including reply parsing,
            // comes unchanged from the intake-air query this class extends.
            return "QTM:1";
        }
    }
}
