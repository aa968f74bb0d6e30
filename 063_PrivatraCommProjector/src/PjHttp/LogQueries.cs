using System.Text;

namespace Privatra.Comm.Projector.PjHttp
{
    /// <summary>
    /// Number of records in the system log of a cinema control module ("QVX:LGIS1").
    /// </summary>
    public class LogInfoQuery : PjHttpKeyQueryBase
    {
        public uint Count { get { return toUInt(_value); } }
        public LogInfoQuery() : base("LGIS1") { }
        protected override bool onSetValue(string value) { return isUInt(value); }
    }

    /// <summary>
    /// Base of the system log reads answered "KEY=log text". LogBytes is SystemInfo followed by
    /// the log text.
    /// </summary>
    public abstract class LogTextQueryBase : PjHttpKeyQueryBase
    {
        private byte[] _logBytes = null;

        /// <summary>
        /// Text put in front of the log.
        /// </summary>
        public string SystemInfo { get; set; } = string.Empty;

        public byte[] LogBytes { get { return _logBytes; } }

        protected LogTextQueryBase(string reqKey) : base(reqKey) { }

        protected override bool onSetValue(string value)
        {
            _logBytes = Encoding.UTF8.GetBytes(SystemInfo + value.Replace("\\n", "\r\n"));
            return true;
        }
    }

    /// <summary>
    /// System log of a cinema control module ("QVX:LGDS1=n"): the n records that LogInfoQuery
    /// counted.
    /// </summary>
    public class LogDataQuery : LogTextQueryBase
    {
        private LogInfoQuery _logInfoQuery = null;

        public LogDataQuery() : base("LGDS1") { }

        /// <summary>
        /// The info query, sent before this one, that gives the number of records to read.
        /// </summary>
        internal void SetLogInfoQuery(LogInfoQuery logInfoQuery)
        {
            _logInfoQuery = logInfoQuery;
        }

        public override string GetCommandBody()
        {
            uint count = (_logInfoQuery != null && _logInfoQuery.Valid) ? _logInfoQuery.Count : 0;
            return string.Format("QVX:{0}={1}", _reqKey, count);
        }
    }

    /// <summary>
    /// Short system log ("QVX:LGSS1").
    /// </summary>
    public class SystemLogSmallQuery : LogTextQueryBase
    {
        public SystemLogSmallQuery() : base("LGSS1") { }
    }
}
