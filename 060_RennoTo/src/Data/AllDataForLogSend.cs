/*
 * Builds the JSON body for sending a log file: header values copied from a fresh
 * HeaderDataForSending, plus one LogData entry describing the file. The constructor also repairs
 * the location ID. A static backup remembers the last real ID, or is filled from ServerInfoCache,
 * and it replaces the empty-GUID default when the header has none. ToJson serializes the result
 * with indentation, unescaped Unicode and null properties left out.
 */
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Unicode;

namespace RennoTo.Data
{
    /// <summary>
    /// ログ送信用Jsonのデータ部
    /// </summary>
    [Serializable]
    public class AllDataForLogSend
    {
        public AllDataForLogSend(LogData logData)
        {
            Version = _headerData.Version;
            LocationID = _headerData.LocationID;
            InformationDateTime = _headerData.InformationDateTime;
            LocationInfo = _headerData.LocationInfo;
            LogData = logData;

            // The braced form of Guid.Empty marks a location ID that the header could not supply.
            var defaultId = Guid.Empty.ToString("B");
            // The server cache is read only when the header has no real ID and no backup exists
            // yet; once the backup is set, later instances reuse it.
            if (_headerData.LocationID == defaultId && _backupLocationID == string.Empty)
            {
                _backupLocationID = ServerInfoCache.GetData().LocationId;
            }

            if (LocationID == defaultId)
            {
                // If neither the header nor the cache produced an ID, the default value is sent
                // unchanged.
                if (_backupLocationID != string.Empty)
                {
                    LocationID = _backupLocationID;
                }
            }
            else
            {
                // A real header ID refreshes the shared backup, so later instances without one
                // fall back to it.
                _backupLocationID = LocationID;
            }
        }

        /// <summary> Json バージョン </summary>
        [JsonPropertyName("Version")]
        public string Version { get; }
        /// <summary> ロケーションＩＤ </summary>
        [JsonPropertyName("LocationID")]
        public string LocationID { get; }
        /// <summary> 情報収集日時 </summary>
        [JsonPropertyName("InformationDateTime")]
        public string InformationDateTime { get; }
        /// <summary> ロケーション情報 </summary>
        [JsonPropertyName("LocationInfo")]
        public string LocationInfo { get; }
        /// <summary> ログファイル </summary>
        [JsonPropertyName("LogData")]
        public LogData LogData { get; set; }

        [NonSerialized]
        private readonly HeaderDataForSending _headerData = new();

        /// <summary>
        /// Static, so the remembered ID is shared by every instance in the process.
        /// </summary>
        private static string _backupLocationID = string.Empty;

        /// <summary>
        /// Jsonの文字列を返却
        /// </summary>
        /// <returns>Json文字列</returns>
        public string ToJson()
        {
            JsonSerializerOptions options = new JsonSerializerOptions
            {
                Encoder = JavaScriptEncoder.Create(UnicodeRanges.All),
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                WriteIndented = true
            };

            return JsonSerializer.Serialize(this, options);
        }
    }

    /// <summary>
    /// ログ送信用データ
    /// </summary>
    [Serializable]
    public class LogData
    {
        /// <summary> ログファイルのパス情報 </summary>
        [JsonPropertyName("LogFilePath")]
        public string LogFilePath { get; }

        /// <summary> ログファイルのサイズ </summary>
        [JsonPropertyName("LogFileSize")]
        public long LogFileSize { get; }

        /// <summary> ログの種類 </summary>
        [JsonPropertyName("Category")]
        public LogDataCategory Category { get; }

        /// <summary>
        /// ログファイルのパス情報とサイズ情報で初期化
        /// </summary>
        public LogData(string logFilePath, long logFileSize, LogDataCategory category)
        {
            LogFilePath = logFilePath;
            LogFileSize = logFileSize;
            Category = category;
        }
    }
}
