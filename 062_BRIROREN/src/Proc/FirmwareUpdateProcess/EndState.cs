/*
 * Finishes a firmware update at the 90% step. It asks the helper process at the other end of the
 * named pipe to disconnect, closes the pipe and kills that process. It then moves to CompleteState
 * with DONE_FIRMWARE, or to ErrorState if any of these steps throws. The process and pipe arrive
 * from the previous state through the constructor and are handed on to ErrorState on failure.
 */
using BRIROREN.Resource;
using System.Diagnostics;
using System.IO.Pipes;
using System.Windows.Forms;

namespace BRIROREN.Proc.FirmwareUpdateProcess
{
    /// <summary>
    /// アップデート状態：EndState実行中(参照中含む)
    /// </summary>
    internal class EndState : FirmwareUpdateExecuteState
    {
        #region コードが絡むため、MMSソースから流用

        private const int FIRMWAREUPDATEDATA_DEFAULT_TIME_OUT = 30000;
        private const string FIRMWAREUPDATEDATA_UPLOADEND_FORMAT = "http://{0}/cgi-bin/dataupload.cgi?request=end";
        private const int SNDIMG_RETRY_MAX = 4;
        private const int SNDIMG_RETRY_WAIT = 15000;
        #endregion

        public EndState(FirmwareUpdateExecuteStateData data,Process proc,NamedPipeClientStream pipeclient)
            : base(data)
        {
            data.ProgressStep = 90;
            iCount = 90;
            _targetP = proc;
            _pipeClient = pipeclient;
        }

        public override FirmwareUpdateExecuteState Execute()
        {
            bool result = FirmwareUpdateEndRequest(_data.ProjInfo, _data.updateInfo, _pipeClient);

            // The label shows 90% only after the end request has run.
            SendFirmwareUpdateToStatusLabel(iCount);

            FirmwareUpdateExecuteState retState;

            if (result)
            {
                _data.FirmUpdateState = EnuFirmUpdateState.DONE_FIRMWARE;
                retState = new CompleteState(_data);
            }
            else
            {
                // On failure the fields may already be cleared: if Kill throws, _pipeClient is
                // already null while _targetP is still set.
                retState = new ErrorState(_data, _targetP, _pipeClient);
            }

            return retState;
        }

        /// <summary>
        /// ファームウエアアップデート終了要求
        /// </summary>
        /// <param name="pjInfo">プロジェクタ情報</param>
        /// <param name="update">アップデートの情報</param>
        /// <param name="pipcliebt">パイプクライアント</param>
        /// <returns>結果</returns>
        private bool FirmwareUpdateEndRequest(ClsProjectorInfo pjInfo,FirmwareUpdate update,NamedPipeClientStream pipcliebt)
        {
            bool ret = true;
            try
            {
                // A null _pipeClient throws here, and the catch then returns false.
                if (_pipeClient.IsConnected)
                {
                    PipeCommCliant_c sender = new PipeCommCliant_c(_pipeClient);

                    string stdout_str = string.Empty;
                    string param = string.Empty;
                    PipeCommCommand_c cmd = new PipeCommCommand_c(PipeCommCommand_c.CommandType_e.SetDisconnect, param);
                    sender.SendCommand(cmd.GetSendString());
                    // The reply only has to arrive; its OK or NG code does not change ret.
                    sender.ReceiveCommand(out stdout_str);
                }
                // The pipe is closed before the process is killed, and both fields are set to null
                // afterwards.
                if (_targetP != null)
                {
                    if (_pipeClient != null)
                    {
                        _pipeClient.Close();
                        _pipeClient = null;
                    }
                    _targetP.Kill();
                    _targetP = null;
                }
            }
            catch
            {
                ret = false;
            }

            return ret;
        }
    }
}
