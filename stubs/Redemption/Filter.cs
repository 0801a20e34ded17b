// Stand-in for Redemption (RDO): the filter of RDOItems.Restrict. Outlook's syntax:
//   [LastName] = 'Muster' AND ([Start] >= '2024-05-01' OR NOT [Categories] = 'Privat')
//   @SQL="urn:schemas:contacts:sn" LIKE '%ust%' AND "http://schemas.microsoft.com/mapi/string/{..}/X" IS NULL
// A field is an item property by its Outlook name, a user property by its name, or a DASL name.
// Text compares without case; [Categories] = 'x' is true when x is one of the categories.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Redemption
{
    internal static class Filter
    {
        private static readonly Regex token = new Regex(@"\s*(\[[^\]]+\]|""[^""]+""|'(?:[^']|'')*'|<=|>=|<>|=|<|>|\(|\)|[^\s()=<>]+)", RegexOptions.Compiled);

        /// <summary>
        /// This stub evaluates the filter itself, item by item in memory. It finds each field by
        /// reflection on the stub's item classes, then falls back to user and stored properties.
        /// Redemption instead hands the filter to the store as a MAPI restriction.
        /// </summary>
        public static Func<RDOMail, bool> Parse(string filter)
        {
            if (string.IsNullOrWhiteSpace(filter))
                return m => true;
            filter = filter.Trim();
            if (filter.StartsWith("@SQL=", StringComparison.OrdinalIgnoreCase))
                filter = filter.Substring(5);
            var tokens = new List<string>();
            for (var m = token.Match(filter); m.Success && m.Length > 0; m = m.NextMatch())
                tokens.Add(m.Groups[1].Value);
            int pos = 0;
            var result = or(tokens, ref pos);
            if (pos != tokens.Count)
                throw new ArgumentException("Cannot parse the filter near '" + tokens[pos] + "': " + filter);
            return result;
        }

        private static bool isWord(List<string> t, int pos, string word) => pos < t.Count && string.Equals(t[pos], word, StringComparison.OrdinalIgnoreCase);

        private static Func<RDOMail, bool> or(List<string> t, ref int pos)
        {
            var left = and(t, ref pos);
            while (isWord(t, pos, "OR"))
            {
                pos++;
                var l = left; var r = and(t, ref pos);
                left = m => l(m) || r(m);
            }
            return left;
        }

        private static Func<RDOMail, bool> and(List<string> t, ref int pos)
        {
            var left = not(t, ref pos);
            while (isWord(t, pos, "AND"))
            {
                pos++;
                var l = left; var r = not(t, ref pos);
                left = m => l(m) && r(m);
            }
            return left;
        }

        private static Func<RDOMail, bool> not(List<string> t, ref int pos)
        {
            if (isWord(t, pos, "NOT"))
            {
                pos++;
                var inner = not(t, ref pos);
                return m => !inner(m);
            }
            if (isWord(t, pos, "("))
            {
                pos++;
                var inner = or(t, ref pos);
                if (!isWord(t, pos++, ")"))
                    throw new ArgumentException("Missing ')' in the filter.");
                return inner;
            }
            return comparison(t, ref pos);
        }

        private static Func<RDOMail, bool> comparison(List<string> t, ref int pos)
        {
            if (pos >= t.Count || !(t[pos].StartsWith("[") || t[pos].StartsWith("\"")))
                throw new ArgumentException("A field name in [ ] or \" \" is expected in the filter" + (pos < t.Count ? " near '" + t[pos] + "'." : "."));
            var field = t[pos++].Trim('[', ']', '"');
            if (isWord(t, pos, "IS"))
            {
                pos++;
                bool negate = isWord(t, pos, "NOT");
                if (negate) pos++;
                if (!isWord(t, pos++, "NULL"))
                    throw new ArgumentException("IS NULL or IS NOT NULL is expected in the filter.");
                return m => isEmpty(value(m, field)) != negate;
            }
            if (pos + 1 >= t.Count)
                throw new ArgumentException("An operator and a value are expected after '" + field + "'.");
            var op = t[pos++].ToUpperInvariant();
            var literal = t[pos++];
            if (literal.StartsWith("'"))
                literal = literal.Substring(1, literal.Length - 2).Replace("''", "'");
            if (op == "LIKE")
            {
                var like = new Regex("^" + Regex.Escape(literal).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                return m => texts(value(m, field)).Any(s => like.IsMatch(s));
            }
            if (op == "CI_STARTSWITH" || op == "CI_PHRASEMATCH")
                return m => texts(value(m, field)).Any(s => op == "CI_STARTSWITH" ? s.StartsWith(literal, StringComparison.OrdinalIgnoreCase) : s.IndexOf(literal, StringComparison.OrdinalIgnoreCase) >= 0);
            if (!new[] { "=", "<>", "<", ">", "<=", ">=" }.Contains(op))
                throw new ArgumentException("Unknown operator '" + op + "' in the filter.");
            return m => compare(value(m, field), op, literal);
        }

        private static bool isEmpty(object v) => v == null || v is string s && s.Length == 0 || v is DateTime d && d.Date == RDOMail.NoDate;

        private static IEnumerable<string> texts(object v) =>
            v is string[] a ? a : v is object[] o ? new[] { string.Concat(o) } : v == null ? new string[0] : new[] { Convert.ToString(v, CultureInfo.CurrentCulture) };

        /// <summary>The field's value: a property of the item's type, else a user property, else a stored or DASL property.</summary>
        private static object value(RDOMail m, string field)
        {
            if (string.Equals(field, "Categories", StringComparison.OrdinalIgnoreCase))
                return m.List("Categories");
            var p = m.GetType().GetProperty(field, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
            if (p != null && p.GetIndexParameters().Length == 0)
                return p.GetValue(m);
            return m.UserProperties.Find(field)?.Value ?? m[field];
        }

        private static bool compare(object v, string op, string literal)
        {
            int c;
            if (v is string[] list)
                return op == "=" ? list.Any(x => string.Equals(x, literal, StringComparison.OrdinalIgnoreCase))
                    : op == "<>" ? !list.Any(x => string.Equals(x, literal, StringComparison.OrdinalIgnoreCase))
                    : list.Any(x => compare(x, op, literal));
            if (v is DateTime d)
            {
                if (!DateTime.TryParse(literal, CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal, out var l) && !DateTime.TryParse(literal, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out l))
                    throw new ArgumentException("'" + literal + "' is no date.");
                c = d.CompareTo(l);
            }
            else if (v is bool b)
                c = b.CompareTo(literal == "1" || literal == "-1" || literal.Equals("true", StringComparison.OrdinalIgnoreCase) || literal.Equals("yes", StringComparison.OrdinalIgnoreCase));
            else if (v != null && !(v is string) && double.TryParse(literal, NumberStyles.Any, CultureInfo.InvariantCulture, out var n))
                c = Convert.ToDouble(v, CultureInfo.InvariantCulture).CompareTo(n);
            else
                c = string.Compare(v == null ? "" : Convert.ToString(v, CultureInfo.CurrentCulture), literal, StringComparison.CurrentCultureIgnoreCase);
            switch (op)
            {
                case "=": return c == 0;
                case "<>": return c != 0;
                case "<": return c < 0;
                case ">": return c > 0;
                case "<=": return c <= 0;
                default: return c >= 0;
            }
        }
    }
}
