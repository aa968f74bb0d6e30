/*
 * Builds a send-ready error report for one device, made of a DeviceId, an update date and a list
 * of ProjErrDetailForSend entries, either from fetched error details or from an error update
 * notice. Equality compares DeviceId and the entries, ignores occurrence dates, and while
 * comparing copies the previous occurrence date onto entries that match. GetDiffData uses this to
 * pick new or changed reports from the current list against the previous one, and skips devices
 * whose current power status is Error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.ProjectorInformation;
using PJAWDataList;
using RennoTo.Helper;

namespace RennoTo.Data
{
    [Serializable]
    public sealed class ErrorForSend : DataForSendBase<ErrorForSend>
    {
        /// <summary>
        /// エラー情報取得から生成
        /// </summary>
        /// <param name="deviceId">機器ID</param>
        /// <param name="lastUpdateDate">最終更新日時</param>
        /// <param name="errorDetail">エラー詳細情報</param>
        /// <param name="occurrenceDate">発生日時</param>
        public ErrorForSend(Guid deviceId, DateTime lastUpdateDate, List<ProjectorErrorDetailInfo> errorDetail, DateTime occurrenceDate, RemoteProjectorInfo pjInfo)
        {
            DeviceId = GuidHelper.ToForSendValue(deviceId);
            LastUpdateDate = DateTimeHelper.ToForSendValue(lastUpdateDate);
            // Every fetched detail gets the single occurrenceDate passed in. In the Error power
            // state, an empty detail list leaves the Error array empty.
            errorDetail.ForEach(e =>
            {
                ErrorDetailForSend.Add(new ProjErrDetailForSend(info: e, occurrenceDate: occurrenceDate));
            });

            //プロジェクタの電源状態がエラー以外でエラー情報が無い場合は空のエラー情報を追加
            if (pjInfo.PowerStatus != ProjectorPowerStatus.Error && errorDetail.Count == 0)
            {
                // The placeholder has empty message IDs, one empty procedure ID and
                // ErrorType.Undefined, so a device that is not in the Error power state and has no
                // details still sends one entry. That entry is dated lastUpdateDate rather than
                // occurrenceDate.
                ProjectorErrorDetailInfo projectorErrDetail = new ProjectorErrorDetailInfo();

                projectorErrDetail.Detail = string.Empty;
                projectorErrDetail.DetailMessageId = string.Empty;
                projectorErrDetail.ProcedureMessageId = new List<string>();
                projectorErrDetail.ProcedureMessageId.Add(string.Empty);
                projectorErrDetail.Status = ErrorType.Undefined;

                // The placeholder is also appended to the caller's errorDetail list, which the
                // caller sees after construction.
                errorDetail.Add(projectorErrDetail);
                ErrorDetailForSend.Add(new ProjErrDetailForSend(info: projectorErrDetail, occurrenceDate: lastUpdateDate));
            }
        }

        /// <summary>
        /// エラー情報更新通知から生成
        /// </summary>
        /// <param name="id">機器ID</param>
        /// <param name="info">更新通知情報</param>
        public ErrorForSend(Guid id, PJAWDataList.Error info)
        {
            DeviceId = GuidHelper.ToForSendValue(id);
            LastUpdateDate = DateTimeHelper.ToForSendValue(info.LastUpdateDate);
            // Each notice detail is turned into a ProjectorErrorDetailInfo so that
            // ProjErrDetailForSend formats both sources the same way, with each entry keeping its
            // own OccurrenceDate.
            foreach (ErrorDetail errorDetail in info.ErrorDetail)
            {
                ProjectorErrorDetailInfo detail = new ProjectorErrorDetailInfo();
                detail.Status = (ErrorType)errorDetail.Status;
                detail.DetailMessageId = errorDetail.DetailMessageId;
                detail.ProcedureMessageId = errorDetail.ProcedureMessageId;
                detail.SubMessage = new List<ProjectorErrorDetailInfo>();
                // Sub messages carry only Status and the two message-ID fields, which is all that
                // SubMessageForSend reads.
                foreach (SubMessage subMessage in errorDetail.SubMessage)
                {
                    ProjectorErrorDetailInfo subDetail = new ProjectorErrorDetailInfo();
                    subDetail.Status = (ErrorType)subMessage.Status;
                    subDetail.DetailMessageId = subMessage.DetailMessageId;
                    subDetail.ProcedureMessageId = subMessage.ProcedureMessageId;
                    detail.SubMessage.Add(subDetail);
                }
                ErrorDetailForSend.Add(new ProjErrDetailForSend(info: detail, occurrenceDate: errorDetail.OccurrenceDate));
            }
        }

        [JsonPropertyName("DeviceId")]
        public string DeviceId { get; }

        [JsonPropertyName("LastUpdateDate")]
        public string LastUpdateDate { get; }

        /// <summary>
        /// Sent under the JSON name "Error".
        /// </summary>
        [JsonPropertyName("Error")]
        public List<ProjErrDetailForSend> ErrorDetailForSend { get; } = new List<ProjErrDetailForSend>();

        /// <summary>
        /// 2つのオブジェクトが等しいかどうかを判定します。
        /// </summary>
        /// <param name="data">エラー情報比較設定</param>
        /// <returns>結果</returns>
        public override bool EqualsCore(ErrorForSend data)
        {
            if (data == null)
            {
                return false;
            }

            // LastUpdateDate is not compared, and the detail check can rewrite occurrence dates on
            // this object's entries (see EqualsErrorDetail).
            return DeviceId == data.DeviceId
            && EqualsErrorDetail(ErrorDetailForSend, data.ErrorDetailForSend);
        }

        /// <summary>
        /// 比較用メソッド
        /// 一致する項目は比較先の発生日時で上書き
        /// </summary>
        /// <param name="currentError">プロジェクタエラー情報</param>
        /// <param name="lastError">プロジェクタエラー情報</param>
        /// <returns>結果</returns>
        public bool EqualsErrorDetail(List<ProjErrDetailForSend> currentError, List<ProjErrDetailForSend> lastError)
        {
            // For each current entry that matches any previous one under ==, the previous
            // OccurrenceDate is copied over, so a continuing error keeps its previously reported
            // date. Example: current E at time T2 and previous E at T1 leave current E at T1.
            for (int i = 0; i < currentError.Count; i++)
            {
                foreach (ProjErrDetailForSend last in lastError)
                {
                    if (currentError[i] == last)
                    {
                        currentError[i].OccurrenceDate = last.OccurrenceDate;
                    }
                }
            }
            // The lists still need the same count and order. OccurrenceDate plays no part, because
            // ProjErrDetailForSend's EqualsCore ignores it.
            return currentError.SequenceEqual(lastError);
        }

        /// <summary>
        /// 差分データを返却
        /// </summary>
        /// <param name="latestData">現在</param>
        /// <param name="lastData">前回</param>
        /// <param name="latestDeviceData">現在の機器情報</param>
        /// <returns>差分データ</returns>
        public static List<ErrorForSend> GetDiffData(IReadOnlyList<ErrorForSend> latestData, IReadOnlyList<ErrorForSend> lastData, IReadOnlyList<DeviceStatusForSend> latestDeviceData)
        {
            // Lists equal element by element and in the same order mean nothing to send, and this
            // is signalled by null.
            if (latestData.SequenceEqual(lastData))
            {
                return null;
            }

            List<ErrorForSend> diffData = new List<ErrorForSend>();
            foreach (ErrorForSend latest in latestData)
            {
                //機器の電源状態がエラーの場合は差分としてカウントしない
                bool isPowerError = false;
                // Looks up the device's current status; a report for a device in the Error power
                // state is left out of the diff, even if it changed.
                foreach (DeviceStatusForSend device in latestDeviceData)
                {
                    if (latest.DeviceId == device.DeviceId)
                    {
                        if (device.PowerStatus == (int)TALTEREL.ProjectorInformation.ProjectorPowerStatus.Error)
                        {
                            isPowerError = true;
                            break;
                        }
                    }
                }

                if (isPowerError == false)
                {
                    foreach (ErrorForSend last in lastData)
                    {
                        // A previous report with the same DeviceId that tests as different adds
                        // the whole current report; unlike DeviceStatusForSend, no entries are
                        // trimmed.
                        if (latest.DeviceId == last.DeviceId && latest != last)
                        {
                            diffData.Add(latest);
                        }
                    }

                    // A device with no previous report is sent whole.
                    if (!lastData.Any(d => d.DeviceId == latest.DeviceId))
                    {
                        diffData.Add(latest);
                    }
                }
            }

            // Also returns null when every report was unchanged or skipped.
            if (diffData.Count == 0) { return null; }
            return diffData;
        }
    }
}
