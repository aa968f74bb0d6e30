/*
 * Carries the gateway configuration sent upstream: the status polling interval, the keep-alive
 * interval and the remote control flag, copied from Settings at construction. GetDiffData returns
 * the whole object when those values differ from the last send and null otherwise, so the
 * configuration is resent only after a change.
 */
using RennoTo.Config;
using System;
using System.Reflection;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// GWコンフィグデータ
    /// </summary>
    [Serializable]
    public sealed class GWConfigData
        : DataForSendBase<GWConfigData>
    {
        /// <summary>
        /// インスタンスを生成します。
        /// </summary>
        /// <param name="settings"></param>
        public GWConfigData(
            Settings settings)
        {
            // The version is sent as the fixed text "---"; it does not come from Settings.
            ApplicationVersion = "---";
            IntervalOfGettingStatus = settings.IntervalOfGettingStatus;
            KeepAliveInterval = settings.KeepAliveInterval;
            AllowControl = settings.AllowControl;
        }



        // ------------------------------------------
        // Json属性定義
        // ------------------------------------------

        /// <summary>
        /// アプリケーションバージョンを取得します。
        /// </summary>
        [JsonPropertyName(nameof(ApplicationVersion))]
        public string ApplicationVersion { get; }

        /// <summary>
        /// 機器リストの取得間隔を取得します。
        /// </summary>
        [JsonPropertyName(nameof(IntervalOfGettingStatus))]
        public int IntervalOfGettingStatus { get; }

        /// <summary>
        /// 接続維持間隔を取得します。
        /// </summary>
        [JsonPropertyName(nameof(KeepAliveInterval))]
        public int KeepAliveInterval { get; }

        /// <summary>
        /// Remote制御フラグを取得します。
        /// </summary>
        [JsonPropertyName(nameof(AllowControl))]
        public bool AllowControl { get; }

        /// <summary>
        /// コンフィグ情報データの差分データを返却する
        /// </summary>
        /// <param name="latestData"></param>
        /// <param name="lastSendData"></param>
        /// <returns></returns>
        public static GWConfigData GetDiffData(GWConfigData latestData, GWConfigData lastSendData)
        {
            // Sends the full configuration rather than single changed fields; a null result means
            // nothing to send.
            if (latestData != lastSendData)
            {
                return latestData;
            }
            return null;
        }

        // ------------------------------------------
        // DataForSendBase メソッド
        // ------------------------------------------

        /// <summary>
        /// データの内容が一致するかを比較します。
        /// </summary>
        /// <param name="data">比較対象のインスタンス</param>
        /// <returns>一致する場合は True</returns>
        public override bool EqualsCore(GWConfigData data)
        {
            // ApplicationVersion is not compared, so only the three Settings values decide whether
            // a change is sent.
            return IntervalOfGettingStatus == data.IntervalOfGettingStatus &&
                KeepAliveInterval == data.KeepAliveInterval &&
                AllowControl == data.AllowControl;
        }

        private string GetVersionString()
        {
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            return $"Ver. {ver.Major}.{ver.Minor}.{ver.Build}";
        }
    }
}
