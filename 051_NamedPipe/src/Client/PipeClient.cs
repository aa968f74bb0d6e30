using System;

namespace NamedPipe.Client
{
    public class PipeClient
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
        };


        public event Action<string, object[]>? OnReceive;



        private PipeClientInternal _client;

        public PipeClient(Name name)
        {
            this._client = new PipeClientInternal((Common.PipeManager.Name)name);
        }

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
