/*
 * Holds the state shared by the signage actors during one run. ExecuteActorDataBase creates the
 * SignageClient from a host, user and password, and keeps three actor lists that actors are moved
 * between. It also carries the process and transport results plus a progress counter. Each
 * subclass adds the inputs and outputs of one process: content sending, schedule loading, download
 * or upload. SignageResponseData wraps one transport response together with its parsed XML result,
 * exposing transport success, XML success and an error code that actors combine to decide their
 * outcome.
 */
using System.Collections.Generic;
using System.Text;
using Dorvitro.Comm.Projector.Signage;
using Resource = BRIROREN.Resource;
using BRIROREN.Proc.SignageProcess.Actor;

namespace BRIROREN.Proc.SignageProcess.Data
{
    public class ExecuteActorDataBase
    {
        private const string DEFAULT_SIGNAGE_USER_AGENT = "PJMC/3.0";

        #region private member


        private SignageClient _client;
        private string _sessionId = string.Empty;

        /// <summary>
        /// Starts as Undifined; save actors write a capacity or disk error here when they refuse to
        /// download.
        /// </summary>
        private ProcessResults _procResult = ProcessResults.Undifined;
        private ResultCode _signageCommResult;
        private FlatContentXml.ErrorCode _signageErrorDetail;

        /// <summary>
        /// ActorList holds actors to run, NextActorList collects actors queued by running actors,
        /// and CompletedActorList holds actors moved aside by backupCompletedActorList.
        /// </summary>
        private List<SignageExecuteActorBase> _actorList = new List<SignageExecuteActorBase>();
        private List<SignageExecuteActorBase> _nextActorList = new List<SignageExecuteActorBase>();
        private List<SignageExecuteActorBase> _completedActorList = new List<SignageExecuteActorBase>();

        private int _progressStep;


        #endregion


        #region public member

        public SignageClient Client { get { return _client; } }
        public string SessionId { get { return _sessionId; } set { _sessionId = value; } }

        public List<SignageExecuteActorBase> ActorList { get { return _actorList; } set { _actorList = value; } }
        public List<SignageExecuteActorBase> NextActorList { get { return _nextActorList; } set { _nextActorList = value; } }
        public List<SignageExecuteActorBase> CompletedActorList { get { return _completedActorList; } set { _completedActorList = value; } }

        public ProcessResults OneScheduleResult { get { return _procResult; } set { _procResult = value; } }
        public ResultCode SignageCommResult { get { return _signageCommResult; } set { _signageCommResult = value; } }
        public FlatContentXml.ErrorCode SignageErrorDetail { get { return _signageErrorDetail; } set { _signageErrorDetail = value; } }
        public int ProgressStep { get { return _progressStep; } set { _progressStep = value; } }

        #endregion


        #region public method

        public ExecuteActorDataBase(string ip, string userName, string password)
        {
            string apiUri = getApiUri(ip);
            string contentUri = getContentUri(ip);
            string signageCode = getLanguageCode();

            _client = new SignageClient(apiUri, contentUri, userName, password, DEFAULT_SIGNAGE_USER_AGENT, signageCode);
        }
        
        /// <summary>
        /// Appends every pending actor to CompletedActorList and empties ActorList; actors already
        /// completed stay ahead of them.
        /// </summary>
        public void backupCompletedActorList()
        {
            CompletedActorList.AddRange(ActorList);
            ActorList.Clear();
        }

        /// <summary>
        /// Moves completed actors back to the end of ActorList and empties CompletedActorList.
        /// </summary>
        public void restoreCompletedActorList()
        {
            ActorList.AddRange(CompletedActorList);
            CompletedActorList.Clear();
        }

        /// <summary>
        /// Drops queued follow-ups, then backs up and restores, so ActorList ends as completed
        /// actors followed by pending ones. For example, Completed [a, b] and Actor [c] become
        /// Actor [a, b, c], with both other lists empty.
        /// </summary>
        public void restoreStopedActorList()
        {
            NextActorList.Clear();
            this.backupCompletedActorList();
            this.restoreCompletedActorList();
        }

        /// <summary>
        /// Appends the queued follow-ups after the current actors, then clears the queue. AddRange
        /// copies the references first, so the Clear does not remove them from ActorList.
        /// </summary>
        public void setNextActorList()
        {
            ActorList.AddRange(NextActorList);
            NextActorList.Clear();
        }

        #endregion


        #region private method

        /// <summary>
        /// Both URIs use plain http and end with a trailing slash.
        /// </summary>
        private string getApiUri(string ip)
        {
            string appName = getAppricationName();
            return string.Format("http://{0}/{1}/", ip, appName);
        }

        private string getContentUri(string ip)
        {
            string contentPath = getContentPath();
            return string.Format("http://{0}/{1}/", ip, contentPath);
        }

        private string getAppricationName()
        {
            return @"signage/PjSignage";
        }

        private string getContentPath()
        {
            return @"sd2/PRIVATE/MELBETEC_GRP/DORTALOR/DISPLAY/SCHEDULE";
        }

        private string getLanguageCode()
        {
            return Resource.ClsZendaRa.GetLanguageCode();
        }

        #endregion
    }


    /// <summary>
    /// Data for sending content: the delivery-info arguments and the path of the registered content
    /// info.
    /// </summary>
    public class ExecuteSendContentActorData : ExecuteActorDataBase
    {
        #region private member

        private SignageDataManager.CreateContentDeliveryInfoArgs _args = new SignageDataManager.CreateContentDeliveryInfoArgs();
        private string _registeredContentInfoPath = string.Empty;

        #endregion

        #region public member

        public SignageDataManager.CreateContentDeliveryInfoArgs Args { get { return _args; } set { _args = value; } }
        public string RegisteredContentInfoPath { get { return _registeredContentInfoPath; } set { _registeredContentInfoPath = value; } }

        #endregion


        #region public method

        public ExecuteSendContentActorData(string ip, string userName, string password)
            : base(ip, userName, password)
        {

        }

        #endregion
    }

    /// <summary>
    /// Input paths and parsed results for loading day schedules; the day and schedule readers
    /// append to Days and Schedules in the order of XmlPathList.
    /// </summary>
    public class ExecuteLoadDaySchedulesActorData : ExecuteActorDataBase
    {
        #region private member

        private List<string> _XmlPathList = new List<string>();
        private List<SignageDataManager.XmlFile<SignageXml.Info.ScheduleInfoXml>> _schedules = new List<SignageDataManager.XmlFile<SignageXml.Info.ScheduleInfoXml>>();
        private List<SignageDataManager.XmlFile<SignageXml.Info.DayInfoXml>> _days = new List<SignageDataManager.XmlFile<SignageXml.Info.DayInfoXml>>();

        #endregion

        #region public member

        public List<string> XmlPathList { get { return _XmlPathList; } set { _XmlPathList = value; } }
        /// <summary>
        /// Assigning null to Schedules or Days stores a new empty list, so readers can always call
        /// Add on it; XmlPathList keeps whatever is assigned, null included.
        /// </summary>
        public List<SignageDataManager.XmlFile<SignageXml.Info.ScheduleInfoXml>> Schedules { get { return _schedules; } set { _schedules = value ?? new List<SignageDataManager.XmlFile<SignageXml.Info.ScheduleInfoXml>>(); } }
        public List<SignageDataManager.XmlFile<SignageXml.Info.DayInfoXml>> Days { get { return _days; } set { _days = value ?? new List<SignageDataManager.XmlFile<SignageXml.Info.DayInfoXml>>(); } }

        #endregion


        #region public method

        public ExecuteLoadDaySchedulesActorData(string ip, string userName, string password)
            : base(ip, userName, password)
        {

        }

        #endregion
    }

    /// <summary>
    /// Same shape for weekday schedules, with WeekdayInfoXml entries in Schedules.
    /// </summary>
    public class ExecuteLoadWeekdaySchedulesActorData : ExecuteActorDataBase
    {
        #region private member

        private List<string> _XmlPathList = new List<string>();
        private List<SignageDataManager.XmlFile<SignageXml.Info.WeekdayInfoXml>> _schedules = new List<SignageDataManager.XmlFile<SignageXml.Info.WeekdayInfoXml>>();
        private List<SignageDataManager.XmlFile<SignageXml.Info.DayInfoXml>> _days = new List<SignageDataManager.XmlFile<SignageXml.Info.DayInfoXml>>();

        #endregion

        #region public member

        public List<string> XmlPathList { get { return _XmlPathList; } set { _XmlPathList = value; } }
        public List<SignageDataManager.XmlFile<SignageXml.Info.WeekdayInfoXml>> Schedules { get { return _schedules; } set { _schedules = value ?? new List<SignageDataManager.XmlFile<SignageXml.Info.WeekdayInfoXml>>(); } }
        public List<SignageDataManager.XmlFile<SignageXml.Info.DayInfoXml>> Days { get { return _days; } set { _days = value ?? new List<SignageDataManager.XmlFile<SignageXml.Info.DayInfoXml>>(); } }

        #endregion


        #region public method

        public ExecuteLoadWeekdaySchedulesActorData(string ip, string userName, string password)
            : base(ip, userName, password)
        {

        }

        #endregion
    }

    /// <summary>
    /// Data for downloading one schedule: Creator supplies the file lists read by the list actors,
    /// and Schedule selects the day files.
    /// </summary>
    public class ExecuteDownloadActorData : ExecuteActorDataBase
    {
        #region private member

        private SignageDataManager.FileListCreator.DownloadListCreator _creator;
        private SignageDataManager.FileListCreator.ScheduleFileInfo _schedule;

        #endregion

        #region public member

        public SignageDataManager.FileListCreator.ScheduleFileInfo Schedule { get { return _schedule; } set { _schedule = value; } }
        /// <summary>
        /// Info is read through the assigned Schedule rather than stored separately.
        /// </summary>
        public SignageDataManager.ScheduleInfo Info { get { return _schedule.Schedule; } }
        public SignageDataManager.FileListCreator.DownloadListCreator Creator { get { return _creator; } set { _creator = value; } }

        #endregion


        #region public method

        public ExecuteDownloadActorData(string ip, string userName, string password)
            : base(ip, userName, password)
        {

        }

        #endregion
    }

    /// <summary>
    /// Data for uploading: the upload list creator and the schedule info to send.
    /// </summary>
    public class ExecuteUploadActorData : ExecuteActorDataBase
    {
        #region private member

        private SignageDataManager.FileListCreator.UploadListCreator _creator;
        private SignageDataManager.ScheduleInfo _info;

        #endregion

        #region public member

        public SignageDataManager.ScheduleInfo Info { get { return _info; } set { _info = value; } }
        public SignageDataManager.FileListCreator.UploadListCreator Creator { get { return _creator; } set { _creator = value; } }

        #endregion


        #region public method

        public ExecuteUploadActorData(string ip, string userName, string password)
            : base(ip, userName, password)
        {

        }

        #endregion
    }

    /// <summary>
    /// Pairs a transport response with a parsed XML result. CommResult reflects the transport,
    /// while ExecuteResult and ErrorCode fall back to false and Empty when no XML object was kept.
    /// </summary>
    public class SignageResponseData
    {
        #region private member

        private SignageResponse _response;
        private SignageXml.Response.ResponseXmlBase _xml = null;

        #endregion

        #region public member

        /// <summary>
        /// 通信でのサーバ結果
        /// </summary>
        public ResultCode CommResult { get { return _response.ResultCode; } }

        /// <summary>
        /// Xmlでのサーバ結果
        /// </summary>
        public bool ExecuteResult { get { return (_xml == null) ? false : _xml.Result.ResultCode; } }

        /// <summary>
        /// エラー詳細コード
        /// </summary>
        public FlatContentXml.ErrorCode ErrorCode { get { return (_xml == null) ? FlatContentXml.ErrorCode.Empty : _xml.Result.ErrorCode; } }

        public SignageXml.Response.ResponseXmlBase Xml { get { return _xml; } }
        #endregion


        #region public method

        /// <summary>
        /// Keeps the caller's response XML object and parses the reply body into it. A null body
        /// leaves _xml null, so ExecuteResult is false; a parse error sets its result code to
        /// false.
        /// </summary>
        public SignageResponseData(SignageXml.Response.ResponseXmlBase xml, SignageResponse response)
        {
            _response = response;
            if (response.Result != null)
            {
                using (var stream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(response.Result)))
                {
                    // Assigned before parsing, so the object is kept even when ReadStream throws.
                    _xml = xml;

                    // デリシャル時にはxmlが帰ってこないため
                    try
                    {
                        _xml.ReadStream(stream);
                    }
                    catch
                    {
                        _xml.Result.ResultCode = false;
                    }
                }
            }
        }

        /// <summary>
        /// Parses the body into the caller's info object, which the caller can then use, and
        /// records the parse outcome in a new ResponseXmlBase: true on success, false on any
        /// exception. ErrorCode is whatever that new object starts with.
        /// </summary>
        public SignageResponseData(SignageXml.Info.InfoXmlBase xml, SignageResponse response)
        {
            _response = response;
            if (response.Result != null)
            {
                _xml = new SignageXml.Response.ResponseXmlBase();
                try
                {
                    using (var stream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(response.Result)))
                    {
                        xml.ReadStream(stream);
                    }
                    _xml.Result.ResultCode = true;
                }
                catch
                {
                    _xml.Result.ResultCode = false;
                }
            }
        }

        /// <summary>
        /// Builds a result without a body: ExecuteResult simply mirrors whether the transport
        /// succeeded, so a success response passes both checks the actors make.
        /// </summary>
        public SignageResponseData(SignageResponse response)
        {
            _response = response;
            _xml = new SignageXml.Response.ResponseXmlBase();
            _xml.Result.ResultCode = (ResultCode.Success == _response.ResultCode) ? true : false;
        }

        #endregion
    }
}
