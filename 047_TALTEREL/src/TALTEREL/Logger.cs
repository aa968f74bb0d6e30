using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace TALTEREL
{
/// <summary>
/// Logger to EventLog
///
/// NOTE
/// 1. Application Eventlog turns up in operation level, but Service Eventlog turns up in deploy level.
///    And Eventlog does not work when operation level is lower. 
///    Then, the logger output in operation level. 
///    But, the logger output in user level if ApplicationMode is Standard(normal user using the application).
/// </summary>
public class Logger
{
    #region define
    /// <summary>
    /// The application source name for eventlog
    /// </summary>
    private const string EVENTLOG_SOURCENAME = "PJAW";

    /// <summary>
    /// The application log name for eventlog
    /// </summary>
    private const string EVENTLOG_LOGNAME = "PJAW";

    /// <summary>
    /// The application maximum kilobytes for eventlog
    /// </summary>
    private const long EVENTLOG_MAX_KB = 102400; // 100MB
    #endregion
		
    #region variables			
    // Eventlog
    protected EventLog _tracer;
    /// <summary>
    /// Created when the class is first used, so the Demo check in the constructor sees the mode set
    /// at that moment; a later switch into Demo does not remove the tracer.
    /// </summary>
    private static Logger _instance = new Logger();
    #endregion
			
    #region property
    public static Logger Instance
    {
        get{ return _instance; }
    }
    #endregion

    #region private method
    private Logger()
    {
        try
        {
            // Nothing to do if using demo mode.
            if (ApplicationMode.Demo == ApplicationInfo.Mode) { return; }

            // Creating an event source needs administrative rights; if it fails the tracer stays
            // null and every later write fails silently.
            if (!EventLog.SourceExists(EVENTLOG_SOURCENAME))
            {
                EventLog.CreateEventSource(EVENTLOG_SOURCENAME, EVENTLOG_LOGNAME);
            }

            _tracer = new EventLog(EVENTLOG_LOGNAME);

            // The log size is only ever raised to 100 MB, never lowered.
            try
            {
                if (_tracer.MaximumKilobytes < EVENTLOG_MAX_KB)
                {
                    _tracer.MaximumKilobytes
                        = EVENTLOG_MAX_KB;
                }
            }
            catch
            {
            }
        }
        catch
        {
            _tracer = null;
        }
    }
    #endregion

    #region public method
    /// <summary>
    /// Prefixes the message with the executable name and thread details, then writes it with
    /// error_id as the event id.
    /// </summary>
    public void WriteTrace(EventLogEntryType type, 
        ErrorId error_id, 
        string message
        )
    {
        try
        {
            // Nothing to do if 
            //・using demo mode
            if (ApplicationMode.Demo == ApplicationInfo.Mode){ return; }

            string exename = Path.GetFileName(Assembly.GetEntryAssembly().Location);
            string thread_info = String.Format(" [Thread Id:{0} / Thread Name:{1}]\r\n\r\n",
                Thread.CurrentThread.ManagedThreadId, Thread.CurrentThread.Name);
            message = exename + thread_info + message;

            // With a null tracer this line throws and the catch drops the entry.
            _tracer.Source = EVENTLOG_SOURCENAME;
            _tracer.WriteEntry(message, type, (int)error_id);
        }
        catch
        {
        }
    }

    public void WriteInfoTrace(string message)
    {
        this.WriteTrace(EventLogEntryType.Information,
            ErrorId.Success,
            message);
    }

    public void WriteWarningTrace(string message, ErrorId errorId)
    {
        this.WriteTrace(EventLogEntryType.Warning,
            errorId,
            message);
    }

    public void WriteErrorTrace(string message, ErrorId errorId)
    {
        this.WriteTrace(EventLogEntryType.Error,
            errorId,
            message);
    }

    public void WriteTrace(string message, Exception ex)
    {
        this.WriteTrace(message, ex, ErrorId.Undefined);
    }

    public void WriteTrace(Exception ex)
    {
        this.WriteTrace(string.Empty, ex, ErrorId.Undefined);
    }

    public void WriteTrace(string message, Exception ex, ErrorId errorId)
    {
        try
        {
            // The exception details are appended directly after message with no separator.
            string realMessage = message +
                                 String.Format("Exception:\n{0}\n\nError Message:\n{1}\n\nSource:\n{2}\n\nStack Trace:\n{3}\n",
                                     ex.GetType().ToString(), ex.Message, ex.Source, ex.StackTrace);
            this.WriteTrace(EventLogEntryType.Error, errorId, realMessage);
        }
        catch
        {
        }
    }

    #endregion

}


}
