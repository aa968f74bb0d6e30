using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Controller.Tests
{
    /// <summary>
    /// A small SMTP server on 127.0.0.1 for the tests: takes EHLO/HELO, AUTH PLAIN/LOGIN, MAIL, RCPT,
    /// DATA, RSET, NOOP and QUIT, and keeps each message it receives.
    /// </summary>
    public sealed class SmtpTestServer : IDisposable
    {
        public sealed class Message
        {
            public string From;
            public List<string> To = new List<string>();
            public string Data;
            public string AuthMechanism;
            public string AuthUser;
            public string AuthPassword;
        }

        private readonly TcpListener _listener;
        private readonly Thread _thread;
        private volatile bool _running = true;
        private readonly List<Message> _messages = new List<Message>();

        public SmtpTestServer()
        {
            _listener = new TcpListener(IPAddress.Loopback, 0);
            _listener.Start();
            _thread = new Thread(acceptLoop) { IsBackground = true, Name = "SmtpTestServer" };
            _thread.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        public List<Message> Messages
        {
            get { lock (_messages) { return new List<Message>(_messages); } }
        }

        /// <summary>Waits until at least count messages arrived (or the timeout passed).</summary>
        public List<Message> WaitFor(int count, int timeoutMilliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMilliseconds);
            while (DateTime.Now < end)
            {
                lock (_messages)
                {
                    if (_messages.Count >= count)
                    {
                        return new List<Message>(_messages);
                    }
                }
                Thread.Sleep(50);
            }
            return Messages;
        }

        private void acceptLoop()
        {
            while (_running)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch
                {
                    return;
                }
                new Thread(() => serve(client)) { IsBackground = true }.Start();
            }
        }

        private void serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                var current = new Message();
                writer.WriteLine("220 localhost test SMTP");
                string line;
                try
                {
                    while ((line = reader.ReadLine()) != null)
                    {
                        string upper = line.ToUpperInvariant();
                        if (upper.StartsWith("EHLO"))
                        {
                            writer.WriteLine("250-localhost");
                            writer.WriteLine("250-AUTH PLAIN LOGIN");
                            writer.WriteLine("250 8BITMIME");
                        }
                        else if (upper.StartsWith("HELO"))
                        {
                            writer.WriteLine("250 localhost");
                        }
                        else if (upper.StartsWith("AUTH PLAIN"))
                        {
                            string payload = line.Length > 11 ? line.Substring(11).Trim() : null;
                            if (string.IsNullOrEmpty(payload))
                            {
                                writer.WriteLine("334 ");
                                payload = reader.ReadLine();
                            }
                            string[] parts = Encoding.UTF8.GetString(Convert.FromBase64String(payload)).Split('\0');
                            current.AuthMechanism = "PLAIN";
                            current.AuthUser = parts.Length > 1 ? parts[1] : null;
                            current.AuthPassword = parts.Length > 2 ? parts[2] : null;
                            writer.WriteLine("235 2.7.0 Authentication successful");
                        }
                        else if (upper.StartsWith("AUTH LOGIN"))
                        {
                            string user;
                            string rest = line.Length > 10 ? line.Substring(10).Trim() : null;
                            if (string.IsNullOrEmpty(rest))
                            {
                                writer.WriteLine("334 " + Convert.ToBase64String(Encoding.ASCII.GetBytes("Username:")));
                                user = reader.ReadLine();
                            }
                            else
                            {
                                user = rest;
                            }
                            writer.WriteLine("334 " + Convert.ToBase64String(Encoding.ASCII.GetBytes("Password:")));
                            string password = reader.ReadLine();
                            current.AuthMechanism = "LOGIN";
                            current.AuthUser = Encoding.UTF8.GetString(Convert.FromBase64String(user));
                            current.AuthPassword = Encoding.UTF8.GetString(Convert.FromBase64String(password));
                            writer.WriteLine("235 2.7.0 Authentication successful");
                        }
                        else if (upper.StartsWith("MAIL FROM:"))
                        {
                            current.From = address(line.Substring(10));
                            writer.WriteLine("250 OK");
                        }
                        else if (upper.StartsWith("RCPT TO:"))
                        {
                            current.To.Add(address(line.Substring(8)));
                            writer.WriteLine("250 OK");
                        }
                        else if (upper == "DATA")
                        {
                            writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                            var data = new StringBuilder();
                            string dataLine;
                            while ((dataLine = reader.ReadLine()) != null && dataLine != ".")
                            {
                                data.Append(dataLine.StartsWith("..") ? dataLine.Substring(1) : dataLine).Append("\r\n");
                            }
                            current.Data = data.ToString();
                            lock (_messages)
                            {
                                _messages.Add(current);
                            }
                            string mechanism = current.AuthMechanism, user = current.AuthUser, password = current.AuthPassword;
                            current = new Message { AuthMechanism = mechanism, AuthUser = user, AuthPassword = password };
                            writer.WriteLine("250 OK queued");
                        }
                        else if (upper == "RSET" || upper == "NOOP")
                        {
                            writer.WriteLine("250 OK");
                        }
                        else if (upper == "QUIT")
                        {
                            writer.WriteLine("221 Bye");
                            return;
                        }
                        else
                        {
                            writer.WriteLine("502 Command not implemented");
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        private static string address(string value)
        {
            value = value.Trim();
            int start = value.IndexOf('<');
            int end = value.IndexOf('>');
            if (start >= 0 && end > start)
            {
                return value.Substring(start + 1, end - start - 1);
            }
            int space = value.IndexOf(' ');
            return space > 0 ? value.Substring(0, space) : value;
        }

        public void Dispose()
        {
            _running = false;
            _listener.Stop();
        }
    }
}
