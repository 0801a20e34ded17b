// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): recurrence patterns and
// occurrence infos. A pattern is kept as the Recurrence* properties of the store item (see
// MailboxStore/Store.cs) and expanded by MailboxStore.Recurrence.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum DayOfTheWeek { Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Day, Weekday, WeekendDay }
    public enum DayOfTheWeekIndex { First, Second, Third, Fourth, Last }
    public enum Month { January = 1, February, March, April, May, June, July, August, September, October, November, December }

    public sealed class DayOfTheWeekCollection : IEnumerable<DayOfTheWeek>
    {
        private readonly List<DayOfTheWeek> days = new List<DayOfTheWeek>();

        public int Count => days.Count;

        public void Add(DayOfTheWeek day)
        {
            if (!days.Contains(day))
                days.Add(day);
        }

        public void AddRange(IEnumerable<DayOfTheWeek> daysOfTheWeek)
        {
            foreach (var d in daysOfTheWeek)
                Add(d);
        }

        public void Clear()
        {
            days.Clear();
        }

        internal int Mask => days.Aggregate(0, (m, d) => m | Recurrence.MaskOf(d));

        public IEnumerator<DayOfTheWeek> GetEnumerator()
        {
            return days.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public abstract class Recurrence
    {
        private DateTime startDate;
        private DateTime? endDate;
        private int? numberOfOccurrences;

        internal Recurrence()
        {
        }

        internal Recurrence(DateTime startDate)
        {
            this.startDate = startDate;
        }

        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        public DateTime? EndDate
        {
            get { return endDate; }
            set
            {
                endDate = value;
                if (value.HasValue)
                    numberOfOccurrences = null;
            }
        }

        public int? NumberOfOccurrences
        {
            get { return numberOfOccurrences; }
            set
            {
                if (value.HasValue && value.Value < 1)
                    throw new ArgumentException("NumberOfOccurrences must be greater than 0.");
                numberOfOccurrences = value;
                if (value.HasValue)
                    endDate = null;
            }
        }

        public bool HasEnd => endDate.HasValue || numberOfOccurrences.HasValue;

        internal abstract int Type { get; }
        internal virtual void WritePattern(Item item) { }
        internal virtual void ReadPattern(Item item) { }

        internal static int MaskOf(DayOfTheWeek day)
        {
            switch (day)
            {
                case DayOfTheWeek.Day: return 127;
                case DayOfTheWeek.Weekday: return 62;
                case DayOfTheWeek.WeekendDay: return 65;
                default: return 1 << (int)day;
            }
        }

        internal static DayOfTheWeek DayOfMask(int mask)
        {
            switch (mask)
            {
                case 127: return DayOfTheWeek.Day;
                case 62: return DayOfTheWeek.Weekday;
                case 65: return DayOfTheWeek.WeekendDay;
                default:
                    for (int i = 0; i < 7; i++)
                        if ((mask & (1 << i)) != 0)
                            return (DayOfTheWeek)i;
                    return DayOfTheWeek.Day;
            }
        }

        internal void ToStore(Item item)
        {
            item.SetRaw("RecurrenceType", Type);
            item.SetRaw("RecurrencePatternStart", DateTime.SpecifyKind(startDate.Date, DateTimeKind.Unspecified));
            if (endDate.HasValue)
                item.SetRaw("RecurrencePatternEnd", DateTime.SpecifyKind(endDate.Value.Date, DateTimeKind.Unspecified));
            else if (numberOfOccurrences.HasValue)
                item.SetRaw("RecurrenceOccurrences", numberOfOccurrences.Value);
            else
                item.SetRaw("RecurrenceNoEndDate", true);
            WritePattern(item);
        }

        internal static Recurrence FromStore(Item item)
        {
            if (!(item.Raw("RecurrenceType") is int type))
                return null;
            Recurrence r;
            switch (type)
            {
                case MailboxStore.Recurrence.Daily: r = new DailyPattern(); break;
                case MailboxStore.Recurrence.Weekly: r = new WeeklyPattern(); break;
                case MailboxStore.Recurrence.Monthly: r = new MonthlyPattern(); break;
                case MailboxStore.Recurrence.MonthNth: r = new RelativeMonthlyPattern(); break;
                case MailboxStore.Recurrence.Yearly: r = new YearlyPattern(); break;
                default: r = new RelativeYearlyPattern(); break;
            }
            var start = item.Raw("RecurrencePatternStart") ?? item.Raw("Start");
            r.startDate = start is DateTime d ? (d.Kind == DateTimeKind.Utc ? ((DateTime)item.ClientDate(d)).Date : d.Date) : DateTime.Today;
            if (item.Raw("RecurrenceNoEndDate") is bool b && b)
            {
            }
            else if (item.Raw("RecurrencePatternEnd") is DateTime e)
                r.endDate = e.Kind == DateTimeKind.Utc ? ((DateTime)item.ClientDate(e)).Date : e.Date;
            else if (item.Raw("RecurrenceOccurrences") is int n && n > 0)
                r.numberOfOccurrences = n;
            r.ReadPattern(item);
            return r;
        }

        private static int intOf(Item item, string name, int fallback)
        {
            return item.Raw(name) is int i ? i : fallback;
        }

        public abstract class IntervalPattern : Recurrence
        {
            private int interval = 1;

            internal IntervalPattern()
            {
            }

            internal IntervalPattern(DateTime startDate, int interval)
                : base(startDate)
            {
                Interval = interval;
            }

            public int Interval
            {
                get { return interval; }
                set
                {
                    if (value < 1)
                        throw new ArgumentOutOfRangeException(nameof(value), "The interval must be greater than or equal to 1.");
                    interval = value;
                }
            }

            internal override void WritePattern(Item item)
            {
                item.SetRaw("RecurrenceInterval", interval);
            }

            internal override void ReadPattern(Item item)
            {
                interval = Math.Max(1, intOf(item, "RecurrenceInterval", 1));
            }
        }

        public sealed class DailyPattern : IntervalPattern
        {
            public DailyPattern() { }
            public DailyPattern(DateTime startDate, int interval) : base(startDate, interval) { }
            internal override int Type => MailboxStore.Recurrence.Daily;
        }

        public sealed class WeeklyPattern : IntervalPattern
        {
            public WeeklyPattern()
            {
            }

            public WeeklyPattern(DateTime startDate, int interval, params DayOfTheWeek[] daysOfTheWeek)
                : base(startDate, interval)
            {
                DaysOfTheWeek.AddRange(daysOfTheWeek);
            }

            internal override int Type => MailboxStore.Recurrence.Weekly;
            public DayOfTheWeekCollection DaysOfTheWeek { get; } = new DayOfTheWeekCollection();

            internal override void WritePattern(Item item)
            {
                base.WritePattern(item);
                item.SetRaw("RecurrenceDayOfWeekMask", DaysOfTheWeek.Count == 0 ? 1 << (int)StartDate.DayOfWeek : DaysOfTheWeek.Mask);
            }

            internal override void ReadPattern(Item item)
            {
                base.ReadPattern(item);
                var mask = intOf(item, "RecurrenceDayOfWeekMask", 1 << (int)StartDate.DayOfWeek);
                for (int i = 0; i < 7; i++)
                    if ((mask & (1 << i)) != 0)
                        DaysOfTheWeek.Add((DayOfTheWeek)i);
            }
        }

        public sealed class MonthlyPattern : IntervalPattern
        {
            public MonthlyPattern() { }

            public MonthlyPattern(DateTime startDate, int interval, int dayOfMonth)
                : base(startDate, interval)
            {
                DayOfMonth = dayOfMonth;
            }

            internal override int Type => MailboxStore.Recurrence.Monthly;
            /// <summary>
            /// DayOfMonth takes any int here and reads 0 if it was never set. The EWS property
            /// throws ArgumentOutOfRangeException for a value outside 1 to 31, and throws
            /// ServiceValidationException when it is read before being set.
            /// </summary>
            public int DayOfMonth { get; set; }

            internal override void WritePattern(Item item)
            {
                base.WritePattern(item);
                item.SetRaw("RecurrenceDayOfMonth", DayOfMonth);
            }

            internal override void ReadPattern(Item item)
            {
                base.ReadPattern(item);
                DayOfMonth = intOf(item, "RecurrenceDayOfMonth", StartDate.Day);
            }
        }

        public sealed class RelativeMonthlyPattern : IntervalPattern
        {
            public RelativeMonthlyPattern() { }

            public RelativeMonthlyPattern(DateTime startDate, int interval, DayOfTheWeek dayOfTheWeek, DayOfTheWeekIndex dayOfTheWeekIndex)
                : base(startDate, interval)
            {
                DayOfTheWeek = dayOfTheWeek;
                DayOfTheWeekIndex = dayOfTheWeekIndex;
            }

            internal override int Type => MailboxStore.Recurrence.MonthNth;
            /// <summary>
            /// If never set, these read as Sunday and First here. EWS throws
            /// ServiceValidationException when they are read unset.
            /// </summary>
            public DayOfTheWeek DayOfTheWeek { get; set; }
            public DayOfTheWeekIndex DayOfTheWeekIndex { get; set; }

            internal override void WritePattern(Item item)
            {
                base.WritePattern(item);
                item.SetRaw("RecurrenceDayOfWeekMask", MaskOf(DayOfTheWeek));
                item.SetRaw("RecurrenceInstance", (int)DayOfTheWeekIndex + 1);
            }

            internal override void ReadPattern(Item item)
            {
                base.ReadPattern(item);
                DayOfTheWeek = DayOfMask(intOf(item, "RecurrenceDayOfWeekMask", 1));
                DayOfTheWeekIndex = (DayOfTheWeekIndex)Math.Min(4, Math.Max(0, intOf(item, "RecurrenceInstance", 1) - 1));
            }
        }

        public sealed class YearlyPattern : Recurrence
        {
            public YearlyPattern() { }

            public YearlyPattern(DateTime startDate, Month month, int dayOfMonth)
                : base(startDate)
            {
                Month = month;
                DayOfMonth = dayOfMonth;
            }

            internal override int Type => MailboxStore.Recurrence.Yearly;
            /// <summary>
            /// If never set, Month reads as 0, which names no month, and DayOfMonth reads as 0. In
            /// EWS, reading either unset throws ServiceValidationException.
            /// </summary>
            public Month Month { get; set; }
            public int DayOfMonth { get; set; }

            internal override void WritePattern(Item item)
            {
                item.SetRaw("RecurrenceInterval", 1);
                item.SetRaw("RecurrenceMonthOfYear", (int)Month);
                item.SetRaw("RecurrenceDayOfMonth", DayOfMonth);
            }

            internal override void ReadPattern(Item item)
            {
                Month = (Month)Math.Min(12, Math.Max(1, intOf(item, "RecurrenceMonthOfYear", StartDate.Month)));
                DayOfMonth = intOf(item, "RecurrenceDayOfMonth", StartDate.Day);
            }
        }

        public sealed class RelativeYearlyPattern : Recurrence
        {
            public RelativeYearlyPattern() { }

            public RelativeYearlyPattern(DateTime startDate, Month month, DayOfTheWeek dayOfTheWeek, DayOfTheWeekIndex dayOfTheWeekIndex)
                : base(startDate)
            {
                Month = month;
                DayOfTheWeek = dayOfTheWeek;
                DayOfTheWeekIndex = dayOfTheWeekIndex;
            }

            internal override int Type => MailboxStore.Recurrence.YearNth;
            /// <summary>
            /// If never set, these read as 0, Sunday and First. EWS throws
            /// ServiceValidationException when they are read unset.
            /// </summary>
            public Month Month { get; set; }
            public DayOfTheWeek DayOfTheWeek { get; set; }
            public DayOfTheWeekIndex DayOfTheWeekIndex { get; set; }

            internal override void WritePattern(Item item)
            {
                item.SetRaw("RecurrenceInterval", 1);
                item.SetRaw("RecurrenceMonthOfYear", (int)Month);
                item.SetRaw("RecurrenceDayOfWeekMask", MaskOf(DayOfTheWeek));
                item.SetRaw("RecurrenceInstance", (int)DayOfTheWeekIndex + 1);
            }

            internal override void ReadPattern(Item item)
            {
                Month = (Month)Math.Min(12, Math.Max(1, intOf(item, "RecurrenceMonthOfYear", StartDate.Month)));
                DayOfTheWeek = DayOfMask(intOf(item, "RecurrenceDayOfWeekMask", 1));
                DayOfTheWeekIndex = (DayOfTheWeekIndex)Math.Min(4, Math.Max(0, intOf(item, "RecurrenceInstance", 1) - 1));
            }
        }
    }

    public sealed class OccurrenceInfo
    {
        internal OccurrenceInfo(ItemId itemId, DateTime start, DateTime end, DateTime originalStart)
        {
            ItemId = itemId;
            Start = start;
            End = end;
            OriginalStart = originalStart;
        }

        public ItemId ItemId { get; private set; }
        public DateTime Start { get; private set; }
        public DateTime End { get; private set; }
        public DateTime OriginalStart { get; private set; }
    }

    public sealed class DeletedOccurrenceInfo
    {
        internal DeletedOccurrenceInfo(DateTime originalStart)
        {
            OriginalStart = originalStart;
        }

        public DateTime OriginalStart { get; private set; }
    }

    public sealed class OccurrenceInfoCollection : ComplexPropertyCollection<OccurrenceInfo>
    {
        internal OccurrenceInfoCollection(IEnumerable<OccurrenceInfo> infos)
        {
            items.AddRange(infos);
        }
    }

    public sealed class DeletedOccurrenceInfoCollection : ComplexPropertyCollection<DeletedOccurrenceInfo>
    {
        internal DeletedOccurrenceInfoCollection(IEnumerable<DeletedOccurrenceInfo> infos)
        {
            items.AddRange(infos);
        }
    }
}
