/*
 * Keeps WarningInputAirTemperatureQuery's reply handling and overrides just the binary command
 * body sent to the device.
 */
namespace Privatra.Comm.Projector.PjHttp
{
    public class WarningLD1TemperatureQuery : WarningInputAirTemperatureQuery
    {
        public WarningLD1TemperatureQuery() 
            : base()
        { }

        public override string GetCommandBody()
        {
            return "0200fba503";
        }
    }
}
