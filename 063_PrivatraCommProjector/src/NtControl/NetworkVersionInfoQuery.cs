/*
 * Wraps a PjHttp.NetworkVersionInfoQuery and returns its NetworkMiconVersion string by casting the
 * inherited _query back to that type.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class NetworkVersionInfoQuery : NtControlMisCommandBase
    {
        public string NetworkMiconVersion { get => ((PjHttp.NetworkVersionInfoQuery)_query).NetworkMiconVersion; }

        public NetworkVersionInfoQuery() : base()
        {
            _query = new PjHttp.NetworkVersionInfoQuery();
        }
    }
}
