/*
 * Public client side of one named pipe. The caller picks a Name, which the constructor converts by
 * numeric value to PipeManager.Name. SendData packs a method name and its arguments into a
 * SendData record, with each argument's assembly-qualified type name so the peer can rebuild it.
 * It returns the reply's message and passes the reply's values out. StartReciever and StopReciever
 * attach and detach a forwarder that raises OnReceive for each request the server pushes.
 */
using System;

namespace NamedPipe.Client
{
    public class PipeClient
    {
        /// <summary>
        /// The first eleven members must keep PipeManager.Name's order because the constructor
        /// converts by value; for example, GetDatabase is 4 in both.
        /// </summary>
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

            // The names the callers use, each on the pipe of the server that answers it.
            Controller = SetDatabase,
            PJ_AW = GetDatabase,
            PJAWService = GetDatabase,
            RennoTo2 = GetDatabase,
            DatabaseAccessor = GetDatabase,
            Communicator_DBCheck_Client = GetDatabase,
            Communicator_DBSet_Client = NotificateDB,
            GATEWAY = ToRennoTo1,
            GateWayDatabaseNotice = ToRennoTo1,
            UpAndDown = ToRennoTo2,
            Projector = ToRennoTo2,
            AppComm = ToIxritecBriroren1,
            IXRITEC = ToIxritec1,
            MMCSSCHEDULER = ToIxritecScheduler2,
            PJAW = ToPJAWService2,
            IxritecAPI = ToPJAWServiceAppComm2,
            Ews = ToPJAWServiceAppComm2,
            EWS = ToPJAWServiceAppComm2,
            RemotingServer = ToPJAWServiceAppComm2,
        };


        /// <summary>
        /// Raised on the receive loop's background task, with the request's method name and its
        /// decoded arguments.
        /// </summary>
        public event Action<string, object[]>? OnReceive;



        private PipeClientInternal _client;

        public PipeClient(Name name)
        {
            this._client = new PipeClientInternal((Common.PipeManager.Name)name);
        }

        /// <summary>
        /// Any exception from building, sending or waiting for the reply is caught; its message is
        /// returned and output is set to null, so callers only learn of a failure through the
        /// returned string.
        /// </summary>
        public string SendData(string method,out object[]? output, params object[]?input)
        {
            try
            {
                Data.SendData req = new Data.SendData();
                req.MethodName = method;
                req.Value = input;
                Data.ResultData ret;
                if (input!=null)
                {
                    req.ValueType = new string[input.Length];
                    // ValueType stays parallel to Value slot by slot; a null argument keeps a null
                    // type, which the decoder skips.
                    for (int i = 0; i < input.Length; i++)
                    {
                        if (input[i] != null)
                            req.ValueType[i] = input[i].GetType().AssemblyQualifiedName;
                    }
                }
                
                    ret = _client.SendData(req);
                output = ret.Value;
                return ret.Message;
            }
            catch (Exception ex)
            {
                output = null;
                return ex.Message;
            }
        }
        
        public void StartReciever()
        {
            try
            {
                // The forwarder is attached even when the internal client ignores the start
                // because its pipe is not receive-only.
                _client.OnReceive += RecieveData;
                _client.StartReciever();
            }
            catch (Exception)
            {
                
            }
        }
        public void StopReciever()
        {
            try
            {
                _client.OnReceive -= RecieveData;
                _client.StopReciever();
            }
            catch (Exception)
            {
                
            }
        }


        internal void RecieveData(Data.SendData reqData)
        {
            OnReceive?.Invoke(reqData.MethodName,reqData.Value);
        }

    }
}
