namespace TelopCommunicator.comm {
	/// <summary>
	/// Telop通信の応答結果コード
	/// </summary>
	public enum ResultCode {
		/// <summary>不明な値</summary>
		Undefined = 0,

		/// <summary>通信成功（サーバー側から見ても正しい応答）</summary>
		Success = 1,

		/// <summary>通信を途中で中断した。</summary>
		Canceled = 2,

		/// <summary>通信に失敗（サーバーに接続できない、ネットワークエラーなど）</summary>
		ConnectFailed = 3,

		/// <summary>認証エラー</summary>
		Unauthorized = 4,

		/// <summary>接続先が存在しない</summary>
		InvalidAddress = 5,

		/// <summary>サーバー内部エラーなど、サーバー側のエラーにより、処理が実行できないエラー。</summary>
		ServerError = 6,

		/// <summary>ファイル読み書き中のエラー</summary>
		IOError = 7,

		/// <summary>その他（例：HTTPステータスコード500以上のエラー）</summary>
		Error = 8,
	}
}
