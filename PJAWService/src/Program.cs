using System.ServiceProcess;

namespace TALTEREL.PJAWService
{
    static class Program
    {
        /// <summary>
        /// The controller service's entry point: runs PJAWService under the service control manager
        /// (mono-service here).
        /// </summary>
        static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new PJAWService() });
        }
    }
}
