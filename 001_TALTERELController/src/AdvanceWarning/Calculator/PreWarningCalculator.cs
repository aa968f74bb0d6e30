/*
 * Derives average operating hours per day for a projector's pre-warning parts from their recorded
 * usage history. Calculate records the current readings through UsedTimeHistoryManager and
 * computes the average only for the set-run-time part. It then copies that average and its
 * availability flag onto every other pre-warning part. getDateDataList reduces the history to a
 * newest-first list, and CalcAverageRunTime turns adjacent points into a capped hours-per-day
 * figure.
 */
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using Privatra.Math;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TALTEREL.Controller.AdvanceWarning.Calculator
{
    class PreWarningCalculator : CalculatorBase
    {
        #region const変数

        /// <summary>有効化計算時に必要なデータ数（最低データ数）</summary>
        public const int DEFAULT_MIN_CALC_PROT_COUNT = 7;
        /// <summary>有効化計算時に必要なデータ数（最大データ）</summary>
        public const int DEFAULT_MAX_CALC_PROT_COUNT = 30;
        /// <summary>データ上限使用数の最大日数</summary>
        public const int DEFAULT_MAX_CALC_PROT_DAYS = 90;
        #endregion

        #region private変数

        /// <summary>XDay計算メソッドのインターフェース</summary>
        IXDayCalculateMethod _method;

        #endregion

        #region public関数

        /// <summary>
        /// 有効化計算クラスコンストラクタ
        /// </summary>
        public PreWarningCalculator()
        {
            _method = new DateLeastSquareMethod();
        }

        /// <summary>
        /// 有効化計算
        /// </summary>
        /// <param name="projector">プロジェクタ情報</param>
        /// <param name="isDailyStart">デイリースタートかどうか</param>
        /// <returns>エラーID</returns>
        public override ErrorId Calculate(DeviceInfoBase projector, bool isDailyStart = false)
        {
            if (projector == null)
            {
                throw new ArgumentNullException();
            }

            // 部品リストを取得
            List<PreWarningPartsData> partsDataList = projector.InternalDataList.FindAll(item => item is PreWarningPartsData)
                                                                                  .Cast<PreWarningPartsData>().ToList();

            if (partsDataList.Count == 0)
            {
                return ErrorId.Success;
            }

            // The set-run-time part is the reference for the average, so without it the
            // calculation cannot go on and an ArgumentException is thrown.
            PreWarningPartsData setRunTimePartsData = partsDataList.Find(item => item.PartsDefId.Equals(PreWarningPartsData.SetRunTimePartsDefId));
            if (setRunTimePartsData == null)
            {
                throw new ArgumentException();
            }

            // Removing it keeps it out of the loop below, which would record it a second time
            // without the daily-start flag.
            partsDataList.Remove(setRunTimePartsData);

            try
            {
                // Only the set-run-time part is recorded with the daily-start flag; every other
                // part is recorded with false.
                UsedTimeHistoryManager.Instance.Add(projector.Id, setRunTimePartsData, false, isDailyStart);

                UsedTimeHistoryList historyList = this.getHistoryList(projector.Id);
                UsedTimeHistory setRunTimeHistory = historyList.History[setRunTimePartsData.PartsDefId];

                this.updatePartsData(setRunTimePartsData, setRunTimeHistory);

                foreach (PreWarningPartsData partsData in partsDataList)
                {
                    UsedTimeHistoryManager.Instance.Add(projector.Id, partsData, false, false);

                    // The other parts share the set-run-time average but take LastResetHour from
                    // their own history.
                    partsData.AverageHourPerDate = setRunTimePartsData.AverageHourPerDate;
                    partsData.IsAverageAvailable = setRunTimePartsData.IsAverageAvailable;
                    partsData.LastResetHour = historyList.History[partsData.PartsDefId].LastResetHour;
                }
            }
            finally
            {
                // Saving in finally stores whatever was added even when a lookup or calculation
                // above throws; the exception still reaches the caller.
                UsedTimeHistoryManager.Instance.Save(projector.Id);
            }

            return ErrorId.Success;
        }

        #endregion

        #region private関数

        /// <summary>
        /// 使用時間履歴の取得
        /// </summary>
        /// <param name="projectorId">プロジェクタID</param>
        /// <returns>使用時間履歴</returns>
        private UsedTimeHistoryList getHistoryList(Guid projectorId)
        {
            UsedTimeHistoryList historyList = UsedTimeHistoryManager.Instance.GetHistory(projectorId);
            if (historyList == null)
            {
                // A projector with no stored history gets a new empty list rather than null.
                historyList = new UsedTimeHistoryList(projectorId);
            }

            return historyList;
        }

        /// <summary>
        /// 平均使用時間データの更新
        /// </summary>
        /// <param name="partsData">部品データ</param>
        /// <param name="history">使用時間履歴</param>
        private void updatePartsData(PreWarningPartsData partsData, UsedTimeHistory history)
        {
            if (partsData == null)
            {
                return;
            }

            // The flag is cleared first so that every early return leaves the average marked as
            // unavailable.
            partsData.IsAverageAvailable = false;

            if (history == null)
            {
                return;
            }

            List<DateTimeData> list = getDateDataList(history);

            // With fewer points than LeastCalculationProtCount, the old AverageHourPerDate is left
            // as it was but marked unavailable. With more than MaxCalculationProtCount, only the
            // newest points are kept, because the list is ordered newest first.
            if (list.Count < AppConfigManager.Instance.Config.LeastCalculationProtCount)
            {
                return;
            }
            else if (AppConfigManager.Instance.Config.MaxCalculationProtCount < list.Count)
            {
                list = list.Take(AppConfigManager.Instance.Config.MaxCalculationProtCount).ToList();
            }

            double averageHour = CalcAverageRunTime(list);

            partsData.AverageHourPerDate = averageHour;

            //平均値が、0の場合は、「算出中」とする
            if (averageHour == 0)
            {
                // A zero average, for example when no pair passed the filters in
                // CalcAverageRunTime, is treated as still being calculated.
                partsData.IsAverageAvailable = false;
            }
            else
            {
                partsData.IsAverageAvailable = true;
            }
        }

        /// <summary>
        /// 使用時間データの取得
        /// </summary>
        /// <param name="history">使用時間履歴</param>
        /// <returns>使用時間データリスト</returns>
        private List<DateTimeData> getDateDataList(UsedTimeHistory history)
        {
            List<DateTimeData> list = new List<DateTimeData>();

            Dictionary<DateTime, double> dic = history.Data.ToDictionary();
            // The entries are sorted newest first, and the steps below and the Take in
            // updatePartsData rely on that order.
            dic = dic.OrderByDescending(item => item.Key)
                     .ToDictionary(item => item.Key, item => item.Value);

            // Today's entry is left out of the calculation.
            if (dic.ContainsKey(DateTime.Today))
            {
                dic.Remove(DateTime.Today);
            }

            DateTimeData lastItem = new DateTimeData(DateTime.MaxValue, -1);
            TimeSpan variationForDate = new TimeSpan();

            foreach (DateTime dateKey in dic.Keys)
            {
                try
                {
                    //デモ、起動シミュレーションプロファイル以外
                    bool isMarginCheck = true;

                    // In DEMO and STANDALONE modes the age limit is skipped, so the whole history
                    // is considered.
                    if (ApplicationMode.DEMO == ApplicationInfo.Mode || ApplicationMode.STANDALONE == ApplicationInfo.Mode)
                    {
                        isMarginCheck = false;
                    }

                    if (isMarginCheck)
                    {
                        TimeSpan variation = DateTime.Today - dateKey;
                        // Because entries run newest first, the first entry at least
                        // MaxCalculationProtDays old ends the loop, and every older entry is
                        // skipped with it.
                        if (AppConfigManager.Instance.Config.MaxCalculationProtDays <= variation.TotalDays)
                        {
                            break;
                        }
                    }

                    // An entry whose value equals that of the next newer entry is dropped, so a
                    // run of equal readings keeps only its newest date. Example: 10th 100, 9th
                    // 100, 8th 90 yields 10th 100 and 8th 90. lastItem starts with Y = -1, which
                    // is what the first entry is compared against.
                    if (lastItem.Y == dic[dateKey])
                    {
                        variationForDate += (lastItem.X - dateKey);
                    }
                    else
                    {
                        list.Add(new DateTimeData(dateKey, dic[dateKey]));
                    }
                }
                finally
                {
                    // Updated in finally, so the comparison always uses the entry just before,
                    // even when a step throws.
                    lastItem = new DateTimeData(dateKey, dic[dateKey]);
                }
            }
            
            return list;
        }

        /// <summary>
        /// 延べ稼働時間の算出
        /// </summary>
        /// <param name="list">使用時間データリスト</param>
        /// <returns>延べ稼働時間</returns>
        private double CalcAverageRunTime(List<DateTimeData> list)
        {
            double averageHourPerDate = 0;
            double totalDays = 0;
            double totalProtHour = 0;

            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    //最初のデータ
                    int startPoint = list.Count - 1;
                    // Index startPoint - i is the older point and startPoint - i - 1 the next
                    // newer one, so the pairs are walked from oldest to newest. The last iteration
                    // has no newer partner and is skipped.
                    if (i != list.Count - 1)
                    {
                        TimeSpan ts = list[startPoint - i - 1].X - list[startPoint - i].X;
                        double diff = list[startPoint - i - 1].Y - list[startPoint - i].Y;

                        // A pair counts only if at least one whole day passed, the hours went up,
                        // and the rise is at most 24 hours per day. Example: 5th 60 h, 8th 90 h
                        // and 10th 100 h give 3 days with 30 h and 2 days with 10 h, so 40 / 5 = 8
                        // hours per day.
                        if (ts.Days > 0 && diff > 0 && diff / ts.Days <= 24)
                        {
                            totalDays += ts.Days;
                            totalProtHour += diff;
                        }
                    }
                }

                if (totalDays > 0)
                {
                    averageHourPerDate = Math.Ceiling(totalProtHour / totalDays);

                    if (averageHourPerDate > 24)
                    {
                        averageHourPerDate = 24;
                    }
                }
            }
            catch
            { }

            // Stays 0 when no pair qualified or an exception occurred, and updatePartsData then
            // marks the average unavailable.
            return averageHourPerDate;
        }

        #endregion
    }
}
