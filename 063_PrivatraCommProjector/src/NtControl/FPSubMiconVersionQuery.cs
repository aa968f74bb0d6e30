/*
 * Wraps a PjHttp.FPSubMiconVersionQuery for its SubMiconVersion string. The class has no access
 * modifier, so it is internal to its assembly.
 */
namespace Privatra.Comm.Projector.NtControl
{
    class FPSubMiconVersionQuery : NtControlMisCommandBase
    {
        public string SubMiconVersion { get => ((PjHttp.FPSubMiconVersionQuery)_query).SubMiconVersion; }

        public FPSubMiconVersionQuery() : base()
        {
            _query = new PjHttp.FPSubMiconVersionQuery();
        }
    }
}
