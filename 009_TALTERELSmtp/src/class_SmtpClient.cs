/*
 * Queues and sends e-mail through an SMTP server using the TKMP library, with optional
 * authentication. The public SmtpClient chooses one MailSender subclass in its constructor
 * according to the AuthenticationType. The subclasses differ only in how they build the TKMP
 * client, adding an AUTH LOGIN, AUTH PLAIN, CRAM-MD5 or POP-before-SMTP logon. Messages are
 * captured as MailContents snapshots, which are either held in a spool until Flush or sent at once
 * by Send, which flushes the spool first. Each send opens a fresh connection, writes one message
 * and closes it, making up to four attempts and reporting the outcome as an ErrorId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace TALTEREL.Smtp
{
    /*
     * AuthenticationType enum type
     */
    public enum AuthenticationType
    {
        None,           //SMTP認証なし
        SmtpLogin,      //SMTP認証 "AUTH LOGIN"
        SmtpPlain,      //SMTP認証 "AUTH PLAIN"
        SmtpCramMd5,    //SMTP認証 "AUTH CRAM-MD5"
        PopBeforeSmtp,  //Pop before Smtp
    };

    /*
     * SMTP Mailer class
     */
    public class SmtpClient : IDisposable
    {
        #region strage class

        /*
         * mail contents class
         */
        private class MailContents
        {
            /// <summary>
            /// Snapshot of one message: the fields are set only by the constructors and exposed
            /// through read-only properties, so a spooled message cannot change before Flush sends
            /// it.
            /// </summary>
            private string _from_address;
            private List<string> _to_address_list;
            private string _subject;
            private string _body;
            private string _attached_file_path;
            private string _attached_file_path2;

            /// <summary>
            /// Single-attachment form. Every string argument is dereferenced, so a null sender,
            /// subject, body, attachment path or recipient throws NullReferenceException; pass an
            /// empty string for no attachment. The second attachment field stays null, which send
            /// treats the same as empty.
            /// </summary>
            public MailContents(string from_address, List<string> to_address_list, string subject, string body, string attached_file_path)
            {
                _from_address = from_address.Clone() as string;

                // Recipients go into a new list, so adding or removing entries in the caller's
                // list after spooling does not change this message.
                _to_address_list = new List<string>();
                foreach (var it in to_address_list)
                {
                    _to_address_list.Add(it.Clone() as string);
                }

                _subject = subject.Clone() as string;
                _body = body.Clone() as string;
                _attached_file_path = attached_file_path.Clone() as string;
            }
            /// <summary>
            /// List form of the constructor that keeps at most two attachments; a null list throws.
            /// </summary>
            public MailContents(string from_address, List<string> to_address_list, string subject, string body, List<string> attached_file_path)
            {
                _from_address = from_address.Clone() as string;

                _to_address_list = new List<string>();
                foreach (var it in to_address_list)
                {
                    _to_address_list.Add(it.Clone() as string);
                }

                _subject = subject.Clone() as string;
                _body = body.Clone() as string;

                // Example: paths a, b, c give a and b, and c is ignored; one path gives a and an
                // empty second slot; an empty list gives two empty slots.
                if (attached_file_path.Count() >= 2)
                {
                    _attached_file_path = attached_file_path[0].Clone() as string;
                    _attached_file_path2 = attached_file_path[1].Clone() as string;
                }
                else if (attached_file_path.Count() >= 1)
                {
                    _attached_file_path = attached_file_path[0].Clone() as string;
                    _attached_file_path2 = string.Empty;
                }
                else
                {
                    _attached_file_path = string.Empty;
                    _attached_file_path2 = string.Empty;
                }
            }

            public string FromAddress
            {
                get { return _from_address; }
            }
            public List<string> ToAddressList
            {
                get { return _to_address_list; }
            }
            public string Subject
            {
                get { return _subject; }
            }
            public string Body
            {
                get { return _body; }
            }
            public string AttachedFilePath
            {
                get { return _attached_file_path; }
            }
            public string AttachedFilePath2
            {
                get { return _attached_file_path2; }
            }
        }

        /*
         * mail sender class
         */
        private class MailSender
        {
            /// <summary>
            /// Total number of connect-send-close attempts per message, counting the first attempt,
            /// not extra retries after it.
            /// </summary>
            private const int SEND_RETRY_MAX = 4;

            private string _server_host_name;
            private int _server_port_no;
            /// <summary>
            /// Holds the TKMP client only between connect and close; close sets it back to null,
            /// and each attempt builds a new one.
            /// </summary>
            private TKMP.Net.SmtpClient _smtp_client;

            public MailSender(string serve_host_name, int server_port_no)
            {
                _server_host_name = serve_host_name;
                _server_port_no = server_port_no;
                _smtp_client = null;
            }
            /// <summary>
            /// Makes up to SEND_RETRY_MAX attempts of connect, send and close, stopping as soon as
            /// one attempt completes all three steps. result holds the error of the latest failed
            /// step and is reset to Success by a full attempt. Example: attempt 1 cannot connect
            /// (FailedToConnectSmtpServer), attempt 2 succeeds, and Success is returned after two
            /// attempts. If all four attempts fail, the error from the fourth is returned.
            /// </summary>
            public ErrorId Send(MailContents mail_contents)
            {
                var result = ErrorId.Success;

                var success = false;
                for (int i = 0; (i < SEND_RETRY_MAX) && (!success); i++)
                {
                    success = connect(_server_host_name, _server_port_no);
                    if (!success)
                    {
                        result = ErrorId.FailedToConnectSmtpServer;
                        Logger.Instance.WriteWarningTrace("Failed To Connect SmtpServer", ErrorId.FailedToConnectSmtpServer);
                        continue;
                    }

                    success = send(mail_contents);
                    if (!success)
                    {
                        // The half-used connection is closed before the next attempt; its own
                        // result is ignored because the send failure is what gets reported.
                        close();
                        result = ErrorId.FailedToSendMail;
                        Logger.Instance.WriteWarningTrace("Failed To send SmtpServer", ErrorId.FailedToSendMail);
                        continue;
                    }

                    // A failed close also counts as a failed attempt, so the loop goes round again
                    // and the next attempt connects and sends the message again.
                    success = close();
                    if (!success)
                    {
                        result = ErrorId.FailedToSendMail;
                        Logger.Instance.WriteWarningTrace("Failed To close SmtpServer", ErrorId.FailedToSendMail);
                        continue;
                    }

                    result = ErrorId.Success;
                }

                return result;
            }
            /// <summary>
            /// Public entry for releasing the connection, used by SmtpClient.Dispose; it discards
            /// whether the close succeeded.
            /// </summary>
            public void Close()
            {
                close();
            }

            /// <summary>
            /// Builds an unauthenticated TKMP client. Subclasses override this to add a logon. Any
            /// exception from the constructor is swallowed and gives null, which connect then
            /// reports as a failure.
            /// </summary>
            protected virtual TKMP.Net.SmtpClient createSmtpClient(string server_host_name, int server_port_no)
            {
                TKMP.Net.SmtpClient client = null;

                try
                {
                    client = new TKMP.Net.SmtpClient(server_host_name,
                                                    server_port_no);
                }
                catch
                {
                }

                return client;
            }

            private bool connect(string server_host_name, int server_port_no)
            {
                var success = true;

                // A new client is created on every attempt, replacing any earlier reference.
                _smtp_client = createSmtpClient(server_host_name, server_port_no);

                // If createSmtpClient returned null, the Connect call throws and the catch turns
                // it into false, so creation errors and connection errors both end up as
                // FailedToConnectSmtpServer.
                try
                {
                    if (!_smtp_client.Connect())
                    {
                        success = false;
                    }
                }
                catch { success = false; }

                return success;
            }

            /// <summary>
            /// Builds the MIME message from the snapshot and hands it to the open client; any
            /// exception while building or sending becomes false. With no client it returns false
            /// before building anything.
            /// </summary>
            private bool send(MailContents mail_contents)
            {
                var success = true;

                if (_smtp_client == null) return false;

                try
                {
                    //mail write
                    var mail_writer = new TKMP.Writer.MailWriter();
                    // The envelope sender and recipients are set separately from the From and To
                    // headers. The To header lists all recipients joined by commas; for example,
                    // a@x and b@y give "a@x,b@y".
                    mail_writer.FromAddress = mail_contents.FromAddress;
                    mail_writer.Headers.Add("From", mail_contents.FromAddress);
                    mail_writer.Headers.Add("To", String.Join(",", mail_contents.ToAddressList.ToArray()));
                    mail_writer.Headers.Add("Subject", mail_contents.Subject);
                    foreach (var it in mail_contents.ToAddressList)
                    {
                        mail_writer.ToAddressList.Add(it);
                    }
                    var text_part = new TKMP.Writer.TextPart(mail_contents.Body);
                    // There are four cases, chosen by which attachment slots are non-empty. No
                    // attachment gives a plain text part. Either slot alone gives a multipart of
                    // the text plus that file. Both slots give the text plus both files in slot
                    // order. Null and empty count the same here.
                    if (String.IsNullOrEmpty(mail_contents.AttachedFilePath) && String.IsNullOrEmpty(mail_contents.AttachedFilePath2))
                    {
                        mail_writer.MainPart = text_part;
                    }
                    else if (!String.IsNullOrEmpty(mail_contents.AttachedFilePath) && String.IsNullOrEmpty(mail_contents.AttachedFilePath2))
                    {
                        var file_part = new TKMP.Writer.FilePart(mail_contents.AttachedFilePath);
                        mail_writer.MainPart = new TKMP.Writer.MultiPart(new TKMP.Writer.IPart[] { text_part, file_part });
                    }
                    else if (String.IsNullOrEmpty(mail_contents.AttachedFilePath) && !String.IsNullOrEmpty(mail_contents.AttachedFilePath2))
                    {
                        var file_part = new TKMP.Writer.FilePart(mail_contents.AttachedFilePath2);
                        mail_writer.MainPart = new TKMP.Writer.MultiPart(new TKMP.Writer.IPart[] { text_part, file_part });
                    }
                    else
                    {
                        var file_part1 = new TKMP.Writer.FilePart(mail_contents.AttachedFilePath);
                        var file_part2 = new TKMP.Writer.FilePart(mail_contents.AttachedFilePath2);
                        mail_writer.MainPart = new TKMP.Writer.MultiPart(new TKMP.Writer.IPart[] { text_part, file_part1, file_part2 });
                    }

                    //mail send
                    _smtp_client.SendMail(mail_writer);
                }
                catch
                {
                    success = false;
                }

                return success;
            }
            /// <summary>
            /// Closes and forgets the client when one exists, and reports success when there is
            /// none. If Close throws, the reference is kept and false is returned.
            /// </summary>
            private bool close()
            {
                var success = true;

                if (_smtp_client != null)
                {
                    try
                    {
                        _smtp_client.Close();

                        _smtp_client = null;
                    }
                    catch
                    {
                        success = false;
                    }
                }

                return success;
            }
        }

        /*
         * mail sender class with SMTP authentication -> this is base class
         */
        private class MailSenderWithSmtpAuth : MailSender
        {
            /// <summary>
            /// Credentials are stored here and read each time createSmtpClient builds a new client;
            /// the base class never sees them.
            /// </summary>
            private string _user_id;
            private string _password;

            public MailSenderWithSmtpAuth(string server_host_name, int server_port_no, string user_id, string password)
                : base(server_host_name, server_port_no)
            {
                _user_id = user_id;
                _password = password;
            }

            /// <summary>
            /// Hook for subclasses to supply the TKMP logon object. This base version returns null,
            /// which is passed to the TKMP client as its logon.
            /// </summary>
            protected virtual TKMP.Net.ISmtpLogon createLogon(string user_id, string password)
            {
                return null;
            }

            /// <summary>
            /// Same as the base client creation, but with the logon from createLogon. An exception
            /// is swallowed and gives null, and connect then reports a failed connection.
            /// </summary>
            protected override TKMP.Net.SmtpClient createSmtpClient(string server_host_name, int server_port_no)
            {
                TKMP.Net.SmtpClient client = null;

                try
                {
                    client = new TKMP.Net.SmtpClient(server_host_name,
                                                    server_port_no,
                                                    createLogon(_user_id, _password));
                }
                catch
                {
                }

                return client;
            }
        }

        /*
         * mail sender class with "AUTH LOGIN"
         */
        private class MailSenderWithSmtpAuthLogin : MailSenderWithSmtpAuth
        {
            public MailSenderWithSmtpAuthLogin(string server_host_name, int server_port_no, string user_id, string password)
                : base(server_host_name, server_port_no, user_id, password)
            {
            }

            /// <summary>
            /// Builds an AUTH LOGIN logon from the stored credentials. A constructor exception
            /// yields null, which is passed on as the client's logon.
            /// </summary>
            protected override TKMP.Net.ISmtpLogon createLogon(string user_id, string password)
            {
                TKMP.Net.ISmtpLogon logon = null;

                try
                {
                    logon = new TKMP.Net.AuthLogin(user_id,
                                                password);
                }
                catch
                {
                }

                return logon;
            }
        }

        /*
         * mail sender class with "AUTH PLAIN"
         */
        private class MailSenderWithSmtpAuthPlain : MailSenderWithSmtpAuth
        {
            public MailSenderWithSmtpAuthPlain(string server_host_name, int server_port_no, string user_id, string password)
                : base(server_host_name, server_port_no, user_id, password)
            {
            }

            /// <summary>
            /// Builds an AUTH PLAIN logon; a constructor exception yields null in the same way.
            /// </summary>
            protected override TKMP.Net.ISmtpLogon createLogon(string user_id, string password)
            {
                TKMP.Net.ISmtpLogon logon = null;

                try
                {
                    logon = new TKMP.Net.AuthPlain(user_id,
                                                password);
                }
                catch
                {
                }

                return logon;
            }
        }

        /*
         * mail sender class with "AUTH CRAM-MD5"
         */
        private class MailSenderWithSmtpAuthCramMd5 : MailSenderWithSmtpAuth
        {
            public MailSenderWithSmtpAuthCramMd5(string server_host_name, int server_port_no, string user_id, string password)
                : base(server_host_name, server_port_no, user_id, password)
            {
            }

            /// <summary>
            /// Builds a CRAM-MD5 logon; a constructor exception yields null in the same way.
            /// </summary>
            protected override TKMP.Net.ISmtpLogon createLogon(string user_id, string password)
            {
                TKMP.Net.ISmtpLogon logon = null;

                try
                {
                    logon = new TKMP.Net.AuthCramMd5(user_id,
                                                        password);
                }
                catch
                {
                }

                return logon;
            }
        }

        /*
         * mail sender class with "POP before SMTP"
         */
        private class MailSenderWithPopBeforeSmtp : MailSender
        {
            /// <summary>
            /// The POP server details are used only to build the POP-before-SMTP logon; the SMTP
            /// host and port go to the base class as usual.
            /// </summary>
            private string _pop_server_host_name;
            private int _pop_server_port_no;
            private string _user_id;
            private string _password;

            public MailSenderWithPopBeforeSmtp(string smtp_server_host_name, int smtp_server_port_no,
                                                string pop_server_host_name, int pop_server_port_no,
                                                string user_id, string password)
                : base(smtp_server_host_name, smtp_server_port_no)
            {
                _pop_server_host_name = pop_server_host_name;
                _pop_server_port_no = pop_server_port_no;
                _user_id = user_id;
                _password = password;
            }

            /// <summary>
            /// Resolves the POP host through DNS and uses its first address for the POP logon, then
            /// builds the SMTP client with that logon. A failed lookup, an empty address list or a
            /// null POP host name throws. The exception is swallowed and the client stays null, so
            /// every attempt reports FailedToConnectSmtpServer.
            /// </summary>
            protected override TKMP.Net.SmtpClient createSmtpClient(string smtp_server_host_name, int smtp_server_port_no)
            {
                TKMP.Net.SmtpClient client = null;

                try
                {
                    var ip = Dns.GetHostEntry(_pop_server_host_name).AddressList.First();
                    var pop_before_smtp_logon = new TKMP.Net.PopBeforeSMTP(_user_id, _password, ip, _pop_server_port_no);

                    client = new TKMP.Net.SmtpClient(smtp_server_host_name, smtp_server_port_no, pop_before_smtp_logon);
                }
                catch
                {
                }

                return client;
            }
        }
        #endregion

        /// <summary>
        /// The sender is chosen once in the constructor and used for every send. The spool holds
        /// messages waiting for Flush, in the order they were added.
        /// </summary>
        private MailSender _mail_sender;
        private List<MailContents> _spool;

        /// <summary>
        /// No credentials are given: user and password are null and there is no POP server, so this
        /// form fits AuthenticationType.None.
        /// </summary>
        public SmtpClient(AuthenticationType auth_type, string smtp_server_host_name, int smtp_server_port_no)
            : this(auth_type, smtp_server_host_name, smtp_server_port_no, null, 0, null, null)
        {
        }
        /// <summary>
        /// No POP server is given: the host is null and the port is 0, so PopBeforeSmtp needs the
        /// full constructor to reach its server.
        /// </summary>
        public SmtpClient(AuthenticationType auth_type, string smtp_server_host_name, int smtp_server_port_no, string user_id, string password)
            : this(auth_type, smtp_server_host_name, smtp_server_port_no, null, 0, user_id, password)
        {
        }
        public SmtpClient(AuthenticationType auth_type,
                            string smtp_server_host_name, int smtp_server_port_no,
                            string pop_server_host_name, int pop_server_port_no,
                            string user_id, string password)
        {
            // Maps the enum to a sender subclass. None, and any value without its own case, gets
            // the plain unauthenticated sender. The POP arguments are used only by PopBeforeSmtp.
            switch (auth_type)
            {
                case AuthenticationType.SmtpLogin:  //SMTP認証 "AUTH LOGIN"
                    _mail_sender = new MailSenderWithSmtpAuthLogin(smtp_server_host_name,
                                                                    smtp_server_port_no,
                                                                    user_id,
                                                                    password);
                    break;
                case AuthenticationType.SmtpPlain:  //SMTP認証 "AUTH PLAIN"
                    _mail_sender = new MailSenderWithSmtpAuthPlain(smtp_server_host_name,
                                                                    smtp_server_port_no,
                                                                    user_id,
                                                                    password);
                    break;
                case AuthenticationType.SmtpCramMd5:  //SMTP認証 "AUTH CRAM-MD5"
                    _mail_sender = new MailSenderWithSmtpAuthCramMd5(smtp_server_host_name,
                                                                    smtp_server_port_no,
                                                                    user_id,
                                                                    password);
                    break;
                case AuthenticationType.PopBeforeSmtp:
                    _mail_sender = new MailSenderWithPopBeforeSmtp(smtp_server_host_name, smtp_server_port_no,
                                                                    pop_server_host_name, pop_server_port_no,
                                                                    user_id, password);
                    break;
                case AuthenticationType.None:       //SMTP認証なし
                default:
                    _mail_sender = new MailSender(smtp_server_host_name, smtp_server_port_no);
                    break;
            }
            _spool = new List<MailContents>();
        }
        /// <summary>
        /// The finalizer runs the same cleanup as Dispose.
        /// </summary>
        ~SmtpClient()
        {
            Dispose();
        }
        /// <summary>
        /// Closes any open connection and swallows errors, so calling it again does nothing
        /// harmful. Spooled messages are left unsent.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_mail_sender != null) _mail_sender.Close();
            }
            catch
            {
            }
        }
        //staple関連メソッド
        public ErrorId Spool(string from_address, string to_address, string subject, string body, string attached_file_path)
        {
            // Wraps the single recipient in a one-item list and delegates to the list overload.
            // Nothing is sent until Flush or a Send call.
            var to_address_list = new List<string>();
            to_address_list.Add(to_address);

            return Spool(from_address, to_address_list, subject, body, attached_file_path);
        }
        public ErrorId Spool2(string from_address, string to_address,
                                string subject, string body, List<string> attached_file_path)
        {
            // Same as Spool, but takes a list of attachments of which the first two are kept.
            var to_address_list = new List<string>();
            to_address_list.Add(to_address);

            return Spool2(from_address, to_address_list, subject, body, attached_file_path);
        }
        public ErrorId Spool(string from_address, List<string> to_address_list,
                                string subject, string body, string attached_file_path)
        {
            // Snapshots the message and appends it to the spool. It returns Success because no
            // network work happens here. Null arguments throw from the MailContents constructor
            // instead of returning an error.
            var mail_contents = new MailContents(from_address,
                                                to_address_list,
                                                subject,
                                                body,
                                                attached_file_path);

            _spool.Add(mail_contents);

            return ErrorId.Success;
        }
        public ErrorId Spool2(string from_address, List<string> to_address_list,
                                string subject, string body, List<string> attached_file_path)
        {
            // Same as Spool but uses the list form of MailContents, so a third or later attachment
            // is dropped at this point.
            var mail_contents = new MailContents(from_address,
                                                to_address_list,
                                                subject,
                                                body,
                                                attached_file_path);

            _spool.Add(mail_contents);

            return ErrorId.Success;
        }

        /// <summary>
        /// Sends spooled messages in order, each with its own retry loop, and stops at the first
        /// one that still fails. Example: with five messages spooled and the third failing, two are
        /// sent and removed, three remain, and the third message's error is returned. An empty
        /// spool returns Success without touching the network.
        /// </summary>
        public ErrorId Flush()
        {
            var result = ErrorId.Success;

            var sent_count = 0;
            foreach(var it in _spool)
            {
                result = _mail_sender.Send(it);
                if(result != ErrorId.Success)
                {
                    break;
                }
                sent_count++;
            }

            // Only the messages that were sent are removed. The failing message and the ones after
            // it stay spooled, so a later Flush sends them again.
            _spool.RemoveRange(0, sent_count);

            return result;
        }

        //concrete関連メソッド
        public ErrorId Send(string from_address, string to_address,
                                string subject, string body, string attached_file_path)
        {
            // One-recipient wrapper around the list overload.
            var to_address_list = new List<string>();
            to_address_list.Add(to_address);

            return Send(from_address, to_address_list, subject, body, attached_file_path);
        }
        public ErrorId Send2(string from_address, string to_address,
                                string subject, string body, List<string> attached_file_path)
        {
            // One-recipient wrapper around the list overload of Send2.
            var to_address_list = new List<string>();
            to_address_list.Add(to_address);

            return Send2(from_address, to_address_list, subject, body, attached_file_path);
        }
        public ErrorId Send(string from_address, List<string> to_address_list,
                                string subject, string body, string attached_file_path)
        {
            // The new message is built before the spool is flushed. If the flush fails, the
            // message is dropped, neither sent nor spooled, and the flush error is returned.
            var mail_contents = new MailContents(from_address,
                                                to_address_list,
                                                subject,
                                                body,
                                                attached_file_path);

            //メール送信前に、ステープルしているメールはすべて送信する
            var erorr_id = Flush();
            if(erorr_id != ErrorId.Success)
            {
                return erorr_id;
            }

            // Sent directly with its own retries, bypassing the spool, so it goes out after every
            // earlier spooled message.
            return _mail_sender.Send(mail_contents);
        }
        public ErrorId Send2(string from_address, List<string> to_address_list,
                                string subject, string body, List<string> attached_file_path)
        {
            // Same flow as Send, with the list form of MailContents keeping at most two
            // attachments.
            var mail_contents = new MailContents(from_address,
                                                to_address_list,
                                                subject,
                                                body,
                                                attached_file_path);

            //メール送信前に、ステープルしているメールはすべて送信する
            var erorr_id = Flush();
            if (erorr_id != ErrorId.Success)
            {
                return erorr_id;
            }

            return _mail_sender.Send(mail_contents);
        }
    }
}
