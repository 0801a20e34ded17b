/*
 * Builds the start window entirely in code: a menu, a profile tree on the left, a read-only result
 * text on the right and a status bar with a progress bar and the licence text. Analysis and
 * synchronisation each run a batch worker on a background thread over a list of Analyzer objects.
 * The two worker fields double as the busy flag, and every worker event is routed back to the UI
 * thread through onUiThread. A sync reuses the analyzers of the last analysis only while the very
 * same tree selection object is selected, and workDone drops them after a sync. While a worker
 * runs, the tree and the start commands are disabled, and closing the form cancels the worker.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using OutlookSyncDb.Licensing;
using OutlookSyncDb.Log;
using OutlookSyncDb.Oem.DalbeTor;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Forms;
using OutlookSyncDb.SynchronizeWorker;

namespace OutlookSyncDb.Forms
{
    /// <summary>
    /// Startfenster: die Profile des Profilordners als Baum nach Gruppen (mit letztem Ergebnis),
    /// Analyse und Synchronisation der ausgewählten Profile im Hintergrund mit Fortschritt und Ergebnis.
    /// Weitere Bildschirme hängen sich in das Menü ein (MainMenu, ProfileMenu, ExtrasMenu).
    /// </summary>
    public class MainForm : DevExpress.XtraEditors.XtraForm
    {
        private readonly MenuStrip mainMenu = new MenuStrip();
        private readonly ToolStripMenuItem fileMenu = new ToolStripMenuItem("&Datei");
        private readonly ToolStripMenuItem profileMenu = new ToolStripMenuItem("&Profil");
        private readonly ToolStripMenuItem extrasMenu = new ToolStripMenuItem("&Extras");
        private readonly ToolStripMenuItem refreshItem = new ToolStripMenuItem("Aktualisieren", null, null, Keys.F5);
        private readonly ToolStripMenuItem analyseItem = new ToolStripMenuItem("Analysieren", null, null, Keys.Control | Keys.A);
        private readonly ToolStripMenuItem syncItem = new ToolStripMenuItem("Synchronisieren", null, null, Keys.Control | Keys.S);
        private readonly ToolStripMenuItem cancelItem = new ToolStripMenuItem("Abbrechen") { Enabled = false };
        private readonly TreeView profileTree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        private readonly TextBox resultText = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
        private readonly StatusStrip statusStrip = new StatusStrip();
        private readonly ToolStripStatusLabel licenseLabel = new ToolStripStatusLabel();
        private readonly ToolStripStatusLabel statusLabel = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ToolStripProgressBar progressBar = new ToolStripProgressBar { Width = 200 };

        /// <summary>
        /// Analyzers of the last analysis, or the ones a sync built for itself, kept so that a
        /// following sync of the same selection can reuse them; null after a sync.
        /// </summary>
        private List<Analyzer> analyzers;
        /// <summary>
        /// The tree entry the analyzers were built for; it is compared by reference, so once
        /// RefreshProfiles creates new entries the kept analyzers are no longer reused.
        /// </summary>
        private IProfileSelection analyzedSelection;
        /// <summary>
        /// At most one of the two workers is set at a time, because both start methods refuse to
        /// run while isRunning; both null means idle.
        /// </summary>
        private AnalyseBatchWorker analyseWorker;
        private SynchronizeBatchWorker syncWorker;

        public MainForm()
        {
            Text = "OutlookSyncDb";
            Size = new Size(900, 600);
            StartPosition = FormStartPosition.CenterScreen;

            fileMenu.DropDownItems.Add(new ToolStripMenuItem("Beenden", null, (s, e) => Close()));
            profileMenu.DropDownItems.AddRange(new ToolStripItem[] {
                new ToolStripMenuItem("Neues Profil...", null, (s, e) => NewProfile(), Keys.Control | Keys.N),
                new ToolStripMenuItem("Profil bearbeiten...", null, (s, e) => EditSelectedProfile(), Keys.Control | Keys.E),
                new ToolStripSeparator(), refreshItem, new ToolStripSeparator(), analyseItem, syncItem, cancelItem });
            profileTree.NodeMouseDoubleClick += (s, e) => EditSelectedProfile();
            mainMenu.Items.AddRange(new ToolStripItem[] { fileMenu, profileMenu, extrasMenu });
            refreshItem.Click += (s, e) => RefreshProfiles();
            analyseItem.Click += (s, e) => StartAnalyse();
            syncItem.Click += (s, e) => StartSync();
            cancelItem.Click += (s, e) => cancelRunning();

            profileTree.ImageList = createImageList();
            // The start commands are enabled only when a node is selected and the form is idle;
            // setRunning overrides this while work runs.
            profileTree.AfterSelect += (s, e) => analyseItem.Enabled = syncItem.Enabled = !isRunning && e.Node != null;

            var split = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };
            split.Panel1.Controls.Add(profileTree);
            split.Panel2.Controls.Add(resultText);
            statusStrip.Items.AddRange(new ToolStripItem[] { statusLabel, progressBar, licenseLabel });
            extrasMenu.DropDownItems.AddRange(new ToolStripItem[] {
                new ToolStripMenuItem("Outlook-Kategorien...", null, (s, e) => showCategories()),
                new ToolStripMenuItem("Statusdatenbank...", null, (s, e) => ConfigureSyncStateConnectionDialog.EditAppSettings(this)),
                new ToolStripMenuItem("Globale Textersetzungen...", null, (s, e) => SqlTextSubstitutionsForm.EditGlobalSubstitutions(this)),
                new ToolStripMenuItem("DalbeTor-Profile importieren...", null, (s, e) => importDalbeTor()),
                new ToolStripSeparator(),
                new ToolStripMenuItem("Lizenz installieren...", null, (s, e) => { LicenseInfo.UniqueInstance.ShowLicenseInstallForm(); licenseLabel.Text = licenseText(); }) });
            licenseLabel.Text = licenseText();

            Controls.Add(split);
            Controls.Add(statusStrip);
            Controls.Add(mainMenu);
            MainMenuStrip = mainMenu;

            Load += (s, e) =>
            {
                split.SplitterDistance = 320;
                RefreshProfiles();
            };
            // Closing while a worker runs asks it to cancel; the close itself is not held back.
            FormClosing += (s, e) => cancelRunning();
        }

        private static string[] profileGroupNames()
        {
            // Gives the distinct, alphabetically sorted, non-empty group names of all profiles,
            // e.g. groups "B", "", "A", "B" give ["A", "B"]; the wizard receives them.
            return Profile.GetProfileList(false).Select(x => x.ProfileGroup).Where(x => !string.IsNullOrEmpty(x)).Distinct().OrderBy(x => x).ToArray();
        }

        /// <summary>Neues Profil im Assistenten; nach Fertigstellen im Profilordner gespeichert.</summary>
        public void NewProfile()
        {
            using (var wizard = new ProfileWizard(profileGroupNames()))
            {
                if (wizard.ShowDialog(this) == DialogResult.OK)
                {
                    // Saves and reloads only on OK; a cancelled wizard leaves both the folder and
                    // the tree as they were.
                    wizard.EditProfile.SaveToFile(true, true);
                    RefreshProfiles();
                }
            }
        }

        /// <summary>Das im Baum gewählte Profil im Assistenten bearbeiten.</summary>
        public void EditSelectedProfile()
        {
            var selection = SelectedSelection;
            // Only profile nodes can be edited; the root and group nodes are ignored.
            if (selection == null || selection.Kind != SelectionKind.Profile)
                return;
            // The profile is read fresh from the folder by Uid instead of being taken from the
            // tree entry; if it has gone meanwhile, nothing happens.
            var profile = Profile.GetProfileList(false).FirstOrDefault(x => x.Uid == selection.Uid);
            if (profile == null)
                return;
            using (var wizard = new ProfileWizard(profile, profileGroupNames()))
            {
                if (wizard.ShowDialog(this) == DialogResult.OK)
                    wizard.EditProfile.SaveToFile(true, true);
                // The tree is also rebuilt when the wizard has reset the sync state, even if it
                // was cancelled, so the node texts follow the reset state.
                if (wizard.DialogResult == DialogResult.OK || wizard.StateHasReset)
                    RefreshProfiles();
            }
        }

        private void showCategories()
        {
            var sessions = Profile.GetProfileList(false).Select(x => x.OutlookConnection).ToList();
            // With no profiles the form gets null instead of an empty list.
            using (var form = new CategoriesManagerForm(sessions.Count > 0 ? sessions : null))
                form.ShowDialog(this);
        }

        private void importDalbeTor()
        {
            using (var form = new ImportProfileForm())
            {
                form.ShowDialog(this);
                // Rebuilds the tree only when the import actually added profiles.
                if (form.HasProfilesImported)
                    RefreshProfiles();
            }
        }

        /// <summary>Lizenzstand für die Statuszeile: Edition mit Nutzungstagen bzw. Lizenznehmer, sonst der Grund.</summary>
        private static string licenseText()
        {
            var licence = LicenseInfo.UniqueInstance;
            string reason;
            // GetState fills reason, which is shown only for states other than Evaluation and
            // Valid.
            switch (licence.GetState(out reason))
            {
                case LicenseState.Evaluation:
                    return licence.Edition + " - " + licence.Note;
                case LicenseState.Valid:
                    return licence.Edition + " - " + string.Format(Resources.LicenseForX0, licence.LicensedTo);
                default:
                    return reason;
            }
        }

        public MenuStrip MainMenu { get { return mainMenu; } }
        public ToolStripMenuItem ProfileMenu { get { return profileMenu; } }
        public ToolStripMenuItem ExtrasMenu { get { return extrasMenu; } }

        /// <summary>Die im Baum gewählte Auswahl (Alle, Gruppe oder Profil); null ohne Auswahl.</summary>
        public DisplayProfileSelection SelectedSelection
        {
            // Also null when the selected node's Tag is not a DisplayProfileSelection.
            get { return profileTree.SelectedNode == null ? null : profileTree.SelectedNode.Tag as DisplayProfileSelection; }
        }

        /// <summary>
        /// Busy is derived from the worker fields rather than kept as a separate flag, so
        /// setRunning(false) ends it by clearing them.
        /// </summary>
        private bool isRunning { get { return analyseWorker != null || syncWorker != null; } }

        /// <summary>
        /// Liest die Profile des Profilordners neu ein und baut den Baum auf: Alle, darunter die Gruppen,
        /// darunter die Profile; Kindprofile unter ihrem übergeordneten Profil.
        /// </summary>
        public void RefreshProfiles()
        {
            // Remembers the selected entry by ID, because every node and entry is rebuilt below.
            var selectedId = SelectedSelection == null ? null : SelectedSelection.ID;
            var profiles = Profile.GetProfileList(false);
            // The entry made by the parameterless constructor must stay first: it becomes the root
            // below, and every entry without a usable parent is attached under it.
            var entries = new List<DisplayProfileSelection> { new DisplayProfileSelection() };
            entries.AddRange(profiles.Select(x => x.ProfileGroup).Where(x => !string.IsNullOrEmpty(x)).Distinct().Select(x => new DisplayProfileSelection(x)));
            foreach (var profile in profiles)
            {
                try
                {
                    // A profile whose entry cannot be built is logged as a warning and left out,
                    // so one broken profile does not stop the rest of the tree.
                    entries.Add(new DisplayProfileSelection(profile, profiles));
                }
                catch (Exception ex)
                {
                    LogWriter.Write(string.Format("Profil {0} kann nicht angezeigt werden.", profile.ProfileName), ex, EventIdType.GeneralWarning);
                }
            }

            // All nodes are created before any is linked, so a child can be attached to its parent
            // whatever order they appear in; IDs must be unique, because ToDictionary throws on a
            // duplicate.
            var nodes = entries.ToDictionary(x => x.ID, x => new TreeNode(nodeText(x)) { Tag = x, ImageIndex = x.ImageIndex, SelectedImageIndex = x.ImageIndex, Name = x.ID });
            profileTree.BeginUpdate();
            profileTree.Nodes.Clear();
            var root = nodes[entries[0].ID];
            profileTree.Nodes.Add(root);
            foreach (var entry in entries.Skip(1))
            {
                TreeNode parent;
                // Falls back to the root when there is no parent ID, when the ID is unknown (for
                // example a parent that failed to build) or when the entry names itself as its
                // parent.
                if (entry.Parent == null || !nodes.TryGetValue(entry.Parent, out parent) || parent == nodes[entry.ID])
                    parent = root;
                parent.Nodes.Add(nodes[entry.ID]);
            }
            // Only the root and its direct children are expanded; deeper levels stay collapsed.
            root.Expand();
            foreach (TreeNode group in root.Nodes)
                group.Expand();
            // Restores the earlier selection if its ID still exists, otherwise selects the root.
            profileTree.SelectedNode = selectedId != null && nodes.ContainsKey(selectedId) ? nodes[selectedId] : root;
            profileTree.EndUpdate();
            statusLabel.Text = string.Format("{0} Profil(e) in {1}", profiles.Count, Profile.ProfileFolder);
        }

        private static string nodeText(DisplayProfileSelection entry)
        {
            // Only profile nodes with a refreshable sync state and a last sync date get the
            // suffix: the name, two spaces, then in brackets the date and time in the current
            // culture's short format and the name of the SyncResult value.
            if (entry.Kind != SelectionKind.Profile || !entry.IsSyncStateRefreshable || !entry.LastSyncDate.HasValue)
                return entry.DisplayName;
            return string.Format("{0}  ({1:g}, {2})", entry.DisplayName, entry.LastSyncDate.Value, (SyncResult)entry.LastSyncResult);
        }

        /// <summary>
        /// Analysiert die gewählten Profile im Hintergrund und zeigt danach je Profil das Ergebnis.
        /// </summary>
        public void StartAnalyse()
        {
            var selection = SelectedSelection;
            // Does nothing when nothing is selected or a worker is already running.
            if (selection == null || isRunning)
                return;
            analyzers = createAnalyzers(selection);
            if (analyzers == null)
                return;
            // Recorded so that a following StartSync of the same selection can reuse these
            // analyzers.
            analyzedSelection = selection;
            analyseWorker = new AnalyseBatchWorker();
            analyseWorker.ProcessChanged += worker_ProcessChanged;
            // The completion event may arrive on the worker's thread, so the result is handed to
            // the UI thread.
            analyseWorker.AnalyseComplete += (s, e) => onUiThread(() => workDone(e, "Analyse"));
            // setRunning clears the result text before the worker starts, so warnings reported
            // during the run appear in an empty box.
            setRunning(true, "Analyse läuft...");
            analyseWorker.RunAsBackgroundThread(analyzers);
        }

        /// <summary>
        /// Synchronisiert die gewählten Profile im Hintergrund; eine eben gemachte Analyse derselben
        /// Auswahl wird übernommen.
        /// </summary>
        public void StartSync()
        {
            var selection = SelectedSelection;
            if (selection == null || isRunning)
                return;
            // Builds the analyzers anew unless the last ones belong to this very selection object;
            // e.g. analyse group G, then sync G without a refresh in between: the analysis is
            // reused.
            if (analyzers == null || !ReferenceEquals(analyzedSelection, selection))
            {
                analyzers = createAnalyzers(selection);
                if (analyzers == null)
                    return;
                analyzedSelection = selection;
            }
            syncWorker = new SynchronizeBatchWorker();
            syncWorker.ProcessChanged += worker_ProcessChanged;
            syncWorker.SyncComplete += (s, e) => onUiThread(() => workDone(e, "Synchronisation"));
            setRunning(true, "Synchronisation läuft...");
            syncWorker.RunAsBackgroundThread(analyzers);
        }

        private List<Analyzer> createAnalyzers(IProfileSelection selection)
        {
            // When the selection yields no profiles, a message is left in the result text and null
            // is returned, which both callers take as a reason to stop.
            var profiles = SilentWorker.GetProfiles(selection);
            if (profiles.Count == 0)
            {
                resultText.Text = "Keine (aktiven) Profile in der Auswahl.";
                return null;
            }
            return profiles.Select(x => new Analyzer(x)).ToList();
        }

        private void worker_ProcessChanged(object sender, StateChangedEventArgs e)
        {
            // Progress events come from the worker, so every control access is moved to the UI
            // thread; PercentComplete must lie within the bar's range, 0 to 100 by default, or
            // setting Value throws.
            onUiThread(() =>
            {
                statusLabel.Text = e.Description;
                progressBar.Value = e.PercentComplete;
                // Warnings are written to the result text as they happen; other messages show only
                // in the status line.
                if (e.Type == MessageType.Warning || e.Type == MessageType.WarningSuppress)
                    resultText.AppendText(e.Description + Environment.NewLine);
            });
        }

        private void workDone(BatchWorkResultEventArgs e, string title)
        {
            var text = new StringBuilder();
            text.AppendLine(string.Format("{0} {1}{2}", title, e.Cancelled ? "abgebrochen" : "beendet", Environment.NewLine));
            // Each non-null result gets a block: the profile name (blank if there is no result),
            // then the error description or the result text, then any warnings and an empty line.
            foreach (var result in e.WorkResultList.Where(x => x != null))
            {
                text.AppendLine(result.Result == null ? string.Empty : result.Result.Profilename);
                if (result.Error != null)
                    text.AppendLine(LogWriter.GetErrorDescription(result.Error));
                else if (result.Result != null)
                    text.AppendLine(result.Result.ToString());
                if (result.WarningType != SyncWarningType.None)
                    text.AppendLine(string.Format("Warnungen: {0}", result.WarningType));
                text.AppendLine();
            }
            resultText.AppendText(text.ToString());
            // Must run before setRunning(false) below, which clears syncWorker; after an analysis
            // this branch is skipped and the analyzers stay for the next sync.
            if (syncWorker != null)
            {
                // Nach der Synchronisation ist die Analyse verbraucht; das Ergebnis steht im Baum.
                analyzers = null;
                refreshSyncStates();
            }
            setRunning(false, string.Format("{0} {1}", title, e.Cancelled ? "abgebrochen" : "beendet"));
        }

        private void refreshSyncStates()
        {
            // Updates the text of the existing nodes in place instead of rebuilding the tree, so
            // selection and expansion stay as they are.
            foreach (var node in allNodes(profileTree.Nodes))
            {
                var entry = node.Tag as DisplayProfileSelection;
                if (entry != null && entry.IsSyncStateRefreshable)
                {
                    entry.RefreshSyncState();
                    node.Text = nodeText(entry);
                }
            }
        }

        /// <summary>
        /// Walks the tree depth-first, each parent before its children.
        /// </summary>
        private static IEnumerable<TreeNode> allNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (var child in allNodes(node.Nodes))
                    yield return child;
            }
        }

        private void setRunning(bool running, string status)
        {
            // Stopping clears both workers, which ends isRunning, and resets the bar; starting
            // only clears the old output.
            if (!running)
            {
                analyseWorker = null;
                syncWorker = null;
                progressBar.Value = 0;
            }
            else
            {
                resultText.Clear();
            }
            statusLabel.Text = status;
            analyseItem.Enabled = syncItem.Enabled = refreshItem.Enabled = !running;
            cancelItem.Enabled = running;
            // Disabling the tree keeps the selection fixed while work on it runs.
            profileTree.Enabled = !running;
        }

        private void cancelRunning()
        {
            // An analysis is cancelled through its list of analyzers and a sync through its
            // worker; when nothing is running nothing happens.
            if (analyseWorker != null)
                AnalyseBatchWorker.CancelAllAnalyzer(analyzers, false);
            if (syncWorker != null)
                syncWorker.CancelAllSyncWorker(false);
        }

        private void onUiThread(Action action)
        {
            // Events arriving after the form is disposed are dropped.
            if (IsDisposed)
                return;
            // BeginInvoke queues the action without blocking the calling worker thread; on the UI
            // thread the action runs at once.
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }

        /// <summary>
        /// Symbole in der Reihenfolge von DisplayProfileSelection.ImageIndex (0 übergeordnet, 1 Kind,
        /// 2 Gruppe, 3 deaktiviert, 4 Profil, 5/6 deaktiviert, 7 Alle, 13/14 Unterordner).
        /// </summary>
        private static ImageList createImageList()
        {
            // One colour per image index, the position in this array being the index; the five
            // black entries fill positions 8 to 12 so that the last two colours land at 13 and 14.
            var colors = new[]
            {
                Color.SteelBlue, Color.LightSkyBlue, Color.Goldenrod, Color.Gray, Color.SeaGreen, Color.LightSlateGray,
                Color.Silver, Color.DarkOrange, Color.Black, Color.Black, Color.Black, Color.Black, Color.Black,
                Color.MediumPurple, Color.Thistle
            };
            var images = new ImageList { ImageSize = new Size(16, 16) };
            foreach (var color in colors)
            {
                // Each image is a 16×16 bitmap with a filled, grey-bordered 12×10 box on a
                // transparent background.
                var bitmap = new Bitmap(16, 16);
                using (var g = Graphics.FromImage(bitmap))
                using (var brush = new SolidBrush(color))
                {
                    g.Clear(Color.Transparent);
                    g.FillRectangle(brush, 2, 3, 12, 10);
                    g.DrawRectangle(Pens.DimGray, 2, 3, 12, 10);
                }
                images.Images.Add(bitmap);
            }
            return images;
        }
    }
}
