/*
 * Returns log type 0 to PjHttpLogCommand, and everything else comes from the base class.
 */
namespace Privatra.Comm.Projector.PjHttp
{
 public class LogSystemQuery : PjHttpLogCommand
 {
  public LogSystemQuery() : base()
  { }
  protected override int getLogType()
  {
   return 0;//システムログ
  }
 }
}
