/*
 * Reads the last update date and the GeoCUK recalibration history from the remote interface and
 * packs them into one AdjustmentHistory. A failed date read or a null history list makes the
 * result null.
 */
using System.Collections.Generic;
using TALTEREL;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using RennoTo.Data;

namespace RennoTo.AwsClientForRm
{
    /// <summary>
    /// Geo:CUKリキャリブ履歴を取得する
    /// </summary>
    internal sealed class GeoCukHistoryAccessor
    {
        private IAwsRemoteClientAdapter _client;
        public GeoCukHistoryAccessor(IAwsRemoteClientAdapter client)
        {
            _client = client;
        }

        /// <summary>
        /// Geo:CUKリキャリブ履歴を取得する
        /// </summary>
        /// <returns>Geo:CUKリキャリブ履歴、取得失敗した場合はnull（初期値）</returns>
        public AdjustmentHistory GetData()
        {
            //最終更新日時取得
            var error = _client.GetLastUpdateDate(out LastUpdateDate lastUpdateData);

            if (error != ErrorId.NoError)
            {
                return null;
            }

            // The error code is discarded; only a null list stops the build, and an empty list
            // yields an empty history.
            _ = _client.GetGeoCukAdjustmentHistory(out List<GeoCukAdjustmentHistory> histories);

            if (histories is null)
            {
                return null;
            }
            var list = new AdjustmentHistoryList();
            foreach (GeoCukAdjustmentHistory geoHistory in histories)
            {
                // Produces one entry per remote record, in the order the remote list returns them.
                AdjustmentHistoryInfo info = new AdjustmentHistoryInfo(geoHistory.SaveDateTime, geoHistory.ProjectName,
                geoHistory.AdjustmentResult, geoHistory.ErrorCode, geoHistory.NotHaveLimitNotification);
                list.Add(info);
            }

            return new AdjustmentHistory(lastUpdateData.Date, list);
        }
    }
}
