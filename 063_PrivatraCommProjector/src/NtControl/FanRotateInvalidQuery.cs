/*
 * Wraps a PjHttp.FanRotateInvalidQuery. FanNo is a byte read and written directly on the wrapped
 * object, and RotateStatus returns that object's Status enum value unchanged; the wrapper stores
 * neither.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class FanRotateInvalidQuery : NtControlBinCommandBase
    {
        public PjHttp.FanRotateInvalidQuery.Status RotateStatus { get => ((PjHttp.FanRotateInvalidQuery)_query).RotateStatus; }
        public byte FanNo { get => ((PjHttp.FanRotateInvalidQuery)_query).FanNo; set => ((PjHttp.FanRotateInvalidQuery)_query).FanNo = value; }

        public FanRotateInvalidQuery() : base()
        {
            _query = new PjHttp.FanRotateInvalidQuery();
        }
    }
}
