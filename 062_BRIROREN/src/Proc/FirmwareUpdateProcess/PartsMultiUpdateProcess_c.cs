/*
 * Starts a helper executable with a "-PIPE:<name>" argument, connects to it as a client over a
 * local named pipe, and exchanges text commands with it to set up and run firmware updates. The
 * usual order is CreateUpdateProcess, Connect, then SetModelId, because every other command (the
 * getters, SetUpdateRomFile, SetPjInfo, SetUpdate, SetVersionDownEnable) returns -1 without
 * sending while ModelId is null. Every command goes through sendCommand, which needs a connected
 * pipe and retries a failed exchange. Public methods return 0 on success and -1 on failure.
 * Dispose disconnects and then kills and waits for the started process.
 */
using System;
using System.Diagnostics;
using System.IO.Pipes;
using System.Threading;
using System.Security.Principal;
using System.IO;

namespace BRIROREN.Proc.FirmwareUpdateProcess
{
    /// <summary>
    /// クライアント側　名前付きパイプ
    /// </summary>
    class PartsMultiUpdateProcess_c : IDisposable
    {
        public int ConnectTimeout { get; set; }
        /// <summary>
        /// Set only by CreateUpdateProcess after its checks pass; the same name is given to the
        /// child process and later used by Connect to open the pipe.
        /// </summary>
        public string PipeName { get; private set; }
        /// <summary>
        /// Stays null until SetModelId gets a successful reply, and it is the gate checked by the
        /// other commands.
        /// </summary>
        public string ModelId { get; private set; }

        /// <summary>
        /// アップデートプロセスを作成
        /// </summary>
        /// <param name="exePath"></param>
        /// <param name="pipeName"></param>
        /// <returns></returns>
        public int CreateUpdateProcess(string exePath, string pipeName)
        {
            // Every failed precondition returns -1 before any field is written, so PipeName keeps
            // its previous value.
            if (string.IsNullOrWhiteSpace(exePath))
            {
                return -1;
            }
            if(!File.Exists(exePath))
            {
                return -1;
            }
            if (string.IsNullOrWhiteSpace(pipeName))
            {
                return -1;
            }
            PipeName = pipeName;
            m_exePath = exePath;

            try
            {
                // The process is started directly, without the shell and without a window; for a
                // pipeName of "upd1" the argument is "-PIPE:upd1".
                this.m_myProcess = new Process();
                this.m_myProcess.StartInfo.UseShellExecute = false;
                this.m_myProcess.StartInfo.FileName = exePath;
                this.m_myProcess.StartInfo.CreateNoWindow = true;
                this.m_myProcess.StartInfo.Arguments = @"-PIPE:" + PipeName;

                try
                {
                    this.m_myProcess.Start();
                    // WaitForInputIdle throws for a process without a graphical message loop,
                    // which lands in the catch and returns -1; m_myProcess stays assigned, so
                    // Dispose still kills the started process.
                    this.m_myProcess.WaitForInputIdle();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    return -1;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// NamedPipeServerに接続する
        /// </summary>
        /// <returns></returns>
        public int Connect() 
        {
            // A timeout of zero selects the unbounded blocking Connect in the overload below.
            return Connect(0);
        }

        /// <summary>
        /// NamedPipeServerに接続する
        /// </summary>
        /// <param name="timeOut">タイムアウト</param>
        /// <returns></returns>
        public int Connect(int timeOut)
        {
            int res = 0;
            // When a pipe already exists, nothing is reopened and 0 is returned.
            if (m_pipe == null)
            {
                try
                {
                    this.m_pipe = new NamedPipeClientStream(".", this.PipeName ?? string.Empty,
                        PipeDirection.InOut, PipeOptions.None, TokenImpersonationLevel.None);
                    // timeOut is in milliseconds; zero or negative values wait without limit.
                    if (timeOut > 0)
                    {
                        this.m_pipe.Connect(timeOut);
                    }
                    else
                    {
                        this.m_pipe.Connect();
                    }
                    m_pipeComm = new PipeCommCliant_c(m_pipe);
                    m_pipeComm.PipeName = this.PipeName;
                }
                catch
                {
                    // Any failure during open, connect or wrapper creation resets both pipe fields
                    // to null, so a later Connect call starts over.
                    Console.WriteLine("Connection failed.:name=" + this.PipeName);
                    m_pipeComm = null;
                    if (m_pipe != null)
                    {
                        m_pipe.Dispose();
                        m_pipe = null;
                    }
                    res = -1;
                }
            }
            return res;
        }

        /// <summary>
        /// NamedPipeServerから切断する
        /// </summary>
        /// <returns></returns>
        public int Disconnect()
        {
            int res = 0;
            string recvBuf;
            // The disconnect notice is sent while the pipe is still open, and its result is
            // ignored; if the pipe is not connected, sendCommand returns -1 without sending.
            sendCommand(PipeCommCommand_c.CommandType_e.SetDisconnect, "", out recvBuf);

            // Only the stream is closed and disposed here; the communication wrapper is just
            // dropped.
            if (m_pipeComm != null) m_pipeComm = null;
            if (m_pipe != null)
            {
                m_pipe.Close();
                m_pipe.Dispose();
                m_pipe = null;
            }

            return res;
        }




        /// <summary>
        /// アップデートデバイスリストを取得する
        /// </summary>
        /// <returns></returns>
        public int GetUpdateDeviceList(out string deviceList)
        {
            deviceList = string.Empty;
            if (this.ModelId == null) return -1;

            return sendCommand(PipeCommCommand_c.CommandType_e.GetMicomListG005, string.Empty, out deviceList);
        }

        /// <summary>
        /// アップデート状態を取得する
        /// </summary>
        /// <returns></returns>
        public int GetUpdateStatus(out string status)
        {
            status = string.Empty;
            if (this.ModelId == null) return -1;

            return sendCommand(PipeCommCommand_c.CommandType_e.GetUpdateState, string.Empty, out status);
        }

        /// <summary>
        /// Versionダウンオプションの状態を取得する
        /// </summary>
        /// <returns></returns>
        public int GetVersionDownEnable(out bool enable)
        {
            enable = false;
            if (this.ModelId == null) return -1;

            string buf;
            int res = sendCommand(PipeCommCommand_c.CommandType_e.GetOptionVersionDown, string.Empty, out buf);
            if(res == 0)
            {
                // Only a successful reply equal to "TRUE", ignoring case, gives true; any other
                // reply leaves enable false while still returning 0.
                if (string.Compare(buf, "TRUE", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    enable = true;
                }
            }
            return res;
        }

        /// <summary>
        /// ModelIdを設定する
        /// </summary>
        /// <param name="modelId"></param>
        /// <returns></returns>
        public int SetModelId(string modelId)
        {
            int res = -1;
            // ModelId is cleared before sending, so a null argument or a failed reply leaves the
            // ModelId-gated commands blocked until a later call succeeds.
            this.ModelId = null;
            if (modelId != null)
            {
                string buf;
                res = sendCommand(PipeCommCommand_c.CommandType_e.SetModelId, modelId.ToString(), out buf);
                if(res == 0)
                {
                    this.ModelId = modelId;
                }
            }
            return res;
        }

        /// <summary>
        /// UpdateRomFileを設定する
        /// </summary>
        /// <param name="deviceName"></param>
        /// <param name="filePath"></param>
        /// <param name="rcv_prm"></param>
        /// <returns></returns>
        public int SetUpdateRomFile(string deviceName, string filePath, out string rcv_prm)
        {
            rcv_prm = string.Empty;
            if (this.ModelId == null) return -1;

            // The two values are joined with a comma; for example "MAIN" and "C:\fw.bin" become
            // "MAIN,C:\fw.bin".
            string prm = deviceName + "," + filePath;
            return sendCommand(PipeCommCommand_c.CommandType_e.SetRomFile, prm, out rcv_prm);
        }

        /// <summary>
        /// 本体情報を設定する
        /// </summary>
        /// <param name="pjInfo"></param>
        /// <returns></returns>
        public int SetPjInfo(ClsProjectorInfo pjInfo)
        {
            string prm = string.Empty;
            string buf = string.Empty;
            if (this.ModelId == null) return -1;

            // Only the IP address string of the projector info is sent as the parameter, and the
            // reply is discarded.
            prm = pjInfo.IPAddressStr;

            return sendCommand(PipeCommCommand_c.CommandType_e.SetPjInfo, prm, out buf);
        }

        /// <summary>
        /// アップデートを設定する
        /// </summary>
        /// <param name="deviceName"></param>
        public int SetUpdate(string deviceName)
        {
            if (this.ModelId == null) return -1;

            string recvBuf;
            return sendCommand(PipeCommCommand_c.CommandType_e.SetUpdate, deviceName, out recvBuf);
        }

        /// <summary>
        /// Versionダウンオプションの状態を設定する
        /// </summary>
        /// <param name="enable"></param>
        /// <returns></returns>
        public int SetVersionDownEnable(bool enable)
        {
            if (this.ModelId == null) return -1;

            string recvBuf;
            string prm;
            // Sends the same "TRUE"/"FALSE" literals that GetVersionDownEnable compares against.
            if (enable)
            {
                prm = "TRUE";
            }
            else
            {
                prm = "FALSE";
            }
            return sendCommand(PipeCommCommand_c.CommandType_e.SetOptionVersionDown, prm, out recvBuf);
        }

        /// <summary>
        /// Returns -1 without sending when the pipe is missing or not connected; otherwise returns
        /// the result of the last receive attempt, with rcv_prm holding that attempt's reply.
        /// </summary>
        private int sendCommand(PipeCommCommand_c.CommandType_e cmd, string param, out string rcv_prm)
        {
            int res = -1;
            rcv_prm = string.Empty;

            if (m_pipe != null && m_pipe.IsConnected)
            {
                try
                {
                    if (m_pipeComm != null)
                    {
                        // Up to three attempts, each building a fresh command string; after each
                        // failed receive the thread sleeps 200 ms, so failure, failure, success
                        // costs 400 ms of waiting, and three failures cost 600 ms.
                        for (int i = 0; i < 3; i++)
                        {
                            var sendCmd = new PipeCommCommand_c(cmd, param);
                            m_pipeComm.SendCommand(sendCmd.GetSendString());
                            res = m_pipeComm.ReceiveCommand(out rcv_prm);
                            if (res == 0)
                            {
                                break;
                            }
                            Thread.Sleep(200);
                        }
                    }
                }
                catch (Exception e)
                {
                    // An exception from send or receive ends the remaining retries and turns the
                    // result into -1.
                    Console.WriteLine(e.Message);
                    res = -1;
                }
            }
            return res;
        }
        #region IDisposable メンバー
        /// <summary>
        /// リソース解放
        /// </summary>
        public void Dispose()
        {
            if (m_pipe != null)
            {
                // A pipe that exists but is no longer connected is dropped without sending the
                // disconnect notice.
                if (m_pipe.IsConnected) Disconnect();
                m_pipe = null;
            }
            if (m_myProcess != null)
            {
                try
                {
                    // Kill throws if the process has already exited; the empty catch absorbs that,
                    // and the process object is disposed either way.
                    m_myProcess.Kill();
                    m_myProcess.WaitForExit();
                }
                catch { }
                m_myProcess.Dispose();
                m_myProcess = null;
            }
        }
        #endregion

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~PartsMultiUpdateProcess_c()
        {
            // Fields are set to null after release, so a finalizer run after an explicit Dispose
            // finds nothing left to do.
            this.Dispose();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PartsMultiUpdateProcess_c()
        {
            // The constructor starts with no process, no pipe and no ModelId, so every command
            // returns -1 until CreateUpdateProcess, Connect and SetModelId have succeeded.
            ConnectTimeout = 10000;
            PipeName = string.Empty;
            ModelId = null;
            this.m_exePath = string.Empty;
            this.m_myProcess = null;
            this.m_pipe = null;
            this.m_pipeComm = null;
        }

        private string m_exePath;
        /// <summary>
        /// The child process started by CreateUpdateProcess, owned by this object and killed in
        /// Dispose.
        /// </summary>
        private Process m_myProcess;
        /// <summary>
        /// m_pipe and m_pipeComm are set together by a successful Connect and cleared together by
        /// Disconnect or a failed Connect.
        /// </summary>
        private NamedPipeClientStream m_pipe;
        private PipeCommCliant_c m_pipeComm;
    }
}
