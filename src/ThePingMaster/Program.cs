using System.ServiceProcess;

namespace ThePingMaster
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
            { 
                new ThePingMasterService() 
            };
            // Blocks while the service runs; the service control manager must start this process.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
