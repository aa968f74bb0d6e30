/*
 * Holds the filter (ACF) values read from a projector and derives its usage rate. Calculate copies
 * filter presence, wind-count availability and remaining time from the DeviceInfoBase. It then
 * asks each model-series calculator in _list, in order, until one recognises the model name and
 * supplies the rate. Calculate takes no lock, so callers read the results through the properties
 * after a call returns.
 */
using TALTEREL.ProjectorInformation;
using System.Collections.Generic;

namespace TALTEREL.Controller.AdvanceWarning.Calculator
{
    public class AcfCalculator : CalculatorBase
    {
        #region 定数定義

        /// <summary>
        /// This value is only exposed through RemainTimeThreshold. Nothing in this class compares
        /// RemainTime against it, so any threshold check happens in the caller.
        /// </summary>
        private const double REMAIN_TIME_THRESHOLD = 200.0;        // 残り時間の閾値

        #endregion 定数定義

        #region ローカルメンバ

        /// <summary>
        /// Only Calculate writes these four fields, and the matching properties read them. Before
        /// the first call they hold false and 0.
        /// </summary>
        private bool _isExistAcf;
        private bool _isExistAcfWindCount;
        private double _usageRate;
        private double _acfRemainTime;

        #endregion ローカルメンバ

        #region 機器別使用率算出クラス

        // 本機器特有の算出ロジックを含むため、この場所に定義

        /// <summary>
        /// 使用率算出用クラス
        /// </summary>
        private readonly List<AcfUsageRateCalculator> _list = new List<AcfUsageRateCalculator>
        {
            new AcfUsageRateF300Series(),       // F300シリーズ
	        new AcfUsageRateD6000Series(),      // D6000シリーズ
            new AcfUsageRateDZ8700Series(),     // DZ8700シリーズ
        };

        #endregion 機器別使用率算出クラス

        #region プロパティ定義

        /// <summary>
        /// ACF存在有無
        /// </summary>
        public bool IsExist { get { return _isExistAcf; } }

        /// <summary>
        /// ACF使用率の算出が可能かどうか
        /// </summary>
        public bool IsUsageRateEffective { get { return _isExistAcfWindCount; } }

        /// <summary>
        /// ACF使用率
        /// </summary>
        public double UsageRate { get { return _usageRate; } }
        
        /// <summary>
        /// ACF残り時間
        /// </summary>
        public double RemainTime { get { return _acfRemainTime; } }

        /// <summary>
        /// ACF残り時間の閾値
        /// </summary>
        public double RemainTimeThreshold { get { return REMAIN_TIME_THRESHOLD; } }

        #endregion プロパティ定義

        #region 算出メソッド
        /// <summary>
        /// 値算出機能
        /// </summary>
        /// <param name="projector">投写機情報</param>
        /// <param name="isDailyStart">日替わり処理の決着を待って取得ならtrue</param>
        /// <returns></returns>
        public override ErrorId Calculate(DeviceInfoBase projector, bool isDailyStart = false /*ダミー*/)
        {
            // AcfCalculatorの処理では、日替わり処理の決着に依存しないため、戻り値を返し、エラー判定を行うことはしない。
            _isExistAcf = projector.IsExistFilter;
            _isExistAcfWindCount = projector.IsExistAcfWindCount;
            _acfRemainTime = projector.AcfRemainTime;
            // 投写機毎の使用率計算を実施する
            foreach (var item in _list)
            {
                // The first calculator whose model list contains ModelName sets the rate and ends
                // the loop. So the order of _list decides the result when a model appears in more
                // than one series. If no calculator matches, _usageRate keeps the value from the
                // previous call.
                if (item.Calculate(projector.ModelName, projector.AcfWindCount))
                {
                    _usageRate = item.UsageRate;
                    break;
                }
            }

            // This always returns ERR_NONE. Exceptions inside a series calculator are swallowed
            // there, and they only show up as that calculator not matching.
            return ErrorId.ERR_NONE;
        }
        #endregion 算出メソッド
    }
}
