/*
 * Holds one synchronisation profile as an XML-serialised object, together with the file and
 * state-database handling around it. Static members resolve the profile folder and load files.
 * After deserialisation, afterLoad migrates old substitutions and calls SetBackReferences, which
 * fills missing parts and points them back at the profile; any new deserialisation path must do
 * the same before the profile is used. SaveToFile writes the file and, for a dynamic parent,
 * regenerates its child profiles. Run state such as ICS data, the pending reset and the last
 * result is stored as name/value rows keyed by Uid in the state database that
 * SyncStateConnectionProperties selects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using OutlookSyncDb.Common;
using OutlookSyncDb.Ews;
using OutlookSyncDb.LiveSync;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Shared;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile.Attachments;
using OutlookSyncDb.SynchronizeProfile.DbWebService;
using TelteZa.Shared;
using TelteZa.SharedDb;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Ein Synchronisationsprofil: verbindet einen Outlook-/Exchange-Ordner mit einer DB-Tabelle oder
    /// einem Webservice. Gespeichert als XML-Datei "&lt;Name&gt;.SyncProfile" im Profilordner; der
    /// Synchronisationsstatus liegt in der Status-DB (SyncStateDataContext).
    /// </summary>
    [XmlRoot("Profile")]
    public class Profile : IWorkItem
    {
        public const string FileExtension = ".SyncProfile";
        /// <summary>
        /// LoadProfileFromPath raises a lower stored Version to this value in memory when
        /// upgradeVersion is set, and SaveToFile writes it when setCurrentVersion is set.
        /// </summary>
        public const int CurrentVersion = 89;

        /// <summary>
        /// These strings are the Name column of the SyncParameter rows. Changing one makes values
        /// already stored under the old name unreadable.
        /// </summary>
        private const string icsParameter = "Ics";
        private const string icsInsertsParameter = "IcsInserts";
        private const string resetCmdParameter = "ResetCmd";
        private const string lastSyncDateParameter = "LastSyncDate";
        private const string lastSyncDurationParameter = "LastSyncDuration";
        private const string lastSyncResultParameter = "LastSyncResult";

        /// <summary>
        /// Created on first use by the LogWriter property.
        /// </summary>
        private LogWriter logWriter;

        /// <summary>
        /// XmlSerializer also uses this constructor, then overwrites Uid and the parts with
        /// whatever the file contains. SetBackReferences at the end gives a brand-new profile the
        /// same back references that a loaded one gets.
        /// </summary>
        public Profile()
        {
            Uid = Guid.NewGuid();
            Version = CurrentVersion;
            Enabled = true;
            DbConnection = new DbConnectionProperties();
            DbWebService = new DbWebServiceProperties();
            DynamicProfileSettings = new DynamicSettings();
            OutlookConnection = new OutlookSessionProperties();
            RdoFolder = new RdoFolderProperties();
            EwsFolder = new EwsFolderProperties();
            Table = new TableProperties();
            UserdefinedSqlCommands = new SqlCommands();
            SyncProperties = new SynchronizeProperties();
            AttachmentSettings = new AttachmentSyncSettings();
            ContactLinkSettings = new ContactLinkSettings();
            WizardProperties = new WizardProperties();
            BodyFieldSettings = new BodyFieldSettings();
            OemFields = new OemFields();
            StdFieldRelations = new StdFieldRelationList();
            UserFieldRelations = new UserFieldRelationList();
            PkProperties = new PrimaryKeyProperties();
            TextSubstitutions = new TextSubstitutions();
            EncryptedTextSubstitutions = new List<EncryptedTextSubstitution>();
            SetBackReferences();
        }

        #region Gespeicherte Eigenschaften

        public int Version { get; set; }
        public Guid Uid { get; set; }
        public string ProfileName { get; set; }
        public string ProfileGroup { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public bool LiveSync { get; set; }
        public string LockIdentifier { get; set; }
        public string Password { get; set; }
        public bool SaveProfileUidInEwsItem { get; set; }
        public bool UseDummyEntryId { get; set; }
        public DbConnectionMethod DbConnectionMethod { get; set; }
        public DbConnectionProperties DbConnection { get; set; }
        public DbWebServiceProperties DbWebService { get; set; }
        public DynamicSettings DynamicProfileSettings { get; set; }
        public OutlookSessionProperties OutlookConnection { get; set; }
        public RdoFolderProperties RdoFolder { get; set; }
        public EwsFolderProperties EwsFolder { get; set; }
        public TableProperties Table { get; set; }
        public SqlCommands UserdefinedSqlCommands { get; set; }
        public SynchronizeProperties SyncProperties { get; set; }
        public AttachmentSyncSettings AttachmentSettings { get; set; }
        public ContactLinkSettings ContactLinkSettings { get; set; }
        public WizardProperties WizardProperties { get; set; }
        public BodyFieldSettings BodyFieldSettings { get; set; }
        public OemFields OemFields { get; set; }
        public StdFieldRelationList StdFieldRelations { get; set; }
        public UserFieldRelationList UserFieldRelations { get; set; }
        /// <summary>
        /// Derived from the relation lists and marked XmlIgnore, so they are never written to the
        /// profile file.
        /// </summary>
        [XmlIgnore]
        public IEnumerable<OutlookFieldProperties> AssignedOutlookFieldProperties => StdFieldRelations.AssignedFullList.Select(x => x.OutlookField);
        [XmlIgnore]
        public IEnumerable<UserFieldProperties> AssignedUserFieldProperties => UserFieldRelations.AssignedList.Select(x => x.OutlookField);
        public PrimaryKeyProperties PkProperties { get; set; }
        public AnnotationImportSettings AnnotationImportSettings { get; set; }
        public TextSubstitutions TextSubstitutions { get; set; }
        public List<EncryptedTextSubstitution> EncryptedTextSubstitutions { get; set; }

        #endregion

        #region Laufzeit-Eigenschaften

        /// <summary>
        /// Freier Text für die Dauer eines Laufs (z.B. Markierung neu eingefügter Zeilen).
        /// </summary>
        [XmlIgnore]
        public string TempText { get; set; }

        /// <summary>
        /// GetProfileList(true) uses this to leave out profiles that are switched off or
        /// deactivated through their dynamic settings.
        /// </summary>
        [XmlIgnore]
        public bool IsDisabled { get { return !Enabled || DynamicProfileSettings.IsDeactivated; } }

        [XmlIgnore]
        public string ProfileFilePath { get; set; }

        /// <summary>
        /// An unsaved profile belongs to ProfileFolder. Once loaded or saved, it uses the directory
        /// of its file, which is also where its Sqlite state file is placed.
        /// </summary>
        [XmlIgnore]
        public string ProfilePath { get { return string.IsNullOrEmpty(ProfileFilePath) ? ProfileFolder : Path.GetDirectoryName(ProfileFilePath); } }

        [XmlIgnore]
        public DateTime LastReadTime { get; set; }

        [XmlIgnore]
        public DateTime LastWriteTime { get; set; }

        [XmlIgnore]
        public LogWriter LogWriter { get { return logWriter ?? (logWriter = new LogWriter(this)); } }

        [XmlIgnore]
        public bool IsEwsAppointmentSync
        {
            get { return OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon && EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem; }
        }

        /// <summary>
        /// Wahr, sobald ein Lauf sein Ergebnis in der Status-DB hinterlegt hat.
        /// </summary>
        [XmlIgnore]
        public bool IsAlreadySynchronized
        {
            get
            {
                // Reads the state database each time it is evaluated. It is false when
                // GetLastSyncResult fails (null) or when no date has been stored yet.
                var info = GetLastSyncResult();
                return info != null && info.LastSyncDate.HasValue;
            }
        }

        [XmlIgnore]
        public string SyncLockMutexName { get { return string.Format(@"Global\OutlookSyncDb-Sync-{0}", Uid); } }

        [XmlIgnore]
        public string LiveSyncLockMutexName { get { return string.Format(@"Global\OutlookSyncDb-LiveSync-{0}", Uid); } }

        /// <summary>
        /// Sqlite-Datei der Status-DB neben dem Profil.
        /// </summary>
        [XmlIgnore]
        public string StateFilePath { get { return Path.Combine(ProfilePath, string.Format("{0}.SyncState.sqlite", Uid)); } }

        /// <summary>
        /// Verwaltete Steuerungs-DB dynamischer Profile; ein Kind teilt die Datei seines Elternprofils.
        /// </summary>
        [XmlIgnore]
        public string MgtDynDbPath { get { return Path.Combine(ProfilePath, string.Format("{0}.DynProfile.sqlite", controlDbUid)); } }

        [XmlIgnore]
        public string MgtSharedDynDbPath { get { return Path.Combine(SharedProfileFolder, string.Format("{0}.DynProfile.sqlite", controlDbUid)); } }

        private Guid controlDbUid
        {
            // A child with a ParentUid uses its parent's Uid, so both paths name the parent's
            // file. A child without a ParentUid, and any other profile, uses its own Uid.
            get { return DynamicProfileSettings.Type == DynamicProfileType.Child && DynamicProfileSettings.ParentUid.HasValue ? DynamicProfileSettings.ParentUid.Value : Uid; }
        }

        /// <summary>
        /// Gemeinsame SQL-Server-DB (AppSettings.UseCommonSyncStateDb), eigene SQL-Server-DB
        /// (UseMdfForSyncState) oder die Sqlite-Datei des Profils.
        /// </summary>
        [XmlIgnore]
        public SyncStateConnectionProperties SyncStateConnectionProperties
        {
            get
            {
                var settings = AppSettings.Default;
                // Order of precedence: the common database, then the separate SQL Server database,
                // then the profile's Sqlite file. A flag whose encrypted string is empty falls
                // through to the next option. The SQL Server options can hold rows of many
                // profiles, which is why every state query filters by ProfileId.
                if (settings.UseCommonSyncStateDb && !string.IsNullOrEmpty(settings.CommonSyncStateConnectionStringEncrypted))
                    return new SyncStateConnectionProperties(Serializer.Decrypt(settings.CommonSyncStateConnectionStringEncrypted, DynamicSettings.ConnectionCryptoKey), SyncStateDbType.SqlServer);
                if (settings.UseMdfForSyncState && !string.IsNullOrEmpty(settings.SyncStateConnectionStringEncrypted))
                    return new SyncStateConnectionProperties(Serializer.Decrypt(settings.SyncStateConnectionStringEncrypted, DynamicSettings.ConnectionCryptoKey), SyncStateDbType.SqlServer);
                return new SyncStateConnectionProperties(string.Format("Data Source={0}", StateFilePath), SyncStateDbType.Sqlite);
            }
        }

        /// <summary>
        /// Textersetzungen des Profils, danach die globalen (ein Name des Profils geht vor).
        /// </summary>
        [XmlIgnore]
        public IEnumerable<TextSubstitution> AllTextSubstitutions
        {
            get
            {
                // Own plain and encrypted entries come first. A global entry is added only if no
                // own entry has exactly the same name (case-sensitive). For example, own "Server"
                // with global "Server" and "Db" yields the own Server followed by the global Db.
                var own = TextSubstitutions.Cast<TextSubstitution>().Concat(EncryptedTextSubstitutions).ToList();
                var global = AppSettings.Default.GlobalTextSubstitutions ?? new TextSubstitutions();
                return own.Concat(global.Where(g => !own.Any(o => o.Name == g.Name)));
            }
        }

        #endregion

        #region Ordner, Laden und Speichern

        /// <summary>
        /// Profilordner aus AppSettings.ProfilesPath; die Platzhalter |MyDocuments|,
        /// |LocalApplicationData| und |AppPathUserSid| werden aufgelöst.
        /// </summary>
        public static string ProfileFolder
        {
            get
            {
                var path = AppSettings.Default.ProfilesPath;
                // An empty setting falls back to Constants.InitialProfileFolder before the
                // placeholders are resolved.
                if (string.IsNullOrEmpty(path))
                    path = Constants.InitialProfileFolder;
                // Each placeholder becomes a folder path plus a separator, so
                // "|MyDocuments|Profiles" turns into the Documents folder followed by \Profiles.
                path = path.Replace("|MyDocuments|", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + Path.DirectorySeparatorChar)
                           .Replace("|LocalApplicationData|", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar);
                // The current user's SID is looked up only when the placeholder is present. It
                // gives each Windows user their own folder under the program's startup path.
                if (path.Contains("|AppPathUserSid|"))
                    path = path.Replace("|AppPathUserSid|", Path.Combine(Application.StartupPath, WindowsIdentity.GetCurrent().User.Value) + Path.DirectorySeparatorChar);
                path = Path.GetFullPath(path);
                // Reading this property always creates the folder if it does not exist, so callers
                // can list or write files right away.
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Profilordner aller Benutzer (bei gemeinsamen Einstellungen).
        /// </summary>
        public static string SharedProfileFolder
        {
            // Unlike ProfileFolder, this property neither resolves placeholders nor creates the
            // folder.
            get { return Path.Combine(SharedConstants.CommonAppDataFolder, "Profiles"); }
        }

        public static Profile LoadProfileFromPath(string path)
        {
            // The short form both upgrades the version and completes the standard field relations.
            return LoadProfileFromPath(path, true, true);
        }

        /// <summary>
        /// Lädt ein Profil. upgradeVersion hebt eine ältere Version im Speicher auf die aktuelle
        /// (die Migration beim Start lädt ohne, um die gespeicherte Version zu sehen);
        /// initStdFieldRelations ergänzt fehlende Standardfeld-Zuordnungen.
        /// </summary>
        public static Profile LoadProfileFromPath(string path, bool upgradeVersion, bool initStdFieldRelations)
        {
            Profile profile;
            using (var stream = File.OpenRead(path))
                profile = Serializer.Load<Profile>(stream);
            // The full path is stored so that later comparisons in SaveToFile and the ProfilePath
            // derivation work on a normalised path.
            profile.ProfileFilePath = Path.GetFullPath(path);
            profile.LastReadTime = DateTime.Now;
            // The file's own write time is recorded alongside the moment it was read.
            profile.LastWriteTime = File.GetLastWriteTime(path);
            // afterLoad runs before the version upgrade and InitStdFieldRelations.
            // InitStdFieldRelations reads OutlookConnection, EwsFolder, RdoFolder and
            // BodyFieldSettings, which SetBackReferences guarantees are not null.
            profile.afterLoad();
            // Only the in-memory Version changes; the file keeps the old number until the profile
            // is saved.
            if (upgradeVersion && profile.Version < CurrentVersion)
                profile.Version = CurrentVersion;
            if (initStdFieldRelations)
                profile.InitStdFieldRelations();
            return profile;
        }

        /// <summary>
        /// Lädt das Profil mit diesem Namen aus dem Profilordner; null, wenn es nicht existiert.
        /// </summary>
        public static Profile LoadProfile(string name)
        {
            // This direct lookup uses the name as given. SaveToFile strips invalid characters from
            // the file name, so a name containing them is found only through the fallback below.
            var path = Path.Combine(ProfileFolder, name + FileExtension);
            if (File.Exists(path))
                return LoadProfileFromPath(path);
            // The fallback loads every profile in the folder and compares ProfileName ignoring
            // case. It returns null when nothing matches.
            return GetProfileList(false).FirstOrDefault(x => string.Compare(x.ProfileName, name, StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Alle Profile des Profilordners, nach Gruppe und Name sortiert; mit onlyEnabled nur die aktiven.
        /// Unlesbare Dateien werden protokolliert und übersprungen.
        /// </summary>
        public static List<Profile> GetProfileList(bool onlyEnabled)
        {
            var list = new List<Profile>();
            // Only the top level of the profile folder is searched.
            foreach (var file in Directory.GetFiles(ProfileFolder, "*" + FileExtension))
            {
                try
                {
                    var profile = LoadProfileFromPath(file);
                    if (!onlyEnabled || !profile.IsDisabled)
                        list.Add(profile);
                }
                catch (Exception ex)
                {
                    // One unreadable file is logged and skipped, so it cannot keep the other
                    // profiles from being listed.
                    LogWriter.Write(string.Format("Profile file {0} could not be read.", file), ex, EventIdType.GeneralWarning);
                }
            }
            // Profiles without a group sort before named groups, because the default string
            // comparer places null first.
            return list.OrderBy(x => x.ProfileGroup).ThenBy(x => x.ProfileName).ToList();
        }

        /// <summary>
        /// Ein im Programm eingebettetes Vorlagenprofil (z.B.
        /// "OutlookSyncDb.Templates.Oem.Jalvorio.Jalvorio-Calendar.SyncProfile"), mit neuer Uid.
        /// </summary>
        public static Profile GetProfileFromAssemblyResource(string resourceName)
        {
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                    throw new FileNotFoundException("Template profile not found.", resourceName);
                var profile = Serializer.Load<Profile>(stream);
                // A template always gets a fresh Uid, so two imports of the same template never
                // share a state database. ProfileFilePath stays null, so the first save goes to
                // ProfileFolder. No version upgrade or field initialisation happens here.
                profile.Uid = Guid.NewGuid();
                profile.afterLoad();
                return profile;
            }
        }

        private void afterLoad()
        {
            // Substitutions stored under Table by older profiles are moved into the profile's own
            // list, overwriting entries with the same name. The old list is then cleared so the
            // next save no longer writes it.
            if (Table != null && Table.ObsoleteSqlTextSubstitutions != null && Table.ObsoleteSqlTextSubstitutions.Count > 0)
            {
                foreach (var substitution in Table.ObsoleteSqlTextSubstitutions)
                    SetSqlTextSubstitution(substitution.Name, substitution.Value);
                Table.ObsoleteSqlTextSubstitutions.Clear();
            }
            // Runs after the migration so that every part created by deserialisation points at
            // this instance.
            SetBackReferences();
        }

        /// <summary>
        /// Setzt die (nicht gespeicherten) Rückverweise der Teile auf dieses Profil; fehlende Teile
        /// eines älteren Profils werden leer angelegt.
        /// </summary>
        public void SetBackReferences()
        {
            // Any part that is null after deserialisation or assignment is replaced with an empty
            // one, so the rest of the class can use the parts without null checks.
            DbConnection = DbConnection ?? new DbConnectionProperties();
            DbWebService = DbWebService ?? new DbWebServiceProperties();
            DynamicProfileSettings = DynamicProfileSettings ?? new DynamicSettings();
            OutlookConnection = OutlookConnection ?? new OutlookSessionProperties();
            RdoFolder = RdoFolder ?? new RdoFolderProperties();
            EwsFolder = EwsFolder ?? new EwsFolderProperties();
            Table = Table ?? new TableProperties();
            UserdefinedSqlCommands = UserdefinedSqlCommands ?? new SqlCommands();
            SyncProperties = SyncProperties ?? new SynchronizeProperties();
            AttachmentSettings = AttachmentSettings ?? new AttachmentSyncSettings();
            ContactLinkSettings = ContactLinkSettings ?? new ContactLinkSettings();
            WizardProperties = WizardProperties ?? new WizardProperties();
            BodyFieldSettings = BodyFieldSettings ?? new BodyFieldSettings();
            OemFields = OemFields ?? new OemFields();
            StdFieldRelations = StdFieldRelations ?? new StdFieldRelationList();
            UserFieldRelations = UserFieldRelations ?? new UserFieldRelationList();
            PkProperties = PkProperties ?? new PrimaryKeyProperties();
            TextSubstitutions = TextSubstitutions ?? new TextSubstitutions();
            EncryptedTextSubstitutions = EncryptedTextSubstitutions ?? new List<EncryptedTextSubstitution>();

            // Back references are set only on these parts; the others are just made non-null.
            // Replacing one of these parts later leaves the new object without a back reference
            // until this method runs again.
            DbConnection.Profile = this;
            DbWebService.Profile = this;
            DynamicProfileSettings.Profile = this;
            OutlookConnection.Profile = this;
            RdoFolder.Profile = this;
            EwsFolder.Profile = this;
            Table.Profile = this;
            UserdefinedSqlCommands.Profile = this;
            AttachmentSettings.Profile = this;
            ContactLinkSettings.Profile = this;
        }

        /// <summary>
        /// Speichert das Profil als "&lt;ProfileName&gt;.SyncProfile" in seinem Ordner (neue Profile im
        /// Profilordner); ein umbenanntes Profil ersetzt seine alte Datei. setCurrentVersion stempelt
        /// die aktuelle Version; saveChildren legt die Kindprofile aus den Steuerungsdaten an (deren
        /// Einstellungen bis auf die eigenen dynamischen Werte vom Elternprofil kommen).
        /// </summary>
        public void SaveToFile(bool setCurrentVersion, bool saveChildren)
        {
            if (setCurrentVersion)
                Version = CurrentVersion;
            // An existing profile is saved next to its current file; a new one goes to
            // ProfileFolder.
            var folder = string.IsNullOrEmpty(ProfileFilePath) ? ProfileFolder : Path.GetDirectoryName(ProfileFilePath);
            var path = Path.Combine(folder, FileHelpers.RemoveInvalidCharsFromFileName(ProfileName) + FileExtension);
            // The new file is written before the old one is deleted, so a failed save leaves the
            // previous file in place.
            Serializer.Save(this, path);
            // After a rename, the old file is removed. The comparison ignores case, so a rename
            // that only changes letter case keeps the file it just wrote.
            if (!string.IsNullOrEmpty(ProfileFilePath) && string.Compare(Path.GetFullPath(ProfileFilePath), Path.GetFullPath(path), StringComparison.OrdinalIgnoreCase) != 0 && File.Exists(ProfileFilePath))
                File.Delete(ProfileFilePath);
            // Later saves and ProfilePath now refer to the new file.
            ProfileFilePath = Path.GetFullPath(path);
            LastWriteTime = File.GetLastWriteTime(path);

            // Children are saved with saveChildren false, so this never recurses past one level.
            if (saveChildren && DynamicProfileSettings.Type == DynamicProfileType.Parent)
            {
                // Ein Kind je Schlüsselwert der Steuerungsdaten (bei mehreren Datenquellen je Quelle und
                // Schlüsselwert), mit GenerateSubFolderProfiles (nur EWS listet Unterordner) dazu ein Kind
                // je passendem Unterordner seines Ordners; ein bestehendes Kind (gleicher Schlüssel und
                // Ordner) behält Uid (damit seinen Status), Datei und Deaktivierung, ein Kind ohne Zeile
                // oder Ordner wird gelöscht.
                var settings = DynamicProfileSettings;
                // The existing children are loaded once. Each one reused below is removed from
                // this list, and whatever is left at the end is deleted.
                var children = GetCurrentChildProfiles().ToList();
                // makeChild looks for an existing child by key value, source key and folder id,
                // with a missing folder id counting as empty. Removing a null match does nothing.
                // The child is a deep copy of from, made through an XML round trip, so no parts
                // are shared, and afterLoad points the copied parts at the copy. An existing child
                // passes on its Uid, file and deactivation; otherwise the child gets a new Uid, no
                // file and is active.
                Func<Profile, string, string, string, Profile> makeChild = (from, keyValue, sourceKey, folderId) =>
                {
                    var existing = children.FirstOrDefault(x => x.DynamicProfileSettings.KeyValue == keyValue && x.DynamicProfileSettings.MultiDataSourceItemKey == sourceKey && (x.DynamicProfileSettings.OutlookFolderId ?? string.Empty) == folderId);
                    children.Remove(existing);
                    var child = Serializer.GetFromXml<Profile>(Serializer.GetXml(from));
                    child.afterLoad();
                    child.Uid = existing?.Uid ?? Guid.NewGuid();
                    child.ProfileFilePath = existing?.ProfileFilePath;
                    child.DynamicProfileSettings.IsDeactivated = existing != null && existing.DynamicProfileSettings.IsDeactivated;
                    return child;
                };
                // With several data sources, each item supplies its own table and its KeyValue
                // becomes the source key. Otherwise there is a single table and a null source key.
                var sources = settings.ControlTableType == DynamicControlTableType.MultiDataSource
                    ? settings.MultiDataSourceItems.Select(x => Tuple.Create(x.KeyValue, settings.GetDynamicValuesDataTable(x.DatabaseProvider, x.ConnectionString))).ToList()
                    : new[] { Tuple.Create((string)null, settings.GetDynamicValuesDataTable()) }.ToList();
                foreach (var source in sources)
                {
                    // Rows are grouped by the string value of the key field, and only the first
                    // row of each group is used. For example, keys "A", "B", "A" give two
                    // children, and A takes its contact link value from the first A row. A DBNull
                    // key becomes an empty string.
                    foreach (var row in source.Item2.Rows.Cast<DataRow>().GroupBy(x => x[settings.KeyField].ToString()).Select(x => x.First()))
                    {
                        var keyValue = row[settings.KeyField].ToString();
                        var child = makeChild(this, keyValue, source.Item1, string.Empty);
                        // For example, a parent "Sales" with key "42" gives "Sales - 42"; with
                        // source "EU" it gives "Sales - EU - 42".
                        child.ProfileName = source.Item1 == null ? string.Format("{0} - {1}", ProfileName, keyValue) : string.Format("{0} - {1} - {2}", ProfileName, source.Item1, keyValue);
                        // Until these assignments the copy still carries the parent's dynamic
                        // settings, including the Parent type.
                        child.DynamicProfileSettings.Type = DynamicProfileType.Child;
                        child.DynamicProfileSettings.ParentUid = Uid;
                        child.DynamicProfileSettings.KeyValue = keyValue;
                        child.DynamicProfileSettings.MultiDataSourceItemKey = source.Item1;
                        child.DynamicProfileSettings.ContactLinkValue = string.IsNullOrEmpty(settings.ContactLinkKeyField) ? null : row[settings.ContactLinkKeyField].ToString();
                        // The child is saved before its subfolders are looked up, so the EWS
                        // lookup below works with the child's own key and settings.
                        child.SaveToFile(setCurrentVersion, false);
                        // Subfolder children are made only when the option is on and the parent
                        // logs on through Exchange Web Services.
                        if (!settings.GenerateSubFolderProfiles || OutlookConnection.Logon != LogonMethod.ExchangeWebServiceLogon)
                            continue;
                        // An empty pattern accepts every subfolder. Regex.IsMatch is not anchored,
                        // so the pattern "Team" matches both "Team A" and "My Team".
                        foreach (var subFolder in EwsConnector.GetSubFolderNames(child).Item1.Where(x => string.IsNullOrEmpty(settings.SubFolderFilterPattern) || Regex.IsMatch(x.FolderName, settings.SubFolderFilterPattern)))
                        {
                            // The subfolder child is copied from the key child, so it inherits the
                            // key values. Including the folder id in the match lets each subfolder
                            // child keep its own Uid across saves.
                            var subFolderChild = makeChild(child, keyValue, source.Item1, subFolder.FolderId);
                            // For example, "Sales - 42" with a subfolder "Projects" becomes "Sales
                            // - 42 - Projects".
                            subFolderChild.ProfileName = string.Format("{0} - {1}", child.ProfileName, subFolder.FolderName);
                            subFolderChild.DynamicProfileSettings.OutlookFolderId = subFolder.FolderId;
                            subFolderChild.DynamicProfileSettings.OutlookFolderDisplayName = subFolder.FolderName;
                            subFolderChild.DynamicProfileSettings.OutlookParentFolderId = subFolder.ParentId;
                            subFolderChild.SaveToFile(setCurrentVersion, false);
                        }
                    }
                }
                // What remains belongs to keys that left the control data, or to subfolders that
                // vanished or no longer pass the filter. These profiles lose both their file and
                // their state.
                deleteProfiles(children);
            }
        }

        #endregion

        #region Kindprofile

        /// <summary>
        /// Die gespeicherten Kindprofile dieses (Eltern-)Profils.
        /// </summary>
        public IEnumerable<Profile> GetCurrentChildProfiles()
        {
            // Loads every profile file in the folder on each call. A child is recognised by its
            // Type and its ParentUid.
            return GetProfileList(false).Where(x => x.DynamicProfileSettings.Type == DynamicProfileType.Child && x.DynamicProfileSettings.ParentUid == Uid).ToList();
        }

        /// <summary>
        /// Löscht die Dateien und den Status der Kindprofile.
        /// </summary>
        public void DeleteChildProfiles()
        {
            deleteProfiles(GetCurrentChildProfiles());
        }

        private static void deleteProfiles(IEnumerable<Profile> profiles)
        {
            foreach (var child in profiles)
            {
                // State is deleted only when the database already exists, because DeleteSyncState
                // opens it through openStateDb, which would otherwise create it first.
                if (child.StateDbExists())
                    child.DeleteSyncState();
                File.Delete(child.ProfileFilePath);
            }
        }

        #endregion

        #region Textersetzung

        public string GetResolvedValue(string value)
        {
            // The plain form leaves quotes in substituted values unchanged.
            return GetResolvedValue(value, false);
        }

        /// <summary>
        /// Ersetzt %Name%-Platzhalter (Profil, global, OEM-Felder) und bei dynamischen Profilen die
        /// #Spalte#-Werte der Steuerungsdaten. Mit sqlText werden einfache Hochkommas in den
        /// eingesetzten %Name%-Werten verdoppelt, damit sie in SQL-Literalen stehen können.
        /// </summary>
        public string GetResolvedValue(string value, bool sqlText)
        {
            // Null stays null.
            if (value == null)
                return null;
            var result = value;
            // The substitution list is consulted only when the text contains a %. Dynamic
            // resolution at the end always runs.
            if (result.IndexOf('%') >= 0)
            {
                // Substitutions are applied one after another in AllTextSubstitutions order. A
                // value that contains another placeholder is resolved only if that placeholder
                // comes later: own A = "%B%" and global B = "x" turn "%A%" into "x", but with the
                // order reversed "%B%" would remain.
                foreach (var substitution in AllTextSubstitutions)
                {
                    if (string.IsNullOrEmpty(substitution.Name))
                        continue;
                    var text = substitution.Value ?? string.Empty;
                    // For example, with sqlText the value O'Neil is inserted as O''Neil.
                    result = result.Replace(substitution.PlaceholderText, sqlText ? text.Replace("'", "''") : text);
                }
                // OEM fields are substituted after the named substitutions, without quote
                // doubling.
                result = OemFields.GetSubstitutedText(result);
            }
            return DynamicProfileSettings.GetResolvedValue(result);
        }

        /// <summary>
        /// Setzt (oder ergänzt) die Textersetzung %name% des Profils.
        /// </summary>
        public void SetSqlTextSubstitution(string name, string value)
        {
            // Names match exactly. Only the plain list is searched or extended; encrypted entries
            // are never touched.
            var substitution = TextSubstitutions.FirstOrDefault(x => x.Name == name);
            if (substitution == null)
                TextSubstitutions.Add(new TextSubstitution { Name = name, Value = value });
            else
                substitution.Value = value;
        }

        #endregion

        #region Felder

        /// <summary>
        /// Legt für jedes Standardfeld des Item-Typs (eingebetteter Katalog StdFields&lt;Typ&gt;.xml,
        /// Typ 6 nutzt den von 0) und jeden Body-Platzhalter (BodyField01..) eine Zuordnung an, die
        /// noch fehlt. Nicht zugeordnete Felder außerhalb des Katalogs (etwa eines früheren
        /// Ordnertyps) fallen weg.
        /// </summary>
        public void InitStdFieldRelations()
        {
            // The item type comes from the folder that matches the logon method, so switching
            // between EWS and RDO can change the catalogue.
            var itemType = OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon ? EwsFolder.DefaultItemType : RdoFolder.DefaultItemType;
            List<StdFieldProperties> catalogue;
            var resourceName = string.Format("OutlookSyncDb.SynchronizeProfile.StdFields.StdFields{0}.xml", itemType == OutlookItemType.olPostItem ? 0 : (int)itemType);
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                catalogue = Serializer.Load<List<StdFieldProperties>>(stream);
            // Catalogue fields and existing relations are considered the same when both field name
            // and item type match.
            Func<StdFieldProperties, StdFieldProperties, bool> same = (a, b) => a.FieldName == b.FieldName && a.ItemType == b.ItemType;

            // The set of assigned relations is captured before removal, so assigned relations are
            // always kept, even those from another item type.
            var assigned = StdFieldRelations.AssignedFullList;
            // A relation is removed only if it has a field, is unassigned, is not a body field of
            // the current type and is not in the catalogue. Relations without an OutlookField are
            // kept.
            StdFieldRelations.RemoveAll(x => x.OutlookField != null && !assigned.Contains(x) &&
                !(x.OutlookField.IsBodyField && x.OutlookField.ItemType == itemType) && !catalogue.Any(f => same(f, x.OutlookField)));
            foreach (var field in catalogue)
            {
                // New catalogue fields transfer in both directions by default.
                if (!StdFieldRelations.Any(x => x.OutlookField != null && same(x.OutlookField, field)))
                    StdFieldRelations.Add(new StdFieldRelation
                    {
                        OutlookField = field,
                        ToDbBehaviour = TransmissionBehaviour.Always,
                        ToOutlookBehaviour = TransmissionBehaviour.Always
                    });
            }
            for (int i = 1; i <= BodyFieldSettings.BodyFieldMaxCount; i++)
            {
                // The number is padded to two digits: 3 gives prefix + "03", and 12 gives prefix +
                // "12". A body field counts as present when its name matches, whatever its item
                // type.
                var name = StdFieldRelationList.BodyFieldPrefix + i.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');
                if (!StdFieldRelations.Any(x => x.OutlookField != null && x.OutlookField.FieldName == name))
                    StdFieldRelations.Add(new StdFieldRelation
                    {
                        OutlookField = new StdFieldProperties { FieldName = name, IsBodyField = true, ItemType = itemType, DataType = OutlookFieldType.String },
                        ToDbBehaviour = TransmissionBehaviour.Always,
                        ToOutlookBehaviour = TransmissionBehaviour.Always
                    });
            }
        }

        /// <summary>
        /// Die zugeordneten DB-Felder der Standard- und Benutzerfelder.
        /// </summary>
        public List<DbFieldProperties> GetAssignedDbFields()
        {
            // Duplicates are removed by Name and the first occurrence wins, so a standard field's
            // definition takes precedence over a user field with the same column.
            return StdFieldRelations.AssignedDbList.Select(x => x.DbField)
                .Concat(UserFieldRelations.AssignedList.Select(x => x.DbField))
                .GroupBy(x => x.Name).Select(x => x.First()).ToList();
        }

        /// <summary>
        /// Alle gelesenen DB-Felder: Primärschlüssel, Temp-Schlüssel und die zugeordneten Felder.
        /// </summary>
        public List<DbFieldProperties> GetAllUsedFields()
        {
            var fields = new List<DbFieldProperties>();
            // The primary key comes first, then the temporary key, then the mapped fields.
            // Deduplication keeps the first entry of each name, which also fixes the column order
            // of the generated SELECT.
            if (PkProperties.PrimaryKeyField != null && !string.IsNullOrEmpty(PkProperties.PrimaryKeyField.Name))
                fields.Add(PkProperties.PrimaryKeyField);
            if (PkProperties.HasTempKeyField())
                fields.Add(PkProperties.TempKeyField);
            fields.AddRange(GetAssignedDbFields());
            return fields.GroupBy(x => x.Name).Select(x => x.First()).ToList();
        }

        /// <summary>
        /// Ergänzt die Tabelle um eine Spalte je benutztem Feld, die noch fehlt (Typ aus DataType, sonst string).
        /// </summary>
        public void FillSchemaWithUsedFields(DataTable dataTable)
        {
            foreach (var field in GetAllUsedFields())
            {
                if (dataTable.Columns.Contains(field.Name))
                    continue;
                // The type name is tried as written, then with a "System." prefix, so "Int32"
                // resolves to System.Int32. Type.GetType returns null for unknown names, and those
                // columns become strings.
                Type type = null;
                if (!string.IsNullOrEmpty(field.DataType))
                    type = Type.GetType(field.DataType) ?? Type.GetType("System." + field.DataType);
                dataTable.Columns.Add(field.Name, type ?? typeof(string));
            }
        }

        /// <summary>
        /// Der SELECT-Befehl des Abgleichs: der benutzerdefinierte oder einer über die benutzten Felder
        /// der Tabelle, mit dem Filter als WHERE-Bedingung.
        /// </summary>
        public string GetSelectCmdText()
        {
            // A user-defined command is returned as it is: no column list or filter is added.
            if (Table.UseUserdefinedSqlCommand)
                return Table.UserdefinedSelectCommandResolved;
            string pre = DbConnection.ActualQuotePrefix, post = DbConnection.ActualQuoteSuffix;
            // Each column is wrapped in the connection's quote characters, so with [ and ] the
            // list reads "[Id], [Name]".
            var columns = string.Join(", ", GetAllUsedFields().Select(x => pre + x.Name + post));
            var table = Data.SqlCmdTextBuilder.GetTableName(this);
            var sb = new StringBuilder();
            sb.AppendFormat("SELECT {0} FROM {1}", columns, table);
            var filter = Table.FilterTextResolved;
            // A filter that is empty or whitespace adds no WHERE clause, giving for example
            // "SELECT [Id] FROM [T]".
            if (!string.IsNullOrWhiteSpace(filter))
                sb.AppendFormat(" WHERE {0}", filter);
            return sb.ToString();
        }

        /// <summary>
        /// Prüft, ob das Profil vollständig genug zum Synchronisieren ist; warning nennt, was fehlt.
        /// </summary>
        public bool HasWarnings(out string warning)
        {
            var warnings = new List<string>();
            if (string.IsNullOrWhiteSpace(ProfileName))
                warnings.Add("The profile has no name.");
            // A database profile needs a connection (or one supplied from the dynamic database)
            // and a table unless it uses its own command. Any other method only needs the web
            // service URL.
            if (DbConnectionMethod == DbConnectionMethod.Database)
            {
                if (!DbConnection.IsSet && !DbConnection.UseConnectionFromDynDb)
                    warnings.Add("No database connection is set.");
                if (!Table.UseUserdefinedSqlCommand && Table.TableOrView == null)
                    warnings.Add("No table is selected.");
            }
            else if (string.IsNullOrEmpty(DbWebService.GetItemsRequest.Url))
                warnings.Add("No web service URL is set.");
            if (PkProperties.PrimaryKeyField == null || string.IsNullOrEmpty(PkProperties.PrimaryKeyField.Name))
                warnings.Add("No primary key field is selected.");
            if (!StdFieldRelations.AssignedFullList.Any() && !UserFieldRelations.AssignedList.Any())
                warnings.Add("No field is mapped.");
            // The folder that is checked follows the logon method, matching the choice in
            // InitStdFieldRelations.
            if (OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon ? !EwsFolder.IsSet : !RdoFolder.IsSet)
                warnings.Add("No Outlook folder is selected.");
            // All problems are collected, one per line, rather than stopping at the first.
            warning = string.Join(Environment.NewLine, warnings);
            return warnings.Count > 0;
        }

        #endregion

        #region Status-DB

        public bool StateDbExists()
        {
            var connection = SyncStateConnectionProperties;
            // For Sqlite, existence is just the file being present.
            if (connection.DbType == SyncStateDbType.Sqlite)
                return File.Exists(StateFilePath);
            try
            {
                // For SQL Server, existence means the database accepts a connection. In a shared
                // database this says nothing about whether this profile has any rows.
                using (var db = new SyncStateDataContext(connection))
                    return db.Database.CanConnect();
            }
            catch (Exception ex)
            {
                LogWriter.WriteWithRef("The sync state database could not be checked.", ex, EventIdType.ErrorWhileCheckStateDbExists);
                // Any failure is logged and reported as missing.
                return false;
            }
        }

        /// <summary>
        /// Legt die Status-DB an; wahr, wenn sie neu angelegt wurde.
        /// </summary>
        public bool CreateStateFile()
        {
            // EnsureCreated returns true only when it had to create the database, and false when
            // it already existed.
            using (var db = new SyncStateDataContext(SyncStateConnectionProperties))
                return db.Database.EnsureCreated();
        }

        public void CreateStateIfNeeded(SyncStateDataContext dataContext)
        {
            // openStateDb calls this on every open, so any write path creates the database or
            // Sqlite file if it is missing.
            dataContext.Database.EnsureCreated();
        }

        /// <summary>
        /// Status-Einstellungen eines neuen oder aus einer Vorlage importierten Profils: eine eigene
        /// Uid (und damit ein eigener Status) und noch keine Datei, gespeichert wird in den Profilordner.
        /// </summary>
        public void SetDefaultSyncStateDbSettings()
        {
            // With a new Uid, the profile gets a new state file name, new mutex names and no rows
            // in a shared database. The old profile's state is left untouched.
            Uid = Guid.NewGuid();
            ProfileFilePath = null;
        }

        /// <summary>
        /// Löscht den gesamten Status dieses Profils; der nächste Lauf gleicht alles neu ab.
        /// </summary>
        public void DeleteSyncState()
        {
            // All rows of this Uid are removed from six tables in a single SaveChanges. Rows of
            // other profiles in a shared database are kept by the ProfileId filter.
            using (var db = openStateDb())
            {
                db.SyncItems.RemoveRange(db.SyncItems.Where(x => x.ProfileId == Uid));
                db.ModifiedOccurrenceItems.RemoveRange(db.ModifiedOccurrenceItems.Where(x => x.ProfileId == Uid));
                db.DeletedOccurrenceItems.RemoveRange(db.DeletedOccurrenceItems.Where(x => x.ProfileId == Uid));
                db.SyncErrorItems.RemoveRange(db.SyncErrorItems.Where(x => x.ProfileId == Uid));
                db.PagedAttachments.RemoveRange(db.PagedAttachments.Where(x => x.ProfileId == Uid));
                db.SyncParameters.RemoveRange(db.SyncParameters.Where(x => x.ProfileId == Uid));
                db.SaveChanges();
            }
        }

        private SyncStateDataContext openStateDb()
        {
            var db = new SyncStateDataContext(SyncStateConnectionProperties);
            CreateStateIfNeeded(db);
            return db;
        }

        public string GetSyncParameter(string name)
        {
            // The read path checks existence first, so reading a parameter never creates the
            // database; it returns null when there is none.
            if (!StateDbExists())
                return null;
            using (var db = openStateDb())
                return db.SyncParameters.Where(x => x.ProfileId == Uid && x.Name == name).Select(x => x.ValueText).FirstOrDefault();
        }

        /// <summary>
        /// Speichert einen Parameter des Profils; null löscht ihn.
        /// </summary>
        public void SaveSyncParameter(string name, string value)
        {
            // Writing opens through openStateDb, which creates the database if needed.
            using (var db = openStateDb())
            {
                var parameter = db.SyncParameters.FirstOrDefault(x => x.ProfileId == Uid && x.Name == name);
                // A null value deletes the row. A null value with no existing row changes nothing.
                if (value == null)
                {
                    if (parameter != null)
                        db.SyncParameters.Remove(parameter);
                }
                else if (parameter == null)
                    db.SyncParameters.Add(new SyncParameter { ProfileId = Uid, Name = name, ValueText = value });
                else
                    parameter.ValueText = value;
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Der ICS-Status des letzten Laufs; null, solange ein Reset ansteht (dann wird alles neu
        /// gelesen). Mit ignoreResetCmd der gespeicherte Wert in jedem Fall.
        /// </summary>
        public string GetIcsParameter(bool ignoreResetCmd)
        {
            // While a reset is pending the stored value is hidden, so the caller starts a full
            // read.
            if (!ignoreResetCmd && GetResetCmd() != ResetSyncFlag.None)
                return null;
            return GetSyncParameter(icsParameter);
        }

        public string GetIcsParameter()
        {
            return GetIcsParameter(false);
        }

        /// <summary>
        /// Speichert den ICS-Status und die SourceKeys der im Lauf eingefügten Outlook-Items.
        /// </summary>
        public void SaveIcsParameter(string icsData, List<string> insertedSourceKeys)
        {
            SaveSyncParameter(icsParameter, icsData);
            // An empty or null list deletes the row instead of storing an empty string. The keys
            // "a" and "b" are stored as "a\nb".
            SaveSyncParameter(icsInsertsParameter, insertedSourceKeys == null || insertedSourceKeys.Count == 0 ? null : string.Join("\n", insertedSourceKeys));
        }

        public IEnumerable<string> GetIcsInsertsFromLastSync()
        {
            var text = GetSyncParameter(icsInsertsParameter);
            // Empty entries are dropped, so a trailing newline does not produce an empty key.
            return string.IsNullOrEmpty(text) ? new string[0] : text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public ResetSyncFlag GetResetCmd()
        {
            ResetSyncFlag flag;
            // A missing row or a value that is not a flag name reads as None.
            return Enum.TryParse(GetSyncParameter(resetCmdParameter), out flag) ? flag : ResetSyncFlag.None;
        }

        /// <summary>
        /// Hinterlegt einen Reset für den nächsten Lauf (None hebt ihn auf); writeLog protokolliert ihn.
        /// </summary>
        public void SetResetCmd(ResetSyncFlag flag, bool writeLog)
        {
            // None deletes the row, so a cleared reset leaves nothing behind.
            SaveSyncParameter(resetCmdParameter, flag == ResetSyncFlag.None ? null : flag.ToString());
            if (writeLog)
                LogWriter.WriteWithRef(string.Format("Reset command set: {0}", flag), EventIdType.ResetCmdIsSet);
        }

        public void SetResetCmdForChildren(ResetSyncFlag flag)
        {
            // Each child has its own state, and saving the flag creates a child's state database
            // if it has none yet.
            foreach (var child in GetCurrentChildProfiles())
                child.SetResetCmd(flag, true);
        }

        /// <summary>
        /// Datum, Dauer und Ergebnis des letzten Laufs; null, wenn die Status-DB nicht lesbar ist.
        /// </summary>
        public SyncInfo GetLastSyncResult()
        {
            try
            {
                // Values that are not stored stay unset. Because GetSyncParameter returns null
                // when there is no database, the result is non-null but has no date. Null is
                // returned only when an exception occurs.
                var info = new SyncInfo { ProfileId = Uid };
                DateTime date;
                // Parses the round-trip "o" text written by SetLastResult. RoundtripKind keeps the
                // stored DateTimeKind.
                if (DateTime.TryParse(GetSyncParameter(lastSyncDateParameter), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out date))
                    info.LastSyncDate = date;
                long ticks;
                // The duration is stored as ticks; 90 seconds are stored as 900000000.
                if (long.TryParse(GetSyncParameter(lastSyncDurationParameter), NumberStyles.Integer, CultureInfo.InvariantCulture, out ticks))
                    info.LastSyncDuration = TimeSpan.FromTicks(ticks);
                SyncResult result;
                if (Enum.TryParse(GetSyncParameter(lastSyncResultParameter), out result))
                    info.LastSyncResult = result;
                return info;
            }
            catch (Exception ex)
            {
                LogWriter.WriteWithRef("The last sync result could not be read.", ex, EventIdType.ErrorReadingLastSyncState);
                return null;
            }
        }

        /// <summary>
        /// Each value is written with its own open and save of the state database.
        /// </summary>
        public void SetLastResult(DateTime date, TimeSpan duration, SyncResult result)
        {
            SaveSyncParameter(lastSyncDateParameter, date.ToString("o", CultureInfo.InvariantCulture));
            SaveSyncParameter(lastSyncDurationParameter, duration.Ticks.ToString(CultureInfo.InvariantCulture));
            SaveSyncParameter(lastSyncResultParameter, result.ToString());
        }

        #endregion

        public override string ToString()
        {
            // Lists and combo boxes show the profile by this name, which is null for an unnamed
            // profile.
            return ProfileName;
        }
    }
}
