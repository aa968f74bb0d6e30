/*
 * Records a device's error history: each ErrorDetail has an occurrence time, status code, detail
 * message ID, procedure message IDs and nested SubMessage entries of the same shape but with no
 * time.
 */
using System;
using System.Collections.Generic;

namespace PJAWDataList
{
    [Serializable]
    public class Error
    {
        /// <summary>Listのデータが最後に更新された日付</summary>
        public DateTime LastUpdateDate { get; set; }


        /// <summary>機器の詳細情報</summary>
        public List<ErrorDetail> ErrorDetail { get; set; } = new List<ErrorDetail>();
    }

    [Serializable]
    public class ErrorDetail
    {
        /// <summary>異常発生日時</summary>
        public DateTime OccurrenceDate { get; set; }
        public Int32 Status { get; set; }
        public string DetailMessageId { get; set; }
        /// <summary>
        /// Messages are referenced by ID only; both lists start empty, so an error with no
        /// procedures or sub-messages has zero entries, not null.
        /// </summary>
        public List<string> ProcedureMessageId { get; set; } = new List<string>();
        public List<SubMessage> SubMessage { get; set; } = new List<SubMessage>();
    }

    [Serializable]
    public class SubMessage
    {
        public Int32 Status { get; set; }
        public string DetailMessageId { get; set; }
        public List<string> ProcedureMessageId { get; set; } = new List<string>();
    }
}
