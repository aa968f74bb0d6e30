/*
 * Wraps a PjHttp.ModelInfoQuery and passes its Model string through by casting the inherited
 * _query.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class ModelInfoQuery : NtControlMisCommandBase
    {
        public string Model { get => ((PjHttp.ModelInfoQuery)_query).Model; }

        public ModelInfoQuery() : base()
        {
            _query = new PjHttp.ModelInfoQuery();
        }
    }
}
