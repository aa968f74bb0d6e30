using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace BRIROREN
{
    /// <summary>tracert の1ホップ</summary>
    public class TracertEntry
    {
        /// <summary>ホップ番号（TTL）</summary>
        public int HopID { get; set; }
        /// <summary>応答したアドレス（応答なしは "N/A"）</summary>
        public string Address { get; set; } = string.Empty;
        public string Hostname { get; set; } = string.Empty;
        public string HostIP { get; set; } = string.Empty;
        /// <summary>応答時間 [ms]</summary>
        public long ReplyTime { get; set; }
        public IPStatus ReplyStatus { get; set; }
    }

    /// <summary>ローカル PC のネットワーク情報1項目（名称と値）</summary>
    public class NetworkDataInfo
    {
        public string NetworkInfo { get; set; } = string.Empty;
        public string NetworkInfoData { get; set; } = string.Empty;
    }

    /// <summary>1台のプロジェクタから取得したネットワーク診断情報</summary>
    public class NetworkDiagPJStatus
    {
        public string TargetPJIPAddress { get; set; } = string.Empty;
        public NetworkDiagSessionResponse SessionInfo { get; set; }
        public NetworkDiagPortStateResponse PortStateInfo { get; set; }
        public NetworkDiagPacketLogResponse PacketLogInfo { get; set; }
        public NetworkDiagWiredStatusResponse WiredStatus { get; set; }
        public NetworkDiagWirelessStatusResponse WirelessStatus { get; set; }
    }

    /// <summary>ネットワーク診断の結果（構成図へ渡す）</summary>
    public class NetworkDiagLogInfo
    {
        public List<NetworkDataInfo> LstNetworkDiagInfo { get; set; } = new List<NetworkDataInfo>();
        public List<TracertEntry> LstRouteEntry { get; set; } = new List<TracertEntry>();
        public int CpuUsage { get; set; }
        public int MemoryUsage { get; set; }
    }

    /// <summary>診断プラグイン1項目の結果</summary>
    public class NetworkDetailDiagInfo
    {
        public EnuNetworkDiagStatus Status { get; set; }
        public string Message { get; set; } = string.Empty;
    }

    /// <summary>構成図の1ノード（グループまたは機器）の診断結果</summary>
    public class NetworkDiagInfo
    {
        public string MyID { get; set; } = string.Empty;
        public string MyName { get; set; } = string.Empty;
        public int Category { get; set; }
        public EnuNetworkDiagStatus DeviceStatus { get; set; }
        public string DetailsDeviceMessage { get; set; } = string.Empty;
        public EnuNetworkDiagStatus LineStatus { get; set; }
        public string DetailsLineMessage { get; set; } = string.Empty;
        public List<ClsProjectorInfo> TotalLstProjectorInfo { get; set; } = new List<ClsProjectorInfo>();
        public List<ClsProjectorInfo> CurrentLstProjectorInfo { get; set; } = new List<ClsProjectorInfo>();
        public string ParentID { get; set; } = string.Empty;
        public string ParentName { get; set; } = string.Empty;
        public int Level { get; set; }
    }

    /// <summary>tracert で見つかった中継ホストと、その先の機器アドレス</summary>
    public class RouteGroupInfo
    {
        public string HostName { get; set; } = string.Empty;
        public string HostIP { get; set; } = string.Empty;
        public string ParentHostName { get; set; } = string.Empty;
        public string ParentHostIP { get; set; } = string.Empty;
        public List<string> lstPJ { get; set; } = new List<string>();
    }

    /// <summary>構成図 JSON の子ノード</summary>
    public class NetworkDiagJsonBase
    {
        public string Type { get; set; } = string.Empty;
        public string Id { get; set; } = string.Empty;
        public string IPAddress { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public int Level { get; set; }
        public string DevStatus { get; set; } = string.Empty;
        public string DevMessage { get; set; } = string.Empty;
        public string LineStatus { get; set; } = string.Empty;
        public string LineMessage { get; set; } = string.Empty;
    }

    /// <summary>構成図 JSON のノード（子ノードの一覧つき）</summary>
    public class NetworkDiagJson
    {
        public string Type { get; set; } = string.Empty;
        public string Id { get; set; } = string.Empty;
        public string IPAddress { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string SubName { get; set; } = string.Empty;
        public int Level { get; set; }
        public string DevStatus { get; set; } = string.Empty;
        public string DevMessages { get; set; } = string.Empty;
        public string LineStatus { get; set; } = string.Empty;
        public string LineMessages { get; set; } = string.Empty;
        public List<NetworkDiagJsonBase> SubDevice { get; set; } = new List<NetworkDiagJsonBase>();
    }
}
