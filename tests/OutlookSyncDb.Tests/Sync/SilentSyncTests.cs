/*
 * Drives whole command-line syncs between a database table and a mailbox folder through
 * SyncTestSupport. Each test builds a fresh table and mailbox, saves a profile adjusted in a
 * lambda, runs one or more syncs, and compares both sides. Order matters within a test, because
 * each sync starts from the state and ICS data the previous run left. The tests cover two-way and
 * one-way runs, sub-folder creation, attachments from a second table, user-defined SQL, the
 * OnlyNew option, and an HTTP web service in place of the database. They also cover dynamic parent
 * profiles that generate one child profile per control row or per matching sub-folder.
 */
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using OutlookSyncDb.SynchronizeProfile.DbWebService;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Attachments;
using TelteZa.SharedDb;
using Xunit;

namespace OutlookSyncDb.Tests.Sync
{
    /// <summary>
    /// The sync of the command line (SilentWorker.DoSync) between a contacts table and a mailbox folder.
    /// </summary>
    public class SilentSyncTests
    {
        /// <summary>
        /// Provider invariant names passed to SyncTestSupport and to the dynamic profiles'
        /// DatabaseProvider. The other test classes use Sqlite too.
        /// </summary>
        public const string Sqlite = "System.Data.SQLite";
        public const string MySql = "MySql.Data.MySqlClient";

        /// <summary>
        /// Every provider is paired with every connector, giving four runs of the same scenario.
        /// </summary>
        [Theory]
        [InlineData(Sqlite, "Rdo")]
        [InlineData(Sqlite, "Ews")]
        [InlineData(MySql, "Rdo")]
        [InlineData(MySql, "Ews")]
        public void Contacts_are_created_then_changes_and_deletes_are_carried_over_both_ways(string provider, string connector)
        {
            using (var t = new SyncTestSupport(provider))
            {
                t.AddRow("Meier", "Anna");
                t.AddRow("Huber", "Bernd");
                var profile = t.SaveProfile(connector);
                Assert.False(profile.HasWarnings(out string warning), warning); // the wizard's Finish check

                t.Sync(profile);
                Assert.Equal(new[] { "Huber", "Meier" }, t.LastNamesInMailbox);
                Assert.Equal(new[] { "Anna", "Bernd" }, t.ContactItems.Select(x => (string)x["FirstName"]).OrderBy(x => x));

                // a change on each side
                t.Execute("UPDATE " + t.Table + " SET LastName = 'Meier-Lang' WHERE LastName = 'Meier'");
                var huber = t.ContactItems.Single(x => (string)x["LastName"] == "Huber");
                huber["FirstName"] = "Bert";
                huber.Save();
                t.Sync(profile);
                Assert.Equal(new[] { "Huber", "Meier-Lang" }, t.LastNamesInMailbox);
                Assert.Equal("Bert", t.Rows().Rows.Cast<DataRow>().Single(x => (string)x["LastName"] == "Huber")["FirstName"]);

                // a new contact in the mailbox goes to the table
                t.AddContact("Schulz", "Clara");
                t.Sync(profile);
                Assert.Equal(new[] { "Huber", "Meier-Lang", "Schulz" }, t.LastNamesInDb);

                // a delete on each side
                t.Execute("DELETE FROM " + t.Table + " WHERE LastName = 'Meier-Lang'");
                t.ContactItems.Single(x => (string)x["LastName"] == "Huber").Delete();
                t.Sync(profile);
                Assert.Equal(new[] { "Schulz" }, t.LastNamesInMailbox);
                Assert.Equal(new[] { "Schulz" }, t.LastNamesInDb);

                // nothing changed: the next run changes nothing
                var result = t.Sync(profile).WorkResultList.Single().Result;
                // With one profile there is a single work result; all six counters adding up to
                // zero proves the run changed nothing.
                Assert.Equal(0, result.AddOutlook + result.ChangeOutlook + result.DeleteOutlook + result.AddDb + result.ChangeDb + result.DeleteDb);
            }
        }

        [Theory]
        [InlineData("Rdo")]
        [InlineData("Ews")]
        public void One_way_profiles_write_only_to_their_destination(string connector)
        {
            using (var t = new SyncTestSupport(Sqlite))
            {
                t.AddRow("Meier", "Anna");
                t.AddContact("Schulz", "Clara");
                // With FromDbToOutlook, Meier from the table is the one new mailbox item. Schulz,
                // which exists only in the mailbox, is never copied into the table.
                var toOutlook = t.SaveProfile(connector, p => p.SyncProperties.Direction = SyncDirection.FromDbToOutlook);
                Assert.EndsWith("Outlook: 1 new, 0 changed, 0 deleted.", t.Sync(toOutlook).WorkResultList.Single().Result.ToString());
                Assert.Equal(new[] { "Meier", "Schulz" }, t.LastNamesInMailbox);
                Assert.Equal(new[] { "Meier" }, t.LastNamesInDb);

                // a change in the mailbox of a synchronised contact stays there
                var meier = t.ContactItems.Single(x => (string)x["LastName"] == "Meier");
                meier["FirstName"] = "Anja";
                meier.Save();
                t.Sync(toOutlook);
                // The mailbox edit to Anja is not carried over; Rows[0] is Meier because the table
                // holds only that row.
                Assert.Equal("Anna", t.Rows().Rows[0]["FirstName"]);
            }

            // A fresh setup, so the reverse direction starts without the mappings the first run
            // stored.
            using (var t = new SyncTestSupport(Sqlite))
            {
                t.AddRow("Meier", "Anna");
                t.AddContact("Schulz", "Clara");
                var toDb = t.SaveProfile(connector, p => p.SyncProperties.Direction = SyncDirection.FromOutlookToDb);
                // The reverse case: Schulz becomes the one new table row, and Meier is not written
                // to the mailbox.
                Assert.EndsWith("Database: 1 new, 0 changed, 0 deleted.", t.Sync(toDb).WorkResultList.Single().Result.ToString());
                Assert.Equal(new[] { "Meier", "Schulz" }, t.LastNamesInDb);
                Assert.Equal(new[] { "Schulz" }, t.LastNamesInMailbox);
            }
        }

        [Fact]
        public void A_sub_folder_that_does_not_exist_yet_is_made_and_filled_on_the_first_run()
        {
            using (var t = new SyncTestSupport(Sqlite))
            {
                t.AddRow("Meier", "Anna");
                // The Kunden sub-folder does not exist before the sync, so the first run has to
                // create it under the contacts folder.
                var profile = t.SaveProfile("Ews", p => { p.EwsFolder.FolderMethod = FolderResolveMethodEws.SubFolder; p.EwsFolder.SubFolderName = "Kunden"; });
                t.Sync(profile);
                Assert.Equal("Meier", t.Contacts.Folders.Single(x => x.DisplayName == "Kunden").Items.Single()["LastName"]);
                // The default contacts folder stays empty because the profile writes only to the
                // sub-folder.
                Assert.Empty(t.ContactItems);
            }
        }

        [Fact]
        public void Attachments_from_a_db_field_are_added_to_the_contact()
        {
            using (var t = new SyncTestSupport(Sqlite))
            {
                t.AddRow("Meier", "Anna");
                var id = Convert.ToInt64(t.Rows().Rows[0]["Id"]);
                // The attachment row is linked to the contact through ContactId, which holds the
                // contact row's Id read above; @p0 to @p2 take the three values in order.
                t.Execute("INSERT INTO " + t.Table + "_att (ContactId, Name, Data) VALUES (@p0, @p1, @p2)", id, "notes.txt", new byte[] { 1, 2, 3, 4 });
                var profile = t.SaveProfile("Ews", p =>
                {
                    p.SyncProperties.Direction = SyncDirection.FromDbToOutlook;
                    p.AttachmentSettings.SyncType = SyncType.Db;
                    p.AttachmentSettings.Table = new TableOrView { Name = t.Table + "_att" };
                    p.AttachmentSettings.ItemKeyField = "ContactId";
                    p.AttachmentSettings.NameField = "Name";
                    p.AttachmentSettings.DataField = "Data";
                    // The settings name the attachment table's columns: the contact key, the file
                    // name, the content and the attachment number.
                    p.AttachmentSettings.NumberField = "AttId";
                });

                t.Sync(profile);

                var attachment = t.ContactItems.Single().Attachments.Single();
                Assert.Equal("notes.txt", attachment.Name);
                Assert.Equal(new byte[] { 1, 2, 3, 4 }, attachment.Content);
            }
        }

        [Fact]
        public void User_defined_commands_with_a_field_twice_write_it_to_both_columns()
        {
            using (var t = new SyncTestSupport(Sqlite))
            {
                t.AddContact("Schulz", "Clara");
                var profile = t.SaveProfile("Ews", p =>
                {
                    p.SyncProperties.Direction = SyncDirection.FromOutlookToDb;
                    p.Table.UseUserdefinedSqlCommand = true;
                    p.Table.UserdefinedSelectCommand = "SELECT * FROM " + t.Table;
                    // LastName appears twice, so it is written to both LastName and CompanyName.
                    // The part after --RETURN-- selects last_insert_rowid(), the Id SQLite gave
                    // the inserted row.
                    p.UserdefinedSqlCommands.InsertCommand = "INSERT INTO " + t.Table + " (LastName, FirstName, CompanyName) VALUES (@LastName@, @FirstName@, @LastName@)--RETURN--SELECT last_insert_rowid()";
                    // The update finds the row by @PK@ and rewrites both columns that take
                    // LastName; FirstName is not part of it.
                    p.UserdefinedSqlCommands.UpdateCommand = "UPDATE " + t.Table + " SET LastName = @LastName@, CompanyName = @LastName@ WHERE Id = @PK@";
                });

                t.Sync(profile);
                var row = t.Rows().Rows.Cast<DataRow>().Single();
                // The first run goes through the insert command, so both columns hold Schulz.
                Assert.Equal(new object[] { "Schulz", "Clara", "Schulz" }, new[] { row["LastName"], row["FirstName"], row["CompanyName"] });

                var schulz = t.ContactItems.Single();
                schulz["LastName"] = "Schulz-Berg";
                schulz.Save();
                t.Sync(profile);
                // After the rename in the mailbox, the second run goes through the update command
                // and writes the new name into CompanyName as well.
                Assert.Equal("Schulz-Berg", t.Rows().Rows.Cast<DataRow>().Single()["CompanyName"]);
            }
        }

        [Fact]
        public void The_option_OnlyNew_carries_only_new_items_over()
        {
            using (var t = new SyncTestSupport(Sqlite))
            {
                t.AddRow("Meier", "Anna");
                var profile = t.SaveProfile("Ews");
                // The selection is parsed from switches as on a real command line and names the
                // same saved profile as the plain sync.
                var onlyNew = ProfileSelection.GetFromArgs(new[] { "/sync-onlynew", "/profile", profile.ProfileName });
                SynchronizeWorker.SilentWorker.DoSync(onlyNew);
                Assert.Equal(new[] { "Meier" }, t.LastNamesInMailbox);

                // Meier is renamed in the table and Huber added. An OnlyNew run carries only
                // Huber, so the mailbox keeps the old name Meier.
                t.Execute("UPDATE " + t.Table + " SET LastName = 'Lang'");
                t.AddRow("Huber", "Bernd");
                SynchronizeWorker.SilentWorker.DoSync(onlyNew);
                Assert.Equal(new[] { "Huber", "Meier" }, t.LastNamesInMailbox);

                // A full sync then carries the rename, turning Meier into Lang.
                t.Sync(profile);
                Assert.Equal(new[] { "Huber", "Lang" }, t.LastNamesInMailbox);
            }
        }

        [Fact]
        public void A_web_service_data_source_is_read_into_the_mailbox()
        {
            var port = SyncTestSupport.FreePort();
            // The server thread captures this variable, so assigning it later changes the XML
            // returned on the next request.
            var contacts = "<contact><Id>1</Id><LastName>Meier</LastName><FirstName>Anna</FirstName></contact>";
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // Every request, whatever its path, gets the current contacts wrapped in one root
            // element. The loop ends when GetContext throws HttpListenerException after Stop, or
            // once IsListening is false.
            var serving = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        var context = listener.GetContext();
                        var body = Encoding.UTF8.GetBytes("<contacts>" + contacts + "</contacts>");
                        context.Response.ContentType = "application/xml";
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                    catch (HttpListenerException)
                    {
                        return;
                    }
                }
            }) { IsBackground = true };
            // As a background thread, the server cannot keep the test process alive if Stop is
            // never reached.
            serving.Start();
            try
            {
                using (var t = new SyncTestSupport(Sqlite))
                {
                    var profile = t.SaveProfile("Ews", p =>
                    {
                        p.SyncProperties.Direction = SyncDirection.FromDbToOutlook;
                        // The web service replaces the table. The Id field is not an auto value
                        // and there is no temp key field, because the service supplies Id itself.
                        p.DbConnectionMethod = DbConnectionMethod.WebService;
                        p.PkProperties.PkIsAutoValue = false;
                        p.PkProperties.TempKeyField = null;
                        p.DbWebService.DataFormat = ReaderWriterDataFormat.XML;
                        p.DbWebService.RootTagName = "contact";
                        p.DbWebService.Fields.Add(new DbWebServiceFieldProperties { Name = "Id", XmlDataType = ValueDataFormat.integer });
                        p.DbWebService.Fields.Add(new DbWebServiceFieldProperties { Name = "LastName", XmlDataType = ValueDataFormat.@string });
                        p.DbWebService.Fields.Add(new DbWebServiceFieldProperties { Name = "FirstName", XmlDataType = ValueDataFormat.@string });
                        p.DbWebService.GetItemsRequest.Url = "http://127.0.0.1:" + port + "/contacts";
                        // The XPath picks each contact element from the response, and the three
                        // fields above are read from its children.
                        p.DbWebService.GetItemsRequest.GetItemsXPath = "//contact";
                    });

                    t.Sync(profile);
                    Assert.Equal(new[] { "Meier" }, t.LastNamesInMailbox);

                    // The next response renames contact 1 and adds contact 2, so the second run
                    // must change one mailbox item and create one, matching them by Id.
                    contacts = "<contact><Id>1</Id><LastName>Meier-Lang</LastName><FirstName>Anna</FirstName></contact>"
                        + "<contact><Id>2</Id><LastName>Huber</LastName><FirstName>Bernd</FirstName></contact>";
                    t.Sync(profile);
                    Assert.Equal(new[] { "Huber", "Meier-Lang" }, t.LastNamesInMailbox);
                }
            }
            finally
            {
                // Stopping the listener in finally ends the server loop even when an assertion
                // fails.
                listener.Stop();
            }
        }

        [Fact]
        public void A_parent_profile_synchronises_through_one_child_per_control_row()
        {
            using (var t = new SyncTestSupport(Sqlite))
            {
                // Two control rows give two child profiles keyed a and b. Each child reaches its
                // mailbox through the #Mailbox# impersonation placeholder.
                var parent = saveParentOnControlRows(t, "('a', 'a@example.test'), ('b', 'b@example.test')", p => { });
                // Both target mailboxes are given to the store before the parent is saved again
                // and its children are read.
                t.Store.GetMailbox("a@example.test", true);
                t.Store.GetMailbox("b@example.test", true);
                parent.SaveToFile(true, true);
                // Each child's KeyValue is the KeyValue column of one control row.
                Assert.Equal(new[] { "a", "b" }, parent.GetCurrentChildProfiles().Select(x => x.DynamicProfileSettings.KeyValue).OrderBy(x => x));

                t.Sync(parent);
                // Every mailbox named in the control rows receives the table's one contact in its
                // default contacts folder.
                Assert.All(new[] { "a@example.test", "b@example.test" }, x => Assert.Equal("Meier", t.Store.GetMailbox(x).GetDefaultFolder("Contacts").Items.Single()["LastName"]));
                parent.DeleteChildProfiles();
            }
        }

        [Fact]
        public void A_parent_with_sub_folder_profiles_makes_and_fills_the_matching_sub_folder_of_each_row()
        {
            using (var t = new SyncTestSupport(Sqlite))
            {
                var parent = saveParentOnControlRows(t, "('a', 'a@example.test')", p =>
                {
                    p.DynamicProfileSettings.GenerateSubFolderProfiles = true;
                    // The pattern is a regular expression, so ^Kunden matches the Kunden folder
                    // but not Lieferanten.
                    p.DynamicProfileSettings.SubFolderFilterPattern = "^Kunden";
                });
                var contacts = t.Store.GetMailbox("a@example.test", true).GetDefaultFolder("Contacts");
                var kunden = contacts.CreateFolder("Kunden", "IPF.Contact");
                contacts.CreateFolder("Lieferanten", "IPF.Contact");
                parent.SaveToFile(true, true);
                // Sorted by name, the first child is for the default folder, with OutlookFolderId
                // null, and the second is for Kunden. Both come from control row a.
                var children = parent.GetCurrentChildProfiles().OrderBy(x => x.ProfileName).ToArray();
                Assert.Equal(new[] { "a", "a" }, children.Select(x => x.DynamicProfileSettings.KeyValue));
                Assert.Equal(new[] { null, kunden.Id }, children.Select(x => x.DynamicProfileSettings.OutlookFolderId));
                // The OutlookFolder placeholder resolves to the sub-folder child's folder id.
                Assert.Equal(kunden.Id, children[1].GetResolvedValue(DynamicSettings.GetPlaceHolderText("@ OutlookFolder")));
                // The child's select command is replaced in memory only, to show that #Mailbox#
                // resolves from the first row of the child's own control query; the saved profiles
                // keep the original query.
                children[1].DynamicProfileSettings.SelectCommand = "SELECT KeyValue, 'c@example.test' AS Mailbox FROM " + t.Table + "_ctl";
                Assert.Equal("c@example.test", children[1].GetResolvedValue("#Mailbox#"));

                t.Sync(parent);
                // The sync gives Meier to the Kunden sub-folder of row a's mailbox.
                Assert.Equal("Meier", t.Store.GetMailbox("a@example.test").GetDefaultFolder("Contacts").Folders.Single(x => x.DisplayName == "Kunden").Items.Single()["LastName"]);
                parent.DeleteChildProfiles();
            }
        }

        /// <summary>An EWS parent profile (database to Outlook) whose control rows (key, mailbox) are the given VALUES.</summary>
        static Profile saveParentOnControlRows(SyncTestSupport t, string rows, Action<Profile> more)
        {
            // The table gets the single contact every child writes out. The control table, with a
            // key and a mailbox column, is created in the same SQLite database.
            t.AddRow("Meier", "Anna");
            t.Execute("CREATE TABLE " + t.Table + "_ctl (KeyValue TEXT, Mailbox TEXT)");
            t.Execute("INSERT INTO " + t.Table + "_ctl VALUES " + rows);
            return t.SaveProfile("Ews", p =>
            {
                p.SyncProperties.Direction = SyncDirection.FromDbToOutlook;
                // The impersonation id is the #Mailbox# placeholder, which each child resolves
                // from its control row's Mailbox column.
                p.OutlookConnection.EwsImpersonationId = "#Mailbox#";
                p.DynamicProfileSettings.Type = DynamicProfileType.Parent;
                p.DynamicProfileSettings.ControlTableType = DynamicControlTableType.DataSource;
                p.DynamicProfileSettings.DatabaseProvider = Sqlite;
                p.DynamicProfileSettings.ConnectionString = t.ConnectionString;
                p.DynamicProfileSettings.KeyField = "KeyValue";
                p.DynamicProfileSettings.SelectCommand = "SELECT * FROM " + t.Table + "_ctl";
                // more runs last, so a caller's settings are added on top of the parent settings
                // above and can override them.
                more(p);
            });
        }
    }
}
