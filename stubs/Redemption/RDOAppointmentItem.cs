// Stand-in for Redemption (RDO): RDOAppointmentItem with its recurrence pattern, RDOTaskItem,
// RDONoteItem and RDOJournalItem, items of the mailbox store kept by their Outlook field names.
// Start and End are kept in UTC (as the EWS side does) and shown in local time.
using System;
using System.Linq;
using MailboxStore;

namespace Redemption
{
    public class RDOAppointmentItem : RDOMail
    {
        internal RDOAppointmentItem(RDOSession session, StoreItem item) : base(session, item) { }

        public DateTime Start { get => D(); set => PutD(value); }
        public DateTime End { get => D(); set => PutD(value); }
        public DateTime StartInStartTimeZone { get => inZone(Start, "StartTimeZone"); set => Start = fromZone(value, "StartTimeZone"); }
        public DateTime EndInEndTimeZone { get => inZone(End, "EndTimeZone"); set => End = fromZone(value, "EndTimeZone"); }
        public DateTime StartUTC { get => Start.ToUniversalTime(); set => PutD(DateTime.SpecifyKind(value, DateTimeKind.Utc), "Start"); }
        public DateTime EndUTC { get => End.ToUniversalTime(); set => PutD(DateTime.SpecifyKind(value, DateTimeKind.Utc), "End"); }
        public int Duration { get => (int)(End - Start).TotalMinutes; set => End = Start.AddMinutes(value); }

        private TimeZoneInfo zone(string name)
        {
            try { return S(name) == null ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(S(name)); }
            catch (Exception e) when (e is TimeZoneNotFoundException || e is InvalidTimeZoneException) { return TimeZoneInfo.Local; }
        }
        private DateTime inZone(DateTime local, string name) => TimeZoneInfo.ConvertTime(local, TimeZoneInfo.Local, zone(name));
        private DateTime fromZone(DateTime value, string name) => TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(value, DateTimeKind.Unspecified), zone(name), TimeZoneInfo.Local);

        public bool AllDayEvent { get => B(); set => Put(value); }
        public rdoBusyStatus BusyStatus { get => Stored["BusyStatus"] == null ? rdoBusyStatus.olBusy : (rdoBusyStatus)I(); set => Put((int)value); }
        public string Location { get => S(); set => Put(value); }
        public string Organizer => S();
        public string RequiredAttendees { get => S(); set => PutList("RequiredAttendees", value); }
        public string OptionalAttendees { get => S(); set => PutList("OptionalAttendees", value); }
        public string Resources { get => S(); set => PutList("Resources", value); }
        public bool ForceUpdateToAllAttendees { get => B(); set => Put(value); }
        public string GlobalAppointmentID => Stored["GlobalAppointmentID"] is byte[] b ? PropertyNames.Hex(b) : S();
        public bool IsOnlineMeeting { get => B(); set => Put(value); }
        public rdoMeetingStatus MeetingStatus { get => (rdoMeetingStatus)I(); set => Put((int)value); }
        public string MeetingWorkspaceURL { get => S(); set => Put(value); }
        public bool NetMeetingAutoStart { get => B(); set => Put(value); }
        public string NetMeetingDocPathName { get => S(); set => Put(value); }
        public string NetMeetingOrganizerAlias { get => S(); set => Put(value); }
        public string NetMeetingServer { get => S(); set => Put(value); }
        public rdoNetMeetingType NetMeetingType { get => (rdoNetMeetingType)I(); set => Put((int)value); }
        public string NetShowURL { get => S(); set => Put(value); }
        public int ReminderMinutesBeforeStart { get => I(); set => Put(value); }
        public DateTime ReplyTime { get => D(); set => PutD(value); }
        public bool ResponseRequested { get => B(); set => Put(value); }
        public int ResponseStatus => I();
        public bool SendAsICal { get => B(); set => Put(value); }

        public bool IsRecurring => Recurrence.IsRecurring(Stored);
        /// <summary>
        /// This stub only ever gives master or not recurring. In Redemption, an occurrence or an
        /// exception of a series reports olApptOccurrence or olApptException.
        /// </summary>
        public rdoRecurrenceState RecurrenceState => IsRecurring ? rdoRecurrenceState.olApptMaster : rdoRecurrenceState.olApptNotRecurring;

        /// <summary>The recurrence pattern; a new one (weekly on the start's weekday) makes the item recurring.</summary>
        public RDORecurrencePattern GetRecurrencePattern()
        {
            if (!IsRecurring)
            {
                Put((int)rdoRecurrenceType.olRecursWeekly, "RecurrenceType");
                Put(1, "RecurrenceInterval");
                Put(1 << (int)Start.DayOfWeek, "RecurrenceDayOfWeekMask");
                PutD(Start.Date, "RecurrencePatternStart");
                Put(true, "RecurrenceNoEndDate");
            }
            return new RDORecurrencePattern(this);
        }

        public void ClearRecurrencePattern()
        {
            foreach (var name in Stored.Properties.Keys.Where(k => k.StartsWith("Recurrence", StringComparison.OrdinalIgnoreCase)).ToList())
                Stored[name] = null;
            Stored.Exceptions.Clear();
            Stored.DeletedOccurrences.Clear();
        }
    }

    /// <summary>The recurrence of an appointment or task, kept as its Recurrence* fields.</summary>
    public class RDORecurrencePattern
    {
        private readonly RDOAppointmentItem item;
        internal RDORecurrencePattern(RDOAppointmentItem item) { this.item = item; }

        public rdoRecurrenceType RecurrenceType { get => (rdoRecurrenceType)item.I("RecurrenceType"); set => item.Put((int)value, "RecurrenceType"); }
        public int Interval { get => Math.Max(1, item.I("RecurrenceInterval")); set => item.Put(value, "RecurrenceInterval"); }
        public int DayOfWeekMask { get => item.I("RecurrenceDayOfWeekMask"); set => item.Put(value, "RecurrenceDayOfWeekMask"); }
        public int DayOfMonth { get => item.I("RecurrenceDayOfMonth"); set => item.Put(value, "RecurrenceDayOfMonth"); }
        public int MonthOfYear { get => item.I("RecurrenceMonthOfYear"); set => item.Put(value, "RecurrenceMonthOfYear"); }
        public int Instance { get => item.I("RecurrenceInstance"); set => item.Put(value, "RecurrenceInstance"); }
        public DateTime PatternStartDate { get => item.D("RecurrencePatternStart").Date; set => item.PutD(value.Date, "RecurrencePatternStart"); }
        public DateTime PatternEndDate
        {
            get => item.D("RecurrencePatternEnd").Date;
            set { item.PutD(value.Date, "RecurrencePatternEnd"); item.Put(null, "RecurrenceOccurrences"); item.Put(false, "RecurrenceNoEndDate"); }
        }
        public int Occurrences
        {
            get => item.I("RecurrenceOccurrences");
            set { item.Put(value, "RecurrenceOccurrences"); item.Put(null, "RecurrencePatternEnd"); item.Put(false, "RecurrenceNoEndDate"); }
        }
        public bool NoEndDate
        {
            get => item.B("RecurrenceNoEndDate") || item.Stored["RecurrencePatternEnd"] == null && item.Stored["RecurrenceOccurrences"] == null;
            set { item.Put(value, "RecurrenceNoEndDate"); if (value) { item.Put(null, "RecurrencePatternEnd"); item.Put(null, "RecurrenceOccurrences"); } }
        }
        /// <summary>
        /// Duration is read-only in this stub, while the pattern's Duration in Redemption and
        /// Outlook can also be set. This stub's pattern also offers no GetOccurrence or Exceptions.
        /// </summary>
        public int Duration => item.Duration;
    }

    /// <summary>
    /// Unlike Redemption's task item, this stub has no GetRecurrencePattern, so a task's recurrence
    /// shows only through IsRecurring and RecurrenceState.
    /// </summary>
    public class RDOTaskItem : RDOMail
    {
        internal RDOTaskItem(RDOSession session, StoreItem item) : base(session, item) { }

        public int ActualWork { get => I(); set => Put(value); }
        public int TotalWork { get => I(); set => Put(value); }
        public string CardData { get => S(); set => Put(value); }
        public bool Complete { get => B(); set => Put(value); }
        public string ContactNames => S();
        public DateTime DateCompleted { get => D(); set => PutD(value); }
        public DateTime DueDate { get => D(); set => PutD(value); }
        public DateTime StartDate { get => D(); set => PutD(value); }
        public int DelegationState => I();
        public string Delegator => S();
        public bool IsRecurring => Recurrence.IsRecurring(Stored);
        public rdoRecurrenceState RecurrenceState => IsRecurring ? rdoRecurrenceState.olApptMaster : rdoRecurrenceState.olApptNotRecurring;
        public int Ordinal { get => I(); set => Put(value); }
        public string Owner { get => S(); set => Put(value); }
        public int Ownership_ => I("Ownership");
        public int PercentComplete { get => I(); set => Put((double)value); }
        public string Role { get => S(); set => Put(value); }
        public string SchedulePlusPriority { get => S(); set => Put(value); }
        public rdoTaskStatus Status { get => (rdoTaskStatus)I(); set => Put((int)value); }
        public string StatusOnCompletionRecipients { get => S(); set => Put(value); }
        public string StatusUpdateRecipients => S();
        public bool TeamTask { get => B(); set => Put(value); }
    }

    public class RDONoteItem : RDOMail
    {
        internal RDONoteItem(RDOSession session, StoreItem item) : base(session, item) { }

        public rdoNoteColor Color { get => Stored["Color"] == null ? rdoNoteColor.olYellow : (rdoNoteColor)I(); set => Put((int)value); }
        public int Height { get => I(); set => Put(value); }
        public int Width { get => I(); set => Put(value); }
        public int Left { get => I(); set => Put(value); }
        public int Top { get => I(); set => Put(value); }
    }

    public class RDOJournalItem : RDOMail
    {
        internal RDOJournalItem(RDOSession session, StoreItem item) : base(session, item) { }

        public string ContactNames => S();
        public bool DocPosted { get => B(); set => Put(value); }
        public bool DocPrinted { get => B(); set => Put(value); }
        public bool DocRouted { get => B(); set => Put(value); }
        public bool DocSaved { get => B(); set => Put(value); }
        public DateTime Start { get => D(); set => PutD(value); }
        public DateTime End { get => D(); set => PutD(value); }
        public int Duration { get => Stored["Duration"] != null ? I() : (int)(End - Start).TotalMinutes; set => Put(value); }
    }
}
