/*
 * Wraps a PjHttp.PowerOffQuery and exposes only its Response string, read through the inherited
 * _query.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class PowerOffQuery : NtControlMisCommandBase
    {
        public string Response { get => ((PjHttp.PowerOffQuery)_query).Response; }

        public PowerOffQuery() : base()
        {
            _query = new PjHttp.PowerOffQuery();
        }
    }

}
