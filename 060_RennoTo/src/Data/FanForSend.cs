/*
 * Builds JSON-ready snapshots of a device's cooling fan parts from either of two source models and
 * works out which parts changed since the last send. Each constructor converts the device ID and
 * timestamp through helpers and turns each kept source part into a FanPartsForSend, whose
 * constructor rewrites a single comma in the thresholds as a dot. GetDiffData matches the latest
 * and the sent lists by DeviceId and, for devices already sent, uses DeepCopy so sent parts can be
 * removed from a copy without touching the latest snapshot.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// Web配信送信用の冷却ファン情報
    /// </summary>
    [Serializable]
    public sealed class FanForSend : DataForSendBase<FanForSend>
    {
        /// <summary>
        /// 冷却ファン部品リスト
        /// </summary>
        [JsonPropertyName("FanParts")]
        public List<FanPartsForSend> FanParts { get; } = new List<FanPartsForSend>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FanForSend(TALTEREL.RemoteInterface.Data.RemoteProjectorInfo projectorInfo)
        {
            // 送信用データに詰め替える
            DeviceId = Helper.GuidHelper.ToForSendValue(projectorInfo.Id);
            LastUpdateDate = Helper.DateTimeHelper.ToForSendValue(projectorInfo.LastUpdateDate);
            // Every remote part is converted with none skipped; enum and numeric fields become
            // ints through Convert.ToInt32, and f.Voltage is passed straight through without the
            // comma rewrite done in the other constructor.
            projectorInfo.FanParts.ForEach(f => FanParts.Add(new FanPartsForSend(
                f.PartsId,
                f.Name,
                f.Voltage,
                f.Threshold.Warning,
                f.Threshold.Error,
                Convert.ToInt32(f.Status),
                Convert.ToInt32(f.Rpm),
                Convert.ToInt32(f.FanPartsType),
                Convert.ToInt32(f.TargetRpm))));
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FanForSend(Guid id, PJAWDataList.Fan info)
        {
            // 送信用データに詰め替える
            DeviceId = Helper.GuidHelper.ToForSendValue(id);
            LastUpdateDate = Helper.DateTimeHelper.ToForSendValue(info.LastUpdateDate);
            // Parts whose PartsId is null are dropped, so the sent list can be shorter than
            // info.FanParts.
            foreach (var f in info.FanParts)
            {
                // 本来あり得ないが現場の要望で隙間なく送ることとなった為処理を追加
                if ((f.PartsId == null)) { continue; }
                // Voltageはメール設定で任意なカンマが小数点としていれることになったため、ドット区切りに変更
                string _voltage = Convert.ToString(f.Voltage, new CultureInfo("ja-JP"));
                // カンマがあれば小数点区切りに変更する
                if (_voltage.IndexOf(",") >= 0)
                {
                    // Example: "12,5" splits into "12" and "5" and becomes "12.5"; "1,2,3" splits
                    // into three pieces and is left as it was.
                    string[] _vol = _voltage.Split(',');
                    // カンマが１つあれば小数点区切りにして文字列に直す
                    if (_vol.Length == 2)
                    {
                        _voltage = $"{_vol[0]}.{_vol[1]}";
                    }
                }
                // Unlike the remote-model constructor, Status, Rpm, FanPartsType and TargetRpm are
                // passed on without Convert.ToInt32.
                FanPartsForSend f_for_send = new(
                    f.PartsId,
                    f.Name,
                    _voltage,
                    f.WarningThreshold,
                    f.ErrorThreshold,
                    f.Status,
                    f.Rpm,
                    f.FanPartsType,
                    f.TargetRpm);
                FanParts.Add(f_for_send);
            }
        }

        /// <summary>
        /// コピー用コンストラクタ
        /// </summary>
        private FanForSend(FanForSend source)
        {
            // Copies the converted strings and fills a new list with the same FanPartsForSend
            // objects; only the list is new, so removing items from the copy leaves the source's
            // list as it was.
            DeviceId = source.DeviceId;
            LastUpdateDate = source.LastUpdateDate;
            FanParts.AddRange(source.FanParts);
        }

        /// <summary>
        /// 装置ID（GUID）
        /// </summary>
        [JsonPropertyName("DeviceId")]
        public string DeviceId { get; }

        /// <summary>
        /// 最終更新日（世界標準時）
        /// </summary>
        [JsonPropertyName("LastUpdateDate")]
        public string LastUpdateDate { get; }

        /// <summary>
        /// 同型比較
        /// </summary>
        /// <param name="data"> 比較相手 </param>
        public override bool EqualsCore(FanForSend data)
        {
            // LastUpdateDate is not compared, and FanParts must match element by element in the
            // same order, so a reordered but otherwise identical list counts as a change.
            if (data == null) { return false; }
            if (DeviceId != data.DeviceId) { return false; }
            if (!FanParts.SequenceEqual(data.FanParts)) { return false; }
            return true;
        }
        /// <summary>
        /// 差分データ取得処理
        /// </summary>
        /// <param name="latestData"> 最新データ </param>
        /// <param name="lastData"> 送信済みデータ </param>
        public static List<FanForSend> GetDiffData(IReadOnlyList<FanForSend> latestData, IReadOnlyList<FanForSend> lastData)
        {
            // 最新データと送信済みデータが全く同じ場合は差分なし
            if (latestData.SequenceEqual(lastData)) { return(null); }
            // 送信対象の差分リストを作成し、戻り値で返却する準備
            List<FanForSend> diff = new();
            // Each latest entry with parts yields one trimmed copy for every sent entry with the
            // same DeviceId that differs, or the whole entry when its DeviceId was never sent.
            // Example: latest device A has p1 and p2 with a new Rpm, sent A had p1 and the old p2;
            // the copy keeps only the new p2.
            foreach(FanForSend latest in latestData)
            {
                // 最新データが壊れていると空となるのでスキップする
                if (latest.FanParts.Count == 0) { continue; }
                // DeviceIdが同じ前回送信データに含まれる冷却ファン部品を除いた最新データを差分リストに追加する
                foreach (FanForSend last in lastData)
                {
                    if (latest.DeviceId != last.DeviceId) { continue; }
                    // A sent snapshot for which latest == last holds adds nothing for that pair.
                    if (latest == last) { continue; }
                    // Works on a copy so the RemoveAll below cannot shrink the latest snapshot,
                    // which the caller's list still holds.
                    FanForSend diff_data = latest.DeepCopy();
                    // 個別のデータを除去
                    diff_data.FanParts.RemoveAll(item => last.FanParts.Contains(item));
                    // The copy is added even when RemoveAll has emptied its part list.
                    diff.Add(diff_data);
                }
                // 前回送信データに、DeviceIdが存在していない場合は差分リストに追加する
                if (!lastData.Any(d => d.DeviceId == latest.DeviceId)) { diff.Add(latest); }
            }
            // An empty diff is returned as null, the same value as the no-change case at the top,
            // so callers test for null rather than for an empty list.
            if (diff.Count == 0) { return (null); }
            return (diff);
        }

        /// <summary>
        /// DeepCopy
        /// </summary>
        /// <returns></returns>
        public FanForSend DeepCopy()
        {
            // 部品情報は不変なので、リストを複製すれば十分
            return new FanForSend(this);
        }
    }

    /// <summary>
    /// Web配信送信用の冷却ファンの部品情報
    /// </summary>
    [Serializable]
    public sealed class FanPartsForSend : DataForSendBase<FanPartsForSend>
    {
        /// <summary>
        /// Leaves every property at its default: strings null and numbers zero.
        /// </summary>
        public FanPartsForSend() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FanPartsForSend(
            string partsId,
            string name,
            string voltage, 
            double warningThreshold,
            double errorThreshold,
            int status,
            int rpm,
            int fanPartsType,
            int targetRpm)
        {
            // Warning/Errorはメール設定で任意なカンマが小数点としていれることになったため、ドット区切りに変更
            string warning = Convert.ToString(warningThreshold, new CultureInfo("ja-JP"));
            // カンマがあれば小数点区切りに変更する
            if (warning.IndexOf(",") >= 0)
            {
                // Same rewrite as for Voltage: threshold text "2,5" becomes "2.5", and text with
                // more than one comma is kept unchanged.
                string[] war = warning.Split(',');
                // カンマが１つあれば小数点区切りにして文字列に直す
                if (war.Length == 2)
                {
                    warning = $"{war[0]}.{war[1]}";
                }
            }
            // Warning/Errorはメール設定で任意なカンマが小数点としていれることになったため、ドット区切りに変更
            string error = Convert.ToString(errorThreshold, new CultureInfo("ja-JP"));
            // カンマがあれば小数点区切りに変更する
            if ((error).IndexOf(",") >= 0)
            {
                string[] err = error.Split(',');
                // カンマが１つあれば小数点区切りにして文字列に直す
                if (err.Length == 2)
                {
                    error = $"{err[0]}.{err[1]}";
                }
            }

            // 送信用データに詰め替える
            PartsId = Helper.IdHelper.FormatPartId(partsId);
            Name = name;
            Voltage = voltage;
            // Both thresholds are stored as text, so comparing two parts compares their formatted
            // strings, not numbers.
            WarningThreshold = warning;
            ErrorThreshold = error;
            Status = status;
            Rpm = rpm;
            FanPartsType = fanPartsType;
            TargetRpm = targetRpm;
        }

        /// <summary>
        /// 部品ID
        /// </summary>
        [JsonPropertyName("PartsId")]
        public string PartsId { get; }

        /// <summary>
        /// 名前
        /// </summary>
        [JsonPropertyName("Name")]
        public string Name { get; }

        /// <summary>
        /// 電圧
        /// </summary>
        [JsonPropertyName("Voltage")]
        public string Voltage { get; }

        /// <summary>
        /// 警告しきい値
        /// </summary>
        [JsonPropertyName("WarningThreshold")]
        public string WarningThreshold { get; }

        /// <summary>
        /// エラーしきい値
        /// </summary>
        [JsonPropertyName("ErrorThreshold")]
        public string ErrorThreshold { get; }

        /// <summary>
        /// 冷却ファンの部品のステータス
        /// </summary>
        [JsonPropertyName("Status")]
        public int Status { get; }

        /// <summary>
        /// 現在の回転数[rpm]
        /// </summary>
        [JsonPropertyName("Rpm")]
        public int Rpm { get; }

        /// <summary>
        /// 冷却ファン部品の種類
        /// </summary>
        [JsonPropertyName("FanPartsType")]
        public int FanPartsType { get; }

        /// <summary>
        /// 目標回転数[rpm]
        /// </summary>
        [JsonPropertyName("TargetRpm")]
        public int TargetRpm { get; }

        /// <summary>
        /// 同型比較
        /// </summary>
        /// <param name="data"> 比較相手 </param>
        public override bool EqualsCore(FanPartsForSend data)
        {
            // Compares all nine properties in order and returns false at the first difference;
            // voltage and thresholds are compared as text.
            if (PartsId != data.PartsId) { return false; }
            if (Name != data.Name) { return false; }
            if (Voltage != data.Voltage) { return false; }
            if (WarningThreshold != data.WarningThreshold) { return false; }
            if (ErrorThreshold != data.ErrorThreshold) { return false; }
            if (Status != data.Status) { return false; }
            if (Rpm != data.Rpm) { return false; }
            if (FanPartsType != data.FanPartsType) { return false; }
            if (TargetRpm != data.TargetRpm) { return false; }
            return true;
        }
    }
}
