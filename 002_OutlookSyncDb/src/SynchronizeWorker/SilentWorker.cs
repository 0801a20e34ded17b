/*
 * Runs a sync without a window. GetProfiles turns an IProfileSelection into concrete profiles, and
 * DoSync builds one Analyzer per profile. prepareAnalysis narrows those analyzers where the option
 * or item key asks for it, and the batch worker then runs them on an STA thread while the caller
 * blocks. The result arrives through the SyncComplete event and is summarised in the log. ResetIcs
 * shares the profile resolution but only clears saved ICS parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using OutlookSyncDb.Log;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.SynchronizeWorker
{
    /// <summary>
    /// Synchronisation ohne Fenster (Befehlszeile, Zeitplaner, Dienst): löst die Profilauswahl auf,
    /// analysiert und synchronisiert die Profile mit dem SynchronizeBatchWorker und protokolliert das Ergebnis.
    /// </summary>
    public static class SilentWorker
    {
        /// <summary>
        /// Die Profile der Auswahl: alle aktiven, die aktiven einer Gruppe, eines nach Uid oder Name.
        /// Übergeordnete dynamische Profile stehen für ihre Kindprofile; die Schlüssel der Auswahl
        /// (Schlüsselwert, Datenquellen-Schlüssel, Ordnername) grenzen diese weiter ein.
        /// </summary>
        public static List<Profile> GetProfiles(IProfileSelection selection)
        {
            IEnumerable<Profile> profiles;
            // Each branch only picks the starting set; the disabled check and the key filters
            // below apply afterwards. A profile name that does not load gives an empty set, not an
            // error.
            switch (selection.Kind)
            {
                case SelectionKind.Profile:
                    var profile = Profile.LoadProfile(selection.ProfileName);
                    profiles = profile == null ? new Profile[0] : new[] { profile };
                    break;
                case SelectionKind.Uid:
                    profiles = Profile.GetProfileList(false).Where(x => x.Uid == selection.Uid);
                    break;
                case SelectionKind.Group:
                    profiles = Profile.GetProfileList(true).Where(x => string.Compare(x.ProfileGroup, selection.GroupName, StringComparison.OrdinalIgnoreCase) == 0);
                    break;
                default:
                    profiles = Profile.GetProfileList(true);
                    break;
            }

            var result = new List<Profile>();
            foreach (var profile in profiles)
            {
                // A parent is replaced by its current children and is never added itself. Outside
                // the All kind, disabled children are dropped here; for All they pass and are
                // removed below. Only single profiles are checked for a duplicate Uid, children
                // are not.
                if (profile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
                    result.AddRange(profile.GetCurrentChildProfiles().Where(x => selection.Kind == SelectionKind.All || !x.IsDisabled));
                else if (!result.Any(x => x.Uid == profile.Uid))
                    result.Add(profile);
            }
            // Only the All kind removes disabled profiles here, so a disabled profile chosen by
            // name or Uid stays in the list.
            if (selection.Kind == SelectionKind.All)
                result = result.Where(x => !x.IsDisabled).ToList();

            // The three key filters are combined with AND and skipped when empty. They also test
            // non-dynamic profiles, so with DynDataKey "42" only profiles whose KeyValue is "42"
            // remain. The keys compare case-sensitively; the folder name ignores case.
            if (!string.IsNullOrEmpty(selection.DynDataKey))
                result = result.Where(x => x.DynamicProfileSettings.KeyValue == selection.DynDataKey).ToList();
            if (!string.IsNullOrEmpty(selection.DynDataSourceKey))
                result = result.Where(x => x.DynamicProfileSettings.MultiDataSourceItemKey == selection.DynDataSourceKey).ToList();
            if (!string.IsNullOrEmpty(selection.FolderName))
                result = result.Where(x => string.Compare(x.DynamicProfileSettings.OutlookFolderDisplayName, selection.FolderName, StringComparison.OrdinalIgnoreCase) == 0).ToList();
            return result;
        }

        /// <summary>
        /// Synchronisiert die ausgewählten Profile; liefert das Ergebnis des Stapellaufs (null ohne Profile).
        /// </summary>
        public static BatchWorkResultEventArgs DoSync(IProfileSelection selection)
        {
            var profiles = GetProfiles(selection);
            if (profiles.Count == 0)
            {
                LogWriter.Write(string.Format("Keine Profile für die Auswahl gefunden: {0}", describe(selection)), EventIdType.SilentSyncError);
                return null;
            }

            var analyzers = profiles.Select(x => new Analyzer(x) { IgnoreIcs = selection.Option == SyncOption.IgnoreIcs }).ToList();
            foreach (var analyzer in analyzers)
                prepareAnalysis(analyzer, selection);

            BatchWorkResultEventArgs batchResult = null;
            var worker = new SynchronizeBatchWorker();
            // The handler keeps the SyncComplete arguments. If the worker never raises the event,
            // batchResult stays null and no summary is logged.
            worker.SyncComplete += (s, e) => batchResult = e;
            // Wie im Programmfenster auf einem eigenen STA-Thread (RDO/MAPI), hier bis zum Ende abgewartet.
            var thread = new Thread(() => worker.Run(analyzers)) { CurrentUICulture = Thread.CurrentThread.CurrentUICulture };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Join blocks until Run returns, so batchResult is read only after the worker thread
            // has finished.
            thread.Join();

            if (batchResult != null)
            {
                // Null entries are skipped. A profile with both an error and a warning counts in
                // both numbers, while the profile count includes every entry.
                var errors = batchResult.WorkResultList.Count(x => x != null && x.Error != null);
                var warnings = batchResult.WorkResultList.Count(x => x != null && x.WarningType != SyncWarningType.None);
                var text = string.Format("Synchronisation über Befehlszeile beendet ({0}): {1} Profil(e), {2} Fehler, {3} mit Warnungen{4}.",
                    describe(selection), batchResult.WorkResultList.Count, errors, warnings, batchResult.Cancelled ? ", abgebrochen" : string.Empty);
                // Errors outrank warnings: with 3 profiles, 1 error and 2 warnings, the entry is
                // written as SyncError.
                LogWriter.Write(text, errors > 0 ? EventIdType.SyncError : warnings > 0 ? EventIdType.SyncDoneWarning : EventIdType.SyncDone);
            }
            return batchResult;
        }

        /// <summary>
        /// Mit der Option OnlyNew oder NotNew oder einem DB-Element-Schlüssel wird vorab analysiert und die Liste
        /// eingegrenzt; der Stapellauf übernimmt eine frische Analyse (AnalyseValidPastTimeThreshold).
        /// </summary>
        private static void prepareAnalysis(Analyzer analyzer, IProfileSelection selection)
        {
            bool onlyNew = selection.Option == SyncOption.OnlyNew;
            bool notNew = selection.Option == SyncOption.NotNew;
            // With no option and no item key, the analyzer is left as it is for the batch run.
            if (!onlyNew && !notNew && string.IsNullOrEmpty(selection.DbItemKey))
                return;

            bool isSingleRun;
            using (new SingleRunInstance(false, analyzer.AnalyseProfile.SyncLockMutexName, out isSingleRun))
            {
                // If isSingleRun comes back false, or the analysis did not finish, nothing is
                // cleared and the analyzer goes to the batch run without this narrowing.
                if (!isSingleRun)
                    return;
                analyzer.Analyse();
                if (!analyzer.IsDone)
                    return;
                // OnlyNew keeps just the new-item lists, and NotNew clears only those. Both come
                // from one Option value, so at most one applies.
                if (onlyNew)
                {
                    analyzer.ChangesForDbList.Clear();
                    analyzer.ChangesForOutlookList.Clear();
                    analyzer.DeletionsForDbList.Clear();
                    analyzer.DeletionsForOutlookList.Clear();
                }
                if (notNew)
                {
                    analyzer.NewItemsForDbList.Clear();
                    analyzer.NewItemsForOutlookList.Clear();
                }
                if (!string.IsNullOrEmpty(selection.DbItemKey))
                {
                    // Every list keeps only entries whose DbItemPrimaryKey equals the key exactly.
                    // Combined with OnlyNew, this leaves only the new items with that key.
                    foreach (var list in new[] { analyzer.NewItemsForDbList, analyzer.NewItemsForOutlookList, analyzer.ChangesForDbList,
                        analyzer.ChangesForOutlookList, analyzer.DeletionsForDbList, analyzer.DeletionsForOutlookList })
                        list.RemoveAll(x => x.DbItemPrimaryKey != selection.DbItemKey);
                }
            }
        }

        /// <summary>
        /// Setzt den ICS-Status der ausgewählten Profile zurück (unter der Sperre des Profils):
        /// der nächste Lauf liest wieder alle Elemente.
        /// </summary>
        public static void ResetIcs(IProfileSelection selection)
        {
            foreach (var profile in GetProfiles(selection))
            {
                // Each profile has its own try, so a failure is logged for that profile and the
                // loop goes on with the next.
                try
                {
                    bool isSingleRun;
                    using (new SingleRunInstance(true, profile.SyncLockMutexName, out isSingleRun))
                    {
                        // Null for both parameters clears the stored ICS state. The success entry
                        // is written only after the using block has ended without an exception.
                        profile.SaveIcsParameter(null, null);
                    }
                    profile.LogWriter.WriteWithRef("Der ICS-Status wurde zurückgesetzt; die nächste Synchronisation liest alle Elemente.", EventIdType.ResetCmdIsSet);
                }
                catch (Exception ex)
                {
                    profile.LogWriter.WriteWithRef("Der ICS-Status konnte nicht zurückgesetzt werden.", ex, EventIdType.SilentSyncError);
                }
            }
        }

        private static string describe(IProfileSelection selection)
        {
            var display = selection as ProfileSelection;
            return display != null ? display.CommandDescription : selection.Kind.ToString();
        }
    }
}
