/*
 * Holds one device's identity and capability snapshot: model, serial number, IP address, main, sub
 * and network versions, and two free-text memos. It also has three flags for the operating-mode,
 * power-save and long-life settings, and a refresh timestamp.
 */
using System;

namespace PJAWDataList
{
    /// <summary>
    /// Versions and memos are stored as received strings, so nothing is parsed here;
    /// SupportPartsType starts at 0 and the capability flags start false until a refresh sets them.
    /// </summary>
    [Serializable]
    public class DeviceBaseData
    {
        /// <summary>Listのデータが最後に更新された日付</summary>
        public DateTime LastUpdateDate { get; set; }

        /// <summary>機種名称</summary>
        public string ModelName { get; set; }
        /// <summary>本体製造番号</summary>
        public string SerialNumber { get; set; }

        /// <summary>IPアドレス</summary>
        public string IpAddress { get; set; }

        /// <summary>メインバージョン</summary>
        public string MainVersion { get; set; }
        /// <summary>サブバージョン</summary>
        public string SubVersion { get; set; }
        /// <summary>ネットワークバージョン</summary>
        public string NetworkVersion { get; set; }

        /// <summary>任意文字列1(64バイト)</summary>
        public string Memo1 { get; set; }

        /// <summary>任意文字列2(64バイト)</summary>
        public string Memo2 { get; set; }

        /// <summary>メーカ名</summary>
        public string Manufacturer { get; set; }

        /// <summary>運転モード機能設定の存在</summary>
        public bool IsOperatingMode { get; set; }

        /// <summary>パワーセーブ機能設定の存在</summary>
        public bool IsPowerReductionSetting { get; set; }

        /// <summary>長寿命設定の存在</summary>
        public bool IsLongLifeSetting { get; set; }

        /// <summary>機器別パーツ定義情報</summary>
        public Int32 SupportPartsType { get; set; } = 0;
    }
}
