/*
 * Collects a device's maintenance timing into JSON-ready form: whether an average daily runtime
 * can be computed, that average, and per-part used, threshold and remaining hours for replace,
 * cleaning and overhaul parts. The stored-data constructor rebuilds each part as a remote
 * PartsTimeInfo and converts it into PartsTimeInfoForSend, which extracts the ID inside
 * parentheses, reformats it and turns hour values into text in a fixed culture. The remote-model
 * constructor instead sends one fixed placeholder part per list and replaces the three part lists
 * on the maintenance object it receives. GetDiffData picks devices whose snapshot is new or has
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// Web配信送信用のメンテナンス情報
    /// </summary>
    [Serializable]
    public sealed class MainteForSend : DataForSendBase<MainteForSend>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainteForSend(Guid deviceId, DateTime lastUpdateDate, TALTEREL.RemoteInterface.Data.MaintenanceInfo maintenance)
        {
            // 送信用データに詰め替える
            DeviceId = Helper.GuidHelper.ToForSendValue(deviceId);
            LastUpdateDate = Helper.DateTimeHelper.ToForSendValue(lastUpdateDate);

            // Only these two fields are read from the passed maintenance object; its existing part
            // lists are never read.
            IsAverageRuntimeAvailable = maintenance.IsAverageRuntimeAvailable;
            AveTimePer1Day = maintenance.AveTimePer1Day;
            // One PartsTimeInfo object serves all three lists, with only PartsType changed between
            // them and every time value set to zero.
            TALTEREL.RemoteInterface.Data.PartsTimeInfo partsTimeInfoOriginal= new();
            partsTimeInfoOriginal.PartsID = "()";
            partsTimeInfoOriginal.PartsName = String.Empty;
            partsTimeInfoOriginal.PartsType = (TALTEREL.ModelInformation.PartsType)(0x201 | 0x00020000);
            partsTimeInfoOriginal.RemainTime = 0.0;
            partsTimeInfoOriginal.Threshold = 0.0;
            partsTimeInfoOriginal.UsedTime = 0.0;
            partsTimeInfoOriginal.UseReset = false;
            // The passed-in maintenance object is modified: its replace list becomes a new list
            // holding only this placeholder, and the cleaning and overhaul lists below are handled
            // the same way.
            maintenance.ReplaceParts = new();
            maintenance.ReplaceParts.Add(partsTimeInfoOriginal);
            // The send copy is made before PartsType is reassigned below, because
            // PartsTimeInfoForSend reads the type when it is constructed; the three maintenance
            // lists, by contrast, all hold the same object, which ends with the last PartsType
            // set.
            ReplaceParts.Add(new(partsTimeInfoOriginal));
            {
                partsTimeInfoOriginal.PartsType = (TALTEREL.ModelInformation.PartsType)(1 | 0x00010000);
                maintenance.CleaningParts = new();
                maintenance.CleaningParts.Add(partsTimeInfoOriginal);
                CleaningParts.Add(new(partsTimeInfoOriginal));
            }
            {
                partsTimeInfoOriginal.PartsType = (TALTEREL.ModelInformation.PartsType)(0x201 | 0x00040000);
                maintenance.OverhaulParts = new();
                maintenance.OverhaulParts.Add(partsTimeInfoOriginal);
                OverhaulParts.Add(new(partsTimeInfoOriginal));
            }
        }
        /// <summary>
        /// BvMaintenanceから変換
        /// </summary>
        /// <param name="id"></param>
        /// <param name="info"></param>
        public MainteForSend(Guid id, PJAWDataList.Maintenance info)
        {
            // 送信用データに詰め替える
            DeviceId = Helper.GuidHelper.ToForSendValue(id);
            LastUpdateDate = Helper.DateTimeHelper.ToForSendValue(info.LastUpdateDate);

            // Unlike the remote-model constructor, every part in the three stored lists is
            // converted and the source lists are left as they are.
            IsAverageRuntimeAvailable = info.IsAverageRuntimeAvailable;
            AveTimePer1Day = info.AveTimePer1Day;
            foreach (var p in info.CleaningParts)
            {
                // A new PartsTimeInfo for each part keeps the entries independent; UseReset and
                // NotifyTime are not set here.
                TALTEREL.RemoteInterface.Data.PartsTimeInfo partsTimeInfoOriginal = new();
                partsTimeInfoOriginal.PartsID = p.PartsID;
                partsTimeInfoOriginal.PartsName = p.PartsName;
                partsTimeInfoOriginal.PartsType = (TALTEREL.ModelInformation.PartsType)p.PartsType;
                partsTimeInfoOriginal.RemainTime = p.RemainTime;
                partsTimeInfoOriginal.Threshold = p.Threshold;
                partsTimeInfoOriginal.UsedTime = p.UsedTime;
                CleaningParts.Add(new(partsTimeInfoOriginal));
            }
            foreach (var p in info.ReplaceParts)
            {
                TALTEREL.RemoteInterface.Data.PartsTimeInfo partsTimeInfoOriginal = new();
                partsTimeInfoOriginal.PartsID = p.PartsID;
                partsTimeInfoOriginal.PartsName = p.PartsName;
                partsTimeInfoOriginal.PartsType = (TALTEREL.ModelInformation.PartsType)p.PartsType;
                partsTimeInfoOriginal.RemainTime = p.RemainTime;
                partsTimeInfoOriginal.Threshold = p.Threshold;
                partsTimeInfoOriginal.UsedTime = p.UsedTime;
                ReplaceParts.Add(new(partsTimeInfoOriginal));
            }
            foreach (var p in info.OverhaulParts)
            {
                TALTEREL.RemoteInterface.Data.PartsTimeInfo partsTimeInfoOriginal = new();
                partsTimeInfoOriginal.PartsID = p.PartsID;
                partsTimeInfoOriginal.PartsName = p.PartsName;
                partsTimeInfoOriginal.PartsType = (TALTEREL.ModelInformation.PartsType)p.PartsType;
                partsTimeInfoOriginal.RemainTime = p.RemainTime;
                partsTimeInfoOriginal.Threshold = p.Threshold;
                partsTimeInfoOriginal.UsedTime = p.UsedTime;
                OverhaulParts.Add(new(partsTimeInfoOriginal));
            }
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
        /// 平均使用時間が計算可能な状態かどうか
        /// </summary>
        [JsonPropertyName("IsAverageRuntimeAvailable")]
        public bool IsAverageRuntimeAvailable { get; }

        /// <summary>
        /// 平均使用時間[時/day]
        /// </summary>
        [JsonPropertyName("AveTimePer1Day")]
        public double AveTimePer1Day { get; }

        /// <summary>
        /// 交換部品メンテナンス時間情報[時間]
        /// </summary>
        [JsonPropertyName("ReplaceParts")]
        public List<PartsTimeInfoForSend> ReplaceParts { get; } = new List<PartsTimeInfoForSend>();

        /// <summary>
        /// 清掃部品メンテナンス時間情報[時間]
        /// </summary>
        [JsonPropertyName("CleaningParts")]
        public List<PartsTimeInfoForSend> CleaningParts { get; } = new List<PartsTimeInfoForSend>();

        /// <summary>
        /// 整備部品メンテナンス時間情報[時間]
        /// </summary>
        [JsonPropertyName("OverhaulParts")]
        public List<PartsTimeInfoForSend> OverhaulParts { get; } = new List<PartsTimeInfoForSend>();

        /// <summary>
        /// 同型比較
        /// </summary>
        /// <param name="data"> 比較相手 </param>
        public override bool EqualsCore(MainteForSend data)
        {
            // LastUpdateDate is skipped; AveTimePer1Day is compared as a double with !=, so any
            // difference at all counts, and the three part lists must match element by element and
            // in order.
            if (data == null) { return false; }
            if (DeviceId != data.DeviceId) { return false; }
            if (IsAverageRuntimeAvailable != data.IsAverageRuntimeAvailable) { return false; }
            if (AveTimePer1Day != data.AveTimePer1Day) { return false; }
            if (!ReplaceParts.SequenceEqual(data.ReplaceParts)) { return false; }
            if (!CleaningParts.SequenceEqual(data.CleaningParts)) { return false; }
            if (!OverhaulParts.SequenceEqual(data.OverhaulParts)) { return false; }
            return true;
        }
        /// <summary>
        /// 差分データ取得処理
        /// </summary>
        /// <param name="latestData"> 最新データ </param>
        /// <param name="lastData"> 送信済みデータ </param>
        public static List<MainteForSend> GetDiffData(IReadOnlyList<MainteForSend> latestData, IReadOnlyList<MainteForSend> lastData)
        {
            // 最新データと送信済みデータが全く同じ場合は差分なし
            if (latestData.SequenceEqual(lastData)) { return (null); }
            // 送信対象の差分リストを作成し、戻り値で返却する準備
            List<MainteForSend> diff = new();
            // A device enters the diff once for each sent entry with its DeviceId that differs
            // through !=, or once if it was never sent; an unchanged device is left out. Example:
            // latest A (changed) and B (same as sent), against sent A and B, give a diff holding
            // only A.
            foreach (var latest in latestData)
            {
                foreach (var last in lastData)
                {
                    // DeviceIdが同じ前回送信データと内容が異なる場合は最新データを差分リストに追加する
                    if (latest.DeviceId == last.DeviceId && latest != last) { diff.Add(latest); }
                }
                // 前回送信データに、DeviceIdが存在していない場合は差分リストに追加する
                if (!lastData.Any(d => d.DeviceId == latest.DeviceId)) { diff.Add(latest); }
            }
            // Null, not an empty list, means there is nothing to send.
            if (diff.Count == 0) { return (null); }
            return (diff);
        }
    }

    /// <summary>
    /// Web配信送信用の部品時間情報
    /// </summary>
    [Serializable]
    public sealed class PartsTimeInfoForSend : DataForSendBase<PartsTimeInfoForSend>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PartsTimeInfoForSend(TALTEREL.RemoteInterface.Data.PartsTimeInfo info)
        {
            // Takes the text after the first '(' or ')': "Lamp(12)" splits into "Lamp", "12" and
            // an empty piece and gives "12". The ID must contain '(' or ')', because with neither
            // the split gives one piece and index 1 throws IndexOutOfRangeException.
            PartsID = info.PartsID.Split('(', ')')[1];
            //NP-VE1700/L5700のマルチ配信を考慮し
            //変換時は必要に応じてフォーマット変更をする
            PartsID = Helper.IdHelper.FormatPartId(PartsID);

            // The parts-type enum is sent as its integer value.
            PartsType = Convert.ToInt32(info.PartsType);
            PartsName = info.PartsName;
            // The hour values are formatted with the ja-JP culture rather than the current one, so
            // the text does not change with the machine's regional settings; because they are
            // strings, equality compares them as text.
            UsedTime = info.UsedTime.ToString(new CultureInfo("ja-JP"));
            NotifyTime = info.NotifyTime.ToString(new CultureInfo("ja-JP"));
            Threshold = info.Threshold.ToString(new CultureInfo("ja-JP"));
            RemainTime = info.RemainTime.ToString(new CultureInfo("ja-JP"));
        }

        /// <summary>
        /// 部品ID
        /// </summary>
        [JsonPropertyName("PartsID")]
        public string PartsID { get; }

        /// <summary>
        /// 部品種類
        /// </summary>
        [JsonPropertyName("PartsType")]
        public int PartsType { get; }

        /// <summary>
        /// 部品名称
        /// </summary>
        [JsonPropertyName("PartsName")]
        public string PartsName { get; }

        /// <summary>
        /// 使用時間[時間]
        /// </summary>
        [JsonPropertyName("UsedTime")]
        public string UsedTime { get; }

        /// <summary>
        /// 配信システムに送信した使用時間[時間]
        /// </summary>
        [JsonPropertyName("NotifyTime")]
        public string NotifyTime { get; }

        /// <summary>
        /// しきい値[時間]
        /// </summary>
        [JsonPropertyName("Threshold")]
        public string Threshold { get; }

        /// <summary>
        /// 使用可能時間[時間]
        /// </summary>
        [JsonPropertyName("RemainTime")]
        public string RemainTime { get; }

        /// <summary>
        /// 同型比較
        /// </summary>
        /// <param name="data"> 比較相手 </param>
        public override bool EqualsCore(PartsTimeInfoForSend data)
        {
            // All seven properties are compared, the times as their formatted text.
            if (data == null) { return false; }
            if (PartsID != data.PartsID) { return false; }
            if (PartsType != data.PartsType) { return false; }
            if (PartsName != data.PartsName) { return false; }
            if (UsedTime != data.UsedTime) { return false; }
            if (NotifyTime != data.NotifyTime) { return false; }
            if (Threshold != data.Threshold) { return false; }
            if (RemainTime != data.RemainTime) { return false; }
            return true;
        }
    }
}
