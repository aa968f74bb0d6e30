/*
 * Wraps a PjHttp.LampStatusQuery and returns two status strings, Lamp1Status and Lamp2Status,
 * exactly as the wrapped object holds them.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class LampStatusQuery : NtControlMisCommandBase
    {
        public string Lamp1Status { get => ((PjHttp.LampStatusQuery)_query).Lamp1Status; }
        public string Lamp2Status { get => ((PjHttp.LampStatusQuery)_query).Lamp2Status; }

        public LampStatusQuery() : base()
        {
            _query = new PjHttp.LampStatusQuery();
        }
    }
}
