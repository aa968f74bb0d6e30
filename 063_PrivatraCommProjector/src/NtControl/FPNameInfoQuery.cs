/*
 * Wraps a PjHttp.FPNameInfoQuery and passes its Name string through by casting the inherited
 * _query.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class FPNameInfoQuery : NtControlMisCommandBase
    {
        public string Name { get => ((PjHttp.FPNameInfoQuery)_query).Name; }

        public FPNameInfoQuery() : base()
        {
            _query = new PjHttp.FPNameInfoQuery();
        }
    }
}
