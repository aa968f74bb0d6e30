/*
 * Wraps a PjHttp.MainVersionInfoQuery and returns its MainMiconVersion string by casting the
 * inherited _query back to that type.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class MainVersionInfoQuery : NtControlMisCommandBase
    {
        public string MainMiconVersion { get => ((PjHttp.MainVersionInfoQuery)_query).MainMiconVersion; }

        public MainVersionInfoQuery() : base()
        {
            _query = new PjHttp.MainVersionInfoQuery();
        }
    }
}
