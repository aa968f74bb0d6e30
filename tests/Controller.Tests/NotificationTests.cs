using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using TALTEREL;
using TALTEREL.Configuration;
using TALTEREL.Controller;
using TALTEREL.Controller.Notification;
using TALTEREL.ProjectorInformation;
using Xunit;

namespace Controller.Tests
{
    /// <summary>
    /// 001: an error that appears on a registered device is logged and notified: a mail to the
    /// SMTP server of the settings and an SNMP trap to the trap destination of the settings.
    /// </summary>
    [Collection("Controller")]
    public class NotificationTests : IDisposable
    {
        /// <summary>The trap destination: a loopback address of its own, so no other test's receiver shares the port.</summary>
        private const string TRAP_HOST = "127.0.0.9";

        private readonly ControllerFixture _fixture;

        public NotificationTests(ControllerFixture fixture)
        {
            _fixture = fixture;
            _fixture.ClearTree();
        }

        public void Dispose()
        {
            _fixture.ClearTree();
        }

        private static void configure(int smtpPort, bool enableMail, bool enableSnmp)
        {
            AdvanceWarningConfig config = ConfigManager.Instance.AdvanceWarningConfig;
            config.Mail.EnableMail = enableMail;
            config.Mail.FromAddress = "pjaw@example.com";
            config.Mail.ToAddressList = new List<MailConfig.MailAddress>
            {
                new MailConfig.MailAddress { UseAddress = true, Address = "admin@example.com" },
            };
            config.Mail.SmtpServer.ServerName = "127.0.0.1";
            config.Mail.SmtpServer.PortNumber = smtpPort;
            config.Mail.SmtpServer.AuthenticationType = SmtpAuthenticationType.None;
            config.Snmp.EnableSnmp = enableSnmp;
            config.Snmp.UseIpAddress = true;
            config.Snmp.IpAddress = TRAP_HOST;
            config.Snmp.CommunityName = "public";
            ConfigManager.Instance.AdvanceWarningConfig = config;
        }

        private static ProjectorInfo register(string ip)
        {
            var device = new ProjectorInfo(ip, "admin1", "simpass", string.Empty) { Name = "PJ-" + ip, ClientType = ClientSoftwareType.Ixritec };
            Assert.Equal(ErrorId.OK, ProjectorManager.Instance.AddInfo(ProjectorManager.Instance.ProjectorTree.Id, device));
            return device;
        }

        [Fact]
        public void AnErrorOnADevice_SendsAMailAndAnSnmpTrap()
        {
            using (var smtp = new SmtpTestServer())
            using (var trapReceiver = new UdpClient(new IPEndPoint(IPAddress.Parse(TRAP_HOST), 162)))
            {
                trapReceiver.Client.ReceiveTimeout = 10000;
                configure(smtp.Port, true, true);
                ProjectorInfo device = register("127.0.0.5");

                // The poll's result: the device now reports an error.
                device.Status.List = new List<ErrorStatus> { new ErrorStatus(ErrorType.Error, "DM01") };

                IPEndPoint from = null;
                byte[] trap = trapReceiver.Receive(ref from);
                Assert.Equal(0x30, trap[0]);
                Assert.Contains("public", System.Text.Encoding.ASCII.GetString(trap));

                var mail = Assert.Single(smtp.WaitFor(1, 10000));
                Assert.Equal("pjaw@example.com", mail.From);
                Assert.Equal(new[] { "admin@example.com" }, mail.To);
                Assert.Contains("IP address : 127.0.0.5", mail.Data);
                Assert.True(ProjectorManager.Instance.IsExistError);
                // The mail is kept in the device's mail history.
                Assert.Equal(ErrorId.Success, NotificationMailHistoryManager.Instance.GetTargetNotificationMailList(device, 0, 10, out List<NotificationMailContent> history));
                Assert.Single(history);
            }
        }

        [Fact]
        public void WithMailAndSnmpOff_AnErrorSendsNothing()
        {
            using (var smtp = new SmtpTestServer())
            using (var trapReceiver = new UdpClient(new IPEndPoint(IPAddress.Parse(TRAP_HOST), 162)))
            {
                trapReceiver.Client.ReceiveTimeout = 2000;
                configure(smtp.Port, false, false);
                ProjectorInfo device = register("127.0.0.6");

                device.Status.List = new List<ErrorStatus> { new ErrorStatus(ErrorType.Error, "DM01") };

                IPEndPoint from = null;
                Assert.Throws<SocketException>(() => trapReceiver.Receive(ref from));
                Assert.Empty(smtp.Messages);
            }
        }

        [Fact]
        public void AStatusRaisedAndClearedBeforeTheMerge_StaysInTheRecoveredList()
        {
            var device = new ProjectorInfo("127.0.0.250", "admin1", "simpass", string.Empty);
            var status = new ErrorStatus(ErrorType.Error, "DM01");
            DateTime raised = DateTime.Now;
            var queued = new NotificationItemList();
            queued.Items.Add(new NotificationItem(raised, device, new List<ErrorStatus> { status }, new List<ErrorStatus>(), null));
            queued.Items.Add(new NotificationItem(raised.AddSeconds(1), device, new List<ErrorStatus>(), new List<ErrorStatus> { status }, null));

            queued.MergeProjectorNotificationItem();

            NotificationItem merged = Assert.Single(queued.Items);
            Assert.Empty(merged.AddedStatusList);
            Assert.Contains(merged.RecoveredStatusList, recovered => recovered.Equals(status));
        }

        [Fact]
        public void TheCapacityWarningRun_RecordsEveryWarningAndKeepsTheOtherItemsQueued()
        {
            configure(25, false, false);
            // The notification queue the device tree's notifications go through.
            object manager = Activator.CreateInstance(typeof(ProjectorManager).Assembly.GetType("TALTEREL.Controller.Notification.NotificationManager"));
            Action<string> call = name => manager.GetType().GetMethod(name, Type.EmptyTypes).Invoke(manager, null);
            Action<NotificationItem> add = item => manager.GetType().GetMethod("Add").Invoke(manager, new object[] { item });
            var warned = new List<ProjectorInfo> { new ProjectorInfo("127.0.0.251", "admin1", "simpass", string.Empty), new ProjectorInfo("127.0.0.252", "admin1", "simpass", string.Empty) };
            var failed = new ProjectorInfo("127.0.0.253", "admin1", "simpass", string.Empty);
            failed.Status.List = new List<ErrorStatus> { new ErrorStatus(ErrorType.Error, "DM01") };
            foreach (ProjectorInfo device in warned)
            {
                add(new NotificationItem(DateTime.Now, device, new List<ErrorStatus>(), new List<ErrorStatus>(),
                    new TALTEREL.RemainingCapacityInfo.RemainingCapacityInfo("PC1", 1000000, 100000000, @"C:\Data", true)));
            }
            add(new NotificationItem(DateTime.Now, failed, failed.Status.List, new List<ErrorStatus>(), new TALTEREL.RemainingCapacityInfo.RemainingCapacityInfo()));

            // With mail off, each capacity warning is still kept in its device's mail history.
            call("ExecuteRemainigNotify");
            foreach (ProjectorInfo device in warned)
            {
                Assert.Equal(ErrorId.Success, NotificationMailHistoryManager.Instance.GetTargetNotificationMailList(device, 0, 10, out List<NotificationMailContent> history));
                Assert.Single(history);
            }
            // The error item is notified by the next run of the queue.
            call("Execute");
            Assert.Equal(ErrorId.Success, NotificationMailHistoryManager.Instance.GetTargetNotificationMailList(failed, 0, 10, out List<NotificationMailContent> errors));
            Assert.Single(errors);
        }
    }
}
