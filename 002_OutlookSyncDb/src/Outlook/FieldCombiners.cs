using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace OutlookSyncDb.Outlook
{
    // Split database fields that make up one Outlook property. A combiner collects the parts
    // written one by one; IsCompleteSet tells when every part has arrived and Value is the whole.
    // The static Get... methods take a stored value apart again.

    /// <summary>A date and a time of day written as two fields.</summary>
    public class DateTimeCombine
    {
        private DateTime? date;
        private TimeSpan? time;

        public DateTime Date { get { return date ?? DateTime.MinValue; } set { date = value.Date; } }
        public TimeSpan Time { get { return time ?? TimeSpan.Zero; } set { time = value; } }
        public bool IsCompleteSet { get { return date.HasValue && time.HasValue; } }
        public DateTime Value { get { return Date.Add(Time); } }
    }

    /// <summary>
    /// Name1/Name2/NameAssignmentKind of a contact: a person has last name (Name1) and first name
    /// (Name2), a company has its name in Name1.
    /// </summary>
    public class NameCombine
    {
        private string name1, name2;
        private int? kind;
        private bool name1Set, name2Set;

        public string Name1 { get { return name1; } set { name1 = value; name1Set = true; } }
        public string Name2 { get { return name2; } set { name2 = value; name2Set = true; } }
        public int NameAssignmentKind { get { return kind ?? (int)IdentityAssignmentKind.Person; } set { kind = value; } }
        public bool IsCompleteSet { get { return name1Set && name2Set && kind.HasValue; } }

        public void SetProperties(IOutlookItem item)
        {
            if (NameAssignmentKind == (int)IdentityAssignmentKind.Company)
            {
                set(item, "CompanyName", Name1);
            }
            else
            {
                // A person has no company: the reading side takes any company name for a company.
                set(item, "CompanyName", string.Empty);
                set(item, "LastName", Name1);
                set(item, "FirstName", Name2);
            }
        }

        private static void set(IOutlookItem item, string field, string value)
        {
            item.SetPropertyValue(new OutlookFieldProperties { FieldName = field, ItemType = OutlookItemType.olContactItem, DataType = OutlookFieldType.String }, value ?? string.Empty);
        }
    }

    /// <summary>A street with its house number ("Hauptstraße 12a").</summary>
    public class StreetHouseNumberCombine
    {
        // Street, blank, then a house number that starts with a digit: "12", "12a", "12-14", "12 b".
        private static readonly Regex streetRegex = new Regex(@"^(?<street>.*?)\s+(?<number>\d+\s*[a-zA-Z]?(\s*[-/]\s*\d+\s*[a-zA-Z]?)?)$");
        private string street, houseNumber;
        private bool streetSet, houseNumberSet;

        public string Street { get { return street; } set { street = value; streetSet = true; } }
        public string HouseNumber { get { return houseNumber; } set { houseNumber = value; houseNumberSet = true; } }
        public bool IsCompleteSet { get { return streetSet && houseNumberSet; } }
        public string Value { get { return string.Join(" ", new[] { Street, HouseNumber }.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim())); } }

        internal static Match Parse(string street)
        {
            return streetRegex.Match(street == null ? string.Empty : street.Trim());
        }

        public static string GetStreetWithoutHouseNumber(string street)
        {
            if (street == null) return null;
            Match m = Parse(street);
            return m.Success ? m.Groups["street"].Value : street.Trim();
        }

        public static string GetHouseNumber(string street)
        {
            Match m = Parse(street);
            return m.Success ? m.Groups["number"].Value : null;
        }
    }

    /// <summary>A street with house number and its extension ("Hauptstraße 12" and "a").</summary>
    public class StreetHouseNumberExtensionCombine
    {
        private static readonly Regex numberRegex = new Regex(@"^(?<number>\d+)\s*(?<extension>.*)$");
        private string street, houseNumber, extension;
        private bool streetSet, houseNumberSet, extensionSet;

        public string Street { get { return street; } set { street = value; streetSet = true; } }
        public string HouseNumber { get { return houseNumber; } set { houseNumber = value; houseNumberSet = true; } }
        public string Extension { get { return extension; } set { extension = value; extensionSet = true; } }
        public bool IsCompleteSet { get { return streetSet && houseNumberSet && extensionSet; } }

        public string Value
        {
            get
            {
                string number = ((HouseNumber ?? string.Empty).Trim() + (Extension ?? string.Empty).Trim());
                return string.Join(" ", new[] { Street, number }.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim()));
            }
        }

        private static Match parseNumber(string street)
        {
            string number = StreetHouseNumberCombine.GetHouseNumber(street);
            return number == null ? Match.Empty : numberRegex.Match(number);
        }

        public static string GetHouseNumber(string street)
        {
            Match m = parseNumber(street);
            return m.Success ? m.Groups["number"].Value : null;
        }

        public static string GetExtension(string street)
        {
            Match m = parseNumber(street);
            return m.Success ? m.Groups["extension"].Value : null;
        }
    }

    /// <summary>Up to three lines of an address street field.</summary>
    public class AdressLineCombine
    {
        private string line1, line2, line3;
        private bool line1Set, line2Set, line3Set;

        public string Line1 { get { return line1; } set { line1 = value; line1Set = true; } }
        public string Line2 { get { return line2; } set { line2 = value; line2Set = true; } }
        public string Line3 { get { return line3; } set { line3 = value; line3Set = true; } }
        public bool IsCompleteSet { get { return line1Set && line2Set && line3Set; } }

        /// <summary>The lines joined by line breaks; empty trailing lines are left out.</summary>
        public string Value
        {
            get
            {
                string[] lines = { Line1 ?? string.Empty, Line2 ?? string.Empty, Line3 ?? string.Empty };
                return string.Join("\r\n", lines).TrimEnd('\r', '\n');
            }
        }

        private static string getLine(string street, int index)
        {
            if (street == null) return null;
            string[] lines = street.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
            if (index >= lines.Length) return null;
            // The third line takes all further lines, so nothing is lost.
            return index == 2 ? string.Join(" ", lines.Skip(2)) : lines[index];
        }

        public static string GetLine1(string street) { return getLine(street, 0); }
        public static string GetLine2(string street) { return getLine(street, 1); }
        public static string GetLine3(string street) { return getLine(street, 2); }
    }

    /// <summary>First and last name in one field ("John Doe"): the last word is the last name.</summary>
    public static class NameCombineConvert
    {
        public static string GetCombineValue(string firstName, string lastName)
        {
            return string.Join(" ", new[] { firstName, lastName }.Where(s => !string.IsNullOrWhiteSpace(s)).Select(s => s.Trim()));
        }

        /// <summary>Index 0 gives the first name, 1 the last name.</summary>
        public static string GetName(int index, string value)
        {
            string text = (value ?? string.Empty).Trim();
            int split = text.LastIndexOf(' ');
            string first = split < 0 ? string.Empty : text.Substring(0, split).Trim();
            string last = split < 0 ? text : text.Substring(split + 1);
            return index == 0 ? first : last;
        }
    }

    /// <summary>
    /// Several values in one field, separated by "; ", each at a fixed position. The whole text is
    /// also kept in a named property, so that values beyond the Outlook fields are not lost.
    /// </summary>
    internal static class SeparatedList
    {
        private const string separator = "; ";

        public static string[] Split(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return new string[0];
            return value.Split(new[] { ';' }).Select(s => s.Trim()).ToArray();
        }

        public static string Get(int index, string value)
        {
            string[] parts = Split(value);
            return index < parts.Length && parts[index].Length > 0 ? parts[index] : null;
        }

        /// <summary>
        /// The stored whole text when its leading parts still equal the current field values,
        /// otherwise the field values joined anew (empty trailing ones left out).
        /// </summary>
        public static string Combine(string stored, params string[] values)
        {
            string[] storedParts = Split(stored);
            bool storedMatches = storedParts.Length > 0
                && values.Select((v, i) => (v ?? string.Empty).Trim() == (i < storedParts.Length ? storedParts[i] : string.Empty)).All(x => x);
            if (storedMatches)
                return stored;
            var parts = values.Select(v => (v ?? string.Empty).Trim()).ToList();
            while (parts.Count > 0 && parts[parts.Count - 1].Length == 0)
                parts.RemoveAt(parts.Count - 1);
            return parts.Count == 0 ? null : string.Join(separator, parts);
        }
    }

    /// <summary>E-mail 2 and 3 (and further addresses) in one field.</summary>
    public static class EmailCombineConvert
    {
        public static string GetCombineValue(string email2, string email3, string storedCombine)
        {
            return SeparatedList.Combine(storedCombine, email2, email3);
        }

        public static string GetEmailAddress(int index, string value)
        {
            return SeparatedList.Get(index, value);
        }
    }

    /// <summary>Business, assistant, mobile and home phone (and further numbers) in one field.</summary>
    public static class TelephoneNumberCombineConvert
    {
        public static string GetCombineVale(string business, string assistant, string mobile, string home, string storedCombine)
        {
            return SeparatedList.Combine(storedCombine, business, assistant, mobile, home);
        }

        public static string GetNrFromCombine(int index, string value)
        {
            return SeparatedList.Get(index, value);
        }
    }
}
