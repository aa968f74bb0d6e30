/*
 * Picks log type 6 for the inherited log query, overriding only getLogType.
 */
namespace Privatra.Comm.Projector.PjHttp
{
    public class LogBrightDeteriorationQuery : PjHttpLogCommand
    {
        public LogBrightDeteriorationQuery()
            : base()
        { }
        protected override int getLogType()
        {
            // 輝度劣化
            return 6;
        }
    }
}
