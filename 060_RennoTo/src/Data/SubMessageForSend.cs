/*
 * Holds one sub message of an error entry for sending, with an int status, a detail message ID and
 * wrapped procedure IDs taken from a ProjectorErrorDetailInfo; ProjErrDetailForSend nests a list
 * of these.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using TALTEREL.RemoteInterface.Data;
using PJAWDataList;

namespace RennoTo.Data
{
    [Serializable]
    public sealed class SubMessageForSend : DataForSendBase<SubMessageForSend>
    {
        /// <summary>
        /// エラー情報取得から生成
        /// </summary>
        /// <param name="info">エラー情報</param>
        public SubMessageForSend(ProjectorErrorDetailInfo info)
        {
            Status = Convert.ToInt32(info.Status);
            // The detail message ID is stored as received, without IdHelper formatting.
            DetailMessageId = info.DetailMessageId;
            // Each procedure ID is wrapped, and so formatted, by ProcedureMessageIdForSend, in the
            // original order.
            info.ProcedureMessageId.ForEach(p =>
            {
                ProcedureMessageId.Add(new ProcedureMessageIdForSend(p));
            });
        }

        [JsonPropertyName("Status")]
        public int Status { get; }

        [JsonPropertyName("DetailMessageId")]
        public string DetailMessageId { get; }

        [JsonPropertyName("ProcedureMessageId")]
        public List<ProcedureMessageIdForSend> ProcedureMessageId { get; } = new List<ProcedureMessageIdForSend>();

        /// <summary>
        /// 2つのオブジェクトが等しいかどうかを判定します。
        /// </summary>
        /// <param name="data">エラー情報比較設定</param>
        /// <returns>結果</returns>
        public override bool EqualsCore(SubMessageForSend data)
        {
            if (data == null)
            {
                return false;
            }

            // Procedure IDs must match in count and order for two sub messages to be equal.
            return Status == data.Status
                && DetailMessageId == data.DetailMessageId
                && ProcedureMessageId.SequenceEqual(data.ProcedureMessageId);
        }
    }
}
