/*
 * Wraps a PjHttp.UsedTimeQuery and passes four uint values through. Unlike LampUsedTimeQuery it
 * has no LampNo to set, and it returns Lamp1Time and Lamp2Time side by side.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class UsedTimeQuery : NtControlBinCommandBase
    {
        public uint Lamp1Time { get => ((PjHttp.UsedTimeQuery)_query).Lamp1Time; }
        public uint Lamp2Time { get => ((PjHttp.UsedTimeQuery)_query).Lamp2Time; }
        public uint SetUsedTime { get => ((PjHttp.UsedTimeQuery)_query).SetUsedTime; }
        public uint PowerOnCount { get => ((PjHttp.UsedTimeQuery)_query).PowerOnCount; }

        public UsedTimeQuery() : base()
        {
            _query = new PjHttp.UsedTimeQuery();
        }


    }
}
