/*
 * Entry point that builds one shared CheckLicense in the static constructor and runs the Windows
 * service with it.
 */
using RmLMService.LicenseChecker;
using System.ServiceProcess;

namespace RmLMService
{
    static class Program
    {
        static readonly ICheckLicense _checkLicense;

        static Program()
        {
            _checkLicense = new CheckLicense();
        }

        static void Main()
        {
            ServiceBase.Run(new ServiceBase[] {
                new RmLMService(_checkLicense)
            }); 
        }
    }
}
