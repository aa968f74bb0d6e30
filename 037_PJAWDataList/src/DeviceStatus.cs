/*
 * Describes a device's live operating state: power and connection codes, lamp and light-source
 * settings, usage counters, USB storage figures, and two lists, one per light-source unit and one
 * of per-day lighting time. Codes such as PowerStatus, ConnectStatus and AvMuteStatus are Int32,
 * while most readings are kept as the received text. PowerStatus and PowerStatusString are
 * separate properties, so each must be set on its own to keep the code and its text matching.
 */
using System;
using System.Collections.Generic;

namespace PJAWDataList
{
    /// <summary>
    /// Both lists start empty rather than null, so a device with no lamp data yields zero entries;
    /// values such as TotalUsedTime and LightDevice1Runtime stay strings and must be parsed by
    /// whoever reads them.
    /// </summary>
    [Serializable]
    public class DeviceStatus
    {
        /// <summary>Listのデータが最後に更新された日付</summary>
        public DateTime LastUpdateDate { get; set; }

        /// <summary>電源の情報(状態) Int32</summary>
        public Int32 PowerStatus { get; set; }
        /// <summary>電源の情報(状態) 文字列</summary>
        public String PowerStatusString { get; set; }

        /// <summary>接続状態</summary>
        public Int32 ConnectStatus { get; set; }
        /// <summary>本体電源投入回数</summary>
        public string PowerOnCount { get; set; }

        /// <summary>ランプ切換</summary>
        public string LampSelect { get; set; }
        /// <summary>ランプ電力設定</summary>
        public string LampPower { get; set; }
        /// <summary>運転モード設定</summary>
        public string OperatingMode { get; set; }
        /// <summary>パワーセーブ機能設定</summary>
        public string PowerSaveMode { get; set; }
        /// <summary>長寿命設定</summary>
        public string LongLifeSetting { get; set; }

        /// <summary>AVミュート状態</summary>
        public Int32 AvMuteStatus { get; set; }
        /// <summary>累積使用時間 本体</summary>
        public string TotalUsedTime { get; set; }

        /// <summary>セルフ診断</summary>
        public string SelfDiag { get; set; }
        /// <summary>異常情報</summary>
        public string ErrorInfo { get; set; }

        /// <summary>無線</summary>
        public string WirelessSetting { get; set; }
        /// <summary>OSDメニュー設定</summary>
        public string OsdMenuSetting { get; set; }
        /// <summary>クローズドキャプション再生状態</summary>
        public string ClosedCaption { get; set; }

        /// <summary>ECO設定レベル</summary>
        public string EcoSettingLevel { get; set; }

        /// <summary>初回電源ON時からの使用時間(光源1)</summary>
        public string LightDevice1Runtime { get; set; }

        /// <summary>初回電源ON時からの使用時間(光源2)</summary>
        public string LightDevice2Runtime { get; set; }

        /// <summary>累積使用時間 No.18 光源ユニット</summary>
        public List<LampStatusInfo> LampStatus { get; set; } = new List<LampStatusInfo>();
        /// <summary>
        /// ランプの点灯時間が追加された日付とその時間を
        /// </summary>
        public List<DayUsed> DayUsed { get; set; } = new List<DayUsed>();

        /// <summary>コンテンツ再生状態</summary>
        public string Contents { get; set; }
        /// <summary>USBデバイス容量</summary>
        public string UsbCapacity { get; set; }
        /// <summary>USBデバイス使用量</summary>
        public string UsbUsedArea { get; set; }

        /// <summary>USBデバイス空き容量</summary>
        public string UsbVacantArea { get; set; }

        /// <summary>USBデバイス残量</summary>
        public string UsbCondition { get; set; }
    }
    /// <summary>
    /// One entry of lighting time added for a given day; Day is a string, so ordering or lookup by
    /// date depends on its text format, and UsedTime is the amount added for that day.
    /// </summary>
    [Serializable]
    public class DayUsed
    {
        /// <summary>準備された年月日</summary>
        public string Day { get; set; }
        /// <summary>その日がきて加算された点灯時間</summary>
        public double UsedTime { get; set; }
    }
    /// <summary>
    /// Per-lamp usage record whose two thresholds are nullable doubles, so an unset limit stays
    /// null and is not mistaken for a limit of 0.
    /// </summary>
    [Serializable]
    public class LampStatusInfo
    {
        /// <summary>ランプ名称</summary>
        public string Name { get; set; }
        /// <summary>点灯状態</summary>
        public bool IsOn { get; set; }

        /// <summary>ランプの有無</summary>
        public bool IsExist { get; set; }

        /// <summary>時間</summary>
        public double Time { get; set; }

        /// <summary>warning値</summary>
        public double? WarningThreshold { get; set; }

        /// <summary>error値</summary>
        public double? ErrorThreshold { get; set; }
    }
}
