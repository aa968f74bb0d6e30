namespace TALTEREL.Controller.Process.NetworkCameraCommunicate
{
    /// <summary>
    /// ネットワークカメラ通信処理タイプ
    /// </summary>
    enum NetworkCameraCommProcessType
    {
        /// <summary>
        /// 接続確認
        /// </summary>
        TestConnection,
        /// <summary>
        /// 画像情報取得
        /// </summary>
        GetImage,
        /// <summary>
        /// DIO通信
        /// </summary>
        Dio,
        /// <summary>
        /// DISPLAY STATUS 取得
        /// </summary>
        DisplayStatus
    }
}
