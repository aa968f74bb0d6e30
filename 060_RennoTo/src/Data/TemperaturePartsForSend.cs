/*
 * Converts one temperature part into strings ready to send. The part id goes through IdHelper, the
 * name and readings are copied, and the warning and error thresholds become text with a single
 * decimal comma rewritten as a period. EqualsCore compares all six values; TempForSend relies on
 * this to find unchanged parts.
 */
using System;
using System.Globalization;
using RennoTo.Helper;
using TALTEREL.RemoteInterface.Data;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// 温度部品情報
    /// </summary>
    [Serializable]
    public sealed class TemperaturePartsForSend : DataForSendBase<TemperaturePartsForSend>
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="temperatureParts">温度部品情報</param>
        public TemperaturePartsForSend(TemperatureParts temperatureParts)
        {
            // The threshold is formatted with the ja-JP culture. Text with exactly one comma is
            // treated as a decimal comma, so "45,5" becomes "45.5". "1,234,5" splits into three
            // pieces and is left unchanged.
            string warnThreshold = Convert.ToString(temperatureParts.Threshold.Warning, new CultureInfo("ja-JP"));
            if (warnThreshold.IndexOf(",") >= 0)
            {
                string[] array = warnThreshold.Split(',');
                if (array.Length == 2)
                {
                    warnThreshold = string.Format("{0}.{1}", array[0], array[1]);
                }
            }
            // The error threshold follows the same one-comma rule as the warning threshold.
            string errThreshold = Convert.ToString(temperatureParts.Threshold.Error, new CultureInfo("ja-JP"));
            if (errThreshold.IndexOf(",") >= 0)
            {
                string[] array = errThreshold.Split(',');
                if (array.Length == 2)
                {
                    errThreshold = string.Format("{0}.{1}", array[0], array[1]);
                }
            }
            // Equality below uses this formatted id, not the raw PartsId.
            PartsId = IdHelper.FormatPartId(temperatureParts.PartsId);
            Name = temperatureParts.Name;
            TemperatureC = temperatureParts.TemperatureC;
            TemperatureF = temperatureParts.TemperatureF;
            WarningThreshold = warnThreshold;
            ErrorThreshold = errThreshold;
        }

        /// <summary>部品ID</summary>
        [JsonPropertyName(@"PartsId")]
        public string PartsId { get; }

        /// <summary>部品名</summary>
        [JsonPropertyName(@"Name")]
        public string Name { get; }

        /// <summary>温度[℃]</summary>
        [JsonPropertyName(@"TemperatureC")]
        public string TemperatureC { get; }

        /// <summary>温度[℉]</summary>
        [JsonPropertyName(@"TemperatureF")]
        public string TemperatureF { get; }

        /// <summary>警告閾値</summary>
        [JsonPropertyName(@"WarningThreshold")]
        public string WarningThreshold { get; }

        /// <summary>異常閾値</summary>
        [JsonPropertyName(@"ErrorThreshold")]
        public string ErrorThreshold { get; }

        /// <summary>
        /// 温度部品情報クラスの内容比較
        /// </summary>
        /// <param name="data">比較対象クラスの値</param>
        public override bool EqualsCore(TemperaturePartsForSend data)
        {
            if (data == null)
            {
                return false;
            }

            // Every field takes part, so a change in one reading makes TempForSend.GetDiffData
            // treat the part as changed and send it again.
            return
                PartsId == data.PartsId
                && Name == data.Name
                && TemperatureC == data.TemperatureC
                && TemperatureF == data.TemperatureF
                && WarningThreshold == data.WarningThreshold
                && ErrorThreshold == data.ErrorThreshold;
        }
    }
}
