/*
 * Extends the pre-warning record for the set's total runtime with a snapshot of four lamps'
 * used-time values. SetLampTime records each lamp's runtime, taken either from an array or by
 * looking up lamp ids in a list of parts. GetUpdatedValue later compares fresh lamp runtimes
 * against that snapshot and adds the largest increase to this part's own value. Both constructors
 * create the four snapshot slots, so the slots exist before either method runs.
 */
using TALTEREL.ModelInformation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Xml.Serialization;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// ランプ総使用時間の情報クラス
    /// </summary>
    [Serializable]
    public class SetRuntimeLampPartsData : PreWarningPartsData
    {
        #region 【メンバ変数】

        /// <summary>
        /// ランプの総使用時間の配列
        /// </summary>
        ProjectorInternalData[] _lampDatas;

        #endregion 【メンバ変数】
        #region 【メソッド】

        /// <summary>
        /// コンストラクタ
        /// </summary>
        protected SetRuntimeLampPartsData() { initialize(); }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">内部情報ID</param>
        /// <param name="partsId">部品ID</param>
        /// <param name="type">部品タイプ</param>
        /// <param name="threshold">閾値</param>
        /// <param name="useRest">リセット機能の有効フラグ</param>
        public SetRuntimeLampPartsData(
            InternalDataId id,
            string partsId,
            PartsType type,
            double threshold,
            bool useRest)
            : base(id, partsId, type, threshold, useRest)
        {
            initialize();
        }
        /// <summary>
        /// 初期化処理
        /// </summary>
        private void initialize()
        {
            // There are exactly four slots, in lamp order 1 to 4. SetLampTime decides whether each
            // slot holds a valid value.
            _lampDatas = new ProjectorInternalData[]
            {
                new ProjectorInternalData(InternalDataId.Lamp1UsedTime),
                new ProjectorInternalData(InternalDataId.Lamp2UsedTime),
                new ProjectorInternalData(InternalDataId.Lamp3UsedTime),
                new ProjectorInternalData(InternalDataId.Lamp4UsedTime),
            };
        }
        /// <summary>
        /// ランプの総稼働時間をデータリストから探して設定
        /// </summary>
        /// <param name="datalist">総稼働時間を含むデータリスト</param>
        public void SetLampTime(List<PreWarningPartsData> datalist)
        {
            List<double> lampTimeList = new List<double>();
            foreach (var lampData in _lampDatas)
            {
                // Each lamp is looked up by its internal id. A lamp missing from the list becomes
                // -1, which the array overload treats as invalid. If several entries share an id,
                // the first one found is used.
                PreWarningPartsData data = datalist.Find((item) =>
                {
                    return item.Id.Equals(lampData.Id);
                });
                lampTimeList.Add(data != null ? data.ToDoubleValue() : -1);
            }
            SetLampTime(lampTimeList.ToArray());
        }
        /// <summary>
        /// ランプの総稼働時間を設定
        /// </summary>
        /// <param name="lampRunTimes">ランプの総稼働時間配列</param>
        public void SetLampTime(double[] lampRunTimes)
        {
            // A slot takes the value at the same index only when that index exists and the value
            // is not negative. For [100, -1], lamp 1 is set to 100 and lamps 2 to 4 are marked
            // invalid.
            for (int i = 0; i < _lampDatas.Length; ++i)
            {
                if (i < lampRunTimes.Length && 0 <= lampRunTimes[i])
                {
                    _lampDatas[i].IsValueValid = true;
                    _lampDatas[i].Value = lampRunTimes[i];
                }
                else
                {
                    _lampDatas[i].IsValueValid = false;
                }
            }
        }
        /// <summary>
        /// 前回リセット値に、各ランプの経過時間の最大値を加えて返します
        /// </summary>
        /// <param name="lampNum">ランプ台数</param>
        /// <param name="lampRunTimes">ランプの総稼働時間の配列</param>
        /// <returns>最大値を加えた前回リセット値</returns>
        public double GetUpdatedValue(int lampNum, double[] lampRunTimes)
        {
            // Only the first lampNum slots are compared. lampNum must not exceed four, and
            // lampRunTimes needs at least lampNum entries.
            List<double> resetTimeArray = new List<double>();
            for (int i = 0; i < lampNum; ++i)
            {
                if (_lampDatas[i] != null && _lampDatas[i].IsValueValid)
                {
                    // This is the increase since the snapshot. A negative difference is ignored.
                    double dValue = lampRunTimes[i] - _lampDatas[i].ToDoubleValue();
                    if (0 <= dValue)
                    {
                        resetTimeArray.Add(dValue);
                    }
                }
            }
            // Example: a value of 1000, a snapshot of [100, 200] and new runtimes of [150, 260]
            // give increases of 50 and 60, so the result is 1000 + 60 = 1060. With no valid
            // increase, the value is returned unchanged.
            return ToDoubleValue() + ((0 < resetTimeArray.Count) ? resetTimeArray.Max() : 0);
        }
        #endregion 【メソッド】
    }
}
