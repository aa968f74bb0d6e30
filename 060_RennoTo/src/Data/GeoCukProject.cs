/*
 * Describes one Geo-CUK project for sending: its name, last result and time, target, adjustment
 * items, mode and two integer combination lists. The constructor copies both sequences into
 * arrays, replacing null with an empty array. EqualsCore compares every field and checks the
 * arrays element by element. IsInvalidObject lets the project list skip placeholder entries.
 */
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// Geo-CUKプロジェクトの送信データ
    /// </summary>
    [Serializable]
    public class GeoCukProject : DataForSendBase<GeoCukProject>
    {
        public GeoCukProject(string name, string lastResult, string lastTime, int target, int adjustmentItems, IEnumerable<int> recalibComb, IEnumerable<int> chkMisalignComb, int mode)
        {
            Name = name;
            LastResult = lastResult;
            LastTime = lastTime;
            Target = target;
            AdjustmentItems = adjustmentItems;
            // ToArray takes a snapshot, so later changes to the caller's sequence do not affect
            // this object.
            RecalibComb = recalibComb is null ? [] : recalibComb.ToArray();
            ChkMisalignComb = chkMisalignComb is null ? [] : chkMisalignComb.ToArray();
            Mode = mode;
        }

        /// <summary> プロジェクトファイル名 </summary>
        [JsonPropertyName("Name")]
        public string Name { get; }

        /// <summary> プロジェクトファイルの結果 </summary>
        [JsonPropertyName("LastResult")]
        public string LastResult { get; }

        /// <summary> プロジェクトファイルの日時 </summary>
        [JsonPropertyName("LastTime")]
        public string LastTime { get; }

        /// <summary> ターゲット </summary>
        [JsonPropertyName("Target")]
        public int Target { get; }

        /// <summary> 補正項目 </summary>
        [JsonPropertyName("AdjustmentItems")]
        public int AdjustmentItems { get; }

        /// <summary> 再校正の組み合わせ </summary>
        [JsonPropertyName("RecalibComb")]
        public int[] RecalibComb { get; }

        /// <summary> 位置ずれチェックの組み合わせ </summary>
        [JsonPropertyName("ChkMisalignComb")]
        public int[] ChkMisalignComb { get; }

        /// <summary> 処理モード </summary>
        [JsonPropertyName("Mode")]
        public int Mode { get; }

        /// <summary>
        /// Order matters in the arrays: RecalibComb {1, 2} and {2, 1} make two projects unequal.
        /// </summary>
        public override bool EqualsCore(GeoCukProject data)
        {
            return Name == data.Name
                && LastResult == data.LastResult
                && LastTime == data.LastTime
                && Target == data.Target
                && AdjustmentItems == data.AdjustmentItems
                && RecalibComb.SequenceEqual(data.RecalibComb)
                && ChkMisalignComb.SequenceEqual(data.ChkMisalignComb)
                && Mode == data.Mode;
        }

        /// <summary>
        /// Hashes only the three strings; projects equal under EqualsCore share those strings, so
        /// they also get equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return (Name, LastResult, LastTime).GetHashCode();
        }

        /// <summary>
        /// True only when the name, last result and last time are all null or empty and at least
        /// one combination array is null.
        /// </summary>
        public bool IsInvalidObject()
        {
            return string.IsNullOrEmpty(Name) &&
                string.IsNullOrEmpty(LastResult) &&
                string.IsNullOrEmpty(LastTime) &&
                (RecalibComb == null || ChkMisalignComb == null);
        }
    }
}
