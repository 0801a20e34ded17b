/*
 * Builds a daily series with one changed occurrence directly in the store's calendar, syncs it one
 * way into a fresh table, and checks that the table gets one series row and one occurrence row.
 * The two rows are linked by the series id in the DevExpress recurrence XML. relation creates each
 * column mapping, and the profile keeps only five of them. A second sync must add nothing on
 * either side, and the table is then dropped. The steps depend on order: the item is saved before
 * the profile is made, and the rows are read after the sync.
 */
using System;
using System.Data;
using System.Linq;
using MailboxStore;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using TelteZa.SharedDb;
using Xunit;

namespace OutlookSyncDb.Tests.Sync
{
    /// <summary>
    /// A recurring appointment with a changed occurrence, from the mailbox into a table with the
    /// DevExpress appointment columns (RecurrenceType 1 = series; an occurrence row carries the series id and its 0-based Index).
    /// </summary>
    public class RecurrenceSyncTests
    {
        /// <summary>General fields (Subject) belong to olMailItem in the field catalogue.</summary>
        private static StdFieldRelation relation(string field, OutlookFieldType type, OutlookItemType itemType = OutlookItemType.olAppointmentItem)
        {
            // Each mapping maps an Outlook field to a database column of the same name and
            // transmits it in both directions. The profile's direction alone limits the data flow
            // to the table.
            return new StdFieldRelation
            {
                OutlookField = new StdFieldProperties { FieldName = field, ItemType = itemType, DataType = type },
                DbField = new DbFieldProperties { Name = field },
                ToDbBehaviour = TransmissionBehaviour.Always,
                ToOutlookBehaviour = TransmissionBehaviour.Always
            };
        }

        [Fact]
        public void A_series_and_its_changed_occurrence_reach_the_table()
        {
            using (var t = new SyncTestSupport(SilentSyncTests.Sqlite))
            {
                var table = t.Table + "_appt";
                // The table's name is derived from the test table with a suffix, and AUTOINCREMENT
                // gives each synced row its own Id.
                t.Execute("CREATE TABLE " + table + " (Id INTEGER PRIMARY KEY AUTOINCREMENT, TempKey TEXT, Subject TEXT, Start DATETIME, End DATETIME, RecurrenceType INTEGER, DevExpressXmlRecurrenceInfo TEXT)");
                var calendar = t.Store.GetMailbox(SyncTestSupport.Mailbox).GetDefaultFolder("Calendar");
                var series = calendar.NewItem("IPM.Appointment");
                var start = new DateTime(2026, 3, 2, 9, 0, 0, DateTimeKind.Utc);
                series["Subject"] = "Daily";
                series["Start"] = start;
                series["End"] = start.AddHours(1);
                // The series recurs daily with interval 1 and stops after 5 occurrences, each
                // running for one hour from start.
                series["RecurrenceType"] = Recurrence.Daily;
                series["RecurrenceInterval"] = 1;
                series["RecurrencePatternStart"] = start.Date;
                series["RecurrenceOccurrences"] = 5;
                // The store's exception Index is 1-based: Index 3 with OriginalStart two days
                // after start is the third day. The Properties set below move it two hours later
                // and rename it to Moved.
                series.Exceptions.Add(new StoreException { Index = 3, OriginalStart = start.AddDays(2) });
                series.Exceptions[0].Properties["Subject"] = "Moved";
                series.Exceptions[0].Properties["Start"] = start.AddDays(2).AddHours(2);
                series.Exceptions[0].Properties["End"] = start.AddDays(2).AddHours(3);
                series.Save();

                var profile = t.SaveProfile("Ews", p =>
                {
                    // FromOutlookToDb only writes to the table, so the mailbox keeps its single
                    // series item.
                    p.SyncProperties.Direction = SyncDirection.FromOutlookToDb;
                    p.EwsFolder.WellKnowFolderName = DefaultFolderType.Calendar;
                    p.EwsFolder.DefaultItemType = OutlookItemType.olAppointmentItem;
                    p.Table.TableOrView = new TableOrView { Name = table };
                    // Clearing the default mappings leaves exactly the five columns created above
                    // to be written.
                    p.StdFieldRelations.Clear();
                    // Subject is registered under olMailItem, as the catalogue note on relation
                    // says.
                    p.StdFieldRelations.Add(relation("Subject", OutlookFieldType.String, OutlookItemType.olMailItem));
                    p.StdFieldRelations.Add(relation("Start", OutlookFieldType.Date));
                    p.StdFieldRelations.Add(relation("End", OutlookFieldType.Date));
                    p.StdFieldRelations.Add(relation("RecurrenceType", OutlookFieldType.Integer));
                    p.StdFieldRelations.Add(relation("DevExpressXmlRecurrenceInfo", OutlookFieldType.DevExpressXML));
                });

                t.Sync(profile);

                var rows = t.Rows(table).Rows.Cast<DataRow>().ToArray();
                // Only the series and the one changed occurrence become rows; the four unchanged
                // occurrences live only in the series' recurrence XML.
                Assert.Equal(2, rows.Length);
                // RecurrenceType 1 picks the series row, so the other row must be the occurrence.
                var master = rows.Single(x => Convert.ToInt32(x["RecurrenceType"]) == 1);
                Assert.Equal("Daily", master["Subject"]);
                // The count of 5 from RecurrenceOccurrences must appear in the series XML.
                Assert.Contains("OccurrenceCount=\"5\"", (string)master["DevExpressXmlRecurrenceInfo"]);
                // the changed third occurrence: DevExpress counts from 0, with the series' id
                var changed = rows.Single(x => x != master);
                Assert.Equal("Moved", changed["Subject"]);
                // The regex takes the first Id attribute from the series XML. The occurrence XML
                // must pair that Id with Index 2, which is the store's Index 3 counted from 0.
                var masterId = System.Text.RegularExpressions.Regex.Match((string)master["DevExpressXmlRecurrenceInfo"], "Id=\"([^\"]+)\"").Groups[1].Value;
                Assert.Contains("Id=\"" + masterId + "\" Index=\"2\"", (string)changed["DevExpressXmlRecurrenceInfo"]);

                // the next run finds nothing new
                t.Sync(profile);
                Assert.Equal(2, t.Rows(table).Rows.Count);
                // The calendar still holds one item, so the rows were not written back as new
                // appointments.
                Assert.Single(calendar.Items);
                t.Execute("DROP TABLE " + table);
            }
        }
    }
}
