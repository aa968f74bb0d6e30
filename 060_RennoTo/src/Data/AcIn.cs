/*
 * Builds the AC input payload sent for each device. AcInForSend holds the device ID, the last
 * update time and a nested AcInputForSend with voltage and status, filled either from a
 * RemoteProjectorInfo or from a stored AcIn record. Equality checks leave out the update time.
 * GetDiffData uses them to compare a fresh batch against the last batch sent and returns only the
 * entries whose device is new or whose AC values changed, or null when there is nothing to send.
 */
using TALTEREL.RemoteInterface.Data;
using PJAWDataList;
using RennoTo.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// AC入力データ
    /// </summary>
    [Serializable]
    public sealed class AcInForSend : DataForSendBase<AcInForSend>
    {
        /// <summary>
        /// 最終更新日時
        /// </summary>
        [JsonPropertyName(nameof(LastUpdateDate))]
        public string LastUpdateDate { get; }

        /// <summary>
        /// 装置ID
        /// </summary>
        [JsonPropertyName(nameof(DeviceId))]
        public string DeviceId { get; }

        /// <summary>
        /// AC入力データ
        /// </summary>
        [JsonPropertyName(nameof(AcInput))]
        public AcInputForSend AcInput { get; }

        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        public AcInForSend(RemoteProjectorInfo projectorInfo)
        {
            LastUpdateDate = projectorInfo.LastUpdateDate.ToForSendValue();
            DeviceId = projectorInfo.Id.ToForSendValue();
            AcInput = new AcInputForSend(projectorInfo);
        }
        /// <summary>
        /// Takes the device ID from the separate id argument rather than from info, and copies
        /// voltage and status straight from info.AcInput.
        /// </summary>
        public AcInForSend(Guid id,AcIn info)
        {
            DeviceId = id.ToForSendValue();
            LastUpdateDate = info.LastUpdateDate.ToForSendValue();
            AcInput = new AcInputForSend(info.AcInput.InputVoltage, info.AcInput.Status);
        }

        /// <summary>
        /// 値の比較を行います。
        /// </summary>
        /// <param name="data">比較対象のデータ</param>
        /// <returns>一致する場合は True</returns>
        public override bool EqualsCore(AcInForSend data)
        {
            if (data == null)
            {
                return false;
            }

            // LastUpdateDate is left out, so two snapshots that differ only in timestamp count as
            // equal and are not resent.
            return
                DeviceId == data.DeviceId &&
                AcInput == data.AcInput;
        }

        /// <summary>
        /// Returns null when the batches match or nothing changed, otherwise the entries to send.
        /// Example: latest [id1 at 100V, id2] and last [id1 at 95V] give [id1 at 100V, id2],
        /// because id1's values differ and id2 has no earlier entry.
        /// </summary>
        public static List<AcInForSend> GetDiffData(
            IReadOnlyList<AcInForSend> latestData, IReadOnlyList<AcInForSend> lastData)
        {
            if (latestData.SequenceEqual(lastData))
            {
                return null;
            }

            List<AcInForSend> list = new List<AcInForSend>();

            foreach (var latest in latestData)
            {
                foreach (var lastDatum in lastData)
                {
                    if (latest.DeviceId != lastDatum.DeviceId)
                    {
                        continue;
                    }
                    // Reached only for a last entry with the same DeviceId; the latest entry is
                    // added once for each such entry whose values differ.
                    if (lastDatum == latest)
                    {
                        continue;
                    }
                    list.Add(latest);
                }

                // A device with no entry in the last batch is new, so it is sent in full.
                if (!lastData.Any(d => d.DeviceId == latest.DeviceId))
                {
                    list.Add(latest);
                }
            }

            if(list.Count == 0)
            {
                return null;
            }
            return list;
        }
    }


    /// <summary>
    /// AC入力情報データ
    /// </summary>
    [Serializable]
    public sealed class AcInputForSend : DataForSendBase<AcInputForSend>
    {
        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        public AcInputForSend(string voltage, int status)
        {
            InputVoltage = voltage;
            Status = status;
        }
        public AcInputForSend(RemoteProjectorInfo projectorInfo)
        {
            InputVoltage = projectorInfo.InputVoltage.InputVoltage;
            // Convert.ToInt32 turns the projector's status value into the integer form sent in
            // Status.
            Status = Convert.ToInt32(projectorInfo.InputVoltage.Status);
        }

        /// <summary>
        /// 入力電圧
        /// </summary>
        [JsonPropertyName(nameof(InputVoltage))]
        public string InputVoltage { get; }

        /// <summary>
        /// ステータス
        /// 1 : 正常
        /// 0 : 異常
        /// </summary>
        [JsonPropertyName(nameof(Status))]
        public int Status { get; }

        /// <summary>
        /// 値の比較を行います。
        /// </summary>
        /// <param name="data">比較対象のデータ</param>
        /// <returns>一致する場合は True</returns>
        public override bool EqualsCore(AcInputForSend data)
        {
            if (data == null)
            {
                return false;
            }

            return
                InputVoltage == data.InputVoltage &&
                Status == data.Status;
        }
    }
}
