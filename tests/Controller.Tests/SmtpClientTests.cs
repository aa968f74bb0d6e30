using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using TALTEREL;
using Xunit;
using SmtpClient = TALTEREL.Smtp.SmtpClient;
using AuthenticationType = TALTEREL.Smtp.AuthenticationType;

namespace Controller.Tests
{
    /// <summary>009 TALTEREL.Smtp: mail to a local SMTP server.</summary>
    public class SmtpClientTests
    {
        [Fact]
        public void Send2_WithLogin_DeliversTextAndAttachmentsToEveryRecipient()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ctrl-smtp-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string file1 = Path.Combine(dir, "syslog1.txt");
            string file2 = Path.Combine(dir, "syslog2.txt");
            File.WriteAllText(file1, "first log");
            File.WriteAllText(file2, "second log");
            try
            {
                using (var server = new SmtpTestServer())
                using (var client = new SmtpClient(AuthenticationType.SmtpLogin, "127.0.0.1", server.Port, "mailuser", "secret"))
                {
                    ErrorId result = client.Send2("pjaw@example.com", new List<string> { "a@example.com", "b@example.com" },
                        "Projector error", "LAMP ERROR on PROJECTOR1", new List<string> { file1, file2 });

                    Assert.Equal(ErrorId.Success, result);
                    var message = Assert.Single(server.WaitFor(1, 5000));
                    Assert.Equal("LOGIN", message.AuthMechanism);
                    Assert.Equal("mailuser", message.AuthUser);
                    Assert.Equal("secret", message.AuthPassword);
                    Assert.Equal("pjaw@example.com", message.From);
                    Assert.Equal(new[] { "a@example.com", "b@example.com" }, message.To);
                    Assert.Contains("Subject: Projector error", message.Data);
                    Assert.Contains("LAMP ERROR on PROJECTOR1", message.Data);
                    Assert.Contains("syslog1.txt", message.Data);
                    Assert.Contains("syslog2.txt", message.Data);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void Spool_SendsNothingUntilFlush_ThenSendsInOrder()
        {
            using (var server = new SmtpTestServer())
            using (var client = new SmtpClient(AuthenticationType.None, "127.0.0.1", server.Port))
            {
                Assert.Equal(ErrorId.Success, client.Spool("pjaw@example.com", "a@example.com", "first", "1", string.Empty));
                Assert.Equal(ErrorId.Success, client.Spool("pjaw@example.com", "a@example.com", "second", "2", string.Empty));
                Assert.Empty(server.Messages);

                Assert.Equal(ErrorId.Success, client.Flush());

                var messages = server.WaitFor(2, 5000);
                Assert.Equal(2, messages.Count);
                Assert.Contains("Subject: first", messages[0].Data);
                Assert.Contains("Subject: second", messages[1].Data);
                Assert.Null(messages[0].AuthMechanism);
            }
        }

        [Fact]
        public void Send_ToAPortNobodyListensOn_ReportsConnectFailure()
        {
            int port;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            using (var client = new SmtpClient(AuthenticationType.None, "127.0.0.1", port))
            {
                Assert.Equal(ErrorId.FailedToConnectSmtpServer,
                    client.Send("pjaw@example.com", "a@example.com", "subject", "body", string.Empty));
            }
        }
    }
}
