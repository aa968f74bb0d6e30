/*
 * Builds a WebSocket endpoint from server settings and drives the shared ClsWebSocketClient
 * singleton through it. ConnectWebSocket pushes TLS, certificate, proxy, retry and timeout values
 * from app settings and cached communication settings into that client, subscribes handlers, then
 * connects. Each received frame goes to receiveOccur_Web, which first tries a connection-level
 * command, handing it both configurable timers and callClose, and otherwise runs a general remote
 * command. The timers end the connection through callClose when they elapse. Disconnect sends a
 * client close request unless the socket is already closed or aborted, and Dispose calls it once.
 */
using RennoTo.Config;
using RennoTo.Debug;
using RennoTo.Exceptions;
using RennoTo.Helper;
using RennoTo.Loggers;
using System;
using System.Configuration;
using System.Net;
using System.Net.Security;
using System.Net.WebSockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Timers;
using Timer = System.Timers.Timer;

namespace RennoTo
{
    /// <summary>
    /// サーバー情報（WebSocket）。
    /// </summary>
    public sealed class WebSocketComm : IDisposable
    {
        #region User Variables
        /// <summary>
        /// Both timers are rebuilt on every connect attempt that passes the open-state check, and
        /// are null when their setting is missing, not an integer or not positive; they are handed
        /// to connection commands and to the close request.
        /// </summary>
        private Timer _connTimer;
        private Timer _clTimer;
        private readonly string _serverAddress;
        private readonly string _port;
        private readonly string _username;
        private readonly string _password;
        private readonly string _locationId;
        /// <summary>
        /// Computed once in the constructor, so a changed server address needs a new instance.
        /// </summary>
        private readonly Uri uri;
        private readonly IAwsRemoteClientForRm _clientForRm;
        private bool disposedValue;
        #endregion

        #region Constructors
        /// <summary>
        /// 初期化
        /// </summary>
        public WebSocketComm(string serverAddress, string port, string username, string password, string locationId, IAwsRemoteClientForRm clientForRm)
        {
            _clientForRm = clientForRm;
            _serverAddress = serverAddress;
            // Drops one trailing slash so the port can be appended straight after the host; an
            // empty serverAddress makes Substring throw here.
            if (serverAddress.Substring(serverAddress.Length - 1, 1) == "/")
            {
                _serverAddress = serverAddress.Remove(serverAddress.Length - 1);
            }
            _port = port;
            _username = username;
            _password = password;
            _locationId = locationId;

            var serAddr = _serverAddress.Replace("https://", string.Empty);
            serAddr = serAddr.Replace("http://", string.Empty);
            var ahead = Utility.IsHttps(_serverAddress) ? "wss" : "ws";
            var url = $"{ahead}://{serAddr}:{_port}/RMWebService/?formatversion=2";

            // An address or port that does not form a valid URI makes this constructor throw
            // UriFormatException.
            uri = new Uri(url);
        }
        #endregion

        /// <summary>
        /// 接続処理
        /// </summary>
        /// <returns></returns>
        public async Task<bool> ConnectWebSocket()
        {
            try
            {
                #region 接続
                // Returns before any setting or handler is touched, so a live connection is not
                // reconfigured.
                if (ClsWebSocketClient.Instance.CommStatus == WebSocketState.Open)
                {
                    return true;
                }

                // All values must be on the singleton before Connect below, which is the only call
                // that uses them here.
                ClsWebSocketClient.Instance.SecurityProtocol = GetSecurityProtocol();
                ClsWebSocketClient.Instance.ServerCertificateValidationCallback = GetRemoteCertificateValidationCallback(CommSettingCache.GetData());
                ClsWebSocketClient.Instance.Proxy = GetProxy(CommSettingCache.GetData());
                ClsWebSocketClient.Instance.Cert = GetCert(CommSettingCache.GetData());
                ClsWebSocketClient.Instance.RetryCount = GetRetryCount();
                ClsWebSocketClient.Instance.ConnectTimeOut = GetConnTimeout();
                ClsWebSocketClient.Instance.SendTimeOut = GetSendTimeout();

                // Both receive timeouts fall back to 0 when unset or not positive.
                ClsWebSocketClient.Instance.ReceiveTimeOut = GetReceiveTimeout();
                ClsWebSocketClient.Instance.ReceiveAuthRequestTimeOut = GetReceiveAuthRequestTimeout();
                // New timer objects replace the previous ones on each attempt.
                _connTimer = GetConnTimer();
                _clTimer = GetCloseTimer();

                // Runs before the subscription below, with the handler's name as argument, so an
                // earlier receiveOccur_Web subscription can be detached before it is added again.
                EventHandlerHelper.RemoveEventHandler(ClsWebSocketClient.Instance, nameof(receiveOccur_Web));

                ClsWebSocketClient.Instance.EventSvrReceive += receiveOccur_Web;

                // Connection errors and timeouts only reach ErrorProcedure, which logs the
                // message; they do not affect this method's return value.
                ClsWebSocketClient.Instance.EventConnError += (s, e) =>
                {
                    ErrorProcedure(new FailedToConnectForControlException());
                };
                ClsWebSocketClient.Instance.EventConnTimeout += (s, e) =>
                {
                    ErrorProcedure(new FailedToConnectForControlException());
                };
                ClsWebSocketClient.Instance.EventSvrSndTimeout += (s, e) =>
                {
                    ErrorProcedure(new SendProcessTimedOutException());
                };
                ClsWebSocketClient.Instance.EventSvrRecTimeout += (s, e) =>
                {
                    ErrorProcedure(new ReceiveProcessTimedOutException());
                };
                ClsWebSocketClient.Instance.EventSvrError += (s, e) =>
                {
                    ErrorProcedure(e);
                };

                // Returns whatever Connect reports; a false here skips the status reporting done
                // in the catch block.
                var isSuccess = await ClsWebSocketClient.Instance.Connect(uri);

                return isSuccess;
                #endregion
            }
            catch (Exception e)
            {
                // On any exception the warning is logged, a disconnected status is sent to the app
                // and written to the upload log, and false is returned; if that reporting throws,
                // the exception propagates to the caller.
                try
                {
                    EventLogger.Instance.WriteWarningTrace(e.Message);

                    PJAWRmAppCommunicator.AppCommSender.Instance.SendConnectStatus(false, ServerInfoCache.GetData().DestinationType);
                    DataUploadLogger.WriteConnectionStatus(false, "WebSocket");
                    return false;
                }
                catch (Exception ee)
                {
                    throw ee;
                }
            }
        }

        /// <summary>
        /// 接続状態終了タイマの設定を取得します。
        /// </summary>
        /// <returns></returns>
        private Timer GetCloseTimer()
        {
            // Reads WEB_RECEIVE_CLOSE_TIMEOUT in seconds; a value of 30 gives a 30000 ms interval,
            // while a value above 2147483 overflows the int multiplication and Timer rejects the
            // resulting non-positive interval.
            var seconds = 0;
            if (!int.TryParse(ConfigurationManager.AppSettings["WEB_RECEIVE_CLOSE_TIMEOUT"], out seconds))
            {
                return null;
            }

            if (seconds <= 0)
            {
                return null;
            }

            var miliSeconds = seconds * 1000;
            var clTimer = new Timer(miliSeconds);
            // The handler stops the timer first so it fires once per start; because the lambda is
            // async on an event, failures from callClose are logged here rather than propagated.
            clTimer.Elapsed += async (s, ev) =>
            {
                clTimer.Stop();
                try
                {
                    await callClose();
                }
                catch (Exception e)
                {
                    EventLogger.Instance.WriteWarningTrace(e.Message);
                }
            }; //Receiveが来なかったら後片付け
            return clTimer;
        }

        /// <summary>
        /// 接続タイマの設定を取得します。
        /// </summary>
        /// <returns></returns>
        private Timer GetConnTimer()
        {
            // Same pattern as GetCloseTimer but driven by WEB_RECEIVE_AUTH_TIMEOUT; the timer is
            // created stopped and only runs once something starts it.
            var seconds = 0;
            if (!int.TryParse(ConfigurationManager.AppSettings["WEB_RECEIVE_AUTH_TIMEOUT"], out seconds))
            {
                return null;
            }

            if (seconds <= 0)
            {
                return null;
            }

            var timerInterval = seconds * 1000;
            var connTimer = new Timer(timerInterval);

            connTimer.Elapsed += async (s, ev) =>
            {
                connTimer.Stop();
                try
                {
                    await callClose();
                }
                catch (Exception e)
                {
                    EventLogger.Instance.WriteWarningTrace(e.Message);
                }
            }; //Receiveが来なかったら終了
            return connTimer;
        }

        /// <summary>
        /// SecurityProtocol情報を取得します。
        /// </summary>
        /// <returns></returns>
        private SecurityProtocolType GetSecurityProtocol()
        {
            // HTTPS addresses are pinned to TLS 1.2; anything else leaves the protocol to the
            // system default.
            if (!Utility.IsHttps(_serverAddress))
            {
                return SecurityProtocolType.SystemDefault;
            }

            return SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// 認証要求受信待ちタイムアウトを取得します。
        /// </summary>
        /// <returns></returns>
        private int GetReceiveAuthRequestTimeout()
        {
            // Missing, non-numeric or non-positive settings all yield 0.
            const int DEFAULT_TIMEOUT = 0;

            var receiveAuthRequestTimeout = 0;
            if (!int.TryParse(ConfigurationManager.AppSettings["WEB_RECEIVE_AUTH_REQUEST_TIMEOUT"], out receiveAuthRequestTimeout))
            {
                return DEFAULT_TIMEOUT;
            }

            if (receiveAuthRequestTimeout <= 0)
            {
                return DEFAULT_TIMEOUT;
            }
            return receiveAuthRequestTimeout;
        }

        /// <summary>
        /// 受信タイムアウトを取得します。
        /// </summary>
        /// <returns></returns>
        private int GetReceiveTimeout()
        {
            const int DEFAULT_TIMEOUT = 0;

            var receiveTimeout = 0;
            if (!int.TryParse(ConfigurationManager.AppSettings["WEB_RECEIVE_TIMEOUT"], out receiveTimeout))
            {
                return DEFAULT_TIMEOUT;
            }

            if (receiveTimeout <= 0)
            {
                return DEFAULT_TIMEOUT;
            }

            return receiveTimeout;
        }

        /// <summary>
        /// 送信タイムアウトを取得します。
        /// </summary>
        /// <returns></returns>
        private int GetSendTimeout()
        {
            // Unlike the missing case, an explicit "0" or "-5" yields 0 rather than the 20000
            // default.
            const int DEFAULT_TIMEOUT = 20000;

            var sendTimeout = 0;
            if (!int.TryParse(ConfigurationManager.AppSettings["WEB_SEND_TIMEOUT"], out sendTimeout))
            {
                return DEFAULT_TIMEOUT;
            }
            if (sendTimeout <= 0)
            {
                return 0;
            }
            return sendTimeout;
        }

        /// <summary>
        /// 接続タイムアウトを取得します。
        /// </summary>
        /// <returns></returns>
        private int GetConnTimeout()
        {
            // Same rule as GetSendTimeout: missing or non-numeric gives 20000, non-positive gives
            // 0.
            const int DEFAULT_TIMEOUT = 20000;
            var connTimeout = 0;
            if (!int.TryParse(ConfigurationManager.AppSettings["WEB_CONNECT_TIMEOUT"], out connTimeout))
            {
                return DEFAULT_TIMEOUT;
            }
            if (connTimeout <= 0)
            {
                return 0;
            }
            return connTimeout;
        }

        /// <summary>
        /// リトライ回数を取得します。
        /// </summary>
        /// <returns></returns>
        private int GetRetryCount()
        {
            // Missing, non-numeric or negative counts become 0.
            var retryConnection = 0;
            if (!int.TryParse(ConfigurationManager.AppSettings["WEB_RETRY_COUNT"], out retryConnection))
            {
                return 0;
            }
            if (retryConnection <= 0)
            {
                return 0;
            }
            return retryConnection;
        }

        /// <summary>
        /// SSl時に使用されるのクライアント証明書を取得します。
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        private X509Certificate2 GetCert(CommSettings settings)
        {
            // A client certificate is loaded only for HTTPS addresses with the
            // unregistered-certificate option on; a bad path or password throws from the
            // X509Certificate2 constructor and ends in ConnectWebSocket's catch, which returns
            // false.
            if (Utility.IsHttps(_serverAddress))
            {
                if (settings.IsUseUnregisteredCertificate)
                {
                    var certificationName = settings.CertificationName;
                    var certificationPassword = settings.CertificationPassword;

                    return new X509Certificate2(certificationName, certificationPassword, X509KeyStorageFlags.DefaultKeySet);
                }
            }
            return null;
        }

        /// <summary>
        /// プロキシ情報を取得します。
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        private WebProxy GetProxy(CommSettings settings)
        {
            // The proxy address is taken as given; a malformed value throws from the WebProxy
            // constructor and ConnectWebSocket returns false.
            if (!settings.IsUseProxyServer)
            {
                return null;
            }
            return new WebProxy(settings.ProxyServer);
        }

        /// <summary>
        /// 自己署名SSL証明書を使用する場合の処理を取得します。
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        private RemoteCertificateValidationCallback GetRemoteCertificateValidationCallback(CommSettings settings)
        {
            // The lenient callback is installed only for HTTPS, when self-signed certificates are
            // allowed or ConfigManager.IsSTDebugMode is set; otherwise null is assigned.
            if (Utility.IsHttps(_serverAddress))
            {
                if (settings.IsUseSelfSignedCertificate || ConfigManager.IsSTDebugMode)
                {
                    return new RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback);
                }
            }
            return null;
        }

        /// <summary>
        /// 接続状態終了処理をします。
        /// </summary>
        /// <returns></returns>
        private async Task callClose()
        {
            // A false result and any exception from Close both surface as
            // FailedToSendDisconnectionRequestException; the one thrown for false is caught by the
            // catch below and wrapped again.
            try
            {
                if (await ClsWebSocketClient.Instance.Close())
                {
                    return;
                }
                throw new FailedToSendDisconnectionRequestException();
            }
            catch (Exception e)
            {
                throw new FailedToSendDisconnectionRequestException(e);
            }
        }

        /// <summary>
        /// リモートコマンドを処理する
        /// </summary>
        /// <param name="cmd">受信データ</param>
        /// <param name="receiveDate">受信日付</param>
        /// <returns></returns>
        private async Task chkGeneralCmd_Web(byte[] cmd, DateTime receiveDate)
        {
            // Stays empty if Create throws before assigning the out value, so the wrapping
            // exception still gets a string.
            string commandString = string.Empty;
            try
            {
                await CommandSimpleFactory.Create(cmd, _locationId, _clientForRm, receiveDate, out commandString).Execute(cmd);
            }
            catch (FailedToGetDeviceInformationsException e)
            {
                EventLogger.Instance.WriteWarningTrace(e.Message);
                ControlLogger.WriteException(e, this.GetType().Name, nameof(chkGeneralCmd_Web));

                throw new FailedToSendControlException(commandString, e);
            }
            catch (Exception e)
            {
                ControlLogger.WriteException(e, this.GetType().Name, nameof(chkGeneralCmd_Web));

                throw new FailedToSendControlException(commandString, e);
            }
        }

        /// <summary>
        /// 自己署名証明書の検証を行います。
        /// 証明書チェーンのエラーのみ許容します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="sslPolicyErrors"></param>
        /// <returns></returns>
        static bool OnRemoteCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Clears the chain-error bit and accepts only if no other error remains: chain errors
            // alone pass, while chain errors plus RemoteCertificateNameMismatch fail.
            return (sslPolicyErrors & ~SslPolicyErrors.RemoteCertificateChainErrors) == SslPolicyErrors.None;
        }

        /// <summary>
        /// データが受信されるごとに発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="recData"></param>
        private async void receiveOccur_Web(object sender, byte[] recData)
        {
            try
            {
                #region 受信後処理

                // One timestamp is shared by the debug dump and whichever command runs, so both
                // record the same receive time.
                var receiveDate = DateTime.Now;
                ReceiveDataOutputIfDebugMode(recData, receiveDate);

                // A non-null result means the frame is a connection-level message; it gets the
                // credentials, both timers and callClose, and general command handling is skipped.
                var commandBase = CommandSimpleFactory.CreateConnectionCommand(recData, _locationId, _username, _password, receiveDate, this._connTimer, this._clTimer, this.callClose);
                if (commandBase != null)
                {
                    await commandBase.Execute(recData);
                    return;
                }

                await chkGeneralCmd_Web(recData, receiveDate);

                #endregion
            }
            catch (Exception e)
            {
                // The handler is async void, so nothing awaits it; every failure must be caught
                // and logged here.
                ControlLogger.WriteException(e, this.GetType().Name, nameof(receiveOccur_Web));
                EventLogger.Instance.WriteWarningTrace(e.Message);
            }
        }

        /// <summary>
        ///  通信ソケットからエラーが発生したときに発生する処理
        /// </summary>
        /// <param name="e"></param>
        private void ErrorProcedure(Exception e)
        {
            // Socket errors and timeouts are only logged at info level.
            EventLogger.Instance.WriteInfoTrace(e.Message);
        }

        #region IDisposable Support

        public async void Dispose()
        {
            // The flag is set only after Disconnect finishes; Disconnect catches its own
            // exceptions, so the await normally completes.
            if (disposedValue == false)
            {
                await Disconnect();
                disposedValue = true;
            }
        }
        #endregion

        /// <summary>
        /// 切断処理をします。
        /// </summary>
        public async Task Disconnect()
        {
            try
            {
                // Closed and Aborted sockets need no close request; every other state, including
                // None, proceeds.
                if(ClsWebSocketClient.Instance.CommStatus==WebSocketState.Closed)
                {
                    return;
                }
                if (ClsWebSocketClient.Instance.CommStatus == WebSocketState.Aborted)
                {
                    return;
                }

                // No received frame exists for a client-initiated close, hence the null argument;
                // _clTimer is passed along with the location.
                await CommandSimpleFactory.CreateCloseRequestFromClient(_locationId, this._clTimer).Execute(null);
            }
            catch (Exception e)
            {
                EventLogger.Instance.WriteWarningTrace(e.Message);
            }
        }

        /// <summary>
        /// デバッグ時データをファイルに出力する
        /// </summary>
        /// <param name="recData">受信データ</param>
        /// <param name="receiveDate">受信日付</param>
        private void ReceiveDataOutputIfDebugMode(byte[] recData, DateTime receiveDate)
        {
            // Any failure while writing the dump is ignored so it never blocks command processing.
            try
            {
                ControlDataLogger dataLogger = new ControlDataLogger();
                dataLogger.OutputSendDataFile(recData, receiveDate, SendReceiveType.Receive);
            }
            catch (Exception) { }
        }
    }
}
