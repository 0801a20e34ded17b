/*
 * Exercises the wizard dialogs' static helpers against real backing data: SQLite control files in
 * a per-instance temporary folder, and a mailbox store whose root the constructor redirects
 * through an environment variable. Dispose puts the variable back to the value captured at
 * construction, so later tests see the store root they had before. The multi data source test
 * follows items from creation through Apply to the child profile's data table. The EWS tests seed
 * contacts, find them by category and delete them. The autodiscover test checks every field
 * carried into the result and the exception for an unknown mailbox.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Microsoft.Exchange.WebServices.Autodiscover;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Forms;
using Xunit;

namespace OutlookSyncDb.Tests.Dialogs
{
    /// <summary>
    /// The logic the wizard's dialogs hold of their own, called through the dialog classes (without
    /// showing them): the multi data source list, the EWS items to delete, the autodiscover result.
    /// </summary>
    [Collection("MailStore")]
    public class DialogTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives a GUID without hyphens, so repeated or parallel instances never
        /// share a folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "osdb-dialogs-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read as a field initializer, before the constructor overwrites the variable, so Dispose
        /// can restore it even when it was unset (null).
        /// </summary>
        private readonly string previousStore = Environment.GetEnvironmentVariable(MailboxStore.Store.RootVariable);

        public DialogTests()
        {
            Directory.CreateDirectory(folder);
            // For the lifetime of this instance, the mailbox store root points into this test's
            // own folder.
            Environment.SetEnvironmentVariable(MailboxStore.Store.RootVariable, Path.Combine(folder, "store"));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(MailboxStore.Store.RootVariable, previousStore);
        }

        /// <summary>
        /// Creates a SQLite file with a ctl table of one row per mailbox, keyed k0, k1, … in
        /// argument order, and returns its connection string. Example: two mailboxes give the rows
        /// (k0, first) and (k1, second).
        /// </summary>
        private string controlDb(string name, params string[] mailboxes)
        {
            var path = Path.Combine(folder, name + ".db");
            using (var connection = new SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = "CREATE TABLE ctl (KeyValue TEXT, Mailbox TEXT);"
                    + string.Concat(mailboxes.Select((m, i) => string.Format("INSERT INTO ctl VALUES ('k{0}', '{1}');", i, m)));
                command.ExecuteNonQuery();
            }
            // The same "Data Source=" string used to open the file is handed to NewItem as the
            // source's connection string.
            return "Data Source=" + path;
        }

        [Fact]
        public void MultiDataSources_ApplyChecksKeysAndChildReadsItsSource()
        {
            var settings = new Profile().DynamicProfileSettings;
            settings.SelectCommand = "SELECT * FROM ctl";
            var items = new List<MultiDataSourceItem>();
            // NewItem receives the current list so its default key can follow the items already
            // there; the assertion below shows the result is "Source 1", then "Source 2".
            items.Add(DynamicControlMultiDataSourcesDialog.NewItem(items, "System.Data.SQLite", controlDb("a", "anna@example.test")));
            items.Add(DynamicControlMultiDataSourcesDialog.NewItem(items, "System.Data.SQLite", controlDb("b", "bert@example.test", "carl@example.test")));
            Assert.Equal(new[] { "Source 1", "Source 2" }, items.Select(x => x.KeyValue));

            // Child profiles find their source by key value: a duplicate or empty key is refused and nothing is written.
            items[1].KeyValue = "Source 1";
            // Apply returns a non-null value when it refuses the list and null when it accepts it.
            Assert.NotNull(DynamicControlMultiDataSourcesDialog.Apply(settings, items));
            // A key of only whitespace counts as empty and is refused like the duplicate.
            items[1].KeyValue = " ";
            Assert.NotNull(DynamicControlMultiDataSourcesDialog.Apply(settings, items));
            Assert.Empty(settings.MultiDataSourceItems);

            // Surrounding spaces are accepted and trimmed: " Branch B " is stored as "Branch B",
            // as the next assertion shows.
            items[1].KeyValue = " Branch B ";
            Assert.Null(DynamicControlMultiDataSourcesDialog.Apply(settings, items));
            Assert.Equal(new[] { "Source 1", "Branch B" }, settings.MultiDataSourceItems.Select(x => x.KeyValue));

            // With a multi data source control table and the child type, GetDynamicValuesDataTable
            // picks the source whose key equals MultiDataSourceItemKey and runs SelectCommand on
            // it. Only the second file's two rows come back, never the first file's single row.
            settings.ControlTableType = DynamicControlTableType.MultiDataSource;
            settings.Type = DynamicProfileType.Child;
            settings.MultiDataSourceItemKey = "Branch B";
            var rows = settings.GetDynamicValuesDataTable().Rows.Cast<System.Data.DataRow>().Select(x => (string)x["Mailbox"]);
            Assert.Equal(new[] { "bert@example.test", "carl@example.test" }, rows);
        }

        /// <summary>
        /// Builds an unsaved profile that logs on through EWS by autodiscover address and targets
        /// the default Contacts folder as contact items.
        /// </summary>
        private static Profile ewsContactsProfile(string name, string address)
        {
            var profile = new Profile { ProfileName = name };
            profile.OutlookConnection.Logon = LogonMethod.ExchangeWebServiceLogon;
            profile.OutlookConnection.EwsAutodiscoverEmailAddress = address;
            profile.EwsFolder.FolderMethod = FolderResolveMethodEws.DefaultFolder;
            profile.EwsFolder.WellKnowFolderName = DefaultFolderType.Contacts;
            profile.EwsFolder.DefaultItemType = OutlookItemType.olContactItem;
            return profile;
        }

        [Fact]
        public void DeleteEwsItems_FindsByCategoryAndDeletesOnlyThose()
        {
            var contacts = MailboxStore.Store.Open(null).GetMailbox("anna@example.test", true).GetDefaultFolder("Contacts");
            // One contact only in Old, one only in Customers, one in both, so the filter must
            // match an item that carries Old among other categories.
            foreach (var (subject, categories) in new[] { ("Old one", new[] { "Old" }), ("Kept", new[] { "Customers" }), ("Old two", new[] { "Customers", "Old" }) })
            {
                var item = contacts.NewItem("IPM.Contact");
                item["Subject"] = subject;
                item["Categories"] = categories;
                item.Save();
            }
            var profile = ewsContactsProfile("Anna contacts", "anna@example.test");
            profile.EwsFolder.CategoryFilter = "Old"; // filter type: the default, the items in these categories

            // FindItems returns one result per profile, so Single() picks this profile's items;
            // they are sorted before comparing because their order isn't asserted.
            var found = DeleteEwsItemsDialog.FindItems(new[] { profile }, RemoveEwsItemsMethod.ByCategory);
            Assert.Equal(new[] { "Old one", "Old two" }, found.Single().Items.Select(x => x.Subject).OrderBy(x => x));

            Assert.Equal(ServiceResult.Success, DeleteEwsItemsDialog.DeleteItems(found));
            // After the delete, only the contact outside the Old category remains in the folder.
            Assert.Equal(new[] { "Kept" }, contacts.Items.Select(x => (string)x["Subject"]));
        }

        [Fact]
        public void DeleteEwsItems_RefusesProfilesNotOnEws()
        {
            var rdoProfile = new Profile { ProfileName = "Outlook profile" };
            rdoProfile.OutlookConnection.Logon = LogonMethod.OutlookProfileLogon;
            // A profile with an Outlook profile logon is rejected with an
            // InvalidOperationException whose message contains the profile name.
            var ex = Assert.Throws<InvalidOperationException>(() => DeleteEwsItemsDialog.FindItems(new[] { rdoProfile }, RemoveEwsItemsMethod.ByUid));
            Assert.Contains("Outlook profile", ex.Message);
        }

        [Fact]
        public void Autodiscover_GivesServiceUrlAndHighestVersion()
        {
            // The mailbox must exist in the store for Discover to succeed; the second call below
            // uses an address that was never created.
            MailboxStore.Store.Open(null).GetMailbox("bert@example.test", true);

            // Username, domain, password and SSL mode are passed through into the result
            // unchanged, while the service URL and server version come from the discovery.
            var result = EwsAutodiscoverWizard.Discover("bert@example.test", "bert", "EXAMPLE", "secret", SslCheckMethod.ValidOrSelfSigned);

            Assert.Equal("https://mail.example.test/EWS/Exchange.asmx", result.EwsServiceUrl);
            Assert.Equal(ExchangeVersion.Exchange2013_SP1, result.EwsServerVersion);
            Assert.Equal("bert@example.test", result.EwsAutodiscoverEmailAddress);
            Assert.Equal("bert", result.EwsUsername);
            Assert.Equal("EXAMPLE", result.EwsDomain);
            Assert.Equal("secret", result.EwsPassword);
            Assert.Equal(SslCheckMethod.ValidOrSelfSigned, result.SslMethod);

            // For an unknown address, the AutodiscoverLocalException message includes that
            // address.
            var ex = Assert.Throws<AutodiscoverLocalException>(() => EwsAutodiscoverWizard.Discover("nobody@example.test", null, null, null, SslCheckMethod.Default));
            Assert.Contains("nobody@example.test", ex.Message);
        }
    }
}
