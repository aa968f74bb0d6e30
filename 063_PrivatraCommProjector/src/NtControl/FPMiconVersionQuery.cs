/*
 * Wraps a PjHttp.FPMiconVersionQuery and returns its MiconVersion string, read through the
 * inherited _query field.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class FPMiconVersionQuery : NtControlMisCommandBase
    {
        public string MiconVersion { get => ((PjHttp.FPMiconVersionQuery)_query).MiconVersion; }

        public FPMiconVersionQuery() : base()
        {
            _query = new PjHttp.FPMiconVersionQuery();
        }
    }
}
