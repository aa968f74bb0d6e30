namespace BRIROREN.Window
{
    using System.Collections.Generic;

    /// <summary>
    /// ネットワーク接続情報保存用クラス
    /// </summary>
    public class NetworkConnectInfo
    {
        /// <summary>
        /// すべてのハブ情報
        /// </summary>
        public List<string> totalHub { get; set; }
        /// <summary>
        /// すべてのデバイス情報
        /// </summary>
        public List<ClsProjectorInfo> deviceInfo { get; set; }
        /// <summary>
        /// ハブ情報
        /// </summary>
        public List<HubConfig> configInfo { get; set; }
        /// <summary>
        /// デバイス情報
        /// </summary>
        public List<DeviceConfig> deviceConfigInfo { get; set; }
    }

    /// <summary>
    /// ハブ情報
    /// </summary>
    public class HubConfig
    {
        /// <summary>
        /// Mainハブ情報
        /// </summary>
        public string main { get; set; }
        /// <summary>
        /// Subハブ情報
        /// </summary>
        public List<string> lstSub { get; set; }
    }

    /// <summary>
    /// プロジェクタ接続情報
    /// </summary>
    public class DeviceConfig
    {
        /// <summary>
        /// プロジェクタ管理ID
        /// </summary>
        public string main { get; set; }
        /// <summary>
        /// プロジェクタ情報
        /// </summary>
        public List<ClsProjectorInfo> lstDevice { get; set; }
    }
}
