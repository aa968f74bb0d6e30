/*
 * Keeps the latest gateway connection status and destination type in a singleton. A pushed
 * "ChangeConnectStatus" message fills this cache and raises OnRecieveGwConStatus.
 * GetGwConnectStatus returns the cache, and it queries a separate projector pipe only until the
 * first push has arrived.
 */
using System;
using NamedPipe.Client;

namespace BRIROREN.AppCommunicator
{
    public class AppCommReciever
    {
        #region declare
        private static AppCommReciever _instance = new AppCommReciever();
        public event Action<bool, string> OnRecieveGwConStatus;

        public static AppCommReciever Instance
        {
            get { return AppCommReciever._instance; }
        }

        private PipeClient _client;
        private bool _saveStatus;
        private string _saveDesttype = string.Empty;
        /// <summary>
        /// Stays true until the first push arrives; the query in GetGwConnectStatus does not clear
        /// it, so every call made before a push sends a new request.
        /// </summary>
        private bool _isNotRecieved = true;
        
        #endregion

        #region Constructor

        private AppCommReciever()
        {
            _client = new PipeClient(PipeClient.Name.AppComm);
            _client.OnReceive += new Action<string, object[]>(RecieveData);
            _client.StartReciever();
        }

        ~AppCommReciever()
        {
            _client.OnReceive -= new Action<string, object[]>(RecieveData);
            _client.StopReciever();
        }
        #endregion

        #region Callback method

        private void RecieveData(string method, object[] value)
        {
            if (method == "ChangeConnectStatus")//主動推播
            {
                // The payload is expected as [bool status, string type]; other types make these
                // casts throw inside the pipe callback.
                _saveStatus = (bool)value[0];
                _saveDesttype = (string)value[1];
                _isNotRecieved = false;
                OnRecieveGwConStatus?.Invoke(_saveStatus, _saveDesttype);
            }
        }
        #endregion

        public void GetGwConnectStatus(out bool status, out string type)
        {
            try
            {
                if (_isNotRecieved)
                {
                    object[] reqData;
                    PipeClient client = new PipeClient(PipeClient.Name.Projector);
                    client.SendData("GetConnectStatus", out reqData, null);
                    _saveStatus = (bool)reqData[0];
                    _saveDesttype = (string)reqData[1];
                }
            }
            catch
            {
                //DO NOTHING
            }
            finally
            {
                // Runs even when the query throws, so the caller gets the last cached values,
                // which start as false and an empty string.
                status = _saveStatus;
                type = _saveDesttype;
            }
        }
    }
}
