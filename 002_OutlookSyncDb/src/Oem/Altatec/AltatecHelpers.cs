using System;
using System.IO;
using System.Windows.Forms;

namespace OutlookSyncDb.Oem.Altatec
{
    public static class AltatecHelpers
    {
        /// <summary>
        /// Die altatec-Edition liegt mit der Datei "altatec.oem" neben dem Programm.
        /// </summary>
        public static bool AltatecInstalled
        {
            get { return File.Exists(Path.Combine(Application.StartupPath, "altatec.oem")); }
        }
    }
}
