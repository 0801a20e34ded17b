/*
 * Converts the recurrence and reminder of Outlook appointments (through Redemption RDO) and of
 * Exchange appointments (through EWS) to and from XtraScheduler XML. Reading builds a
 * RecurrenceInfo from the source pattern, with setRange choosing how the series ends, and
 * serializes it. Writing parses the XML back and fills the target pattern, or removes the
 * recurrence when nothing is parsed. Weekday masks, week-of-month numbers and yearly intervals are
 * translated in both directions, and a recurrence id is derived from the item's id when none is
 * given. DevExpressBlobConvert stores the same XML as UTF-8 bytes.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Xml;
using Microsoft.Exchange.WebServices.Data;
using Redemption;
using EwsRecurrence = Microsoft.Exchange.WebServices.Data.Recurrence;

namespace OutlookSyncDb.Outlook
{
    /// <summary>
    /// Recurrence and reminder of Outlook (RDO) and Exchange (EWS) appointments as XtraScheduler's
    /// recurrence XML and reminder XML, both ways, for database columns of scheduler programs.
    /// </summary>
    public static class DevExpressXmlConvert
    {
        #region RDO

        /// <summary>The appointment's recurrence as RecurrenceInfo XML; null when it does not recur.</summary>
        public static string ConvertRecurrencePatternToXml(RDOAppointmentItem appointment, Guid? recurrenceId = null)
        {
            RecurrenceInfo info = ToRecurrenceInfo(appointment, recurrenceId);
            // A non-recurring appointment yields null, not empty XML.
            return info == null ? null : new RecurrenceInfoXmlPersistenceHelper(info).ToXml();
        }

        internal static RecurrenceInfo ToRecurrenceInfo(RDOAppointmentItem appointment, Guid? recurrenceId)
        {
            if (!appointment.IsRecurring)
                return null;
            RDORecurrencePattern pattern = appointment.GetRecurrencePattern();
            // Without an explicit id, the id is hashed from the EntryID, so converting the same
            // item again gives the same recurrence id.
            var info = new RecurrenceInfo(recurrenceId ?? idOf(appointment.EntryID));
            // Valid for daily, weekly and monthly patterns; the yearly cases below overwrite it.
            info.Periodicity = pattern.Interval;
            switch (pattern.RecurrenceType)
            {
                case rdoRecurrenceType.olRecursDaily:
                    info.Type = RecurrenceType.Daily;
                    break;
                case rdoRecurrenceType.olRecursWeekly:
                    info.Type = RecurrenceType.Weekly;
                    // The cast relies on both types using the same bit per weekday, Sunday being
                    // the lowest.
                    info.WeekDays = (WeekDays)pattern.DayOfWeekMask;
                    break;
                case rdoRecurrenceType.olRecursMonthly:
                    info.Type = RecurrenceType.Monthly;
                    info.DayNumber = pattern.DayOfMonth;
                    break;
                case rdoRecurrenceType.olRecursMonthNth:
                    info.Type = RecurrenceType.Monthly;
                    // Outlook's instance 1 to 5 maps directly onto WeekOfMonth, so 1 is the first
                    // and 5 the last week.
                    info.WeekOfMonth = (WeekOfMonth)pattern.Instance;
                    info.WeekDays = (WeekDays)pattern.DayOfWeekMask;
                    break;
                case rdoRecurrenceType.olRecursYearly:
                    info.Type = RecurrenceType.Yearly;
                    info.Month = pattern.MonthOfYear;
                    info.DayNumber = pattern.DayOfMonth;
                    // Outlook keeps the yearly interval in months.
                    info.Periodicity = Math.Max(1, pattern.Interval / 12);
                    break;
                case rdoRecurrenceType.olRecursYearNth:
                    info.Type = RecurrenceType.Yearly;
                    info.Month = pattern.MonthOfYear;
                    info.WeekOfMonth = (WeekOfMonth)pattern.Instance;
                    info.WeekDays = (WeekDays)pattern.DayOfWeekMask;
                    info.Periodicity = Math.Max(1, pattern.Interval / 12);
                    break;
            }
            // The pattern holds only the start date, so the time of day is taken from the
            // appointment: a pattern starting on a Monday with a 09:30 appointment gives Monday
            // 09:30.
            info.Start = pattern.PatternStartDate.Date.Add(appointment.Start.TimeOfDay);
            setRange(info, pattern.NoEndDate, pattern.Occurrences, pattern.PatternEndDate);
            return info;
        }

        /// <summary>Sets the appointment's recurrence from RecurrenceInfo XML; empty XML removes it.</summary>
        public static void SetRecurrencePatternFromXml(string xml, ref RDOMail item)
        {
            // Throws InvalidCastException when the item is not an appointment.
            SetRecurrencePattern(RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(xml), (RDOAppointmentItem)item);
        }

        internal static void SetRecurrencePattern(RecurrenceInfo info, RDOAppointmentItem appointment)
        {
            if (info == null)
            {
                appointment.ClearRecurrencePattern();
                return;
            }
            RDORecurrencePattern pattern = appointment.GetRecurrencePattern();
            // Any WeekOfMonth other than None selects the "nth weekday" variant of the monthly and
            // yearly patterns.
            bool byWeekDay = info.WeekOfMonth != WeekOfMonth.None;
            switch (info.Type)
            {
                case RecurrenceType.Daily:
                    pattern.RecurrenceType = rdoRecurrenceType.olRecursDaily;
                    pattern.Interval = info.Periodicity;
                    break;
                case RecurrenceType.Weekly:
                    pattern.RecurrenceType = rdoRecurrenceType.olRecursWeekly;
                    pattern.Interval = info.Periodicity;
                    pattern.DayOfWeekMask = (int)info.WeekDays;
                    break;
                case RecurrenceType.Monthly:
                    pattern.RecurrenceType = byWeekDay ? rdoRecurrenceType.olRecursMonthNth : rdoRecurrenceType.olRecursMonthly;
                    pattern.Interval = info.Periodicity;
                    setDay(pattern, info, byWeekDay);
                    break;
                case RecurrenceType.Yearly:
                    pattern.RecurrenceType = byWeekDay ? rdoRecurrenceType.olRecursYearNth : rdoRecurrenceType.olRecursYearly;
                    // The reverse of the reading side: every 2 years is written as an interval of
                    // 24 months.
                    pattern.Interval = info.Periodicity * 12;
                    pattern.MonthOfYear = info.Month;
                    setDay(pattern, info, byWeekDay);
                    break;
                default:
                    // Types Outlook cannot express, such as hourly, raise instead of being dropped
                    // silently.
                    throw new NotSupportedException(string.Format("Outlook has no recurrence of the type {0}.", info.Type));
            }
            // Only the date is written; the time of day stays with the appointment's own start.
            pattern.PatternStartDate = info.Start.Date;
            switch (info.Range)
            {
                case RecurrenceRange.OccurrenceCount: pattern.Occurrences = info.OccurrenceCount; break;
                case RecurrenceRange.EndByDate: pattern.PatternEndDate = info.End.Date; break;
                // Any other range, including NoEndDate, makes the series endless.
                default: pattern.NoEndDate = true; break;
            }
        }

        /// <summary>
        /// Writes either instance plus weekday mask or the day of the month, matching the pattern
        /// type chosen by the caller.
        /// </summary>
        private static void setDay(RDORecurrencePattern pattern, RecurrenceInfo info, bool byWeekDay)
        {
            if (byWeekDay)
            {
                pattern.Instance = (int)info.WeekOfMonth;
                pattern.DayOfWeekMask = (int)info.WeekDays;
            }
            else
            {
                pattern.DayOfMonth = info.DayNumber;
            }
        }

        /// <summary>The reminder as &lt;Reminders&gt;&lt;Reminder TimeBeforeStart="hh:mm:ss"/&gt;&lt;/Reminders&gt;; null without a reminder.</summary>
        public static string ConvertReminderPropertiesToXml(RDOAppointmentItem appointment)
        {
            // Without a reminder, null is returned, which SetReminderFromXml reads as "reminder
            // off".
            if (!appointment.ReminderSet)
                return null;
            TimeSpan before = TimeSpan.FromMinutes(appointment.ReminderMinutesBeforeStart);
            // For a 10:00 start with 15 minutes, AlertTime is 09:45:00 on the start date, and
            // TimeBeforeStart is "00:15:00"; a whole day would be "1.00:00:00".
            return new XElement("Reminders", new XElement("Reminder",
                new XAttribute("AlertTime", appointment.Start.Subtract(before).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)),
                new XAttribute("TimeBeforeStart", before.ToString("c", CultureInfo.InvariantCulture)))).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>Sets the reminder from reminder XML; empty XML (or no reminder in it) switches it off.</summary>
        public static void SetReminderFromXml(string xml, ref RDOMail item)
        {
            var appointment = (RDOAppointmentItem)item;
            TimeSpan? before = reminderFromXml(xml);
            // The flag is set first, and the minutes are written only when a reminder is present.
            appointment.ReminderSet = before.HasValue;
            if (before.HasValue)
                appointment.ReminderMinutesBeforeStart = (int)before.Value.TotalMinutes;
        }

        private static TimeSpan? reminderFromXml(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
                return null;
            // DescendantsAndSelf finds the Reminder whether the root is Reminders or a single
            // Reminder; only the first is used.
            XElement reminder = XElement.Parse(xml).DescendantsAndSelf("Reminder").FirstOrDefault();
            string text = reminder == null ? null : (string)reminder.Attribute("TimeBeforeStart");
            // A missing TimeBeforeStart attribute counts as no reminder.
            if (text == null)
                return null;
            // Text in any form other than TimeSpan's invariant form makes Parse throw.
            return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
        }

        #endregion

        #region EWS

        /// <summary>The appointment's recurrence as RecurrenceInfo XML; null when it does not recur.</summary>
        public static string ConvertRecurrencePatternToXml(Appointment appointment, Guid? recurrenceId)
        {
            EwsRecurrence recurrence = appointment.Recurrence;
            if (recurrence == null)
                return null;
            // An item not yet saved has no Id; idOf then falls back to a new random Guid.
            var info = new RecurrenceInfo(recurrenceId ?? idOf(appointment.Id == null ? null : appointment.Id.UniqueId));
            // Only interval patterns carry an interval. EWS yearly patterns are not interval
            // patterns, so they keep the Periodicity RecurrenceInfo starts with.
            var interval = recurrence as EwsRecurrence.IntervalPattern;
            if (interval != null)
                info.Periodicity = interval.Interval;
            if (recurrence is EwsRecurrence.DailyPattern)
            {
                info.Type = RecurrenceType.Daily;
            }
            else if (recurrence is EwsRecurrence.WeeklyPattern weekly)
            {
                info.Type = RecurrenceType.Weekly;
                // ORs the bit of every listed day, so Monday and Friday give Monday|Friday.
                info.WeekDays = weekly.DaysOfTheWeek.Aggregate((WeekDays)0, (all, d) => all | toWeekDays(d));
            }
            else if (recurrence is EwsRecurrence.MonthlyPattern monthly)
            {
                info.Type = RecurrenceType.Monthly;
                info.DayNumber = monthly.DayOfMonth;
            }
            else if (recurrence is EwsRecurrence.RelativeMonthlyPattern relativeMonthly)
            {
                info.Type = RecurrenceType.Monthly;
                info.WeekDays = toWeekDays(relativeMonthly.DayOfTheWeek);
                // EWS counts the index from 0 (First) to 4 (Last), and WeekOfMonth from 1 to 5,
                // hence the +1: Last becomes 5.
                info.WeekOfMonth = (WeekOfMonth)((int)relativeMonthly.DayOfTheWeekIndex + 1);
            }
            else if (recurrence is EwsRecurrence.YearlyPattern yearly)
            {
                info.Type = RecurrenceType.Yearly;
                // The Month enum numbers January as 1, so the cast gives 1 to 12.
                info.Month = (int)yearly.Month;
                info.DayNumber = yearly.DayOfMonth;
            }
            else if (recurrence is EwsRecurrence.RelativeYearlyPattern relativeYearly)
            {
                info.Type = RecurrenceType.Yearly;
                info.Month = (int)relativeYearly.Month;
                info.WeekDays = toWeekDays(relativeYearly.DayOfTheWeek);
                info.WeekOfMonth = (WeekOfMonth)((int)relativeYearly.DayOfTheWeekIndex + 1);
            }
            info.Start = recurrence.StartDate.Date.Add(appointment.Start.TimeOfDay);
            // A series with an end but neither a count nor an end date falls through to EndByDate
            // with DateTime.MinValue.
            setRange(info, !recurrence.HasEnd, recurrence.NumberOfOccurrences ?? 0, recurrence.EndDate ?? DateTime.MinValue);
            return new RecurrenceInfoXmlPersistenceHelper(info).ToXml();
        }

        /// <summary>Sets the appointment's recurrence from RecurrenceInfo XML; empty XML removes it.</summary>
        public static void SetRecurrencePatternFromXml(string xml, Item item)
        {
            var appointment = (Appointment)item;
            RecurrenceInfo info = RecurrenceInfoXmlPersistenceHelper.ObjectFromXml(xml);
            if (info == null)
            {
                appointment.Recurrence = null;
                return;
            }
            // Only the date goes into the pattern; the appointment keeps its own time of day.
            DateTime start = info.Start.Date;
            bool byWeekDay = info.WeekOfMonth != WeekOfMonth.None;
            EwsRecurrence recurrence;
            switch (info.Type)
            {
                case RecurrenceType.Daily:
                    recurrence = new EwsRecurrence.DailyPattern(start, info.Periodicity);
                    break;
                case RecurrenceType.Weekly:
                    recurrence = new EwsRecurrence.WeeklyPattern(start, info.Periodicity, toDaysOfTheWeek(info.WeekDays));
                    break;
                case RecurrenceType.Monthly:
                    recurrence = byWeekDay
                        ? (EwsRecurrence)new EwsRecurrence.RelativeMonthlyPattern(start, info.Periodicity, toDayOfTheWeek(info.WeekDays), (DayOfTheWeekIndex)((int)info.WeekOfMonth - 1))
                        : new EwsRecurrence.MonthlyPattern(start, info.Periodicity, info.DayNumber);
                    break;
                case RecurrenceType.Yearly:
                    recurrence = byWeekDay
                        ? (EwsRecurrence)new EwsRecurrence.RelativeYearlyPattern(start, (Month)info.Month, toDayOfTheWeek(info.WeekDays), (DayOfTheWeekIndex)((int)info.WeekOfMonth - 1))
                        : new EwsRecurrence.YearlyPattern(start, (Month)info.Month, info.DayNumber);
                    break;
                default:
                    throw new NotSupportedException(string.Format("Exchange has no recurrence of the type {0}.", info.Type));
            }
            // With NoEndDate, neither property is set on the new pattern.
            if (info.Range == RecurrenceRange.OccurrenceCount)
                recurrence.NumberOfOccurrences = info.OccurrenceCount;
            else if (info.Range == RecurrenceRange.EndByDate)
                recurrence.EndDate = info.End.Date;
            appointment.Recurrence = recurrence;
        }

        private static WeekDays toWeekDays(DayOfTheWeek day)
        {
            switch (day)
            {
                // The three combined values come first; any single day becomes one bit, so Sunday
                // (0) gives 1 and Saturday (6) gives 64.
                case DayOfTheWeek.Day: return WeekDays.EveryDay;
                case DayOfTheWeek.Weekday: return WeekDays.WorkDays;
                case DayOfTheWeek.WeekendDay: return WeekDays.WeekendDays;
                default: return (WeekDays)(1 << (int)day);
            }
        }

        private static DayOfTheWeek toDayOfTheWeek(WeekDays days)
        {
            switch (days)
            {
                case WeekDays.EveryDay: return DayOfTheWeek.Day;
                case WeekDays.WorkDays: return DayOfTheWeek.Weekday;
                case WeekDays.WeekendDays: return DayOfTheWeek.WeekendDay;
                // A mask that matches no combined value returns only its lowest day:
                // Monday|Wednesday gives Monday. An empty mask makes First throw.
                default: return toDaysOfTheWeek(days).First();
            }
        }

        private static DayOfTheWeek[] toDaysOfTheWeek(WeekDays days)
        {
            // Tests bits 0 to 6 and casts each set bit's position to DayOfTheWeek, Sunday first.
            return Enumerable.Range(0, 7).Where(i => ((int)days & (1 << i)) != 0).Select(i => (DayOfTheWeek)i).ToArray();
        }

        #endregion

        private static void setRange(RecurrenceInfo info, bool noEnd, int occurrences, DateTime end)
        {
            // Order of precedence: no end first, then a positive occurrence count, else the end
            // date, so a count of 0 with an end falls back to the end date.
            if (noEnd)
            {
                info.Range = RecurrenceRange.NoEndDate;
            }
            else if (occurrences > 0)
            {
                info.Range = RecurrenceRange.OccurrenceCount;
                info.OccurrenceCount = occurrences;
            }
            else
            {
                info.Range = RecurrenceRange.EndByDate;
                info.End = end;
            }
        }

        /// <summary>A stable recurrence id for an item without a master id: derived from its entry id.</summary>
        private static Guid idOf(string entryId)
        {
            // Without an entry id, the Guid is random and differs on every call.
            if (string.IsNullOrEmpty(entryId))
                return Guid.NewGuid();
            using (MD5 md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(entryId)));
        }
    }

    /// <summary>
    /// The recurrence as a binary column: the RecurrenceInfo XML of DevExpressXmlConvert, stored as
    /// UTF-8 bytes (the scheduler stand-in keeps no binary format of its own).
    /// </summary>
    public static class DevExpressBlobConvert
    {
        public static byte[] ConvertRecurrencePatternToBlob(RDOAppointmentItem appointment)
        {
            // Uses the RDO overload with no explicit recurrence id, so the id is hashed from the
            // entry id.
            string xml = DevExpressXmlConvert.ConvertRecurrencePatternToXml(appointment);
            // A non-recurring appointment gives a null blob rather than an empty array.
            return xml == null ? null : Encoding.UTF8.GetBytes(xml);
        }

        public static void SetRecurrencePatternFromBlob(byte[] blob, ref RDOMail item)
        {
            // A null blob passes on as null XML; the bytes must be UTF-8 text as written by
            // ConvertRecurrencePatternToBlob.
            DevExpressXmlConvert.SetRecurrencePatternFromXml(blob == null ? null : Encoding.UTF8.GetString(blob), ref item);
        }
    }
}
