// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): ids, folders, views and
// search results over the folders of the mailbox store.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MailboxStore;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum WellKnownFolderName
    {
        /// <summary>
        /// This stub has fewer members than the real WellKnownFolderName, which also names folders
        /// such as RecoverableItemsRoot, ArchiveMsgFolderRoot, Conflicts and SyncIssues.
        /// </summary>
        Calendar, Contacts, DeletedItems, Drafts, Inbox, Journal, Notes, Outbox, SentItems, Tasks, MsgFolderRoot,
        PublicFoldersRoot, Root, JunkEmail, SearchFolders, VoiceMail
    }

    /// <summary>
    /// The real FolderTraversal also has SoftDeleted, which this stub lacks.
    /// </summary>
    public enum FolderTraversal { Shallow, Deep }
    /// <summary>
    /// The real ItemTraversal also has SoftDeleted and Associated, but only Shallow exists here.
    /// </summary>
    public enum ItemTraversal { Shallow }
    public enum OffsetBasePoint { Beginning, End }

    public class Mailbox
    {
        public Mailbox()
        {
        }

        public Mailbox(string smtpAddress)
        {
            Address = smtpAddress;
        }

        public string Address { get; set; }
        public string RoutingType { get; set; }

        public static implicit operator Mailbox(string smtpAddress)
        {
            return new Mailbox(smtpAddress);
        }
    }

    public abstract class ServiceId
    {
        public string UniqueId { get; internal set; }
        public string ChangeKey { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as ServiceId;
            return other != null && other.GetType() == GetType() && string.Equals(other.UniqueId, UniqueId) && UniqueId != null;
        }

        public override int GetHashCode()
        {
            return UniqueId?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            return UniqueId;
        }
    }

    public class ItemId : ServiceId
    {
        private const string occurrenceMark = "_OCC";

        public ItemId(string uniqueId)
        {
            UniqueId = uniqueId;
        }

        public static implicit operator ItemId(string uniqueId)
        {
            return new ItemId(uniqueId);
        }

        internal static string OccurrenceId(string masterId, int index)
        {
            return masterId + occurrenceMark + index;
        }

        internal static bool IsOccurrenceId(string id, out string masterId, out int index)
        {
            var at = id?.LastIndexOf(occurrenceMark, StringComparison.Ordinal) ?? -1;
            if (at > 0 && int.TryParse(id.Substring(at + occurrenceMark.Length), out index))
            {
                masterId = id.Substring(0, at);
                return true;
            }
            masterId = null;
            index = 0;
            return false;
        }

        /// <summary>The entry id / source key bytes of a store id (its hex digits), so that the hex form equals the id.</summary>
        internal static byte[] ToBytes(string id)
        {
            if (id.Length % 2 == 0 && id.All(Uri.IsHexDigit))
                return Enumerable.Range(0, id.Length / 2).Select(i => Convert.ToByte(id.Substring(i * 2, 2), 16)).ToArray();
            return System.Text.Encoding.UTF8.GetBytes(id);
        }
    }

    public sealed class FolderId : ServiceId
    {
        public FolderId(string uniqueId)
        {
            UniqueId = uniqueId;
        }

        public FolderId(WellKnownFolderName folderName)
        {
            FolderName = folderName;
        }

        public FolderId(WellKnownFolderName folderName, Mailbox mailbox)
        {
            FolderName = folderName;
            Mailbox = mailbox;
        }

        public WellKnownFolderName? FolderName { get; private set; }
        public Mailbox Mailbox { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as FolderId;
            if (other == null)
                return false;
            if (UniqueId != null || other.UniqueId != null)
                return string.Equals(UniqueId, other.UniqueId);
            return FolderName == other.FolderName && string.Equals(Mailbox?.Address, other.Mailbox?.Address, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return UniqueId?.GetHashCode() ?? FolderName.GetHashCode();
        }

        public override string ToString()
        {
            return UniqueId ?? FolderName.ToString();
        }
    }

    public abstract class PagedView
    {
        internal PagedView(int pageSize, int offset, OffsetBasePoint offsetBasePoint)
        {
            if (pageSize <= 0)
                throw new ArgumentException("The value must be greater than 0.", nameof(pageSize));
            PageSize = pageSize;
            Offset = offset;
            OffsetBasePoint = offsetBasePoint;
        }

        public int PageSize { get; set; }
        public int Offset { get; set; }
        public OffsetBasePoint OffsetBasePoint { get; set; }
        public PropertySet PropertySet { get; set; }

        // One page of a list, and where the next one starts.
        internal List<T> Page<T>(List<T> all, out bool moreAvailable, out int? nextOffset)
        {
            var start = OffsetBasePoint == OffsetBasePoint.Beginning ? Offset : Math.Max(0, all.Count - Offset - PageSize);
            var page = all.Skip(start).Take(PageSize).ToList();
            moreAvailable = start + page.Count < all.Count;
            nextOffset = moreAvailable ? start + page.Count : (int?)null;
            return page;
        }
    }

    public sealed class ItemView : PagedView
    {
        public ItemView(int pageSize)
            : this(pageSize, 0)
        {
        }

        public ItemView(int pageSize, int offset)
            : this(pageSize, offset, OffsetBasePoint.Beginning)
        {
        }

        public ItemView(int pageSize, int offset, OffsetBasePoint offsetBasePoint)
            : base(pageSize, offset, offsetBasePoint)
        {
        }

        public ItemTraversal Traversal { get; set; }
    }

    public sealed class FolderView : PagedView
    {
        public FolderView(int pageSize)
            : this(pageSize, 0)
        {
        }

        public FolderView(int pageSize, int offset)
            : this(pageSize, offset, OffsetBasePoint.Beginning)
        {
        }

        public FolderView(int pageSize, int offset, OffsetBasePoint offsetBasePoint)
            : base(pageSize, offset, offsetBasePoint)
        {
        }

        public FolderTraversal Traversal { get; set; }
    }

    public sealed class CalendarView
    {
        public CalendarView(DateTime startDate, DateTime endDate)
        {
            StartDate = startDate;
            EndDate = endDate;
        }

        public CalendarView(DateTime startDate, DateTime endDate, int maxItemsReturned)
            : this(startDate, endDate)
        {
            MaxItemsReturned = maxItemsReturned;
        }

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public int? MaxItemsReturned { get; set; }
        public PropertySet PropertySet { get; set; }
    }

    public sealed class FindItemsResults<TItem> : IEnumerable<TItem> where TItem : Item
    {
        internal FindItemsResults(List<TItem> items, int totalCount, bool moreAvailable, int? nextPageOffset)
        {
            Items = new Collection<TItem>(items);
            TotalCount = totalCount;
            MoreAvailable = moreAvailable;
            NextPageOffset = nextPageOffset;
        }

        public Collection<TItem> Items { get; private set; }
        public int TotalCount { get; private set; }
        public bool MoreAvailable { get; private set; }
        public int? NextPageOffset { get; private set; }

        public IEnumerator<TItem> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public sealed class FindFoldersResults : IEnumerable<Folder>
    {
        internal FindFoldersResults(List<Folder> folders, int totalCount, bool moreAvailable, int? nextPageOffset)
        {
            Folders = new Collection<Folder>(folders);
            TotalCount = totalCount;
            MoreAvailable = moreAvailable;
            NextPageOffset = nextPageOffset;
        }

        public Collection<Folder> Folders { get; private set; }
        public int TotalCount { get; private set; }
        public bool MoreAvailable { get; private set; }
        public int? NextPageOffset { get; private set; }

        public IEnumerator<Folder> GetEnumerator()
        {
            return Folders.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Folder : ServiceObject
    {
        internal StoreFolder storeFolder;
        private string displayName;
        private string folderClass;
        private readonly Dictionary<string, object> extra = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public Folder(ExchangeService service)
            : base(service)
        {
        }

        internal static Folder FromStore(ExchangeService service, StoreFolder storeFolder)
        {
            Folder folder;
            switch (storeFolder.FolderClass)
            {
                case "IPF.Appointment": folder = new CalendarFolder(service); break;
                case "IPF.Contact": folder = new ContactsFolder(service); break;
                case "IPF.Task": folder = new TasksFolder(service); break;
                default: folder = new Folder(service); break;
            }
            folder.storeFolder = storeFolder;
            folder.displayName = storeFolder.DisplayName;
            folder.folderClass = storeFolder.FolderClass;
            return folder;
        }

        internal virtual string DefaultFolderClass => null;

        public override bool IsNew => storeFolder == null;
        public FolderId Id => storeFolder == null ? null : new FolderId(storeFolder.Id) { ChangeKey = storeFolder.ChangeNumber.ToString() };
        public FolderId ParentFolderId => storeFolder?.Parent == null ? null : new FolderId(storeFolder.Parent.Id);
        /// <summary>
        /// These counts are read from the store on every access. In the EWS Managed API,
        /// ChildFolderCount and TotalCount are values fetched when the folder is bound or loaded,
        /// and they do not change until it is loaded again.
        /// </summary>
        public int ChildFolderCount => storeFolder?.Folders.Count() ?? 0;
        public int TotalCount => storeFolder?.Items.Count() ?? 0;

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public string FolderClass
        {
            get { return folderClass ?? DefaultFolderClass; }
            set { folderClass = value; }
        }

        public WellKnownFolderName? WellKnownFolderName
        {
            get
            {
                WellKnownFolderName name;
                return storeFolder?.WellKnownName != null && Enum.TryParse(storeFolder.WellKnownName, out name) ? name : (WellKnownFolderName?)null;
            }
        }

        internal override object Raw(string name)
        {
            return extra.TryGetValue(name, out var v) ? v : null;
        }

        internal override void SetRaw(string name, object value)
        {
            if (value == null)
                extra.Remove(name);
            else
                extra[name] = value;
        }

        public static Folder Bind(ExchangeService service, FolderId id)
        {
            return FromStore(service, service.ResolveFolder(id));
        }

        /// <summary>
        /// This stub ignores the property set, here and in the WellKnownFolderName overload below,
        /// so every Bind returns the same folder data. In EWS, Bind with a PropertySet loads only
        /// the requested properties.
        /// </summary>
        public static Folder Bind(ExchangeService service, FolderId id, PropertySet propertySet)
        {
            return Bind(service, id);
        }

        public static Folder Bind(ExchangeService service, WellKnownFolderName name)
        {
            return Bind(service, new FolderId(name));
        }

        public static Folder Bind(ExchangeService service, WellKnownFolderName name, PropertySet propertySet)
        {
            return Bind(service, new FolderId(name));
        }

        public override void Load()
        {
            Load(null);
        }

        /// <summary>
        /// This stub ignores propertySet and re-reads the folder's whole state from the store,
        /// whereas EWS loads only the properties in the given set.
        /// </summary>
        public override void Load(PropertySet propertySet)
        {
            var fresh = Service.ResolveFolder(Id);
            storeFolder = fresh;
            displayName = fresh.DisplayName;
            folderClass = fresh.FolderClass;
        }

        public void Save(WellKnownFolderName parentFolderName)
        {
            Save(new FolderId(parentFolderName));
        }

        public void Save(FolderId parentFolderId)
        {
            if (!IsNew)
                throw new ServiceLocalException("This operation can't be performed because this service object already has an ID. To update this service object, use the Update() method instead.");
            var parent = Service.ResolveFolder(parentFolderId);
            if (string.IsNullOrWhiteSpace(DisplayName))
                throw new ServiceResponseException(ServiceError.ErrorInvalidOperation, "The folder name is empty.");
            if (parent.Folders.Any(f => string.Equals(f.DisplayName, DisplayName, StringComparison.OrdinalIgnoreCase)))
                throw new ServiceResponseException(ServiceError.ErrorFolderExists, "A folder with the specified name already exists.");
            storeFolder = parent.CreateFolder(DisplayName, FolderClass ?? "IPF.Note");
            folderClass = storeFolder.FolderClass;
        }

        public void Update()
        {
            storeFolder.DisplayName = DisplayName;
            storeFolder.FolderClass = FolderClass;
            storeFolder.Save();
        }

        public FindFoldersResults FindFolders(FolderView view)
        {
            return Service.FindFolders(Id, view);
        }

        public FindFoldersResults FindFolders(SearchFilter searchFilter, FolderView view)
        {
            return Service.FindFolders(Id, searchFilter, view);
        }

        public FindItemsResults<Item> FindItems(ItemView view)
        {
            return Service.FindItems(Id, view);
        }

        public FindItemsResults<Item> FindItems(SearchFilter searchFilter, ItemView view)
        {
            return Service.FindItems(Id, searchFilter, view);
        }

        public FindItemsResults<Item> FindItems(string queryString, ItemView view)
        {
            return Service.FindItems(Id, queryString, view);
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    public class CalendarFolder : Folder
    {
        public CalendarFolder(ExchangeService service)
            : base(service)
        {
        }

        internal override string DefaultFolderClass => "IPF.Appointment";

        public static new CalendarFolder Bind(ExchangeService service, WellKnownFolderName name)
        {
            return Folder.Bind(service, name) as CalendarFolder ?? throw new ServiceLocalException("The folder type returned by the service isn't compatible with the requested folder type.");
        }

        public FindItemsResults<Appointment> FindAppointments(CalendarView view)
        {
            return Service.FindAppointments(Id, view);
        }
    }

    public class ContactsFolder : Folder
    {
        public ContactsFolder(ExchangeService service)
            : base(service)
        {
        }

        internal override string DefaultFolderClass => "IPF.Contact";
    }

    public class TasksFolder : Folder
    {
        public TasksFolder(ExchangeService service)
            : base(service)
        {
        }

        internal override string DefaultFolderClass => "IPF.Task";
    }
}
