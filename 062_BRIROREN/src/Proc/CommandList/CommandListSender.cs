using System;
using System.Threading;
using BRIROREN.Data;
using BRIROREN.Proc.OrderCommand;

namespace BRIROREN.Proc.CommandList
{
    /// <summary>
    /// Sends a saved command list to one projector over NTControl row by row: an "Interval" row
    /// waits its seconds, any other row is sent and its result reported with the reply.
    /// </summary>
    public class CommandListSender
    {
        private const string COMMAND_INTERVAL = "Interval";

        public class OnceEventArgs : EventArgs
        {
            public enum Results
            {
                SendSucceed,
                ConnectFailed,
                SendFailed,
                RecvTimeout,
                // Names the command-list screen uses for the same results.
                Success = SendSucceed,
                SessionCreateError = ConnectFailed,
                SocketWriteError = SendFailed,
                SocketReadError = RecvTimeout,
            }

            public OnceEventArgs(ClsProjectorInfo projInfo, int sendListNo, string sendCommand, Results result, string recvInfo)
            {
                ProjInfo = projInfo;
                SendListNo = sendListNo;
                SendCommand = sendCommand;
                Result = result;
                RecvInfo = recvInfo ?? string.Empty;
            }

            public ClsProjectorInfo ProjInfo { get; private set; }

            /// <summary>Row of the list being sent.</summary>
            public int SendListNo { get; private set; }

            public string SendCommand { get; private set; }

            public Results Result { get; private set; }

            public string RecvInfo { get; private set; }
        }

        private readonly CommandListSenderData _data;

        public event EventHandler<OnceEventArgs> StartOnce = (o, e) => { };
        public event EventHandler<OnceEventArgs> DoneOnce = (o, e) => { };
        public event EventHandler<OnceEventArgs> SendCommandListNo = (o, e) => { };

        public CommandListSender(CommandListSenderData data)
        {
            _data = data;
        }

        public void Execute()
        {
            StartOnce(this, new OnceEventArgs(_data.ProjInfo, 0, string.Empty, OnceEventArgs.Results.SendSucceed, string.Empty));

            bool isSuccess = true;
            foreach (OneCommandListSetting oneSetting in _data.Setting.SettingList)
            {
                if (!oneSetting.IsValid || oneSetting.InputCommand == null)
                {
                    continue;
                }
                for (int row = 0; row < oneSetting.InputCommand.Count; row++)
                {
                    ClsCommandListInfo input = oneSetting.InputCommand[row];
                    SendCommandListNo(this, new OnceEventArgs(_data.ProjInfo, row, input.Command, OnceEventArgs.Results.SendSucceed, string.Empty));
                    if (input.Command == COMMAND_INTERVAL)
                    {
                        int seconds;
                        if (int.TryParse(input.Interval, out seconds) && 0 < seconds)
                        {
                            Thread.Sleep(TimeSpan.FromSeconds(seconds));
                        }
                        continue;
                    }
                    string command = oneSetting.NTControlSendCommand != null && row < oneSetting.NTControlSendCommand.Count
                        ? oneSetting.NTControlSendCommand[row].Command : null;
                    if (string.IsNullOrEmpty(command))
                    {
                        continue;
                    }
                    string recv = string.Empty;
                    OnceEventArgs.Results result = (OnceEventArgs.Results)(int)OrderCommandSender.Send(_data.ProjInfo, command, oneSetting.BinType, ref recv);
                    isSuccess &= result == OnceEventArgs.Results.SendSucceed;
                    DoneOnce(this, new OnceEventArgs(_data.ProjInfo, row, input.Command, result, recv));
                }
            }
            _data.IsSuccess = isSuccess;
        }
    }
}
