using System;
using System.Threading;
using BRIROREN.Data;
using ValroLor;

namespace BRIROREN.Proc.OrderCommand
{
    /// <summary>
    /// Sends the order commands of one setting to one projector over NTControl, each after its
    /// wait time, and reports the start and each command's result with the projector's reply.
    /// </summary>
    public class OrderCommandSender
    {
        public class OnceEventArgs : EventArgs
        {
            public enum Results
            {
                SendSucceed,
                ConnectFailed,
                SendFailed,
                RecvTimeout,
                NotSupported,
                Cancel,
                // Names the screens use for the same results.
                Complete = SendSucceed,
                Lighting = SendSucceed,
                ProjectorNotFound = ConnectFailed,
                Error = SendFailed,
                Unsupported = NotSupported,
            }

            public OnceEventArgs(ClsProjectorInfo projInfo, OneOrderCommandSetting oneSetting, Results result, string recvInfo)
            {
                ProjInfo = projInfo;
                OneSetting = oneSetting;
                Result = result;
                RecvInfo = recvInfo ?? string.Empty;
            }

            public ClsProjectorInfo ProjInfo { get; private set; }

            public OneOrderCommandSetting OneSetting { get; private set; }

            public Results Result { get; private set; }

            public string RecvInfo { get; private set; }
        }

        private readonly OrderCommandSenderData _data;

        public event EventHandler<OnceEventArgs> StartOnce = (o, e) => { };
        public event EventHandler<OnceEventArgs> DoneOnce = (o, e) => { };

        public OrderCommandSender(OrderCommandSenderData data)
        {
            _data = data;
        }

        public void Execute()
        {
            StartOnce(this, new OnceEventArgs(_data.ProjInfo, null, OnceEventArgs.Results.SendSucceed, string.Empty));

            bool isSuccess = true;
            foreach (OneOrderCommandSetting oneSetting in _data.Setting.SettingList)
            {
                if (!oneSetting.IsValid)
                {
                    continue;
                }
                if (TimeSpan.Zero < oneSetting.WaitTime)
                {
                    Thread.Sleep(oneSetting.WaitTime);
                }
                string recv = string.Empty;
                OnceEventArgs.Results result = Send(_data.ProjInfo, oneSetting.NTControlSendCommand, oneSetting.BinType, ref recv);
                isSuccess &= result == OnceEventArgs.Results.SendSucceed;
                DoneOnce(this, new OnceEventArgs(_data.ProjInfo, oneSetting, result, recv));
            }
            _data.IsSuccess = isSuccess;
        }

        /// <summary>
        /// One NTControl command; a binary command gets no text reply.
        /// </summary>
        internal static OnceEventArgs.Results Send(ClsProjectorInfo projInfo, string command, bool binType, ref string recv)
        {
            if (string.IsNullOrEmpty(command))
            {
                return OnceEventArgs.Results.SendFailed;
            }
            ClsBRIRORENCommand sender = ClsBRIRORENCommand.GetInstance();
            int ret = binType
                ? sender.SendNTControlOrderCommand(projInfo, command, true, 0)
                : sender.GetNTControlOrderCommand(projInfo, command, ref recv, false);
            switch (ret)
            {
                case ClsNTControlErrorCode.SUCCESS:
                    return OnceEventArgs.Results.SendSucceed;
                case ClsNTControlErrorCode.ERROR_EXCEPTION:
                    return OnceEventArgs.Results.ConnectFailed;
                default:
                    return OnceEventArgs.Results.SendFailed;
            }
        }
    }
}
