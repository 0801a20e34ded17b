// Stand-in for Redemption (RDO): folders of the mailbox store (RDOFolder / RDOFolder2), their
// sub-folders and items (RDOItems, with Restrict on the Outlook filter syntax).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MailboxStore;

namespace Redemption
{
    public class RDOFolder
    {
        internal RDOFolder(RDOSession session, StoreFolder folder)
        {
            Session = session;
            Folder = folder;
        }

        internal RDOSession Session { get; }
        internal StoreFolder Folder { get; }

        public string Name => Folder.DisplayName;
        public string EntryID => Folder.Id;
        public string StoreID => Store.EntryID;
        public RDOStore Store => Session.StoreOf(Folder.Mailbox);
        public RDOFolder Parent => Folder.Parent == null ? null : new RDOFolder2(Session, Folder.Parent);
        /// <summary>"\\Mailbox name\Folder\Sub-folder", as Outlook shows it.</summary>
        public string FolderPath => "\\\\" + Store.Name + (Folder.Parent == null ? "" : "\\" + Folder.FolderPath.Replace('/', '\\'));

        public int DefaultItemType
        {
            get
            {
                switch (Folder.FolderClass)
                {
                    case "IPF.Appointment": return (int)rdoItemType.olAppointmentItem;
                    case "IPF.Contact": return (int)rdoItemType.olContactItem;
                    case "IPF.Task": return (int)rdoItemType.olTaskItem;
                    case "IPF.Journal": return (int)rdoItemType.olJournalItem;
                    case "IPF.StickyNote": return (int)rdoItemType.olNoteItem;
                    default: return (int)rdoItemType.olMailItem;
                }
            }
        }

        public RDOItems Items => new RDOItems(Session, Folder, Folder.Items.OrderBy(i => i.CreatedChangeNumber).ToList());
        public RDOFolders Folders => new RDOFolders(Session, Folder);
        public RDOFolderSynchronizer ExchangeSynchonizer => new RDOFolderSynchronizer(this);

        /// <summary>Folder properties by MAPI tag: entry id, source key, display name, container class.</summary>
        public object this[object name]
        {
            get
            {
                switch (PropertyNames.Special(name))
                {
                    case 0x0FFF: case 0x65E0: return PropertyNames.ToVariant(PropertyNames.KeyBytes(Folder.Id));
                    case 0x3001: return Folder.DisplayName;
                    case 0x3613: return Folder.FolderClass;
                    // Tags other than the entry id, source key, display name and container class
                    // always give null in this stub, unlike Redemption, which reads any MAPI
                    // property the folder has.
                    default: return null;
                }
            }
        }
    }

    public class RDOFolder2 : RDOFolder
    {
        internal RDOFolder2(RDOSession session, StoreFolder folder) : base(session, folder) { }
    }

    public class RDOFolders : IEnumerable
    {
        private readonly RDOSession session;
        private readonly StoreFolder folder;
        internal RDOFolders(RDOSession session, StoreFolder folder) { this.session = session; this.folder = folder; }

        private List<RDOFolder> all => folder.Folders.Select(f => (RDOFolder)new RDOFolder2(session, f)).ToList();
        public int Count => all.Count;
        public IEnumerator GetEnumerator() => all.GetEnumerator();

        /// <summary>A sub-folder by 1-based index or by name (case-insensitive); null when there is none.</summary>
        public RDOFolder Item(object index) => index is string name
            ? all.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase))
            : all.ElementAtOrDefault(Convert.ToInt32(index) - 1);

        /// <summary>A new sub-folder; the type is an rdoDefaultFolders value or a container class (IPF.*).</summary>
        public RDOFolder Add(string name, object type = null)
        {
            string folderClass = type as string;
            if (folderClass == null && type != null && type != Type.Missing)
            {
                switch ((rdoDefaultFolders)Convert.ToInt32(type))
                {
                    case rdoDefaultFolders.olFolderCalendar: folderClass = "IPF.Appointment"; break;
                    case rdoDefaultFolders.olFolderContacts: folderClass = "IPF.Contact"; break;
                    case rdoDefaultFolders.olFolderTasks: folderClass = "IPF.Task"; break;
                    case rdoDefaultFolders.olFolderJournal: folderClass = "IPF.Journal"; break;
                    case rdoDefaultFolders.olFolderNotes: folderClass = "IPF.StickyNote"; break;
                }
            }
            return new RDOFolder2(session, folder.CreateFolder(name, folderClass ?? folder.FolderClass ?? "IPF.Note"));
        }
    }

    /// <summary>The items of a folder (or the result of Restrict), in creation order; indexes are 1-based.</summary>
    public class RDOItems : IEnumerable
    {
        private readonly RDOSession session;
        private readonly StoreFolder folder;
        private readonly List<StoreItem> items;

        internal RDOItems(RDOSession session, StoreFolder folder, List<StoreItem> items)
        {
            this.session = session;
            this.folder = folder;
            this.items = items;
        }

        internal static string ItemClassOf(string folderClass)
        {
            switch (folderClass)
            {
                case "IPF.Appointment": return "IPM.Appointment";
                case "IPF.Contact": return "IPM.Contact";
                case "IPF.Task": return "IPM.Task";
                case "IPF.Journal": return "IPM.Activity";
                case "IPF.StickyNote": return "IPM.StickyNote";
                default: return "IPM.Note";
            }
        }

        public int Count => items.Count;
        public IEnumerator GetEnumerator() => items.Select(i => RDOMail.Wrap(session, i)).GetEnumerator();
        public RDOMail GetFirst() => items.Count == 0 ? null : RDOMail.Wrap(session, items[0]);

        /// <summary>A new, unsaved item; the type is a message class or an rdoItemType value.</summary>
        public RDOMail Add(object type = null)
        {
            string itemClass = type as string;
            if (itemClass == null)
            {
                switch (type == null || type == Type.Missing ? -1 : Convert.ToInt32(type))
                {
                    case (int)rdoItemType.olMailItem: itemClass = "IPM.Note"; break;
                    case (int)rdoItemType.olAppointmentItem: itemClass = "IPM.Appointment"; break;
                    case (int)rdoItemType.olContactItem: itemClass = "IPM.Contact"; break;
                    case (int)rdoItemType.olTaskItem: itemClass = "IPM.Task"; break;
                    case (int)rdoItemType.olJournalItem: itemClass = "IPM.Activity"; break;
                    case (int)rdoItemType.olNoteItem: itemClass = "IPM.StickyNote"; break;
                    case (int)rdoItemType.olPostItem: itemClass = "IPM.Post"; break;
                    case (int)rdoItemType.olDistributionListItem: itemClass = "IPM.DistList"; break;
                    default: itemClass = ItemClassOf(folder.FolderClass); break;
                }
            }
            return RDOMail.Wrap(session, folder.NewItem(itemClass));
        }

        /// <summary>The items that match a filter in Outlook's syntax ("[LastName] = 'Muster' AND ..." or "@SQL=...").</summary>
        public RDOItems Restrict(string filter)
        {
            var f = Filter.Parse(filter);
            return new RDOItems(session, folder, items.Where(i => f(RDOMail.Wrap(session, i))).ToList());
        }
    }
}
