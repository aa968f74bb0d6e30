/*
 * Public server side of one named pipe; constructing it starts the internal server at once.
 * Requests arrive from the internal server as SendData records. They are raised as OnReceiveOneway
 * on receive-only pipes, or as OnReceiveTwoway on request/reply pipes, where the returned array is
 * packed with type names into the reply. On send-only pipes, SendData hands a request to the
 * internal server, which writes it to the next client that connects. Name is converted by value to
 * PipeManager.Name, so its first eleven members must keep that enum's order.
 */
using System;

namespace NamedPipe.Server
{
    public class PipeServer
    {
        public enum Name
        {
            ToPJAWService2,
            ToRennoTo2,
            ToIxritecBriroren1,
            SetDatabase,
            GetDatabase,
            NotificateDB,
            ToIxritec1,
            ToIxritecScheduler2,
            ToRennoTo1,
            ToPJAWDatabaseMonitor1,
            ToPJAWServiceAppComm2,

            // The names the servers use, on the pipes their clients call.
            DatabaseSet = SetDatabase,
            Database = GetDatabase,
            DatabaseCmuComm = NotificateDB,
            HeartBeat = ToPJAWDatabaseMonitor1,
            PushNotificationReceiver = ToIxritec1,
            IXRITECScheduler = ToIxritecScheduler2,
            Communicator_NotiCheck_Server = ToRennoTo1,
            Communicator_ConnectStatus_Server = ToIxritecBriroren1,
            Communicator_ConnectStatus_Reciever = ToRennoTo2,
            AWS_REQUEST_PIPENAME = ToPJAWService2,
            AwsAppCommReciever = ToPJAWServiceAppComm2,
        };

        /// <summary>
        /// If several handlers subscribe, only the last one's array reaches the reply, since a
        /// multicast delegate returns the last result.
        /// </summary>
        public delegate object[] ReceiveEventHandler(string methodName, object[] reqData);
        public event Action<string, object[]>? OnReceiveOneway;
        public event ReceiveEventHandler? OnReceiveTwoway;

        private PipeServerInternal _server;

        /// <summary>
        /// maxConnections is clamped to 1 to 10; on receiving pipes it is also the number of
        /// listeners kept waiting.
        /// </summary>
        public PipeServer(Name name, int maxConnections = 1)
        {
            this._server = new PipeServerInternal((Common.PipeManager.Name)name, maxConnections);
            this._server.OnReceiveOneway += RecieveOneway;
            this._server.OnReceiveTwoway += RecieveTwoway;

        }

        public void StopServer()
        {

            _server?.StopServer();
        }


        internal void RecieveOneway(Data.SendData reqData)
        {
            OnReceiveOneway?.Invoke(reqData.MethodName, reqData.Value);
        }
        /// <summary>
        /// An exception thrown while handling the request is returned as Message with no values,
        /// and the client gets it as SendData's return string.
        /// </summary>
        internal Data.ResultData RecieveTwoway(Data.SendData reqData)
        {
            Data.ResultData ret = new Data.ResultData();
            try
            {
                object[] res = OnReceiveTwoway?.Invoke(reqData.MethodName,reqData.Value);

                ret.Value = res;
                ret.ValueType = new string[res.Length];
                // ValueType mirrors Value slot by slot so the client can rebuild each value; null
                // results keep a null type.
                for (int i = 0; i < res.Length; i++)
                {
                    if (ret.Value[i] != null)
                        ret.ValueType[i] = res[i].GetType().AssemblyQualifiedName;
                }
            }
            catch (Exception ex)
            {
                ret.Message = ex.Message;
            }

            return ret;
        }

        /// <summary>
        /// Errors are swallowed and the request is only queued. It is written when a client
        /// connects, and a newer call made before then replaces it.
        /// </summary>
        public void SendData(string method,params object[] input)
        {
            try
            {
                Data.SendData req = new Data.SendData();
                req.MethodName= method;
                req.Value = input;
                if(input!=null)
                {
                    req.ValueType = new string[input.Length];
                    for (int i = 0; i < input.Length; i++)
                    {
                        if(input[i]!=null)
                        req.ValueType[i] = input[i].GetType().AssemblyQualifiedName;
                    }
                }

                _server.SendData(req);

            }
            catch (Exception)
            {
               
            }
        }
    }

}
