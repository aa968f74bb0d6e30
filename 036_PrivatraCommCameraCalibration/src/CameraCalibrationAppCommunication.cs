/*
 * Defines the JSON request and reply shapes for a calibration web service, and a client class that
 * posts them over HTTP. Each public call on CameraCalibrationAppCommunication fills a request
 * object from the instance's own fields and serializes it with DataContractJsonSerializer. It then
 * POSTs the object to an endpoint on the host held in _ipAddress and maps the HTTP outcome or
 * exception onto CameraCalibrationAppCommunicationResult. The session GUID comes either from a
 * constructor or from Start, which stores the one the server returns. GetProjectList,
 * GetRMIAInformation, End and the recalibration and misalignment requests send it back, and End
 * resets it to Guid.Empty. CheckCukServiceState queries a local Windows service instead of the web
 * service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.ServiceProcess;
using System.Text;

namespace Privatra.Comm.CameraCalibration
{
    #region Object definition
    /// <summary>
    /// Nested object under the Start reply's "Info" key. Start copies its SessionId into the
    /// client's SessionId property.
    /// </summary>
    [DataContract]
    public class StartResponseInfo
    {
        /// <summary>
        /// The JSON string is read into a Guid. If the text is not a valid GUID, ReadObject throws,
        /// and Start's general catch reports NetworkError.
        /// </summary>
        [DataMember(Name = "SessionId")]
        public Guid SessionId;
    }

    /// <summary>
    /// Body of a 200 reply to Start. Start reads only Info.SessionId and never looks at Result. If
    /// "Info" is absent, Info stays null and Start's dereference throws into its general catch.
    /// </summary>
    [DataContract]
    public class StartResponse
    {
        [DataMember(Name = "Info")]
        public StartResponseInfo Info;

        [DataMember(Name = "Result")]
        public int Result;
    }

    /// <summary>
    /// Login body for Start. The field names differ from the wire keys: username is written under
    /// "user" and password under "password".
    /// </summary>
    [DataContract]
    public class StartRequest
    {
        [DataMember(Name = "user")]
        public string username;

        [DataMember(Name = "password")]
        public string password;
    }

    /// <summary>
    /// Carries only the session GUID. DataContractJsonSerializer writes a Guid as its string form.
    /// </summary>
    [DataContract]
    public class GetProjectListRequest
    {
        [DataMember(Name = "SessionId")]
        public Guid SessionId;
    }

    /// <summary>
    /// Session-only body that End sends before it clears the local session.
    /// </summary>
    [DataContract]
    public class EndRequest
    {
        [DataMember(Name = "SessionId")]
        public Guid SessionId;
    }

    /// <summary>
    /// Shape of a project-list reply. GetProjectList does not deserialize into it; that method
    /// hands back the raw JSON text instead.
    /// </summary>
    [DataContract]
    public class GetProjectListResponse
    {
        [DataMember(Name = "Project")]
        public List<GetProjectListResponseProject> Project;

        [DataMember(Name = "Result")]
        public int Result;
    }

    /// <summary>
    /// One entry under the "Project" array. LastResult and LastTime arrive as strings and nothing
    /// here converts them, while Target is an integer.
    /// </summary>
    [DataContract]
    public class GetProjectListResponseProject
    {
        [DataMember(Name = "ProjectName")]
        public string ProjectName;

        [DataMember(Name = "LastResult")]
        public string LastResult;

        [DataMember(Name = "LastTime")]
        public string LastTime;

        [DataMember(Name = "Target")]
        public int Target;

    }

    /// <summary>
    /// Body sent by the RecalibrationRequest() method. It is filled from the project name, target
    /// and adjustment items given to the seven-argument constructor; the shorter constructors leave
    /// both integers at 0.
    /// </summary>
    [DataContract]
    public class RecalibrationRequest
    {
        [DataMember(Name = "SessionId")]
        public Guid SessionId;

        [DataMember(Name = "ProjectName")]
        public string ProjectName;

        [DataMember(Name = "Target")]
        public Int32 Target;

        [DataMember(Name = "AdjustmentItems")]
        public Int32 AdjustmentItems;
    }

    /// <summary>
    /// Reply whose Result integer RecalibrationRequest() passes out unchanged.
    /// </summary>
    [DataContract]
    public class RecalibrationResponse
    {
        [DataMember(Name = "Result")]
        public int Result;
    }

    /// <summary>
    /// Same four keys as RecalibrationRequest. MisalignmentRequest() always writes Target as 0,
    /// whatever target the instance was built with.
    /// </summary>
    [DataContract]
    public class MisalignmentRequest
    {
        [DataMember(Name = "SessionId")]
        public Guid SessionId;

        [DataMember(Name = "ProjectName")]
        public string ProjectName;

        [DataMember(Name = "Target")]
        public Int32 Target;

        [DataMember(Name = "AdjustmentItems")]
        public Int32 AdjustmentItems;
    }

    /// <summary>
    /// Reply whose Result integer MisalignmentRequest() passes out unchanged.
    /// </summary>
    [DataContract]
    public class MisalignmentResponse
    {
        [DataMember(Name = "Result")]
        public int Result;
    }

    /// <summary>
    /// Session-only body sent by GetRMIAInformation.
    /// </summary>
    [DataContract]
    public class RMIAInfoRequest
    {
        [DataMember(Name = "SessionId")]
        public Guid SessionId;
    }

    /// <summary>
    /// Shape of the GetRMIAInformation reply. That method also returns the raw JSON rather than
    /// this object.
    /// </summary>
    [DataContract]
    public class RMIAInfoResponse
    {
        [DataMember(Name = "Version")]
        public GetRMIAInfoResponseVersion Version;

        [DataMember(Name = "Result")]
        public int Result;
    }

    /// <summary>
    /// Version strings whose wire keys contain underscores. For example, "RMIA_Web_Service" maps to
    /// RMIAWebService.
    /// </summary>
    [DataContract]
    public class GetRMIAInfoResponseVersion
    {
        [DataMember(Name = "RMIA_GeoPro")]
        public string RMIAGeoPro;

        [DataMember(Name = "RMIA_CUK")]
        public string RMIACUK;

        [DataMember(Name = "RMIA_Web_Service")]
        public string RMIAWebService;

    }

    // 日程登録リクエスト
    public class CommandListScheduleInfo
    {
        /// <summary>
        /// SetScheduleList serializes this class whole. The class has no [DataContract], so the
        /// serializer takes its public read/write members, and [IgnoreDataMember] on Title keeps
        /// the schedule name out of the body.
        /// </summary>
        private string _title;
        private List<CommandScheduleInfo> _lstSchInfo;

        // コンストラクタ
        public CommandListScheduleInfo()
        {
            // dataContratの都合で読み込んだ時点で初期化するようにする.
            _lstSchInfo = new List<CommandScheduleInfo>();
        }

        // デストラクタ
        ~CommandListScheduleInfo()
        {
            // Runs only when the garbage collector finalizes the object, after nothing can reach
            // it. All it does is drop the list reference.
            if (this._lstSchInfo != null)
            {
                _lstSchInfo = null;
            }
        }

        // title  スケジュール名
        [IgnoreDataMember]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        // ScheduleInfo スケジュール情報
        public List<CommandScheduleInfo> ScheduleInfo
        {
            // The setter accepts null. SetScheduleList would then write "ScheduleInfo" as a JSON
            // null.
            get { return _lstSchInfo; }
            set { _lstSchInfo = value; }
        }
    }

    // コマンドのスケジュール情報
    public class CommandScheduleInfo
    {
        private int _repeatSetting; //リピート設定
        private string _actionDate; //実行日(振動計測など用)
        private string _actionWeek; //実行曜日(傾斜計測など用)
        private string _actionTime; //実行時間登録(基本コマンド用)
        /// <summary>
        /// Starts as an empty list from the constructor. The CommandList setter can replace it,
        /// including with null.
        /// </summary>
        private List<CommandListInfo> _commandList;

        /// <summary>
        /// Pre-creating the list lets callers add commands through CommandList.Add without checking
        /// for null first.
        /// </summary>
        public CommandScheduleInfo()
        {
            // dataContratの都合で読み込んだ時点で初期化するようにする.
            _commandList = new List<CommandListInfo>();
        }
        /// <summary>
        /// The finalizer drops its reference to the command list, as CommandListScheduleInfo does.
        /// </summary>
        ~CommandScheduleInfo()
        {
            if (this._commandList != null)
            {
                _commandList = null;
            }
        }

        // repeatSetting リピート設定
        [DataMember]
        public int RepeatSetting
        {
            // Integer code passed through as given. No range is checked here.
            get { return _repeatSetting; }
            set { _repeatSetting = value; }
        }

        // 実行日(振動計測など用)
        [DataMember]
        public string ActionDate
        {
            // This value, ActionWeek and ActionTime are stored and sent as plain text. Nothing in
            // this class parses them or checks their format.
            get { return _actionDate; }
            set { _actionDate = value; }
        }
        // 実行曜日(傾斜計測など用)
        [DataMember]
        public string ActionWeek
        {
            get { return _actionWeek; }
            set { _actionWeek = value; }
        }
        // 実行時間登録(基本コマンド用)
        [DataMember]
        public string ActionTime
        {
            get { return _actionTime; }
            set { _actionTime = value; }
        }

        // commandList 複数コマンドが登録可能であることに注意
        [DataMember]
        public List<CommandListInfo> CommandList
        {
            // One schedule entry can hold several CommandListInfo items. Each item carries its own
            // Time next to the entry's ActionTime.
            get { return _commandList; }
            set { _commandList = value; }
        }
    }

    // スケジュールコマンド定義
    public class CommandListInfo
    {
        /// <summary>
        /// One command inside a schedule entry. Both the command name and its time are strings this
        /// class never inspects.
        /// </summary>
        private string _command;
        private string _time;

        // command コマンド名
        [DataMember]
        public string Command
        {
            get { return _command; }
            set { _command = value; }
        }

        // time 実行時間
        [DataMember]
        public string Time
        {
            get { return _time; }
            set { _time = value; }
        }
    }
    #endregion

    /// <summary>
    /// Client bound to one host. Each call builds a fresh HttpWebRequest, so no connection is kept
    /// between calls. What persists on the instance is the session GUID, the credentials, the
    /// project settings and the last project-list text.
    /// </summary>
    public class CameraCalibrationAppCommunication
    {
        #region Static field
        /// <summary>
        /// Milliseconds, as HttpWebRequest.Timeout expects, so 10000 is 10 seconds. It only seeds
        /// _timeOut, and every constructor overwrites that field.
        /// </summary>
        private const int DEFAULT_TIME_OUT = 10000;
        /// <summary>
        /// 45000 ms is 45 seconds. GetProjectList and SetScheduleList use it in place of the
        /// constructor's timeout.
        /// </summary>
        private const int GET_PROJECT_LIST_TIME_OUT = 45000;
        private const int RECEIVE_WAIT_TIME = 10;
        #endregion

        #region Field
        /// <summary>
        /// Each format inserts the host from _ipAddress at {0} through string.Format. The last path
        /// segment names the service operation.
        /// </summary>
        private readonly string COMMAND_FORMAT_START = "http://{0}/GEO/GeoWebService.svc/Start";
        private readonly string COMMAND_FORMAT_GETPROJECTLIST = "http://{0}/GEO/GeoWebService.svc/GetProjectList";
        private readonly string COMMAND_FORMAT_END = "http://{0}/GEO/GeoWebService.svc/End";

        private readonly string COMMAND_FORMAT_RECALIBRATION = "http://{0}/GEO/GeoWebService.svc/Recalibration";
        private readonly string COMMAND_FORMAT_MISALIGNMENT = "http://{0}/GEO/GeoWebService.svc/CheckMisalignment";
        private readonly string COMMAND_FORMAT_GETRMIAINFO = "http://{0}/GEO/GeoWebService.svc/GetRMIAInformation";
        private readonly string COMMAND_FORMAT_SETSCHEDULELIST = "http://{0}/GEO/GeoWebService.svc/SetScheduleList";

        /// <summary>
        /// Content-Type of every POST. DataContractJsonSerializer.WriteObject on a stream writes
        /// UTF-8, which matches the charset declared here.
        /// </summary>
        private readonly string CONTENT_TYPE_JSON = "application/json; charset=utf-8";
        /// <summary>
        /// Windows service name that CheckCukServiceState looks up on the local machine.
        /// </summary>
        private readonly string CUK_WEB_SERVICE_NAME = "GMPService";

        /// <summary>
        /// Host for every endpoint URL. Nothing in this class reassigns it, so all requests go to
        /// the local machine.
        /// </summary>
        private string _ipAddress = "localhost";
        /// <summary>
        /// Read only by Start, which sends it with _password in the login body.
        /// </summary>
        private string _userName = string.Empty;
        private string _password = string.Empty;
        /// <summary>
        /// Sent by the recalibration and misalignment requests. It stays empty when the
        /// four-argument constructor is used.
        /// </summary>
        private string _projectName = string.Empty;
        private int _adjustmentItems;
        private int _target;
        private int _timeOut = DEFAULT_TIME_OUT;
        /// <summary>
        /// Guid.Empty until a constructor supplies a session or Start succeeds. End puts it back to
        /// Guid.Empty.
        /// </summary>
        private Guid _session_id = Guid.Empty;
        /// <summary>
        /// Raw project-list JSON from the last GetProjectList call that received a 200. Other calls
        /// leave it unchanged.
        /// </summary>
        private string _adjustmentResultString = string.Empty;
        #endregion

        #region Property
        /// <summary>
        /// The public setter lets a caller reuse a session obtained elsewhere. Every
        /// session-bearing request reads this property at the moment it builds its body.
        /// </summary>
        public Guid SessionId
        {
            get { return _session_id; }
            set { _session_id = value; }
        }

        public string AdjustmentResultString
        {
            get { return _adjustmentResultString; }
            set { _adjustmentResultString = value; }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Form for login and session-only calls. The project name stays empty, and target and
        /// adjustment items stay 0.
        /// </summary>
        public CameraCalibrationAppCommunication(Guid sessionId, string userName, string password, int timeOut)
        {
            this._session_id = sessionId;
            this._userName = userName;
            this._password = password;
            this._timeOut = timeOut;
        }

        /// <summary>
        /// Adds the project name. Target and adjustment items stay 0, so requests that send them
        /// send zeros.
        /// </summary>
        public CameraCalibrationAppCommunication(Guid sessionId, string userName, string password, string projectName, int timeOut)
        {
            this._session_id = sessionId;
            this._userName = userName;
            this._password = password;
            this._projectName = projectName;
            this._timeOut = timeOut;
        }

        /// <summary>
        /// Full form that RecalibrationRequest needs to send all three project values.
        /// MisalignmentRequest uses the project name and adjustment items but not the target.
        /// </summary>
        public CameraCalibrationAppCommunication(Guid sessionId, string userName, string password, string projectName, int adjustmentItems, int target, int timeOut)
        {
            this._session_id = sessionId;
            this._userName = userName;
            this._password = password;
            this._projectName = projectName;
            this._adjustmentItems = adjustmentItems;
            this._target = target;
            this._timeOut = timeOut;
        }

        #endregion

        #region Public method

        /// <summary>
        /// CSMSサーバーに認証情報を送信し、セッションIDを取得します。
        /// </summary>
        /// <param name="sessionId">セッションID</param>
        /// <returns>処理結果</returns>
        public CameraCalibrationAppCommunicationResult Start(out Guid sessionId)
        {
            // Cleared first so that every failure path hands Guid.Empty back through the out
            // parameter.
            sessionId = Guid.Empty;
            // Success is the default and only the catch blocks change it. A non-200 reply that
            // does not throw still returns Success, with the out session left empty.
            CameraCalibrationAppCommunicationResult result = CameraCalibrationAppCommunicationResult.Success;
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(string.Format(COMMAND_FORMAT_START, this._ipAddress));
                webRequest.Method = "POST";
                webRequest.ContentType = CONTENT_TYPE_JSON;

                // The body is serialized into a memory buffer first, so its exact byte count is
                // known before the request stream opens.
                DataContractJsonSerializer serializerStream = new DataContractJsonSerializer(typeof(StartRequest));

                MemoryStream ms1 = new MemoryStream();
                StartRequest GetProjectListRequest = new StartRequest();
                GetProjectListRequest.username = _userName;
                GetProjectListRequest.password = _password;
                serializerStream.WriteObject(ms1, GetProjectListRequest);
                // ContentLength has to be set before GetRequestStream and must equal the bytes
                // written, which is why the body is buffered above.
                webRequest.ContentLength = ms1.Length;
                webRequest.Timeout = _timeOut;
                // An empty WebProxy has no address, so the request goes straight to the host
                // rather than through the system default proxy.
                webRequest.Proxy = new WebProxy();

                using (Stream s1 = webRequest.GetRequestStream())
                {
                    // GetBuffer returns the whole internal array, which can be longer than the
                    // data. Only ms1.Length bytes are written.
                    s1.Write(ms1.GetBuffer(), 0, (int)ms1.Length);
                    s1.Close();
                }

                ms1.Close();


                // GetResponse throws a WebException with ProtocolError status for 4xx and 5xx
                // replies. Those reach the catch blocks, so only other status codes are tested
                // below.
                using (HttpWebResponse hwr = (HttpWebResponse)webRequest.GetResponse())
                {
                    using (Stream responseStream = hwr.GetResponseStream())
                    {
                        // ステータスコードの確認
                        HttpStatusCode hsc = hwr.StatusCode;
                        if (HttpStatusCode.OK == hsc)
                        {
                            // ResponseをDataContractJsonSerializerで変換
                            Encoding encoding = Encoding.GetEncoding("utf-8");
                            StreamReader sr = new StreamReader(responseStream, encoding);

                            // The reply is decoded as UTF-8 text and re-encoded to UTF-8 bytes, so
                            // the serializer reads the whole body from memory.
                            MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(sr.ReadToEnd()));
                            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(StartResponse));
                            StartResponse getProjectListResponse = (StartResponse)serializer.ReadObject(ms);

                            // Stored in the property before it is copied out, so later calls on
                            // this instance send the new session.
                            SessionId = getProjectListResponse.Info.SessionId;
                            sessionId = SessionId;

                            sr.Close();
                            ms.Close();
                        }
                    }
                }
            }
            catch (WebException wex)
            {
                // A 401 reply maps to PasswordError. Timeouts, refused connections and any other
                // HTTP error map to NetworkError.
                if (WebExceptionStatus.ProtocolError == wex.Status && HttpStatusCode.Unauthorized == (wex.Response as HttpWebResponse).StatusCode)
                {
                    result = CameraCalibrationAppCommunicationResult.PasswordError;
                }
                else
                {
                    result = CameraCalibrationAppCommunicationResult.NetworkError;
                }
            }
            catch (Exception)
            {
                // Covers failures outside the web stack, such as a reply body the serializer
                // cannot parse.
                result = CameraCalibrationAppCommunicationResult.NetworkError;
            }
            return result;
        }

        /// <summary>
        /// CSMSサーバーに切断通知を送信する。
        /// </summary>
        /// <returns>処理結果</returns>
        public CameraCalibrationAppCommunicationResult End()
        {
            // Starts at Success. A non-200 reply that does not throw, or any exception, changes
            // it.
            CameraCalibrationAppCommunicationResult result = CameraCalibrationAppCommunicationResult.Success;
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(string.Format(COMMAND_FORMAT_END, this._ipAddress));
                webRequest.Method = "POST";
                webRequest.ContentType = CONTENT_TYPE_JSON;

                DataContractJsonSerializer serializerStream = new DataContractJsonSerializer(typeof(EndRequest));

                MemoryStream ms1 = new MemoryStream();
                EndRequest GetProjectListRequest = new EndRequest();
                // Sends whatever session the instance holds, even Guid.Empty if none was set or
                // obtained.
                GetProjectListRequest.SessionId = SessionId;
                serializerStream.WriteObject(ms1, GetProjectListRequest);
                webRequest.ContentLength = ms1.Length;
                webRequest.Timeout = _timeOut;
                webRequest.Proxy = new WebProxy();

                using (Stream s1 = webRequest.GetRequestStream())
                {
                    s1.Write(ms1.GetBuffer(), 0, (int)ms1.Length);
                    s1.Close();
                }

                ms1.Close();


                using (HttpWebResponse hwr = (HttpWebResponse)webRequest.GetResponse())
                {
                    using (Stream responseStream = hwr.GetResponseStream())
                    {
                        // ステータスコードの確認
                        HttpStatusCode hsc = hwr.StatusCode;
                        // End, unlike Start, reports a non-200 status that did not throw as
                        // NetworkError. The reply body is never read.
                        if (HttpStatusCode.OK != hsc)
                        {
                            result = CameraCalibrationAppCommunicationResult.NetworkError;
                        }
                    }
                }
            }
            catch (WebException wex)
            {
                if (WebExceptionStatus.ProtocolError == wex.Status && HttpStatusCode.Unauthorized == (wex.Response as HttpWebResponse).StatusCode)
                {
                    result = CameraCalibrationAppCommunicationResult.PasswordError;
                }
                else
                {
                    result = CameraCalibrationAppCommunicationResult.NetworkError;
                }
            }
            catch (Exception)
            {
                // Here non-web exceptions map to ServiceNotFound, whereas Start maps them to
                // NetworkError.
                result = CameraCalibrationAppCommunicationResult.ServiceNotFound;
            }
            // Runs after success and after every caught failure alike. The local session is
            // cleared even when the server was never reached.
            this._session_id = Guid.Empty;
            return result;
        }

        /// <summary>
        /// メンテナンス情報取得コマンドを送信し、返信結果を受信する。
        /// </summary>
        /// <param name="adjustmentResultString">GetProjectListの返信電文</param>
        /// <returns>処理結果</returns>
        public CameraCalibrationAppCommunicationResult GetProjectList(out string adjustmentResultString)
        {
            CameraCalibrationAppCommunicationResult result = CameraCalibrationAppCommunicationResult.Success;
            // Stays empty unless a 200 reply is read, so an empty string on return pairs with a
            // failure result or an unusual status.
            adjustmentResultString = string.Empty;
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(string.Format(COMMAND_FORMAT_GETPROJECTLIST, this._ipAddress));
                webRequest.Method = "POST";
                webRequest.ContentType = CONTENT_TYPE_JSON;

                DataContractJsonSerializer serializerStream = new DataContractJsonSerializer(typeof(GetProjectListRequest));

                MemoryStream ms1 = new MemoryStream();
                GetProjectListRequest GetProjectListRequest = new GetProjectListRequest();
                GetProjectListRequest.SessionId = SessionId;
                serializerStream.WriteObject(ms1, GetProjectListRequest);
                webRequest.ContentLength = ms1.Length;
                // Uses the 45-second timeout instead of _timeOut, so the constructor's timeout has
                // no effect on this call.
                webRequest.Timeout = GET_PROJECT_LIST_TIME_OUT;
                webRequest.Proxy = new WebProxy();

                using (Stream s1 = webRequest.GetRequestStream())
                {
                    s1.Write(ms1.GetBuffer(), 0, (int)ms1.Length);
                    s1.Close();
                }

                ms1.Close();


                using (HttpWebResponse hwr = (HttpWebResponse)webRequest.GetResponse())
                {
                    using (Stream responseStream = hwr.GetResponseStream())
                    {
                        // ステータスコードの確認
                        HttpStatusCode hsc = hwr.StatusCode;
                        if (HttpStatusCode.OK == hsc)
                        {
                            // ResponseをDataContractJsonSerializerで変換
                            Encoding encoding = Encoding.GetEncoding("utf-8");
                            StreamReader sr = new StreamReader(responseStream, encoding);

                            MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(sr.ReadToEnd()));
                            // The same UTF-8 bytes are decoded twice. The out parameter and the
                            // AdjustmentResultString property get equal copies of the raw JSON,
                            // which is not parsed here.
                            adjustmentResultString = System.Text.Encoding.UTF8.GetString(ms.ToArray());
                            AdjustmentResultString = System.Text.Encoding.UTF8.GetString(ms.ToArray());
                            sr.Close();
                            ms.Close();
                        }
                        responseStream.Close();
                    }
                }
            }
            catch (WebException wex)
            {
                if (WebExceptionStatus.ProtocolError == wex.Status && HttpStatusCode.Unauthorized == (wex.Response as HttpWebResponse).StatusCode)
                {
                    result = CameraCalibrationAppCommunicationResult.PasswordError;
                }
                else
                {
                    result = CameraCalibrationAppCommunicationResult.NetworkError;
                }
            }
            catch (Exception)
            {
                result = CameraCalibrationAppCommunicationResult.NetworkError;
            }
            return result;
        }

        /// <summary>
        /// 機能情報確認通知を送信し、返信結果を受信する。
        /// </summary>
        /// <param name="rmiaInformationResultString">RmiaInformationResponseの返信結果</param>
        /// <returns>処理結果</returns>
        public CameraCalibrationAppCommunicationResult GetRMIAInformation(out string rmiaInformationResultString)
        {
            CameraCalibrationAppCommunicationResult result = CameraCalibrationAppCommunicationResult.Success;
            // Stays empty unless a 200 reply is read.
            rmiaInformationResultString = string.Empty;

            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(string.Format(COMMAND_FORMAT_GETRMIAINFO, this._ipAddress));
                webRequest.Method = "POST";
                webRequest.ContentType = CONTENT_TYPE_JSON;

                DataContractJsonSerializer serializerStream = new DataContractJsonSerializer(typeof(RMIAInfoRequest));

                MemoryStream ms1 = new MemoryStream();
                RMIAInfoRequest GetProjectListRequest = new RMIAInfoRequest();
                GetProjectListRequest.SessionId = SessionId;
                serializerStream.WriteObject(ms1, GetProjectListRequest);
                webRequest.ContentLength = ms1.Length;
                webRequest.Timeout = _timeOut;
                webRequest.Proxy = new WebProxy();

                using (Stream s1 = webRequest.GetRequestStream())
                {
                    s1.Write(ms1.GetBuffer(), 0, (int)ms1.Length);
                    s1.Close();
                }

                ms1.Close();

                using (HttpWebResponse hwr = (HttpWebResponse)webRequest.GetResponse())
                {
                    using (Stream responseStream = hwr.GetResponseStream())
                    {
                        // ステータスコードの確認
                        HttpStatusCode hsc = hwr.StatusCode;
                        if (HttpStatusCode.OK == hsc)
                        {
                            // ResponseをDataContractJsonSerializerで変換
                            Encoding encoding = Encoding.GetEncoding("utf-8");
                            StreamReader sr = new StreamReader(responseStream, encoding);

                            MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(sr.ReadToEnd()));
                            // Returns the reply as raw JSON text. Callers can read it with
                            // RMIAInfoResponse themselves.
                            rmiaInformationResultString = System.Text.Encoding.UTF8.GetString(ms.ToArray());
                            sr.Close();
                            ms.Close();
                        }
                        responseStream.Close();
                    }
                }
            }
            catch (WebException wex)
            {
                if (WebExceptionStatus.ProtocolError == wex.Status && HttpStatusCode.Unauthorized == (wex.Response as HttpWebResponse).StatusCode)
                {
                    result = CameraCalibrationAppCommunicationResult.PasswordError;
                }
                else if (wex.Response is HttpWebResponse && HttpStatusCode.NotFound == (wex.Response as HttpWebResponse).StatusCode)
                {
                    result = CameraCalibrationAppCommunicationResult.ServiceNotFound;
                }
                else
                {
                    result = CameraCalibrationAppCommunicationResult.NetworkError;
                }
            }
            catch (Exception)
            {
                result = CameraCalibrationAppCommunicationResult.NetworkError;
            }
            return result;
        }

        #region サービスからの呼び出し

        /// <summary>
        /// 校正カメラ再計算実行要求を送信し、返信結果を受信する。
        /// </summary>
        /// <param name="recabrationResult">返信結果</param>
        /// <returns>処理結果</returns>
        public CameraCalibrationAppCommunicationResult RecalibrationRequest(out int recabrationResult)
        {
            // Zero unless a 200 reply is parsed. It carries the server's Result only when the
            // method also returns Success.
            recabrationResult = 0;
            CameraCalibrationAppCommunicationResult result = CameraCalibrationAppCommunicationResult.Success;
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(string.Format(COMMAND_FORMAT_RECALIBRATION, this._ipAddress));
                webRequest.Method = "POST";
                webRequest.ContentType = CONTENT_TYPE_JSON;

                DataContractJsonSerializer serializerStream = new DataContractJsonSerializer(typeof(RecalibrationRequest));

                MemoryStream ms1 = new MemoryStream();
                RecalibrationRequest recalibrationRequest = new RecalibrationRequest();
                recalibrationRequest.SessionId = SessionId;
                // All three project values come from the constructor. With the shorter
                // constructors, Target and AdjustmentItems go out as 0.
                recalibrationRequest.ProjectName = _projectName;
                recalibrationRequest.Target = _target;
                recalibrationRequest.AdjustmentItems = _adjustmentItems;
                serializerStream.WriteObject(ms1, recalibrationRequest);
                webRequest.ContentLength = ms1.Length;
                webRequest.Timeout = _timeOut;
                webRequest.Proxy = new WebProxy();

                using (Stream s1 = webRequest.GetRequestStream())
                {
                    s1.Write(ms1.GetBuffer(), 0, (int)ms1.Length);
                    s1.Close();
                }

                ms1.Close();


                using (HttpWebResponse hwr = (HttpWebResponse)webRequest.GetResponse())
                {
                    using (Stream responseStream = hwr.GetResponseStream())
                    {
                        // ステータスコードの確認
                        HttpStatusCode hsc = hwr.StatusCode;
                        if (HttpStatusCode.OK == hsc)
                        {
                            // ResponseをDataContractJsonSerializerで変換
                            Encoding encoding = Encoding.GetEncoding("utf-8");
                            StreamReader sr = new StreamReader(responseStream, encoding);

                            MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(sr.ReadToEnd()));
                            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(RecalibrationResponse));
                            RecalibrationResponse getProjectListResponse = (RecalibrationResponse)serializer.ReadObject(ms);

                            // The server's Result code is passed out as is and not interpreted. A
                            // Success return therefore means only that the exchange completed.
                            recabrationResult = getProjectListResponse.Result;
                        }
                        else
                        {
                            // A non-200 reply that did not throw counts as NetworkError here.
                            result = CameraCalibrationAppCommunicationResult.NetworkError;
                        }
                    }
                }
            }
            catch (WebException wex)
            {
                if (WebExceptionStatus.ProtocolError == wex.Status && HttpStatusCode.Unauthorized == (wex.Response as HttpWebResponse).StatusCode)
                {
                    result = CameraCalibrationAppCommunicationResult.PasswordError;
                }
                else
                {
                    result = CameraCalibrationAppCommunicationResult.NetworkError;
                }
            }
            catch (Exception)
            {
                // Non-web failures, including a reply the serializer cannot parse, become
                // ServiceNotFound.
                result = CameraCalibrationAppCommunicationResult.ServiceNotFound;
            }
            return result;
        }

        /// <summary>
        /// Checks a local Windows service rather than calling the web service. The return value is
        /// always Success, and the answer sits only in the out flag. The flag is true only when the
        /// status is Running, so Stopped, StartPending or a missing service all give false.
        /// </summary>
        public CameraCalibrationAppCommunicationResult CheckCukServiceState(out bool CukWebServiceState)
        {
            CukWebServiceState = false;
            CameraCalibrationAppCommunicationResult result = CameraCalibrationAppCommunicationResult.Success;

            try
            {
                // A ServiceController with no machine name targets the local computer. Reading
                // Status for a service that does not exist throws, and the bare catch turns that
                // into false.
                using (ServiceController cukWebService = new ServiceController())
                {
                    cukWebService.ServiceName = CUK_WEB_SERVICE_NAME;
                    if (cukWebService.Status == ServiceControllerStatus.Running)
                    {
                        CukWebServiceState = true;
                    }
                }
            }
            catch
            {
                CukWebServiceState = false;
            }

            return result;
        }

        /// <summary>
        /// 校正カメラ調整確認を送信し、返信結果を受信する。
        /// </summary>
        /// <param name="misalignmentResult">返信結果</param>
        /// <returns>処理結果</returns>
        public CameraCalibrationAppCommunicationResult MisalignmentRequest(out int misalignmentResult)
        {
            // Zero unless a 200 reply is parsed. It carries the server's Result only when the
            // method also returns Success.
            misalignmentResult = 0;
            CameraCalibrationAppCommunicationResult result = CameraCalibrationAppCommunicationResult.Success;
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(string.Format(COMMAND_FORMAT_MISALIGNMENT, this._ipAddress));
                webRequest.Method = "POST";
                webRequest.ContentType = CONTENT_TYPE_JSON;

                DataContractJsonSerializer serializerStream = new DataContractJsonSerializer(typeof(MisalignmentRequest));

                MemoryStream ms1 = new MemoryStream();
                MisalignmentRequest misalignmentRequest = new MisalignmentRequest();
                misalignmentRequest.SessionId = SessionId;
                misalignmentRequest.ProjectName = _projectName;
                misalignmentRequest.Target = 0; //CSMSはこのパラメータを使用しないので、0を指定
                // Taken from the constructor, so it is 0 with the four- and five-argument forms.
                misalignmentRequest.AdjustmentItems = _adjustmentItems;
                serializerStream.WriteObject(ms1, misalignmentRequest);
                webRequest.ContentLength = ms1.Length;
                webRequest.Timeout = _timeOut;
                webRequest.Proxy = new WebProxy();

                using (Stream s1 = webRequest.GetRequestStream())
                {
                    s1.Write(ms1.GetBuffer(), 0, (int)ms1.Length);
                    s1.Close();
                }

                ms1.Close();


                using (HttpWebResponse hwr = (HttpWebResponse)webRequest.GetResponse())
                {
                    using (Stream responseStream = hwr.GetResponseStream())
                    {
                        // ステータスコードの確認
                        HttpStatusCode hsc = hwr.StatusCode;
                        if (HttpStatusCode.OK == hsc)
                        {
                            // ResponseをDataContractJsonSerializerで変換
                            Encoding encoding = Encoding.GetEncoding("utf-8");
                            StreamReader sr = new StreamReader(responseStream, encoding);

                            MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(sr.ReadToEnd()));
                            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(MisalignmentResponse));
                            MisalignmentResponse misalignmentResponse = (MisalignmentResponse)serializer.ReadObject(ms);

                            // Passed out unchanged, as in RecalibrationRequest. Success here means
                            // the exchange completed, not that the result code is good.
                            misalignmentResult = misalignmentResponse.Result;
                        }
                        else
                        {
                            result = CameraCalibrationAppCommunicationResult.NetworkError;
                        }

                    }
                }
            }
            catch (WebException wex)
            {
                if (WebExceptionStatus.ProtocolError == wex.Status && HttpStatusCode.Unauthorized == (wex.Response as HttpWebResponse).StatusCode)
                {
                    result = CameraCalibrationAppCommunicationResult.PasswordError;
                }
                else
                {
                    result = CameraCalibrationAppCommunicationResult.NetworkError;
                }
            }
            catch (Exception)
            {
                // As in RecalibrationRequest, non-web failures become ServiceNotFound.
                result = CameraCalibrationAppCommunicationResult.ServiceNotFound;
            }
            return result;
        }

        #endregion

        #region スケジュール設定

        /// <summary>
        /// CSMSへ日程登録を行う
        /// </summary>
        /// <param name="scheduleInfo">スケジュール登録情報クラス</param>
        /// <returns>処理結果</returns>
        public CameraCalibrationAppCommunicationResult SetScheduleList(CommandListScheduleInfo scheduleInfo)
        {
            // Success means only that the POST got a 200 or a status that did not throw. The reply
            // body is read and discarded.
            CameraCalibrationAppCommunicationResult result = CameraCalibrationAppCommunicationResult.Success;

            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(string.Format(COMMAND_FORMAT_SETSCHEDULELIST, this._ipAddress));
                webRequest.Method = "POST";
                webRequest.ContentType = CONTENT_TYPE_JSON;

                // Serializes the caller's object as given: Title is left out, and ScheduleInfo
                // with its nested entries and commands goes in. No session GUID is added to this
                // body.
                DataContractJsonSerializer serializerStream = new DataContractJsonSerializer(typeof(CommandListScheduleInfo));

                MemoryStream ms = new MemoryStream();
                serializerStream.WriteObject(ms, scheduleInfo); //スケジュール登録情報の定義
                webRequest.ContentLength = ms.Length;
                // Shares the 45-second project-list timeout rather than the constructor's
                // _timeOut.
                webRequest.Timeout = GET_PROJECT_LIST_TIME_OUT;
                webRequest.Proxy = new WebProxy();

                using (Stream s1 = webRequest.GetRequestStream())
                {
                    s1.Write(ms.GetBuffer(), 0, (int)ms.Length);
                    s1.Close();
                }

                ms.Close();

                using (HttpWebResponse hwr = (HttpWebResponse)webRequest.GetResponse())
                {
                    using (Stream responseStream = hwr.GetResponseStream())
                    {
                        // ステータスコードの確認
                        HttpStatusCode hsc = hwr.StatusCode;
                        if (HttpStatusCode.OK == hsc)
                        {
                            // ResponseをDataContractJsonSerializerで変換
                            Encoding encoding = Encoding.GetEncoding("utf-8");
                            StreamReader sr = new StreamReader(responseStream, encoding);

                            // The body is read to the end and then dropped. Nothing from it
                            // reaches the caller.
                            MemoryStream ms2 = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(sr.ReadToEnd()));

                            sr.Close();
                            ms2.Close();
                        }
                        responseStream.Close();
                    }
                }
            }
            catch (WebException wex)
            {
                if (WebExceptionStatus.ProtocolError == wex.Status && HttpStatusCode.Unauthorized == (wex.Response as HttpWebResponse).StatusCode)
                {
                    result = CameraCalibrationAppCommunicationResult.PasswordError;
                }
                else if (wex.Response is HttpWebResponse && HttpStatusCode.NotFound == (wex.Response as HttpWebResponse).StatusCode)
                {
                    result = CameraCalibrationAppCommunicationResult.ServiceNotFound;
                }
                else
                {
                    result = CameraCalibrationAppCommunicationResult.NetworkError;
                }
            }
            catch (Exception)
            {
                result = CameraCalibrationAppCommunicationResult.NetworkError;
            }
            return result;
        }

        #endregion
        #endregion
    }

    #region Enum
    /// <summary>
    /// Outcome codes returned by the client calls. The values are Success 0, NetworkError 1,
    /// PasswordError 2, ServiceNotFound 3, Error 4 and Conflict 5. The trailing names are aliases
    /// with the same numbers, so Timeout == NetworkError is true.
    /// </summary>
    public enum CameraCalibrationAppCommunicationResult
    {
        Success,
        NetworkError,
        PasswordError,
        ServiceNotFound,
        Error,
        // The login without a session id, which the controller (001) sets itself.
        Conflict,
        // Names the controller (001 CameraCalibrationCommUtility) uses for the same results.
        Sccess = Success,
        /// <summary>
        /// Each alias shares its target's value. Enum.ToString on such a value may print either
        /// name, so compare results by value rather than by their string form.
        /// </summary>
        NotLogin = PasswordError,
        Failure = Error,
        Timeout = NetworkError,
    }
    #endregion
}
