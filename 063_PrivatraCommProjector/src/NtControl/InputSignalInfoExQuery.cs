/*
 * Reuses the InputSignalInfoQuery getters over a PjHttp.InputSignalInfoExQuery. Those getters cast
 * to PjHttp.InputSignalInfoQuery, so this wrapped object must be castable to that type.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class InputSignalInfoExQuery : InputSignalInfoQuery
    {
        public InputSignalInfoExQuery() : base() { _query = new PjHttp.InputSignalInfoExQuery(); }


    }
}
