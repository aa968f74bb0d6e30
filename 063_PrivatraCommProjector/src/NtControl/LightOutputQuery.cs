/*
 * Wraps a PjHttp.LightOutputQuery and returns its LightOutput as a string, with no numeric
 * conversion in this class.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class LightOutputQuery : NtControlMisCommandBase
    {
        public LightOutputQuery() : base()
        {
            _query = new PjHttp.LightOutputQuery();
        }

        public string LightOutput { get => ((PjHttp.LightOutputQuery)_query).LightOutput; }
    }
}
