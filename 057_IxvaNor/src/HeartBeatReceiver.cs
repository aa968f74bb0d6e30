/*
 * Listens on the heartbeat named pipe and turns each incoming "Heartbeat" one-way call into a
 * HeartBeatReceived event for subscribers such as the watchdog.
 */
using NamedPipe.Server;
using System;

namespace IxvaNor
{
    public class HeartBeatReceiver
    {
        private PipeServer _heartBeatServer;
        private static readonly HeartBeatReceiver _instance = new HeartBeatReceiver();
        public static HeartBeatReceiver Instance
        {
            get { return _instance; }
        }

        public void Start()
        {
            // Repeated calls keep the first pipe server, so the receive handler is attached only
            // once.
            if (null == _heartBeatServer)
            {
                _heartBeatServer = new PipeServer(PipeServer.Name.HeartBeat, 5);
                _heartBeatServer.OnReceiveOneway += ReceiveData;
            }
        }

        private void ReceiveData(string methodName, object[] reqData)
        {
            // Calls with any other method name are ignored.
            if (methodName == "Heartbeat")
            {
                this.HeartBeatReceived?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler HeartBeatReceived;  
    }
}
