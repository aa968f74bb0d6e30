/*
 * Wraps a PjHttp.LampUsedTimeQuery. LampNo is read and written on the wrapped object, and five
 * uint values are read from it.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class LampUsedTimeQuery : NtControlBinCommandBase
    {
        public int LampNo { get => ((PjHttp.LampUsedTimeQuery)_query).LampNo; set => ((PjHttp.LampUsedTimeQuery)_query).LampNo = value; }
        /// <summary>
        /// LowUsedTime and HighUsedTime are returned as two separate uint values and are not
        /// combined in this class.
        /// </summary>
        public uint LowUsedTime { get => ((PjHttp.LampUsedTimeQuery)_query).LowUsedTime; }
        public uint HighUsedTime { get => ((PjHttp.LampUsedTimeQuery)_query).HighUsedTime; }
        public uint SetUsedTime { get => ((PjHttp.LampUsedTimeQuery)_query).SetUsedTime; }
        public uint PowerOnCount { get => ((PjHttp.LampUsedTimeQuery)_query).PowerOnCount; }
        public uint LampOnCount { get => ((PjHttp.LampUsedTimeQuery)_query).LampOnCount; }

        public LampUsedTimeQuery() : base()
        {
            _query = new PjHttp.LampUsedTimeQuery();
        }
    }
}
