/*
 * Provides fixed names, paths and identifiers for the application. Some are computed once in the
 * static constructor, and the rest are built on each read from the executable's folder and
 * assembly. The initial profile folder carries the |MyDocuments| placeholder prefix that
 * AppSettings checks in shared mode.
 */
using OutlookSyncDb.Log;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using OutlookSyncDb.Oem.Altatec;


namespace OutlookSyncDb.Common
{
    public static class Constants
    {
        private static string taskAuthor;
        private static string appNameForTask;
        private static string appName;
        private static string initialProfileFolder;
        private static bool restrictEvaluation;
        private static string evalualtionLicenseUrl;

        /// <summary>
        /// Runs once, before the first member is used, so the edition check that picks AppName
        /// happens once and all these values stay fixed for the process lifetime.
        /// </summary>
        static Constants()
        {
            evalualtionLicenseUrl = "https://www.vendor-site.example/testlizenz";
            if (!AltatecHelpers.AltatecInstalled)
            {
                appName = "Outlook Sync Db 2017";
            }
            else
            {
                appName = "Outlook Sync Db altatec Edition";
            }
            appNameForTask = "Outlook Sync Db";
            taskAuthor = "TelteZa Software";
            initialProfileFolder = "|MyDocuments|OutlookSyncDb";
            restrictEvaluation = true;
        }

        public static string EvaluationLicenseUrl { get { return evalualtionLicenseUrl; } }

        public static bool RestrictEvaluation { get { return restrictEvaluation; } }

        public static string InitialProfileFolder { get { return initialProfileFolder; } }

        public static string TaskAuthor { get { return taskAuthor; } }

        public static string AppNameForTask { get { return appNameForTask; } }

        public static string AppName { get { return appName; } }

        /// <summary>
        /// Both this path and HelpFilePath point next to the running executable, because
        /// Application.StartupPath is its folder.
        /// </summary>
        public static string UpdaterPath { get { return Path.Combine(Application.StartupPath, "updater.exe"); } }

        /// <summary>
        /// CodeBase is a file URI, and only its last segment, the assembly file name, is returned.
        /// </summary>
        public static string AssemblyNameCodeBase { get { return Path.GetFileName(Assembly.GetExecutingAssembly().CodeBase); } }

        public static string HelpFilePath { get { return Path.Combine(Application.StartupPath, "OutlookSyncDb-de.chm"); } }

        /// <summary>
        /// Name des globalen Lock-Objektes.
        /// See https://msdn.microsoft.com/en-us/library/dd992755.aspx
        /// </summary>
        public static string GlobalLockIdentifier { get { return @"Global\OutlookSyncDb-GLock"; } }
    }
}
