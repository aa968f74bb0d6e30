/*
 * Copies a set of XML settings files from a folder given on the command line into a fixed folder
 * under the shared application-data directory. The copy only happens while a named Windows service
 * is stopped, and the service is restarted afterwards. Main checks that the source folder and its
 * main file exist, stops the service, copies each file through copyFile, and reports any failure
 * as exit code 1. copyFile grants the Everyone group full control of each copied file and clears
 * its read-only flag, using the access-rule helpers further down.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;

namespace IXRITECImporter
{
    class Program
    {
        static void Main(string[] args)
        {
            int exitCode = 0;
            ServiceController service = null;
            try
            {
                // Destination folder; it is used as-is and never created here, so copying fails if
                // it does not exist.
                String backup_dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Lorvolin\Advance Warning");
                // With no argument the process ends with exit code 0 and does nothing else.
                if (args.Length == 0)
                {
                    Environment.Exit(0);
                    return;
                }
                String source_dir = args[0] + @"\Advance Warning";
                String new_dir = backup_dir;

                if (Directory.Exists(source_dir))
                {
                    String srcFile = source_dir + @"\projector_tree.xml";
                    String dstFile = new_dir + @"\projector_tree.xml";

                    if (File.Exists(srcFile))
                    {
                        // Any exception from here on, such as a service that is not installed, is
                        // caught below and turns into exit code 1.
                        service = new ServiceController("PJAWService");
                        // If the service is not running, no file is copied, even though
                        // projector_tree.xml exists.
                        if (service.Status == ServiceControllerStatus.Running)
                        {
                            service.Stop();
                            service.WaitForStatus(ServiceControllerStatus.Stopped);

                            // The finally block restarts the service even if a copy throws; the
                            // exception then reaches the outer catch, so the process exits with 1
                            // but the service is running again.
                            try
                            {
                                copyFile(srcFile, dstFile);

                                // The other two files are optional and are skipped when absent;
                                // only projector_tree.xml is required.
                                srcFile = source_dir + @"\PJAWconfig.xml";
                                if (File.Exists(srcFile))
                                {
                                    dstFile = new_dir + @"\PJAWconfig.xml";
                                    copyFile(srcFile, dstFile);
                                }

                                srcFile = source_dir + @"\PJAW_deviceidlist.xml";
                                if (File.Exists(srcFile))
                                {
                                    dstFile = new_dir + @"\PJAW_deviceidlist.xml";
                                    copyFile(srcFile, dstFile);
                                }
                            }
                            finally
                            {
                                service.Start();
                                service.WaitForStatus(ServiceControllerStatus.Running);
                            }
                        }
                        service.Dispose();
                    }
                }
            }
            catch
            {
                exitCode = 1;
            }
            finally
            {
                if (service != null)
                {
                    service.Dispose();
                }
            }

            Environment.Exit(exitCode);
        }

        /// <summary>
        /// Overwrites dstFile, then adds an Everyone full-control rule. For example, attributes
        /// ReadOnly|Archive are masked down to Archive, so later copies can overwrite the file.
        /// </summary>
        static void copyFile(String srcFile, String dstFile)
        {
            if (File.Exists(srcFile))
            {
                File.Copy(srcFile, dstFile, true);
                SetFileSecurityAllowEveryone(dstFile);
                FileAttributes attributes = File.GetAttributes(dstFile);
                File.SetAttributes(dstFile, attributes & ~FileAttributes.ReadOnly);
            }
        }

        /// <summary>
        /// Returns true without changes if Everyone already has full control. Otherwise it adds
        /// that allow rule to the file's access list. Any exception gives false instead of being
        /// thrown.
        /// </summary>
        public static bool SetFileSecurityAllowEveryone(string filePathName)
        {
            try
            {
                if (IsAllowFileSecurity(filePathName, WellKnownSidType.WorldSid) == true)
                {
                    return true;
                }

                FileInfo fi = new FileInfo(filePathName);
                FileSecurity fs = fi.GetAccessControl();
                SecurityIdentifier sid
                    = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                fs.AddAccessRule(new FileSystemAccessRule(sid, FileSystemRights.FullControl, AccessControlType.Allow));
                fi.SetAccessControl(fs);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Walks every file matching the wildcard in dirpath and all its subfolders, and stops at
        /// the first file that returns false. An empty match returns true. An exception from
        /// Directory.GetFiles is not caught here.
        /// </summary>
        public static bool SetFileSecurityAllowEveryone(string dirpath, string wildcard)
        {
            foreach (string filePath in Directory.GetFiles(dirpath, wildcard, SearchOption.AllDirectories))
            {
                if (SetFileSecurityAllowEveryone(filePath) == false)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool SetDirectorySecurityAllowEveryone(string dirPath)
        {
            try
            {
                if (IsAllowDirectorySecurity(dirPath, WellKnownSidType.WorldSid) == true)
                {
                    return true;
                }

                // The inheritance flags make the rule apply to files and subfolders created inside
                // the directory, not just to the directory itself.
                FileSystemAccessRule FileSystemAccess = new FileSystemAccessRule(
                    new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow);

                DirectorySecurity security = Directory.GetAccessControl(dirPath);
                security.AddAccessRule(FileSystemAccess);
                Directory.SetAccessControl(dirPath, security);

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Counts both explicit and inherited rules. A rule matches only if its rights equal
        /// FullControl exactly, so a rule with fewer rights does not count. A read failure returns
        /// false, which makes the callers try to add the rule anyway.
        /// </summary>
        public static bool IsAllowFileSecurity(string path, WellKnownSidType sid)
        {
            try
            {
                bool hasRight = false;
                var ds = File.GetAccessControl(path);
                var rules = ds.GetAccessRules(true, true, typeof(SecurityIdentifier));

                foreach (FileSystemAccessRule rule in rules)
                {
                    if ((rule.IdentityReference as SecurityIdentifier).IsWellKnown(sid))
                    {
                        if (rule.FileSystemRights.Equals(FileSystemRights.FullControl))
                        {
                            hasRight = true;
                            break;
                        }
                    }
                }
                return hasRight;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same check as IsAllowFileSecurity, but on a directory's access list.
        /// </summary>
        public static bool IsAllowDirectorySecurity(string path, WellKnownSidType sid)
        {
            try
            {
                bool hasRight = false;
                var ds = Directory.GetAccessControl(path);
                var rules = ds.GetAccessRules(true, true, typeof(SecurityIdentifier));

                foreach (FileSystemAccessRule rule in rules)
                {
                    if ((rule.IdentityReference as SecurityIdentifier).IsWellKnown(sid))
                    {
                        if (rule.FileSystemRights.Equals(FileSystemRights.FullControl))
                        {
                            hasRight = true;
                            break;
                        }
                    }
                }
                return hasRight;
            }
            catch (Exception)
            {
                return false;
            }
        }

    }
}
