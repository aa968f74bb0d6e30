/*
 * Custom installer actions for a monitoring-and-control application, run by the .NET installer
 * framework. Install removes old shortcuts and the Run-key autostart entry. It removes the
 * startup-folder shortcuts only when the installed version differs from this assembly's. Commit
 * stops running copies, creates shortcuts for the edition chosen by installer parameters, gives
 * the built-in Users group Modify access to an operational file under ProgramData, and copies a
 * connection-info file from beside the setup program into ProgramData. Uninstall stops the
 * processes and removes every shortcut and autostart entry before the base cleanup; the static ACL
 * helpers look for an existing FullControl rule before adding a Modify rule.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Configuration.Install;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using TALTEREL;
using System.ComponentModel;
using Microsoft.Win32;
using System.Security.Principal;
using System.Security.AccessControl;

namespace BRIROREN
{
    /// <summary>
    /// RunInstaller(true) lets the installer framework find this class and call Install, then
    /// Commit on success, or Uninstall on removal; every setting below is read from
    /// Context.Parameters.
    /// </summary>
    [RunInstaller(true)]
    public class PJMCInstaller : Installer
    {
        // アプリケーション名
        private const string APP_NAME = "Multi Monitoring and Control Software";
        // リンク名
        // Standard版（PJ標準設定）
        private const string APP_STANDARD_EDITION = "PJMC.exe";
        // Lite版（PJ標準設定を変更）
        private const string APP_LITE_EDITION = "IXRITECLite.exe";
        // Advance Warningフォルダ名
        private const string DATA_FOLDER_NAME = @"Lorvolin\Advance Warning";
        // Advance Warning格納先ConnectInfoフォルダ名
        private const string CONNECTINFO_FOLDER_NAME = "ConnectInfo";
        // ConnectInfoファイル名
        private const string CONNECTINFO_FILE_NAME = "ServerConnectInfo.rmpf";
        // ショートカンファイル名
        private const string IXRITEC_SHORTCUT_FILE = "Multi Monitoring & Control Software.lnk";

        /// <summary>
        /// Released in Dispose; InitializeComponent creates it empty and nothing else in this class
        /// adds to it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PJMCInstaller()
        {
            // Only creates the component container; no installer state is prepared here.
            InitializeComponent();
        }

        /// <summary>
        /// インストール時に行なう処理をオーバーライドする。
        /// </summary>
        /// <param name="savedState">構成の保存情報を格納するディクショナリ</param>
        public override void Install(IDictionary stateSaver)
        {
            // The framework's own install step runs before the custom cleanup below.
            base.Install(stateSaver);
            // Removes desktop and Start menu shortcuts under the current and older names, so
            // Commit later recreates only the current name.
            deleteShortcut();
            // スタートアップから削除
            DeletionStartupRegistry();
            
            if(!VersionCompare())
            {
                DeletionStartup();
            }
        }
        /// <summary>
        /// インストールが成功した場合に行われる処理をオーバーライドする
        /// </summary>
        /// <param name="mySavedState">構成を格納するディクショナリ</param>
        public override void Commit(IDictionary mySavedState)
        {
            // After the base commit, the steps below run in order: stop running copies, create
            // shortcuts, set permissions, then copy the connection file. RegistrationShortcut can
            // throw out of Commit; the later steps swallow their own failures.
            base.Commit(mySavedState);

            //起動していたら終了
            killProcess();

            // ショートカット作成
            RegistrationShortcut(Context.Parameters["assemblypath"]);

            // ProgramData配下のMMCの運用フォルダとファイルにアクセス権を設定します
            // (PJMC, run by ordinary users, writes swa740.txt from its gateway settings)
            string directory = "Lorvolin\\swa740";
            string fileName = "swa740.txt";
            // Builds the file path under the machine-wide application-data folder; the directory
            // part is recovered below with GetDirectoryName.
            string pathFileName1 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), directory, fileName);

            // The directory rule is added before the file rule. Both helpers return false on
            // failure, for instance when the directory or file does not exist yet, and Commit
            // ignores those results and carries on.
            SetDirectorySecurityAllowUsers(Path.GetDirectoryName(pathFileName1));
            SetFileSecurityAllowUsers(pathFileName1);

            // 接続情報ファイルをコピー
            CopyFileToAdvanceWarning();

        }
        /// <summary>
        /// アンインストール時に行なう処理をオーバーライドする。
        /// </summary>
        public override void Uninstall(IDictionary savedState)
        {
            // 起動終了
            killProcess();

            // ショートカットの削除
            deleteShortcut();

            // スタートアップから削除
            DeletionStartupRegistry();
            
            // Unlike Install, Uninstall removes the startup-folder shortcuts and the
            // StartupApproved value without any version check.
            DeletionStartup();

            // The base call comes last, after the processes are stopped and the shortcuts and
            // autostart entries are removed.
            base.Uninstall(savedState);
        }

        /// <summary>
        /// ファイル起動
        /// </summary>
        private void startProcess()
        {
            try
            {
                // Launches the assemblypath file with a hidden window through DosCommandBase and
                // does not wait for it to exit.
                DosCommandBase cmd = new DosCommandBase();
                cmd.Command = Context.Parameters["assemblypath"];
                cmd.Execute();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Stops every running process of both editions. GetProcessesByName takes the name without
        /// its extension, so "PJMC.exe" becomes "PJMC".
        /// </summary>
        private void killProcess()
        {
            try
            {
                // 起動していれば停止
                foreach (string exeName in new[] { APP_STANDARD_EDITION, APP_LITE_EDITION })
                foreach (Process p in Process.GetProcessesByName(exeName.Replace(".exe","")))
                {
                    // A Kill failure, such as a process that has already exited, is swallowed for
                    // that process alone, so the remaining processes are still tried.
                    try
                    {
                        p.Kill();
                    }
                    catch
                    { }
                }
            }
            catch
            { }

        }

        /// <summary>
        /// デスクトップショートカット削除
        /// </summary>
        private void deleteShortcut()
        {
            // Any exception ends the method silently and skips the remaining deletions. For
            // example, a missing Shell Folders value leaves desktop null, and Path.Combine then
            // throws.
            try
            {
                //デスクトップ
                string comDesktop = @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders";
                // The all-users folder locations come from the Explorer Shell Folders key under
                // HKLM, whereas RegistrationShortcut uses Environment.GetFolderPath.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(comDesktop, false);
                // 共通(All Users)のデスクトップフォルダ
                string desktop = key.GetValue("Common Desktop") as string;

                // 旧名称のリンクを含めて削除
                string strBasicOldLink = Path.Combine(desktop, "Multi Monitoring & Control Software Ver2.0.lnk");
                string strBasicNewLink = Path.Combine(desktop, "Multi Monitoring & Control Software (Basic).lnk");
                string strProNewLink = Path.Combine(desktop, "Multi Monitoring & Control Software (Pro).lnk");
                string strDesktopLink = Path.Combine(desktop, IXRITEC_SHORTCUT_FILE);

                // Four names are removed from the desktop: the Ver2.0 name, the Basic and Pro
                // names, and the current IXRITEC_SHORTCUT_FILE name.
                TALTEREL.Utility.DeleteFile(strBasicOldLink);
                TALTEREL.Utility.DeleteFile(strBasicNewLink);
                TALTEREL.Utility.DeleteFile(strProNewLink);
                TALTEREL.Utility.DeleteFile(strDesktopLink);

                // スタートメニューショートカット
                string strLink = Path.Combine(Path.Combine(key.GetValue("Common Programs") as string, "Lorvolin"), "IXRITEC");
                // The same four names are removed from the nested Start menu subfolder built on
                // the line above, which is the folder RegistrationShortcut recreates.
                string strBasicLink = Path.Combine(strLink, "Multi Monitoring & Control Software Ver2.0.lnk");
                string strBasicNewProgramLink = Path.Combine(strLink, "Multi Monitoring & Control Software (Basic).lnk");
                string strProLink = Path.Combine(strLink, "Multi Monitoring & Control Software (Pro).lnk");
                string strLinkProgram = Path.Combine(strLink, IXRITEC_SHORTCUT_FILE);

                TALTEREL.Utility.DeleteFile(strBasicLink);
                TALTEREL.Utility.DeleteFile(strBasicNewProgramLink);
                TALTEREL.Utility.DeleteFile(strProLink);
                TALTEREL.Utility.DeleteFile(strLinkProgram);
            }
            catch
            {
            }
        }

        /// <summary>
        /// ショートカットの作成
        /// </summary>
        private void RegistrationShortcut(string assemblyPath)
        {
            // The application exe is looked for in the same folder as the installer assembly given
            // by assemblypath.
            string workingDirectory = System.IO.Path.GetDirectoryName(assemblyPath);
            // ENABLE_VSS_INTEGRATION equal to "1" selects the Lite exe. Any other value, or a
            // missing one (defaulted to "0"), selects the Standard exe.
            string ixritecExe = ((Context.Parameters["ENABLE_VSS_INTEGRATION"] ?? "0") == "1")
                ? APP_LITE_EDITION
                : APP_STANDARD_EDITION;
            string targetPath = System.IO.Path.Combine(workingDirectory, ixritecExe);
            
            // This throws out of Commit, so no shortcut is created when the chosen edition's exe
            // is absent.
            if (!System.IO.File.Exists(targetPath))
            {
                throw new FileNotFoundException("Target exe does not exist: " + targetPath);
            }

            // The startup-folder shortcut is made only when the startup parameter is exactly "1";
            // the desktop and Start menu shortcuts are made every time.
            if (Context.Parameters["startup"] == "1")
            {
                string startupPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup), IXRITEC_SHORTCUT_FILE);
                CreateShortcut(startupPath, targetPath, workingDirectory);
            }

            string desktopPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory),
                IXRITEC_SHORTCUT_FILE);

            CreateShortcut(desktopPath, targetPath, workingDirectory);

            string startMenuFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms),
                "Lorvolin",
                "IXRITEC");

            // The Start menu subfolder may not exist on a first install; CreateDirectory does
            // nothing when it already exists.
            Directory.CreateDirectory(startMenuFolder);
            string startMenuPath = Path.Combine(startMenuFolder, IXRITEC_SHORTCUT_FILE);
            CreateShortcut(startMenuPath, targetPath, workingDirectory);
        }
        /// <summary>
        /// ショートカット作成
        /// </summary>
        private void CreateShortcut(string shortcutPath, string targetPath, string workingDirectory)
        {
            // Both COM references start as null, so the finally block releases only the objects
            // that were actually created.
            object shell = null;
            object shortcut = null;

            try
            {
                // Gets the COM class by CLSID and drives it through InvokeMember by late binding:
                // CreateShortcut for the path, set TargetPath and WorkingDirectory, then Save.
                Type shellType = Type.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8"));
                shell = Activator.CreateInstance(shellType);

                shortcut = shellType.InvokeMember("CreateShortcut",System.Reflection.BindingFlags.InvokeMethod,null,shell,new object[] { shortcutPath });

                shortcut.GetType().InvokeMember("TargetPath",System.Reflection.BindingFlags.SetProperty,null,shortcut,new object[] { targetPath });

                shortcut.GetType().InvokeMember("WorkingDirectory",System.Reflection.BindingFlags.SetProperty,null,shortcut,new object[] { workingDirectory });

                shortcut.GetType().InvokeMember("Save",System.Reflection.BindingFlags.InvokeMethod,null,shortcut,null);
            }
            finally
            {
                // The release runs in finally, so both COM objects are freed even when a property
                // set or Save throws; that exception still reaches Commit.
                if (shortcut != null)
                {
                    Marshal.FinalReleaseComObject(shortcut);
                }
                if (shell != null)
                {
                    Marshal.FinalReleaseComObject(shell);
                }
            }
        }

        /// <summary>
        /// startupフォルダから削除
        /// </summary>
        private void DeletionStartup()
        {
            // Replace turns "PJMC.exe" into "PJMC.lnk". RegistrationShortcut never writes that
            // name, and it is removed alongside the current shortcut name.
            TryDeleteShortcut(APP_STANDARD_EDITION.Replace(".exe", ".lnk"));
            TryDeleteShortcut(IXRITEC_SHORTCUT_FILE);
            // The StartupApproved entry is cleared after the shortcut files are deleted.
            DeletionStartupConfig();
        }

        private void TryDeleteShortcut(string shortcutFile)
        {
            // Only the all-users Startup folder from GetShortcutPath is checked, and a failed
            // delete is ignored.
            string targetPath = GetShortcutPath(shortcutFile);
            if (File.Exists(targetPath))
            {
                try
                {
                    File.Delete(targetPath);
                }
                catch
                { }
            }
        }
        
        // startapproved側の削除
        private void DeletionStartupConfig()
        {
            // Any registry failure, such as no write access to HKLM, is ignored.
            try
            {
                // システム最優先（ローカルマシン64bit用）
                using (RegistryKey hklm32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    // Opened writable in the 64-bit registry view, so the native key is edited
                    // even when the installer runs as 32-bit; a missing key ends the method.
                    using (RegistryKey startupApproved = hklm32.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\StartupApproved\StartupFolder", true))
                    {
                        if (startupApproved == null)
                        { return; }
                        // The value name is the shortcut file name; passing false makes an absent
                        // value a no-op rather than an exception.
                        startupApproved.DeleteValue(IXRITEC_SHORTCUT_FILE, false);

                    }
                }

            }
            catch { }

        }

        /// <summary>
        /// スタートアップからトレイアイコンを削除
        /// </summary>
        private void DeletionStartupRegistry()
        {
            // Removes the HKLM Run value named APP_NAME. A missing key returns early, and a
            // missing value is ignored because of the false argument.
            try
            {
                using (RegistryKey key =
                    Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
                {
                    if (key == null)
                    { return; }
                    key.DeleteValue(APP_NAME, false);
                    key.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// アプリケーションのバージョン取得
        /// </summary>
        /// <returns></returns>
        private String GetAppVersion()
        {
            // Stays "" when no Uninstall entry matches or when any error occurs.
            string reVer = "";

            string reg_path = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

            try
            {
                RegistryKey keyRoot = Registry.LocalMachine.OpenSubKey(reg_path, false);
                if (keyRoot != null)
                {
                    // Opens each Uninstall subkey and compares its DisplayName exactly with
                    // APP_NAME; the first match decides the result.
                    foreach (string child in keyRoot.GetSubKeyNames())
                    {
                        RegistryKey key = Registry.LocalMachine.OpenSubKey(reg_path + @"\" + child, false);

                        if (key.GetValue("DisplayName") != null && APP_NAME == key.GetValue("DisplayName").ToString())
                        {
                            if (key.GetValue("DisplayVersion") == null)
                            {
                                // A matching entry without DisplayVersion returns "" at once,
                                // which makes VersionCompare false unless GetInstallerVersion also
                                // returned "".
                                return "";
                            }
                            reVer = key.GetValue("DisplayVersion").ToString();
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return reVer;
        }

        /// <summary>
        /// インストーラーアプリケーションのバージョン
        /// </summary>
        /// <returns></returns>
        private String GetInstallerVersion()
        {
            string version = "";

            try
            {
                System.Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

                version = String.Format("{0}.{1}.{2}", ver.Major, ver.Minor, ver.Build);
            }
            catch (Exception)
            {
            }
            return version;
        }

        /// <summary>
        /// バージョン比較
        /// </summary>
        /// <returns></returns>
        private bool VersionCompare()
        {
            // String.Equals compares ordinally, so "2.1.0" and "2.01.0" are treated as different.
            if (GetAppVersion().Equals(GetInstallerVersion()))
            { return true; }
            else
            { return false; }
        }
 
        /// <summary>
        /// ConnectInfoフォルダに接続情報ファイルをコピー
        /// </summary>
        private void CopyFileToAdvanceWarning()
        {
            try
            {
                //Context.Parameters["sourcepath"]はインストーラーのexeファイルということで、そのファイルの親ディレクトリを取得
                string exeDir = Path.GetDirectoryName(Context.Parameters["sourcepath"]);
                if (string.IsNullOrEmpty(exeDir))
                {
                    return;
                }

                // For a setup at X\setup.exe this looks for X\ServerConnectInfo.rmpf; when that
                // file is absent nothing is copied.
                string sourceFile = Path.Combine(exeDir, CONNECTINFO_FILE_NAME);
                if (!File.Exists(sourceFile))
                {
                    return;
                }

                string targetDir = Path.Combine(
                                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                    DATA_FOLDER_NAME,                   // @"Lorvolin\Advance Warning"
                                    CONNECTINFO_FOLDER_NAME);           // "ConnectInfo"

                // 初回導入時など、フォルダが無ければ作る
                Directory.CreateDirectory(targetDir);

                // Copying with overwrite replaces any earlier copy, so each install takes the file
                // shipped beside its setup. Any failure in this method is swallowed.
                string targetFile = Path.Combine(targetDir, CONNECTINFO_FILE_NAME);

                // 同名が あれば上書き（true）
                File.Copy(sourceFile, targetFile, overwrite: true);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Resolves a name in the all-users Startup folder, the same folder where
        /// RegistrationShortcut writes the startup shortcut.
        /// </summary>
        private string GetShortcutPath(string lnkName)
        {
            // スタートアップフォルダのパスを取得 & フルパス化
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonStartup), lnkName);
        }
        /// <summary>
        /// ファイルへの変更アクセス ルールをUsersに適用する
        /// </summary>
        /// <param name="filePathName">設定対象のファイルパス</param>
        public static bool SetFileSecurityAllowUsers(string filePathName)
        {
            try
            {
                // No rule is added when Users already has a rule of exactly FullControl; the
                // Modify rule this method adds does not satisfy that check.
                if (IsAllowFileSecurity(filePathName, WellKnownSidType.BuiltinUsersSid))
                    return true;

                FileInfo fileinfo = new FileInfo(filePathName);
                FileSecurity fileSecurity = fileinfo.GetAccessControl();
                SecurityIdentifier si = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
                // Adds an allow rule for Modify to the existing ACL without replacing it. It takes
                // effect only when SetAccessControl writes the ACL back.
                fileSecurity.AddAccessRule(new FileSystemAccessRule(si, FileSystemRights.Modify, AccessControlType.Allow));

                fileinfo.SetAccessControl(fileSecurity);
            }
            catch (Exception)
            {
                // Any failure, including a missing file, is reported as false instead of being
                // thrown.
                return false;
            }
            return true;
        }

        public static bool SetFileSecurityAllowEveryone(string dirpath, string wildcard)
        {
            // AllDirectories makes the search recursive; exceptions from the search itself are not
            // caught here.
            string[] files = System.IO.Directory.GetFiles(dirpath, wildcard, System.IO.SearchOption.AllDirectories);
            foreach (string file in files)
            {
                // Stops at the first file whose call returns false, leaving the later files
                // untouched.
                if (!BRIROREN.ClsBRIRORENMisc.SetFileSecurityAllowEveryone(file))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// ディレクトリ以下の変更アクセス ルールをUsersに適用する
        /// </summary>
        /// <param name="filePathName">設定対象のディレクトリ</param>
        public static bool SetDirectorySecurityAllowUsers(string dirPath)
        {
            try
            {
                if (IsAllowDirectorySecurity(dirPath, WellKnownSidType.BuiltinUsersSid))
                    return true;

                // ContainerInherit and ObjectInherit make the Modify rule apply to subfolders and
                // files in the directory as well as to the directory itself.
                FileSystemAccessRule astatRule = new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null),
                          FileSystemRights.Modify,
                          InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                          PropagationFlags.None, AccessControlType.Allow);

                DirectorySecurity dirSecurity = System.IO.Directory.GetAccessControl(dirPath);
                dirSecurity.AddAccessRule(astatRule);

                System.IO.Directory.SetAccessControl(dirPath, dirSecurity);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 指定されたファイルがフルコントロールを許可しているか
        /// </summary>
        /// <param name="path">ファイル名</param>
        /// <param name="sid">WorldProfileまたはAdministrators</param>
        /// <returns></returns>
        public static bool IsAllowFileSecurity(string path, WellKnownSidType sid)
        {
            try
            {
                bool isAllow = false;
                // GetAccessRules(true, true, ...) includes explicit and inherited rules and
                // reports identities as SIDs, which the cast below relies on.
                foreach (FileSystemAccessRule fsp in File.GetAccessControl(path).GetAccessRules(true, true, typeof(SecurityIdentifier)))
                {
                    SecurityIdentifier sid1 = (SecurityIdentifier)fsp.IdentityReference;
                    if (sid1.IsWellKnown(sid))
                    {
                        // Equals compares the whole rights value, so only a rule whose value is
                        // exactly FullControl counts.
                        if (fsp.FileSystemRights.Equals(System.Security.AccessControl.FileSystemRights.FullControl))
                        {
                            isAllow = true;
                            break;
                        }
                    }
                }

                return isAllow;
            }
            catch (Exception)
            {
                // An unreadable ACL or a missing path gives false, so the callers go on to try
                // adding the rule.
                return false;
            }
        }

        /// <summary>
        /// 指定されたフォルダがフルコントロールを許可しているか
        /// </summary>
        /// <param name="path">ファイル名</param>
        /// <param name="sid">WorldProfileまたはAdministrators</param>
        /// <returns></returns>
        public static bool IsAllowDirectorySecurity(string path, WellKnownSidType sid)
        {
            try
            {
                bool isAllow = false;
                // The same check as IsAllowFileSecurity, reading the directory's ACL instead.
                foreach (FileSystemAccessRule fsp in Directory.GetAccessControl(path).GetAccessRules(true, true, typeof(SecurityIdentifier)))
                {
                    SecurityIdentifier sid1 = (SecurityIdentifier)fsp.IdentityReference;
                    if (sid1.IsWellKnown(sid))
                    {
                        if (fsp.FileSystemRights.Equals(System.Security.AccessControl.FileSystemRights.FullControl))
                        {
                            isAllow = true;
                            break;
                        }
                    }
                }

                return isAllow;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing is true; the constructor always creates
            // components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネントの初期化
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
    /// <summary>
    /// Wraps a ProcessStartInfo set up for a hidden launch. Callers set Command, and optionally
    /// Arguments and WorkingDirectory, then call Execute.
    /// </summary>
    public class DosCommandBase
    {
        /// <summary>
        /// Nothing in this class assigns a nonzero value, so Error stays 0.
        /// </summary>
        private int _error = 0;
        /// <summary>
        /// Output is redirected, but nothing here reads it, so Results stays empty.
        /// </summary>
        private string _results = string.Empty;
        private ProcessStartInfo _psi = new ProcessStartInfo();


        public DosCommandBase()
        {
            _psi.RedirectStandardInput = false;
            _psi.RedirectStandardOutput = true;
            // UseShellExecute must be false for the output redirection, and for CreateNoWindow to
            // take effect.
            _psi.UseShellExecute = false;
            //  CreateNoWindowプロパティがTrueでUseShellExecuteがFalseの時、
            // 起動するコンソール・アプリケーションのウィンドウは表示されません
            _psi.CreateNoWindow = true;
        }

        public string Command
        {
            get { return _psi.FileName; }
            set { _psi.FileName = value; }
        }

        public string Arguments
        {
            get { return _psi.Arguments; }
            set { _psi.Arguments = value; }
        }

        public string WorkingDirectory
        {
            get { return _psi.WorkingDirectory; }
            set { _psi.WorkingDirectory = value; }
        }

        public string Results
        {
            get { return _results; }
        }

        public int Error
        {
            get { return _error; }
        }

        public int Execute()
        {
            // Starts the process and returns at once without waiting for it to exit; the returned
            // Process object is not kept.
            Process.Start(_psi);

            return Error;
        }
    }
}
