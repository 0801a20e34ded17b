using System;
using System.Linq;
using Redemption;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Rdo
{
    /// <summary>
    /// The Outlook/MAPI store through Redemption: logs a session on as the profile's connection
    /// says, finds the profile's folder and makes OutlookItems of its messages.
    /// </summary>
    public class RdoConnector : IOutlookConnector
    {
        private RDOFolder2 folder;

        public RdoConnector(Profile profile) : this(profile, GetSession(profile.OutlookConnection))
        {
        }

        /// <summary>A connector on a session already logged on (e.g. for a linked contact profile).</summary>
        public RdoConnector(Profile profile, RDOSession session)
        {
            Profile = profile;
            Session = session;
            MapiUtils = RedemptionLoader.new_MAPIUtils();
        }

        public Profile Profile { get; private set; }
        public RDOSession Session { get; private set; }
        public MAPIUtils MapiUtils { get; private set; }

        /// <summary>Whether the session's store is an Exchange store (so incremental sync can be used).</summary>
        public bool IsExchangeConnection
        {
            get { return IsExchangeVersion2007OrHigher(Session); }
        }

        /// <summary>A new session, logged on by the connection's logon method.</summary>
        public static RDOSession GetSession(OutlookSessionProperties properties)
        {
            RDOSession session = RedemptionLoader.new_RDOSession();
            switch (properties.Logon)
            {
                case LogonMethod.OutlookDefaultLogon:
                    session.Logon();
                    break;
                case LogonMethod.OutlookProfileLogon:
                    session.Logon(properties.OutlookProfileNameResolved, Type.Missing, false);
                    break;
                case LogonMethod.ShowSelectProfileDialog:
                    session.Logon(Type.Missing, Type.Missing, true);
                    break;
                case LogonMethod.ZeroConfigExchangeMapiLogon:
                case LogonMethod.ExchangeMailboxLogon:
                    session.LogonExchangeMailbox(properties.ExchangeMailboxResolved, properties.ExchangeServerNameResolved);
                    break;
                case LogonMethod.ExchangeWebServiceLogon:
                    // The mailbox the EWS connection works on (impersonated, autodiscovered or logged-on user), on the server of its service URL.
                    session.LogonExchangeMailbox(properties.EwsUseImpersonation ? properties.EwsImpersonationIdResolved
                        : !properties.EwsUseServiceUrl ? properties.EwsAutodiscoverEmailAddressResolved
                        : properties.EwsUseOtherCredentials ? properties.EwsUsernameResolved : Environment.UserName,
                        EwsConnector.GetService(properties).Url.Host);
                    break;
                default:
                    throw new InvalidOperationException(string.Format("The logon method {0} does not open a MAPI session.", properties.Logon));
            }
            return session;
        }

        /// <summary>True when the session's default store lives on an Exchange server (2007 or later).</summary>
        public static bool IsExchangeVersion2007OrHigher(RDOSession session)
        {
            switch (session.Stores.DefaultStore.StoreKind)
            {
                case TxStoreKind.skPrimaryExchangeMailbox:
                case TxStoreKind.skDelegateExchangeMailbox:
                case TxStoreKind.skPublicFolders:
                    return true;
                default:
                    return false;
            }
        }

        public static string GetFolderSourceKey(RDOFolder folder)
        {
            return RedemptionLoader.new_MAPIUtils().HrArrayToString(folder[(int)MAPITags.PR_SOURCE_KEY]);
        }

        /// <summary>
        /// Frees the references to COM objects of items already handled: every 100th call (and a call
        /// without a count) collects the garbage so that the MAPI objects are released.
        /// </summary>
        public static void CleanReferences(int counter = 0)
        {
            if (counter % 100 == 0)
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>The profile's folder: by entry id, the default folder, a sub-folder of it, or a shared mailbox's folder.</summary>
        public RDOFolder2 GetFolder()
        {
            if (folder != null)
                return folder;
            RdoFolderProperties properties = Profile.RdoFolder;
            var defaultFolderType = new[] { rdoDefaultFolders.olFolderCalendar, rdoDefaultFolders.olFolderContacts, rdoDefaultFolders.olFolderJournal, rdoDefaultFolders.olFolderNotes, rdoDefaultFolders.olFolderTasks }[(int)properties.DefaultFolder];
            RDOFolder result;
            switch (properties.FolderMethod)
            {
                case FolderResolveMethod.FolderId:
                    result = Session.GetFolderFromID(properties.EntryId, string.IsNullOrEmpty(properties.StoreId) ? Type.Missing : (object)properties.StoreId);
                    break;
                case FolderResolveMethod.UseSharedFolder:
                    result = Session.GetSharedDefaultFolder(properties.ExchangeMailboxSharedResolved, defaultFolderType);
                    break;
                case FolderResolveMethod.SubFolder:
                    RDOFolder parent = Session.GetDefaultFolder(defaultFolderType);
                    result = parent.Folders.Item(properties.SubFolderNameResolved) ?? parent.Folders.Add(properties.SubFolderNameResolved, defaultFolderType);
                    break;
                default:
                    result = Session.GetDefaultFolder(defaultFolderType);
                    break;
            }
            folder = (RDOFolder2)result;
            return folder;
        }

        /// <summary>The item of an analysis entry: by its entry id, else by its source key in the profile's folder.</summary>
        public IOutlookItem GetOutlookItem(IAnalysisItem item)
        {
            RDOMail mail;
            if (!string.IsNullOrEmpty(item.OutlookItemEntryId))
            {
                mail = Session.GetMessageFromID(item.OutlookItemEntryId);
            }
            else
            {
                mail = GetFolder().Items.Cast<RDOMail>().FirstOrDefault(m => MapiUtils.HrArrayToString(m[MAPITags.PR_SOURCE_KEY]) == item.OutlookSourceKey);
                if (mail == null)
                    throw new InvalidOperationException(string.Format("No item with the source key {0} in the folder {1}.", item.OutlookSourceKey, GetFolder().Name));
            }
            return new OutlookItem(mail, Profile, this);
        }

        /// <summary>A new item in the profile's folder; without a message class the folder's default kind.</summary>
        public IOutlookItem AddOutlookItem(string messageClass)
        {
            RDOMail mail = string.IsNullOrEmpty(messageClass)
                ? GetFolder().Items.Add(Type.Missing)
                : GetFolder().Items.Add(messageClass);
            return new OutlookItem(mail, Profile, this);
        }

        public void Logoff()
        {
            folder = null;
            Session.Logoff();
        }
    }
}
