/*
 * Queries the exhaust-air temperature warning setting through the shared warning-temperature base.
 * It sends a QVX request built from the inherited _reqKey. It differs from the circuit-board,
 * intake and panel queries shown only in the header it assigns.
 */
namespace Privatra.Comm.Projector.PjHttp

{
    /// <summary>
    /// 排気温度の警告値設定取得を表すプロジェクタ HTTP 通信コマンドクラスです。
    /// </summary>
    public class WarningFPOutputAirTemperatureQuery : WarningFPTemperatureQueryBase
    {
        /// <summary>
        /// WarningFPOutputAirTemperatureQuery クラスの新しいインスタンスを初期化します。
        /// </summary>
        public WarningFPOutputAirTemperatureQuery( )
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
            // The body is "QVX:" plus the inherited request key, the same text sent by the sibling
            // warning queries. The header is what selects the exhaust reading.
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
            // Overrides the header hook so that this query is identified by TTES rather than the
            // TTBS, TTIS or TTPS used by its siblings.
            _cmdHeader = "TTES";
        }
        #endregion
    }
}
