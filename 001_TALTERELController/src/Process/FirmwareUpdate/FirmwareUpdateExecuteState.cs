/*
 * Defines the abstract base for the steps of a firmware update state machine. Each concrete state
 * receives shared state data in its constructor, performs its work in Execute and returns the
 * state object to run next, with IsEnd marking the final state. The base also offers shared
 * helpers: one to stop the running update process and delete its executable, and one to load
 * embedded resource bytes. Subscribers are told of status changes through StatusChangedEvent.
 */
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;

namespace TALTEREL.Controller.Process.FirmwareUpdate
{
    abstract class FirmwareUpdateExecuteState
    {
        /// <summary>
        /// Name without extension that KillUpdateProcess passes to GetProcessesByName.
        /// </summary>
        public const string _multiUpdateProcessName = "MultiUpdateProcess";

        /// <summary>
        /// Data supplied at construction and read or updated by concrete states.
        /// </summary>
        protected FirmwareUpdateExecuteStateData _data;
        public int iCount = 0;
        public System.Diagnostics.Process _targetP;

        public NamedPipeClientStream _pipeClient;

        public FirmwareUpdateExecuteState(FirmwareUpdateExecuteStateData data)
        {
            _data = data;
        }

        /// <summary>
        /// 処理が終了したかどうかを示す値を取得します。
        /// </summary>
        public virtual bool IsEnd
        {
            // Default is false; a terminal state overrides this to return true.
            get { return false; }
        }

        /// <summary>
        /// この状態の処理を実行し、次の状態を返します。
        /// </summary>
        public abstract FirmwareUpdateExecuteState Execute();

        /// <summary>
        /// 更新プロセスを終了させ、その実行ファイルを削除します。
        /// </summary>
        public void KillUpdateProcess(string processName)
        {
            System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcessesByName(_multiUpdateProcessName);
            string sFullPath = string.Empty;

            // 更新プロセスの終了
            foreach (System.Diagnostics.Process p in ps)
            {
                // The path is read before Kill, while the process is still running; after the loop
                // it holds the path of the last process in the array.
                sFullPath = p.MainModule.FileName;
                p.Kill();
                // Waiting for exit releases the lock on the executable so the delete below can
                // succeed.
                p.WaitForExit();
            }


            // *.exeファイルを削除
            if (string.IsNullOrWhiteSpace(sFullPath) == false)
            {
                if (File.Exists(sFullPath))
                {
                    File.Delete(sFullPath);
                }
            }
        }

        /// <summary>
        /// リソースファイルから任意のデータを取得する
        /// </summary>
        /// <param name="name">取得したいリソース名</param>
        public static byte[] GetResouceBinary(string name)
        {
            // Blank names return null without touching the assembly.
            if (string.IsNullOrWhiteSpace(name))
            {
                return null;
            }

            try
            {
                Assembly asm = Assembly.GetExecutingAssembly();
                Stream rs = asm.GetManifestResourceStream(name);
                if (rs != null)
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // The buffer is sized to the whole stream, but the loop keeps reading
                        // until Read returns 0 in case a read is partial.
                        byte[] binary = new byte[rs.Length];
                        int rsize;
                        while (true)
                        {
                            rsize = rs.Read(binary, 0, binary.Length);
                            if (rsize <= 0)
                            {
                                break;
                            }

                            ms.Write(binary, 0, rsize);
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

        #region Event

        /// <summary>
        /// FirmwareUpdateExecuteStateのステータス変化で発生するイベントハンドラ
        /// </summary>
        public event FirmwareUpdateExecuteStatusChangeHandler StatusChangedEvent;


        public delegate void FirmwareUpdateExecuteStatusChangeHandler(object sender, FirmwareUpdateExecuteStateData e);
        protected virtual void OnStatusChanged(FirmwareUpdateExecuteStateData e)
        {
            // The null check skips raising when no handler is subscribed.
            if (StatusChangedEvent != null)
            {
                StatusChangedEvent(this, e);
            }
        }
        #endregion
    }
}
