/*
 * Wraps a PjHttp.LampRemainTimeQuery. LampNo is read and written on the wrapped object, and Remain
 * returns the wrapped object's value as a uint.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class LampRemainTimeQuery : NtControlBinCommandBase
    {
        public int LampNo { get => ((PjHttp.LampRemainTimeQuery)_query).LampNo; set => ((PjHttp.LampRemainTimeQuery)_query).LampNo = value; }
        public uint Remain { get => ((PjHttp.LampRemainTimeQuery)_query).Remain; }

        public LampRemainTimeQuery() : base()
        {
            _query = new PjHttp.LampRemainTimeQuery();
        }

    }
}
