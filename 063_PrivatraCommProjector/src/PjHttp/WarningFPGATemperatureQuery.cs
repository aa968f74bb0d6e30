/*
 * Inherits all reply handling from WarningInputAirTemperatureQuery and overrides only the fixed
 * binary command it sends.
 */
namespace Privatra.Comm.Projector.PjHttp
{
    public class WarningFPGATemperatureQuery : WarningInputAirTemperatureQuery
    {
        public WarningFPGATemperatureQuery() 
            : base()
        { }

        public override string GetCommandBody()
        {
            return "0200fba903";
        }
    }
}
