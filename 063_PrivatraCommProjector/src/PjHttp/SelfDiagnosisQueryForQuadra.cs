namespace Privatra.Comm.Projector.PjHttp
{

    /// <summary>
    /// Quadra の自己診断情報の取得を表すプロジェクタ HTTP 通信コマンドクラスです。
    /// </summary>
    public class SelfDiagnosisQueryForQuadra : SelfDiagnosisQuery
    {
        /// <summary>
        /// SelfDiagnosisQuery クラスの新しいインスタンスを初期化します。
        /// </summary>
        public SelfDiagnosisQueryForQuadra( )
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
            // Sends a fixed binary request with no parameters; the matching reply is expected to
            // echo fe fe, as in the example in the remarks below.
            return "0200fefe03";
        }

        //============================================================
        // ７．オーバーライド メソッド
        //============================================================
        #region [7.オーバーライド メソッド]

        /// <summary>
        /// 指定された応答(byte[])データを当問合せに設定し、結果を返却します。
        /// </summary>
        /// <param name="response">応答データ</param>
        /// <returns>結果</returns>
        /// <remarks> ex : 「fe|fe|00|04|00|00|00|00|00 00 00 00 00 00 00 00」 </remarks>
        public override bool OnSetBinResponse( byte[] response )
        {

            // フォーマットチェック
            if ( !checkFormat( response ) )
            {
                // A reply rejected by checkFormat leaves the previous diagnosis list in place,
                // because it is only replaced after the check passes.
                return false;
            }

            // 自己診断情報リストに変換
            _selfDiagnoses = bytesToSelfDiagnoses( response, 3, 16 );

            // 結果の返却
            return true;
        }
        #endregion
    }
}
