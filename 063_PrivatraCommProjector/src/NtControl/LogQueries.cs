namespace Privatra.Comm.Projector.NtControl
{
    /// <summary>
    /// Number of records in the system log of a cinema control module.
    /// </summary>
    public class LogInfoQuery : NtControlMisCommandBase
    {
        public uint Count { get => ((PjHttp.LogInfoQuery)_query).Count; }

        public LogInfoQuery() : base()
        {
            _query = new PjHttp.LogInfoQuery();
        }

        internal PjHttp.LogInfoQuery Query { get { return (PjHttp.LogInfoQuery)_query; } }
    }

    /// <summary>
    /// System log of a cinema control module, read after LogInfoQuery.
    /// </summary>
    public class LogDataQuery : NtControlMisCommandBase
    {
        public string SystemInfo { get => ((PjHttp.LogDataQuery)_query).SystemInfo; set => ((PjHttp.LogDataQuery)_query).SystemInfo = value; }
        public byte[] LogBytes { get => ((PjHttp.LogDataQuery)_query).LogBytes; }

        public LogDataQuery() : base()
        {
            _query = new PjHttp.LogDataQuery();
        }

        /// <summary>
        /// The info query sent before this one; its count is the number of records read.
        /// </summary>
        public void SetLogInfoQuery(LogInfoQuery logInfoQuery)
        {
            ((PjHttp.LogDataQuery)_query).SetLogInfoQuery(logInfoQuery.Query);
        }
    }

    /// <summary>
    /// Short system log.
    /// </summary>
    public class SystemLogSmallQuery : NtControlMisCommandBase
    {
        public byte[] LogBytes { get => ((PjHttp.SystemLogSmallQuery)_query).LogBytes; }

        public SystemLogSmallQuery() : base()
        {
            _query = new PjHttp.SystemLogSmallQuery();
        }
    }
}
