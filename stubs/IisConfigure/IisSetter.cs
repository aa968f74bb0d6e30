// Stand-in for the IIS set-up library (IisConfigure.IisSetter) that the controller's IisMonitor
// calls to keep the EWS web site running. IIS itself is a host program and is not rebuilt:
// IsServiceRunning asks the service manager for real (where it can't be asked, the service counts
// as not running); Setting only records that the site set-up was requested.
using System;
using System.Diagnostics;
using System.ServiceProcess;

namespace IisConfigure
{
    public static class IisSetter
    {
        /// <summary>True when the Windows service of that name is running.</summary>
        public static bool IsServiceRunning(string serviceName)
        {
            try
            {
                using (ServiceController controller = new ServiceController(serviceName))
                {
                    return controller.Status == ServiceControllerStatus.Running;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Would set up the IIS site on the given web folder; here it only records the request.</summary>
        public static void Setting(string webFolderPath)
        {
            Trace.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss ") + "IIS site set-up requested (no IIS here): " + webFolderPath);
        }
    }
}
