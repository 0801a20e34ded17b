// Mailbox store on disk: the stand-in for the Exchange server / Outlook message store that the
// EWS Managed API stand-in (Microsoft.Exchange.WebServices) and the Redemption stand-in work on.
//
// ON DISK
//   <root>/                            root: env var OUTLOOKSYNCDB_MAILSTORE, else
//                                      %LOCALAPPDATA%/OutlookSyncDb/MailStore (Store.Open(null))
//   <root>/<smtp address>/             one mailbox; the folder itself is "Top of Information Store"
//       mailbox.xml                    <Mailbox DisplayName=".."><Category Name=".." Color="7" ShortcutKey="0"/>..</Mailbox>
//       folder.xml                     <Folder Id=".." Class=".." ChangeNumber="n" WellKnownName=".." DisplayName="..">
//                                        <Tombstone Id=".." ChangeNumber="n" Deleted="utc"/>..</Folder>
//       Contacts/ Calendar/ Tasks/ Notes/ Journal/ Inbox/ Drafts/ Sent Items/ Deleted Items/ Outbox/
//                                      default folders (made on first use, class from the name);
//                                      every folder directory may hold sub-folder directories
//       <folder>/<item id>.xml         one item (see StoreItem.cs for the format)
//   <root>/Public Folders/             the public folder tree, opened like a mailbox (Store.PublicFolders)
//   A folder or item file written by hand may leave out Id, ChangeKey and change numbers: they are
//   filled in (and written back) on first read. A folder's Id is kept in its folder.xml.
//
// API (namespace MailboxStore)
//   Store.Open(root or null)     .Root .Mailboxes .GetMailbox(address, create) .PublicFolders
//                                .FindFolder(id) .FindItem(id)
//   Mailbox                      .Address .DisplayName .Root (StoreFolder) .GetDefaultFolder("Contacts"|
//                                "Calendar"|"Tasks"|"Notes"|"Journal"|"Inbox"|"Drafts"|"SentItems"|
//                                "DeletedItems"|"Outbox"|"Root") .Categories (list) .SaveCategories()
//   StoreFolder                  .Id .DisplayName .FolderClass .WellKnownName .ChangeNumber .Parent
//                                .Mailbox .Folders .CreateFolder(name, class) .Save() (rename/class)
//                                .Items .GetItem(id) .NewItem(class) .Tombstones
//   StoreItem                    .Id .ItemClass .ChangeKey .ChangeNumber .CreatedChangeNumber
//                                .ReadChangeNumber .Created .LastModified .IsNew .Folder
//                                [name] get/set (null removes) .Properties .Attachments .Exceptions
//                                .DeletedOccurrences .Save() .Delete() .MoveTo(folder) .Reload()
//   Each Save raises the folder's ChangeNumber by one and gives the item that number and a new
//   ChangeKey; a change of "UnRead" alone sets ReadChangeNumber only (a read-flag change). Delete
//   removes the file and leaves a tombstone with a new change number. Recurrence.Expand gives the
//   occurrences of a recurring item. StoreWatcher polls folders and raises Changed events.
//
// PROPERTY NAMES (neutral; mostly the Outlook object-model names; values typed as in StoreValue)
//   all items   Subject, Body (plain text), HtmlBody (when the body is HTML; Body then holds its text),
//               Categories (StringArray), Importance (Int 0 low, 1 normal, 2 high), Sensitivity (Int 0
//               normal, 1 personal, 2 private, 3 confidential), UnRead (Bool), ReminderSet (Bool),
//               ReminderTime (DateTime), ReminderMinutesBeforeStart (Int), Submitted (Bool), SentOn,
//               ReceivedTime (DateTime), SenderName, SenderEmailAddress, SenderEmailType,
//               SentOnBehalfOfName, SentOnBehalfOfEmailAddress, SentOnBehalfOfEmailType,
//               ToRecipients, CcRecipients, BccRecipients (StringArray of "Name <address>" or "address")
//   contact     FirstName, LastName, MiddleName, FullName, FileAs, FileAsMapping (Int), Initials, NickName,
//               Title, Suffix, CompanyName, Department, JobTitle, OfficeLocation, Profession,
//               AssistantName, Spouse, Children, Companies (StringArray), Birthday, Anniversary (DateTime),
//               Email1Address, Email1DisplayName, Email1AddressType (also 2, 3), AssistantTelephoneNumber,
//               BusinessTelephoneNumber, Business2TelephoneNumber, BusinessFaxNumber,
//               CallbackTelephoneNumber, CarTelephoneNumber, CompanyMainTelephoneNumber,
//               HomeTelephoneNumber, Home2TelephoneNumber, HomeFaxNumber, ISDNNumber,
//               MobileTelephoneNumber, OtherFaxNumber, OtherTelephoneNumber, PagerNumber,
//               PrimaryTelephoneNumber, RadioTelephoneNumber, TelexNumber, TTYTDDTelephoneNumber,
//               {Business|Home|Other}Address{Street|City|State|PostalCode|Country}, SelectedMailingAddress
//               (Int 0 none, 1 home, 2 business, 3 other), BusinessHomePage, CustomerID, ... (see
//               PropertyAliases); the picture is an attachment with IsContactPhoto="true"
//   dist. list  DLName, Members (StringArray)
//   appointment Start, End (DateTime, UTC; a value without zone is a wall time in StartTimeZone),
//               StartTimeZone, EndTimeZone (time zone ids), Location, AllDayEvent (Bool), BusyStatus
//               (Int 0 free, 1 tentative, 2 busy, 3 oof, 4 elsewhere), Organizer (name),
//               OrganizerEmailAddress, RequiredAttendees, OptionalAttendees, Resources (StringArray as
//               recipients), IsOnlineMeeting, ResponseRequested (Bool), MeetingWorkspaceURL,
//               ResponseStatus (Int 0 none, 1 organizer, 2 tentative, 3 accepted, 4 declined, 5 not
//               responded), GlobalAppointmentID (Binary);
//               recurrence: RecurrenceType (Int 0 daily, 1 weekly, 2 monthly, 3 month-nth, 5 yearly,
//               6 year-nth), RecurrenceInterval (days/weeks/months; years for 5 and 6),
//               RecurrenceDayOfWeekMask (Int, Sunday=1, Monday=2, Tuesday=4 ...), RecurrenceDayOfMonth,
//               RecurrenceMonthOfYear, RecurrenceInstance (1-4, 5 = last), RecurrencePatternStart,
//               RecurrencePatternEnd (DateTime, dates), RecurrenceOccurrences (Int), RecurrenceNoEndDate
//               (Bool); modified occurrences are <Exception> elements (their differing properties),
//               deleted ones <DeletedOccurrence> elements, both by 1-based index
//   task        StartDate, DueDate, DateCompleted (DateTime), Complete, TeamTask (Bool), PercentComplete
//               (Double), Status (Int 0 not started, 1 in progress, 2 complete, 3 waiting, 4 deferred),
//               Owner, Delegator, DelegationState (Int), ActualWork, TotalWork (Int, minutes),
//               ContactNames (StringArray), Mileage, BillingInformation
//   note        Color, Height, Width, Left, Top (Int)
//   journal     Type, Start, End, Duration (Int), ContactNames (StringArray), DocPosted, DocPrinted, ...
//   extended    "Tag:0x3A4A" (by tag), "{guid}:0x8005" (property set + id), "{guid}:Name" (set + name),
//               guid upper case "D" form (Store.PropertyName); PropertyAliases.Resolve maps the MAPI
//               properties that have a neutral name above (0x3A4A -> CustomerID, ...) to that name
//   categories  mailbox.xml <Category Name Color ShortcutKey>; Color as Outlook's category colour
//               numbers (0 none, 1 red, 2 orange, ... 25)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace MailboxStore
{
    public sealed class Store
    {
        public const string RootVariable = "OUTLOOKSYNCDB_MAILSTORE";
        public const string PublicFoldersName = "Public Folders";

        public static readonly Guid PublicStrings = new Guid("00020329-0000-0000-C000-000000000046");

        private Store(string root)
        {
            Root = Path.GetFullPath(root);
            Directory.CreateDirectory(Root);
        }

        public string Root { get; }

        /// <summary>The store root: the given folder, else the environment variable, else the user's local application data.</summary>
        public static string DefaultRoot
        {
            get
            {
                var env = Environment.GetEnvironmentVariable(RootVariable);
                if (!string.IsNullOrWhiteSpace(env))
                    return env;
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "OutlookSyncDb", "MailStore");
            }
        }

        public static Store Open(string root = null)
        {
            return new Store(string.IsNullOrWhiteSpace(root) ? DefaultRoot : root);
        }

        public IEnumerable<Mailbox> Mailboxes
        {
            get
            {
                return Directory.GetDirectories(Root)
                    .Where(d => !string.Equals(Path.GetFileName(d), PublicFoldersName, StringComparison.OrdinalIgnoreCase) && !Path.GetFileName(d).StartsWith("."))
                    .Select(d => new Mailbox(this, d));
            }
        }

        /// <summary>The mailbox of an SMTP address (case-insensitive); null when unknown and not to be created.</summary>
        public Mailbox GetMailbox(string address, bool create = false)
        {
            if (string.IsNullOrWhiteSpace(address))
                return null;
            address = address.Trim();
            if (address.StartsWith("smtp:", StringComparison.OrdinalIgnoreCase))
                address = address.Substring(5);
            var dir = Directory.GetDirectories(Root).FirstOrDefault(d => string.Equals(Path.GetFileName(d), address, StringComparison.OrdinalIgnoreCase));
            if (dir == null)
            {
                if (!create || address.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                    return null;
                dir = Path.Combine(Root, address);
                Directory.CreateDirectory(dir);
            }
            return new Mailbox(this, dir);
        }

        public Mailbox PublicFolders
        {
            get
            {
                var dir = Path.Combine(Root, PublicFoldersName);
                Directory.CreateDirectory(dir);
                return new Mailbox(this, dir);
            }
        }

        private IEnumerable<Mailbox> allMailboxes()
        {
            return Mailboxes.Concat(new[] { PublicFolders });
        }

        public StoreFolder FindFolder(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;
            foreach (var mailbox in allMailboxes())
            {
                var found = mailbox.Root.AllFolders().FirstOrDefault(f => f.Id == id);
                if (found != null)
                    return found;
            }
            return null;
        }

        public StoreItem FindItem(string id)
        {
            if (string.IsNullOrEmpty(id) || id.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return null;
            foreach (var mailbox in allMailboxes())
            {
                foreach (var folder in mailbox.Root.AllFolders())
                {
                    var item = folder.GetItem(id);
                    if (item != null)
                        return item;
                }
            }
            return null;
        }

        /// <summary>Name of an extended property: by tag, or by property set and id or name.</summary>
        public static string PropertyName(int tag)
        {
            return "Tag:0x" + ((uint)tag).ToString("X4");
        }

        public static string PropertyName(Guid propertySet, int id)
        {
            return "{" + propertySet.ToString("D").ToUpperInvariant() + "}:0x" + id.ToString("X4");
        }

        public static string PropertyName(Guid propertySet, string name)
        {
            return "{" + propertySet.ToString("D").ToUpperInvariant() + "}:" + name;
        }

        /// <summary>Writes a file whole (a temporary file, then replaced), so a reader never sees half of it.</summary>
        public static void Write(XDocument doc, string path)
        {
            var temp = path + ".tmp";
            doc.Save(temp);
            if (File.Exists(path))
                File.Replace(temp, path, null);
            else
                File.Move(temp, path);
        }

        public static string NewId()
        {
            return Guid.NewGuid().ToString("N").ToUpperInvariant();
        }

        [ThreadStatic]
        private static int lockDepth;

        // One lock for all writers of a store, across processes: a lock file in the root (re-entrant per thread).
        internal IDisposable Lock()
        {
            if (lockDepth > 0)
                return new Held(null);
            var path = Path.Combine(Root, ".lock");
            for (int i = 0; ; i++)
            {
                FileStream fs = null;
                try
                {
                    fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                    fs.Lock(0, 1);
                    return new Held(fs);
                }
                catch (IOException)
                {
                    fs?.Dispose();
                    if (i > 200)
                        throw;
                    Thread.Sleep(50);
                }
            }
        }

        private sealed class Held : IDisposable
        {
            private FileStream stream;
            private bool done;

            public Held(FileStream stream)
            {
                this.stream = stream;
                lockDepth++;
            }

            public void Dispose()
            {
                if (done)
                    return;
                done = true;
                lockDepth--;
                stream?.Dispose();
                stream = null;
            }
        }
    }

    public sealed class Category
    {
        public string Name { get; set; }
        public int Color { get; set; }
        public int ShortcutKey { get; set; }
    }

    public sealed class Mailbox
    {
        private static readonly string[][] defaultFolders =
        {
            new[] { "Contacts", "Contacts", "IPF.Contact" },
            new[] { "Calendar", "Calendar", "IPF.Appointment" },
            new[] { "Tasks", "Tasks", "IPF.Task" },
            new[] { "Notes", "Notes", "IPF.StickyNote" },
            new[] { "Journal", "Journal", "IPF.Journal" },
            new[] { "Inbox", "Inbox", "IPF.Note" },
            new[] { "Drafts", "Drafts", "IPF.Note" },
            new[] { "SentItems", "Sent Items", "IPF.Note" },
            new[] { "DeletedItems", "Deleted Items", "IPF.Note" },
            new[] { "Outbox", "Outbox", "IPF.Note" },
        };

        private List<Category> categories;

        internal Mailbox(Store store, string directory)
        {
            Store = store;
            Directory = directory;
            Address = System.IO.Path.GetFileName(directory);
        }

        public Store Store { get; }
        public string Directory { get; }
        public string Address { get; }
        public bool IsPublicFolders => string.Equals(Address, Store.PublicFoldersName, StringComparison.OrdinalIgnoreCase);

        public string DisplayName
        {
            get
            {
                var file = System.IO.Path.Combine(Directory, "mailbox.xml");
                if (File.Exists(file))
                {
                    var name = (string)System.Xml.Linq.XDocument.Load(file).Root.Attribute("DisplayName");
                    if (!string.IsNullOrEmpty(name))
                        return name;
                }
                return Address;
            }
        }

        public StoreFolder Root => new StoreFolder(this, null, Directory);

        /// <summary>A default folder by its well-known name; made on first use.</summary>
        public StoreFolder GetDefaultFolder(string wellKnownName)
        {
            if (string.Equals(wellKnownName, "Root", StringComparison.OrdinalIgnoreCase) || string.Equals(wellKnownName, "MsgFolderRoot", StringComparison.OrdinalIgnoreCase)
                || string.Equals(wellKnownName, "PublicFoldersRoot", StringComparison.OrdinalIgnoreCase))
                return Root;
            var root = Root;
            var found = root.Folders.FirstOrDefault(f => string.Equals(f.WellKnownName, wellKnownName, StringComparison.OrdinalIgnoreCase));
            if (found != null)
                return found;
            var def = defaultFolders.FirstOrDefault(d => string.Equals(d[0], wellKnownName, StringComparison.OrdinalIgnoreCase));
            if (def == null)
                return null;
            found = root.Folders.FirstOrDefault(f => string.Equals(f.DisplayName, def[1], StringComparison.OrdinalIgnoreCase));
            if (found == null)
                found = root.CreateFolder(def[1], def[2]);
            found.WellKnownName = def[0];
            found.Save();
            return found;
        }

        internal static string DefaultClassForName(string directoryName)
        {
            var def = defaultFolders.FirstOrDefault(d => string.Equals(d[1], directoryName, StringComparison.OrdinalIgnoreCase));
            return def != null ? def[2] : "IPF.Note";
        }

        internal static string WellKnownForName(string directoryName)
        {
            return defaultFolders.FirstOrDefault(d => string.Equals(d[1], directoryName, StringComparison.OrdinalIgnoreCase))?[0];
        }

        public List<Category> Categories
        {
            get
            {
                if (categories == null)
                {
                    categories = new List<Category>();
                    var file = System.IO.Path.Combine(Directory, "mailbox.xml");
                    if (File.Exists(file))
                    {
                        foreach (var e in System.Xml.Linq.XDocument.Load(file).Root.Elements("Category"))
                            categories.Add(new Category { Name = (string)e.Attribute("Name"), Color = (int?)e.Attribute("Color") ?? 0, ShortcutKey = (int?)e.Attribute("ShortcutKey") ?? 0 });
                    }
                }
                return categories;
            }
        }

        public void SaveCategories()
        {
            using (Store.Lock())
            {
                var file = System.IO.Path.Combine(Directory, "mailbox.xml");
                var doc = File.Exists(file) ? System.Xml.Linq.XDocument.Load(file) : new System.Xml.Linq.XDocument(new System.Xml.Linq.XElement("Mailbox"));
                doc.Root.Elements("Category").Remove();
                foreach (var c in Categories)
                    doc.Root.Add(new System.Xml.Linq.XElement("Category", new System.Xml.Linq.XAttribute("Name", c.Name ?? ""),
                        new System.Xml.Linq.XAttribute("Color", c.Color), new System.Xml.Linq.XAttribute("ShortcutKey", c.ShortcutKey)));
                Store.Write(doc, file);
            }
        }
    }
}
