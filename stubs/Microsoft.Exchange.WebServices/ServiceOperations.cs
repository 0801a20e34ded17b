// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): the ExchangeService
// operations (find, calendar view, incremental sync, delete) on the mailbox store. A sync state is
// "CN:<folder change number>": SyncFolderItems reports every item created, changed, read-flag changed
// or deleted (tombstone) after that number, in change order, at most maxChangesReturned at a time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MailboxStore;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum ChangeType { Create, Update, Delete, ReadFlagChange }
    public enum SyncFolderItemsScope { NormalItems }

    public abstract class Change
    {
        public ChangeType ChangeType { get; internal set; }
    }

    public sealed class ItemChange : Change
    {
        public Item Item { get; internal set; }
        public ItemId ItemId { get; internal set; }
        public bool IsRead { get; internal set; }
    }

    public sealed class ChangeCollection<TChange> : IEnumerable<TChange> where TChange : Change
    {
        private readonly List<TChange> changes;

        internal ChangeCollection(List<TChange> changes, string syncState, bool moreChangesAvailable)
        {
            this.changes = changes;
            SyncState = syncState;
            MoreChangesAvailable = moreChangesAvailable;
        }

        public int Count => changes.Count;
        public string SyncState { get; private set; }
        public bool MoreChangesAvailable { get; private set; }

        public IEnumerator<TChange> GetEnumerator()
        {
            return changes.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public sealed partial class ExchangeService
    {
        internal StoreFolder ResolveFolder(FolderId id)
        {
            if (id == null)
                throw new ArgumentNullException(nameof(id));
            if (!string.IsNullOrEmpty(id.UniqueId))
            {
                return Store.FindFolder(id.UniqueId) ?? throw new ServiceResponseException(ServiceError.ErrorFolderNotFound, "The specified folder could not be found in the store.");
            }
            var name = id.FolderName.Value;
            if (name == WellKnownFolderName.PublicFoldersRoot)
                return Store.PublicFolders.Root;
            var mailbox = GetMailbox(id.Mailbox?.Address);
            return mailbox.GetDefaultFolder(name == WellKnownFolderName.MsgFolderRoot || name == WellKnownFolderName.Root ? "Root" : name.ToString())
                ?? throw new ServiceResponseException(ServiceError.ErrorFolderNotFound, "The specified folder could not be found in the store.");
        }

        internal void DeleteStoreItem(string id, DeleteMode deleteMode)
        {
            if (ItemId.IsOccurrenceId(id, out var master, out var index))
            {
                var occurrence = Appointment.BindToOccurrence(this, new ItemId(master), index);
                occurrence.deleteOccurrence();
                return;
            }
            var storeItem = Item.FindStoreItem(this, id);
            // SoftDelete and HardDelete both end in Delete here, so the item is gone outright. In
            // the real service, a soft delete leaves the item recoverable.
            if (deleteMode == DeleteMode.MoveToDeletedItems && storeItem.Folder.WellKnownName != "DeletedItems" && !storeItem.Folder.Mailbox.IsPublicFolders)
                storeItem.MoveTo(storeItem.Folder.Mailbox.GetDefaultFolder("DeletedItems"));
            else
                storeItem.Delete();
        }

        private List<Item> itemsOf(FolderId parentFolderId, PropertySet propertySet)
        {
            return ResolveFolder(parentFolderId).Items.OrderBy(i => i.Created).ThenBy(i => i.Id, StringComparer.Ordinal)
                .Select(i => Item.FromStore(this, i, propertySet)).ToList();
        }

        public FindItemsResults<Item> FindItems(FolderId parentFolderId, ItemView view)
        {
            return FindItems(parentFolderId, (SearchFilter)null, view);
        }

        public FindItemsResults<Item> FindItems(WellKnownFolderName parentFolderName, ItemView view)
        {
            return FindItems(new FolderId(parentFolderName), (SearchFilter)null, view);
        }

        public FindItemsResults<Item> FindItems(FolderId parentFolderId, string queryString, ItemView view)
        {
            return FindItems(parentFolderId, QueryString.Parse(queryString), view);
        }

        public FindItemsResults<Item> FindItems(FolderId parentFolderId, SearchFilter searchFilter, ItemView view)
        {
            trace("EwsRequest", "FindItem " + parentFolderId);
            var all = itemsOf(parentFolderId, view.PropertySet).Where(i => searchFilter == null || searchFilter.Matches(i)).ToList();
            var page = view.Page(all, out var more, out var next);
            return new FindItemsResults<Item>(page, all.Count, more, next);
        }

        public FindItemsResults<Item> FindItems(WellKnownFolderName parentFolderName, SearchFilter searchFilter, ItemView view)
        {
            return FindItems(new FolderId(parentFolderName), searchFilter, view);
        }

        /// <summary>Appointments in a time range: single ones, and the occurrences and exceptions of recurring masters.</summary>
        public FindItemsResults<Appointment> FindAppointments(FolderId parentFolderId, CalendarView calendarView)
        {
            trace("EwsRequest", "FindItem (CalendarView) " + parentFolderId);
            var from = calendarView.StartDate.Kind == DateTimeKind.Utc ? calendarView.StartDate : TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(calendarView.StartDate, DateTimeKind.Unspecified), TimeZone);
            var to = calendarView.EndDate.Kind == DateTimeKind.Utc ? calendarView.EndDate : TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(calendarView.EndDate, DateTimeKind.Unspecified), TimeZone);
            var list = new List<Tuple<DateTime, Appointment>>();
            foreach (var storeItem in ResolveFolder(parentFolderId).Items.Where(i => i.ItemClass.StartsWith("IPM.Appointment", StringComparison.OrdinalIgnoreCase)))
            {
                if (MailboxStore.Recurrence.IsRecurring(storeItem))
                {
                    foreach (var o in MailboxStore.Recurrence.Expand(storeItem, from, to))
                        list.Add(Tuple.Create(o.Start, Appointment.FromOccurrence(this, storeItem, o)));
                    continue;
                }
                if (storeItem["Start"] == null)
                    continue;
                var zone = MailboxStore.Recurrence.TimeZoneOf(storeItem);
                var start = MailboxStore.Recurrence.ToUtc(storeItem.Get<DateTime>("Start"), zone);
                var end = storeItem["End"] == null ? start : MailboxStore.Recurrence.ToUtc(storeItem.Get<DateTime>("End"), zone);
                if (end > from && start < to || start == end && start >= from && start < to)
                    list.Add(Tuple.Create(start, (Appointment)Item.FromStore(this, storeItem, calendarView.PropertySet)));
            }
            var all = list.OrderBy(t => t.Item1).Select(t => t.Item2).ToList();
            if (calendarView.MaxItemsReturned.HasValue && all.Count > calendarView.MaxItemsReturned.Value)
                throw new ServiceResponseException(ServiceError.ErrorInvalidOperation, "You have exceeded the maximum number of objects that can be returned for the find operation. Use paging to reduce the result size and try your request again.");
            return new FindItemsResults<Appointment>(all, all.Count, false, null);
        }

        public FindItemsResults<Appointment> FindAppointments(WellKnownFolderName parentFolderName, CalendarView calendarView)
        {
            return FindAppointments(new FolderId(parentFolderName), calendarView);
        }

        public FindFoldersResults FindFolders(FolderId parentFolderId, FolderView view)
        {
            return FindFolders(parentFolderId, null, view);
        }

        public FindFoldersResults FindFolders(WellKnownFolderName parentFolderName, FolderView view)
        {
            return FindFolders(new FolderId(parentFolderName), null, view);
        }

        public FindFoldersResults FindFolders(WellKnownFolderName parentFolderName, SearchFilter searchFilter, FolderView view)
        {
            return FindFolders(new FolderId(parentFolderName), searchFilter, view);
        }

        public FindFoldersResults FindFolders(FolderId parentFolderId, SearchFilter searchFilter, FolderView view)
        {
            trace("EwsRequest", "FindFolder " + parentFolderId);
            var parent = ResolveFolder(parentFolderId);
            var folders = view.Traversal == FolderTraversal.Deep ? parent.AllFolders().Skip(1) : parent.Folders;
            var all = folders.Select(f => Folder.FromStore(this, f)).Where(f => searchFilter == null || searchFilter.Matches(f)).ToList();
            var page = view.Page(all, out var more, out var next);
            return new FindFoldersResults(page, all.Count, more, next);
        }

        /// <summary>
        /// syncScope is ignored in this stub. Only NormalItems is defined, so associated items
        /// can't be requested as they can in the real API.
        /// </summary>
        public ChangeCollection<ItemChange> SyncFolderItems(FolderId syncFolderId, PropertySet propertySet, IEnumerable<ItemId> ignoredItemIds,
            int maxChangesReturned, SyncFolderItemsScope syncScope, string syncState)
        {
            trace("EwsRequest", "SyncFolderItems " + syncFolderId + " " + syncState);
            if (maxChangesReturned < 1 || maxChangesReturned > 512)
                throw new ArgumentException("maxChangesReturned must be between 1 and 512.");
            long since = 0;
            if (!string.IsNullOrEmpty(syncState))
            {
                if (!syncState.StartsWith("CN:") || !long.TryParse(syncState.Substring(3), NumberStyles.Integer, CultureInfo.InvariantCulture, out since))
                    throw new ServiceResponseException(ServiceError.ErrorInvalidSyncStateData, "Synchronization state data is corrupt or otherwise invalid.");
            }
            var folder = ResolveFolder(syncFolderId);
            var ignored = new HashSet<string>((ignoredItemIds ?? Enumerable.Empty<ItemId>()).Select(i => i.UniqueId));
            var items = folder.Items;
            var found = new List<Tuple<long, ItemChange>>();
            foreach (var i in items.Where(i => !ignored.Contains(i.Id)))
            {
                if (i.ChangeNumber > since)
                {
                    var item = Item.FromStore(this, i, propertySet);
                    found.Add(Tuple.Create(i.ChangeNumber, new ItemChange { ChangeType = i.CreatedChangeNumber > since ? ChangeType.Create : ChangeType.Update, Item = item, ItemId = item.Id }));
                }
                else if (i.ReadChangeNumber > since)
                {
                    found.Add(Tuple.Create(i.ReadChangeNumber, new ItemChange { ChangeType = ChangeType.ReadFlagChange, ItemId = new ItemId(i.Id) { ChangeKey = i.ChangeKey }, IsRead = !(i["UnRead"] is bool u && u) }));
                }
            }
            var present = new HashSet<string>(items.Select(i => i.Id));
            foreach (var t in folder.Tombstones.Where(t => t.ChangeNumber > since && !present.Contains(t.Id) && !ignored.Contains(t.Id)))
                found.Add(Tuple.Create(t.ChangeNumber, new ItemChange { ChangeType = ChangeType.Delete, ItemId = new ItemId(t.Id) }));

            var ordered = found.OrderBy(f => f.Item1).ToList();
            var taken = ordered.Take(maxChangesReturned).ToList();
            var more = ordered.Count > taken.Count;
            var newState = more ? taken.Last().Item1 : Math.Max(folder.ChangeNumber, since);
            return new ChangeCollection<ItemChange>(taken.Select(t => t.Item2).ToList(), "CN:" + newState.ToString(CultureInfo.InvariantCulture), more);
        }

        /// <summary>
        /// sendCancellationsMode and affectedTaskOccurrences are ignored in this stub, so deleting
        /// a meeting sends no cancellations to attendees, unlike the real service.
        /// </summary>
        public ServiceResponseCollection<ServiceResponse> DeleteItems(IEnumerable<ItemId> itemIds, DeleteMode deleteMode, SendCancellationsMode? sendCancellationsMode, AffectedTaskOccurrence? affectedTaskOccurrences)
        {
            var responses = new ServiceResponseCollection<ServiceResponse>();
            foreach (var id in itemIds)
            {
                try
                {
                    DeleteStoreItem(id.UniqueId, deleteMode);
                    responses.Add(new ServiceResponse(ServiceError.NoError, null));
                }
                catch (ServiceResponseException ex)
                {
                    responses.Add(ex.Response);
                }
            }
            return responses;
        }
    }
}
