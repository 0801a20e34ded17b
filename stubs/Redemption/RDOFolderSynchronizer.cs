// Stand-in for Redemption (RDO): the folder synchroniser (incremental change sync, ICS) on the
// store's change numbers and tombstones. The sync data is "<folder id>:<change number>" in base64;
// empty sync data gives every item of the folder as new.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MailboxStore;

namespace Redemption
{
    public class RDOFolderSynchronizer
    {
        private readonly RDOFolder folder;
        internal RDOFolderSynchronizer(RDOFolder folder) { this.folder = folder; }

        /// <summary>The changes since the state in syncData; items outside the filter are left out (deletions are always given).</summary>
        public RDOSyncMessagesCollection SyncItems(object syncData = null, object filter = null)
        {
            var store = folder.Folder;
            store.Refresh();
            long since = 0;
            var data = syncData as string;
            if (!string.IsNullOrEmpty(data))
            {
                var text = Encoding.UTF8.GetString(Convert.FromBase64String(data));
                var colon = text.LastIndexOf(':');
                if (colon < 0 || text.Substring(0, colon) != store.Id || !long.TryParse(text.Substring(colon + 1), out since))
                    throw new ArgumentException("The sync data does not belong to the folder " + folder.Name + ".", nameof(syncData));
            }
            long now = store.ChangeNumber;
            var match = Filter.Parse(filter as string);
            var result = new List<RDOSyncMessageItem>();
            foreach (var item in store.Items.OrderBy(i => Math.Max(i.ChangeNumber, i.ReadChangeNumber)))
            {
                var mail = RDOMail.Wrap(folder.Session, item);
                if (item.ChangeNumber > since)
                {
                    if (match(mail))
                        result.Add(new RDOSyncMessageItem(rdoSyncItemKind.sikChanged, mail, item.Id, item.ChangeKey, item.CreatedChangeNumber > since));
                }
                else if (item.ReadChangeNumber > since && match(mail))
                    result.Add(new RDOSyncMessageItem(rdoSyncItemKind.sikReadStatusChanged, mail, item.Id, item.ChangeKey, false));
            }
            if (since > 0)
                foreach (var t in store.Tombstones.Where(t => t.ChangeNumber > since && store.GetItem(t.Id) == null))
                    result.Add(new RDOSyncMessageItem(rdoSyncItemKind.sikDeleted, null, t.Id, null, false));
            return new RDOSyncMessagesCollection(result, Convert.ToBase64String(Encoding.UTF8.GetBytes(store.Id + ":" + now)));
        }
    }

    public class RDOSyncMessagesCollection : IEnumerable
    {
        private readonly List<RDOSyncMessageItem> items;
        internal RDOSyncMessagesCollection(List<RDOSyncMessageItem> items, string syncData) { this.items = items; SyncData = syncData; }

        public int Count => items.Count;
        /// <summary>The state after these changes, for the next SyncItems call.</summary>
        public string SyncData { get; }
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class RDOSyncMessageItem
    {
        internal RDOSyncMessageItem(rdoSyncItemKind kind, RDOMail item, string id, string changeKey, bool isNew)
        {
            Kind = kind;
            Item = item;
            EntryID = id;
            SourceKey = PropertyNames.Hex(PropertyNames.KeyBytes(id));
            ChangeKey = PropertyNames.Hex(PropertyNames.KeyBytes(changeKey));
            IsNewMessage = isNew;
        }

        public rdoSyncItemKind Kind { get; }
        /// <summary>The message; null for a deletion.</summary>
        public RDOMail Item { get; }
        public string EntryID { get; }
        public string SourceKey { get; }
        public string ChangeKey { get; }
        public bool IsNewMessage { get; }
    }
}
