/*
 * Base for per-series filter usage-rate calculators. A subclass passes a model-name definition
 * string and a coefficient. Calculate turns a wind count into a whole-number percentage between 0
 * and 100, but only for models in that list.
 */
using TALTEREL.ModelInformation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TALTEREL.Controller.AdvanceWarning.Calculator
{
    public abstract class AcfUsageRateCalculator
    {
        #region ローカルメンバ

        double _coefficient;
        double _usageRate;

        private List<string> _models = new List<string>();

        #endregion ローカルメンバ

        #region プロパティ定義

        /// <summary>
        /// ACFフィルタの使用率
        /// </summary>
        public double UsageRate { get { return _usageRate; } }

        #endregion プロパティ定義

        protected AcfUsageRateCalculator(string models,double coefficient)
        {
            // DefinitionParser turns the definition string into the model list. Calculate later
            // matches against it with List.Contains, which uses exact, case-sensitive string
            // equality.
            _models = DefinitionParser.ParseModelName(models);
            _coefficient = coefficient;
        }

        public bool Calculate(string model,double acf_wind_count)
        {
            try
            {
                if (_models.Contains(model))
                {
                    // Example: coefficient 10000 and wind count 2550 give 100 - 25.5 = 74.5, which
                    // is floored to 74. A count above the coefficient makes the rate negative, and
                    // the next check clamps it to 0.
                    double rate = 100.0 - (acf_wind_count / _coefficient) * 100.0;
                    if (rate > 100.0)
                    {
                        rate = 100;
                    }
                    // エラー値はFFFFFFFFは来ない前提で、マイナスだったら強制的にゼロ
                    if (rate < 0.0)
                    {
                        rate = 0;
                    }
                    // 小数点切捨て（もとの投写機では、切捨てされている事による）
                    _usageRate = Math.Floor(rate);
                    return true;
                }
            }
            catch
            {
                // 握りつぶす
            }
            // False means either the model is not in this list or an exception was swallowed. In
            // both cases UsageRate keeps its previous value.
            return false;
        }

    }
}
