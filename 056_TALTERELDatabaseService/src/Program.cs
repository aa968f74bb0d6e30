/*
 * Runs MeldaNo as a Windows service through the service control manager.
 */
using System.ServiceProcess; 

namespace TALTEREL.DatabaseService
{
    static class Program
    {
        static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new MeldaNo() });
        }
    }
}
