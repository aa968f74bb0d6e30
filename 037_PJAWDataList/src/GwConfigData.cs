/*
 * Holds gateway settings: application version, Int32 timings for status fetch, keep-alive, status
 * send and startup send delay, flags for allowing control and image sending, and an unlock
 * password string.
 */
using System;

namespace PJAWDataList
{
    /// <summary>
    /// The interval and delay fields carry no unit in this class, so callers must agree on one.
    /// </summary>
    [Serializable]
    public class GwConfigData
    {
        /// <summary>アプリケーションバージョン</summary>
        public string ApplicationVersion { get; set; }

        /// <summary>ステータス取得間隔</summary>
        public Int32 IntervalOfGettingStatus { get; set; }
        /// <summary>キープアライブ間隔(執筆時点では未使用)</summary>
        public Int32 KeepAliveInterval { get; set; }
        /// <summary>ロック状態</summary>
        public bool AllowControl { get; set; }
        /// <summary>ステータス送信間隔</summary>
        public Int32 GatewayDataSendTime { get; set; }
        /// <summary>機器画像取得設定</summary>
        public bool AllowSendImage { get; set; }
        /// <summary>ロック解除パスワード</summary>
        public string UnlockPassword { get; set; }
        /// <summary>起動時通信開始遅延</summary>
        public Int32 InitialSendTime { get; set; }
    }
}
