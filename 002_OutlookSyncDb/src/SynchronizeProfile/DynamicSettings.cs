/*
 * Holds the settings of a dynamic sync profile and turns placeholder text such as #Column# into
 * values read from a control data source. The source is chosen by ControlTableType: a decrypted
 * connection string, a generated SQLite file path, one of several configured data sources, or the
 * members of an AD group. The column list and the current row are loaded lazily and cached. The
 * flags hasColumnsResolved and hasValuesResolved record what is loaded, and setting SelectCommand
 * or ConnectionString clears them. The static UpdateMgtDynDataFilesIfNeeded migrates profiles
 * stored with a managed SQL Compact control database to SQLite and saves each converted profile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using OutlookSyncDb.Localization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using TelteZa.Shared;
using TelteZa.SharedDb;
using System.IO;
using OutlookSyncDb.Log;
using OutlookSyncDb.Common;
using System.Drawing.Design;
using System.Data.SqlServerCe;
using System.Data.SQLite;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Serialized as part of a profile; Profile is marked XmlIgnore, so it is null after
    /// deserialization until the owner assigns it, and every member that reads Profile depends on
    /// that.
    /// </summary>
    public class DynamicSettings
    {
        /// <summary>
        /// Backing field for SelectCommand; it has a field so that its setter can also clear both
        /// resolve flags.
        /// </summary>
        private string _SelectCommand;

        /// <summary>
        /// Stellt den Pfad der alten verwalteten Steuerungsdatenbank bereit
        /// </summary>
        /// <param name="profile">Profil</param>
        /// <returns>Pfad der alten Steuerungsdatenbank</returns>
        private static string getOldMgtDynDbPath(Profile profile)
        {
            // Child profiles use the parent's database file, so the name is built from ParentUid;
            // a child of parent X maps to "X.DynProfile.sdf" in ProfilePath.
            if (profile.DynamicProfileSettings.Type == DynamicProfileType.Child)
            {
                return Path.Combine(profile.ProfilePath, $"{profile.DynamicProfileSettings.ParentUid}.DynProfile.sdf");
            }

            return Path.Combine(profile.ProfilePath, $"{profile.Uid}.DynProfile.sdf");
        }

        /// <summary>
        /// Aktualisiert die verwalteten Steuerungsdateien, bei denen dies notwendig ist
        /// </summary>
        public static void UpdateMgtDynDataFilesIfNeeded()
        {
            try
            {
                // Visits each "*.SyncProfile" file in the profile folder; profiles of other
                // control table types are loaded but left unchanged.
                foreach (string path in Directory.GetFiles(Profile.ProfileFolder, $"*{".SyncProfile"}"))
                {
                    Profile p = Profile.LoadProfileFromPath(path, false, false);
                    // Set only when the stored connection string lacks the expected password
                    // suffix; it decides whether the SQL Compact file is compacted below.
                    bool changed = false;

                    if (p.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSqlCompact)
                    {
                        // The same key is used to encrypt the string again further down, so the
                        // round trip stays consistent.
                        string connectionString = Serializer.Decrypt(p.DynamicProfileSettings.ConnectionStringEncrypted, ConnectionCryptoKey);
                        // Extracts the quoted data source value, case-insensitively: for data
                        // source="C:\p\a.sdf"; ... it yields C:\p\a.sdf. The greedy .+ runs to the
                        // last quote in the string.
                        System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(connectionString, "(?<=data source=\").+(?=\")",
                                                                                 System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                        // Only profiles saved with a version below 83 get the file move and
                        // compaction; newer ones go straight to the data migration.
                        if (p.Version < 83)
                        {
                            if (!connectionString.EndsWith("; Password=<db-password>"))
                            {
                                changed = true;
                            }

                            // Pfad konvertieren
                            if (match.Success && String.Compare(match.Value, getOldMgtDynDbPath(p), true) != 0)
                            {
                                // A failed move is logged on the profile's writer and the profile
                                // is still processed, so the steps below may then find no file at
                                // the old path.
                                try
                                {
                                    if (File.Exists(match.Value))
                                    {
                                        // Moves the database to the path that the later steps
                                        // open, so they all work on one fixed location.
                                        File.Move(match.Value, getOldMgtDynDbPath(p));
                                    }
                                    
                                }
                                catch (Exception ex)
                                {
                                    p.LogWriter.WriteWithRef("Fehler bei der Konvertierung der verwalteten Steuerungsdatenbank!",
                                              ex, EventIdType.ErrorMigrateMgrDynDb);
                                }
                            }

                            // Kompakt-Konvertierung
                            if (changed)
                            {
                                // Opens the database at the old path; the using block disposes the
                                // engine before the data migration opens the same file again.
                                using (var engine = new SqlCeEngine($"data source=\"{getOldMgtDynDbPath(p)}\"; Password="))
                                {
                                    // Compacts the file with the settings of the target connection
                                    // string; this runs only when the password suffix was missing.
                                    engine.Compact("data source=; Password=<db-password>");
                                }
                            }
                        }

                        // Daten-Migration, wenn noch Parent-Profil
                        if (p.DynamicProfileSettings.Type == DynamicProfileType.Parent)
                        {
                            // Parent profiles own the file, so their rows are copied from the
                            // legacy SQL Compact context into the SQLite context built from
                            // MgtDynDataConnectionString.
                            using (var connSource = new LegacyDynDataDbContext($"data source=\"{getOldMgtDynDbPath(p)}\"; Password=<db-password>"))
                            using (var connTarget = new DynDataDbContext(p.DynamicProfileSettings.MgtDynDataConnectionString))
                            {
                                // EnsureCreated returns true only when it has just created the
                                // database, so rows are copied only into a new target and an
                                // existing one is not filled a second time.
                                if (connTarget.Database.EnsureCreated())
                                {
                                    // Each legacy row is mapped field by field into a new
                                    // ControlItem; the query runs against the source when AddRange
                                    // enumerates it.
                                    connTarget.ControlItem.AddRange(from x in connSource.ControlItem
                                                                     select new ControlItem
                                                                     {
                                                                         KeyProperty = x.KeyProperty,
                                                                         Password1 = x.Password1,
                                                                         Password2 = x.Password2,
                                                                         Property1 = x.Property1,
                                                                         Property10 = x.Property10,
                                                                         Property2 = x.Property2,
                                                                         Property3 = x.Property3,
                                                                         Property4 = x.Property4,
                                                                         Property5 = x.Property5,
                                                                         Property6 = x.Property6,
                                                                         Property7 = x.Property7,
                                                                         Property8 = x.Property8,
                                                                         Property9 = x.Property9
                                                                     });
                                    // Writes all copied rows in one SaveChanges call before both
                                    // contexts are disposed.
                                    connTarget.SaveChanges();
                                }
                            }
                            // Runs after both contexts are disposed, and also when the target
                            // already existed and nothing was copied; child profiles leave the
                            // shared file in place.
                            File.Delete(getOldMgtDynDbPath(p));
                        }

                        // Neu verschlüsseln
                        p.DynamicProfileSettings.ConnectionStringEncrypted =
                            Serializer.Encrypt(p.DynamicProfileSettings.MgtDynDataConnectionString, ConnectionCryptoKey);

                        // Auf SQLite umstellen
                        p.DynamicProfileSettings.ControlTableType = DynamicControlTableType.ManagedSqlite;
                        // The provider invariant name is switched together with ControlTableType,
                        // because GetDynamicValuesDataTable uses DatabaseProvider to obtain the
                        // factory for the generated SQLite connection string.
                        p.DynamicProfileSettings.DatabaseProvider = "System.Data.SQLite";

                        // Once saved, the profile no longer has the ManagedSqlCompact type, so
                        // later runs skip it.
                        p.SaveToFile(false, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception outside the inner catch ends the loop, and any remaining profiles
                // are left for a later run.
                LogWriter.Write("Fehler bei der Konvertierung der verwalteten Steuerungsdatenbank!",
                          ex, EventIdType.ErrorMigrateMgrDynDb);
            }
        }

        /// <summary>
        /// Schlüssel für die Verschlüsselung der Verbindungszeichenfolge
        /// </summary>
        public const string ConnectionCryptoKey = "<connection-crypto-key>";

        /// <summary>
        /// Looks up the field by its exact original name and falls back to that name; with
        /// Property3 shown as City, Property3 maps to City, and an unknown column maps to itself.
        /// </summary>
        private string getDisplayName(string originalName)
        {
            var mdf = MgtDynDataFields.FirstOrDefault(y => y.OriginalName == originalName);
            if (mdf != null)
            {
                return mdf.DisplayName;
            }

            return originalName;
        }

        /// <summary>
        /// Columns that have no field entry count as visible.
        /// </summary>
        private bool getIsVisible(string originalName)
        {
            var mdf = MgtDynDataFields.FirstOrDefault(y => y.OriginalName == originalName);
            return mdf == null || mdf.Visible;
        }

        /// <summary>
        /// A profile starts as Single, with an empty data-source list and the default field list.
        /// </summary>
        public DynamicSettings()
        {
            Type = DynamicProfileType.Single;
            MultiDataSourceItems = new List<MultiDataSourceItem>();
            MgtDynDataFields = getMgtDynDataFields();
        }

        /// <summary>
        /// Stellt die Liste der Felder in der verwalteten Steuerungsdatenbank bereit
        /// </summary>
        /// <returns>Standardfelder in der Steuerungsdatenbank</returns>
        private static MgtDynDataField[] getMgtDynDataFields()
        {
            // Builds 13 default fields: three fixed names plus Property1 to Property10 from the
            // loop.
            var fields = new List<MgtDynDataField>
            {
                new MgtDynDataField("KeyProperty"),
                new MgtDynDataField("Password1"),
                new MgtDynDataField("Password2")
            };

            for (int i = 1; i <= 10; i++)
            {
                string name = $"Property{i}";
                fields.Add(new MgtDynDataField(name));
            }

            return fields.ToArray();
        }

        /// <summary>
        /// Stellt die Werte der Spalten zum Nachschlagen bereit
        /// </summary>
        public string[] DisplayColumnNames
        {
            // Reading Columns can run the control query. For the managed SQLite types, hidden
            // fields and Id are dropped, names are mapped to display names and sorted
            // alphabetically; other types keep the query's column order.
            get
            {
                var displayColumns = new List<string>();
                if (Columns == null)
                {
                    return null;
                }

                if (ControlTableType == DynamicControlTableType.ManagedSqlite
                    || ControlTableType == DynamicControlTableType.ManagedSharedSqlite)
                {
                    // For example, visible columns Property2 shown as Zip and Property1 shown as
                    // City come out as City, Zip.
                    displayColumns.AddRange(
                                            Columns.Where(x => getIsVisible(x) && x != "Id")
                                                   .Select(x => getDisplayName(x))
                                                   .OrderBy(x => x));
                }
                else
                {
                    displayColumns.AddRange(Columns);
                }

                if (GenerateSubFolderProfiles)
                {
                    // The folder pseudo-column is listed as well, so that its placeholder can be
                    // offered; it never comes from the query.
                    displayColumns.Add(outlookFolderColumnName);
                }

                return displayColumns.ToArray();
            }
        }

        private string[] columns;

        /// <summary>
        /// Returns null for Single profiles and for any failure. Otherwise the first read, or the
        /// first read after an invalidation, runs RefreshColumns under the lock that ResolveValues
        /// also takes.
        /// </summary>
        public string[] Columns
        {
            get
            {
                lock (this)
                {
                    try
                    {
                        if (Type == DynamicProfileType.Single)
                        {
                            return null;
                        }
                        if (!hasColumnsResolved)
                        {
                            RefreshColumns();
                        }

                        return columns;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Stellt das Profil bereit
        /// </summary>
        [XmlIgnore]
        public Profile Profile { get; set; }

        /// <summary>
        /// Gibt die Felder der Steuerungsdatenbank an
        /// </summary>
        public MgtDynDataField[] MgtDynDataFields { get; set; }

        /// <summary>
        /// Aktualisiert die Spaltenwerte
        /// </summary>
        public void RefreshColumns()
        {
            // Runs the full control query only to read its column names. On failure the cache is
            // cleared and the flag stays false, so the next read of Columns tries again.
            try
            {
                List<string> columnNames =
                    GetDynamicValuesDataTable().Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToList();

                columns = columnNames.ToArray();
                hasColumnsResolved = true;
            }
            catch (Exception)
            {
                columns = null;
                hasColumnsResolved = false;
            }
        }

        #region Helferfunktionen

        /// <summary>
        /// Wraps a column name in hash signs: City becomes #City#, the form GetResolvedValue
        /// searches for.
        /// </summary>
        public static string GetPlaceHolderText(string name)
        {
            // ReSharper disable once UseStringInterpolation , fehlerhafte ReSharper-Meldung
            return string.Format("#{0}#", name);
        }

        public string MgtDynDataConnectionString
        {
            get
            {
                // Builds a SQLite connection string from the profile's managed database path;
                // Profile must be assigned first, because it is not deserialized.
                return new SQLiteConnectionStringBuilder { DataSource = Profile.MgtDynDbPath }.ConnectionString;
            }
        }

        public string MgtSharedDynDataConnectionString
        {
            get
            {
                // Same as above, but for the path of the shared managed database.
                return new SQLiteConnectionStringBuilder { DataSource = Profile.MgtSharedDynDbPath }.ConnectionString;
            }
        }

        /// <summary>
        /// Gibt oder setzt die Adgruppe für die Steuerungsdaten
        /// </summary>
        [LocalizedDescription("DynamicProfileSettings_AdGroupName")]
        public string AdGroupName { get; set; }

        /// <summary>
        /// Gibt oder setzt die Eigenschaftsnamen, welcher verwendet werden sollen
        /// </summary>
        [Editor(
            // ReSharper disable once StringLiteralTypo Grund: FrameworkAssemblyName ist nicht änderbar
            "System.Windows.Forms.Design.StringCollectionEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
            typeof(UITypeEditor))]
        [LocalizedDescription("DynamicProfileSettings_AdPropertyNames")]
        public List<string> AdPropertyNames { get; set; }

        /// <summary>
        /// Gibt oder setzt ob nur die konfigurierten Eigenschaften verfügbar sein sollen
        /// </summary>
        [LocalizedDescription("DynamicProfileSettings_AdUseOnlyConfiguredProperties")]
        public bool AdUseOnlyConfiguredProperties { get; set; }

        /// <summary>
        /// Gibt oder setzt den OutlookFolderDisplayName
        /// </summary>
        [LocalizedDescription("DynamicProfileSettings_OutlookFolderDisplayName")]
        public string OutlookFolderDisplayName { get; set; }

        /// <summary>
        /// Gibt oder setzt den OutlookFolderId
        /// </summary>
        [LocalizedDescription("DynamicProfileSettings_OutlookFolderId")]
        public string OutlookFolderId { get; set; }

        /// <summary>
        /// Gibt oder setzt den OutlookParentFolderId
        /// </summary>
        [LocalizedDescription("DynamicProfileSettings_OutlookParentFolderId")]
        public string OutlookParentFolderId { get; set; }

        /// <summary>
        /// Gibt oder setzt, ob Unterordnerprofile generiert werden sollen
        /// </summary>
        [LocalizedDescription("DynamicProfileSettings_GenerateSubFolderProfiles")]
        public bool GenerateSubFolderProfiles { get; set; }

        /// <summary>
        /// Gibt oder setzt das Ordnerfiltermuster
        /// </summary>
        [LocalizedDescription("DynamicProfileSettings_SubFolderFilterPattern")]
        public string SubFolderFilterPattern { get; set; }

        /// <summary>
        /// Stellt die Platzhalterliste bereit
        /// </summary>
        public List<string> GetPlaceHolderList()
        {
            // Checks Columns first, so a failed or Single lookup yields an empty list instead of a
            // null from DisplayColumnNames.
            return Columns != null
                       ? DisplayColumnNames.Select(x => GetPlaceHolderText(x))
                                           .ToList()
                       : new List<string>();
        }

        #endregion Helferfunktionen

        /// <summary>
        /// Gibt oder setzt den Typ des Profils
        /// </summary>
        [LocalizedDescription("DynamicProfileSettings_Type")]
        public DynamicProfileType Type { get; set; }

        /// <summary>
        /// Gibt oder setzt das Feld für den Schlüsselwert
        /// </summary>
        [LocalizedDescription("DynamicProfileSettings_KeyField")]
        public string KeyField { get; set; }

        /// <summary>
        /// Gibt oder setzt die SelectCommand
        /// </summary>
        [LocalizedDescription("DynamicProfileSettings_SelectCommand")]
        public string SelectCommand
        {
            get { return _SelectCommand; }
            set
            {
                _SelectCommand = value;
                // A new query can return different columns, so the cached column list and values
                // are invalidated.
                hasColumnsResolved = false;
                hasValuesResolved = false;
            }
        }

        /// <summary>
        /// Gibt oder setzt die Verbindungszeichenfolge
        /// </summary>
        [XmlIgnore]
        public string ConnectionString
        {
            // The source depends on ControlTableType: MultiDataSource picks an item, the two
            // managed types return generated SQLite strings, and every other type decrypts
            // ConnectionStringEncrypted.
            get
            {
                if (ControlTableType == DynamicControlTableType.MultiDataSource)
                {
                    MultiDataSourceItem item;
                    if (Type == DynamicProfileType.Child)
                    {
                        // A child picks the item whose KeyValue equals MultiDataSourceItemKey; any
                        // other profile type takes the first item, and no match throws.
                        item = MultiDataSourceItems.FirstOrDefault(x => x.KeyValue == MultiDataSourceItemKey);
                    }
                    else
                    {
                        item = MultiDataSourceItems.FirstOrDefault();
                    }

                    if (item != null)
                    {
                        return item.ConnectionString;
                    }

                    throw new Exception(
                        "Der angegebene Schlüssel ist nicht vorhanden, die Verbindungszeichenfolge kann nicht abgerufen werden!");
                }

                if (ControlTableType == DynamicControlTableType.ManagedSqlite)
                {
                    return MgtDynDataConnectionString;
                }

                if (ControlTableType == DynamicControlTableType.ManagedSharedSqlite)
                {
                    return MgtSharedDynDataConnectionString;
                }

                return Serializer.Decrypt(ConnectionStringEncrypted, ConnectionCryptoKey);
            }
            set
            {
                // Always stores the value encrypted, even for types whose getter ignores it. Only
                // the column cache is cleared here, not the resolved values.
                ConnectionStringEncrypted = Serializer.Encrypt(value, ConnectionCryptoKey);
                hasColumnsResolved = false;
            }
        }

        /// <summary>
        /// Gibt oder setzt den ConnectionString (verschlüsselt)
        /// </summary>
        public string ConnectionStringEncrypted { get; set; }

        /// <summary>
        /// Gibt oder setzt den Anbieter für die Datenbank
        /// </summary>
        public string DatabaseProvider { get; set; }

        /// <summary>
        /// Gibt den ConnectionString als Anzeigetext zurück
        /// </summary>
        [XmlIgnore]
        [LocalizedDescription("DynamicProfileSettings_DatabaseConnectionDisplaytext")]
        public string DatabaseConnectionDisplaytext
        {
            get
            {
                try
                {
                    // A display text that was set explicitly wins. Otherwise it shows the
                    // connection string with the password hidden and the provider in parentheses,
                    // and it is empty when the hidden string is empty.
                    if (String.IsNullOrEmpty(databaseConnectionDisplayText))
                    {
                        return
                            !String.IsNullOrEmpty(ConnectionStringHelper.HidePassword(ConnectionString))
                                ? $"{ConnectionStringHelper.HidePassword(ConnectionString)} ({DatabaseProvider})"
                                : String.Empty;
                    }

                    return databaseConnectionDisplayText;
                }
                catch (Exception)
                {
                    // Any failure while building the text, such as a missing multi-source key,
                    // gives null.
                    return null;
                }
            }
            set { databaseConnectionDisplayText = value; }
        }

        /// <summary>
        /// Gibt oder setzt den Wert des Schlüssels zum Abrufen der dynamischen Werte
        /// </summary>
        [LocalizedDescription("DynamicProfileSettings_KeyValue")]
        public string KeyValue { get; set; }

        /// <summary>
        /// Gibt oder setzt den KeyField für die Zuweisung des Kontakts
        /// </summary>
        [LocalizedDescription("DynamicProfileSettings_ContactLinkKeyField")]
        public string ContactLinkKeyField { get; set; }

        /// <summary>
        /// Gibt oder setzt den KeyValue für den Kontaktlink
        /// </summary>
        [LocalizedDescription("DynamicProfileSettings_ContactLinkValue")]
        public string ContactLinkValue { get; set; }

        /// <summary>
        /// Gibt oder setzt die übergeordnete Uid
        /// </summary>
        [LocalizedDescription("DynamicProfileSettings_ParentUid")]
        public Guid? ParentUid { get; set; }

        /// <summary>
        /// Gibt oder setzt den Steuerungstabellentyp
        /// </summary>
        [LocalizedDescription("DynamicProfileSettings_ControlTableType")]
        public DynamicControlTableType ControlTableType { get; set; }

        /// <summary>
        /// Gibt oder setzt die Mehrfachdatenquellenelemente
        /// </summary>
        [LocalizedDescription("DynamicProfileSettings_MultiDataSourceItems")]
        public List<MultiDataSourceItem> MultiDataSourceItems { get; set; }

        /// <summary>
        /// Gibt oder setzt den Schlüssel für die MutliDataSource-Zuweisung
        /// </summary>
        public string MultiDataSourceItemKey { get; set; }

        #region Spaltenwerte

        /// <summary>
        /// Forces the next Columns read and the next GetResolvedValue to query the control source
        /// again.
        /// </summary>
        public void ResetResolveState()
        {
            hasColumnsResolved = false;
            hasValuesResolved = false;
        }

        /// <summary>
        /// Prüft die Werte der Spalten
        /// </summary>
        private void resolveValues()
        {
            // Loads the control data through the type-dependent source and fills the cache from
            // it.
            ResolveValues(GetDynamicValuesDataTable());
        }

        /// <summary>
        /// Löst die Werte auf
        /// </summary>
        /// <param name="dataTable">Dataset mit den Werten</param>
        public void ResolveValues(DataTable dataTable)
        {
            // The column list is replaced and marked resolved before the row is checked, so a
            // failure below still leaves fresh columns cached.
            lock (this)
            {
                columns = dataTable.Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToArray();
                hasColumnsResolved = true;

                // Parent ermitteln
                if (Type == DynamicProfileType.Parent)
                {
                    // A parent uses the first row and ignores any further rows; an empty table
                    // throws NoControlData.
                    if (dataTable.Rows.Count >= 1)
                    {
                        currentSettingsDictionary = (from x in columns
                                                     select new
                                                     {
                                                         Value = dataTable.Rows[0][x].ToString(),
                                                         Key = x
                                                     }).ToDictionary(x => x.Key, y => y.Value);
                    }
                    else
                    {
                        throw new Exception(Properties.Resources.NoControlData);
                    }
                }
                else
                {
                    // Datensatz mittels Dataview ermitteln
                    var dv = new DataView(dataTable) { RowFilter = $"[{KeyField}] = '{KeyValue?.Replace("'", "''")}'" };
                    // Anzahl der Datensätze prüfen => Wenn kein Datensatz vorhanden ist, dann Exception

                    if (dv.Count == 1)
                    {
                        // Datensatz in Key-Value-Pair umwandeln
                        currentSettingsDictionary = (from x in columns
                                                     select new
                                                     {
                                                         // Each column value is stored as its string form; a
                                                         // DBNull value becomes an empty string.
                                                         Value = dv[0][x].ToString(),
                                                         Key = x
                                                     }).ToDictionary(x => x.Key, y => y.Value);
                    }
                    else if (dv.Count > 1)
                    {
                        // The filter matches KeyField against KeyValue with single quotes doubled,
                        // so O'Neil becomes 'O''Neil'. More than one matching row throws MuchKeys
                        // and no row throws NoKey.
                        throw new Exception(string.Format(Properties.Resources.MuchKeys, KeyValue));
                    }
                    else
                    {
                        throw new Exception(string.Format(Properties.Resources.NoKey, KeyValue));
                    }
                }

                if (GenerateSubFolderProfiles)
                {
                    // Adds the folder id as an extra entry; Dictionary.Add throws if the query
                    // already returned a column of that name.
                    currentSettingsDictionary.Add(outlookFolderColumnName, OutlookFolderId);
                }

                // Set last, so any exception above leaves values unresolved and the next
                // GetResolvedValue runs the query again.
                hasValuesResolved = true;
            }
        }

        private string databaseConnectionDisplayText;

        /// <summary>
        /// Chooses the data source by ControlTableType. The default branch covers the managed types
        /// too, because ConnectionString then returns the generated SQLite string.
        /// </summary>
        public DataTable GetDynamicValuesDataTable()
        {
            switch (ControlTableType)
            {
                case DynamicControlTableType.MultiDataSource:

                    MultiDataSourceItem item;

                    if (Type == DynamicProfileType.Child)
                    {
                        // Uses the same item selection as ConnectionString, but calls the item's
                        // own provider and connection string.
                        item = MultiDataSourceItems.FirstOrDefault(x => x.KeyValue == MultiDataSourceItemKey);
                        if (item != null)
                        {
                            return GetDynamicValuesDataTable(item.DatabaseProvider, item.ConnectionString);
                        }

                        throw new ArgumentOutOfRangeException(nameof(MultiDataSourceItemKey),
                                                              "Der angegebene Schlüssel ist nicht vorhanden, die Verbindungszeichenfolge kann nicht abgerufen werden!");
                    }

                    item = MultiDataSourceItems.FirstOrDefault();

                    if (item != null)
                    {
                        return GetDynamicValuesDataTable(item.DatabaseProvider, item.ConnectionString);
                    }

                    throw new NullReferenceException("Keine Datenbankverbindung für die Steuerungsdatenbank konfiguriert!");


                case DynamicControlTableType.AdGroupSearchResult:

                    // AD lookups use no SQL. The property filter is passed only when
                    // AdUseOnlyConfiguredProperties is set, and null otherwise.
                    return AdHelper.GetGroupMembers(AdGroupName, AdUseOnlyConfiguredProperties ? AdPropertyNames : null);

                default:

                    return GetDynamicValuesDataTable(DatabaseProvider, ConnectionString);
            }
        }

        /// <summary>
        /// Uses the profile's SelectCommand as the query.
        /// </summary>
        public DataTable GetDynamicValuesDataTable(string databaseProvider, string connectionString)
        {
            return GetDynamicValuesDataTable(databaseProvider, connectionString, SelectCommand);
        }

        /// <summary>
        /// Stellt eine Datentabelle bereit, mittels der Verbindungsparameter und dem Selectbefehl
        /// </summary>
        /// <param name="databaseProvider">Datenbankanbieter</param>
        /// <param name="connectionString">Verbindungszeichenfolge</param>
        /// <param name="selectCommand">Selectbefehl</param>
        public DataTable GetDynamicValuesDataTable(string databaseProvider, string connectionString,
                                                   string selectCommand)
        {
            // Resolves the factory by its invariant name, such as System.Data.SQLite; a provider
            // that is not registered makes GetFactory throw an ArgumentException.
            DbProviderFactory dbFactory = DbProviderFactories.GetFactory(databaseProvider);
            using (DbConnection dbConnection = dbFactory.CreateConnection())
            {
                dbConnection.ConnectionString = connectionString;
                DbDataAdapter dbAdapter = dbFactory.CreateDataAdapter();
                var dataTable = new DataTable();
                DbCommand cmd = dbConnection.CreateCommand();
                cmd.CommandText = selectCommand;

                dbAdapter.SelectCommand = cmd;
                // Fill opens the closed connection itself and closes it again afterwards; the
                // using block disposes it.
                dbAdapter.Fill(dataTable);
                return dataTable;
            }
        }

        private bool hasValuesResolved;
        private bool hasColumnsResolved;

        /// <summary>
        /// Null stays null and Single profiles return the text unchanged. Otherwise each #column#
        /// placeholder is replaced by the current row's value, after loading that row if needed.
        /// </summary>
        public string GetResolvedValue(string value)
        {
            if (value is null)
            {
                return null;
            }

            if (Type == DynamicProfileType.Single)
            {
                return value;
            }

            // Values are loaded lazily on first use; ResetResolveState or a change of
            // SelectCommand forces them to be reloaded, while a change of ConnectionString only
            // forces Columns to be reloaded.
            if (!hasValuesResolved)
            {
                resolveValues();
            }

            string returnValue = value;
            foreach (string columnName in columns)
            {
                // With Property1 = Berlin shown as City, "Office #Property1#" becomes "Office
                // Berlin"; the managed types also accept "Office #City#".
                returnValue = returnValue.Replace(GetPlaceHolderText(columnName),
                                                  Convert.ToString(currentSettingsDictionary[columnName]));

                if (ControlTableType == DynamicControlTableType.ManagedSqlite
                    || ControlTableType == DynamicControlTableType.ManagedSharedSqlite)
                {
                    returnValue = returnValue.Replace(GetPlaceHolderText(getDisplayName(columnName)),
                                                      Convert.ToString(currentSettingsDictionary[columnName]));
                }
            }

            // The folder placeholder is handled outside the loop, because the folder entry is not
            // in columns and is present only when GenerateSubFolderProfiles added it.
            if (currentSettingsDictionary.TryGetValue(outlookFolderColumnName, out string folderValue))
            {
                returnValue = returnValue.Replace(GetPlaceHolderText(outlookFolderColumnName), folderValue);
            }

            return returnValue;
        }

        /// <summary>
        /// Maps each original column name to the selected row's value as a string, plus the folder
        /// entry; it is null until values are resolved.
        /// </summary>
        private Dictionary<string, string> currentSettingsDictionary;

        [LocalizedDescription("DynamicProfileSettings_IsDeactivated")]
        public bool IsDeactivated { get; set; }

        [XmlIgnore] public bool HasWrongFolderClass { get; set; }

        // ReSharper disable once InconsistentNaming
        private const string outlookFolderColumnName = "@ OutlookFolder";

        #endregion Spaltenwerte
    }
}
