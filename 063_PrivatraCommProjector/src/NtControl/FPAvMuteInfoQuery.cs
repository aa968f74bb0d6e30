/*
 * Wraps a PjHttp.FPAvMuteInfoQuery and returns its AvMuteState as the AvMuteStatus enum declared
 * on that type, with no conversion.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class FPAvMuteInfoQuery : NtControlMisCommandBase
    {
        public PjHttp.FPAvMuteInfoQuery.AvMuteStatus AvMuteState { get => ((PjHttp.FPAvMuteInfoQuery)_query).AvMuteState; }

        public FPAvMuteInfoQuery() : base()
        {
            _query = new PjHttp.FPAvMuteInfoQuery();
        }
    }
}
