using IXRITECScheduler.Properties;
using BRIROREN;
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;


namespace IXRITECScheduler
{
    static class Program
    {
        //Agent object instance holder
        static ClsScheduleAgent _ScheduleAgent = null;


        static NotifyIcon icon = new NotifyIcon();
        static ContextMenuStrip menu = new ContextMenuStrip();

        /// <summary>
        /// Entry point for this application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            //Constant
            const string MUTEX_ID = "Global\\" + AppCommon.SCHEDULER_EXE_NAME; //Specify 'Global' dedicated to kernel objects so that they can be shared by all users in terminal services.
            bool result;

            // Everyone gets full control, so a copy started by another user or session opens the
            // existing Global mutex and sees result false instead of failing on access.
            var mutexSecurity = new System.Security.AccessControl.MutexSecurity();
            var rule = new System.Security.AccessControl.MutexAccessRule(
                new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null),
                System.Security.AccessControl.MutexRights.FullControl,
                System.Security.AccessControl.AccessControlType.Allow);
            mutexSecurity.AddAccessRule(rule);
            // Created already owned. result is true only if this call created the mutex, so only
            // the first copy runs.
            Mutex mutex = new Mutex(true, MUTEX_ID, out result, mutexSecurity);
            //Process duplicate startup prevention
            if (result)
            {
                // The finally below releases the mutex on this same thread, as Mutex requires of
                // its owner, even when initialization throws.
                try
                {
                    Initialize();

                    //Get a schedule agent object.
                    _ScheduleAgent = ClsScheduleAgent.GetInstance();
                    if (_ScheduleAgent != null)
                    {
                        //Notify scheduler startup.
                        EventLogger.Instance.WriteInfoTrace("IXRITEC Scheduler Start.");
                        //Schedule worker start
                        _ScheduleAgent.StartWorker();
                        // Message loop with no main form. It runs until Exit in the tray menu
                        // calls Application.Exit.
                        Application.Run();
                    }
                    else
                    {
                        EventLogger.Instance.WriteErrorTrace("Initialization failed.");
                    }
                }
                catch (Exception ex)
                {
                    EventLogger.Instance.WriteErrorTrace("An exception occurred in IXRITEC Scheduler.", ex);
                }
                finally
                {
                    //Release Mutex
                    mutex.ReleaseMutex();
                    mutex.Close();
                    //Notify scheduler stop
                    EventLogger.Instance.WriteInfoTrace("IXRITEC Scheduler Stop.");
                }
            }
            else
            {
                //Notify that it is a duplicate startup
                EventLogger.Instance.WriteErrorTrace(Path.GetFileNameWithoutExtension(AppCommon.SCHEDULER_EXE_NAME) + " is already running.");
                // Not owned by this copy, so it is only closed, never released.
                mutex.Close();
            }
        }
        static void Initialize()
        {
            //notify icon creation
            CreateNotifyIcon();
            // Disposing the icon on exit removes it from the tray at once.
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
        }

        /// <summary>
        /// Creates a tray-resident icon.
        /// </summary>
        static void CreateNotifyIcon()
        {
            try
            {
                // Loaded from the application's own folder. On failure the icon stays
                // without an image and is not shown in the tray.
                icon.Icon = new System.Drawing.Icon(Path.Combine(Application.StartupPath, "IXRITEC-public_RM.ico"));
            }
            catch(Exception ex)
            {

            }
            
            icon.ContextMenuStrip = CreateContextMenu();
            // The NotifyIcon tooltip text must stay under 64 characters.
            icon.Text = Path.GetFileNameWithoutExtension(AppCommon.SCHEDULER_EXE_NAME);
            icon.Visible = true;
        }
        /// <summary>
        /// Creates the context menu to display in response to a right-click.
        /// </summary>
        /// <returns>Context menu</returns>
        static ContextMenuStrip CreateContextMenu()
        {


            // Items are appended to the static menu, so this runs once per process.
            menu.Items.Add("ScheduleList", null, (sender, e) => OpenScheduleList(sender, e));
            menu.Items.Add("ScheduleExecuteLog", null, (sender, e) => OpenLogInfoForm(sender, e));
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add("Exit", null, (sender, e) => Application.Exit());
            return menu;
        }

        /// <summary>
        /// Releases the notify icon.
        /// </summary>
        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            menu.Dispose();
            icon.Dispose();
        }


        /// <summary>
        /// Displays the status display form.
        /// </summary>
        static void OpenLogInfoForm(object sender, EventArgs e)
        {
            // The dialog is modal, so the tray menu cannot open a second window until this one
            // closes.
            using (var form = new FrmLogInfo(_ScheduleAgent.LogDataList))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Displays the schedule list form.
        /// </summary>
        static void OpenScheduleList(object sender, EventArgs e)
        {
            using (var form = new FrmScheduleList())
            {
                form.ShowDialog();
            }
        }
    }
}
