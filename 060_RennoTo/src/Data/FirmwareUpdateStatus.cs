/*
 * Turns a last-update time and a per-device dictionary of firmware update results into send-ready
 * data. The time becomes a formatted string, and each dictionary entry becomes one
 * FirmwareUpdateBase. Equality looks only at the per-device list.
 */
using RennoTo.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// ファームウェアアップデート情報クラス
    /// </summary>
    [Serializable]
    public sealed class FirmwareUpdateStatus : DataForSendBase<FirmwareUpdateStatus>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="lastUpdateDate">LastUpdateDateデータベースの値</param>
        /// <param name="firmwareUpdateDatabaseDic">FirmwareUpdateデータベースの情報</param>
        public FirmwareUpdateStatus(DateTime lastUpdateDate, Dictionary<Guid, PJAWDataList.FirmwareUpdateResultInfo> firmwareUpdateDatabaseDic)
        {
            // Formats as zero-padded year/month/day hour:minute:second, dropping fractions of a
            // second.
            LastUpdateDate = lastUpdateDate.ToForSendValue();
            // List order follows dictionary enumeration, and each key becomes the entry's device
            // id.
            FirmwareUpdateBase = firmwareUpdateDatabaseDic
                .Select(dic => new FirmwareUpdateBase(dic.Key, dic.Value.UpdateResults, dic.Value.UpdateProgress))
                .ToList();
        }

        /// <summary>
        /// LastUpdateDateデータベースの値
        /// </summary>
        [JsonPropertyName("LastUpdateDate")]
        public string LastUpdateDate { get; }

        /// <summary>
        /// FirmwareUpdateデータベースの情報用クラス
        /// </summary>
        [JsonPropertyName("UpdateList")]
        public List<FirmwareUpdateBase> FirmwareUpdateBase { get; }

        /// <summary>
        /// EqualsメソッドのコアとなるEqualsメソッド
        /// </summary>
        /// <param name="data">比較先の自身クラスオブジェクト</param>
        public override bool EqualsCore(FirmwareUpdateStatus data)
        {
            if (data == null)
                return false;
            // LastUpdateDate is not compared, so equal device lists with different times count as
            // equal. SequenceEqual is order-sensitive, so the same entries in another order
            // differ.
            return this.FirmwareUpdateBase.SequenceEqual(data.FirmwareUpdateBase);
        }
    }
}
