/*
 * Wraps a PjHttp.IntegratedWaringTemperatureQuery2. TempNo is an int set and read on the wrapped
 * object, and six string getters return its WarningDeg, ErrorDeg and ErrorLowDeg values, each in a
 * C form and an F form.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class IntegratedWaringTemperatureQuery2 : NtControlMisCommandBase
    {
        public int TempNo { get => ((PjHttp.IntegratedWaringTemperatureQuery2)_query).TempNo; set => ((PjHttp.IntegratedWaringTemperatureQuery2)_query).TempNo = value; }
        /// <summary>
        /// The C and F strings are returned separately, exactly as the wrapped object holds them.
        /// Nothing here converts one unit to the other or checks that the two agree.
        /// </summary>
        public string WarningDegC { get => ((PjHttp.IntegratedWaringTemperatureQuery2)_query).WarningDegC; }
        public string WarningDegF { get => ((PjHttp.IntegratedWaringTemperatureQuery2)_query).WarningDegF; }
        public string ErrorDegC { get => ((PjHttp.IntegratedWaringTemperatureQuery2)_query).ErrorDegC; }
        public string ErrorDegF { get => ((PjHttp.IntegratedWaringTemperatureQuery2)_query).ErrorDegF; }
        public string ErrorLowDegC { get => ((PjHttp.IntegratedWaringTemperatureQuery2)_query).ErrorLowDegC; }
        public string ErrorLowDegF { get => ((PjHttp.IntegratedWaringTemperatureQuery2)_query).ErrorLowDegF; }

        public IntegratedWaringTemperatureQuery2() : base()
        {
            _query = new PjHttp.IntegratedWaringTemperatureQuery2();
        }
    }
}
