// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): ServiceObject, Item and the
// item types. An item is a copy of a store item (MailboxStore.StoreItem): Bind/Load read it, Save/Update
// write it back (new change key, higher folder change number), Delete leaves a tombstone. Occurrences
// of a recurring appointment have ids "<master id>_OCC<index>"; saving one writes an exception into its
// master, deleting one a deleted occurrence.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MailboxStore;

namespace Microsoft.Exchange.WebServices.Data
{
    /// <summary>
    /// Each item keeps its raw values in a name-keyed dictionary, and the StringList, recipient and
    /// attendee collections it hands out are cached and turned back into arrays only when read
    /// through Raw or written by flush, so edits to them take effect. Bind finds the store item,
    /// picks the subclass from its item class and reads it, and ids of occurrences go to
    /// Appointment. Save writes into a new store item in the resolved folder, while Update first
    /// compares change keys; both then re-read the store item so the id, change key and dates stay
    /// current.
    /// </summary>
    public enum Importance { Low, Normal, High }
    public enum Sensitivity { Normal, Personal, Private, Confidential }
    public enum LegacyFreeBusyStatus { Free, Tentative, Busy, OOF, WorkingElsewhere, NoData }
    public enum MeetingResponseType { Unknown, Organizer, Tentative, Accept, Decline, NoResponseReceived }
    public enum AppointmentType { Single, Occurrence, Exception, RecurringMaster }
    public enum PhysicalAddressIndex { None, Home, Business, Other }
    public enum TaskStatus { NotStarted, InProgress, Completed, WaitingOnOthers, Deferred }
    public enum TaskDelegationState { NoMatch, OwnNew, Owned, Accepted, Declined, Max }
    public enum DeleteMode { HardDelete, SoftDelete, MoveToDeletedItems }
    public enum SendCancellationsMode { SendToNone, SendOnlyToAll, SendToAllAndSaveCopy }
    public enum AffectedTaskOccurrence { AllOccurrences }
    public enum ConflictResolutionMode { NeverOverwrite, AutoResolve, AlwaysOverwrite }
    public enum SendInvitationsMode { SendToNone, SendOnlyToAll, SendToAllAndSaveCopy }
    public enum SendInvitationsOrCancellationsMode { SendToNone, SendOnlyToAll, SendOnlyToChanged, SendToAllAndSaveCopy }

    public enum FileAsMapping
    {
        None, LastCommaFirst, FirstSpaceLast, Company, LastCommaFirstCompany, CompanyLastFirst, LastFirst, LastFirstCompany,
        CompanyLastCommaFirst, LastFirstSuffix, LastSpaceFirstCompany, CompanyLastSpaceFirst, LastSpaceFirst, DisplayName,
        FirstName, LastFirstMiddleSuffix, LastName, Empty
    }

    public abstract class ServiceObject
    {
        internal ServiceObject(ExchangeService service)
        {
            Service = service ?? throw new ArgumentNullException(nameof(service));
        }

        public ExchangeService Service { get; private set; }
        public abstract bool IsNew { get; }

        internal abstract object Raw(string name);
        internal abstract void SetRaw(string name, object value);

        internal virtual object RawExtended(ExtendedPropertyDefinition definition)
        {
            return Raw(definition.StoreName);
        }

        /// <summary>A store date (UTC, or a wall time without zone) as the client sees it: in the service's time zone.</summary>
        internal object ClientDate(object raw)
        {
            if (!(raw is DateTime d))
                return raw is string s ? ClientDate(StoreValue.ParseDate(s)) : null;
            if (d.Kind != DateTimeKind.Utc)
                return d;
            return TimeZoneInfo.ConvertTimeFromUtc(d, Service.TimeZone);
        }

        internal DateTime StoreDate(DateTime value)
        {
            if (value.Kind == DateTimeKind.Utc)
                return value;
            if (value.Kind == DateTimeKind.Local)
                return value.ToUniversalTime();
            return TimeZoneInfo.ConvertTimeToUtc(value, Service.TimeZone);
        }

        public bool TryGetProperty(PropertyDefinitionBase propertyDefinition, out object propertyValue)
        {
            try
            {
                propertyValue = propertyDefinition.Get(this);
            }
            catch (ServiceObjectPropertyException)
            {
                propertyValue = null;
            }
            return propertyValue != null;
        }

        public bool TryGetProperty<T>(PropertyDefinitionBase propertyDefinition, out T propertyValue)
        {
            object value;
            if (TryGetProperty(propertyDefinition, out value))
            {
                var converted = value is T t ? t : (T)PropertyDefinition.convert(value, typeof(T));
                propertyValue = converted;
                return true;
            }
            propertyValue = default(T);
            return false;
        }

        // Typed access for the properties of the item classes.
        internal T get<T>(PropertyDefinitionBase definition)
        {
            var value = definition.Get(this);
            if (value == null)
            {
                if (typeof(T) == typeof(DateTime))
                    throw new ServiceObjectPropertyException("This property was requested, but it wasn't returned by the server.", definition);
                return default(T);
            }
            return value is T t ? t : (T)PropertyDefinition.convert(value, typeof(T));
        }

        internal void set(PropertyDefinitionBase definition, object value)
        {
            definition.Set(this, value);
        }

        public abstract void Load();
        public abstract void Load(PropertySet propertySet);
    }

    public class Item : ServiceObject
    {
        internal Dictionary<string, object> props = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Func<object>> pending = new Dictionary<string, Func<object>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, object> complex = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        internal string storeId;
        internal string changeKey;
        internal string folderStoreId;
        internal DateTime? created, modified;
        internal AttachmentCollection attachments;
        internal BodyType? requestedBodyType;
        internal string itemClass;

        // occurrence of a recurring master
        internal string masterId;
        internal int occurrenceIndex;
        internal DateTime originalStartUtc;
        internal bool isException;

        // a recurring master
        internal List<StoreException> exceptions = new List<StoreException>();
        internal List<DeletedOccurrence> deletedOccurrences = new List<DeletedOccurrence>();
        internal bool recurrenceChanged;

        public Item(ExchangeService service)
            : base(service)
        {
            attachments = new AttachmentCollection(this);
        }

        internal virtual string DefaultItemClass => "IPM.Note";
        internal virtual WellKnownFolderName DefaultFolder => WellKnownFolderName.Drafts;

        public override bool IsNew => storeId == null;

        public ItemId Id => storeId == null ? null : new ItemId(storeId) { ChangeKey = changeKey };
        public FolderId ParentFolderId => folderStoreId == null ? null : new FolderId(folderStoreId);

        internal object createdOrNull => created.HasValue ? ClientDate(created.Value) : null;
        internal object modifiedOrNull => modified.HasValue ? ClientDate(modified.Value) : null;

        public string ItemClass
        {
            get { return itemClass ?? DefaultItemClass; }
            set { itemClass = value; }
        }

        public string Subject
        {
            get { return get<string>(ItemSchema.Subject); }
            set { set(ItemSchema.Subject, value); }
        }

        public MessageBody Body
        {
            get
            {
                var html = props.TryGetValue("HtmlBody", out var h) ? h as string : null;
                var text = props.TryGetValue("Body", out var t) ? t as string : null;
                if (html == null && text == null)
                    return null;
                var wanted = requestedBodyType ?? BodyType.Best;
                if (wanted == BodyType.Text || (wanted == BodyType.Best && html == null))
                    return new MessageBody(BodyType.Text, text ?? MessageBody.HtmlToText(html));
                return new MessageBody(BodyType.HTML, html ?? MessageBody.TextToHtml(text));
            }
            set
            {
                if (value == null || value.Text == null)
                {
                    props.Remove("Body");
                    props.Remove("HtmlBody");
                }
                else if (value.BodyType == BodyType.HTML)
                {
                    props["HtmlBody"] = value.Text;
                    props["Body"] = MessageBody.HtmlToText(value.Text);
                }
                else
                {
                    props["Body"] = value.Text;
                    props.Remove("HtmlBody");
                }
            }
        }

        public StringList Categories
        {
            get { return stringList("Categories"); }
            set { setStringList("Categories", value); }
        }

        public DateTime DateTimeCreated => get<DateTime>(ItemSchema.DateTimeCreated);
        public DateTime DateTimeSent => get<DateTime>(ItemSchema.DateTimeSent);
        public DateTime LastModifiedTime => get<DateTime>(ItemSchema.LastModifiedTime);
        public AttachmentCollection Attachments => attachments;
        public bool HasAttachments => attachments.Any(a => !a.IsInline);

        public Importance Importance
        {
            get { return props.ContainsKey("Importance") ? get<Importance>(ItemSchema.Importance) : Importance.Normal; }
            set { set(ItemSchema.Importance, value); }
        }

        public Sensitivity Sensitivity
        {
            get { return get<Sensitivity>(ItemSchema.Sensitivity); }
            set { set(ItemSchema.Sensitivity, value); }
        }

        public bool IsReminderSet
        {
            get { return get<bool>(ItemSchema.IsReminderSet); }
            set { set(ItemSchema.IsReminderSet, value); }
        }

        public DateTime ReminderDueBy
        {
            get { return get<DateTime>(ItemSchema.ReminderDueBy); }
            set { set(ItemSchema.ReminderDueBy, value); }
        }

        public int ReminderMinutesBeforeStart
        {
            get { return get<int>(ItemSchema.ReminderMinutesBeforeStart); }
            set { set(ItemSchema.ReminderMinutesBeforeStart, value); }
        }

        public bool IsSubmitted => get<bool>(ItemSchema.IsSubmitted);

        /// <summary>
        /// Here Size is computed on each read as the UTF-8 byte count of all property values joined
        /// together (byte arrays as Base64, string arrays joined with ';') plus the sizes of file
        /// attachments, whereas in EWS it is a read-only value reported by the server.
        /// </summary>
        public int Size
        {
            get
            {
                return Encoding.UTF8.GetByteCount(string.Concat(props.Values.Select(v => v is byte[] b ? Convert.ToBase64String(b) : v is string[] a ? string.Join(";", a) : Convert.ToString(v))))
                    + attachments.Sum(a => a is FileAttachment f ? f.Size : 0);
            }
        }

        public string DisplayTo => string.Join("; ", recipients("ToRecipients").Select(r => r.Name ?? r.Address));
        public string DisplayCc => string.Join("; ", recipients("CcRecipients").Select(r => r.Name ?? r.Address));

        /// <summary>
        /// Only a Subject line, a To line when recipients are stored, and a plain-text UTF-8 body
        /// are built here, whereas EWS returns the item's full MIME content from the server.
        /// </summary>
        public MimeContent MimeContent
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append("Subject: ").Append(Subject).Append("\r\n");
                if (props.ContainsKey("ToRecipients"))
                    sb.Append("To: ").Append(string.Join(", ", recipients("ToRecipients").Select(r => r.ToString()))).Append("\r\n");
                sb.Append("Content-Type: text/plain; charset=utf-8\r\n\r\n").Append(Body?.Text ?? "");
                return new MimeContent("UTF-8", Encoding.UTF8.GetBytes(sb.ToString()));
            }
        }

        // The program also passes schema properties here (as PropertyDefinitionBase): they are set / cleared the same way.
        public void SetExtendedProperty(PropertyDefinitionBase extendedPropertyDefinition, object value)
        {
            extendedPropertyDefinition.Set(this, value);
        }

        public bool RemoveExtendedProperty(PropertyDefinitionBase extendedPropertyDefinition)
        {
            var had = extendedPropertyDefinition.Get(this) != null;
            if (extendedPropertyDefinition is ExtendedPropertyDefinition e)
                props.Remove(e.StoreName);
            else
                extendedPropertyDefinition.Set(this, null);
            return had;
        }

        internal override object Raw(string name)
        {
            if (pending.TryGetValue(name, out var flush))
                return flush();
            return props.TryGetValue(name, out var v) ? v : null;
        }

        internal override void SetRaw(string name, object value)
        {
            pending.Remove(name);
            complex.Remove(name);
            if (value == null)
                props.Remove(name);
            else
                props[name] = value;
        }

        internal override object RawExtended(ExtendedPropertyDefinition definition)
        {
            if (definition.Tag.HasValue)
            {
                switch (definition.Tag.Value)
                {
                    case 0x0FFF: // entry id
                    case 0x65E0: // source key
                    case 0x0FF9: // record key
                        return storeId == null ? null : ItemId.ToBytes(storeId);
                    case 0x3007:
                        return created;
                    case 0x3008:
                        return modified;
                    case 0x001A:
                        return ItemClass;
                    case 0x0037:
                        return Raw("Subject");
                    case 0x0E08:
                        return Size;
                }
            }
            return base.RawExtended(definition);
        }

        // A collection property kept as a string array in the store; changes are written on save.
        internal StringList stringList(string name)
        {
            if (complex.TryGetValue(name, out var c) && c is StringList cached)
                return cached;
            var raw = props.TryGetValue(name, out var v) ? v : null;
            var list = new StringList(raw is string[] a ? a : raw is string s ? s.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()) : Enumerable.Empty<string>());
            keep(name, list, () => list.Count == 0 ? null : list.ToArray());
            return list;
        }

        internal void setStringList(string name, StringList value)
        {
            SetRaw(name, null);
            if (value != null)
                keep(name, value, () => value.Count == 0 ? null : value.ToArray());
        }

        internal EmailAddressCollection recipients(string name)
        {
            if (complex.TryGetValue(name, out var c) && c is EmailAddressCollection cached)
                return cached;
            var list = new EmailAddressCollection(Raw(name) as string[]);
            keep(name, list, () => list.Count == 0 ? null : list.Select(e => e.ToString()).ToArray());
            return list;
        }

        internal AttendeeCollection attendees(string name)
        {
            if (complex.TryGetValue(name, out var c) && c is AttendeeCollection cached)
                return cached;
            var list = new AttendeeCollection(Raw(name) as string[]);
            keep(name, list, () => list.Count == 0 ? null : list.Select(e => e.ToString()).ToArray());
            return list;
        }

        private void keep(string name, object value, Func<object> toStore)
        {
            complex[name] = value;
            pending[name] = toStore;
        }

        internal EmailAddress address(string prefix)
        {
            var name = prefix == "Organizer" ? Raw("Organizer") as string : Raw(prefix + "Name") as string;
            var addr = Raw(prefix + "EmailAddress") as string;
            if (name == null && addr == null)
                return null;
            return new EmailAddress(name, addr, Raw(prefix + "EmailType") as string ?? "SMTP");
        }

        internal void setAddress(string prefix, EmailAddress value)
        {
            SetRaw(prefix == "Organizer" ? "Organizer" : prefix + "Name", value?.Name);
            SetRaw(prefix + "EmailAddress", value?.Address);
            SetRaw(prefix + "EmailType", value?.Address == null ? null : value.RoutingType ?? "SMTP");
        }

        private void flush()
        {
            foreach (var p in pending.ToList())
            {
                var v = p.Value();
                if (v == null)
                    props.Remove(p.Key);
                else
                    props[p.Key] = v;
            }
        }

        // ---- reading from and writing to the store ----

        internal static Item FromStore(ExchangeService service, StoreItem storeItem, PropertySet propertySet)
        {
            var item = Create(service, storeItem.ItemClass);
            item.read(storeItem);
            item.requestedBodyType = propertySet?.RequestedBodyType;
            return item;
        }

        internal static Item Create(ExchangeService service, string itemClass)
        {
            var cls = itemClass ?? "";
            Item item;
            if (cls.StartsWith("IPM.Appointment", StringComparison.OrdinalIgnoreCase))
                item = new Appointment(service);
            else if (cls.StartsWith("IPM.Contact", StringComparison.OrdinalIgnoreCase))
                item = new Contact(service);
            else if (cls.StartsWith("IPM.DistList", StringComparison.OrdinalIgnoreCase))
                item = new ContactGroup(service);
            else if (cls.StartsWith("IPM.Task", StringComparison.OrdinalIgnoreCase))
                item = new Task(service);
            else if (cls.StartsWith("IPM.Post", StringComparison.OrdinalIgnoreCase))
                item = new PostItem(service);
            else
                item = new EmailMessage(service);
            return item;
        }

        internal virtual void read(StoreItem storeItem)
        {
            props = new Dictionary<string, object>(storeItem.Properties, StringComparer.OrdinalIgnoreCase);
            pending.Clear();
            complex.Clear();
            storeId = storeItem.Id;
            changeKey = storeItem.ChangeKey;
            folderStoreId = storeItem.Folder.Id;
            itemClass = storeItem.ItemClass;
            created = storeItem.Created;
            modified = storeItem.LastModified;
            attachments = new AttachmentCollection(this, storeItem.Attachments);
            exceptions = storeItem.Exceptions.ToList();
            deletedOccurrences = storeItem.DeletedOccurrences.ToList();
            recurrenceChanged = false;
            masterId = null;
        }

        internal virtual void write(StoreItem storeItem)
        {
            flush();
            storeItem.ItemClass = ItemClass;
            storeItem.Properties.Clear();
            foreach (var p in props)
                storeItem.Properties[p.Key] = p.Value;
            storeItem.Attachments.Clear();
            storeItem.Attachments.AddRange(attachments.ToStore());
            if (recurrenceChanged || !MailboxStore.Recurrence.IsRecurring(storeItem))
            {
                storeItem.Exceptions.Clear();
                storeItem.DeletedOccurrences.Clear();
            }
        }

        internal static StoreItem FindStoreItem(ExchangeService service, string id)
        {
            var found = service.Store.FindItem(id);
            if (found == null)
                throw ExchangeService.ItemNotFound();
            return found;
        }

        public static Item Bind(ExchangeService service, ItemId id)
        {
            return Bind(service, id, PropertySet.FirstClassProperties);
        }

        public static Item Bind(ExchangeService service, ItemId id, PropertySet propertySet)
        {
            if (id == null || string.IsNullOrEmpty(id.UniqueId))
                throw new ArgumentNullException(nameof(id));
            service.trace("EwsRequest", "GetItem " + id.UniqueId);
            if (ItemId.IsOccurrenceId(id.UniqueId, out var master, out var index))
                return Appointment.BindToOccurrence(service, new ItemId(master), index, propertySet);
            return FromStore(service, FindStoreItem(service, id.UniqueId), propertySet);
        }

        public override void Load()
        {
            Load(PropertySet.FirstClassProperties);
        }

        public override void Load(PropertySet propertySet)
        {
            if (IsNew)
                throw new ServiceLocalException("This operation can't be performed because this service object doesn't have an Id.");
            var fresh = Bind(Service, Id, propertySet);
            copyFrom(fresh);
            requestedBodyType = propertySet?.RequestedBodyType;
        }

        internal void copyFrom(Item other)
        {
            props = other.props;
            pending.Clear();
            complex.Clear();
            storeId = other.storeId;
            changeKey = other.changeKey;
            folderStoreId = other.folderStoreId;
            itemClass = other.itemClass;
            created = other.created;
            modified = other.modified;
            attachments = new AttachmentCollection(this, other.attachments.ToStore());
            exceptions = other.exceptions;
            deletedOccurrences = other.deletedOccurrences;
            masterId = other.masterId;
            occurrenceIndex = other.occurrenceIndex;
            originalStartUtc = other.originalStartUtc;
            isException = other.isException;
            recurrenceChanged = false;
        }

        public void Save()
        {
            Save(new FolderId(DefaultFolder));
        }

        public void Save(WellKnownFolderName parentFolderName)
        {
            Save(new FolderId(parentFolderName));
        }

        public void Save(FolderId parentFolderId)
        {
            if (!IsNew)
                throw new ServiceLocalException("This operation can't be performed because this service object already has an ID. To update this service object, use the Update() method instead.");
            var folder = Service.ResolveFolder(parentFolderId ?? new FolderId(DefaultFolder));
            var storeItem = folder.NewItem(ItemClass);
            beforeFirstSave(folder);
            write(storeItem);
            storeItem.Save();
            Service.trace("EwsRequest", "CreateItem " + storeItem.Id);
            read(storeItem);
        }

        internal virtual void beforeFirstSave(StoreFolder folder)
        {
        }

        public void Update(ConflictResolutionMode conflictResolutionMode)
        {
            if (IsNew)
                throw new ServiceLocalException("This operation can't be performed because this service object doesn't have an Id.");
            Service.trace("EwsRequest", "UpdateItem " + storeId);
            if (masterId != null)
            {
                ((Appointment)this).updateOccurrence();
                return;
            }
            var storeItem = FindStoreItem(Service, storeId);
            if (conflictResolutionMode != ConflictResolutionMode.AlwaysOverwrite && storeItem.ChangeKey != changeKey)
                throw new ServiceResponseException(ServiceError.ErrorIrresolvableConflict, "The send or update operation could not be performed because the change key passed in the request does not match the current change key for the item.");
            write(storeItem);
            storeItem.Save();
            read(storeItem);
        }

        public void Delete(DeleteMode deleteMode)
        {
            if (IsNew)
                throw new ServiceLocalException("This operation can't be performed because this service object doesn't have an Id.");
            Service.DeleteStoreItem(storeId, deleteMode);
        }

        /// <summary>
        /// Unlike EWS, which throws ServiceLocalException when Move is called on an unsaved item,
        /// this stub has no IsNew check and passes a null id to the store lookup.
        /// </summary>
        public Item Move(FolderId destinationFolderId)
        {
            var storeItem = FindStoreItem(Service, storeId);
            storeItem.MoveTo(Service.ResolveFolder(destinationFolderId));
            return FromStore(Service, storeItem, null);
        }

        public override string ToString()
        {
            return ItemClass + " " + Subject;
        }
    }

    public class EmailMessage : Item
    {
        public EmailMessage(ExchangeService service)
            : base(service)
        {
        }

        public static new EmailMessage Bind(ExchangeService service, ItemId id)
        {
            return (EmailMessage)Item.Bind(service, id);
        }

        public static new EmailMessage Bind(ExchangeService service, ItemId id, PropertySet propertySet)
        {
            return Item.Bind(service, id, propertySet) as EmailMessage ?? throw new ServiceLocalException("The item type returned by the service isn't compatible with the requested item type.");
        }

        public bool IsRead
        {
            get { return get<bool>(EmailMessageSchema.IsRead); }
            set { set(EmailMessageSchema.IsRead, value); }
        }

        public EmailAddress Sender
        {
            get { return address("Sender"); }
            set { setAddress("Sender", value); }
        }

        public EmailAddress From
        {
            get { return address("SentOnBehalfOf"); }
            set { setAddress("SentOnBehalfOf", value); }
        }

        public EmailAddressCollection ToRecipients => recipients("ToRecipients");
        public EmailAddressCollection CcRecipients => recipients("CcRecipients");
        public EmailAddressCollection BccRecipients => recipients("BccRecipients");
    }

    public class PostItem : Item
    {
        public PostItem(ExchangeService service)
            : base(service)
        {
        }

        internal override string DefaultItemClass => "IPM.Post";

        public bool IsRead
        {
            get { return get<bool>(EmailMessageSchema.IsRead); }
            set { set(EmailMessageSchema.IsRead, value); }
        }

        public EmailAddress Sender => address("Sender");
        public EmailAddress From => address("SentOnBehalfOf");
    }

    public class ContactGroup : Item
    {
        public ContactGroup(ExchangeService service)
            : base(service)
        {
        }

        internal override string DefaultItemClass => "IPM.DistList";
        internal override WellKnownFolderName DefaultFolder => WellKnownFolderName.Contacts;

        public string DisplayName
        {
            get { return get<string>(ContactGroupSchema.DisplayName); }
            set { set(ContactGroupSchema.DisplayName, value); }
        }
    }

    public class Task : Item
    {
        public Task(ExchangeService service)
            : base(service)
        {
        }

        internal override string DefaultItemClass => "IPM.Task";
        internal override WellKnownFolderName DefaultFolder => WellKnownFolderName.Tasks;

        public static new Task Bind(ExchangeService service, ItemId id, PropertySet propertySet)
        {
            return Item.Bind(service, id, propertySet) as Task ?? throw new ServiceLocalException("The item type returned by the service isn't compatible with the requested item type.");
        }

        public int? ActualWork { get { return (int?)TaskSchema.ActualWork.Get(this); } set { set(TaskSchema.ActualWork, value); } }
        public int? TotalWork { get { return (int?)TaskSchema.TotalWork.Get(this); } set { set(TaskSchema.TotalWork, value); } }
        public bool IsComplete => get<bool>(TaskSchema.IsComplete) || Status == TaskStatus.Completed;
        public StringList Contacts { get { return stringList("ContactNames"); } set { setStringList("ContactNames", value); } }
        public DateTime? CompleteDate { get { return (DateTime?)TaskSchema.CompleteDate.Get(this); } set { set(TaskSchema.CompleteDate, value); } }
        public TaskDelegationState DelegationState => get<TaskDelegationState>(TaskSchema.DelegationState);
        public string Delegator => get<string>(TaskSchema.Delegator);
        public DateTime? DueDate { get { return (DateTime?)TaskSchema.DueDate.Get(this); } set { set(TaskSchema.DueDate, value); } }
        public DateTime? StartDate { get { return (DateTime?)TaskSchema.StartDate.Get(this); } set { set(TaskSchema.StartDate, value); } }
        public bool IsRecurring => get<bool>(TaskSchema.IsRecurring);
        public string Owner => get<string>(TaskSchema.Owner);
        public double PercentComplete { get { return get<double>(TaskSchema.PercentComplete); } set { set(TaskSchema.PercentComplete, value); } }
        public TaskStatus Status { get { return get<TaskStatus>(TaskSchema.Status); } set { set(TaskSchema.Status, value); } }
        public bool IsTeamTask => get<bool>(TaskSchema.IsTeamTask);
        public string Mileage { get { return get<string>(TaskSchema.Mileage); } set { set(TaskSchema.Mileage, value); } }
        public string BillingInformation { get { return get<string>(TaskSchema.BillingInformation); } set { set(TaskSchema.BillingInformation, value); } }
    }
}
