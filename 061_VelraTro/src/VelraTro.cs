/*
 * Keeps an external Windows service named RennoTo running, and ends the VelraTro process during
 * install steps. The installer ends any running VelraTro process when an install is committed or
 * the program is uninstalled. RennoToManager is one shared instance. After StartWorker it listens
 * for a monitor's stopped event and a watchdog's abnormal event, and it starts or restarts the
 * service in response. StopWorker detaches those handlers and stops both helpers. TimerWorkerBase
 * is an abstract base that calls Execute on a repeating timer between Start and Stop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Timers;
using System.Windows.Forms;

namespace VelraTro
{
    /// <summary>
    /// RunInstaller(true) lets installation tools find this class and call its Commit and Uninstall
    /// overrides.
    /// </summary>
    [RunInstaller(true)]
    public class VelraTroInstaller : Installer
    {
        /// <summary>
        /// Processes are looked up by this name without its extension, so the lookup matches
        /// processes named VelraTro.
        /// </summary>
        const string MONITOR_EXE_NAME = "VelraTro.exe";

        private IContainer components;

        //=============================================
        //
        // Constructor
        //
        //---------------------------------------------
        public VelraTroInstaller()
            : base()
        {
            InitializeComponent();
        }

        //=============================================
        //
        // Method
        //
        //---------------------------------------------
        public override void Commit(System.Collections.IDictionary mySavedState)
        {
            this.KillProcess();
            base.Commit(mySavedState);
        }
        //---------------------------------------------
        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            // Running instances are ended before the base uninstall runs.
            this.KillProcess();
            base.Uninstall(savedState);
        }
        //---------------------------------------------
        void KillProcess()
        {
            // The outer catch swallows a failed process lookup, so Commit and Uninstall go on to
            // the base call anyway.
            try
            {
                var targetProcArry = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(MONITOR_EXE_NAME));
                foreach (var process in targetProcArry)
                {
                    // Each Kill has its own catch, so a process that already exited or can't be
                    // ended does not stop the rest from being killed.
                    try
                    {
                        process.Kill();
                    }
                    catch
                    {

                    }
                }

            }
            catch
            {
            }
        }

        //---------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent sets components during construction, so this check only matters
            // if disposal runs before that.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //---------------------------------------------
        private void InitializeComponent()
        {
            components = new Container();
        }

    }




    /// <summary>
    /// Other code reaches the single instance through Instance, and the private constructor stops
    /// it from creating more.
    /// </summary>
    public class RennoToManager : IDisposable
    {
        const string RM_SERVICE_NAME = "RennoTo";

        /// <summary>
        /// Field initializers create both helpers, so they exist before StartWorker subscribes to
        /// their events.
        /// </summary>
        private Monitor _serviceMonitor = new Monitor();
        private CommunicationWatchdog _serviceWatchdog = new CommunicationWatchdog();

        //=============================================
        //
        // Constractor
        //
        //---------------------------------------------
        public static RennoToManager Instance { get; } = new RennoToManager();

        //---------------------------------------------
        RennoToManager()
        {
            EventLogger.Instance.WriteInfoTrace("RennoToManager is starting.");
        }

        //=============================================
        //
        // Method
        //
        //---------------------------------------------
        public void StartWorker()
        {
            // Handlers are attached before the helpers start, so an event raised right after
            // starting is still handled.
            this.AddEventHandler();
            _serviceMonitor.Start();
            _serviceWatchdog.Start();
        }

        //---------------------------------------------
        public void StopWorker()
        {
            // Failures while detaching or stopping are logged instead of thrown to the caller.
            try
            {
                if (RennoToManager.Instance != null)
                {
                    this.RemoveEventHandler();
                    _serviceMonitor.Stop();
                    _serviceWatchdog.Stop();
                }
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace($"Failed to stop monitor service.", ex);
            }
        }

        //---------------------------------------------
        private void StartService()
        {
            // WaitForStatus blocks for up to 15 minutes and throws a timeout exception if the
            // service is not Running by then; the callers log that.
            using(ServiceController serviceController = new ServiceController(RM_SERVICE_NAME))
            {
                serviceController.Start();
                serviceController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(15));
            }
        }
 
        //---------------------------------------------
        private void StopService() 
        {
            using (ServiceController serviceController = new ServiceController(RM_SERVICE_NAME))
            {
                // Stop throws on a stopped service, so an already stopped service is left alone
                // and the restart can go straight to StartService.
                if (serviceController.Status == ServiceControllerStatus.Stopped)
                    return;
                
                serviceController.Stop();
                serviceController.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(15));
            }
        }

        //---------------------------------------------
        private void ServiceManager_ServiceStopped(object sender, EventArgs e)
        {
            // Catching here keeps a failed start from propagating back into the code that raised
            // the event.
            try
            {
                this.StartService();
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace($"Can't start {RM_SERVICE_NAME}.", ex);
            }
        }

        //---------------------------------------------
        private void ServiceManager_AbnormalDetected(object sener, EventArgs e)
        {
            try
            {
                // A restart is a stop and then a start; if the stop throws or times out, the start
                // is skipped and only the error is logged.
                this.StopService();
                this.StartService();
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace($"Can't restart {RM_SERVICE_NAME}.", ex);
            }
        }

        //---------------------------------------------
        private void AddEventHandler()
        {
            _serviceMonitor.RmServiceStopped += ServiceManager_ServiceStopped;
            _serviceWatchdog.RmServiceAbnormalDetected += ServiceManager_AbnormalDetected;
        }

        /// <summary>
        /// Remove event handlers.
        /// </summary>
        private void RemoveEventHandler()
        {
            // These remove the same handlers that AddEventHandler attached; removing a handler
            // that was never added has no effect.
            _serviceMonitor.RmServiceStopped -= ServiceManager_ServiceStopped;
            _serviceWatchdog.RmServiceAbnormalDetected -= ServiceManager_AbnormalDetected;
        }

        //------------------------------------------------------------------------------------
        #region Dispose
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);

            EventLogger.Instance.WriteInfoTrace("RennoToManager has disposed.");
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the monitor is disposed, and nulling it makes a second call skip it.
            if (disposing)
            {
                if (_serviceMonitor != null)
                {
                    _serviceMonitor.Dispose();
                    _serviceMonitor = null;
                }
            }
        }

        ~RennoToManager()
        {
            this.Dispose();
        }
        #endregion
    }




    /// <summary>
    /// Derived classes supply Execute. Start and Stop create and tear down a System.Timers.Timer
    /// that calls Execute every _interval milliseconds.
    /// </summary>
    public abstract class TimerWorkerBase : IDisposable
    {
        const int DEFAULT_INTERVAL = 1000;

        //=============================================
        //
        // Field
        //
        //---------------------------------------------

        protected int _interval = DEFAULT_INTERVAL;
        private System.Timers.Timer _timer;




        //=============================================
        //
        // Constructor
        //
        //---------------------------------------------
        public TimerWorkerBase(int interval)
        {
            // An interval of zero or less falls back to the default, so 0 or -5 gives 1000 ms,
            // while 250 stays 250 ms.
            _interval = 0 < interval ? interval : DEFAULT_INTERVAL;
        }

        ~TimerWorkerBase()
        {
            this.Dispose();
        }




         
        //=============================================
        //
        // Method
        //
        //---------------------------------------------

        #region IDisposable Members

        public void Dispose()
        {
            // Disposing only stops the timer. It can be called more than once because StopTimer
            // tolerates a null timer.
            this.StopTimer();
        }

        #endregion

        //---------------------------------------------
        public void Start()
        {
            this.StartTimer();
        }

        //---------------------------------------------
        public void Stop()
        {
            this.StopTimer();
        }

        //=============================================
        protected void StartTimer()
        {
            // Each start makes a new timer. AutoReset keeps its default of true, so Elapsed fires
            // repeatedly on thread-pool threads.
            _timer = new System.Timers.Timer();
            _timer.Elapsed += new ElapsedEventHandler(_timer_Elapsed);
            _timer.Interval = _interval;
            _timer.Enabled = true;
        }

        //---------------------------------------------
        protected void StopTimer()
        {
            // The timer is disabled before Close and Dispose so it raises no further Elapsed
            // events. Clearing the field lets a later Start create a fresh timer.
            if (_timer != null)
            {
                _timer.Enabled = false;
                _timer.Close();
                _timer.Dispose();
            }
            _timer = null;
        }

        /// <summary>
        /// Exceptions from Execute are swallowed, so one failing run does not affect later ticks.
        /// </summary>
        protected virtual void _timer_Elapsed(object source, ElapsedEventArgs e)
        {
            try
            {
                this.Execute();
            }
            catch
            {
            }
        }
        
        protected abstract void Execute();
    }
}
