// Stand-in for Redemption (RDO): RDOSession on the mailbox store on disk (see the MailboxStore
// project; root from OUTLOOKSYNCDB_MAILSTORE). The MAPI profiles are the store's mailboxes: Logon
// with a profile name chooses the mailbox of that address or display name (no name: the first
// mailbox); the Exchange logons choose the mailbox by address. RedemptionLoader makes the objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MailboxStore;

namespace Redemption
{
    public static class RedemptionLoader
    {
        public static RDOSession new_RDOSession() => new RDOSession();
        public static MAPIUtils new_MAPIUtils() => new MAPIUtils();
    }

    public class RDOSession
    {
        private Mailbox mailbox;
        private Store store;

        internal Store StoreRoot => store ?? (store = Store.Open(null));

        private Mailbox current
        {
            get
            {
                if (mailbox == null)
                    throw new InvalidOperationException("The RDO session is not logged on.");
                return mailbox;
            }
        }

        public string ProfileName { get; private set; }

        /// <summary>The MAPI profiles: the addresses of the store's mailboxes.</summary>
        public IEnumerable Profiles => StoreRoot.Mailboxes.Select(m => m.Address).OrderBy(a => a, StringComparer.OrdinalIgnoreCase).ToList();

        /// <summary>
        /// Only the profile name is used here; the password, dialog and session arguments are
        /// ignored, unlike Redemption, which can show the profile dialog when asked.
        /// </summary>
        public void Logon(object profileName = null, object password = null, object showDialog = null, object newSession = null, object parentWindowHandle = null, object noMailbox = null)
        {
            var name = profileName as string;
            Mailbox found;
            if (string.IsNullOrWhiteSpace(name))
                found = StoreRoot.Mailboxes.OrderBy(m => m.Address, StringComparer.OrdinalIgnoreCase).FirstOrDefault();
            else
                found = StoreRoot.GetMailbox(name) ?? StoreRoot.Mailboxes.FirstOrDefault(m => string.Equals(m.DisplayName, name, StringComparison.OrdinalIgnoreCase));
            if (found == null)
                throw new System.Runtime.InteropServices.COMException("MAPI_E_NOT_FOUND: no MAPI profile (mailbox) '" + name + "' in the store " + StoreRoot.Root, unchecked((int)0x8004010F));
            mailbox = found;
            ProfileName = found.Address;
        }

        /// <summary>Logs on to the mailbox of an address; a new address gets a new, empty mailbox.</summary>
        public void LogonExchangeMailbox(string user, string serverName)
        {
            // The server name only appears in the error text in this stub, unlike Redemption,
            // which connects to that server.
            mailbox = StoreRoot.GetMailbox(user, user != null && user.Contains("@")) ?? StoreRoot.Mailboxes.FirstOrDefault(m => string.Equals(m.DisplayName, user, StringComparison.OrdinalIgnoreCase));
            if (mailbox == null)
                throw new System.Runtime.InteropServices.COMException("MAPI_E_NOT_FOUND: no mailbox '" + user + "' on " + serverName, unchecked((int)0x8004010F));
            ProfileName = mailbox.Address;
        }

        public void Logoff()
        {
            mailbox = null;
        }

        public RDOAddressEntry CurrentUser => new RDOAddressEntry(current.DisplayName, current.Address);
        public RDOStores Stores => new RDOStores(this);
        public RDOCategories Categories => new RDOCategories(current);

        internal RDOStore StoreOf(Mailbox m) => new RDOStore(this, m);

        public RDOFolder GetDefaultFolder(rdoDefaultFolders folderType) => new RDOStore(this, current).GetDefaultFolder(folderType);

        /// <summary>A default folder of another mailbox, given by address or display name.</summary>
        public RDOFolder GetSharedDefaultFolder(object nameOrAddress, rdoDefaultFolders folderType) => Stores.GetSharedMailbox(nameOrAddress).GetDefaultFolder(folderType);

        /// <summary>
        /// The store id is ignored here, and every mailbox in the store is searched instead.
        /// </summary>
        public RDOFolder GetFolderFromID(string entryID, object storeID = null)
        {
            var folder = StoreRoot.FindFolder(entryID);
            if (folder == null)
                throw new System.Runtime.InteropServices.COMException("MAPI_E_NOT_FOUND: no folder with the entry id " + entryID, unchecked((int)0x8004010F));
            return new RDOFolder2(this, folder);
        }

        public RDOMail GetMessageFromID(string entryID, object storeID = null)
        {
            var item = StoreRoot.FindItem(entryID);
            if (item == null)
                throw new System.Runtime.InteropServices.COMException("MAPI_E_NOT_FOUND: no message with the entry id " + entryID, unchecked((int)0x8004010F));
            return RDOMail.Wrap(this, item);
        }

        /// <summary>Shows a dialog with the folders of the session's mailbox and the public folders; null on cancel.</summary>
        public RDOFolder PickFolder(object a = null, object b = null, object c = null, object d = null, object e = null)
        {
            var roots = new List<Mailbox> { current };
            var pub = System.IO.Path.Combine(StoreRoot.Root, Store.PublicFoldersName);
            if (System.IO.Directory.Exists(pub))
                roots.Add(StoreRoot.PublicFolders);
            var picked = PickFolderDialog.Pick(roots);
            return picked == null ? null : new RDOFolder2(this, picked);
        }
    }

    public class RDOAddressEntry
    {
        internal RDOAddressEntry(string name, string address) { Name = name; Address = address; }
        public string Name { get; }
        public string Address { get; }
    }

    /// <summary>A mailbox (primary or delegate) or the public folders.</summary>
    public class RDOStore
    {
        private readonly RDOSession session;
        internal RDOStore(RDOSession session, Mailbox mailbox) { this.session = session; Mailbox = mailbox; }
        internal Mailbox Mailbox { get; }

        public string Name => Mailbox.IsPublicFolders ? "Public Folders" : "Mailbox - " + Mailbox.DisplayName;
        public string EntryID => Mailbox.Root.Id;
        public TxStoreKind StoreKind => Mailbox.IsPublicFolders ? TxStoreKind.skPublicFolders
            : string.Equals(Mailbox.Address, session.ProfileName, StringComparison.OrdinalIgnoreCase) ? TxStoreKind.skPrimaryExchangeMailbox : TxStoreKind.skDelegateExchangeMailbox;

        public RDOFolder GetDefaultFolder(rdoDefaultFolders folderType)
        {
            string name;
            switch (folderType)
            {
                case rdoDefaultFolders.olFolderCalendar: name = "Calendar"; break;
                case rdoDefaultFolders.olFolderContacts: name = "Contacts"; break;
                case rdoDefaultFolders.olFolderTasks: name = "Tasks"; break;
                case rdoDefaultFolders.olFolderNotes: name = "Notes"; break;
                case rdoDefaultFolders.olFolderJournal: name = "Journal"; break;
                // Folder types other than these five give the mailbox root in this stub, unlike
                // Redemption, which returns the matching default folder, such as the Inbox.
                default: name = "Root"; break;
            }
            return new RDOFolder2(session, Mailbox.GetDefaultFolder(name));
        }
    }

    public class RDOStores : IEnumerable
    {
        private readonly RDOSession session;
        internal RDOStores(RDOSession session) { this.session = session; }

        public RDOStore DefaultStore => session.StoreOf(session.StoreRoot.GetMailbox(session.ProfileName) ?? throw new InvalidOperationException("The RDO session is not logged on."));
        public IEnumerator GetEnumerator()
        {
            yield return DefaultStore;
            if (System.IO.Directory.Exists(System.IO.Path.Combine(session.StoreRoot.Root, Store.PublicFoldersName)))
                yield return session.StoreOf(session.StoreRoot.PublicFolders);
        }

        /// <summary>Another mailbox, by address or display name.</summary>
        public RDOStore GetSharedMailbox(object nameOrAddress)
        {
            var name = Convert.ToString(nameOrAddress);
            var m = session.StoreRoot.GetMailbox(name) ?? session.StoreRoot.Mailboxes.FirstOrDefault(x => string.Equals(x.DisplayName, name, StringComparison.OrdinalIgnoreCase));
            if (m == null)
                throw new System.Runtime.InteropServices.COMException("MAPI_E_NOT_FOUND: no mailbox '" + name + "'", unchecked((int)0x8004010F));
            return session.StoreOf(m);
        }
    }
}
