/*
 * Wraps a PjHttp.LampOpeTime1Query and returns its LightDevice1Runtime as an unparsed string
 * through the inherited _query.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class LampOpeTime1Query : NtControlMisCommandBase
    {
        public LampOpeTime1Query() : base()
        {
            _query = new PjHttp.LampOpeTime1Query();
        }

        public string LightDevice1Runtime { get => ((PjHttp.LampOpeTime1Query)_query).LightDevice1Runtime; }
    }
}
