/*
 * Windows service that, on start, waits for the controller service, then wires up the config and
 * log file watchers and starts the app communication receivers. Monitoring and the WebSocket
 * connection begin once the controller database has delivered data and all required settings
 * exist. Config file changes re-check those settings and either stop monitoring or restart it and
 * queue a gateway data send. OnStop tears the watchers and monitors down and reports the
 * disconnected status. Both monitors are driven with the single AwsRemoteClientForRm created in
 * OnStart.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using PJAWRmAppCommunicator;
using RennoTo.Config;
using RennoTo.Data;
using RennoTo.Exceptions;
using RennoTo.Helper;
using RennoTo.Loggers;

namespace RennoTo
{
    public partial class RennoToService : ServiceBase
    {
        /// <summary>
        /// Stays null until OnStart gets past the controller check; the config-change handler and
        /// the first database receipt pass this same client to both monitors.
        /// </summary>
        private AwsRemoteClientForRm _clientForRm = null;

        public RennoToService()
        {
            this.CanHandlePowerEvent = true;
            InitializeComponent();
            // Unhandled exceptions are written to the event log; the handler does not stop the
            // process from terminating.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = (Exception)e.ExceptionObject;
            EventLogger.Instance.WriteErrorTrace(ex.Message, ex);
        }

        /// <summary>
        /// OnStart:
        ///   (1)Check existence of IXRITEC installation.
        ///   (2)Wait for IXRITEC service to be running.(PJAWService)
        /// </summary>
        protected override void OnStart(string[] args)
        {
            try
            {
                // Blocks OnStart until PJAWService runs, or throws if the controller is missing or
                // the wait times out.
                IXRITECChecker ixritecChecker = new IXRITECChecker();
                ixritecChecker.Execute();

                _clientForRm = new AwsRemoteClientForRm();

                // The handler is attached before watching starts, so the first detected change
                // reaches it.
                ConfigFileWatcher.Instance.ConfigFileChanged += _configWatcher_ConfigFileChanged;
                ConfigFileWatcher.Instance.StartConfigFileWatch();

                string rmLogPath = $"{ConfigManager.AppDataPath}\\Rm\\Log\\";
                // Both log files are cleaned before LogFileWatcher starts watching them.
                LogFileModifyHelper.RemoveNullCharFromLogFile(rmLogPath + "dataUploadLog", 30);
                LogFileModifyHelper.RemoveNullCharFromLogFile(rmLogPath + "dataControlLog", 30);
                LogFileWatcher.Instance.StartLogFileWatch();

                AppCommReciever.Instance.Start();
                AppCommDBReciever.Instance.Start();
                AppCommPushNotificationReceiver.Instance.Start();

                // The event covers database data that arrives later; the direct call covers data
                // already present at start.
                AppCommDBReciever.Instance.OnRecieveDbSetComp += PJAWDatabaseFirstRecieve;
                if (AppCommDBReciever.Instance.IsDbExistData)
                {
                    PJAWDatabaseFirstRecieve();
                }
            }
            catch (NotInstalledIxritecExecption e)
            {
                EventLogger.Instance.WriteErrorTrace(e.Message);
                OnStop();
                throw;
            }
            catch (IxritecTimeoutException e)
            {
                EventLogger.Instance.WriteErrorTrace(e.Message);
                OnStop();
                throw;
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace("An unexpected error has occurred. ", ex);
            }
        }

        protected override void OnStop()
        {
            ConfigFileWatcher.Instance.StopConfigFileWatch();
            ConfigFileWatcher.Instance.ConfigFileChanged -= _configWatcher_ConfigFileChanged;
            WebSocketConnectionMonitor.Instance.Stop();
            MonitorController.Instance.StopMonitoring();
            LogFileWatcher.Instance.StopLogFileWatch();
            // Tells the connected app that the connection is down, passing the destination type
            // from the server info cache.
            AppCommSender.Instance.SendConnectStatus(false, ServerInfoCache.GetData().DestinationType);
            DataUploadLogger.WriteConnectionStatus(false, "RmService");
            EventLogger.Instance.WriteInfoTrace("Stop RennoTo.");
            DataUploadLogger.Write("[RennoTo: Stopped]");
        }

        protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
        {
            // After resume from suspend, both log files are cleaned again.
            if (powerStatus == PowerBroadcastStatus.ResumeSuspend)
            {
                string rmLogPath = $"{ConfigManager.AppDataPath}\\Rm\\Log\\";
                LogFileModifyHelper.RemoveNullCharFromLogFile(rmLogPath + "dataUploadLog", 2);
                LogFileModifyHelper.RemoveNullCharFromLogFile(rmLogPath + "dataControlLog", 2);
            }

            return base.OnPowerEvent(powerStatus);
        }

        private void _configWatcher_ConfigFileChanged(object sender, EventArgs e)
        {
            try
            {
                // Changes are ignored until the controller database has data; the first start of
                // monitoring is left to PJAWDatabaseFirstRecieve.
                if (!AppCommDBReciever.Instance.IsDbExistData)
                {
                    return;
                }

                // Incomplete settings stop both monitors. Complete settings restart them,
                // reschedule the daily send only when its time changed, and always queue an apply
                // send.
                if (!IsAllSettingCompleted())
                {
                    WebSocketConnectionMonitor.Instance.Stop();
                    MonitorController.Instance.StopMonitoring();
                }
                else
                {
                    MonitorController.Instance.ReStartMonitoring(_clientForRm);
                    WebSocketConnectionMonitor.Instance.Start(_clientForRm);

                    if (DailySendProcedure.IsChangedGatewayDataSendTime())
                    {
                        DailySendProcedure.UpdatePlanSendTime();
                    }
                    GatewayDataSend.Instance.RequestSend(GatewayDataSendProcFactory.CreateApplySendProcedure());
                }
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace(ex.Message);
            }
        }

        private void PJAWDatabaseFirstRecieve()
        {
            // The handler unsubscribes itself, so later database receipts do not start monitoring
            // again; further changes go through the config-change handler.
            AppCommDBReciever.Instance.OnRecieveDbSetComp -= PJAWDatabaseFirstRecieve;

            if (IsAllSettingCompleted())
            {
                MonitorController.Instance.StartMonitoring(_clientForRm);
                WebSocketConnectionMonitor.Instance.Start(_clientForRm);
            }
        }

        private bool IsAllSettingCompleted()
        {
            try
            {
                Thread.Sleep(500);
                // All three caches are reloaded, then each must hold its required data.
                ServerInfoCache.Update(null);
                SettingsCache.Update();
                CommSettingCache.Update();

                // Any exception during reload or checking counts as incomplete, which makes the
                // config-change handler stop monitoring.
                return ServerInfoCache.ExistsRequiredData()
                    && SettingsCache.ExistsRequiredData()
                    && CommSettingCache.ExistsRequiredData();
            }
            catch (Exception)
            {
                return false;
            }
        }

        [System.Diagnostics.Conditional("DEBUG")]
        private void DebuggingProcess()
        {
            System.Diagnostics.Debugger.Launch();
        }
    }
}
