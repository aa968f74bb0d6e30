using System.Collections.Generic;

namespace BRIROREN
{
    // Requests and JSON replies of the projector's network diagnosis CGIs (network_info.cgi,
    // wired_lan_status.cgi, wireless_lan_status.cgi) and of push_notice_setting.cgi, read with
    // DataContractJsonSerializer; member names are the JSON keys.

    /// <summary>network_info.cgi の request パラメータ</summary>
    public class NetworkDiagRequestSetting
    {
        public string request = string.Empty;
    }

    /// <summary>パケットキャプチャ開始パラメータ</summary>
    public class CaputureParam
    {
        public string host = string.Empty;
        public string pj_port = string.Empty;
        public string protocol = string.Empty;
        public string count = string.Empty;
        public string timeout = string.Empty;
    }

    /// <summary>パケットログ取得対象ホスト</summary>
    public class TargetHost
    {
        public string host = string.Empty;
    }

    /// <summary>応答の共通部</summary>
    public class NetworkDiagResponseBase
    {
        public string ret;
        public string msg;
    }

    /// <summary>request=session の応答</summary>
    public class NetworkDiagSessionResponse : NetworkDiagResponseBase
    {
        public string version;
        public NetworkDiagSessionInfo PJLink;
        public NetworkDiagSessionInfo MIS;
    }

    /// <summary>ポートごとのセッション情報</summary>
    public class NetworkDiagSessionInfo
    {
        public string port_no;
        public string connection_max;
        public NetworkDiagConnection[] connection;
    }

    /// <summary>接続中のセッション</summary>
    public class NetworkDiagConnection
    {
        public string foreign;
        public string state;
    }

    /// <summary>request=port_state の応答</summary>
    public class NetworkDiagPortStateResponse : NetworkDiagResponseBase
    {
        public string version;
        public NetworkDiagOpenPortList open_port_list;
    }

    /// <summary>開いているポート</summary>
    public class NetworkDiagOpenPortList
    {
        public string[] tcp;
        public string[] udp;
    }

    /// <summary>request=packet_log の応答</summary>
    public class NetworkDiagPacketLogResponse : NetworkDiagResponseBase
    {
        public string version;
        public NetworkDiagPacketLog[] packet_log;
    }

    /// <summary>パケットログ1行</summary>
    public class NetworkDiagPacketLog
    {
        public string time;
        public string src;
        public string dst;
        public string method;
        public string note;
    }

    /// <summary>request=packet_capture_* の応答</summary>
    public class NetworkDiagPacketCaptureResponse : NetworkDiagResponseBase
    {
        public string version;
    }

    /// <summary>wired_lan_status.cgi の応答</summary>
    public class NetworkDiagWiredStatusResponse : NetworkDiagResponseBase
    {
        public NetworkDiagLanStatus wired_lan;
    }

    /// <summary>wireless_lan_status.cgi の応答</summary>
    public class NetworkDiagWirelessStatusResponse : NetworkDiagResponseBase
    {
        public NetworkDiagLanStatus wireless_lan;
    }

    /// <summary>LAN インターフェースの状態</summary>
    public class NetworkDiagLanStatus
    {
        public string MAC_address;
        public NetworkDiagPacketsInfo packets_info;
    }

    /// <summary>送受信パケット数</summary>
    public class NetworkDiagPacketsInfo
    {
        public string collisions;
        public NetworkDiagPacketCount RX;
        public NetworkDiagPacketCount TX;
    }

    /// <summary>一方向のパケットカウンタ</summary>
    public class NetworkDiagPacketCount
    {
        public string packets;
        public string errors;
        public string dropped;
        public string overruns;
        public string frame;
        public string carrier;
    }

    /// <summary>プッシュ通知の設定（push_notice_setting.cgi）</summary>
    public class PushNoticeSetting
    {
        public string push_notice_no;
        public string push_notice_flag;
        public string push_notice_ip_address;
        public string push_notice_port_no;
    }

    /// <summary>push_notice_setting.cgi の GET 応答</summary>
    public class PushNoticeResponse
    {
        public string push_notice_max_no;
        public PushNoticeSetting push_notice_info;
    }

    /// <summary>push_notice_setting.cgi の POST 応答</summary>
    public class PushNoticeSettingResponse
    {
        public string ret;
    }
}
