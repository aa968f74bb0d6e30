/*
 * Built on NtControlBinCommandBase, this wraps a PjHttp.SubMiconVersion2Query and returns its
 * SubMiconVersion string through the inherited _query.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class SubMiconVersion2Query : NtControlBinCommandBase
    {
        public string SubMiconVersion { get => ((PjHttp.SubMiconVersion2Query)_query).SubMiconVersion; }

        public SubMiconVersion2Query() : base()
        {
            _query = new PjHttp.SubMiconVersion2Query();
        }
    }
}
