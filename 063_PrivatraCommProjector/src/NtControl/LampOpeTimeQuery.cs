/*
 * Wraps a PjHttp.LampOpeTimeQuery. LampNo is an int read and written on the wrapped object, and
 * OpeTime returns the wrapped object's string result unparsed.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class LampOpeTimeQuery : NtControlMisCommandBase
    {
        public int LampNo { get => ((PjHttp.LampOpeTimeQuery)_query).LampNo; set => ((PjHttp.LampOpeTimeQuery)_query).LampNo = value; }
        public string OpeTime { get => ((PjHttp.LampOpeTimeQuery)_query).OpeTime; }

        public LampOpeTimeQuery() : base()
        {
            _query = new PjHttp.LampOpeTimeQuery();
        }
    }
}
