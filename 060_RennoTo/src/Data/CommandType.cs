namespace RennoTo.Data
{
    /// <summary>
    /// コマンドタイプの定義
    /// </summary>
    public enum CommandType
    {
        /// <summary>
        /// 初回送信
        /// </summary>
        InitialSend = 0,
        /// <summary>
        /// 継続確認
        /// </summary>
        KeepAlive = 1,
        /// <summary>
        /// データ送信 
        /// </summary>
        DataSend = 2,
        /// <summary>
        /// ログデータ送信 
        /// </summary>
        LogDataSend = 3,
        /// <summary>
        /// Geo cuk リキャリブ済み状態の送信
        /// </summary>
        CukStatusResultSend = 4,
    }
}
