/*
 * Wraps one FirmwareUpdateStatus as the firmware update section of outgoing data and decides
 * whether it must be sent again. GetDiffData returns the latest section unless it matches the one
 * last sent, in which case it returns null.
 */
using System;
using System.Text.Json.Serialization;

namespace RennoTo.Data
{
    /// <summary>
    /// ファームウェアアップデート情報クラス
    /// </summary>
    [Serializable]
    public sealed class FirmwareUpdateSection : DataForSendBase<FirmwareUpdateSection>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="firmwareUpdateStatus">ファームウェアアップデート情報</param>
        public FirmwareUpdateSection(FirmwareUpdateStatus firmwareUpdateStatus)
        {
            FirmwareUpdateStatus = firmwareUpdateStatus;
        }

        /// <summary>
        /// ファームウェアアップデート情報
        /// </summary>
        [JsonPropertyName("FirmwareUpdateStatus")]
        public FirmwareUpdateStatus FirmwareUpdateStatus { get; }

        /// <summary>
        /// EqualsメソッドのコアとなるEqualsメソッド
        /// </summary>
        /// <param name="other">比較先の自身クラスオブジェクト</param>
        public override bool EqualsCore(FirmwareUpdateSection other)
        {
            // Compares the wrapped statuses with the == operator as defined for
            // FirmwareUpdateStatus.
            return this.FirmwareUpdateStatus == other.FirmwareUpdateStatus;
        }

        /// <summary>
        /// FirmwareUpdateデータの差分を取る
        /// </summary>
        /// <param name="latestData">1つ目のデータ</param>
        /// <param name="lastSendData">2つ目のデータ</param>
        /// <returns>差分データ or ない場合はnull</returns>
        public static FirmwareUpdateSection GetDiffData(FirmwareUpdateSection latestData, FirmwareUpdateSection lastSendData)
        {
            // 同一データの場合はnull返却
            if (latestData == lastSendData)
            {
                // Null means nothing changed, so callers must handle a null result.
                return null;
            }

            // Any difference returns the whole latest section, not only the entries that changed.
            return latestData;
        }
    }
}
