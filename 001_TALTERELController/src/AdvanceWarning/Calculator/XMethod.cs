/*
 * Defines a way to fit a linear equation to date-stamped data, plus a least-squares implementation
 * that converts each DateTimeData with ToData and hands the list to LeastSquareMethod.
 */
using Privatra.Math;
using System;
using System.Collections.Generic;

namespace TALTEREL.Controller.AdvanceWarning.Calculator
{
    /// <summary>
    /// XDay計算メソッド
    /// </summary>
    interface IXDayCalculateMethod
    {
        LinearCoefficient CalcLinearEquation(List<DateTimeData> dateDataList);
    }

    /// <summary>
    /// XDay計算メソッド（最小二乗法）
    /// </summary>
    class DateLeastSquareMethod : IXDayCalculateMethod
    {
        /// <summary>
        /// 一次式の算出
        /// </summary>
        /// <param name="dateDataList">算出元</param>
        /// <returns>一次式</returns>
        public LinearCoefficient CalcLinearEquation(List<DateTimeData> dateDataList)
        {
            // A null list throws, while an empty list is passed on as it is.
            if (dateDataList == null)
            {
                throw new ArgumentNullException();
            }

            return LeastSquareMethod.CalcLinearEquation(dateDataList.ConvertAll(item => item.ToData()));
        }
    }
}
