/*
 * Represents one device's temperature readings for sending. It is built either from a
 * RemoteProjectorInfo or from a device id plus a DeviceTemperature record, and each part becomes a
 * TemperaturePartsForSend. GetDiffData matches the latest list against the last-sent list by
 * device id. For each changed device it returns only the new or changed parts, and for a device
 * not sent before it returns the whole entry. DeepCopy gives the diff its own object to trim, so
 * the latest data is not altered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using PJAWDataList;
using RennoTo.Helper;
using TALTEREL.RemoteInterface.Data;
using System.Text.Json.Serialization;
using DeviceTemperature = PJAWDataList.DeviceTemperature;

namespace RennoTo.Data
{
    /// <summary>
    /// 温度情報
    /// </summary>
    [Serializable]
    public sealed class TempForSend : DataForSendBase<TempForSend>
    {
        /// <summary>コンストラクタ</summary>
        public TempForSend(RemoteProjectorInfo projectorInfo)
        {
            DeviceId = GuidHelper.ToForSendValue(projectorInfo.Id);
            LastUpdateDate = DateTimeHelper.ToForSendValue(projectorInfo.LastUpdateDate);
            // TemperatureParts is already an empty list from its initializer when this body runs,
            // so the Adds need no setup.
            projectorInfo.Temperature.ForEach(t => 
            {
                TemperatureParts.Add(new TemperaturePartsForSend(t));
            });
        }

        /// <summary>コンストラクタ</summary>
        public TempForSend(Guid id, DeviceTemperature info)
        {
            DeviceId = GuidHelper.ToForSendValue(id);
            LastUpdateDate = DateTimeHelper.ToForSendValue(info.LastUpdateDate);
            // Parts with a null PartsId are skipped. The rest are copied into a TemperatureParts,
            // with the two flat thresholds moved into a ThresholdValue, so the same
            // TemperaturePartsForSend constructor can convert them.
            foreach (DeviceTempParts parts in info.TemperatureParts)
            {
                if (parts.PartsId != null)
                {
                    TemperatureParts temp = new TemperatureParts();
                    temp.PartsId = parts.PartsId; 
                    temp.Name = parts.Name; 
                    temp.TemperatureC = parts.TemperatureC;
                    temp.TemperatureF = parts.TemperatureF; 
                    temp.Threshold = new ThresholdValue();
                    temp.Threshold.Warning = parts.WarningThreshold;
                    temp.Threshold.Error = parts.ErrorThreshold;
                    TemperatureParts.Add(new TemperaturePartsForSend(temp));
                }
            }
        }

        /// <summary>装置ID</summary>
        [JsonPropertyName(@"DeviceId")]
        public string DeviceId { get; }

        /// <summary>最終更新日時</summary>
        [JsonPropertyName(@"LastUpdateDate")]
        public string LastUpdateDate { get; }

        /// <summary>各部温度情報リスト</summary>
        [JsonPropertyName(@"TemperatureParts")]
        public List<TemperaturePartsForSend> TemperatureParts { get; } = new List<TemperaturePartsForSend>();

        /// <summary>
        /// 装置情報クラスの内容比較
        /// </summary>
        /// <param name="data">比較対象クラスの値</param>
        public override bool EqualsCore(TempForSend data)
        {
            if (data == null)
            {
                return false;
            }

            // LastUpdateDate is not compared, so a new timestamp with the same readings does not
            // count as a change.
            return
                DeviceId == data.DeviceId
                && TemperatureParts.SequenceEqual(data.TemperatureParts);
        }

        /// <summary>
        /// 温度情報の差分作成
        /// </summary>
        /// <param name="latestData">最新データ</param>
        /// <param name="lastData">前回差分データ</param>
        /// <returns>温度情報差分リスト</returns>
        public static List<TempForSend> GetDiffData(List<TempForSend> latestData, List<TempForSend> lastData)
        {
            //全くの同一データの場合、null返却
            if (latestData.SequenceEqual(lastData))
            {
                // Null here means that nothing needs to be sent.
                return null;
            }

            var ret = new List<TempForSend>();

            foreach (var latest in latestData)
            {
                // A device with no parts in the latest data is never reported, not even as a new
                // device.
                if (latest.TemperatureParts.Count == 0)
                {
                    continue;
                }

                foreach (var last in lastData)
                {
                    // Example: last A has {p1 40, p2 50} and latest A has {p1 40, p2 55}. The
                    // entries differ, so the copy keeps only p2 55, because p1 40 is found
                    // unchanged in the last data.
                    if (latest.DeviceId == last.DeviceId
                        && latest != last)
                    {
                        //ここまでに来るのは、１装置あたりの内容が変更されていた場合  

                        //値のディープコピーを作成
                        TempForSend diff = latest.DeepCopy();

                        //各部温度情報：前回差分データに含まれていて最新データにも含まれているものを除外
                        diff.TemperatureParts.RemoveAll(
                            (item => last.TemperatureParts.Contains(item)) );

                        // If several last entries share this DeviceId, one diff is added for each
                        // of them.
                        ret.Add(diff);
                    }
                }

                // A device absent from the last send is added whole, by reference and not as a
                // copy. Devices that appear only in the last send are not reported.
                if (!lastData.Any(d => d.DeviceId == latest.DeviceId))
                {
                    ret.Add(latest);
                }
            }

            // An empty result also becomes null, matching the early return above.
            if (ret.Count == 0)
            {
                return null;
            }

            return ret;
        }

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns></returns>
        public TempForSend DeepCopy()
        {
            // This is the same BinaryFormatter round trip as AllDataForSend.DeepCopy, so every
            // part type must be [Serializable].
            using (MemoryStream ms = new MemoryStream(1000))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(ms, this);
                ms.Position = 0;
                return (TempForSend)formatter.Deserialize(ms);
            }
        }
    }
}
