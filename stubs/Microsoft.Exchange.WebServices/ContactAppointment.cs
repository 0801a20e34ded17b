// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): Contact and Appointment on
// the mailbox store (neutral property names, see MailboxStore/Store.cs). Recurring masters expand
// into occurrences through MailboxStore.Recurrence.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MailboxStore;

namespace Microsoft.Exchange.WebServices.Data
{
    public class Contact : Item
    {
        public Contact(ExchangeService service)
            : base(service)
        {
        }

        internal override string DefaultItemClass => "IPM.Contact";
        internal override WellKnownFolderName DefaultFolder => WellKnownFolderName.Contacts;

        public static new Contact Bind(ExchangeService service, ItemId id, PropertySet propertySet)
        {
            return Item.Bind(service, id, propertySet) as Contact ?? throw new ServiceLocalException("The item type returned by the service isn't compatible with the requested item type.");
        }

        public static new Contact Bind(ExchangeService service, ItemId id)
        {
            return Bind(service, id, PropertySet.FirstClassProperties);
        }

        public string GivenName { get { return get<string>(ContactSchema.GivenName); } set { set(ContactSchema.GivenName, value); } }
        public string Surname { get { return get<string>(ContactSchema.Surname); } set { set(ContactSchema.Surname, value); } }
        public string MiddleName { get { return get<string>(ContactSchema.MiddleName); } set { set(ContactSchema.MiddleName, value); } }
        public string NickName { get { return get<string>(ContactSchema.NickName); } set { set(ContactSchema.NickName, value); } }
        public string Initials { get { return get<string>(ContactSchema.Initials); } set { set(ContactSchema.Initials, value); } }
        public string DisplayName { get { return get<string>(ContactSchema.DisplayName); } set { set(ContactSchema.DisplayName, value); } }
        public string FileAs { get { return get<string>(ContactSchema.FileAs); } set { set(ContactSchema.FileAs, value); } }
        public FileAsMapping FileAsMapping { get { return get<FileAsMapping>(ContactSchema.FileAsMapping); } set { set(ContactSchema.FileAsMapping, value); } }
        public string CompanyName { get { return get<string>(ContactSchema.CompanyName); } set { set(ContactSchema.CompanyName, value); } }
        public string Department { get { return get<string>(ContactSchema.Department); } set { set(ContactSchema.Department, value); } }
        public string JobTitle { get { return get<string>(ContactSchema.JobTitle); } set { set(ContactSchema.JobTitle, value); } }
        public string OfficeLocation { get { return get<string>(ContactSchema.OfficeLocation); } set { set(ContactSchema.OfficeLocation, value); } }
        public string Profession { get { return get<string>(ContactSchema.Profession); } set { set(ContactSchema.Profession, value); } }
        public string AssistantName { get { return get<string>(ContactSchema.AssistantName); } set { set(ContactSchema.AssistantName, value); } }
        public string SpouseName { get { return get<string>(ContactSchema.SpouseName); } set { set(ContactSchema.SpouseName, value); } }
        public string BusinessHomePage { get { return get<string>(ContactSchema.BusinessHomePage); } set { set(ContactSchema.BusinessHomePage, value); } }
        public StringList Children { get { return stringList("Children"); } set { setStringList("Children", value); } }
        public StringList Companies { get { return stringList("Companies"); } set { setStringList("Companies", value); } }
        public DateTime? Birthday { get { return (DateTime?)ContactSchema.Birthday.Get(this); } set { set(ContactSchema.Birthday, value); } }
        public DateTime? WeddingAnniversary { get { return (DateTime?)ContactSchema.WeddingAnniversary.Get(this); } set { set(ContactSchema.WeddingAnniversary, value); } }
        public PhysicalAddressIndex? PostalAddressIndex { get { return get<PhysicalAddressIndex?>(ContactSchema.PostalAddressIndex); } set { set(ContactSchema.PostalAddressIndex, value); } }

        public CompleteName CompleteName => new CompleteName(this);
        public PhoneNumberDictionary PhoneNumbers => new PhoneNumberDictionary(this);
        public EmailAddressDictionary EmailAddresses => new EmailAddressDictionary(this);
        public PhysicalAddressDictionary PhysicalAddresses => new PhysicalAddressDictionary(this);

        public bool HasPicture => Attachments.OfType<FileAttachment>().Any(a => a.IsContactPhoto);

        public FileAttachment GetContactPictureAttachment()
        {
            return Attachments.OfType<FileAttachment>().FirstOrDefault(a => a.IsContactPhoto);
        }

        public void SetContactPicture(byte[] content)
        {
            RemoveContactPicture();
            var att = Attachments.AddFileAttachment("ContactPicture.jpg", content);
            att.IsContactPhoto = true;
            att.ContentType = "image/jpeg";
        }

        public void SetContactPicture(string fileName)
        {
            SetContactPicture(File.ReadAllBytes(fileName));
        }

        public void RemoveContactPicture()
        {
            foreach (var a in Attachments.OfType<FileAttachment>().Where(a => a.IsContactPhoto).ToList())
                Attachments.Remove(a);
        }
    }

    public class Appointment : Item
    {
        private static readonly string[] recurrenceNames =
        {
            "RecurrenceType", "RecurrenceInterval", "RecurrenceDayOfWeekMask", "RecurrenceDayOfMonth", "RecurrenceMonthOfYear",
            "RecurrenceInstance", "RecurrencePatternStart", "RecurrencePatternEnd", "RecurrenceOccurrences", "RecurrenceNoEndDate"
        };

        public Appointment(ExchangeService service)
            : base(service)
        {
        }

        internal override string DefaultItemClass => "IPM.Appointment";
        internal override WellKnownFolderName DefaultFolder => WellKnownFolderName.Calendar;

        public static new Appointment Bind(ExchangeService service, ItemId id, PropertySet propertySet)
        {
            return Item.Bind(service, id, propertySet) as Appointment ?? throw new ServiceLocalException("The item type returned by the service isn't compatible with the requested item type.");
        }

        public static new Appointment Bind(ExchangeService service, ItemId id)
        {
            return Bind(service, id, PropertySet.FirstClassProperties);
        }

        public static Appointment BindToOccurrence(ExchangeService service, ItemId recurringMasterId, int occurrenceIndex)
        {
            return BindToOccurrence(service, recurringMasterId, occurrenceIndex, PropertySet.FirstClassProperties);
        }

        public static Appointment BindToOccurrence(ExchangeService service, ItemId recurringMasterId, int occurrenceIndex, PropertySet propertySet)
        {
            var id = recurringMasterId.UniqueId;
            if (ItemId.IsOccurrenceId(id, out var mid, out _))
                id = mid;
            var master = FindStoreItem(service, id);
            if (!MailboxStore.Recurrence.IsRecurring(master))
                throw new ServiceResponseException(ServiceError.ErrorItemNotFound, "The specified object was not found in the store.");
            var occurrence = MailboxStore.Recurrence.OccurrenceAt(master, occurrenceIndex);
            if (occurrence == null)
            {
                if (master.DeletedOccurrences.Any(d => d.Index == occurrenceIndex))
                    throw new ServiceResponseException(ServiceError.ErrorCalendarOccurrenceIsDeletedFromRecurrence, "Occurrence with this index was previously deleted from the recurrence.");
                throw new ServiceResponseException(ServiceError.ErrorCalendarOccurrenceIndexIsOutOfRecurrenceRange, "Occurrence index is out of recurrence range.");
            }
            var item = FromOccurrence(service, master, occurrence);
            item.requestedBodyType = propertySet?.RequestedBodyType;
            return item;
        }

        public static Appointment BindToRecurringMaster(ExchangeService service, ItemId occurrenceId)
        {
            return BindToRecurringMaster(service, occurrenceId, PropertySet.FirstClassProperties);
        }

        public static Appointment BindToRecurringMaster(ExchangeService service, ItemId occurrenceId, PropertySet propertySet)
        {
            var id = occurrenceId.UniqueId;
            if (ItemId.IsOccurrenceId(id, out var mid, out _))
                id = mid;
            return Bind(service, new ItemId(id), propertySet);
        }

        internal static Appointment FromOccurrence(ExchangeService service, StoreItem master, Occurrence occurrence)
        {
            var item = new Appointment(service);
            item.read(master);
            foreach (var n in recurrenceNames)
                item.props.Remove(n);
            if (occurrence.Exception != null)
                foreach (var p in occurrence.Exception.Properties)
                    item.props[p.Key] = p.Value;
            item.props["Start"] = occurrence.Start;
            item.props["End"] = occurrence.End;
            item.masterId = master.Id;
            item.occurrenceIndex = occurrence.Index;
            item.originalStartUtc = occurrence.OriginalStart;
            item.isException = occurrence.Exception != null;
            item.storeId = ItemId.OccurrenceId(master.Id, occurrence.Index);
            item.exceptions = new List<StoreException>();
            item.deletedOccurrences = new List<DeletedOccurrence>();
            return item;
        }

        // Saves this occurrence as an exception of its master: the properties that differ from the master.
        internal void updateOccurrence()
        {
            var master = FindStoreItem(Service, masterId);
            var ex = master.Exceptions.FirstOrDefault(e => e.Index == occurrenceIndex);
            if (ex == null)
            {
                ex = new StoreException { Index = occurrenceIndex, OriginalStart = originalStartUtc };
                master.Exceptions.Add(ex);
            }
            var temp = master.Folder.NewItem(master.ItemClass);
            write(temp);
            ex.Properties.Clear();
            foreach (var p in temp.Properties)
            {
                if (recurrenceNames.Contains(p.Key, StringComparer.OrdinalIgnoreCase))
                    continue;
                if (p.Key == "Start" || p.Key == "End" || !StoreValue.Same(master[p.Key], p.Value))
                    ex.Properties[p.Key] = p.Value;
            }
            foreach (var name in master.Properties.Keys.Where(k => !temp.Properties.ContainsKey(k) && !recurrenceNames.Contains(k, StringComparer.OrdinalIgnoreCase)))
                ex.Properties[name] = "";
            var next = MailboxStore.Recurrence.OccurrenceAt(master, occurrenceIndex + 1);
            var start = (DateTime)ex.Properties["Start"];
            if (next != null && start >= next.OriginalStart)
                throw new ServiceResponseException(ServiceError.ErrorOccurrenceCrossingBoundary, "Occurrence is crossing the boundary of the next occurrence.");
            master.Save();
            changeKey = master.ChangeKey;
            isException = true;
        }

        internal void deleteOccurrence()
        {
            var master = FindStoreItem(Service, masterId);
            master.Exceptions.RemoveAll(e => e.Index == occurrenceIndex);
            if (!master.DeletedOccurrences.Any(d => d.Index == occurrenceIndex))
                master.DeletedOccurrences.Add(new DeletedOccurrence { Index = occurrenceIndex, OriginalStart = originalStartUtc });
            master.Save();
        }

        internal override void beforeFirstSave(StoreFolder folder)
        {
            if (Raw("GlobalAppointmentID") == null)
                SetRaw("GlobalAppointmentID", Guid.NewGuid().ToByteArray());
            if (Raw("StartTimeZone") == null)
                SetRaw("StartTimeZone", Service.TimeZone.Id);
            if (Raw("Organizer") == null && Raw("OrganizerEmailAddress") == null)
            {
                // the mailbox owner organizes what is created in the mailbox
                var owner = folder.Mailbox;
                SetRaw("Organizer", owner.DisplayName);
                SetRaw("OrganizerEmailAddress", owner.Address);
                if (Raw("ResponseStatus") == null)
                    SetRaw("ResponseStatus", (int)MeetingResponseType.Organizer);
            }
        }

        /// <summary>
        /// In this stub the sending mode is ignored here and in the overloads below, so no
        /// invitation or cancellation is ever sent. The EWS Managed API has the server send them as
        /// the mode asks.
        /// </summary>
        public void Save(SendInvitationsMode sendInvitationsMode)
        {
            Save();
        }

        public void Save(FolderId destinationFolderId, SendInvitationsMode sendInvitationsMode)
        {
            Save(destinationFolderId);
        }

        public void Save(WellKnownFolderName destinationFolderName, SendInvitationsMode sendInvitationsMode)
        {
            Save(destinationFolderName);
        }

        public void Update(ConflictResolutionMode conflictResolutionMode, SendInvitationsOrCancellationsMode sendInvitationsOrCancellationsMode)
        {
            Update(conflictResolutionMode);
        }

        public void Delete(DeleteMode deleteMode, SendCancellationsMode sendCancellationsMode)
        {
            Delete(deleteMode);
        }

        public DateTime Start { get { return get<DateTime>(AppointmentSchema.Start); } set { set(AppointmentSchema.Start, value); } }
        public DateTime End { get { return get<DateTime>(AppointmentSchema.End); } set { set(AppointmentSchema.End, value); } }
        internal object originalStartOrNull => masterId == null ? null : ClientDate(originalStartUtc);
        public DateTime OriginalStart => get<DateTime>(AppointmentSchema.OriginalStart);

        public TimeZoneInfo StartTimeZone
        {
            get { return zone(Raw("StartTimeZone") as string); }
            set { SetRaw("StartTimeZone", value?.Id); }
        }

        public TimeZoneInfo EndTimeZone
        {
            get { return zone(Raw("EndTimeZone") as string ?? Raw("StartTimeZone") as string); }
            set { SetRaw("EndTimeZone", value?.Id); }
        }

        private TimeZoneInfo zone(string id)
        {
            if (string.IsNullOrEmpty(id))
                return Service.TimeZone;
            try
            {
                return TimeZoneInfo.FindSystemTimeZoneById(id);
            }
            catch (TimeZoneNotFoundException)
            {
                return Service.TimeZone;
            }
        }

        public bool IsAllDayEvent { get { return get<bool>(AppointmentSchema.IsAllDayEvent); } set { set(AppointmentSchema.IsAllDayEvent, value); } }
        public string Location { get { return get<string>(AppointmentSchema.Location); } set { set(AppointmentSchema.Location, value); } }
        public LegacyFreeBusyStatus LegacyFreeBusyStatus
        {
            get { return Raw("BusyStatus") == null ? LegacyFreeBusyStatus.Busy : get<LegacyFreeBusyStatus>(AppointmentSchema.LegacyFreeBusyStatus); }
            set { set(AppointmentSchema.LegacyFreeBusyStatus, value); }
        }
        public TimeSpan Duration => Raw("Start") != null && Raw("End") != null ? End - Start : TimeSpan.Zero;
        public bool IsOnlineMeeting { get { return get<bool>(AppointmentSchema.IsOnlineMeeting); } set { set(AppointmentSchema.IsOnlineMeeting, value); } }
        public string MeetingWorkspaceUrl => get<string>(AppointmentSchema.MeetingWorkspaceUrl);
        public bool? IsResponseRequested { get { return (bool?)AppointmentSchema.IsResponseRequested.Get(this); } set { set(AppointmentSchema.IsResponseRequested, value); } }
        public MeetingResponseType MyResponseType
        {
            get { return Raw("ResponseStatus") == null ? (IsMeeting ? MeetingResponseType.Unknown : MeetingResponseType.Organizer) : get<MeetingResponseType>(AppointmentSchema.MyResponseType); }
        }
        public EmailAddress Organizer => address("Organizer") ?? new EmailAddress(Service.GetMailbox(null).DisplayName, Service.GetMailbox(null).Address, "SMTP");
        public AttendeeCollection RequiredAttendees => attendees("RequiredAttendees");
        public AttendeeCollection OptionalAttendees => attendees("OptionalAttendees");
        public AttendeeCollection Resources => attendees("Resources");
        public bool IsMeeting => RequiredAttendees.Count + OptionalAttendees.Count + Resources.Count > 0;
        public bool IsRecurring => masterId != null || Raw("RecurrenceType") != null;

        public AppointmentType AppointmentType
        {
            get
            {
                if (masterId != null)
                    return isException ? AppointmentType.Exception : AppointmentType.Occurrence;
                return Raw("RecurrenceType") != null ? AppointmentType.RecurringMaster : AppointmentType.Single;
            }
        }

        public Recurrence Recurrence
        {
            get { return masterId != null ? null : Recurrence.FromStore(this); }
            set
            {
                foreach (var n in recurrenceNames)
                    props.Remove(n);
                value?.ToStore(this);
                recurrenceChanged = true;
                exceptions.Clear();
                deletedOccurrences.Clear();
            }
        }

        private StoreItem asStore()
        {
            var temp = new StoreItemView(this);
            return temp.Item;
        }

        public OccurrenceInfoCollection ModifiedOccurrences
        {
            get
            {
                if (AppointmentType != AppointmentType.RecurringMaster || exceptions.Count == 0)
                    return null;
                var master = asStore();
                return new OccurrenceInfoCollection(exceptions.OrderBy(e => e.Index).Select(e =>
                {
                    var o = MailboxStore.Recurrence.OccurrenceAt(master, e.Index);
                    var start = o?.Start ?? e.OriginalStart;
                    var end = o?.End ?? e.OriginalStart;
                    return new OccurrenceInfo(new ItemId(ItemId.OccurrenceId(storeId, e.Index)), (DateTime)ClientDate(start), (DateTime)ClientDate(end), (DateTime)ClientDate(e.OriginalStart));
                }));
            }
        }

        public DeletedOccurrenceInfoCollection DeletedOccurrences
        {
            get
            {
                if (AppointmentType != AppointmentType.RecurringMaster || deletedOccurrences.Count == 0)
                    return null;
                return new DeletedOccurrenceInfoCollection(deletedOccurrences.OrderBy(d => d.Index).Select(d => new DeletedOccurrenceInfo((DateTime)ClientDate(d.OriginalStart))));
            }
        }

        public OccurrenceInfo LastOccurrence
        {
            get
            {
                if (AppointmentType != AppointmentType.RecurringMaster)
                    return null;
                // a series without end: its last occurrence within a hundred years
                var o = MailboxStore.Recurrence.Expand(asStore(), DateTime.MinValue, DateTime.UtcNow.AddYears(100)).LastOrDefault();
                if (o == null)
                    return null;
                return new OccurrenceInfo(new ItemId(ItemId.OccurrenceId(storeId, o.Index)), (DateTime)ClientDate(o.Start), (DateTime)ClientDate(o.End), (DateTime)ClientDate(o.OriginalStart));
            }
        }

        // A detached store item with this appointment's current properties, to expand its recurrence.
        private sealed class StoreItemView
        {
            public StoreItemView(Appointment appointment)
            {
                var folder = appointment.Service.Store.FindFolder(appointment.folderStoreId) ?? appointment.Service.GetMailbox(null).GetDefaultFolder("Calendar");
                Item = folder.NewItem(appointment.ItemClass);
                appointment.write(Item);
                Item.Exceptions.AddRange(appointment.exceptions);
                Item.DeletedOccurrences.AddRange(appointment.deletedOccurrences);
            }

            public StoreItem Item { get; }
        }
    }
}
