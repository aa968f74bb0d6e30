/*
 * Holds the data a telop send works from, per projector and per step. TelopExecuteData wraps one
 * projector's info, passes through its address and login, and holds its list of step data and its
 * combined result. Each TelopExecuteActorDataBase opens its own TelopClient from that address and
 * login, and carries one step's session ID, results, error detail, progress and actor lists.
 * TelopExecuteSendContentActorData adds what a content send needs.
 */
using System.Collections.Generic;
using BRIROREN.Proc.TelopProcess.Actor;
using TelopDataManager;
using BRIROREN.Proc.TelopProcess;

using BRIROREN.Resource;

namespace BRIROREN.Proc.TelopProcess.Data
{
    /// <summary>
    /// Created per projector by the process, which reads ExeActorDataList.Count before queuing; the
    /// list starts as null, so whoever creates this must set it.
    /// </summary>
    public class TelopExecuteData
    {
        public ClsProjectorInfo PjInfo
        {
            get { return _pjInfo; }
        }

        public string IpAddress
        {
            get { return _pjInfo.IPAddressStr;}
        }

        public string UserId
        {
            get
            {
                return _pjInfo.User;
            }
        }

        public string Password
        {
            get
            {
                return _pjInfo.Password;
            }
        }

        public List<TelopExecuteActorDataBase> ExeActorDataList
        {
            get { return _exeActorDataList; }
            set { _exeActorDataList = value; }
        }

        /// <summary>
        /// Starts as Undifined; the process overwrites it with the first non-Completed step result,
        /// or with Completed when every step completed.
        /// </summary>
        private TelopProcessResults _procResult = TelopProcessResults.Undifined;
        public TelopProcessResults OneProjectorResult
        {
            get
            {
                return _procResult;
            }
            set
            {
                _procResult = value;
            }
        }

        private const string DEFAULT_TELOP_USER_NAME = "admin1";

        private const string DEFAULT_TELOP_PASSWORD = "<password>";

        private ClsProjectorInfo _pjInfo = null;

        private List<TelopExecuteActorDataBase> _exeActorDataList = null;

        public TelopExecuteData(ClsProjectorInfo pjInfo)
        {
            this._pjInfo = pjInfo;
        }
    }

    /// <summary>
    /// One send step for one projector; each instance opens its own TelopClient in the constructor,
    /// and the process runs one state machine over it.
    /// </summary>
    public class TelopExecuteActorDataBase
    {
        private const string DEFAULT_TELOP_USER_AGENT = "PJMC/1.0";

        private TelopCommunicator.comm.TelopClient _client;

        private string _sessionId = string.Empty;

        private TelopProcessResults _procResult = TelopProcessResults.Undifined;

        /// <summary>
        /// The actor lists start empty and can be replaced through their setters; the helper
        /// methods below move entries between them by appending and then clearing.
        /// </summary>
        private List<TelopExecuteActorBase> _actorList = new List<TelopExecuteActorBase>();

        private List<TelopExecuteActorBase> _nextActorList = new List<TelopExecuteActorBase>();

        private List<TelopExecuteActorBase> _completedActorList = new List<TelopExecuteActorBase>();

        private List<TelopExecuteActorBase> _errorActorList = new List<TelopExecuteActorBase>();

        /// <summary>
        /// When a step's state machine ends in CompleteState, an empty message is reported as
        /// Completed and any text as Error_Incompleted.
        /// </summary>
        private string _errorProcMsg = string.Empty;

        private TelopCommunicator.comm.ResultCode _telopCommResult;

        private FlatContentXml.ErrorCode _telopErrorDetail;      

        /// <summary>
        /// Summed across all steps by the process's progress event, which counts 100 per step for
        /// the total.
        /// </summary>
        private int _progressStep = 0;

        private TelopDataManager.TelopDeliveryInfoList _contentsDeliveryList;

        public TelopCommunicator.comm.TelopClient Client
        {
            get { return _client; }
        }

        public string SessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }

        public string ErrorProcMsg
        {
            get
            {
                return _errorProcMsg;
            }
            set
            {
                _errorProcMsg = value;
            }
        }

        public TelopDataManager.TelopDeliveryInfoList ContentsDeliveryList
        {
            get
            {
                return _contentsDeliveryList;
            }
            set
            {
                _contentsDeliveryList = value;
            }
        }

        public List<TelopExecuteActorBase> ActorList
        {
            get { return _actorList; }
            set { _actorList = value; }
        }

        public List<TelopExecuteActorBase> NextActorList
        {
            get { return _nextActorList; }
            set { _nextActorList = value; }
        }

        public List<TelopExecuteActorBase> CompletedActorList
        {
            get { return _completedActorList; }
            set { _completedActorList = value; }
        }

        public List<TelopExecuteActorBase> ErrorActorList
        {
            get { return _errorActorList; }
            set { _errorActorList = value; }
        }

        public TelopProcessResults OneScheduleResult
        {
            get
            {
                return _procResult;
            }
            set
            {
                _procResult = value;
            }
        }

        public TelopCommunicator.comm.ResultCode TelopCommResult
        {
            get { return _telopCommResult; }
            set { _telopCommResult = value; }
        }

        public FlatContentXml.ErrorCode TelopErrorDetail
        {
            get { return _telopErrorDetail; }
            set { _telopErrorDetail = value; }
        }

        public int ProgressStep
        {
            get { return _progressStep; }
            set { _progressStep = value; }
        }

        /// <summary>
        /// Builds the API URI from ip and the application name, the content URI from ip and the
        /// content path, takes the language code from ClsZendaRa, and passes them with the
        /// credentials and fixed user agent to the client.
        /// </summary>
        public TelopExecuteActorDataBase(string ip, string userName, string password)
        {
            string apiUri = getApiUri(ip);
            string contentUri = getContentUri(ip);
            string languageCode = getLanguageCode();

            this._client = new TelopCommunicator.comm.TelopClient(apiUri, contentUri, userName, password, DEFAULT_TELOP_USER_AGENT, languageCode);
        }

        /// <summary>
        /// Appends every current actor to the completed list and empties the current list; a second
        /// call in a row adds nothing.
        /// </summary>
        public void backupCompletedActorList()
        {
            _completedActorList.AddRange(ActorList);

            _actorList.Clear();
        }

        /// <summary>
        /// Completed actors are appended after whatever is already current, then the completed list
        /// is emptied.
        /// </summary>
        public void restoreCompletedActorList()
        {
            _actorList.AddRange(CompletedActorList);

            _completedActorList.Clear();
        }

        /// <summary>
        /// Drops pending next actors and puts completed ones in front of the current ones. Example:
        /// completed [A], current [B] becomes completed [A, B], current [], then current [A, B],
        /// completed [].
        /// </summary>
        public void restoreStopedActorList()
        {
            _nextActorList.Clear();

            backupCompletedActorList();

            restoreCompletedActorList();
        }

        /// <summary>
        /// Appends queued next actors after the current ones and empties the queue, so each queued
        /// actor is promoted only once.
        /// </summary>
        public void setNextActorList()
        {
            _actorList.AddRange(NextActorList);

            _nextActorList.Clear();
        }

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
            return "PjSignage";
        }

        private string getContentPath()
        {
            return "Tmp/Telop";
        }

        private string getLanguageCode()
        {
            return ClsZendaRa.GetLanguageCode();
        }
    }

    /// <summary>
    /// Step data for sending content; Args starts as a fresh instance rather than null, and
    /// RegisteredContentInfoPath starts empty.
    /// </summary>
    public class TelopExecuteSendContentActorData : TelopExecuteActorDataBase
    {
        public CreateTelopDeliveryInfoArgs Args
        {
            get { return _args; }
            set { _args = value; }
        }

        public string RegisteredContentInfoPath
        {
            get { return _registeredContentInfoPath; }
            set { _registeredContentInfoPath = value; }
        }

        private CreateTelopDeliveryInfoArgs _args = new CreateTelopDeliveryInfoArgs();

        private string _registeredContentInfoPath = string.Empty;

        public TelopExecuteSendContentActorData(string ip, string userName, string password)
            : base(ip, userName, password)
        { }
    }
}
