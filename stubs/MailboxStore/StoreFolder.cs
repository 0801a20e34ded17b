// Mailbox store on disk (stand-in for the Exchange / Outlook message store): a folder of a mailbox.
// See Store.cs for the layout.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace MailboxStore
{
    public sealed class Tombstone
    {
        public string Id { get; set; }
        public long ChangeNumber { get; set; }
        public DateTime Deleted { get; set; }
    }

    public sealed class StoreFolder
    {
        private XDocument doc;

        internal StoreFolder(Mailbox mailbox, StoreFolder parent, string directory)
        {
            Mailbox = mailbox;
            Parent = parent;
            Directory = directory;
            load();
        }

        public Mailbox Mailbox { get; }
        public StoreFolder Parent { get; }
        public string Directory { get; private set; }
        private string file => Path.Combine(Directory, "folder.xml");
        private XElement root => doc.Root;

        public string Id => (string)root.Attribute("Id");
        public long ChangeNumber => (long?)root.Attribute("ChangeNumber") ?? 0;

        public string DisplayName
        {
            get { return (string)root.Attribute("DisplayName") ?? (Parent == null ? "Top of Information Store" : Path.GetFileName(Directory)); }
            set { root.SetAttributeValue("DisplayName", value); }
        }

        public string FolderClass
        {
            get { return (string)root.Attribute("Class"); }
            set { root.SetAttributeValue("Class", value); }
        }

        public string WellKnownName
        {
            get { return (string)root.Attribute("WellKnownName"); }
            set { root.SetAttributeValue("WellKnownName", value); }
        }

        /// <summary>Path of display names below the mailbox root, joined by '/'.</summary>
        public string FolderPath => Parent == null ? "" : (Parent.Parent == null ? DisplayName : Parent.FolderPath + "/" + DisplayName);

        private void load()
        {
            if (File.Exists(file))
            {
                doc = XDocument.Load(file);
                if (root.Attribute("Id") != null && root.Attribute("Class") != null)
                    return;
            }
            else
            {
                doc = new XDocument(new XElement("Folder"));
            }
            using (Mailbox.Store.Lock())
            {
                if (File.Exists(file))
                    doc = XDocument.Load(file);
                if (root.Attribute("Id") == null)
                    root.SetAttributeValue("Id", Store.NewId());
                if (root.Attribute("Class") == null)
                    root.SetAttributeValue("Class", Parent == null ? "IPF.Note" : Mailbox.DefaultClassForName(Path.GetFileName(Directory)));
                if (root.Attribute("WellKnownName") == null && Parent != null && Parent.Parent == null && !Mailbox.IsPublicFolders)
                {
                    var wk = Mailbox.WellKnownForName(Path.GetFileName(Directory));
                    if (wk != null)
                        root.SetAttributeValue("WellKnownName", wk);
                }
                if (root.Attribute("ChangeNumber") == null)
                    root.SetAttributeValue("ChangeNumber", 0);
                MailboxStore.Store.Write(doc, file);
            }
        }

        public void Refresh()
        {
            doc = XDocument.Load(file);
        }

        /// <summary>Writes display name and class; a new display name renames the directory.</summary>
        public void Save()
        {
            using (Mailbox.Store.Lock())
            {
                var onDisk = XDocument.Load(file);
                foreach (var name in new[] { "DisplayName", "Class", "WellKnownName" })
                    onDisk.Root.SetAttributeValue(name, (string)root.Attribute(name));
                MailboxStore.Store.Write(onDisk, file);
                doc = onDisk;
                if (Parent != null && root.Attribute("DisplayName") != null && DisplayName != Path.GetFileName(Directory))
                {
                    var target = Path.Combine(Path.GetDirectoryName(Directory), safeName(DisplayName));
                    if (!System.IO.Directory.Exists(target))
                    {
                        System.IO.Directory.Move(Directory, target);
                        Directory = target;
                    }
                }
            }
        }

        public IEnumerable<StoreFolder> Folders
        {
            get
            {
                return System.IO.Directory.GetDirectories(Directory)
                    .Where(d => !Path.GetFileName(d).StartsWith("."))
                    .OrderBy(d => d, StringComparer.OrdinalIgnoreCase)
                    .Select(d => new StoreFolder(Mailbox, this, d)).ToList();
            }
        }

        public IEnumerable<StoreFolder> AllFolders()
        {
            yield return this;
            foreach (var f in Folders)
                foreach (var s in f.AllFolders())
                    yield return s;
        }

        public StoreFolder CreateFolder(string displayName, string folderClass)
        {
            var dir = Path.Combine(Directory, safeName(displayName));
            if (System.IO.Directory.Exists(dir))
                throw new IOException("A folder named '" + displayName + "' exists already.");
            System.IO.Directory.CreateDirectory(dir);
            var doc = new XDocument(new XElement("Folder", new XAttribute("Id", Store.NewId()), new XAttribute("Class", folderClass ?? "IPF.Note"),
                new XAttribute("DisplayName", displayName), new XAttribute("ChangeNumber", 0)));
            MailboxStore.Store.Write(doc, Path.Combine(dir, "folder.xml"));
            return new StoreFolder(Mailbox, this, dir);
        }

        private static string safeName(string name)
        {
            foreach (var c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            return name;
        }

        public IEnumerable<StoreItem> Items
        {
            get
            {
                return System.IO.Directory.GetFiles(Directory, "*.xml")
                    .Where(f => !string.Equals(Path.GetFileName(f), "folder.xml", StringComparison.OrdinalIgnoreCase))
                    .Select(f => StoreItem.Load(this, f)).Where(i => i != null).ToList();
            }
        }

        public StoreItem GetItem(string id)
        {
            if (string.IsNullOrEmpty(id) || id.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return null;
            var path = Path.Combine(Directory, id + ".xml");
            if (File.Exists(path))
                return StoreItem.Load(this, path);
            return null;
        }

        /// <summary>A new item of this folder; it is written on Save.</summary>
        public StoreItem NewItem(string itemClass)
        {
            return new StoreItem(this, itemClass);
        }

        public IEnumerable<Tombstone> Tombstones
        {
            get
            {
                return root.Elements("Tombstone").Select(e => new Tombstone
                {
                    Id = (string)e.Attribute("Id"),
                    ChangeNumber = (long)e.Attribute("ChangeNumber"),
                    Deleted = ((DateTime?)e.Attribute("Deleted") ?? DateTime.MinValue).ToUniversalTime()
                }).ToList();
            }
        }

        // Called under the store lock: raises the change number on disk, adds a tombstone if asked.
        internal long NextChangeNumber(string tombstoneId)
        {
            doc = XDocument.Load(file);
            var n = ChangeNumber + 1;
            root.SetAttributeValue("ChangeNumber", n);
            if (tombstoneId != null)
            {
                root.Elements("Tombstone").Where(e => (string)e.Attribute("Id") == tombstoneId).Remove();
                root.Add(new XElement("Tombstone", new XAttribute("Id", tombstoneId), new XAttribute("ChangeNumber", n), new XAttribute("Deleted", DateTime.UtcNow)));
            }
            MailboxStore.Store.Write(doc, file);
            return n;
        }

        public override string ToString()
        {
            return Mailbox.Address + "/" + FolderPath;
        }
    }
}
