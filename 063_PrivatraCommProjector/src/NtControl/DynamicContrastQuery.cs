/*
 * Wraps a PjHttp.DynamicContrastQuery and exposes its DynamicContrast as an int, read straight
 * through the inherited _query.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class DynamicContrastQuery : NtControlMisCommandBase
    {
        public DynamicContrastQuery() : base()
        {
            _query = new PjHttp.DynamicContrastQuery();
        }

        public int DynamicContrast { get => ((PjHttp.DynamicContrastQuery)_query).DynamicContrast; }
    }
}
