/*
 * Records the thread's culture at startup, later switches the UI culture to the configured one,
 * and keeps a two-letter language code for choosing a help file. SetMachineCulture must run first,
 * because ChangeCurrentCulture throws until its flag is set. HelpFilePath looks beside the
 * executing assembly for a .chm file named after the current language and otherwise returns the
 * path of the English file.
 */
using System;
using System.IO;
using System.Reflection;
using System.Globalization;
using System.Threading;
using OutlookSyncDb.Common;

namespace OutlookSyncDb.Localization
{
    public static class CultureManagerOld
    {
        private static string machineCultureUI;
        private static bool machineCultureIsSet;
        private static string currentLanguage;

        public static void SetMachineCulture()
        {
            machineCultureUI = Thread.CurrentThread.CurrentCulture.Name;
            // Assumes a culture name of at least two characters. The invariant culture's empty
            // name makes Substring throw here.
            currentLanguage = machineCultureUI.Substring(0, 2);
            machineCultureIsSet = true;
        }

        public static string HelpFilePath
        {
            get
            {
                string fileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                        String.Format("OutlookSyncDb-{0}.chm", currentLanguage));
                if (File.Exists(fileName))
                {
                    return fileName;
                }
                else
                {
                    return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                        String.Format("OutlookSyncDb-{0}.chm", "en"));
                }
            }
        }

        public static void ChangeCurrentCulture()
        {
            ChangeCurrentCulture(AppSettings.Default.Culture);
        }

        private static void ChangeCurrentCulture(string cultureName)
        {
            if (!machineCultureIsSet)
                throw new Exception("You must first call SetMachineCulture()");
            string currentUICultureName;
            // When the two cultures share a language, the machine's full name wins. For example, a
            // de-AT machine with a de-DE setting stays de-AT, while an en-US setting switches the
            // UI to en-US.
            if (machineCultureUI.Substring(0, 2) == cultureName.Substring(0, 2))
            {
                currentUICultureName = machineCultureUI;
            }
            else
            {
                currentUICultureName = cultureName;
            }

            Thread.CurrentThread.CurrentUICulture = new CultureInfo(currentUICultureName);
            currentLanguage = currentUICultureName.Substring(0, 2);
        }
    }
}
