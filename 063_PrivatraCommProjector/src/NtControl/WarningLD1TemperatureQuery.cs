/*
 * Reuses WarningInputAirTemperatureQuery's getters over a PjHttp.WarningLD1TemperatureQuery, set
 * after the base constructor has run.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class WarningLD1TemperatureQuery : WarningInputAirTemperatureQuery
    {
        public WarningLD1TemperatureQuery() : base()
        {
            _query = new PjHttp.WarningLD1TemperatureQuery();
        }

    }
}
