/*
 * Updates a known projector. The inherited connection test runs against target_id. On success the
 * memos and client type are copied onto the returned projector info, and SyncChangeProjector then
 * saves it. Its result becomes the command's error.
 */
using TALTEREL.ProjectorInformation;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteServer.Command;
using System;


namespace TALTEREL.RemoteServer.Command
{
    public class AsyncChangeProjector : AsyncTestConnection
    {
        private string _memo1;
        private string _memo2;
        private ClientSoftwareType _client_type;

        public AsyncChangeProjector(Guid target_id, string ip_addr, string user, string password, string pjlink_password, string memo1, string memo2, ClientSoftwareType client_type)
            :base(target_id, ip_addr, user, password, pjlink_password, null, null)
        {
            _memo1 = memo1;
            _memo2 = memo2;
            _client_type = client_type;
        }
        protected override ErrorId postProccess()
        {
            base.postProccess();

            Projector.Memo = _memo1;
            Projector.Memo2 = _memo2;
            Projector.ClientType = _client_type;
            return new SyncChangeProjector(_target_id, Projector).Execute();
        }
    }
}
