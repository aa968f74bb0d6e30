/*
 * Error status subclass for continuous-operation information. Its static check reports such a
 * status again each time the measured value moves into a different multiple of its threshold, even
 * though the list diff sees the same error.
 */
using System;
using System.Collections.Generic;
using TALTEREL.ModelInformation;
using System.Xml.Serialization;

namespace TALTEREL.ProjectorInformation
{
    [Serializable]
    public class ErrorStatusContinuousOperation : ErrorStatus
    {
        private ErrorStatusContinuousOperation() { }
        public ErrorStatusContinuousOperation(ErrorType type, string detailMessageId, List<string> procedureMessageId, ErrorStatusValue statusValue)
            : base(type, detailMessageId, procedureMessageId, statusValue) { }


        public static void OccurErrorStatus(List<ErrorStatus> beforeStatus, List<ErrorStatus> afterStatus, ref List<ErrorStatus> addedStatus)
        {
            ErrorStatus beforeErrorStatus = beforeStatus.Find(delegate(ErrorStatus item)
            {
                return item is ErrorStatusContinuousOperation;
            });
            ErrorStatus afterErrorStatus = afterStatus.Find(delegate(ErrorStatus item)
            {
                return item is ErrorStatusContinuousOperation;
            });

            // Only the first continuous-operation status in each list is used, and only when both
            // lists have one. With threshold 100, before 250 (multiple 2) and after 310 (multiple
            // 3), the after status is added; a threshold below 1 floors to 0, the division throws,
            // and the exception is logged with nothing added.
            if (beforeErrorStatus != null && afterErrorStatus != null)
            {
                try
                {
                    int beforeMultipleValue = beforeErrorStatus.Value.ProjectorStatusValueInt / beforeErrorStatus.Value.UpperThresholdInt;
                    int afterMultipleValue = afterErrorStatus.Value.ProjectorStatusValueInt / afterErrorStatus.Value.UpperThresholdInt;
                    if (beforeMultipleValue != afterMultipleValue) { addedStatus.Add(afterErrorStatus); }
                }
                catch (Exception e)
                {
                    Logger.Instance.WriteTrace(e);
                }
            }
        }
    }
}
