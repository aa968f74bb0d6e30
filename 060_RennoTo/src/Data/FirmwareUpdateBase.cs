/*
 * Carries one device's firmware update state: device id, result code and progress. The values are
 * read-only after construction and serialized as DeviceId, Status and Progress. The constructor
 * overwrites the initializer values Guid.Empty and -1. EqualsCore compares all three fields.
 */
using System;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// ファームウェアアップデート情報用クラス_FirmwareUpdateの情報
    /// </summary>
    [Serializable]
    public sealed class FirmwareUpdateBase : DataForSendBase<FirmwareUpdateBase>
    {
        /// <summary>
        /// 装置ID
        /// </summary>
        [JsonPropertyName("DeviceId")]
        public Guid DeviceId { get; } = Guid.Empty;

        /// <summary>
        /// ファームウェアアップデート結果
        /// </summary>
        [JsonPropertyName("Status")]
        public int UpdateResults { get; } = -1;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="deviceId">装置ID</param>
        /// <param name="updateResults">FirmwareUpdateのレコード情報</param>
        public FirmwareUpdateBase(Guid deviceId, int updateResults, int updateProgress)
        {
            DeviceId = deviceId;
            UpdateResults = updateResults;
            UpdateProgress = updateProgress;
        }

        /// <summary>
        /// ファームウェアアップデートの進捗情報
        /// </summary>
        [JsonPropertyName("Progress")]
        public int UpdateProgress { get; }

        /// <summary>
        /// EqualsメソッドのコアとなるEqualsメソッド
        /// </summary>
        /// <param name="data">比較先の自身クラスオブジェクト</param>
        public override bool EqualsCore(FirmwareUpdateBase data)
        {
            // A null argument is unequal; otherwise all three fields must match, so a change in
            // progress alone makes two entries differ.
            if (data == null)
                return false;
            else
                return this.DeviceId == data.DeviceId &&
                    this.UpdateResults == data.UpdateResults &&
                    this.UpdateProgress == data.UpdateProgress;
        }
    }
}
