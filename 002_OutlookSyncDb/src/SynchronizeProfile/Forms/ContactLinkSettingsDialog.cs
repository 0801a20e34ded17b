/*
 * Lets the user pick which other contacts-synchronising profile supplies the link values for this
 * profile's contact links, or none at all. The constructor fills the list with a none entry that
 * carries Guid.Empty, followed by the candidates from GetContactProfiles. It then preselects the
 * entry that matches the stored ContactProfileUid, and the caller reads the choice back through
 * Uid after the dialog closes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using OutlookSyncDb.Outlook;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Wählt das Kontakte-Profil, über dessen Zuordnungen die Kontaktverknüpfungen dieses Profils
    /// aufgelöst werden (ContactLinkSettings.ContactProfileUid). "(none)" hebt die Verknüpfung auf.
    /// </summary>
    public class ContactLinkSettingsDialog : XtraForm
    {
        private readonly ListBoxControl profilesListBox;

        public ContactLinkSettingsDialog(Profile profile)
        {
            DialogLayout.Setup(this, "Linked contacts profile", new Size(380, 360), true);
            profilesListBox = DialogLayout.Fill(this, new ListBoxControl());
            DialogLayout.Caption(this, "Contacts profile whose synchronised items give the link values:");
            // Double-clicking an entry confirms it the same way as the OK button, because setting
            // DialogResult on a modal form closes it.
            profilesListBox.DoubleClick += (s, e) => DialogResult = DialogResult.OK;

            profilesListBox.Items.Add(new ProfileEntry(Guid.Empty, "(none)"));
            foreach (var contactProfile in GetContactProfiles(profile))
            {
                profilesListBox.Items.Add(new ProfileEntry(contactProfile.Uid, contactProfile.ProfileName));
            }
            // If the stored uid matches no candidate, for example because that profile no longer
            // syncs contacts, FirstOrDefault gives null and the none entry is selected instead.
            var current = profilesListBox.Items.Cast<ProfileEntry>().FirstOrDefault(x => x.Uid == profile.ContactLinkSettings.ContactProfileUid);
            profilesListBox.SelectedItem = current ?? profilesListBox.Items[0];
        }

        /// <summary>Die Uid des gewählten Kontakte-Profils, Guid.Empty für keine Verknüpfung.</summary>
        public Guid Uid
        {
            get { return (profilesListBox.SelectedItem as ProfileEntry)?.Uid ?? Guid.Empty; }
        }

        /// <summary>The other profiles of the profile folder that synchronise contacts.</summary>
        internal static Profile[] GetContactProfiles(Profile profile)
        {
            // Excludes the profile itself and child dynamic profiles. The item type is read from
            // the EWS folder or the RDO folder depending on the logon method, and only contact
            // folders pass.
            return Profile.GetProfileList(false)
                .Where(x => x.Uid != profile.Uid && x.DynamicProfileSettings.Type != DynamicProfileType.Child)
                .Where(x => (x.OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon ? x.EwsFolder.DefaultItemType : x.RdoFolder.DefaultItemType) == OutlookItemType.olContactItem)
                .OrderBy(x => x.ProfileName)
                .ToArray();
        }

        private sealed class ProfileEntry
        {
            public ProfileEntry(Guid uid, string name)
            {
                Uid = uid;
                Name = name;
            }

            public Guid Uid { get; }
            public string Name { get; }

            /// <summary>
            /// The list box shows this name for each entry.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }
    }
}
