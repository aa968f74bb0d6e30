using System;
using System.Collections.Generic;
using BRIROREN.Proc.TelopProcess.Actor;
using BRIROREN.Proc.TelopProcess.Data;
using TelopDataManager;

namespace BRIROREN.Proc.TelopProcess
{
    /// <summary>
    /// テロップ送出プロセス: 表示機ごとにログイン、配信ファイルの送信、ログアウトを行う
    /// </summary>
    public class SendTelopProcess : TelopProcessBase
    {
        /// <summary>テロップ送出１件完了通知</summary>
        public class SendTelopEventArgs : OneScheduleEventArgsBase
        {
            private CreateTelopDeliveryInfoArgs _args = new CreateTelopDeliveryInfoArgs();
            public CreateTelopDeliveryInfoArgs Args
            {
                get { return _args; }
                set { _args = value; }
            }

            public SendTelopEventArgs(ClsProjectorInfo pjInfo)
                : base(pjInfo)
            {
            }
        }

        public event EventHandler<SendTelopEventArgs> OneSceduleDone = delegate { };

        public SendTelopProcess()
        {
        }

        protected override TelopExecuteData CreateTelopExecuteData(ClsProjectorInfo pjInfo, object obj)
        {
            return CreateTelopExecuteData2(pjInfo, (TelopDeliveryInfoList)obj);
        }

        protected override TelopExecuteData CreateTelopExecuteData2(ClsProjectorInfo pjInfo, TelopDeliveryInfoList infolist)
        {
            TelopExecuteData exeData = new TelopExecuteData(pjInfo);
            exeData.ExeActorDataList = createActorData(exeData.IpAddress, exeData.UserId, exeData.Password, infolist);
            return exeData;
        }

        protected override void OnOneScheduleDone(ClsProjectorInfo pjInfo, TelopExecuteActorDataBase actorData)
        {
            SendTelopEventArgs e = new SendTelopEventArgs(pjInfo);
            e.ExecuteResult = actorData.OneScheduleResult;
            e.ErrorProcMsg = actorData.ErrorProcMsg;
            e.TelopCommResult = actorData.TelopCommResult;
            e.TelopErrorDetail = actorData.TelopErrorDetail;
            TelopExecuteSendContentActorData sendData = actorData as TelopExecuteSendContentActorData;
            if (sendData != null)
            {
                e.Args = sendData.Args;
            }
            OneSceduleDone(this, e);
        }

        /// <summary>
        /// ログイン、ファイルごとのデータ送信、ログアウトの順のアクター列を作る。
        /// 配信ファイルが無ければアクターは作らない（送出前チェックで未実行になる）。
        /// </summary>
        private List<TelopExecuteActorDataBase> createActorData(string ip, string userName, string password, TelopDeliveryInfoList info)
        {
            List<TelopExecuteActorDataBase> list = new List<TelopExecuteActorDataBase>();
            if (info == null || info.Count == 0)
            {
                return list;
            }

            TelopExecuteSendContentActorData item = new TelopExecuteSendContentActorData(ip, userName, password);
            item.Args.IpAddress = ip;
            item.Args.Info = info;
            item.ActorList.Add(new TelopLoginActor(info));
            foreach (TelopFileInfo fileInfo in info)
            {
                item.ActorList.Add(new TelopSendDataActor(fileInfo.FilePath));
            }
            item.ActorList.Add(new TelopLogoutActor());
            list.Add(item);
            return list;
        }
    }
}
