/*
 * Two round trips per connector, each through NewItem and SaveAndReopen on a fresh store. A weekly
 * recurrence is written as XtraScheduler XML into the DevExpressXmlRecurrenceInfo field, read back
 * as XML and parsed again. A DataTable of file rows is given to SetAttachments under file-system
 * attachment settings, and the reopened item's attachments are compared by name, content and size.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Xml;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile.Attachments;
using Xunit;
using static OutlookSyncDb.Tests.Outlook.OutlookTestStore;

namespace OutlookSyncDb.Tests.Outlook
{
    /// <summary>
    /// A recurring appointment's pattern as XtraScheduler XML, and attachments from a DataTable,
    /// through RDO and through EWS.
    /// </summary>
    public class OutlookItemRecurrenceAndAttachmentTests
    {
        private const OutlookItemType Appointment = OutlookItemType.olAppointmentItem;
        /// <summary>
        /// A new store per test case, since xUnit creates a new instance for each.
        /// </summary>
        private readonly OutlookTestStore store = new OutlookTestStore();

        [Theory]
        [InlineData("Rdo")]
        [InlineData("Ews")]
        public void RecurrencePatternGoesToDevExpressXmlAndBack(string connector)
        {
            var profile = store.Profile(connector, Appointment);
            var item = store.NewItem(profile, "IPM.Appointment");
            // The pattern repeats every 2 weeks on Monday and Wednesday and ends after 6
            // occurrences. Its Start equals the item's Start set below.
            var pattern = new RecurrenceInfo
            {
                Type = RecurrenceType.Weekly,
                Periodicity = 2,
                WeekDays = WeekDays.Monday | WeekDays.Wednesday,
                Start = new DateTime(2026, 3, 2, 9, 0, 0),
                Range = RecurrenceRange.OccurrenceCount,
                OccurrenceCount = 6
            };
            item.SetPropertyValue(Field("Subject", Appointment), "Jour fixe");
            item.SetPropertyValue(Field("Start", Appointment, false, OutlookFieldType.Date), new DateTime(2026, 3, 2, 9, 0, 0));
            item.SetPropertyValue(Field("End", Appointment, false, OutlookFieldType.Date), new DateTime(2026, 3, 2, 10, 0, 0));
            item.SetPropertyValue(Field("RecurrenceType", Appointment, false, OutlookFieldType.Integer), 1);
            // XtraScheduler's persistence helper turns the pattern into the XML string the field
            // takes.
            item.SetPropertyValue(Field("DevExpressXmlRecurrenceInfo", Appointment, false, OutlookFieldType.DevExpressXML), new RecurrenceInfoXmlPersistenceHelper(pattern).ToXml());
            item = store.SaveAndReopen(profile, item);

            var xml = (string)item.GetPropertyValue(Field("DevExpressXmlRecurrenceInfo", Appointment, false, OutlookFieldType.DevExpressXML));
            // The XML is parsed back and compared property by property, so the test does not
            // depend on how the XML is formatted.
            RecurrenceInfo read = RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(xml);
            Assert.Equal(RecurrenceType.Weekly, read.Type);
            Assert.Equal(2, read.Periodicity);
            Assert.Equal(WeekDays.Monday | WeekDays.Wednesday, read.WeekDays);
            Assert.Equal(new DateTime(2026, 3, 2, 9, 0, 0), read.Start);
            Assert.Equal(RecurrenceRange.OccurrenceCount, read.Range);
            Assert.Equal(6, read.OccurrenceCount);
        }

        [Theory]
        [InlineData("Rdo")]
        [InlineData("Ews")]
        public void AttachmentsAreSetFromADataTableAndReadBack(string connector)
        {
            // Two files in the store's folder: a text file and a 5-byte binary file.
            string folder = Path.Combine(store.Folder, "files");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "a.txt"), "first file");
            File.WriteAllBytes(Path.Combine(folder, "b.bin"), new byte[] { 1, 2, 3, 4, 5 });
            // Each row names a file by its Folder and Name columns. The attachment settings below
            // point FolderPath and NameField at these two columns, with SyncType.FileSystem, so
            // SetAttachments finds each file from its row.
            var table = new DataTable();
            table.Columns.Add("Folder");
            table.Columns.Add("Name");
            table.Rows.Add(folder, "a.txt");
            table.Rows.Add(folder, "b.bin");

            var profile = store.Profile(connector, OutlookItemType.olContactItem);
            profile.AttachmentSettings.SyncType = SyncType.FileSystem;
            profile.AttachmentSettings.FolderPath = "Folder";
            profile.AttachmentSettings.NameField = "Name";
            var item = store.NewItem(profile, "IPM.Contact");
            item.SetPropertyValue(Field("LastName", OutlookItemType.olContactItem), "Muster");
            item.SetAttachments(table);
            item = store.SaveAndReopen(profile, item);

            // Sorted by name because the order the store returns is not part of the check, so
            // "a.txt" comes first and "b.bin" second.
            var attachments = item.Attachments.OrderBy(a => a.Name).ToList();
            Assert.Equal(new[] { "a.txt", "b.bin" }, attachments.Select(a => a.Name));
            Assert.Equal("first file", System.Text.Encoding.UTF8.GetString(attachments[0].GetContent()));
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, attachments[1].GetContent());
            // Size matches the 5 bytes written for the binary file.
            Assert.Equal(5, attachments[1].Size);
        }
    }
}
