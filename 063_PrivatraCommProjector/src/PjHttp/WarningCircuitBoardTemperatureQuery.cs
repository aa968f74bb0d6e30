/*
 * Queries the circuit-board temperature warning setting through the shared warning-temperature
 * base. It sends a QVX request built from the inherited _reqKey. It differs from the panel, intake
 * and exhaust queries shown only in the header it assigns.
 */
namespace Privatra.Comm.Projector.PjHttp
{
    /// <summary>
    /// 基板内温度の警告値設定取得を表すプロジェクタ HTTP 通信コマンドクラスです。
    /// </summary>
    public class WarningCircuitBoardTemperatureQuery : WarningFPTemperatureQueryBase
    {
        /// <summary>
        /// WarningCircuitBoardTemperatureQuery クラスの新しいインスタンスを初期化します。
        /// </summary>
        public WarningCircuitBoardTemperatureQuery( )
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
            // The body is "QVX:" followed by the inherited request key, so a key of K yields
            // "QVX:K". Only the header tells the projector which temperature is meant.
            return string.Format( "QVX:{0}", _reqKey );
        }

        //============================================================
        // ７．オーバーライド メソッド
        //============================================================
        #region [7.オーバーライド メソッド]

        // <summary>
        // コマンドヘッダを設定します。
        // </summary>
        protected override void setCommandHeader( )
        {
            // Overrides the header hook so that this query is identified by TTBS rather than the
            // TTIS, TTES or TTPS used by its siblings.
            _cmdHeader = "TTBS";
        }
        #endregion
    }
}
