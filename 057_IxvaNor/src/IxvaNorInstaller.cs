/*
 * Installer hook that, when an install is committed and when the product is uninstalled, first
 * forcibly ends every running process named IxvaNor and then lets the base Installer finish its
 * own step. Errors from listing or killing processes are swallowed, so neither step is aborted by
 * them.
 */
using System.Collections;
using System.Configuration.Install;
using Diagnostics = System.Diagnostics;
using System.IO;
using System.ComponentModel;

namespace IxvaNor
{
  [RunInstaller(true)]
  public class IxvaNorInstaller : Installer
  {
    private const string MONITOR_EXE_NAME = "IxvaNor.exe";

    private IContainer components;

    /// <summary>コンストラクタ</summary>
    public IxvaNorInstaller()
    {
      InitializeComponent();
    }

    /// <summary>インストール時</summary>
    public override void Commit(IDictionary mySavedState)
    {
      // Killing first means no process with that name is still running at the moment the base
      // commit runs.
      KillProcess();
      base.Commit(mySavedState);
    }

    /// <summary>アンインストール時</summary>
    public override void Uninstall(IDictionary savedState)
    {
      KillProcess();
      base.Uninstall(savedState);
    }

    /// <summary>サービス監視プロセスを終了する</summary>
    private void KillProcess()
    {
      try
      {
        // GetProcessesByName expects the name without ".exe", so this gives "IxvaNor".
        var procName = Path.GetFileNameWithoutExtension(MONITOR_EXE_NAME);
        foreach (var proc in Diagnostics.Process.GetProcessesByName(procName))
        {
          // Each kill has its own catch, so one process that has already exited or cannot be ended
          // does not stop the loop from reaching the rest.
          try { proc.Kill(); } catch { }
        }
      }
      catch
      {
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
    }
  }
}
