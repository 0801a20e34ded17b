// Mailbox store on disk (stand-in for the Exchange / Outlook message store): expansion of a
// recurring item (Recurrence* properties, see Store.cs) into its occurrences.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MailboxStore
{
    public sealed class Occurrence
    {
        public int Index { get; set; }
        public DateTime OriginalStart { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        /// <summary>The modified occurrence, or null when the occurrence is as the master says.</summary>
        public StoreException Exception { get; set; }
    }

    public static class Recurrence
    {
        public const int Daily = 0, Weekly = 1, Monthly = 2, MonthNth = 3, Yearly = 5, YearNth = 6;

        public static bool IsRecurring(StoreItem item)
        {
            return item["RecurrenceType"] != null;
        }

        public static TimeZoneInfo TimeZoneOf(StoreItem item)
        {
            var id = item["StartTimeZone"] as string;
            if (!string.IsNullOrEmpty(id))
            {
                try
                {
                    return TimeZoneInfo.FindSystemTimeZoneById(id);
                }
                catch (TimeZoneNotFoundException)
                {
                }
                catch (InvalidTimeZoneException)
                {
                }
            }
            return TimeZoneInfo.Local;
        }

        public static DateTime ToUtc(DateTime value, TimeZoneInfo zone)
        {
            if (value.Kind == DateTimeKind.Utc)
                return value;
            if (value.Kind == DateTimeKind.Local)
                return value.ToUniversalTime();
            return TimeZoneInfo.ConvertTimeToUtc(value, zone);
        }

        /// <summary>All occurrences (deleted ones left out) whose time overlaps [fromUtc, toUtc).</summary>
        public static IEnumerable<Occurrence> Expand(StoreItem master, DateTime fromUtc, DateTime toUtc)
        {
            foreach (var o in occurrences(master, toUtc))
            {
                if (o.End > fromUtc && o.Start < toUtc || o.Start == o.End && o.Start >= fromUtc && o.Start < toUtc)
                    yield return o;
            }
        }

        /// <summary>The occurrence with a 1-based index; null when there is none or it is deleted.</summary>
        public static Occurrence OccurrenceAt(StoreItem master, int index)
        {
            if (index < 1)
                return null;
            return occurrences(master, DateTime.MaxValue).TakeWhile(o => o.Index <= index).FirstOrDefault(o => o.Index == index);
        }

        /// <summary>The 1-based index of the occurrence that (originally) starts at a time; 0 when none.</summary>
        public static int IndexOf(StoreItem master, DateTime originalStartUtc)
        {
            foreach (var start in originalStarts(master, originalStartUtc.AddDays(1)))
            {
                if (start.Value == originalStartUtc)
                    return start.Key;
                if (start.Value > originalStartUtc)
                    break;
            }
            return 0;
        }

        private static IEnumerable<Occurrence> occurrences(StoreItem master, DateTime untilUtc)
        {
            var start = master.Get<DateTime>("Start");
            var end = master.Get("End", start);
            var zone = TimeZoneOf(master);
            var duration = ToUtc(end, zone) - ToUtc(start, zone);
            foreach (var s in originalStarts(master, untilUtc))
            {
                if (master.DeletedOccurrences.Any(d => d.Index == s.Key))
                    continue;
                var o = new Occurrence { Index = s.Key, OriginalStart = s.Value, Start = s.Value, End = s.Value + duration };
                o.Exception = master.Exceptions.FirstOrDefault(e => e.Index == s.Key);
                if (o.Exception != null)
                {
                    if (o.Exception.Properties.TryGetValue("Start", out var es) && es is DateTime esd)
                        o.Start = ToUtc(esd, zone);
                    if (o.Exception.Properties.TryGetValue("End", out var ee) && ee is DateTime eed)
                        o.End = ToUtc(eed, zone);
                }
                yield return o;
            }
        }

        // Index (1-based) and original start (UTC) of every occurrence starting before untilUtc.
        private static IEnumerable<KeyValuePair<int, DateTime>> originalStarts(StoreItem master, DateTime untilUtc)
        {
            if (!IsRecurring(master) || master["Start"] == null)
                yield break;
            var zone = TimeZoneOf(master);
            var startUtc = ToUtc(master.Get<DateTime>("Start"), zone);
            var localStart = TimeZoneInfo.ConvertTimeFromUtc(startUtc, zone);
            var timeOfDay = localStart.TimeOfDay;
            var type = master.Get("RecurrenceType", 0);
            var interval = Math.Max(1, master.Get("RecurrenceInterval", 1));
            var mask = master.Get("RecurrenceDayOfWeekMask", 1 << (int)localStart.DayOfWeek);
            var dayOfMonth = master.Get("RecurrenceDayOfMonth", localStart.Day);
            var month = master.Get("RecurrenceMonthOfYear", localStart.Month);
            var instance = master.Get("RecurrenceInstance", 1);
            var patternStart = master["RecurrencePatternStart"] != null ? master.Get<DateTime>("RecurrencePatternStart").Date : localStart.Date;
            if (master["RecurrencePatternStart"] is DateTime ps && ps.Kind == DateTimeKind.Utc)
                patternStart = TimeZoneInfo.ConvertTimeFromUtc(ps, zone).Date;
            DateTime? patternEnd = null;
            if (master["RecurrencePatternEnd"] != null && !master.Get("RecurrenceNoEndDate", false))
            {
                var pe = master.Get<DateTime>("RecurrencePatternEnd");
                patternEnd = (pe.Kind == DateTimeKind.Utc ? TimeZoneInfo.ConvertTimeFromUtc(pe, zone) : pe).Date;
            }
            var count = master.Get("RecurrenceOccurrences", 0);
            if (master.Get("RecurrenceNoEndDate", false))
                count = 0;

            int index = 0;
            foreach (var date in dates(type, interval, mask, dayOfMonth, month, instance, patternStart))
            {
                if (date < patternStart)
                    continue;
                if (patternEnd.HasValue && date > patternEnd.Value)
                    yield break;
                if (count > 0 && index >= count)
                    yield break;
                if (date.Year > 4000)
                    yield break;
                var utc = TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(date + timeOfDay, DateTimeKind.Unspecified), zone);
                if (utc >= untilUtc)
                    yield break;
                index++;
                yield return new KeyValuePair<int, DateTime>(index, utc);
            }
        }

        private static IEnumerable<DateTime> dates(int type, int interval, int mask, int dayOfMonth, int month, int instance, DateTime from)
        {
            switch (type)
            {
                case Daily:
                    for (var d = from; ; d = d.AddDays(interval))
                        yield return d;
                case Weekly:
                    // Weeks always start on Sunday here, so with an interval above 1 the chosen
                    // weeks can differ from Outlook's, whose weekly patterns count weeks from the
                    // configured first day of the week.
                    for (var week = from.AddDays(-(int)from.DayOfWeek); ; week = week.AddDays(7 * interval))
                        for (int i = 0; i < 7; i++)
                            if ((mask & (1 << i)) != 0)
                                yield return week.AddDays(i);
                case Monthly:
                case MonthNth:
                    for (var m = new DateTime(from.Year, from.Month, 1); ; m = m.AddMonths(interval))
                        yield return type == Monthly ? dayIn(m, dayOfMonth) : nthIn(m, mask, instance);
                case Yearly:
                case YearNth:
                    for (var y = new DateTime(from.Year, Math.Min(12, Math.Max(1, month)), 1); ; y = y.AddYears(interval))
                        yield return type == Yearly ? dayIn(y, dayOfMonth) : nthIn(y, mask, instance);
                default:
                    yield return from;
                    yield break;
            }
        }

        private static DateTime dayIn(DateTime firstOfMonth, int day)
        {
            return firstOfMonth.AddDays(Math.Min(Math.Max(1, day), DateTime.DaysInMonth(firstOfMonth.Year, firstOfMonth.Month)) - 1);
        }

        // The n-th day (5 = last) of a month whose weekday is in the mask.
        private static DateTime nthIn(DateTime firstOfMonth, int mask, int instance)
        {
            var days = Enumerable.Range(0, DateTime.DaysInMonth(firstOfMonth.Year, firstOfMonth.Month)).Select(i => firstOfMonth.AddDays(i))
                .Where(d => (mask & (1 << (int)d.DayOfWeek)) != 0).ToList();
            if (days.Count == 0)
                return firstOfMonth;
            return instance >= 5 || instance > days.Count ? days[days.Count - 1] : days[Math.Max(1, instance) - 1];
        }
    }
}
