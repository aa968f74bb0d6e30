/*
 * Two log queries that differ from the shared log command only in the log type number each
 * returns.
 */
namespace Privatra.Comm.Projector.PjHttp
{
	public class LogACFQuery : PjHttpLogCommand
	{
		public LogACFQuery() : base()
		{
		}

		protected override int getLogType() => 5;
	}

	public class LogBrightnessQuery : PjHttpLogCommand
	{
		public LogBrightnessQuery() : base()
		{
		}

		protected override int getLogType() => 6;
	}
}
