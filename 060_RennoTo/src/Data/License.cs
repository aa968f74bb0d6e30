/*
 * Describes one license entry for sending: its type number and name, its status, and its start and
 * end dates kept as strings.
 */
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// １つのライセンス情報の構造
    /// </summary>
    [Serializable]
    public sealed class License : DataForSendBase<License>
    {
        public License(int type, string typeName, int status, string startDate, string endDate)
        {
            Type = type;
            TypeName = typeName;
            Status = status;
            StartDate = startDate;
            EndDate = endDate;
        }


        /// <summary> ライセンス種別番号 </summary>
        [JsonPropertyName("Type")]
        public int Type { get; }

        /// <summary> ライセンス種別名 </summary>
        [JsonPropertyName("TypeName")]
        public string TypeName { get; }

        /// <summary> ライセンス状態 </summary>
        [JsonPropertyName("Status")]
        public int Status { get; }

        /// <summary> 作成日 </summary>
        [JsonPropertyName("StartDate")]
        public string StartDate { get; }

        /// <summary> 終了日 </summary>
        [JsonPropertyName("EndDate")]
        public string EndDate { get; }

        /// <summary>
        /// Compares all five fields, with strings compared ordinally; other is dereferenced
        /// directly and must not be null.
        /// </summary>
        public override bool EqualsCore(License? other)
        {
            return Type == other.Type
                && TypeName == other.TypeName
                && Status == other.Status
                && StartDate == other.StartDate
                && EndDate == other.EndDate;
        }
    }
}
