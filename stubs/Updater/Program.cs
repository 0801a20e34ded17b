// Stand-in for the maker's update program (updater.exe beside OutlookSyncDb.exe), which the program starts
// with "/silent" a few seconds after its start. The update server can't be had here, so there is never a
// newer version to install: the stand-in ends at once, as the real one does when it finds none.
namespace Updater
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
        }
    }
}
