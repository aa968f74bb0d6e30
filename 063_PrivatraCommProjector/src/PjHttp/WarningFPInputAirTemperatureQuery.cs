/*
 * Queries the intake-air temperature warning setting through the shared warning-temperature base.
 * It sends a QVX request built from the inherited _reqKey. It differs from the circuit-board,
 * exhaust and panel queries shown only in the header it assigns.
 */
namespace Privatra.Comm.Projector.PjHttp
{
    /// <summary>
    /// 吸気温度の警告値設定取得を表すプロジェクタ HTTP 通信コマンドクラスです。
    /// </summary>
    public class WarningFPInputAirTemperatureQuery : WarningFPTemperatureQueryBase
    {
        /// <summary>
        /// WarningFPInputAirTemperatureQuery クラスの新しいインスタンスを初期化します。
        /// </summary>
        public WarningFPInputAirTemperatureQuery( )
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
            // The body is "QVX:" plus the inherited request key, and it is the same text the
            // sibling warning queries send. The header is what distinguishes this request.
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
            // Overrides the header hook so that this query is identified by TTIS rather than the
            // TTBS, TTES or TTPS used by its siblings.
            _cmdHeader = "TTIS";
        }
        #endregion
    }
}
