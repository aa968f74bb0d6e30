/*
 * Talks to the RM web service through the HTTP client reached via ClsHttpClient.Instance. The
 * constructor normalizes the server address. Connect configures TLS, proxy, client certificates,
 * credentials and timeout on that client's handler, then issues a GET to the service root. Send
 * posts commands relative to that root. TryConnect strings these together: it refreshes the
 * communication settings, connects, posts a KeepAlive header and treats a JSON Result of 0 as
 * success, persisting the proxy when one is in use. Because the client is static state,
 * configuration done by one Comm is seen by every other, and Dispose closes it for all of them.
 */
using System;
using System.Configuration;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using System.Text.Unicode;
using System.Threading;
using System.Threading.Tasks;
using TALTEREL.RemoteInterface.Data;
using PJAWRmConfigAccessor;
using RennoTo.Config;
using RennoTo.Data;
using RennoTo.Exceptions;
using RennoTo.Helper;
using RennoTo.Loggers;

namespace RennoTo
{
    public sealed class Comm : IDisposable
    {
        private readonly string _serverAddress;
        private readonly string _port;
        private readonly string _username;
        private readonly string _password;
        /// <summary>
        /// Chooses which appSettings key GetTimeout tries first: HTTPS_TIMEOUT_FORLOG when true,
        /// falling back to HTTPS_TIMEOUT.
        /// </summary>
        private readonly bool _forLogSend;
        /// <summary>
        /// Set only after Disconnect returns, so a Dispose whose close throws can be retried by a
        /// later Dispose.
        /// </summary>
        private bool disposedValue;

        public Comm(string serverAddress, string port, string username, string password)
            : this(serverAddress, port, username, password, false)
        {
        }

        public Comm(string serverAddress, string port, string username, string password, bool forLogSend)
        {
            _serverAddress = serverAddress;
            if (serverAddress.Substring(serverAddress.Length - 1, 1) == "/")
            {
                _serverAddress = serverAddress.Remove(serverAddress.Length - 1);
            }

            _port = port;
            _username = username;
            _password = password;
            _forLogSend = forLogSend;
        }

        /// <summary>
        /// Maps the reply body to CommResponse. A null response or a body that is not valid JSON
        /// becomes Result 1, so callers see these the same way as a non-zero server result.
        /// </summary>
        private static async Task<CommResponse> GetCommResponse(HttpResponseMessage response)
        {
            if (response == null)
            {
                return new CommResponse
                {
                    Result = 1
                };
            }

            try
            {
                var commResult = JsonSerializer.Deserialize<CommResponse>(await response.Content.ReadAsStringAsync());

                return commResult;
            }
            catch (JsonException)
            {
                return new CommResponse
                {
                    Result = 1
                };
            }
        }

        #region public method

        /// <summary>
        /// Returns true only when the root GET succeeds, the KeepAlive post returns a success
        /// status and its body has Result 0; any other outcome returns false. Transport failures do
        /// not return false: they surface as CannotConnectToServerException from Connect or
        /// FailedToSendJsonException from Send. Leaving any of the three optional arguments null
        /// makes the header take its EWSConfigData from AwsRemoteClientForRm instead.
        /// </summary>
        public async Task<bool> TryConnect(
            string locationId,
            LanguageInfo langInfo = null,
            RemoteApplicationInfo appInfo = null,
            GeneralSetting general = null)
        {
            // The cache is refreshed before reading, so the connection uses the stored settings as
            // they are now.
            CommSettingCache.Update();
            CommSettings settings = CommSettingCache.GetData();
            if (settings.IsUseProxyServer)
            {
                // The proxy is resolved for this server address and replaces the cached value;
                // this resolved Uri is what gets saved at the end.
                settings.ProxyServer = Utility.GetProxy(_serverAddress);
            }

            // The root GET configures the shared client and checks that the server answers before
            // any command is posted.
            HttpResponseMessage response = await Connect(settings);
            if (response == null)
            {
                return false;
            }

            if (!response.IsSuccessStatusCode)
            {
                DataUploadLogger.WriteErrorStatusCode(response);
                return false;
            }

            response = null;

            TestCommHeaderDataForSending cp = new TestCommHeaderDataForSending(locationId, langInfo, appInfo, general);
            var content = new StringContent(cp.ToJson(), Encoding.UTF8, "application/json");
            // Only the command name is given; it resolves against the base URL that Connect passed
            // to Init.
            response = await Send("KeepAlive", content, CancellationToken.None);
            if (response == null)
            {
                return false;
            }

            if (!response.IsSuccessStatusCode)
            {
                DataUploadLogger.WriteErrorStatusCode(response);
                return false;
            }

            CommResponse res = await GetCommResponse(response);
            if (res.Result != 0)
            {
                return false;
            }

            // Reached only after a successful KeepAlive, so only a proxy that has just worked is
            // written back through CommSettingRepository; AbsoluteUri is null when no proxy was
            // resolved.
            if (settings.IsUseProxyServer)
            {
                var commSettingRep = new CommSettingRepository();
                var entity = new CommSettingEntity(
                    settings.IsUseSelfSignedCertificate,
                    settings.IsUseProxyServer,
                    settings.IsUseUnregisteredCertificate,
                    settings.CertificationName,
                    settings.CertificationPassword,
                    settings.ProxyServer?.AbsoluteUri
                    );
                commSettingRep.Save(entity);
            }

            return true;
        }

        /// <summary>
        /// Reads seconds from appSettings: a positive value gives that many seconds, zero or a
        /// negative value gives an infinite timeout, and a missing or non-numeric value falls
        /// through. For a log-send Comm, HTTPS_TIMEOUT_FORLOG is tried before HTTPS_TIMEOUT. For
        /// example, FORLOG missing and HTTPS_TIMEOUT "45" gives 45 s, and both missing gives the 20
        /// s default.
        /// </summary>
        public TimeSpan GetTimeout()
        {
            int time = 0;
            if (_forLogSend && int.TryParse(ConfigurationManager.AppSettings["HTTPS_TIMEOUT_FORLOG"], out time))
            {
                if (time > 0)
                {
                    return new TimeSpan(0, 0, time);
                }

                return Timeout.InfiniteTimeSpan;
            }

            if (int.TryParse(ConfigurationManager.AppSettings["HTTPS_TIMEOUT"], out time))
            {
                if (time > 0)
                {
                    return new TimeSpan(0, 0, time);
                }
                else
                {
                    return Timeout.InfiniteTimeSpan;
                }
            }

            return new TimeSpan(0, 0, 20);
        }

        /// <summary>
        /// Everything here configures ClsHttpClient.Instance, which keeps its state between calls,
        /// so each branch sets the properties it touches rather than relying on defaults. Every
        /// failure, including one from the GET, is logged and rethrown as
        /// CannotConnectToServerException.
        /// </summary>
        public async Task<HttpResponseMessage> Connect(CommSettings settings)
        {
            try
            {
                // HTTPS connections are pinned to TLS 1.2; plain HTTP leaves the protocol choice
                // to the system.
                ClsHttpClient.Instance.SecurityProtocol = Utility.IsHttps(_serverAddress) ? SecurityProtocolType.Tls12 : SecurityProtocolType.SystemDefault;
                if (Utility.IsHttps(_serverAddress)
                    && (settings.IsUseSelfSignedCertificate || ConfigManager.IsSTDebugMode))
                {
                    ClsHttpClient.Instance.ClientHandler.ServerCertificateValidationCallback = OnRemoteCertificateValidationCallback;
                }
                else
                {
                    ClsHttpClient.Instance.ClientHandler.ServerCertificateValidationCallback = null;
                }

                if (settings.IsUseProxyServer)
                {
                    ClsHttpClient.Instance.ClientHandler.UseProxy = true;
                    ClsHttpClient.Instance.ClientHandler.Proxy = new WebProxy(settings.ProxyServer);
                }
                else
                {
                    // Proxy before UseProxy: Mono's handler refuses any Proxy value once UseProxy is false.
                    ClsHttpClient.Instance.ClientHandler.Proxy = null;
                    ClsHttpClient.Instance.ClientHandler.UseProxy = false;
                }

                // Client certificates: HTTPS with the unregistered-certificate option loads one
                // from the configured file and password and sends it manually. Other HTTPS
                // connections clear the list and let the handler choose automatically. HTTP clears
                // the list.
                if (Utility.IsHttps(_serverAddress))
                {
                    if (settings.IsUseUnregisteredCertificate)
                    {
                        var client = new X509Certificate2();
                        string certificateName = settings.CertificationName;
                        string certificatePassword = settings.CertificationPassword;
                        // CertificationName is used as a certificate file path, opened with
                        // CertificationPassword.
                        client = new X509Certificate2(certificateName, certificatePassword, X509KeyStorageFlags.DefaultKeySet);
                        ClsHttpClient.Instance.ClientHandler.ClientCertificates.Add(client);
                        ClsHttpClient.Instance.ClientHandler.ClientCertificateOptions = ClientCertificateOption.Manual;
                    }
                    else
                    {
                        ClsHttpClient.Instance.ClientHandler.ClientCertificates.Clear();
                        ClsHttpClient.Instance.ClientHandler.ClientCertificateOptions = ClientCertificateOption.Automatic;
                    }
                }
                else
                {
                    ClsHttpClient.Instance.ClientHandler.ClientCertificates.Clear();
                    ClsHttpClient.Instance.ClientHandler.ClientCertificateOptions = ClientCertificateOption.Manual;
                }

                string conn = _serverAddress + ":" + _port + "/RMWebService/";
                var uri = new Uri(conn);
                // With no username and no password an empty CredentialCache is installed;
                // otherwise the pair is registered for Digest authentication against the base URL.
                if (string.IsNullOrEmpty(_username)
                    && string.IsNullOrEmpty(_password))
                {
                    var cache = new CredentialCache();
                    ClsHttpClient.Instance.ClientHandler.Credentials = cache;
                    ClsHttpClient.Instance.ClientHandler.PreAuthenticate = true;
                }
                else
                {
                    var credential = new NetworkCredential(_username, _password);
                    var cache = new CredentialCache();
                    cache.Add(uri, "Digest", credential);
                    ClsHttpClient.Instance.ClientHandler.Credentials = cache;
                }

                ClsHttpClient.Instance.ClientTimeout = GetTimeout();

                // Init must come before the GET, because the empty relative path requests the base
                // URL itself.
                ClsHttpClient.Instance.Init(conn);
                return (await ClsHttpClient.Instance.Get(string.Empty));
            }
            catch (System.IO.IOException e)
            {
                DataUploadLogger.WriteException(e, GetType().Name, nameof(Connect));
                throw new CannotConnectToServerException(e);
            }
            catch (TaskCanceledException e)
            {
                DataUploadLogger.WriteException(e, GetType().Name, nameof(Connect));
                throw new CannotConnectToServerException(e);
            }
            catch (Exception e)
            {
                DataUploadLogger.WriteException(e, GetType().Name, nameof(Connect));
                throw new CannotConnectToServerException(e);
            }
        }

        private static bool OnRemoteCertificateValidationCallback(
            object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return true;
        }

        /// <summary>
        /// Posts content to the command path on the client set up by Connect. A cancellation
        /// through the token, or any other failure, is logged and rethrown as
        /// FailedToSendJsonException carrying the command name.
        /// </summary>
        public async Task<HttpResponseMessage> Send(string command, HttpContent content, CancellationToken token)
        {
            try
            {
                var response = await ClsHttpClient.Instance.Post(command, content, token);
                return response;
            }
            catch (TaskCanceledException e)
            {
                DataUploadLogger.WriteException(e, GetType().Name, nameof(Send));
                throw new FailedToSendJsonException(command, e);
            }
            catch (Exception e)
            {
                DataUploadLogger.WriteException(e, GetType().Name, nameof(Send));
                throw new FailedToSendJsonException(command, e);
            }
        }

        /// <summary>
        /// Disconnect closes the client reached through ClsHttpClient.Instance, not a per-Comm
        /// object. If it throws FailedToDisconnectException, disposedValue stays false.
        /// </summary>
        public void Dispose()
        {
            if (!disposedValue)
            {
                Disconnect();
                disposedValue = true;
            }
        }

        #endregion

        #region private method

        private void Disconnect()
        {
            try
            {
                ClsHttpClient.Instance.Close();
            }
            catch (Exception e)
            {
                throw new FailedToDisconnectException(e);
            }
        }
        #endregion

        #region extend class

        /// <summary>
        /// Request body for the KeepAlive post. Its JSON names are fixed by JsonPropertyName,
        /// independent of any serializer naming policy.
        /// </summary>
        private class TestCommHeaderDataForSending
        {
            [JsonPropertyName("Version")]
            public string Version { get; }

            [JsonPropertyName("LocationID")]
            public string LocationID { get; }

            [JsonPropertyName("InformationDateTime")]
            public string InformationDateTime { get; }

            [JsonPropertyName("EWSConfigData")]
            public EWSConfigData EWSConfigData { get; }

            public TestCommHeaderDataForSending(
                string locationId,
                LanguageInfo langInfo,
                RemoteApplicationInfo appInfo,
                GeneralSetting general)
            {
                Version = "1.02";
                LocationID = locationId;
                // Uses local time, not UTC, formatted by DateTimeHelper for sending.
                InformationDateTime = DateTimeHelper.ToForSendValue(DateTime.Now);

                // If any of the three inputs is missing, the whole EWSConfigData block comes from
                // AwsRemoteClientForRm and none of the arguments is used.
                if (langInfo == null || appInfo == null || general == null)
                {
                    var signalRClient = new AwsRemoteClientForRm();
                    EWSConfigData = signalRClient.GetEWSConfigData();
                    return;
                }

                var current = DateTime.Now;
                // Gives the UTC offset in whole hours, rounded by Convert.ToInt32 to the even
                // integer on ties: +9:00 gives 9, +5:30 (5.5) gives 6, and -3:30 (-3.5) gives -4.
                int offsetHour = Convert.ToInt32(TimeZoneInfo.Local.GetUtcOffset(current).TotalHours);
                EWSConfigData = new EWSConfigData(
                    appInfo.ApplicationVersion,
                    appInfo.Copyright,
                    appInfo.DefinitionFileVersion,
                    Convert.ToInt32(langInfo.Language),
                    offsetHour,
                    Convert.ToInt32(general.Interval)
                    );
            }

            public string ToJson()
            {
                // UnicodeRanges.All lets non-ASCII text be written as-is instead of as escape
                // sequences, and the output stays on a single line.
                var options = new JsonSerializerOptions()
                {
                    Encoder = JavaScriptEncoder.Create(UnicodeRanges.All),
                    DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault | JsonIgnoreCondition.WhenWritingNull,
                    WriteIndented = false
                };

                string ret = JsonSerializer.Serialize(this, options);
                if (options.WriteIndented)
                {
                    ret = Regex.Replace(ret, @"""[^""]+"": \[\],?", string.Empty);
                    ret = Regex.Replace(ret, @"^\s*[\r\n]", string.Empty, RegexOptions.Multiline);
                    Regex arrayRegex = new Regex(@"(\]),(\s*\})");
                    Match arrayMatch = arrayRegex.Match(ret);
                    ret = Regex.Replace(
                        ret,
                        @"\],\s*\}",
                        arrayMatch.Groups[1].Value + arrayMatch.Groups[2].Value,
                        RegexOptions.Multiline);
                    Regex arrayRegex2 = new Regex(@"(\}),(\s*\})");
                    Match arrayMatch2 = arrayRegex2.Match(ret);
                    ret = Regex.Replace(
                        ret,
                        @"\},\s*\}",
                        arrayMatch2.Groups[1].Value + arrayMatch2.Groups[2].Value,
                        RegexOptions.Multiline);
                }

                return ret;
            }
        }

        /// <summary>
        /// Only Result is read from the server reply. TryConnect treats 0 as success and anything
        /// else as failure, including the 1 that GetCommResponse substitutes.
        /// </summary>
        private class CommResponse
        {
            public int Result { get; set; }
        }

        #endregion
    }
}
