/*
 * Builds an isolated mailbox store for a test. The constructor makes a unique folder, points the
 * store's root environment variable at it before opening it, and creates the one mailbox. Profile
 * builds a profile for either connector on that mailbox's default folder. NewItem and
 * SaveAndReopen each take a fresh connector from Connector, so a reopened item comes only from
 * what was saved.
 */
using System;
using System.IO;
using MailboxStore;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.Tests.Foundation;

namespace OutlookSyncDb.Tests.Outlook
{
    /// <summary>
    /// A mailbox store of its own (OUTLOOKSYNCDB_MAILSTORE) with one mailbox, and OutlookItems made on it
    /// through the RDO or the EWS connector as the sync does: added, written, saved and read back anew.
    /// </summary>
    internal sealed class OutlookTestStore
    {
        public const string Mailbox = "outlook.user@example.test";
        /// <summary>
        /// Unique per instance, under TestEnvironment.Folder, and home of the store and of any test
        /// files.
        /// </summary>
        public readonly string Folder;
        public readonly Store Store;

        public OutlookTestStore()
        {
            Folder = Path.Combine(TestEnvironment.Folder, "outlook-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "store"));
            // The root variable is set before Store.Open and before any connector is made, so
            // connectors that open the store through it reach this folder.
            Environment.SetEnvironmentVariable(Store.RootVariable, Path.Combine(Folder, "store"));
            Store = Store.Open(Path.Combine(Folder, "store"));
            Store.GetMailbox(Mailbox, true);
        }

        /// <summary>
        /// Defaults to a plain (not extended) field of type String; callers pass extended and the
        /// data type for derived or non-text fields.
        /// </summary>
        public static OutlookFieldProperties Field(string name, OutlookItemType type, bool extended = false, OutlookFieldType dataType = OutlookFieldType.String)
        {
            return new OutlookFieldProperties { FieldName = name, ItemType = type, IsExtendedProperty = extended, DataType = dataType };
        }

        public Profile Profile(string connector, OutlookItemType type)
        {
            DefaultFolderType folder;
            // Appointments use the calendar and tasks the task folder; every other item type, mail
            // included, uses the contacts folder.
            switch (type)
            {
                case OutlookItemType.olAppointmentItem: folder = DefaultFolderType.Calendar; break;
                case OutlookItemType.olTaskItem: folder = DefaultFolderType.Task; break;
                default: folder = DefaultFolderType.Contacts; break;
            }
            var profile = new Profile { ProfileName = "Outlook " + connector };
            // Only the exact string "Ews" selects EWS; any other value, "Rdo" included, gives an
            // RDO profile.
            if (connector == "Ews")
            {
                profile.OutlookConnection.Logon = LogonMethod.ExchangeWebServiceLogon;
                profile.OutlookConnection.EwsUseServiceUrl = true;
                profile.OutlookConnection.EwsServiceUrl = new Uri(Store.Root).AbsoluteUri;
                profile.OutlookConnection.EwsUseImpersonation = true;
                // EWS impersonates the mailbox by its SMTP address.
                profile.OutlookConnection.EwsImpersonationConnectingIdType = Microsoft.Exchange.WebServices.Data.ConnectingIdType.SmtpAddress;
                profile.OutlookConnection.EwsImpersonationId = Mailbox;
                profile.EwsFolder.FolderMethod = FolderResolveMethodEws.DefaultFolder;
                profile.EwsFolder.WellKnowFolderName = folder;
                profile.EwsFolder.DefaultItemType = type;
            }
            else
            {
                profile.OutlookConnection.Logon = LogonMethod.OutlookProfileLogon;
                // RDO logs on with the mailbox address as the Outlook profile name.
                profile.OutlookConnection.OutlookProfileName = Mailbox;
                profile.RdoFolder.FolderMethod = FolderResolveMethod.Default;
                profile.RdoFolder.DefaultFolder = folder;
            }
            return profile;
        }

        public IOutlookConnector Connector(Profile profile)
        {
            // The connector type follows the profile's logon method, so a profile from Profile
            // gets the matching connector.
            if (profile.OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon)
                return new EwsConnector(profile);
            return new RdoConnector(profile);
        }

        /// <summary>A new item of the profile's folder, as SyncWorker adds one.</summary>
        public IOutlookItem NewItem(Profile profile, string messageClass)
        {
            return Connector(profile).AddOutlookItem(messageClass);
        }

        /// <summary>Saves the item and gets it anew through a new connector, as the next sync would.</summary>
        public IOutlookItem SaveAndReopen(Profile profile, IOutlookItem item)
        {
            item.Save();
            // The item is looked up the way the next sync finds it, by source key and entry ID.
            // For EWS the entry ID is cleared, so there the source key alone identifies the item.
            var analysisItem = new AnalysisItem { OutlookSourceKey = item.SourceKey, OutlookItemEntryId = item.EntryID };
            if (profile.OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon)
                analysisItem.OutlookItemEntryId = null;
            return Connector(profile).GetOutlookItem(analysisItem);
        }
    }
}
