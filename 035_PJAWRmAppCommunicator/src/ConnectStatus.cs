/*
 * Shares the gateway connection status with another process over named pipes, in both directions.
 * AppCommSender pushes each change as "ChangeConnectStatus" and stores it in GwConnectStatus.
 * AppCommReciever answers "GetConnectStatus" requests from those stored values. A requester that
 * asks before any send gets the defaults, false and "0".
 */
using NamedPipe.Server;
using PJAWRmAppCommunicator.Data;
using System;

namespace PJAWRmAppCommunicator
{
    /// <summary>
    /// 프로그램 실행시 RPA에 Status 변경 여부를 송신
    /// </summary>
    public class AppCommSender
    {
        private static AppCommSender _instance = new AppCommSender();
        public static AppCommSender Instance { get { return _instance; } }
        private PipeServer _server;

        /// <summary>
        /// The server is created on the first call and reused after that.
        /// </summary>
        public void SendConnectStatus(bool status, string destType)
        {
            if (null == _server)
            {
                _server = new PipeServer(PipeServer.Name.Communicator_ConnectStatus_Server, 1);
            }
            // Status comes first and destType second, the same order GetConnectStatus uses.
            object[] recv = new object[] { status, destType };
            // Nothing catches an exception here, so a failed send leaves the stored status
            // unchanged.
            _server.SendData("ChangeConnectStatus", recv);
            GwConnectStatus.DestType = destType;
            GwConnectStatus.Status = status;
        }
    }

    /// <summary>
    /// RPA 실행시 Gateway에 Status 여부 체크하여 송신
    /// </summary>
    public class AppCommReciever
    {
        private static AppCommReciever _instance = new AppCommReciever();
        public static AppCommReciever Instance { get { return _instance; } }

        private PipeServer _server;
        /// <summary>
        /// A second Start call skips creation, which avoids a duplicate server and subscription.
        /// </summary>
        public void Start()
        {
            if (null == _server)
            {
                _server = new PipeServer(PipeServer.Name.Communicator_ConnectStatus_Reciever, 1);
                _server.OnReceiveTwoway += RecieveData;
            }
        }

        private object[] RecieveData(string methodName, Object[] reqData)
        {
            if (methodName == "GetConnectStatus")
            {
                return GetConnectStatus();
            }
            // Unrecognised method names get a null reply.
            return null;
        }

        private object[] GetConnectStatus()
        {
            var resp = new object[2];
            try
            {
                // Slot 0 is status and slot 1 is destType, for example { true, "1" } after
                // SendConnectStatus(true, "1").
                resp[0] = GwConnectStatus.Status;
                resp[1] = GwConnectStatus.DestType;
            }
            catch(Exception)
            {
            }
            
            return resp;
        }
    }
}
