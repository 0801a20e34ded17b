/*
 * Covers profile persistence: saving into the profiles folder and loading back by name or path,
 * text substitution, ICS state kept in a separate state file, and profiles built from embedded
 * template resources. newProfile gives every test a table, a primary key field and a substitution
 * whose value holds an apostrophe, so SQL quoting can be checked. Saved profiles become real files
 * in TestEnvironment.ProfilesFolder, so each test uses its own profile name.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OutlookSyncDb.SynchronizeProfile;
using TelteZa.SharedDb;
using Xunit;

namespace OutlookSyncDb.Tests.Foundation
{
    public class ProfileTests
    {
        private static Profile newProfile(string name)
        {
            var profile = new Profile { ProfileName = name, ProfileGroup = "Tests" };
            profile.Table.Name = "contacts";
            profile.PkProperties.PrimaryKeyField = new DbFieldProperties { Name = "id", DataType = "Int32" };
            // The apostrophe in this value is what the quoted resolve below has to escape.
            profile.TextSubstitutions.Add(new TextSubstitution { Name = "Owner", Value = "O'Brien" });
            return profile;
        }

        [Fact]
        public void SaveAndLoad_KeepsPartsAndBackReferences()
        {
            var profile = newProfile("SaveLoad");
            profile.SyncProperties.Direction = SyncDirection.FromDbToOutlook;
            profile.SaveToFile(true, false);

            // The file name is the profile name plus ".SyncProfile" in the profiles folder.
            Assert.Equal(Path.Combine(TestEnvironment.ProfilesFolder, "SaveLoad.SyncProfile"), profile.ProfileFilePath);
            var loaded = Profile.LoadProfile("SaveLoad");

            Assert.Equal(profile.Uid, loaded.Uid);
            Assert.Equal("contacts", loaded.Table.Name);
            Assert.Equal("id", loaded.PkProperties.PrimaryKeyField.Name);
            Assert.Equal(SyncDirection.FromDbToOutlook, loaded.SyncProperties.Direction);
            Assert.Equal("O'Brien", loaded.TextSubstitutions.Single().Value);
            // Loading must point each part's Profile back-reference at the loaded instance itself;
            // Assert.Same checks identity, not equality.
            Assert.Same(loaded, loaded.Table.Profile);
            Assert.Same(loaded, loaded.DbConnection.Profile);
            Assert.Same(loaded, loaded.OutlookConnection.Profile);
            Assert.Same(loaded, loaded.EwsFolder.Profile);
            Assert.Same(loaded, loaded.RdoFolder.Profile);
            Assert.Same(loaded, loaded.DynamicProfileSettings.Profile);
            Assert.Same(loaded, loaded.AttachmentSettings.Profile);
            Assert.Contains(Profile.GetProfileList(false), x => x.Uid == profile.Uid);
        }

        [Fact]
        public void GetResolvedValue_SubstitutesTexts()
        {
            var profile = newProfile("Resolve");
            Assert.Equal("Owner: O'Brien", profile.GetResolvedValue("Owner: %Owner%"));
            // With true as the second argument the value is quoted for SQL: its single apostrophe
            // is doubled, giving O''Brien inside the literal.
            Assert.Equal("WHERE owner = 'O''Brien'", profile.GetResolvedValue("WHERE owner = '%Owner%'", true));
            // A null template resolves to null instead of throwing.
            Assert.Null(profile.GetResolvedValue(null));
        }

        [Fact]
        public void IcsParameter_IsKeptInTheStateDb()
        {
            var profile = newProfile("Ics");
            profile.SaveToFile(true, false);
            // A newly saved profile has no ICS state yet.
            Assert.Null(profile.GetIcsParameter());

            profile.SaveIcsParameter("ics-state-1", new List<string> { "sk1", "sk2" });
            // Reading the state through a freshly loaded profile shows it was written to the state
            // file on disk, not only held in memory.
            var reloaded = Profile.LoadProfileFromPath(profile.ProfileFilePath);
            Assert.True(File.Exists(reloaded.StateFilePath));
            Assert.Equal("ics-state-1", reloaded.GetIcsParameter());
            Assert.Equal(new[] { "sk1", "sk2" }, reloaded.GetIcsInsertsFromLastSync());

            // A pending reset makes the next sync read everything.
            reloaded.SetResetCmd(ResetSyncFlag.OutlookItems, false);
            Assert.Null(reloaded.GetIcsParameter());
            // A pending reset only hides the stored state; passing true reads it anyway, while
            // DeleteSyncState below removes it.
            Assert.Equal("ics-state-1", reloaded.GetIcsParameter(true));
            reloaded.DeleteSyncState();
            Assert.Null(reloaded.GetIcsParameter(true));
        }

        [Fact]
        public void TemplateProfiles_AreEmbedded()
        {
            // Resources are looked up by their full manifest name: the namespace followed by the
            // folder path, joined with dots.
            var calendar = Profile.GetProfileFromAssemblyResource("OutlookSyncDb.Templates.Oem.Jalvorio.Jalvorio-Calendar.SyncProfile");
            var contacts = Profile.GetProfileFromAssemblyResource("OutlookSyncDb.Templates.Oem.Jalvorio.Jalvorio-Contacts.SyncProfile");
            Assert.Equal(OutlookSyncDb.Outlook.OutlookItemType.olAppointmentItem, calendar.EwsFolder.DefaultItemType);
            Assert.Equal(OutlookSyncDb.Outlook.OutlookItemType.olContactItem, contacts.OemFields.GetSpezialized<Oem.Wice.WiceFields>().ItemType);
            Assert.Same(calendar, calendar.EwsFolder.Profile);
            // The two templates must carry different Uids.
            Assert.NotEqual(calendar.Uid, contacts.Uid);
        }
    }
}
