/*
 * Wraps a PjHttp.LampUsedTimeConversionQuery. LampNo is an int stored on the wrapped object
 * through the setter, and LampHour is read back as a string rather than a number.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class LampUsedTimeConversionQuery : NtControlBinCommandBase
    {
        public int LampNo { get => ((PjHttp.LampUsedTimeConversionQuery)_query).LampNo; set => ((PjHttp.LampUsedTimeConversionQuery)_query).LampNo = value; }
        public string LampHour { get => ((PjHttp.LampUsedTimeConversionQuery)_query).LampHour; }

        public LampUsedTimeConversionQuery() : base()
        {
            _query = new PjHttp.LampUsedTimeConversionQuery();
        }

    }
}
