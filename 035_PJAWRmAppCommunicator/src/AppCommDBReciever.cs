/*
 * Tracks whether the database already holds data, using named-pipe clients. Start opens a
 * listening client and subscribes to it, then runs a single query through a second client. The
 * flag starts false and takes the first element of the query reply. A later "SetComplete" message
 * sets it to true and raises the completion event.
 */
using NamedPipe.Client;
using System;

namespace PJAWRmAppCommunicator
{
    public class AppCommDBReciever
    {
        /// <summary>
        /// Created eagerly, so every caller shares this one instance and its flag.
        /// </summary>
        private static AppCommDBReciever _instance = new AppCommDBReciever();
        public static AppCommDBReciever Instance
        {
            get
            {
                return _instance;
            }
        }
        private PipeClient _client;

        private bool _isDbExistData = false; //APP에서 최초 실핼시 DB exist 여부 체크 확인을 위해 사용.

        public bool IsDbExistData => _isDbExistData;
        public event Action OnRecieveDbSetComp; //최초 APP 실핼시 DB 설정이 끝나면 RPA 에서 이벤트 받음

        public void Start()
        {
            _client = new PipeClient(PipeClient.Name.Communicator_DBSet_Client);
            _client.OnReceive += RecieveData;
            _client.StartReciever();
            // The query runs only after the listener is subscribed.
            CheckExistData();
        }

        private void CheckExistData()
        {
            try
            {
                PipeClient client = new PipeClient(PipeClient.Name.Communicator_DBCheck_Client);
                object[] recv;
                client.SendData("CheckExistData", out recv);
                // If the send throws or recv[0] is not a bool, the catch swallows the exception
                // and the flag keeps its current value.
                _isDbExistData = (bool)recv[0];
            }
            catch (Exception)
            {

            }
        }


        private void RecieveData(string method, Object[] inputs)
        {
            try
            {
                // Any other method name is ignored.
                if (method == "SetComplete")
                {
                    _isDbExistData = true;
                    OnRecieveDbSetComp?.Invoke();
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
