/*
 * Subclass of InputSignalInfoQuery that swaps in a PjHttp.InputSignalInfoQueryForLL2 after the
 * base constructor has installed its own query object.
 */
using System.Linq.Expressions;

namespace Privatra.Comm.Projector.NtControl
{
    public class InputSignalInfoQueryForLL2 : InputSignalInfoQuery
    {
        public InputSignalInfoQueryForLL2() : base()
        {
            _query = new Privatra.Comm.Projector.PjHttp.InputSignalInfoQueryForLL2();
        }
    }
}
