using System;
using System.Diagnostics;

namespace TALTEREL.Controller
{
    /// <summary>
    /// Windows ファイアウォールの受信規則を登録/削除する(netsh advfirewall)
    /// 失敗は記録するだけで、呼び出し側の処理は続ける。
    /// </summary>
    internal static class FirewallSetter
    {
        private const int TIMEOUT_MILLISECONDS = 30000;

        /// <summary>
        /// 受信を許可する規則を登録する
        /// </summary>
        /// <param name="ruleName">規則名</param>
        /// <param name="port">ポート番号</param>
        /// <param name="protocol">プロトコル("UDP"/"TCP")</param>
        public static bool AddFirewall(string ruleName, int port, string protocol)
        {
            return runNetsh(string.Format("advfirewall firewall add rule name=\"{0}\" dir=in action=allow protocol={1} localport={2}",
                ruleName, protocol, port));
        }

        /// <summary>
        /// 規則を削除する
        /// </summary>
        /// <param name="ruleName">規則名</param>
        public static bool DeleteFirewall(string ruleName)
        {
            return runNetsh(string.Format("advfirewall firewall delete rule name=\"{0}\"", ruleName));
        }

        private static bool runNetsh(string arguments)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo("netsh", arguments)
                {
                    CreateNoWindow = true,
                    UseShellExecute = false,
                };
                using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(info))
                {
                    if (!process.WaitForExit(TIMEOUT_MILLISECONDS))
                    {
                        process.Kill();
                        return false;
                    }
                    return process.ExitCode == 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace("Failed to set firewall. (netsh " + arguments + ")", ex);
                return false;
            }
        }
    }
}
