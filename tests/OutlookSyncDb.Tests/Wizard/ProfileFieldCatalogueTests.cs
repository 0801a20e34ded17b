/*
 * Checks what Profile.InitStdFieldRelations puts into StdFieldRelations for a contacts profile.
 * Catalogue entries must carry data types, read-only flags and marking indexes, and shared fields
 * are listed under the mail item type. An existing mapping must be kept, an unassigned relation of
 * another item type removed, and a second call must add nothing.
 */
using System.Linq;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using TelteZa.SharedDb;
using Xunit;

namespace OutlookSyncDb.Tests.Wizard
{
    /// <summary>
    /// The standard fields the wizard offers for mapping: the catalogue of the profile's item type,
    /// filled in by InitStdFieldRelations.
    /// </summary>
    public class ProfileFieldCatalogueTests
    {
        private const OutlookItemType Contact = OutlookItemType.olContactItem;

        /// <summary>
        /// Finds a relation by field name and item type. SingleOrDefault throws, failing the test,
        /// if the pair is listed twice, and returns null when it is absent.
        /// </summary>
        private static StdFieldRelation find(Profile profile, string field, OutlookItemType type) =>
            profile.StdFieldRelations.SingleOrDefault(r => r.OutlookField.FieldName == field && r.OutlookField.ItemType == type);

        [Fact]
        public void AContactsProfile_ListsTheContactFields_KeepsItsAssignment_AndDropsAnotherTypesUnassignedField()
        {
            var profile = new Profile { ProfileName = "Field catalogue" };
            // The RDO default folder decides which item type's catalogue is loaded.
            profile.RdoFolder.DefaultFolder = DefaultFolderType.Contacts;
            profile.StdFieldRelations.Add(new StdFieldRelation
            {
                OutlookField = new StdFieldProperties { FieldName = "LastName", ItemType = Contact, DataType = OutlookFieldType.String },
                DbField = new DbFieldProperties { Name = "last_name" }
            });
            // left over from a calendar profile, never assigned
            profile.StdFieldRelations.Add(new StdFieldRelation { OutlookField = new StdFieldProperties { FieldName = "Location", ItemType = OutlookItemType.olAppointmentItem } });

            profile.InitStdFieldRelations();

            var firstName = find(profile, "FirstName", Contact).OutlookField;
            Assert.Equal(OutlookFieldType.String, firstName.DataType);
            Assert.False(firstName.Readonly);
            Assert.True(find(profile, "FullNameAndCompany", Contact).OutlookField.Readonly);
            Assert.Equal(2, find(profile, "NameCombine", Contact).MarkingIndex);
            // fields every item has are listed as olMailItem fields; mail-only ones are not
            Assert.NotNull(find(profile, "Subject", OutlookItemType.olMailItem));
            Assert.Null(find(profile, "To", OutlookItemType.olMailItem));
            Assert.NotNull(find(profile, "BodyField01", Contact));

            // The relation added before the call keeps its database column after the catalogue is
            // merged in.
            Assert.Equal("last_name", find(profile, "LastName", Contact).DbField.Name);
            Assert.Null(find(profile, "Location", OutlookItemType.olAppointmentItem));

            // A second call must not duplicate entries, so the count stays the same.
            int count = profile.StdFieldRelations.Count;
            profile.InitStdFieldRelations();
            Assert.Equal(count, profile.StdFieldRelations.Count);
        }
    }
}
