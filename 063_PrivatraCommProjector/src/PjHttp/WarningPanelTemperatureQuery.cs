/*
 * Queries the panel temperature warning setting through the shared warning-temperature base. It
 * sends a QVX request built from the inherited _reqKey and differs from its sibling warning
 * queries only in the header it assigns.
 */
namespace Privatra.Comm.Projector.PjHttp
{
    /// <summary>
    /// パネル温度の警告値設定取得を表すプロジェクタ HTTP 通信コマンドクラスです。
    /// </summary>
    public class WarningPanelTemperatureQuery : WarningFPTemperatureQueryBase
    {
        /// <summary>
        /// WarningPanelTemperatureQuery クラスの新しいインスタンスを初期化します。
        /// </summary>
        public WarningPanelTemperatureQuery( )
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
            // The body is "QVX:" plus the inherited request key, the same text the sibling warning
            // queries send. The header distinguishes this request from the others.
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
            // Overrides the header hook so that this query is identified by TTPS rather than the
            // TTBS, TTIS or TTES used by its siblings.
            _cmdHeader = "TTPS";
        }
        #endregion
    }
}
