using System;
using System.ServiceProcess;
using TALTEREL.AppCommunicator;
using TALTEREL.AwsCommReceiver;
using TALTEREL.RemoteServer;

namespace TALTEREL.PJAWService
{
    /// <summary>
    /// The controller service (PJAWService): loads the settings, the definitions and the device tree,
    /// starts the controller's workers (SystemManager through AdvanceWarningInterface), opens the
    /// remote server (WCF AwsRemoteInterface) and the pipe servers that the senders call
    /// (PJAW: CommRequestReceiver, AwsAppCommReciever: AppCommReciever).
    /// </summary>
    public class PJAWService : ServiceBase
    {
        public const string SERVICE_NAME = "PJAWService";

        private AwsRemoteServer _remoteServer;

        public PJAWService()
        {
            ServiceName = SERVICE_NAME;
        }

        protected override void OnStart(string[] args)
        {
            StartServer();
        }

        protected override void OnStop()
        {
            StopServer();
        }

        /// <summary>Loads the data, starts the workers and opens the remote server and the pipes.</summary>
        public ErrorId StartServer()
        {
            AdvanceWarningInterface aw = AdvanceWarningInterface.Instance;
            aw.ValidateAndRestoreAllFiles();
            log("LoadConfiguration", aw.LoadConfiguration());
            log("LoadConnectionConfig", aw.LoadConnectionConfig());
            log("LoadModelDefinition", aw.LoadModelDefinition(ApplicationInfo.DefinitionsFileFolder));
            log("LoadProjectorTree", aw.LoadProjectorTree());
            log("LoadUserList", aw.LoadUserList());
            log("LoadDeviceIdList", aw.LoadDeviceIdList());
            log("LoadRmiaAccountSettingFile", aw.LoadRmiaAccountSettingFile());
            log("LoadErrorLog", aw.LoadErrorLog());
            log("LoadCukAdjustHistory", aw.LoadCukAdjustHistory());
            log("LoadIxritecSheduleInfo", aw.LoadIxritecSheduleInfo());
            log("LoadActivationInfo", aw.LoadActivationInfo());
            log("StartWorker", aw.StartWorker());

            _remoteServer = new AwsRemoteServer();
            ErrorId ret = _remoteServer.Open();
            log("AwsRemoteServer.Open", ret);
            CommRequestReceiver.Instance.Start();
            AppCommReciever.Instance.Start();
            return ret;
        }

        /// <summary>Closes the remote server and the pipes, stops the workers and saves the data.</summary>
        public void StopServer()
        {
            AppCommReciever.Instance.Stop();
            CommRequestReceiver.Instance.Stop();
            if (_remoteServer != null)
            {
                _remoteServer.Close();
                _remoteServer = null;
            }
            AdvanceWarningInterface aw = AdvanceWarningInterface.Instance;
            log("StopWorker", aw.StopWorker(DateTime.Now));
            log("SaveAllFiles", aw.SaveAllFiles());
        }

        private static void log(string step, ErrorId result)
        {
            Logger.Instance.WriteInfoTrace(string.Format("PJAWService {0}: {1}", step, result));
        }
    }
}
