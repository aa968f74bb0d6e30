namespace Privatra.Comm.Projector.PjHttp
{
    /// <summary>
    /// 排気温度の警告値の設定取得を表すプロジェクタ HTTP 通信コマンドクラスです。
    /// </summary>
    public class WarningOutputAirTemperatureQuery : WarningInputAirTemperatureQuery
    {
        /// <summary>
        /// WarningOutputAirTemperatureQuery クラスの新しいインスタンスを初期化します。
        /// </summary>
        public WarningOutputAirTemperatureQuery( )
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
            // Like the optics variant, this reuses the intake-air warning query's reply parsing
            // and changes only the fixed request sent.
            return "0200fba303";
        }
    }
}
