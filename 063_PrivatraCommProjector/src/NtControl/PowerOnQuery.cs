/*
 * Wraps a PjHttp.PowerOnQuery and exposes only its Response string, read through the inherited
 * _query.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class PowerOnQuery : NtControlMisCommandBase
    {
        public string Response { get => ((PjHttp.PowerOnQuery)_query).Response; }

        public PowerOnQuery() : base()
        {
            _query = new PjHttp.PowerOnQuery();
        }
    }

}
