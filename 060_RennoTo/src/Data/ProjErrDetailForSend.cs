/*
 * Holds one error entry for sending: an int status, a formatted detail message ID, wrapped
 * procedure IDs, nested sub messages and an occurrence date string. Equality covers everything
 * except the date. The date stays settable so ErrorForSend.EqualsErrorDetail can carry the
 * previous date onto a matching entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using TALTEREL.RemoteInterface.Data;
using RennoTo.Helper;

namespace RennoTo.Data
{
    [Serializable]
    public sealed class ProjErrDetailForSend : DataForSendBase<ProjErrDetailForSend>
    {
        /// <summary>
        /// プロジェクタエラー詳細情報クラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="info">プロジェクタエラー詳細情報</param>
        /// <param name="occurrenceDate">発生日時</param>
        public ProjErrDetailForSend(ProjectorErrorDetailInfo info, DateTime occurrenceDate)
        {
            // Status becomes its integer value; DetailMessageId goes through
            // IdHelper.FormatMessageId here, while sub messages keep theirs unformatted.
            Status = Convert.ToInt32(info.Status);
            DetailMessageId = IdHelper.FormatMessageId(info.DetailMessageId);
            // List order is kept, and EqualsCore compares both lists in that order.
            info.ProcedureMessageId.ForEach(p =>
            {
                ProcedureMessageId.Add(new ProcedureMessageIdForSend(p));
            });
            info.SubMessage.ForEach(s =>
            {
                SubMessage.Add(new SubMessageForSend(s));
            });
            OccurrenceDate = DateTimeHelper.ToForSendValue(occurrenceDate);
        }

        [JsonPropertyName("OccurrenceDate")]
        public string OccurrenceDate { get; set; }

        [JsonPropertyName("Status")]
        public int Status { get; }

        [JsonPropertyName("DetailMessageId")]
        public string DetailMessageId { get; }

        [JsonPropertyName("ProcedureMessageId")]
        public List<ProcedureMessageIdForSend> ProcedureMessageId { get; } = new List<ProcedureMessageIdForSend>();

        [JsonPropertyName("SubMessage")]
        public List<SubMessageForSend> SubMessage { get; } = new List<SubMessageForSend>();

        /// <summary>
        /// 2つのオブジェクトが等しいかどうかを判定します。
        /// </summary>
        /// <param name="data">比較元データ</param>
        /// <returns>結果</returns>
        public override bool EqualsCore(ProjErrDetailForSend data)
        {
            if (data == null)
            {
                return false;
            }

            // OccurrenceDate is left out, so the same error reported at another time still counts
            // as equal.
            return Status == data.Status
                && DetailMessageId == data.DetailMessageId
                && SubMessage.SequenceEqual(data.SubMessage)
                && ProcedureMessageId.SequenceEqual(data.ProcedureMessageId);
        }
    }
}
