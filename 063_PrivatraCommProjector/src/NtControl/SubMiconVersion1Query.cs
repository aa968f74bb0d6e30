/*
 * Built on NtControlBinCommandBase, this wraps a PjHttp.SubMiconVersion1Query and returns its
 * SubMiconVersion string through the inherited _query.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class SubMiconVersion1Query : NtControlBinCommandBase
    {
        public string SubMiconVersion { get => ((PjHttp.SubMiconVersion1Query)_query).SubMiconVersion; }

        public SubMiconVersion1Query() : base()
        {
            _query = new PjHttp.SubMiconVersion1Query();
        }
    }
}
