/*
 * Shares WarningInputAirTemperatureQuery's parsing and result fields; only the fixed binary
 * command returned here differs.
 */
namespace Privatra.Comm.Projector.PjHttp
{
    public class WarningLD2TemperatureQuery : WarningInputAirTemperatureQuery
    {
        public WarningLD2TemperatureQuery() 
            : base()
        { }

        public override string GetCommandBody()
        {
            return "0200fba603";
        }
    }
}
