/*
 * Asks a remote service to create a maintenance information file for a session, and hands back the
 * result code and file name. Start calls AwsRemoteClient.CreateMaintenanceInfoFile with the stored
 * session id and CSV-log flag. It then copies the service's response into the local FileResponse
 * data contract.
 */
using System;
using System.Runtime.Serialization;
using TALTEREL.RemoteClient;

namespace TALTEREL.Controller.Process.PjCommunicate.Operation
{
    /// <summary>
    /// A data contract holding one session id, serialized under the member name "SessionId".
    /// </summary>
    [DataContractAttribute]
    class StartRequest
    {
        [DataMemberAttribute(Name = "SessionId")]
        public Guid SessionId;
    }

    /// <summary>
    /// クライアントへ送信するTCP/IPデータブロック.
    /// </summary>
    [DataContractAttribute]
    sealed class FileResponse
    {
        /// <summary>
        /// Holds the error code and file name taken from the service response. Both are serialized
        /// as data members.
        /// </summary>
        public FileResponse(ErrorId err, string name)
        {
            this.Result = err;
            this.FileName = name;
        }

        [DataMemberAttribute]
        public ErrorId Result { get; set; }

        [DataMemberAttribute]
        public String FileName { get; set; }
    }

    /// <summary>
    /// 保守情報ファイル作成処理．
    /// </summary>
    sealed class CreateMaintenanceFileOperation
    {
        /// <summary>
        /// サービスにリクエストを送出するURLフォーマット.
        /// </summary>
        private const string COMMAND_FORMAT = @"http://localhost/EWS/AwsWebService.svc/CreateMaintenanceInfoFile";
        private const int DEFAULT_TIME_OUT = 10000; //10  sec 
        Guid _sessionId;
        Boolean _csvLogMode;
        readonly int _timeOut = DEFAULT_TIME_OUT;

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public CreateMaintenanceFileOperation(Guid _session_id, int _time_out, Boolean csvLogMode)
        {
            this._sessionId = _session_id;
            this._timeOut = _time_out;
            this._csvLogMode = csvLogMode;
        }

        /// <summary>
        /// 開始．
        /// </summary>
        public FileResponse Start()
        {
            AwsRemoteClient client = new AwsRemoteClient();

            // The remote response is copied field by field into the local FileResponse type, so
            // callers do not depend on the remote data type.
            RemoteInterface.Data.FileResponse response = client.CreateMaintenanceInfoFile(this._sessionId, _csvLogMode);
            return new FileResponse(response.Result, response.FileName);
        }
    }
}
