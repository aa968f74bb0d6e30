namespace BRIROREN
{
    /// <summary>
    /// Geometry Manager Pro サービスの接続情報（設定ファイルの GMPService 要素）
    /// </summary>
    public class ClsGMPServiceInfo
    {
        public string IPAddress { get; set; } = string.Empty;
        public string User { get; set; } = string.Empty;
        /// <summary>パスワード（SHA256 ハッシュの小文字 16 進）</summary>
        public string Pass { get; set; } = string.Empty;
    }
}
