/*
 * Wraps a PjHttp.LampOpeTime2Query and returns its LightDevice2Runtime as an unparsed string
 * through the inherited _query.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class LampOpeTime2Query : NtControlMisCommandBase
    {
        public LampOpeTime2Query() : base()
        {
            _query = new PjHttp.LampOpeTime2Query();
        }

        public string LightDevice2Runtime { get => ((PjHttp.LampOpeTime2Query)_query).LightDevice2Runtime; }
    }
}
