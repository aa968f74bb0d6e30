/*
 * Holds numeric x/y points, and date-stamped points that convert to days since DateTime.MinValue.
 */
using System;

namespace Privatra.Math
{
	public class Data
	{
		public double X;
		public double Y;
		public Data(double x, double y)
		{
			X = x;
			Y = y;
		}
	}

	public class DateTimeData
	{
		public DateTime X;
		public double Y;
		public DateTimeData(DateTime x, double y)
		{
			X = x;
			Y = y;
		}
		public Data ToData() {
			// Fractional days keep the time of day.
			return new Data((X - DateTime.MinValue).TotalDays, Y);
		}
	}
}
