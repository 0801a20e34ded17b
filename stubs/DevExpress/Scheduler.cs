// Stand-in for DevExpress.XtraScheduler recurrence info and DevExpress.XtraScheduler.Xml's persistence helper:
// a recurrence (type, periodicity, weekdays, day/month, week of month, start, end or occurrence count, Id) is
// written as one <RecurrenceInfo .../> element with attributes (this stand-in's own format) and read back.
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;

namespace DevExpress.XtraScheduler
{
    public enum RecurrenceType { Daily, Weekly, Monthly, Yearly, Minutely, Hourly }
    public enum RecurrenceRange { NoEndDate, OccurrenceCount, EndByDate }
    public enum WeekOfMonth { None, First, Second, Third, Fourth, Last }

    [Flags]
    public enum WeekDays
    {
        Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64,
        WeekendDays = Sunday | Saturday, WorkDays = Monday | Tuesday | Wednesday | Thursday | Friday, EveryDay = WeekendDays | WorkDays
    }

    public interface IRecurrenceInfo
    {
        object Id { get; }
        RecurrenceType Type { get; set; }
        int Periodicity { get; set; }
        WeekDays WeekDays { get; set; }
        int DayNumber { get; set; }
        int Month { get; set; }
        WeekOfMonth WeekOfMonth { get; set; }
        DateTime Start { get; set; }
        DateTime End { get; set; }
        RecurrenceRange Range { get; set; }
        int OccurrenceCount { get; set; }
    }

    public class RecurrenceInfo : IRecurrenceInfo
    {
        public RecurrenceInfo() : this(Guid.NewGuid()) { }
        public RecurrenceInfo(object id) { Id = id; }
        public object Id { get; internal set; }
        public RecurrenceType Type { get; set; }
        public int Periodicity { get; set; } = 1;
        public WeekDays WeekDays { get; set; } = WeekDays.Monday;
        public int DayNumber { get; set; } = 1;
        public int Month { get; set; } = 1;
        public WeekOfMonth WeekOfMonth { get; set; }
        public DateTime Start { get; set; } = DateTime.Today;
        public DateTime End { get; set; } = DateTime.Today;
        public RecurrenceRange Range { get; set; }
        public int OccurrenceCount { get; set; } = 1;
    }
}

namespace DevExpress.XtraScheduler.Xml
{
    public class RecurrenceInfoXmlPersistenceHelper
    {
        const string DateFormat = "yyyy-MM-ddTHH:mm:ss";
        readonly IRecurrenceInfo info;

        public RecurrenceInfoXmlPersistenceHelper(IRecurrenceInfo info) { this.info = info; }

        public string ToXml()
        {
            var inv = CultureInfo.InvariantCulture;
            var e = new XElement("RecurrenceInfo",
                new XAttribute("Id", Convert.ToString(info.Id, inv) ?? ""),
                new XAttribute("Type", info.Type),
                new XAttribute("Periodicity", info.Periodicity),
                new XAttribute("WeekDays", (int)info.WeekDays),
                new XAttribute("DayNumber", info.DayNumber),
                new XAttribute("Month", info.Month),
                new XAttribute("WeekOfMonth", info.WeekOfMonth),
                new XAttribute("Start", info.Start.ToString(DateFormat, inv)),
                new XAttribute("Range", info.Range));
            if (info.Range == RecurrenceRange.EndByDate) e.Add(new XAttribute("End", info.End.ToString(DateFormat, inv)));
            if (info.Range == RecurrenceRange.OccurrenceCount) e.Add(new XAttribute("OccurrenceCount", info.OccurrenceCount));
            return e.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>Reads a recurrence written by ToXml; missing attributes keep their defaults. Null for empty text.</summary>
        public static RecurrenceInfo ObjectFromXml(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml)) return null;
            XElement e;
            try { e = XElement.Parse(xml); }
            catch (XmlException) { return null; }
            var inv = CultureInfo.InvariantCulture;
            string A(string name) => (string)e.Attribute(name);
            var idText = A("Id");
            var r = new RecurrenceInfo(Guid.TryParse(idText, out var g) ? (object)g : idText);
            if (A("Type") != null) r.Type = (RecurrenceType)Enum.Parse(typeof(RecurrenceType), A("Type"));
            if (A("Periodicity") != null) r.Periodicity = int.Parse(A("Periodicity"), inv);
            if (A("WeekDays") != null) r.WeekDays = (WeekDays)int.Parse(A("WeekDays"), inv);
            if (A("DayNumber") != null) r.DayNumber = int.Parse(A("DayNumber"), inv);
            if (A("Month") != null) r.Month = int.Parse(A("Month"), inv);
            if (A("WeekOfMonth") != null) r.WeekOfMonth = (WeekOfMonth)Enum.Parse(typeof(WeekOfMonth), A("WeekOfMonth"));
            if (A("Start") != null) r.Start = DateTime.ParseExact(A("Start"), DateFormat, inv);
            if (A("Range") != null) r.Range = (RecurrenceRange)Enum.Parse(typeof(RecurrenceRange), A("Range"));
            if (A("End") != null) r.End = DateTime.ParseExact(A("End"), DateFormat, inv);
            if (A("OccurrenceCount") != null) r.OccurrenceCount = int.Parse(A("OccurrenceCount"), inv);
            return r;
        }
    }
}
