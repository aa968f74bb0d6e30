/*
 * Wraps a PjHttp.InputSignalInfoQuery and passes four string members through. Subclasses replace
 * _query after this constructor has run.
 */
namespace Privatra.Comm.Projector.NtControl
{
    public class InputSignalInfoQuery : NtControlBinCommandBase
    {
        /// <summary>
        /// Each getter casts _query to PjHttp.InputSignalInfoQuery. Any object a subclass installs
        /// must derive from that type, or these reads throw InvalidCastException.
        /// </summary>
        public string InputChannel { get => ((PjHttp.InputSignalInfoQuery)_query).InputChannel; }
        public string RegisterSignalName { get => ((PjHttp.InputSignalInfoQuery)_query).RegisterSignalName; }
        public string HorizontalClockNumber { get => ((PjHttp.InputSignalInfoQuery)_query).HorizontalClockNumber; }
        public string VerticalClockNumber { get => ((PjHttp.InputSignalInfoQuery)_query).VerticalClockNumber; }

        public InputSignalInfoQuery() : base()
        {
            _query = new PjHttp.InputSignalInfoQuery();
        }


    }
}
