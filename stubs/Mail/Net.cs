// Stand-in for the TKMP.NET mail library (TKMP.Net namespace), which is not served.
// It has only the members that TALTEREL.Smtp calls and hands the SMTP/POP work on to MailKit.
using System;
using System.Linq;
using System.Net;
using MailKit.Net.Pop3;
using MailKit.Security;
using MimeKit;

namespace TKMP.Net
{
    /// <summary>A way of logging on that the SMTP client runs after connecting (or, for POP before SMTP, before).</summary>
    public interface ISmtpLogon
    {
        void Logon(MailKit.Net.Smtp.SmtpClient client);
    }

    /// <summary>SMTP AUTH with the SASL mechanism that the subclass names.</summary>
    public abstract class SaslLogon : ISmtpLogon
    {
        private readonly SaslMechanism _mechanism;

        protected SaslLogon(SaslMechanism mechanism)
        {
            _mechanism = mechanism;
        }

        public void Logon(MailKit.Net.Smtp.SmtpClient client)
        {
            client.Authenticate(_mechanism);
        }
    }

    /// <summary>SMTP AUTH LOGIN.</summary>
    public class AuthLogin : SaslLogon
    {
        public AuthLogin(string user, string password) : base(new SaslMechanismLogin(user, password)) { }
    }

    /// <summary>SMTP AUTH PLAIN.</summary>
    public class AuthPlain : SaslLogon
    {
        public AuthPlain(string user, string password) : base(new SaslMechanismPlain(user, password)) { }
    }

    /// <summary>SMTP AUTH CRAM-MD5.</summary>
    public class AuthCramMd5 : SaslLogon
    {
        public AuthCramMd5(string user, string password) : base(new SaslMechanismCramMd5(user, password)) { }
    }

    /// <summary>POP before SMTP: logs on to the POP server, then leaves it, before the SMTP session opens.</summary>
    public class PopBeforeSMTP : ISmtpLogon
    {
        private readonly string _user;
        private readonly string _password;
        private readonly IPAddress _address;
        private readonly int _port;

        public PopBeforeSMTP(string user, string password, IPAddress address, int port)
        {
            _user = user;
            _password = password;
            _address = address;
            _port = port;
        }

        public void Logon(MailKit.Net.Smtp.SmtpClient client)
        {
            using (var pop = new Pop3Client())
            {
                pop.Connect(_address.ToString(), _port, SecureSocketOptions.Auto);
                pop.Authenticate(_user, _password);
                pop.Disconnect(true);
            }
        }
    }

    /// <summary>SMTP client: Connect, SendMail, Close.</summary>
    public class SmtpClient
    {
        private readonly string _host;
        private readonly int _port;
        private readonly ISmtpLogon _logon;
        private MailKit.Net.Smtp.SmtpClient _client;

        public SmtpClient(string host, int port)
            : this(host, port, null)
        {
        }

        public SmtpClient(string host, int port, ISmtpLogon logon)
        {
            _host = host;
            _port = port;
            _logon = logon;
        }

        /// <summary>Opens the session (and logs on); false when the server can't be reached or refuses the logon.</summary>
        public bool Connect()
        {
            Close();
            try
            {
                if (_logon is PopBeforeSMTP)
                {
                    _logon.Logon(null);
                }
                _client = new MailKit.Net.Smtp.SmtpClient();
                _client.Connect(_host, _port, SecureSocketOptions.Auto);
                if (_logon != null && !(_logon is PopBeforeSMTP))
                {
                    _logon.Logon(_client);
                }
                return true;
            }
            catch (Exception)
            {
                Close();
                return false;
            }
        }

        /// <summary>Sends the mail the writer holds to its envelope addresses.</summary>
        public void SendMail(TKMP.Writer.MailWriter writer)
        {
            if (_client == null || !_client.IsConnected)
            {
                throw new InvalidOperationException("not connected");
            }
            var message = writer.ToMimeMessage();
            var sender = MailboxAddress.Parse(writer.FromAddress);
            var recipients = writer.ToAddressList.Select(MailboxAddress.Parse).ToList();
            _client.Send(message, sender, recipients);
        }

        /// <summary>Leaves the session.</summary>
        public void Close()
        {
            if (_client == null)
            {
                return;
            }
            try
            {
                if (_client.IsConnected)
                {
                    _client.Disconnect(true);
                }
            }
            finally
            {
                _client.Dispose();
                _client = null;
            }
        }
    }
}
