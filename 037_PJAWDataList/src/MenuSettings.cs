/*
 * Captures a device's menu values: picture mode, dynamic contrast, input, operating mode, light
 * output, brightness control, maximum light output, run-time measurement and two light-source
 * operating times, with a refresh timestamp.
 */
using System;

namespace PJAWDataList
{
    /// <summary>
    /// Every setting is stored as a string as read, so no range check or conversion happens here.
    /// </summary>
    [Serializable]
    public class MenuSettings
    {
        /// <summary>Listのデータが最後に更新された日付</summary>
        public DateTime LastUpdateDate { get; set; }

        /// <summary>ダイナミックコントラスト</summary>
        public string DynamicContrast { get; set; }
        /// <summary>画質モード設定</summary>
        public string PictureMode { get; set; }
        /// <summary>入力信号</summary>
        public string InputSignal { get; set; }
        /// <summary>運転モード設定</summary>
        public string OperatingMode { get; set; }
        /// <summary>出力光量設定</summary>
        public string LightOutput { get; set; }
        /// <summary>明るさ制御設定</summary>
        public string BrightnessControl { get; set; }
        /// <summary>最大光量設定</summary>
        public string MaxLightOutput { get; set; }
        /// <summary>時間計測設定</summary>
        public string SetRunTime { get; set; }
        /// <summary>光源動作時間</summary>
        public string LightOpeTime1 { get; set; }
        /// <summary>光源動作時間</summary>
        public string LightOpeTime2 { get; set; }
    }
}
