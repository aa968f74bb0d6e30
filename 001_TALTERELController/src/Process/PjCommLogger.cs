using System;
using System.Collections.Generic;
using System.Text;
using Privatra.Comm.Projector;
using TALTEREL.Controller.Process.DigitalLinkCommunicate;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process
{
    /// <summary>
    /// 機器通信の診断ログ(トレース出力)
    /// </summary>
    internal static class PjCommLogger
    {
        /// <summary>処理ログの種別</summary>
        public enum ProcessLogType
        {
            /// <summary>処理開始</summary>
            Started,
            /// <summary>処理終了</summary>
            Finished,
        }

        /// <summary>
        /// 機器通信処理の開始/終了を出力する
        /// </summary>
        public static void WritePjCommunicateProcessLog(PjCommunicateProcessBase process, ProcessLogType type)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.AppendFormat("{0} {1} ({2})", process.GetType().Name, type, process.ProcessType);
                builder.AppendFormat(" Device: {0} [{1}] {2}", process.Projector.Name, process.Projector.IpAddress, process.Projector.Id);
                if (ProcessLogType.Finished == type)
                {
                    builder.AppendFormat(" Result: {0}", process.Result);
                }
                SystemManager.Instance.DebugLog(builder.ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// DIGITAL LINK スイッチャー通信処理の開始/終了を出力する
        /// </summary>
        public static void WriteDigitalLinkCommunicateProcessLog(DigitalLinkSwitcherCommunicateProcessBase process, ProcessLogType type)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.AppendFormat("{0} {1} ({2})", process.GetType().Name, type, process.ProcessType);
                builder.AppendFormat(" DigitalLink: {0} [{1}]", process.DigitalLinkSwithcer.Id, process.DigitalLinkSwithcer.IpAddress);
                if (ProcessLogType.Finished == type)
                {
                    builder.AppendFormat(" Result: {0}", process.Result);
                }
                SystemManager.Instance.DebugLog(builder.ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// 機器へ送信したコマンドとその結果を出力する
        /// </summary>
        public static void WritePjCommunicateLog(DeviceInfoBase device, CommResult result, List<CommandBase> commands)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.AppendFormat("Communicate Device: {0} [{1}] Result: {2}", device.Name, device.IpAddress, result);
                foreach (CommandBase command in commands)
                {
                    builder.AppendLine();
                    builder.AppendFormat("  {0}", command != null ? command.GetType().Name : "(null)");
                }
                SystemManager.Instance.DebugLog(builder.ToString());
            }
            catch
            {
            }
        }
    }
}
