/*
 * Wraps a PjHttp.LampWarningAndShutdownTimeQuery. LampNo is set and read on the wrapped object,
 * and three uint values are passed through.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class LampWarningAndShutdownTimeQuery : NtControlBinCommandBase
    {
        public int LampNo { get => ((PjHttp.LampWarningAndShutdownTimeQuery)_query).LampNo; set => ((PjHttp.LampWarningAndShutdownTimeQuery)_query).LampNo = value; }
        /// <summary>
        /// LampLifeTime, LampWarningHour and LampErrorHour are each read on their own, and this
        /// class checks no ordering between them.
        /// </summary>
        public uint LampLifeTime { get => ((PjHttp.LampWarningAndShutdownTimeQuery)_query).LampLifeTime; }
        public uint LampWarningHour { get => ((PjHttp.LampWarningAndShutdownTimeQuery)_query).LampWarningHour; }
        public uint LampErrorHour { get => ((PjHttp.LampWarningAndShutdownTimeQuery)_query).LampErrorHour; }

        public LampWarningAndShutdownTimeQuery() : base()
        {
            _query = new PjHttp.LampWarningAndShutdownTimeQuery();
        }
    }
}
