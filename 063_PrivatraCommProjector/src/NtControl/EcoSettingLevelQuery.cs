/*
 * Built on NtControlBinCommandBase, this wraps a PjHttp.EcoSettingLevelQuery and reads its Percent
 * as an int through _query.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class EcoSettingLevelQuery : NtControlBinCommandBase
    {
        public int Percent { get => ((PjHttp.EcoSettingLevelQuery)_query).Percent; }

        public EcoSettingLevelQuery() : base()
        {
            _query = new PjHttp.EcoSettingLevelQuery();
        }
    }
}
