namespace Privatra.Comm.Projector.PjHttp
{
    /// <summary>
    /// 光学ユニット内温度の警告値設定取得を表すプロジェクタ HTTP 通信コマンドクラスです。
    /// </summary>
    public class WarningOpticsModuleTemperatureQuery : WarningInputAirTemperatureQuery
    {
        /// <summary>
        /// WarningOpticsModuleTemperatureQuery クラスの新しいインスタンスを初期化します。
        /// </summary>
        public WarningOpticsModuleTemperatureQuery( )
        : base( )
        {
            // nop
        }

        /// <summary>
        /// 送信するコマンドボディを取得します。
        /// </summary>
        /// <returns></returns>
        public override string GetCommandBody()
        {
            // Only the request differs from the inherited intake-air warning query, so the reply
            // is decoded by the base class exactly as for intake air.
            return "0200fba403";
        }
    }
}
