// Mailbox store on disk (stand-in for the Exchange / Outlook message store): a change watcher.
// It polls the change numbers of the watched folders (and their sub-folders) and raises one
// Changed event per item created, modified, read-flag changed or deleted since the last look.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace MailboxStore
{
    public enum StoreChangeKind
    {
        Created,
        Modified,
        ReadFlagChanged,
        Deleted
    }

    public sealed class StoreChange : EventArgs
    {
        public StoreChangeKind Kind { get; set; }
        public string MailboxAddress { get; set; }
        public string FolderId { get; set; }
        public string ItemId { get; set; }
    }

    public sealed class StoreWatcher : IDisposable
    {
        private readonly List<StoreFolder> roots;
        private readonly Dictionary<string, long> seen = new Dictionary<string, long>();
        private Timer timer;
        private int busy;

        /// <param name="folders">the folders to watch; each with its sub-folders when <paramref name="deep"/></param>
        public StoreWatcher(IEnumerable<StoreFolder> folders, bool deep)
        {
            roots = folders.ToList();
            Deep = deep;
            Interval = 500;
        }

        public bool Deep { get; }
        public int Interval { get; set; }

        public event EventHandler<StoreChange> Changed;
        public event EventHandler<Exception> Error;

        public void Start()
        {
            if (timer != null)
                return;
            seen.Clear();
            foreach (var f in folders())
                seen[f.Id] = f.ChangeNumber;
            timer = new Timer(_ => Poll(), null, Interval, Interval);
        }

        public void Stop()
        {
            timer?.Dispose();
            timer = null;
        }

        private IEnumerable<StoreFolder> folders()
        {
            foreach (var root in roots)
            {
                // re-read each time; a folder that is gone is an error
                if (!System.IO.Directory.Exists(root.Directory))
                    throw new System.IO.DirectoryNotFoundException("The watched folder " + root + " is gone.");
                root.Refresh();
                if (!Deep)
                    yield return root;
                else
                    foreach (var f in root.AllFolders())
                        yield return f;
            }
        }

        /// <summary>Looks once for changes (the timer calls this; callable directly).</summary>
        public void Poll()
        {
            if (Interlocked.Exchange(ref busy, 1) == 1)
                return;
            try
            {
                foreach (var folder in folders().ToList())
                {
                    if (folder == null)
                        continue;
                    long last;
                    if (!seen.TryGetValue(folder.Id, out last))
                    {
                        seen[folder.Id] = folder.ChangeNumber;
                        continue;
                    }
                    if (folder.ChangeNumber == last)
                        continue;
                    var changes = new List<KeyValuePair<long, StoreChange>>();
                    foreach (var item in folder.Items)
                    {
                        if (item.ChangeNumber > last)
                            changes.Add(new KeyValuePair<long, StoreChange>(item.ChangeNumber, change(item.CreatedChangeNumber > last ? StoreChangeKind.Created : StoreChangeKind.Modified, folder, item.Id)));
                        else if (item.ReadChangeNumber > last)
                            changes.Add(new KeyValuePair<long, StoreChange>(item.ReadChangeNumber, change(StoreChangeKind.ReadFlagChanged, folder, item.Id)));
                    }
                    foreach (var t in folder.Tombstones.Where(t => t.ChangeNumber > last))
                        changes.Add(new KeyValuePair<long, StoreChange>(t.ChangeNumber, change(StoreChangeKind.Deleted, folder, t.Id)));
                    seen[folder.Id] = folder.ChangeNumber;
                    foreach (var c in changes.OrderBy(c => c.Key))
                        Changed?.Invoke(this, c.Value);
                }
            }
            catch (System.IO.DirectoryNotFoundException ex)
            {
                Error?.Invoke(this, ex);
            }
            catch (System.IO.IOException)
            {
                // a file being written just now: looked at again on the next poll
            }
            catch (System.Xml.XmlException)
            {
            }
            catch (Exception ex)
            {
                Error?.Invoke(this, ex);
            }
            finally
            {
                Interlocked.Exchange(ref busy, 0);
            }
        }

        private static StoreChange change(StoreChangeKind kind, StoreFolder folder, string id)
        {
            return new StoreChange { Kind = kind, MailboxAddress = folder.Mailbox.Address, FolderId = folder.Id, ItemId = id };
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
