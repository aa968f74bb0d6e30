/*
 * Wraps a PjHttp.NameInfoQuery and passes its Name string through by casting the inherited _query.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class NameInfoQuery : NtControlMisCommandBase
    {
        public string Name { get => ((PjHttp.NameInfoQuery)_query).Name; }

        public NameInfoQuery() : base()
        {
            _query = new PjHttp.NameInfoQuery();
        }
    }
}
