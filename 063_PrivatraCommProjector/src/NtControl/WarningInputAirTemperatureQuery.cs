/*
 * Wraps a PjHttp.WarningInputAirTemperatureQuery and returns its warning and error values as
 * strings, each in a C form and an F form.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class WarningInputAirTemperatureQuery : NtControlBinCommandBase
    {
        /// <summary>
        /// These casts target PjHttp.WarningInputAirTemperatureQuery. A subclass that replaces
        /// _query must install a type derived from it, or these reads throw InvalidCastException.
        /// </summary>
        public string WarningDegC { get => ((PjHttp.WarningInputAirTemperatureQuery)_query).WarningDegC; }
        public string WarningDegF { get => ((PjHttp.WarningInputAirTemperatureQuery)_query).WarningDegF; }
        public string ErrorDegC { get => ((PjHttp.WarningInputAirTemperatureQuery)_query).ErrorDegC; }
        public string ErrorDegF { get => ((PjHttp.WarningInputAirTemperatureQuery)_query).ErrorDegF; }

        public WarningInputAirTemperatureQuery() : base()
        {
            _query = new PjHttp.WarningInputAirTemperatureQuery();
        }


    }
}
