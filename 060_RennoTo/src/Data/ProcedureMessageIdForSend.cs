/*
 * Wraps one procedure message ID, normalized by IdHelper.FormatMessageId when constructed, so
 * equality compares the normalized text.
 */
using System;
using System.Text.Json.Serialization;
using RennoTo.Helper;

namespace RennoTo.Data
{
    [Serializable]
    public class ProcedureMessageIdForSend : DataForSendBase<ProcedureMessageIdForSend>
    {
        public ProcedureMessageIdForSend(string id)
        {
            Id = IdHelper.FormatMessageId(id);
        }

        [JsonPropertyName("Id")]
        public string Id { get; }

        public override bool EqualsCore(ProcedureMessageIdForSend data)
        {
            if (data == null)
            {
                return false;
            }

            // IDs that differ before formatting but format to the same text compare equal.
            return Id == data.Id;
        }
    }
}
