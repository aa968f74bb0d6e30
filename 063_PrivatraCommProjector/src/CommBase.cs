using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

namespace Privatra.Comm.Projector
{
    /// <summary>
    /// Base of the connections to one projector, one per protocol. A connection is opened when a
    /// command is first sent and closed by Close or Dispose.
    /// </summary>
    public abstract class CommBase : IDisposable
    {
        protected const int DEFAULT_TIME_OUT = 10 * 1000;

        protected string _ipAddress;
        protected int _timeOut = DEFAULT_TIME_OUT;

        private string _accessWaitTime = string.Empty;

        /// <summary>
        /// Wait time that the device reported with its last login refusal; empty if none.
        /// </summary>
        public string AccessWaitTime
        {
            get { return _accessWaitTime; }
            protected set { _accessWaitTime = value ?? string.Empty; }
        }

        protected CommBase(string ipAddress)
        {
            _ipAddress = ipAddress;
        }

        /// <summary>
        /// Sends one command and reads its reply into it.
        /// </summary>
        internal abstract CommResult Send(CommandBase command);

        public abstract void Close();

        public void Dispose()
        {
            Close();
        }

        internal static string Md5Hex(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.ASCII.GetBytes(text))).Replace("-", "").ToLower();
            }
        }
    }

    /// <summary>
    /// A line-based TCP connection (replies end with CR), as PJLink and NTCONTROL use.
    /// </summary>
    public abstract class TcpLineCommBase : CommBase
    {
        private readonly int _port;
        private TcpClient _tcp;
        private NetworkStream _stream;

        protected TcpLineCommBase(string ipAddress, int port) : base(ipAddress)
        {
            _port = port;
        }

        protected bool IsOpen { get { return _stream != null; } }

        /// <summary>
        /// Opens the connection; SUCCESS, ERR_TIMEOUT or ERR_SEND.
        /// </summary>
        protected CommResult open()
        {
            Close();
            var tcp = new TcpClient();
            try
            {
                IAsyncResult ar = tcp.BeginConnect(_ipAddress, _port, null, null);
                if (!ar.AsyncWaitHandle.WaitOne(_timeOut))
                {
                    tcp.Close();
                    return CommResult.ERR_TIMEOUT;
                }
                tcp.EndConnect(ar);
            }
            catch
            {
                tcp.Close();
                return CommResult.ERR_SEND;
            }
            _tcp = tcp;
            _stream = tcp.GetStream();
            _stream.ReadTimeout = _timeOut;
            _stream.WriteTimeout = _timeOut;
            return CommResult.SUCCESS;
        }

        protected void write(string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            _stream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Reads one reply line without its CR. Throws TimeoutException when none comes in time
        /// and IOException when the device closes the connection.
        /// </summary>
        protected string readLine()
        {
            var sb = new StringBuilder();
            try
            {
                while (true)
                {
                    int b = _stream.ReadByte();
                    if (b < 0)
                    {
                        throw new IOException("connection closed");
                    }
                    if (b == '\r')
                    {
                        return sb.ToString();
                    }
                    if (b != '\n')
                    {
                        sb.Append((char)b);
                    }
                }
            }
            catch (IOException ex) when (ex.InnerException is SocketException se && se.SocketErrorCode == SocketError.TimedOut)
            {
                throw new TimeoutException();
            }
        }

        /// <summary>
        /// Maps an exception thrown while talking to the device to a result.
        /// </summary>
        protected static CommResult toResult(Exception ex)
        {
            return ex is TimeoutException ? CommResult.ERR_TIMEOUT : CommResult.ERR_SEND;
        }

        public override void Close()
        {
            if (_stream != null)
            {
                _stream.Close();
                _stream = null;
            }
            if (_tcp != null)
            {
                _tcp.Close();
                _tcp = null;
            }
        }
    }

    /// <summary>
    /// PJLink connection (TCP 4352). The device greets with "PJLINK 0" (no password) or
    /// "PJLINK 1 random"; then the MD5 of random + password goes in front of the first command.
    /// "PJLINK ERRA" is the refusal of a wrong password.
    /// </summary>
    public class PjLinkCommunication : TcpLineCommBase
    {
        public const int PJLINK_PORT = 4352;

        private const string GREETING = "PJLINK ";
        private const string AUTH_ERROR = "PJLINK ERRA";

        private readonly string _password;
        private string _authPrefix = null;

        public PjLinkCommunication(string ipAddress, string password)
            : base(ipAddress, PJLINK_PORT)
        {
            _password = password ?? string.Empty;
        }

        private CommResult login()
        {
            CommResult ret = open();
            if (ret != CommResult.SUCCESS)
            {
                return ret;
            }
            string greeting = readLine();
            if (greeting.StartsWith(AUTH_ERROR))
            {
                return CommResult.ERR_RESP_HEAD;
            }
            if (!greeting.StartsWith(GREETING))
            {
                return CommResult.ERR_INVALID_PROTOCOL;
            }
            string[] items = greeting.Split(' ');
            _authPrefix = (items.Length >= 3 && items[1] == "1") ? Md5Hex(items[2] + _password) : string.Empty;
            return CommResult.SUCCESS;
        }

        internal override CommResult Send(CommandBase command)
        {
            PjLink.PjLinkCommand pjLink = command as PjLink.PjLinkCommand;
            if (pjLink == null)
            {
                return CommResult.ERR_INVALID_PARAM;
            }
            try
            {
                if (!IsOpen)
                {
                    CommResult ret = login();
                    if (ret != CommResult.SUCCESS)
                    {
                        Close();
                        return ret;
                    }
                }
                write(_authPrefix + pjLink.CommandString);
                _authPrefix = string.Empty;
                string reply = readLine();
                if (reply.StartsWith(AUTH_ERROR))
                {
                    Close();
                    return CommResult.ERR_RESP_HEAD;
                }
                return pjLink.SetResponse(reply) ? CommResult.SUCCESS : CommResult.ERR_INVALID_PROTOCOL;
            }
            catch (Exception ex)
            {
                Close();
                return toResult(ex);
            }
        }
    }

    /// <summary>
    /// NTCONTROL connection. The device greets with "NTCONTROL 0" (no login) or
    /// "NTCONTROL 1 random"; then every command is sent as MD5("user:password:random") + header +
    /// body + CR, and answered header + reply + CR. The header is "00" for a text command and
    /// "01" for a binary one, whose frame travels as hex text. "ERRA" refuses the login,
    /// "ERR1" to "ERR5" and "ER4xx" refuse the command. One command is sent per connection.
    /// </summary>
    public class NtControlCommunication : TcpLineCommBase
    {
        private const string GREETING = "NTCONTROL ";
        private const string HEADER = "00";
        private const string BIN_HEADER = "01";
        private const string DEVICE_ERROR = "ER4";
        private const string AUTH_ERROR = "ERRA";
        private const string COMMAND_ERROR = "ERR";

        private readonly string _userName;
        private readonly string _password;

        public NtControlCommunication(string ipAddress, string userName, string password, int port)
            : base(ipAddress, port)
        {
            _userName = userName ?? string.Empty;
            _password = password ?? string.Empty;
        }

        internal override CommResult Send(CommandBase command)
        {
            NtControl.NtControlCommandBase ntControl = command as NtControl.NtControlCommandBase;
            if (ntControl == null)
            {
                return CommResult.ERR_INVALID_PARAM;
            }
            try
            {
                CommResult ret = open();
                if (ret != CommResult.SUCCESS)
                {
                    return ret;
                }
                string greeting = readLine();
                if (!greeting.StartsWith(GREETING))
                {
                    return CommResult.ERR_INVALID_PROTOCOL;
                }
                string[] items = greeting.Split(' ');
                string hash = (items.Length >= 3 && items[1] == "1") ? Md5Hex(_userName + ":" + _password + ":" + items[2]) : string.Empty;
                string header = ntControl.IsBinary ? BIN_HEADER : HEADER;
                write(hash + header + ntControl.GetNtControlBody() + "\r");
                string reply = readLine();
                if (reply.StartsWith(AUTH_ERROR))
                {
                    AccessWaitTime = reply.Length > AUTH_ERROR.Length ? reply.Substring(AUTH_ERROR.Length).Trim() : string.Empty;
                    return CommResult.ERR_RESP_HEAD;
                }
                AccessWaitTime = string.Empty;
                if (reply.StartsWith(COMMAND_ERROR))
                {
                    ntControl.SetDeviceError();
                    return CommResult.SUCCESS;
                }
                if (reply.StartsWith(HEADER + DEVICE_ERROR) || reply.StartsWith(BIN_HEADER + DEVICE_ERROR))
                {
                    ntControl.SetDeviceError();
                    return CommResult.SUCCESS;
                }
                if (!reply.StartsWith(header))
                {
                    return CommResult.ERR_INVALID_PROTOCOL;
                }
                return ntControl.SetNtControlResponse(reply.Substring(header.Length)) ? CommResult.SUCCESS : CommResult.ERR_INVALID_PROTOCOL;
            }
            catch (Exception ex)
            {
                return toResult(ex);
            }
            finally
            {
                Close();
            }
        }
    }

    /// <summary>
    /// Connection to the projector's web server. Each command is one GET with the user's
    /// credentials; the address may carry a port ("host:port").
    /// </summary>
    public class PjHttpCommunication : CommBase
    {
        private const string URL_FORMAT = "http://{0}/{1}";

        private readonly string _userName;
        private readonly string _password;

        public PjHttpCommunication(string ipAddress, string userName, string password)
            : base(ipAddress)
        {
            _userName = userName ?? string.Empty;
            _password = password ?? string.Empty;
        }

        internal override CommResult Send(CommandBase command)
        {
            PjHttp.PjHttpCommandBase http = command as PjHttp.PjHttpCommandBase;
            if (http == null)
            {
                return CommResult.ERR_INVALID_PARAM;
            }
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(string.Format(URL_FORMAT, _ipAddress, http.GetRequestPath()));
                req.Credentials = new NetworkCredential(_userName, _password);
                req.Timeout = _timeOut;
                req.Proxy = new WebProxy();
                using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
                using (Stream st = res.GetResponseStream())
                using (MemoryStream ms = new MemoryStream())
                {
                    st.CopyTo(ms);
                    return http.SetHttpResponse(ms.ToArray()) ? CommResult.SUCCESS : CommResult.ERR_INVALID_PROTOCOL;
                }
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.Timeout)
                {
                    return CommResult.ERR_TIMEOUT;
                }
                HttpWebResponse res = ex.Response as HttpWebResponse;
                if (res != null && (res.StatusCode == HttpStatusCode.Unauthorized || res.StatusCode == HttpStatusCode.Forbidden))
                {
                    return CommResult.ERR_RESP_HEAD;
                }
                return CommResult.ERR_SEND;
            }
            catch
            {
                return CommResult.ERR_SEND;
            }
        }

        public override void Close()
        {
        }
    }
}
