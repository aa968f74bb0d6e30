/*
 * Wraps a PjHttp.FilterClogQuery and passes its members through with their wrapped types: two
 * ints, a bool, a char and two strings.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class FilterClogQuery : NtControlBinCommandBase
    {
        public int ClogTemperature { get => ((PjHttp.FilterClogQuery)_query).ClogTemperature; }
        public int ClogThreshold { get => ((PjHttp.FilterClogQuery)_query).ClogThreshold; }
        public bool IsInvalid { get => ((PjHttp.FilterClogQuery)_query).IsInvalid; }
        /// <summary>
        /// Fanmode is a single char, and Altitude and ClogCount are strings, so this class does no
        /// numeric parsing for callers.
        /// </summary>
        public char Fanmode { get => ((PjHttp.FilterClogQuery)_query).Fanmode; }
        public string Altitude { get => ((PjHttp.FilterClogQuery)_query).Altitude; }
        public string ClogCount { get => ((PjHttp.FilterClogQuery)_query).ClogCount; }

        public FilterClogQuery() : base()
        {
            _query = new PjHttp.FilterClogQuery();
        }

    }
}
