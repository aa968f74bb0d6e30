/*
 * Uses WarningInputAirTemperatureQuery unchanged except for the fixed binary command that
 * GetCommandBody returns below.
 */
namespace Privatra.Comm.Projector.PjHttp
{
    public class WarningLD3TemperatureQuery : WarningInputAirTemperatureQuery
    {
        public WarningLD3TemperatureQuery() 
        	: base()
        { }

        public override string GetCommandBody()
        {
            return "0200fba703";
        }
    }
}
