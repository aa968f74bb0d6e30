/*
 * Wraps a PjHttp.MaxLightOutputQuery and returns its MaxLightOutput string. The property is
 * declared after the constructor but reads the same _query.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class MaxLightOutputQuery : NtControlMisCommandBase
    {
        public MaxLightOutputQuery() : base()
        {
            _query = new PjHttp.MaxLightOutputQuery();
        }
        public string MaxLightOutput { get => ((PjHttp.MaxLightOutputQuery)_query).MaxLightOutput; }
    }
}
