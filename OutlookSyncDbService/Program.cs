/*
 * Entry point that runs LiveSyncService under the Windows service control manager.
 */
using System.ServiceProcess;

namespace OutlookSyncDbService
{
    static class Program
    {
        static void Main()
        {
            ServiceBase.Run(new LiveSyncService());
        }
    }
}
