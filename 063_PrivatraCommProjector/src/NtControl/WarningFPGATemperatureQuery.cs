/*
 * Reuses WarningInputAirTemperatureQuery's four getters over a PjHttp.WarningFPGATemperatureQuery,
 * installed after the base constructor has run.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class WarningFPGATemperatureQuery : WarningInputAirTemperatureQuery
    {
        public WarningFPGATemperatureQuery() : base()
        {
            _query = new PjHttp.WarningFPGATemperatureQuery();
        }

    }
}
