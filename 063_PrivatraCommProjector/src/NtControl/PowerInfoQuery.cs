/*
 * Wraps a PjHttp.PowerInfoQuery and returns its PowerState as that type's own nested PowerStates
 * enum, which is distinct from PowerInfo1Query's.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class PowerInfoQuery : NtControlMisCommandBase
    {
        public PjHttp.PowerInfoQuery.PowerStates PowerState { get => ((PjHttp.PowerInfoQuery)_query).PowerState; }

        public PowerInfoQuery() : base()
        {
            _query = new PjHttp.PowerInfoQuery();
        }
    }
}
