/*
 * Installer hooks that the .NET setup pipeline runs because of RunInstaller(true). On Commit, any
 * running scheduler processes are stopped and a shortcut to the installed executable is saved in
 * the all-users Startup folder, which launches it at logon. On Uninstall, the processes are
 * stopped and that shortcut is deleted before the base uninstall runs. The shortcut path is built
 * once per instance from the common startup folder and SHORTCUT_FILE.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace IXRITECScheduler
{
    [RunInstaller(true)]
    public class IXRITECSchedulerInstaller : Installer
    {
        // The startup folder where the shortcut link is placed.
        private readonly string _shortcutPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup) +"\\"+ SHORTCUT_FILE;
        // Shortcut link file name
        const string SHORTCUT_FILE = "IXRITECScheduler.lnk";

        private IContainer components;

        public IXRITECSchedulerInstaller()
        {
            InitializeComponent();
        }
        public override void Uninstall(IDictionary savedState)
        {
            // Stopping the scheduler first means no instance keeps running after its shortcut and
            // files are removed.
            killProcess();
            RemoveShrotcutFile();
            //Base class's uninstall operation is executed.
            base.Uninstall(savedState);
        }
        public override void Commit(IDictionary mySavedState)
        {
            base.Commit(mySavedState);

            // Any running instance is killed. Nothing is started here, so the installed build next
            // runs through the Startup shortcut at logon.
            killProcess();
            CreateShrotcutFile();
        }
        private void startProcess()
        {
            try
            {
                Process process = new Process();
                process.StartInfo.FileName = Context.Parameters["assemblypath"];
                process.StartInfo.UseShellExecute = false;
                process.Start();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void killProcess()
        {
            // Name of this application's process to be killed.
            string processName = Path.GetFileNameWithoutExtension(AppCommon.SCHEDULER_EXE_NAME);

            // processName is the exe name without ".exe", because GetProcessesByName matches names
            // without the extension. Every error here is swallowed, so this step never makes
            // Commit or Uninstall fail.
            try
            {
                //Look for the process by name
                Process[] processes = Process.GetProcessesByName(processName);
                foreach (Process tgtPs in processes)     //If you find and execute
                {
                    // Each Kill is guarded separately, so one process that has already exited or
                    // refuses the kill does not stop the loop from reaching the rest.
                    try
                    {
                        tgtPs.Kill();                               //Kill it
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
            catch (Exception ex)
            {

            }



        }

        /// <summary>
        ///Shortcut creation process
        /// </summary>
        private void CreateShrotcutFile()
        {
            // The shell COM object is created from its CLSID and driven by late binding through
            // InvokeMember, with no compile-time interop types.
            Type t = Type.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8")); //Shell
            object shell = Activator.CreateInstance(t);
            // CreateShortcut returns a shortcut object for _shortcutPath. Setting TargetPath to
            // the installer's assemblypath parameter and then calling Save writes the .lnk file.
            var lnk = t.InvokeMember("CreateShortcut", System.Reflection.BindingFlags.InvokeMethod, null, shell, new object[] { _shortcutPath });
            t.InvokeMember("TargetPath", System.Reflection.BindingFlags.SetProperty, null, lnk, new object[] { Context.Parameters["assemblypath"] });
            t.InvokeMember("Save", System.Reflection.BindingFlags.InvokeMethod, null, lnk, null);

            // Both COM objects are released at once rather than left for garbage collection.
            Marshal.FinalReleaseComObject(lnk);
            Marshal.FinalReleaseComObject(shell);
        }

        /// <summary>
        /// Shortcut deletion process
        /// </summary>
        private void RemoveShrotcutFile()
        {
            // A missing shortcut, for example one deleted by hand, is treated as nothing to do, so
            // uninstall does not fail on it.
            if (!File.Exists(_shortcutPath))
            {
                return;
            }

            File.Delete(_shortcutPath);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
