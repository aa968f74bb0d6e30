/*
 * Fits a straight line y = Slope*x + Intercept to points by ordinary least squares, and inverts
 * that line to find x for a given y. CalcLinearEquation's result feeds CalcX.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Privatra.Math
{
	public abstract class CoefficientBase
	{
	}
	public class LinearCoefficient : CoefficientBase
	{
		public double Slope;
		public double Intercept;
	}
	public class LeastSquareMethod
	{
		public static LinearCoefficient CalcLinearEquation(List<Data> dataList)
		{
			if (dataList == null)
			{
				throw new ArgumentNullException();
			}

			LinearCoefficient coefficient = new LinearCoefficient();

			// An empty list returns zero slope and intercept.
			if (0 < dataList.Count)
			{
				double n = dataList.Count;
				double sx = 0;
				double sy = 0;
				double sxy = 0;
				double sxx = 0;

				foreach (var data in dataList)
				{
					sx += data.X;
					sy += data.Y;
					sxy += (data.X * data.Y);
					sxx += (data.X * data.X);
				}

				// Points (0,1),(1,3): sums 1,4,3,1 give slope 2, intercept 1.
				coefficient.Slope = ((n * sxy) - (sx * sy)) / ((n * sxx) - (sx * sx));
				coefficient.Intercept = ((sxx * sy) - (sxy * sx)) / ((n * sxx) - (sx * sx));
			}

			return coefficient;
		}

		public static double CalcX(LinearCoefficient coefficient, double y)
		{
			if (coefficient == null)
			{
				throw new ArgumentNullException();
			}

			// A flat line has no unique x, so zero is returned.
			if (0 == coefficient.Slope)
			{
				return 0;
			}

			return (y - coefficient.Intercept) / coefficient.Slope;
		}
	}
}
