using System;

namespace PJAWDataList
{
    /// <summary>
    /// 周辺機器接続情報
    /// </summary>
    [Serializable]
    public class AroundDevice
    {
        /// <summary>Listのデータが最後に更新された日付</summary>
        public DateTime LastUpdateDate { get; set; }

        /// <summary>ネットワークカメラ設定情報</summary>
        public AroundDeviceInfo NetworkCameraInfo { get; set; }
        /// <summary>DigitalLinkスイッチ設定情報</summary>

        public AroundDeviceInfo DigitalLinkSwitcherInfo { get; set; }
    }

    /// <summary>
    /// 周辺機器設定情報
    /// </summary>
    [Serializable]
    public class AroundDeviceInfo
    {
        /// <summary>使用状態</summary>
        public bool Use { get; set; }
        /// <summary>機器ID</summary>
        public Guid TargetId { get; set; }
        /// <summary>IPアドレス</summary>
        public string IpAddr { get; set; }
    }
}
