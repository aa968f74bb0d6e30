/*
 * Asks the projector for its wireless setting with a QVX request keyed WLSI1 and keeps the raw
 * value text of the reply in State. OnSetMisResponse accepts only replies that echo the key, drops
 * the key plus two following characters, and stores the rest unparsed. State stays empty until a
 * matching reply is handled.
 */
namespace Privatra.Comm.Projector.PjHttp
{
    /// <summary>
    /// ワイヤレス設定の取得を表すプロジェクタ HTTP 通信コマンドクラスです。
    /// </summary>
    public class WirelessSettingQuery : PjHttpMisCommandBase
    {
        //============================================================
        // ４．変数宣言
        //============================================================
        #region [4.変数宣言]

        // <summary>
        // ワイヤレス設定キーです。
        // </summary>
        private string _reqKey = "WLSI1";

        // <summary>
        // モードです。
        // </summary>
        private string _state = string.Empty;
        #endregion


        //============================================================
        // ６．プロパティ
        //============================================================
        #region [6.プロパティ]

        /// <summary>
        /// ワイヤレス設定モードを取得します。
        /// </summary>
        /// <example>
        /// 無線LAN プロジェクタ以外    :「","」をセパレータに
        /// "1,0,''"
        /// ?????????????      :3番目データが「'」で囲まれた形で返信
        /// </example>
        public string State
        {
            // Holds the reply text from index 7 onward. For example, WLSI1 followed by two
            // separator characters and 1,0,'' leaves 1,0,''.
            get { return _state; }
        }
        #endregion

        /// <summary>
        /// WirelessSettingQuery クラスの新しいインスタンスを初期化します。
        /// </summary>
        public WirelessSettingQuery( )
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
            // With the fixed key, the body is always "QVX:WLSI1".
            return string.Format( "QVX:{0}", _reqKey );
        }

        //============================================================
        // ７．オーバーライド メソッド
        //============================================================
        #region [7.オーバーライド メソッド]

        /// <summary>
        /// 応答ボディ部をセットして、その結果を返却します。
        /// </summary>
        /// <param name="misResponse"></param>
        /// <returns></returns>
        public override bool OnSetMisResponse(string misResponse)
        {
            // Any exception becomes false. Examples are a null reply, or a reply such as "WLSI1x"
            // that is shorter than 7 characters, where Substring throws.
            try
            {
                // A reply that answers a different key is rejected, and State keeps its previous
                // value.
                if (!misResponse.StartsWith(_reqKey))
                {
                    return false;
                }

                // 変数の設定
                _state = misResponse.Substring(_reqKey.Length + 2);

                // 結果の返却
                return true;
            }
            catch
            {
                // On failure State is left unchanged, so an earlier successful value survives.
                return false;
            }
        }
        #endregion
    }
}
