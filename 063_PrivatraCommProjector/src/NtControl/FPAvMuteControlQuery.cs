/*
 * Wraps a PjHttp.FPAvMuteControlQuery. Mode is both read and written directly on the wrapped
 * object, and Response is read back from that same object.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class FPAvMuteControlQuery : NtControlMisCommandBase
    {
        public int Mode { get => ((PjHttp.FPAvMuteControlQuery)_query).Mode; set => ((PjHttp.FPAvMuteControlQuery)_query).Mode = value; }
        public string Response { get => ((PjHttp.FPAvMuteControlQuery)_query).Response; }

        public FPAvMuteControlQuery() : base()
        {
            _query = new PjHttp.FPAvMuteControlQuery();
        }
    }
}
