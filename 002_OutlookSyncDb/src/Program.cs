using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OutlookSyncDb.Common;
using OutlookSyncDb.Forms;
using DevExpress.LookAndFeel;
using OutlookSyncDb.Log;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Shared;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeWorker;
using DevExpress.XtraEditors;
using OutlookSyncDb.Licensing;

namespace OutlookSyncDb
{
    /// <summary>
    /// Hauptklasse von OutlookSyncDb
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Den neuen Settings übernehmen
        /// Ab Version 6.0.145 im Updater dauerhaft enthalten. Ältere Updates waren noch auf 
        /// versionsspezifische Settings angewiesen, so dass eine Übernahme im Updater leider 
        /// nicht funktioniert hatte.
        /// </summary>
        private static void upgradeSettings()
        {
            // alte Einstellungen aus vorherigen Versionen von OutlookSyncDb übernehmen
            if (!Settings.Default.PreviousSettingsUpgraded)
            {
                // Upgrade pulls values from the previous version's settings; the flag is saved
                // immediately so this runs only once per settings store.
                Settings.Default.Upgrade();
                Settings.Default.PreviousSettingsUpgraded = true;
                Settings.Default.Save();
            }

            // behavior settings upgrade
            if (!SettingsBehavior.Default.PreviousSettingsUpgraded)
            {
                // Behaviour settings carry their own flag and are upgraded independently of the
                // main settings.
                SettingsBehavior.Default.Upgrade();
                SettingsBehavior.Default.PreviousSettingsUpgraded = true;
                SettingsBehavior.Default.Save();
            }
        }


        private static void setVisualStyles()
        {
            // Visual styles must be enabled before the first form is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Devexpress Skin Einstellungen:
            UserLookAndFeel.Default.SetSkinStyle("Office 2016 Colorful");
            UserLookAndFeel.Default.SkinMaskColor = System.Drawing.Color.FromArgb(255, 153, 51);
        }

        /// <summary>
        /// Startet das MainForm
        /// </summary>
        private static void showMainForm()
        {
            setVisualStyles();
            var splash = new MainSplashScreen();
            splash.Show();
            Application.DoEvents();
            var mainForm = new MainForm();
            mainForm.Shown += (s, e) => splash.Close();
            Application.Run(mainForm);
        }

        /// <summary>
        /// Kopiert die Vorlagen-profile in den Profilordner
        /// </summary>
        private static void copyTemplates()
        {
            string templatesPath = System.IO.Path.Combine(Application.StartupPath, "Templates");
            if (System.IO.Directory.Exists(templatesPath))
            {
                string[] templates = System.IO.Directory.GetFiles(templatesPath, "*.SyncProfile");
                foreach (string t in templates)
                {
                    string destFile = System.IO.Path.Combine(Profile.ProfileFolder, System.IO.Path.GetFileName(t));
                    // Existing profiles in the profile folder are never overwritten, so user
                    // changes to a copied template survive restarts.
                    if (!System.IO.File.Exists(destFile))
                    {
                        // Vorlagendatei kopieren, falls nicht vorhanden
                        System.IO.File.Copy(t, destFile);
                    }
                }
            }
        }

        /// <summary>
        /// Führt die Synchronisation eines Profils lautlas aus
        /// </summary>
        /// <param name="selection">Profilauswahl</param>
        private static void startSync(IProfileSelection selection)
        {
            // Any failure during a silent sync is logged and swallowed so that Main still returns
            // 0.
            try
            {
                string remark;
                // Silent runs are refused for evaluation licences only when the restriction
                // constant is set; the refusal is logged, not thrown, so the process still exits
                // with code 0.
                if (Constants.RestrictEvaluation && (LicenseInfo.UniqueInstance.GetState(out remark) == LicenseState.Evaluation))
                {
                    LogWriter.Write(string.Format("Die Evaluierungsversion kann nicht über die Befehlszeile bzw. den Zeitplaner gestartet werden.\r\nWenn Sie diese Funktion testen möchten, können Sie über {0} eine zeitlich limitierte Vollversion anfordern.", Constants.EvaluationLicenseUrl), EventIdType.EvalRestrictionError);
                    return;
                }

                // Befehlszeilenschalter für gemeinsame Einstellungen prüfen
                if (selection.UseCommonAppSettings)
                {
                    AppSettings.UseCommonSettings = true;
                }

                SilentWorker.DoSync(selection);
            }
            catch (Exception ex)
            {
                LogWriter.Write(Resources.ErrorSilentSync, ex, EventIdType.SilentSyncError);
            }
        }

        /// <summary>
        /// Erzeugt einen EventLog Eintrag.
        /// Benötigt Admin-Rechte unter Vista.
        /// </summary>
        private static void createLogIfNeeded()
        {
            bool sourceExists = false;
            try
            {
                sourceExists = EventLog.SourceExists(SharedConstants.EventLogSource, ".");
            }
            catch (System.Security.SecurityException)
            {
                // keine ausreichenden Rechte, um vor jedem Log-Eintrag zu prüfen, ob die Quelle bereits existiert.
            }

            if (!sourceExists)
            {
                EventLogTask.CreateLog();
            }
        }


        /// <summary>
        /// Prüft nach der Verzögerungszeit, ob neuere Programme verfügbar sind
        /// </summary>
        private static void checkForUpdates()
        {
            try
            {
                // Noch fünf Sekunden Pause für reibungsloses Programmstarten
                System.Threading.Thread.Sleep(5000);
                Process.Start(Constants.UpdaterPath, "/silent").Close();
            }
            catch (Exception ex)
            {
                // A failed updater start is reported to the user but does not end the application.
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Einstiegsmethode in Programm X
        /// </summary>
        /// <param name="args"><see cref="SynchronizeProfile.ProfileSelectionArgument"/> </param>
        /// <returns>Fehlercode der hier nur nötig ist, falls etwas schief geht</returns>
        [STAThread]
        static int Main(string[] args)
        {
            try
            {
                // Reauthentication is started before anything else and stopped in the finally
                // block, so it ends on every exit path including the early returns.
                LicenseInfo.UniqueInstance.StartBackgroundReauthentication();

                createLogIfNeeded();

                upgradeSettings();

                copyTemplates();

                DynamicSettings.UpdateMgtDynDataFilesIfNeeded();

                if (args != null && args.Length > 0)
                {
                    var selection = ProfileSelection.GetFromArgs(args);

                    // Befehlszeilenschalter für gemeinsame Einstellungen prüfen; die Einstellungen
                    // sind schon geladen (Profilordner oben), also mit dem Schalter neu laden
                    if (selection != null && selection.UseCommonAppSettings)
                    {
                        AppSettings.UseCommonSettings = true;
                        AppSettings.Default.Load();
                    }

                    // Wenn mehr Programme laufen als erlaubt, mit Fehlercode beenden
                    var currentProcesses = Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetExecutingAssembly().Location));
                    long currentProcessesMemory = currentProcesses.Sum(x => x.WorkingSet64);
                    // The process count includes this instance, since the lookup by executable
                    // name returns every running copy; a limit of zero or less disables the check.
                    if (currentProcesses.Length > AppSettings.Default.MaxConcurrentProcessesAll && AppSettings.Default.MaxConcurrentProcessesAll > 0)
                    {
                        LogWriter.Write($"Start über Befehlszeile \"{String.Join(" ", args)}\" wird abgebrochen, da mehr als die zulässige Anzahl an gleichzeitigen Prozessen ({AppSettings.Default.MaxConcurrentProcessesAll}) erreicht wurde.", EventIdType.SyncMaxProcessesWarning);
                        // Exit codes: 10 too many processes, 11 memory limit, 12 unparsable
                        // arguments, 13 unexpected error; 0 for a normal run.
                        return 10;
                    }
                    // Ggf. auch auf überbordende RAM-Auslastung prüfen
                    if (currentProcessesMemory > AppSettings.Default.MaxTotalRamUsageInMb * 1048576L && AppSettings.Default.MaxTotalRamUsageInMb > 0)
                    {
                        LogWriter.Write($"Start über Befehlszeile \"{String.Join(" ", args)}\" wird abgebrochen, da die maximale Arbeitsspeicherbenutzung ({AppSettings.Default.MaxTotalRamUsageInMb} MB) überschritten wurde.", EventIdType.SyncMaxTotalRamUsageWarning);
                        return 11;
                    }

                    if (AppSettings.Default.LogLevel > 0)
                        LogWriter.Write($"Start über Befehlszeile \"{String.Join(" ", args)}\"", EventIdType.SyncStartCommandLine);

                    // A null selection means the arguments could not be parsed; that case falls
                    // through to the parameter error below rather than opening the main form.
                    if (selection != null)
                    {
                        if (selection.Command == SelectionCommand.Sync)
                        {
                            startSync(selection);
                        }
                        else if (selection.Command == SelectionCommand.ResetIcs)
                        {
                            SilentWorker.ResetIcs(selection);
                        }

                        // Direkt beenden, nicht auch ins MainForm
                        return 0;
                    }

                    LogWriter.Write($"{Resources.WrongCommandLineParameters} ({string.Join(" ", args)})", EventIdType.GeneralError);

                    // Fehlercode 12: Parameterfehler
                    return 12;
                }

                // Auf Updates prüfen
                Thread t = new Thread(checkForUpdates);
                t.Start();

                // Form starten
                showMainForm();
            }
            catch (Exception ex)
            {
                LogWriter.Write(Resources.ApplicationError, ex, EventIdType.GeneralError);
                // Message and stack trace are shown as well as logged because the event log source
                // may not exist if the failure happened early.
                MessageBox.Show(ex.Message + ex.StackTrace, Resources.UnexpectedErrorInOutlookSyncDb, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 13;

            }
            finally
            {
                LicenseInfo.UniqueInstance.StopBackgroundReauthentication();
            }
            return 0;
        }
    }
}
