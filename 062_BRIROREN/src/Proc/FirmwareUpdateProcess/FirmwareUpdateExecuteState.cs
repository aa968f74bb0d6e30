using System.Linq;
using System.Text;

using System.IO;
using System.IO.Pipes;
using System.Diagnostics;
using System.Reflection;


namespace BRIROREN.Proc.FirmwareUpdateProcess
{
    /// <summary>
    /// Base state of the firmware update sequence; each Execute returns the next state, and IsEnd
    /// marks the final ones.
    /// </summary>
    abstract class FirmwareUpdateExecuteState
    {
        protected FirmwareUpdateExecuteStateData _data;
        public int iCount = 0;
        public Process _targetP = null;
        public NamedPipeClientStream _pipeClient = null;
        public const string _multiUpdateProcessName = "MultiUpdateProcess";

        public ClsBRIRORENMainControl _brirorenMainControl = null;
        public ClsBRIRORENCommand _brirorenCommand = null;

        public FirmwareUpdateExecuteState(FirmwareUpdateExecuteStateData data)
        {
            this._data = data;

            this._brirorenMainControl = ClsBRIRORENMainControl.GetInstance();
            this._brirorenCommand = ClsBRIRORENCommand.GetInstance();
        }
        public abstract FirmwareUpdateExecuteState Execute();

        public virtual bool IsEnd { get { return false; } }

        /// <param name="icnt"></param>
        public void SendFirmwareUpdateToStatusLabel(int icnt)
        {
            // Negative progress values are shown as 0%.
            int iprog = icnt;
            if (iprog < 0)
            {
                iprog = 0;
            }

            string strMemo = string.Format("{0} [{1}%]", BRIROREN.Resource.ClsZendaRa.GetString("StatusLabel_DuringFirmwareUpdateData"), iprog.ToString());
            this._brirorenMainControl.setFlatContentsStatusLabel(strMemo);
        }

        /// <param name="processName"></param>
        public void KillUpdateProcess(string processName)
        {
            // The processName argument is ignored; only processes named MultiUpdateProcess are
            // ended.
            Process[] aproc = Process.GetProcessesByName(FirmwareUpdateExecuteState._multiUpdateProcessName);
            string toolpath = string.Empty;

            foreach (Process p in aproc)
            {
                toolpath = p.MainModule.FileName;
                p.Kill(); p.WaitForExit();
            }

            // Only the executable path of the last process killed is deleted, and only if that
            // file still exists.
            if (!string.IsNullOrWhiteSpace(toolpath) && File.Exists(toolpath) == true)
            {
                File.Delete(toolpath);
            }
        }

        /// <param name="name"></param>
        /// <returns></returns>
        public static byte[] GetResouceBinary(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            byte[] resbyte = null;
            try
            {
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);

                if (stream != null)
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // The buffer is the full length of the stream, so the loop normally
                        // finishes in one read plus the closing zero-length read.
                        byte[] buffer = new byte[stream.Length];
                        while (true)
                        {
                            int n = stream.Read(buffer, 0, buffer.Length);
                            if (n <= 0)
                            {
                                break;
                            }

                            ms.Write(buffer, 0, n);
                        }
                        return ms.ToArray();
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }


    }

    class ErrorState : FirmwareUpdateExecuteState
    {
        public ErrorState(FirmwareUpdateExecuteStateData data, Process proc, NamedPipeClientStream pipeclient)
            : base(data)
        {
            // Sets progress to 100 so that the caller sees the sequence as finished.
            data.ProgressStep = 100;
            this._targetP = proc;
            this._pipeClient = pipeclient;
            // 後始末
            try
            {
                // The pipe is closed before the tool process is ended; if the process is null, the
                // pipe is left as it is.
                if (this._targetP != null)
                {
                    if (this._pipeClient != null)
                    {
                        this._pipeClient.Close();
                        this._pipeClient = null;
                    }
                    this._targetP.Kill();
                    this._targetP = null;
                }
            }
            catch
            {
            }
        }
        public override bool IsEnd
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// With the constructor having cleared _targetP, this Kill runs only if the field was set
        /// again later.
        /// </summary>
        public override FirmwareUpdateExecuteState Execute()
        {
            // 一応、update_*.exeを kill。
            try
            {
                if (this._targetP != null)
                {
                    this._targetP.Kill();
                }
            }
            catch
            {
            }

            return this;
        }
    }

    class CompleteState : FirmwareUpdateExecuteState
    {
        public CompleteState(FirmwareUpdateExecuteStateData data)
            : base(data)
        {
            data.ProgressStep = 100;

            // Success reports 100% and sets IsSuccess; it is the only state shown here that sets
            // IsSuccess.
            this.iCount = 100;
            data.IsSuccess = true;
            SendFirmwareUpdateToStatusLabel(this.iCount);
        }
        public override bool IsEnd
        {
            get
            {
                return true;
            }
        }
        public override FirmwareUpdateExecuteState Execute()
        {
            return this;
        }
    }   


    /// <summary>
    /// (1)アップデートプロセスの起動 + (2)通信準備
    /// </summary>
    class StartingState : FirmwareUpdateExecuteState
    {
        /// <summary>
        /// Thirty seconds, in milliseconds.
        /// </summary>
        private const int FIRMWAREUPDATEDATA_DEFAULT_TIME_OUT = 30 * 1000;
        private const string FIRMWAREUPDATEDATA_UPLOADSTART_FORMAT      = "http://{0}/cgi-bin/dataupload.cgi?request=start";

        public StartingState(FirmwareUpdateExecuteStateData data)
            : base(data)
        {
            data.ProgressStep = 10;
            this.iCount = 10;
        }
        public override FirmwareUpdateExecuteState Execute()
        {
            // 進捗通知
            SendFirmwareUpdateToStatusLabel(this.iCount);

            FirmwareUpdateExecuteState nextState;
            if (this.FirmwareUpdateStartRequest(this._data.ProjInfo, this._data.updateInfo))
            {
                nextState = new UploadState(this._data,this._targetP,this._pipeClient);
            }
            else
            {
                nextState = new ErrorState(this._data, this._targetP, this._pipeClient);
            }
            return nextState;
        }
        private bool FirmwareUpdateStartRequest(ClsProjectorInfo pjInfo, FirmwareUpdate update)
        {
            // A missing tool file skips all the work yet still returns true, so the sequence moves
            // on to UploadState.
            bool bret = true;

            try
            {
                if (  File.Exists(update.ToolPath) == true  )
                {
                    // The pipe name combines the model and the IP address, so concurrent updates
                    // to different devices use separate pipes.
                    string pipename = string.Format("update_{0}_{1}",update.ModelName,pjInfo.IPAddressStr);
                    string param = string.Format("-PIPE:{0}", pipename);

                    this._targetP = Process.Start(update.ToolPath, param);
                    // Waits until the tool is idle before the pipe connection is tried. Connect
                    // below then waits at most 10 seconds and throws on timeout, which the catch
                    // block turns into a false result.
                    this._targetP.WaitForInputIdle(); // 念のため

                    // 通信準備
                    this._pipeClient = new NamedPipeClientStream(".", pipename, PipeDirection.InOut, PipeOptions.None, System.Security.Principal.TokenImpersonationLevel.None);
                    this._pipeClient.Connect(10000);

                    if (this._pipeClient.IsConnected == true)
                    {
                        PipeCommCliant_c client = new PipeCommCliant_c(this._pipeClient);
                        string recvCommand = string .Empty;
                        string sendright = string.Empty;

                         // IPアドレス
                        string ipaddress = string.Empty;
                        if (pjInfo != null)
                        {
                            ipaddress = pjInfo.IPAddressStr;
                        }
                        // The IP address is sent first, then the account. An empty string is sent
                        // when pjInfo is null.
                        PipeCommCommand_c command = new PipeCommCommand_c(PipeCommCommand_c.CommandType_e.SetPjInfo, ipaddress);
                        client.SendCommand(command.GetSendString());
                        client.ReceiveCommand(out recvCommand);


                        // ユーザ
                        if (pjInfo != null)
                        {
                            // The account is sent as "user,password,port" separated by commas.
                            sendright = string.Format("{0},{1},{2}", pjInfo.User, pjInfo.Password ,ClsAppConfig.CommandPortNo);
                        }
                        PipeCommCommand_c userright = new PipeCommCommand_c(PipeCommCommand_c.CommandType_e.SetAccount, sendright);
                        client.SendCommand(userright.GetSendString());
                        client.ReceiveCommand(out recvCommand);
                    }
                    else
                    {
                        bret = false;
                    }
                }
            }
            catch
            {
                bret = false;
            }
            return bret;
        }
    }
}
