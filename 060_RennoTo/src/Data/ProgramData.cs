/*
 * Builds the JSON message that reports a gateway file's path and size. ProgramDataForSend creates
 * a HeaderDataForSending when it is constructed, copies its version, location ID, send time and
 * location info into its own public properties, and attaches the GatewayData; ToJson then
 * serializes the result. Because the header is built per instance, each message carries the time
 * the object was created, not the time ToJson runs.
 */
using System.Text.Encodings.Web;
using System.Text.Json.Serialization;
using System.Text.Json;
using System.Text.Unicode;
using System;

namespace RennoTo.Data
{
    /// <summary>
    /// Gatewayの接続状態データ
    /// </summary>
    [Serializable]
    public sealed class GatewayData
    {
        /// <summary>
        /// ファイルパス
        /// </summary>
        [JsonPropertyName(nameof(FilePath))]
        public string FilePath { get; }

        /// <summary>
        /// ファイルサイズ
        /// </summary>
        [JsonPropertyName(nameof(FileSize))]
        public long FileSize { get; }

        public GatewayData(string filePath, long fileSize)
        {
            FilePath = filePath;
            FileSize = fileSize;
        }
    }

    public sealed class HeaderDataForSending
    {
        /// <summary>
        /// JSONデータ構造仕様のバージョン
        /// </summary>
        public const string JSON_DATA_STRUCTURE_SPECIFICATION_VERSION = "1.02";

        /// <summary>
        /// バージョン
        /// </summary>
        public string Version { get; } = JSON_DATA_STRUCTURE_SPECIFICATION_VERSION;

        public HeaderDataForSending()
        {
            // Location values come from ServerInfoCache; an empty LocationInfo is stored as null
            // so that it is left out of the JSON.
            var serverInfo = ServerInfoCache.GetData();
            LocationID = serverInfo.LocationId;
            LocationInfo =
                string.IsNullOrEmpty(serverInfo.LocationInfo) ? null : serverInfo.LocationInfo;
            // Uses local time, taken once when the header is created.
            InformationDateTime = Helper.DateTimeHelper.ToForSendValue(DateTime.Now);
        }

        /// <summary>
        /// サーバー情報Hash値
        /// </summary>
        public string LocationID { get; }
        /// <summary>
        /// 送信日時
        /// </summary>
        public string InformationDateTime { get; }
        /// <summary>
        /// 拠点情報
        /// </summary>
        public string LocationInfo { get; }
    }

    /// <summary>
    /// プログラムから送信するデータのフォーマット
    /// </summary>
    [Serializable]
    public sealed class ProgramDataForSend
    {
        /// <summary>
        /// プログラムから送信するデータのフォーマット
        /// </summary>
        /// <param name="gatewayData">接続情報</param>
        public ProgramDataForSend(
            GatewayData gatewayData)
        {
            // The _headerData field initializer runs before this constructor body, so the header
            // is already filled when these values are copied.
            Version = _headerData.Version;
            LocationID = _headerData.LocationID;
            InformationDateTime = _headerData.InformationDateTime;
            LocationInfo = _headerData.LocationInfo;

            GatewayData = gatewayData;
        }

        #region Json属性値
        /// <summary>
        /// バージョン
        /// </summary>
        [JsonPropertyName(nameof(Version))]
        public string Version { get; }
        /// <summary>
        /// サーバー情報Hash値
        /// </summary>
        [JsonPropertyName(nameof(LocationID))]
        public string LocationID { get; }
        /// <summary>
        /// 送信日時
        /// </summary>
        [JsonPropertyName(nameof(InformationDateTime))]
        public string InformationDateTime { get; }

        /// <summary>
        /// 拠点情報
        /// </summary>
        [JsonPropertyName(nameof(LocationInfo))]
        public string LocationInfo { get; }

        /// <summary>
        /// Gatewayの接続状態データ
        /// </summary>
        [JsonPropertyName(nameof(GatewayData))]
        public GatewayData GatewayData { get; }
        #endregion

        /// <summary>
        /// インスタンスのJSON文字列を返します
        /// </summary>
        /// <returns></returns>
        public string ToJson()
        {
            // All Unicode ranges are allowed so text such as Japanese is written unescaped, null
            // properties are omitted, and the output is indented.
            JsonSerializerOptions option = new JsonSerializerOptions
            {
                Encoder = JavaScriptEncoder.Create(UnicodeRanges.All),
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                WriteIndented = true
            };

            return JsonSerializer.Serialize(this, option);
        }

        /// <summary>
        /// This field is private and marked NonSerialized, and System.Text.Json writes only public
        /// properties, so the header reaches the JSON through the copied properties.
        /// </summary>
        [NonSerialized]
        private readonly HeaderDataForSending _headerData
            = new HeaderDataForSending();
    }
}
