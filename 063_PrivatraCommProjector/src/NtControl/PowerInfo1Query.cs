/*
 * Wraps a PjHttp.PowerInfo1Query and returns its PowerState as the PowerStates enum nested in that
 * type, not the one in PjHttp.PowerInfoQuery.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class PowerInfo1Query : NtControlMisCommandBase
    {
        public PjHttp.PowerInfo1Query.PowerStates PowerState { get => ((PjHttp.PowerInfo1Query)_query).PowerState; }

        public PowerInfo1Query() : base()
        {
            _query = new PjHttp.PowerInfo1Query();
        }
    }
}
