using System;
using System.IO;
using System.Xml.Linq;
using VelraTro;
using Xunit;

namespace RennoTo.Tests
{
    /// <summary>061: the watchdog reads RennoTo's settings and upload log in their fixed place.</summary>
    [Collection("Gateway")]
    public class VelraTroTests
    {
        private sealed class Watchdog : CommunicationWatchdog
        {
            public void Run() => Execute();
        }

        private static readonly string RmPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Lorvolin\IXRITEC IoT Software Gateway\Rm");

        [Fact]
        public void StaleUploadLog_IsNoticedAndARestartIsAsked()
        {
            string configPath = Path.Combine(RmPath, @"Config\RennoToConfig.xml");
            string logPath = Path.Combine(RmPath, @"Log\dataUploadLog", $"UploadLog_{DateTime.Now:yyyyMMdd}.log");
            byte[] oldConfig = File.Exists(configPath) ? File.ReadAllBytes(configPath) : null;
            byte[] oldLog = File.Exists(logPath) ? File.ReadAllBytes(logPath) : null;
            try
            {
                GatewayFixture.WriteConfig(configPath, 443);
                Directory.CreateDirectory(Path.GetDirectoryName(logPath));
                DateTime last = DateTime.Now.AddHours(-2);
                File.WriteAllText(logPath, $"{last:yyyy/MM/dd HH:mm:ss} [InitialSend: 200 OK]{Environment.NewLine}");

                var watchdog = new Watchdog();
                bool restartAsked = false;
                watchdog.RmServiceAbnormalDetected += (s, e) => restartAsked = true;
                watchdog.Run();

                Assert.True(restartAsked);
                string lastLine = File.ReadAllLines(logPath)[1];
                Assert.Contains("[VelraTro] UploadLog_", lastLine);
                Assert.Contains($"not updated for 1h (last update: {last:yyyy/MM/dd HH:mm:ss})", lastLine);
            }
            finally
            {
                Restore(configPath, oldConfig);
                Restore(logPath, oldLog);
            }
        }

        [Fact]
        public void StaleLogOfAnEarlierDay_WithNoLogForToday_AsksARestart()
        {
            string configPath = Path.Combine(RmPath, @"Config\RennoToConfig.xml");
            string todayPath = Path.Combine(RmPath, @"Log\dataUploadLog", $"UploadLog_{DateTime.Now:yyyyMMdd}.log");
            string yesterdayPath = Path.Combine(RmPath, @"Log\dataUploadLog", $"UploadLog_{DateTime.Now.AddDays(-1):yyyyMMdd}.log");
            byte[] oldConfig = File.Exists(configPath) ? File.ReadAllBytes(configPath) : null;
            byte[] oldToday = File.Exists(todayPath) ? File.ReadAllBytes(todayPath) : null;
            byte[] oldYesterday = File.Exists(yesterdayPath) ? File.ReadAllBytes(yesterdayPath) : null;
            try
            {
                GatewayFixture.WriteConfig(configPath, 443);
                Directory.CreateDirectory(Path.GetDirectoryName(yesterdayPath));
                File.Delete(todayPath);
                // Uploads stopped on the day before, and no upload has opened today's log.
                DateTime last = DateTime.Today.AddHours(-2);
                File.WriteAllText(yesterdayPath, $"{last:yyyy/MM/dd HH:mm:ss} [InitialSend: 200 OK]{Environment.NewLine}");

                var watchdog = new Watchdog();
                bool restartAsked = false;
                watchdog.RmServiceAbnormalDetected += (s, e) => restartAsked = true;
                watchdog.Run();

                Assert.True(restartAsked);
            }
            finally
            {
                Restore(configPath, oldConfig);
                Restore(todayPath, oldToday);
                Restore(yesterdayPath, oldYesterday);
            }
        }

        private static void Restore(string path, byte[] content)
        {
            if (content == null)
            {
                File.Delete(path);
            }
            else
            {
                File.WriteAllBytes(path, content);
            }
        }
    }
}
