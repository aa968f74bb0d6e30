/*
 * Internal wrapper, since it has no access modifier, around a PjHttp.WobblingStatusQuery whose
 * WobblingStatus is returned as an int.
 */
namespace Privatra.Comm.Projector.NtControl
{
    class WobblingStatusQuery : NtControlMisCommandBase
    {
        public int WobblingStatus { get => ((PjHttp.WobblingStatusQuery)_query).WobblingStatus; }

        public WobblingStatusQuery() : base()
        {
            _query = new PjHttp.WobblingStatusQuery();
        }
    }
}
