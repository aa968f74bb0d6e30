/*
 * Entry point that hands a single RennoToService instance to the Windows service control manager
 * through ServiceBase.Run.
 */
using System.ServiceProcess;

namespace RennoTo
{
    static class Program
    {
        /// <summary>
        /// Main method
        /// </summary>
        static void Main()
        {
            ServiceBase[] servicesToRun;
            servicesToRun = new ServiceBase[]
            {
                new RennoToService()
            };

            ServiceBase.Run(servicesToRun);
        }
    }
}
