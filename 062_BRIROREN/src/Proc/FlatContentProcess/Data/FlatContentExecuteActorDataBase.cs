/*
 * Holds the per-target state that a chain of delivery actors shares while it runs. That state is a
 * communication client built from the target address and credentials, the current session ID, four
 * actor lists, and fields that actors fill in with results and messages. The constructor fixes the
 * client's API and content base URIs, user agent and language code, so one instance talks to one
 * target. The list methods move actors between the current, next and completed lists by appending
 * one list to another and clearing the source.
 */
using FlatContentCommunicator.comm;
using BRIROREN.Proc.FlatContentProcess.Actor;
using BRIROREN.Resource;
using System;
using System.Collections.Generic;

namespace BRIROREN.Proc.FlatContentProcess.Data
{
    /// <summary>
    /// フラットコンテンツ配信実行データ基底クラス
    /// </summary>
    public class FlatContentExecuteActorDataBase
    {
        #region Constant
        private const String DEFAULT_FLATCONTENT_USER_AGENT = "PJMC/1.0";
        #endregion

        #region Field
        /// <summary>
        /// Starts empty; the login actor overwrites it with the session ID from each login attempt.
        /// </summary>
        private String _sessionId = String.Empty;
        private FlatContentClient _client;
        /// <summary>
        /// Stays Undifined until some code records a schedule result.
        /// </summary>
        private FPProcessResults _procResult = FPProcessResults.Undifined;
        private List<FlatContentExecuteActorBase> _actorList = new List<FlatContentExecuteActorBase>();
        private List<FlatContentExecuteActorBase> _nextActorList = new List<FlatContentExecuteActorBase>();
        private List<FlatContentExecuteActorBase> _completedActorList = new List<FlatContentExecuteActorBase>();
        private List<FlatContentExecuteActorBase> _errorActorList = new List<FlatContentExecuteActorBase>();
        private String _errorProcMsg = String.Empty;
        private ResultCode _flatContentCommResult;
        private FlatContentXml.ErrorCode _flatContentErrorDetail;
        private int _progressStep;
        private FlatContentsDataManager.FlatContentDeliveryInfoList _contentsDeliveryList;
        #endregion

        #region Property
        /// <summary>
        /// フラットコンテンツ通信クライアント
        /// </summary>
        public FlatContentClient Client { get { return _client; } }

        /// <summary>
        /// セッションID
        /// </summary>
        public String SessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }

        /// <summary>
        /// The login actor sets this to an empty string, "Login Error" or "Abort", and the send
        /// process copies it into the schedule-done event arguments.
        /// </summary>
        public String ErrorProcMsg
        {
            get { return _errorProcMsg; }
            set { _errorProcMsg = value; }
        }

        /// <summary>
        /// The login actor fills this with the delivery list it was constructed with.
        /// </summary>
        public FlatContentsDataManager.FlatContentDeliveryInfoList ContentsDeliveryList
        {
            get { return _contentsDeliveryList; }
            set { _contentsDeliveryList = value; }
        }

        /// <summary>
        /// フラットコンテンツアクタリスト
        /// </summary>
        public List<FlatContentExecuteActorBase> ActorList { get { return _actorList; } set { _actorList = value; } }

        /// <summary>
        /// 次フラットコンテンツアクタリスト
        /// </summary>
        public List<FlatContentExecuteActorBase> NextActorList { get { return _nextActorList; } set { _nextActorList = value; } }

        /// <summary>
        /// 完了フラットコンテンツアクタリスト
        /// </summary>
        public List<FlatContentExecuteActorBase> CompletedActorList { get { return _completedActorList; } set { _completedActorList = value; } }

        /// <summary>
        /// エラーフラットコンテンツアクタリスト
        /// </summary>
        public List<FlatContentExecuteActorBase> ErrorActorList { get { return _errorActorList; } set { _errorActorList = value; } }

        /// <summary>
        /// フラットコンテンツ配信処理結果
        /// </summary>
        public FPProcessResults OneScheduleResult { get { return _procResult; } set { _procResult = value; } }

        /// <summary>
        /// フラットコンテンツ配信結果
        /// </summary>
        public ResultCode FlatContentCommResult { get { return _flatContentCommResult; } set { _flatContentCommResult = value; } }

        /// <summary>
        /// フラットコンテンツ配信エラー詳細
        /// </summary>
        public FlatContentXml.ErrorCode FlatContentErrorDetail { get { return _flatContentErrorDetail; } set { _flatContentErrorDetail = value; } }
        public int ProgressStep { get { return _progressStep; } set { _progressStep = value; } }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ip">送信先IPアドレス</param>
        /// <param name="userName">HTTPアクセス用ユーザー名</param>
        /// <param name="password">HTTPアクセス用パスワード</param>
        public FlatContentExecuteActorDataBase(String ip, String userName, String password)
        {
            String apiUri = getApiUri(ip);
            String contentUri = getContentUri(ip);
            String languageCode = getLanguageCode();
            _client = new FlatContentClient(apiUri, contentUri, userName, password, DEFAULT_FLATCONTENT_USER_AGENT, languageCode);
        }

        #region Public
        /// <summary>
        /// 完了フラットコンテンツアクタリストをバックアップする
        /// </summary>
        public void backupCompletedActorList()
        {
            // Appends the current actors after those already completed and empties the current
            // list; the order within each list is kept.
            CompletedActorList.AddRange(ActorList);
            ActorList.Clear();
        }

        /// <summary>
        /// 完了フラットコンテンツアクタリストをリストアする
        /// </summary>
        public void restoreCompletedActorList()
        {
            ActorList.AddRange(CompletedActorList);
            CompletedActorList.Clear();
        }

        /// <summary>
        /// 停止されたフラットコンテンツアクタリストをリストアする
        /// </summary>
        public void restoreStopedActorList()
        {
            // Trace with Completed=[A,B], Actor=[C,D] and Next=[E]: Next is emptied, then backup
            // gives Completed=[A,B,C,D] and Actor=[]. Restore then gives Actor=[A,B,C,D] and
            // Completed=[]. The full chain is rebuilt with finished actors ahead of unfinished
            // ones, and pending next actors are dropped.
            NextActorList.Clear();
            backupCompletedActorList();
            restoreCompletedActorList();
        }

        /// <summary>
        /// 次に処理するフラットコンテンツアクタリストをセットする
        /// </summary>
        public void setNextActorList()
        {
            // Queued actors go after any already in the current list, e.g. Actor=[X] and Next=[Y]
            // become Actor=[X,Y] and Next=[].
            ActorList.AddRange(NextActorList);
            NextActorList.Clear();
        }
        #endregion

        #region Private
        /// <summary>
        /// アプリケーションURIを取得
        /// </summary>
        /// <param name="ip">IPアドレス</param>
        /// <returns>アプリケーションURI</returns>
        private String getApiUri(String ip)
        {
            String appName = getAppricationName();
            // The ip string is inserted as given, so whatever is passed becomes the host part of
            // the URI verbatim.
            return String.Format("http://{0}/{1}/", ip, appName);
        }

        /// <summary>
        /// コンテンツURIを取得
        /// </summary>
        /// <param name="ip">IPアドレス</param>
        /// <returns>コンテンツURI</returns>
        private String getContentUri(String ip)
        {
            String path = getContentPath();
            return String.Format("http://{0}/{1}/", ip, path);
        }

        /// <summary>
        /// アプリケーション名を取得
        /// </summary>
        /// <returns>アプリケーション名</returns>
        private String getAppricationName() { return "PjSignage"; }

        /// <summary>
        /// コンテンツパスを取得
        /// </summary>
        /// <returns>コンテンツパス</returns>
        private String getContentPath()
        {
            // Returned without a leading slash because the format string in getContentUri already
            // supplies one.
            return "sd2/PRIVATE/PANA_GRP/PAVC/DISPLAY/SCHEDULE";
        }

        /// <summary>
        /// 言語コード取得
        /// </summary>
        /// <returns>言語コード</returns>
        private String getLanguageCode() { return ClsZendaRa.GetLanguageCode(); }
        #endregion
    }
}
