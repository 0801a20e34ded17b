/*
 * Builds a fresh fixture for end-to-end sync tests: a private folder holding a mailbox store, plus
 * a uniquely named contacts table and its _att companion, in SQLite or in MySQL/MariaDB.
 * SaveProfile writes profiles that link the store's contacts folder to that table. Sync runs them
 * by the command-line route and turns any per-profile error into a test failure. Dispose deletes
 * the profile files and drops both tables. The constructor must run first, because it sets the
 * store root variable and creates the tables that every other member reads and writes. Rows,
 * LastNamesInDb and LastNamesInMailbox let a test compare both sides after a sync.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using MailboxStore;
using MySql.Data.MySqlClient;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeWorker;
using OutlookSyncDb.Tests.Foundation;
using TelteZa.SharedDb;

namespace OutlookSyncDb.Tests.Sync
{
    /// <summary>
    /// A mailbox store (also the RDO store through OUTLOOKSYNCDB_MAILSTORE) and a contacts table in
    /// SQLite or MariaDB, with profiles between them saved in the profile folder; a sync runs through
    /// SilentWorker.DoSync as the command line does behind its licence check.
    /// </summary>
    internal sealed class SyncTestSupport : IDisposable
    {
        /// <summary>
        /// The one mailbox the constructor creates. EWS profiles impersonate it by SMTP address,
        /// and RDO profiles use it as the Outlook profile name.
        /// </summary>
        public const string Mailbox = "sync.user@example.test";
        /// <summary>
        /// Named with a fresh GUID, so repeated or parallel fixtures never share a store or a
        /// SQLite file.
        /// </summary>
        public readonly string Folder;
        public readonly Store Store;
        /// <summary>
        /// Either "System.Data.SQLite" or anything else; every branch in this class treats any
        /// other value as MySQL.
        /// </summary>
        public readonly string Provider;
        public readonly string ConnectionString;
        /// <summary>
        /// "contacts_" plus the first 8 hex digits of a GUID, e.g. contacts_1a2b3c4d. The
        /// attachment table is this name with "_att" appended.
        /// </summary>
        public readonly string Table;
        /// <summary>
        /// Every profile saved through SaveProfile, kept so Dispose can delete its file.
        /// </summary>
        private readonly List<Profile> profiles = new List<Profile>();

        public SyncTestSupport(string provider)
        {
            Folder = Path.Combine(TestEnvironment.Folder, "sync-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "store"));
            // Set before Store.Open so that code resolving the store through the environment sees
            // this instance's folder. The variable is process-wide, so it always points at the
            // most recently constructed fixture.
            Environment.SetEnvironmentVariable(Store.RootVariable, Path.Combine(Folder, "store"));
            Store = Store.Open(Path.Combine(Folder, "store"));
            Store.GetMailbox(Mailbox, true);
            Provider = provider;
            Table = "contacts_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            if (provider == "System.Data.SQLite")
            {
                // SQLite creates the database file on first open, so only the path is needed here.
                ConnectionString = "Data Source=" + Path.Combine(Folder, "data.sqlite");
                // These columns match what SaveProfile maps: Id is the auto-valued primary key,
                // TempKey is the temp key field, and LastName and FirstName are the synced fields.
                // CompanyName exists but is not mapped by default.
                Execute("CREATE TABLE " + Table + " (Id INTEGER PRIMARY KEY AUTOINCREMENT, TempKey TEXT, LastName TEXT, FirstName TEXT, CompanyName TEXT)");
                Execute("CREATE TABLE " + Table + "_att (AttId INTEGER PRIMARY KEY AUTOINCREMENT, ContactId INTEGER, Name TEXT, Data BLOB)");
            }
            else
            {
                // OSDB_TEST_MYSQL overrides the local default. The server and database must
                // already exist; only the tables are created inside it.
                ConnectionString = Environment.GetEnvironmentVariable("OSDB_TEST_MYSQL") ?? "Server=127.0.0.1;Port=3306;Database=osdb_test;Uid=osdb;Pwd=osdb;SslMode=None";
                // The same columns as the SQLite branch, with MySQL types; the attachment data
                // below uses LONGBLOB.
                Execute("CREATE TABLE " + Table + " (Id INT AUTO_INCREMENT PRIMARY KEY, TempKey VARCHAR(100), LastName VARCHAR(100), FirstName VARCHAR(100), CompanyName VARCHAR(100))");
                Execute("CREATE TABLE " + Table + "_att (AttId INT AUTO_INCREMENT PRIMARY KEY, ContactId INT, Name VARCHAR(200), Data LONGBLOB)");
            }
        }

        /// <summary>
        /// Binding to port 0 makes the OS choose a free loopback port, which is read back and then
        /// released. The port is free at return but is not held afterwards, so a caller should bind
        /// it promptly.
        /// </summary>
        public static int FreePort()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Looked up again on each access, so every read reflects the store's current state.
        /// </summary>
        public StoreFolder Contacts => Store.GetMailbox(Mailbox).GetDefaultFolder("Contacts");

        /// <summary>
        /// A snapshot array of the items at the moment of the call.
        /// </summary>
        public StoreItem[] ContactItems => Contacts.Items.ToArray();

        /// <summary>
        /// Returns an already opened connection that the caller owns and must dispose. The provider
        /// choice mirrors the constructor's branch.
        /// </summary>
        public DbConnection Open()
        {
            DbConnection connection = Provider == "System.Data.SQLite" ? (DbConnection)new SQLiteConnection(ConnectionString) : new MySqlConnection(ConnectionString);
            connection.Open();
            return connection;
        }

        public void Execute(string sql, params object[] values)
        {
            using (var connection = Open())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    var p = command.CreateParameter();
                    p.ParameterName = "@p" + i;
                    p.Value = values[i];
                    command.Parameters.Add(p);
                }
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Loads the whole table into a detached DataTable that stays readable after the connection
        /// closes. Rows are ordered by the first column (Id or AttId), so row indexes are stable. A
        /// null table means the contacts table.
        /// </summary>
        public DataTable Rows(string table = null)
        {
            using (var connection = Open())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM " + (table ?? Table) + " ORDER BY 1";
                var result = new DataTable();
                result.Load(command.ExecuteReader());
                return result;
            }
        }

        /// <summary>
        /// Both name lists are sorted so they can be compared regardless of insertion or store
        /// order. Convert.ToString turns DBNull into an empty string.
        /// </summary>
        public string[] LastNamesInDb => Rows().Rows.Cast<DataRow>().Select(x => Convert.ToString(x["LastName"])).OrderBy(x => x).ToArray();

        public string[] LastNamesInMailbox => ContactItems.Select(x => Convert.ToString(x["LastName"])).OrderBy(x => x).ToArray();

        /// <summary>
        /// Leaves Id to auto-increment and TempKey null, like a row entered directly in the
        /// database.
        /// </summary>
        public void AddRow(string lastName, string firstName)
        {
            Execute("INSERT INTO " + Table + " (LastName, FirstName) VALUES (@p0, @p1)", lastName, firstName);
        }

        /// <summary>
        /// FileAs is built as "Last, First", e.g. "Doe, Jane". Save commits the item so later reads
        /// of ContactItems include it.
        /// </summary>
        public StoreItem AddContact(string lastName, string firstName)
        {
            var item = Contacts.NewItem("IPM.Contact");
            item["LastName"] = lastName;
            item["FirstName"] = firstName;
            item["FileAs"] = lastName + ", " + firstName;
            item.Save();
            return item;
        }

        /// <summary>
        /// Maps an Outlook contact string field to the database column of the same name, with
        /// Always behaviour in both directions.
        /// </summary>
        private static StdFieldRelation relation(string field)
        {
            return new StdFieldRelation
            {
                OutlookField = new StdFieldProperties { FieldName = field, ItemType = OutlookItemType.olContactItem, DataType = OutlookFieldType.String },
                DbField = new DbFieldProperties { Name = field },
                ToDbBehaviour = TransmissionBehaviour.Always,
                ToOutlookBehaviour = TransmissionBehaviour.Always
            };
        }

        /// <summary>
        /// A contacts profile through EWS ("Ews") or RDO ("Rdo") on this store, saved in the profile folder.
        /// </summary>
        public Profile SaveProfile(string connector, Action<Profile> change = null)
        {
            // The random suffix keeps profile names, and so their files, unique across fixtures.
            // Sync finds the profile by this name.
            var profile = new Profile { ProfileName = "Sync " + connector + " " + Guid.NewGuid().ToString("N").Substring(0, 8), TempText = "#osdb-new#" };
            if (connector == "Ews")
            {
                profile.OutlookConnection.Logon = LogonMethod.ExchangeWebServiceLogon;
                profile.OutlookConnection.EwsUseServiceUrl = true;
                // Points the EWS connector at this local store by turning its root path into an
                // absolute URI (a file URI for a local path).
                profile.OutlookConnection.EwsServiceUrl = new Uri(Store.Root).AbsoluteUri;
                profile.OutlookConnection.EwsUseImpersonation = true;
                profile.OutlookConnection.EwsImpersonationConnectingIdType = Microsoft.Exchange.WebServices.Data.ConnectingIdType.SmtpAddress;
                profile.OutlookConnection.EwsImpersonationId = Mailbox;
                profile.EwsFolder.FolderMethod = FolderResolveMethodEws.DefaultFolder;
                profile.EwsFolder.WellKnowFolderName = DefaultFolderType.Contacts;
            }
            else
            {
                profile.OutlookConnection.Logon = LogonMethod.OutlookProfileLogon;
                profile.OutlookConnection.OutlookProfileName = Mailbox;
                profile.RdoFolder.FolderMethod = FolderResolveMethod.Default;
                profile.RdoFolder.DefaultFolder = DefaultFolderType.Contacts;
            }
            profile.DbConnection.DbProvider = Provider;
            profile.DbConnection.ConnectionStringDecrypted = ConnectionString;
            // MySQL quotes identifiers with backticks, so the profile gets them explicitly; SQLite
            // keeps the provider's defaults.
            if (Provider != "System.Data.SQLite")
            {
                profile.DbConnection.UseUserdefinedQuoteFix = true;
                profile.DbConnection.QuotePrefix = "`";
                profile.DbConnection.QuoteSuffix = "`";
            }
            profile.Table.TableOrView = new TableOrView { Name = Table };
            // Id is auto-increment in both schemas, which matches PkIsAutoValue. TempKey is the
            // column the constructor created for the temp key field.
            profile.PkProperties = new PrimaryKeyProperties
            {
                PrimaryKeyField = new DbFieldProperties { Name = "Id" },
                TempKeyField = new DbFieldProperties { Name = "TempKey" },
                PkIsAutoValue = true
            };
            profile.SyncProperties.Direction = SyncDirection.Both;
            profile.StdFieldRelations.Add(relation("LastName"));
            profile.StdFieldRelations.Add(relation("FirstName"));
            // The caller's change runs after all the defaults and before back references are set
            // and the file is written, so whatever it alters is saved.
            change?.Invoke(profile);
            profile.SetBackReferences();
            profile.SaveToFile(true, false);
            profiles.Add(profile);
            return profile;
        }

        /// <summary>The sync the command line runs for "/sync /profile name" (behind the licence check).</summary>
        public BatchWorkResultEventArgs Sync(Profile profile, params string[] more)
        {
            // Extra arguments go after the profile selection; e.g. Sync(p, "/x") parses "/sync
            // /profile <name> /x".
            var selection = ProfileSelection.GetFromArgs(new[] { "/sync", "/profile", profile.ProfileName }.Concat(more).ToArray());
            var result = SilentWorker.DoSync(selection);
            // Errors come back as entries in WorkResultList. Any non-null entry fails the test,
            // with all messages joined by newlines.
            var errors = result.WorkResultList.Where(x => x.Error != null).Select(x => x.Error.ToString()).ToArray();
            if (errors.Length > 0)
                throw new Xunit.Sdk.XunitException("Sync failed: " + string.Join("\n", errors));
            return result;
        }

        /// <summary>
        /// Deletes only profile files that still exist, then drops the data tables. The store
        /// folder is left on disk.
        /// </summary>
        public void Dispose()
        {
            foreach (var profile in profiles)
            {
                if (File.Exists(profile.ProfileFilePath))
                    File.Delete(profile.ProfileFilePath);
            }
            try
            {
                Execute("DROP TABLE " + Table);
                Execute("DROP TABLE " + Table + "_att");
            }
            catch (Exception)
            {
                // the database may be gone already
            }
        }
    }
}
