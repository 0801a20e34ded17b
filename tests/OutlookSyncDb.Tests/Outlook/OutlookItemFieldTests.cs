/*
 * Each theory runs once with "Rdo" and once with "Ews" on its own OutlookTestStore. Values are
 * written through derived field names (extended fields), then the item is saved and fetched anew
 * by SaveAndReopen. Assertions read the plain Outlook property (extended false) and the derived
 * fields again, so they test what survived the store, not the in-memory item. The task and
 * appointment tests first add StdFieldRelations for their part fields, as a profile would map
 * them.
 */
using System;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using TelteZa.SharedDb;
using Xunit;
using static OutlookSyncDb.Tests.Outlook.OutlookTestStore;

namespace OutlookSyncDb.Tests.Outlook
{
    /// <summary>
    /// The combined and split fields of OutlookItem, written and read on a store item through RDO and
    /// through EWS.
    /// </summary>
    public class OutlookItemFieldTests
    {
        private const OutlookItemType Contact = OutlookItemType.olContactItem;
        /// <summary>
        /// xUnit makes a new class instance per test case, so each case gets its own store folder
        /// and mailbox.
        /// </summary>
        private readonly OutlookTestStore store = new OutlookTestStore();

        /// <summary>
        /// fieldsAndValues alternates a field name (cast to string) and its value, so it must have
        /// an even length. Every name is set as an extended field of a contact.
        /// </summary>
        private IOutlookItem writeContact(string connector, params object[] fieldsAndValues)
        {
            var profile = store.Profile(connector, Contact);
            var item = store.NewItem(profile, "IPM.Contact");
            for (int i = 0; i < fieldsAndValues.Length; i += 2)
                item.SetPropertyValue(Field((string)fieldsAndValues[i], Contact, true), fieldsAndValues[i + 1]);
            return store.SaveAndReopen(profile, item);
        }

        /// <summary>
        /// extended defaults to true for the derived fields; pass false to read the plain Outlook
        /// property such as LastName or CompanyName.
        /// </summary>
        private static object read(IOutlookItem item, string field, bool extended = true)
        {
            return item.GetPropertyValue(Field(field, Contact, extended));
        }

        [Theory]
        [InlineData("Rdo")]
        [InlineData("Ews")]
        public void Name1Name2OfAPersonAreLastAndFirstName(string connector)
        {
            // For a person, Name1 lands in LastName and Name2 in FirstName, and the assignment
            // kind is kept as an integer.
            var item = writeContact(connector, "Name1", "Muster", "Name2", "Erika", "NameAssignmentKind", (int)IdentityAssignmentKind.Person);

            Assert.Equal("Muster", read(item, "LastName", false));
            Assert.Equal("Erika", read(item, "FirstName", false));
            Assert.Equal("Erika", read(item, "Name2"));
            Assert.Equal((int)IdentityAssignmentKind.Person, read(item, "NameAssignmentKind"));
        }

        [Theory]
        [InlineData("Rdo")]
        [InlineData("Ews")]
        public void Name1OfACompanyIsTheCompanyName(string connector)
        {
            // For a company, Name1 is the company name, and the empty Name2 reads back as null,
            // not as an empty string.
            var item = writeContact(connector, "Name1", "Muster GmbH", "Name2", "", "NameAssignmentKind", (int)IdentityAssignmentKind.Company);

            Assert.Equal("Muster GmbH", read(item, "CompanyName", false));
            Assert.Equal("Muster GmbH", read(item, "Name1"));
            Assert.Null(read(item, "Name2"));
            Assert.Equal((int)IdentityAssignmentKind.Company, read(item, "NameAssignmentKind"));
        }

        [Theory]
        [InlineData("Rdo")]
        [InlineData("Ews")]
        public void NameCombineAndLastNameFirstNameSplitAndJoin(string connector)
        {
            // The last word becomes the last name and the words before it the first name: "A B C"
            // gives first "A B" and last "C". LastNameFirstName joins them back as "C, A B".
            var item = writeContact(connector, "NameCombine", "Erika Maria Muster");

            Assert.Equal("Erika Maria", read(item, "FirstName", false));
            Assert.Equal("Muster", read(item, "LastName", false));
            Assert.Equal("Erika Maria Muster", read(item, "NameCombine"));
            Assert.Equal("Muster, Erika Maria", read(item, "LastNameFirstName"));
        }

        [Theory]
        [InlineData("Rdo")]
        [InlineData("Ews")]
        public void EmailCombineFillsEmail2And3AndKeepsTheRest(string connector)
        {
            // Of the three addresses separated by "; ", the first goes to Email2Address and the
            // second to Email3Address. EmailCombine still reads back all three, so the third is
            // not lost.
            var item = writeContact(connector, "EmailCombine", "a@example.test; b@example.test; c@example.test");

            Assert.Equal("a@example.test", read(item, "Email2Address", false));
            Assert.Equal("b@example.test", read(item, "Email3Address", false));
            Assert.Equal("a@example.test; b@example.test; c@example.test", read(item, "EmailCombine"));
        }

        [Theory]
        [InlineData("Rdo")]
        [InlineData("Ews")]
        public void PhonePartsAreJoinedThroughTelFixAndSplitAgain(string connector)
        {
            // The parts carry stray spaces and parentheses. Joined through TelFix, they give the
            // canonical number with a spaced hyphen before the extension. Splitting it again
            // strips "+49 " to "+49" and "(89) " to "89", while the subscriber part keeps its
            // plain hyphen.
            var item = writeContact(connector,
                "BusinessTelephoneNumberCountryCode", "+49 ",
                "BusinessTelephoneNumberAreaCode", "(89) ",
                "BusinessTelephoneNumberSubscriberAndExtensionNumber", "12345-67");

            Assert.Equal("+49 (89) 12345 - 67", read(item, "BusinessTelephoneNumber", false));
            Assert.Equal("+49", read(item, "BusinessTelephoneNumberCountryCode"));
            Assert.Equal("89", read(item, "BusinessTelephoneNumberAreaCode"));
            Assert.Equal("12345-67", read(item, "BusinessTelephoneNumberSubscriberAndExtensionNumber"));
        }

        [Theory]
        [InlineData("Rdo")]
        [InlineData("Ews")]
        public void StreetAndHouseNumberMakeTheStreet(string connector)
        {
            // Street and house number are joined with one space. The house number "12a" splits
            // further into the digits "12" and the extension "a".
            var item = writeContact(connector, "HomeAddressStreetWithoutHouseNumber", "Lange Straße", "HomeAddressHouseNumber", "12a");

            Assert.Equal("Lange Straße 12a", read(item, "HomeAddressStreet", false));
            Assert.Equal("Lange Straße", read(item, "HomeAddressStreetWithoutHouseNumber"));
            Assert.Equal("12a", read(item, "HomeAddressHouseNumber"));
            Assert.Equal("12", read(item, "HomeAddressHouseNumberWithoutExtension"));
            Assert.Equal("a", read(item, "HomeAddressHouseNumberExtension"));
        }

        [Theory]
        [InlineData("Rdo")]
        [InlineData("Ews")]
        public void AddressLinesMakeTheStreet(string connector)
        {
            // The three address lines are joined into the street with line breaks. The Replace
            // below makes the comparison hold whether CRLF or LF comes back.
            var item = writeContact(connector, "BusinessAddressLine1", "Haus B", "BusinessAddressLine2", "Am Markt 3", "BusinessAddressLine3", "3. Stock");

            // The store keeps line breaks as XML does ("\n").
            Assert.Equal("Haus B\nAm Markt 3\n3. Stock", ((string)read(item, "BusinessAddressStreet", false)).Replace("\r\n", "\n"));
            Assert.Equal("Haus B", read(item, "BusinessAddressLine1"));
            Assert.Equal("Am Markt 3", read(item, "BusinessAddressLine2"));
            Assert.Equal("3. Stock", read(item, "BusinessAddressLine3"));
        }

        [Theory]
        [InlineData("Rdo")]
        [InlineData("Ews")]
        public void FieldsEveryItemHasAreReadAsMailFieldsOnAContact(string connector)
        {
            // Subject and Categories are addressed with the mail item type although the item is a
            // contact. Fields every item has are named that way, and they must save and read back
            // next to the contact's own LastName.
            const OutlookItemType common = OutlookItemType.olMailItem;
            var profile = store.Profile(connector, Contact);
            var item = store.NewItem(profile, "IPM.Contact");
            item.SetPropertyValue(Field("LastName", Contact), "Muster");
            item.SetPropertyValue(Field("Subject", common), "Erika Muster");
            item.SetPropertyValue(Field("Categories", common), "Kunde");
            item = store.SaveAndReopen(profile, item);

            Assert.Equal("Muster", read(item, "LastName", false));
            Assert.Equal("Erika Muster", item.GetPropertyValue(Field("Subject", common)));
            Assert.Equal("Kunde", item.GetPropertyValue(Field("Categories", common)));
        }

        [Theory]
        [InlineData("Rdo")]
        [InlineData("Ews")]
        public void ReminderPartsAndBodyOfATaskAreTheItemsReminderTimeAndBody(string connector)
        {
            const OutlookItemType task = OutlookItemType.olTaskItem;
            var profile = store.Profile(connector, task);
            // The reminder parts and Body0 are mapped as a profile maps them, before the item is
            // made.
            foreach (var part in new[] { "ReminderTime_Date", "ReminderTime_Time", "Body0" })
                profile.StdFieldRelations.Add(new StdFieldRelation
                {
                    OutlookField = new StdFieldProperties { FieldName = part, ItemType = task, IsExtendedProperty = true, DataType = OutlookFieldType.Date },
                    DbField = new DbFieldProperties { Name = part }
                });
            var item = store.NewItem(profile, "IPM.Task");
            item.SetPropertyValue(Field("Subject", task), "Aufgabe");
            // The body is written as the mail field Body and read back through Body0. The
            // comparison trims surrounding whitespace.
            item.SetPropertyValue(Field("Body", OutlookItemType.olMailItem), "Notiz");
            item.SetPropertyValue(Field("ReminderSet", OutlookItemType.olMailItem, false, OutlookFieldType.Boolean), true);
            // The date part gives the day, and only the time of day of the time part counts, since
            // its own date is dropped. The two combine into ReminderTime at 08:15 on that day.
            item.SetPropertyValue(Field("ReminderTime_Date", task, true, OutlookFieldType.Date), new DateTime(2026, 5, 4));
            item.SetPropertyValue(Field("ReminderTime_Time", task, true, OutlookFieldType.Date), new DateTime(1900, 1, 1, 8, 15, 0));
            item = store.SaveAndReopen(profile, item);

            // The combined value is read as the plain ReminderTime, while ReminderTime_Date still
            // gives the day alone at midnight.
            Assert.Equal(new DateTime(2026, 5, 4, 8, 15, 0), item.GetPropertyValue(Field("ReminderTime", OutlookItemType.olMailItem, false, OutlookFieldType.Date)));
            Assert.Equal(new DateTime(2026, 5, 4), item.GetPropertyValue(Field("ReminderTime_Date", task, true, OutlookFieldType.Date)));
            Assert.Equal("Notiz", ((string)item.GetPropertyValue(Field("Body0", task, true))).Trim());
        }

        [Theory]
        [InlineData("Rdo")]
        [InlineData("Ews")]
        public void DateAndTimePartsMakeStartAndEnd(string connector)
        {
            const OutlookItemType appointment = OutlookItemType.olAppointmentItem;
            var profile = store.Profile(connector, appointment);
            // Mapped as in a profile, so that EWS loads what the parts are made of.
            foreach (var part in new[] { "Start_Date", "Start_Time", "End_Date", "End_Time" })
                profile.StdFieldRelations.Add(new StdFieldRelation
                {
                    OutlookField = new StdFieldProperties { FieldName = part, ItemType = appointment, IsExtendedProperty = true, DataType = OutlookFieldType.Date },
                    DbField = new DbFieldProperties { Name = part }
                });
            // Start_Date with Start_Time at 09:30 makes Start, and End_Date with End_Time at 11:00
            // makes End.
            var item = store.NewItem(profile, "IPM.Appointment");
            item.SetPropertyValue(Field("Subject", appointment), "Termin");
            item.SetPropertyValue(Field("Start_Date", appointment, true, OutlookFieldType.Date), new DateTime(2026, 3, 2));
            item.SetPropertyValue(Field("Start_Time", appointment, true, OutlookFieldType.Date), new DateTime(1900, 1, 1, 9, 30, 0));
            item.SetPropertyValue(Field("End_Date", appointment, true, OutlookFieldType.Date), new DateTime(2026, 3, 2));
            item.SetPropertyValue(Field("End_Time", appointment, true, OutlookFieldType.Date), new DateTime(1900, 1, 1, 11, 0, 0));
            item = store.SaveAndReopen(profile, item);

            Assert.Equal(new DateTime(2026, 3, 2, 9, 30, 0), item.GetPropertyValue(Field("Start", appointment, false, OutlookFieldType.Date)));
            Assert.Equal(new DateTime(2026, 3, 2), item.GetPropertyValue(Field("Start_Date", appointment, true, OutlookFieldType.Date)));
            // Only the time of day of End_Time is compared, because the test does not fix which
            // date that part carries.
            Assert.Equal(new TimeSpan(11, 0, 0), ((DateTime)item.GetPropertyValue(Field("End_Time", appointment, true, OutlookFieldType.Date))).TimeOfDay);
        }
    }
}
