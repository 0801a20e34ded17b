// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): search filters, evaluated
// on the items and folders of the mailbox store, and the AQS query strings FindItems takes
// (field:"value", OR, AND, NOT, parentheses; System.Category, subject, body, from, to; bare words
// search subject and body).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum LogicalOperator { And, Or }
    /// <summary>
    /// The EWS Managed API also has ContainmentMode.ExactPhrase, which this stub omits.
    /// </summary>
    public enum ContainmentMode { FullString, Prefixed, Substring, PrefixOnWords }
    /// <summary>
    /// The EWS Managed API also has ComparisonMode.IgnoreNonSpacingCharacters and
    /// ComparisonMode.Loose, which this stub omits.
    /// </summary>
    public enum ComparisonMode { Exact, IgnoreCase }

    /// <summary>
    /// In the EWS Managed API a search filter is serialized and evaluated by Exchange. This stub
    /// evaluates it in memory through Matches against the store's items and folders.
    /// </summary>
    public abstract class SearchFilter
    {
        internal abstract bool Matches(ServiceObject target);

        internal static object ValueOf(PropertyDefinitionBase definition, ServiceObject target)
        {
            try
            {
                return definition.Get(target);
            }
            catch (ServiceObjectPropertyException)
            {
                return null;
            }
        }

        // -1, 0, 1; null when the two can't be compared. A missing value counts as the default of the other's type.
        internal static int? Compare(object actual, object wanted)
        {
            if (actual == null && wanted != null && wanted.GetType().IsValueType)
                actual = Activator.CreateInstance(wanted.GetType());
            if (actual == null || wanted == null)
                return actual == wanted ? 0 : (int?)null;
            if (actual is ServiceId sid)
                actual = sid.UniqueId;
            if (wanted is ServiceId wid)
                wanted = wid.UniqueId;
            if (actual is string a && wanted != null)
                return string.Compare(a, Convert.ToString(wanted, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
            if (actual is DateTime ad && wanted is DateTime wd)
                return ad.ToUniversalTime().CompareTo(wd.ToUniversalTime());
            if (actual is Enum || wanted is Enum || actual is IConvertible && wanted is IConvertible)
            {
                try
                {
                    return Convert.ToDouble(actual, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(wanted is Enum ? Convert.ToInt32(wanted) : wanted, CultureInfo.InvariantCulture));
                }
                catch (FormatException)
                {
                    return string.Compare(Convert.ToString(actual), Convert.ToString(wanted), StringComparison.OrdinalIgnoreCase);
                }
                catch (InvalidCastException)
                {
                    return null;
                }
            }
            return Equals(actual, wanted) ? 0 : (int?)null;
        }

        public abstract class PropertyBasedFilter : SearchFilter
        {
            internal PropertyBasedFilter(PropertyDefinitionBase propertyDefinition)
            {
                PropertyDefinition = propertyDefinition;
            }

            public PropertyDefinitionBase PropertyDefinition { get; set; }
        }

        public abstract class RelationalFilter : PropertyBasedFilter
        {
            internal RelationalFilter(PropertyDefinitionBase propertyDefinition, object value)
                : base(propertyDefinition)
            {
                Value = value;
            }

            public object Value { get; set; }

            internal abstract bool Accept(int comparison);

            internal override bool Matches(ServiceObject target)
            {
                var actual = ValueOf(PropertyDefinition, target);
                // multi-valued (categories, string arrays): any value
                if (actual is IEnumerable list && !(actual is string) && !(actual is byte[]))
                {
                    var values = list.Cast<object>().ToList();
                    return values.Any(v => Compare(v, Value) is int c && Accept(c));
                }
                var cmp = Compare(actual, Value);
                return cmp.HasValue && Accept(cmp.Value);
            }
        }

        public sealed class IsEqualTo : RelationalFilter
        {
            public IsEqualTo(PropertyDefinitionBase propertyDefinition, object value) : base(propertyDefinition, value) { }
            internal override bool Accept(int c) => c == 0;
        }

        public sealed class IsGreaterThanOrEqualTo : RelationalFilter
        {
            public IsGreaterThanOrEqualTo(PropertyDefinitionBase propertyDefinition, object value) : base(propertyDefinition, value) { }
            internal override bool Accept(int c) => c >= 0;
        }

        public sealed class ContainsSubstring : PropertyBasedFilter
        {
            public ContainsSubstring(PropertyDefinitionBase propertyDefinition, string value)
                : this(propertyDefinition, value, ContainmentMode.Substring, ComparisonMode.IgnoreCase)
            {
            }

            public ContainsSubstring(PropertyDefinitionBase propertyDefinition, string value, ContainmentMode containmentMode, ComparisonMode comparisonMode)
                : base(propertyDefinition)
            {
                Value = value;
                ContainmentMode = containmentMode;
                ComparisonMode = comparisonMode;
            }

            public string Value { get; set; }
            public ContainmentMode ContainmentMode { get; set; }
            public ComparisonMode ComparisonMode { get; set; }

            internal override bool Matches(ServiceObject target)
            {
                var actual = ValueOf(PropertyDefinition, target);
                var texts = actual is string s ? new[] { s } : actual is IEnumerable e && !(actual is byte[]) ? e.Cast<object>().Select(Convert.ToString) : new[] { Convert.ToString(actual) };
                var cmp = ComparisonMode == ComparisonMode.Exact ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                foreach (var text in texts.Where(t => t != null))
                {
                    switch (ContainmentMode)
                    {
                        case ContainmentMode.FullString: if (string.Equals(text, Value, cmp)) return true; break;
                        case ContainmentMode.Prefixed: if (text.StartsWith(Value ?? "", cmp)) return true; break;
                        case ContainmentMode.PrefixOnWords: if (Regex.Split(text, @"\W+").Any(w => w.StartsWith(Value ?? "", cmp))) return true; break;
                        default: if (text.IndexOf(Value ?? "", cmp) >= 0) return true; break;
                    }
                }
                return false;
            }
        }

        public sealed class Not : SearchFilter
        {
            public Not(SearchFilter searchFilter)
            {
                SearchFilter = searchFilter;
            }

            public SearchFilter SearchFilter { get; set; }
            internal override bool Matches(ServiceObject target) => !SearchFilter.Matches(target);
        }

        public sealed class SearchFilterCollection : SearchFilter, IEnumerable<SearchFilter>
        {
            private readonly List<SearchFilter> filters = new List<SearchFilter>();

            public SearchFilterCollection()
                : this(LogicalOperator.And)
            {
            }

            public SearchFilterCollection(LogicalOperator logicalOperator, params SearchFilter[] searchFilters)
                : this(logicalOperator, (IEnumerable<SearchFilter>)searchFilters)
            {
            }

            public SearchFilterCollection(LogicalOperator logicalOperator, IEnumerable<SearchFilter> searchFilters)
            {
                LogicalOperator = logicalOperator;
                if (searchFilters != null)
                    filters.AddRange(searchFilters);
            }

            public LogicalOperator LogicalOperator { get; set; }
            public int Count => filters.Count;

            public void Add(SearchFilter searchFilter)
            {
                filters.Add(searchFilter);
            }

            public void AddRange(IEnumerable<SearchFilter> searchFilters)
            {
                filters.AddRange(searchFilters);
            }

            internal override bool Matches(ServiceObject target)
            {
                return LogicalOperator == LogicalOperator.And ? filters.All(f => f.Matches(target)) : filters.Count == 0 || filters.Any(f => f.Matches(target));
            }

            public IEnumerator<SearchFilter> GetEnumerator()
            {
                return filters.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }

    // AQS query strings as FindItems takes them.
    internal sealed class QueryString
    {
        private readonly List<string> tokens;
        private int pos;

        private QueryString(string query)
        {
            // Exchange applies the AQS string of FindItems on the server. This stub tokenizes it
            // locally and turns it into the in-memory filters above.
            tokens = Regex.Matches(query ?? "", "\"[^\"]*\"|\\(|\\)|[^\\s()\"]+:\"[^\"]*\"|[^\\s()]+").Cast<Match>().Select(m => m.Value).ToList();
        }

        public static SearchFilter Parse(string query)
        {
            if (string.IsNullOrWhiteSpace(query))
                return null;
            var q = new QueryString(query);
            return q.orExpr();
        }

        private string peek => pos < tokens.Count ? tokens[pos] : null;

        private SearchFilter orExpr()
        {
            var parts = new List<SearchFilter> { andExpr() };
            while (string.Equals(peek, "OR", StringComparison.Ordinal))
            {
                pos++;
                parts.Add(andExpr());
            }
            return parts.Count == 1 ? parts[0] : new SearchFilter.SearchFilterCollection(LogicalOperator.Or, parts);
        }

        private SearchFilter andExpr()
        {
            var parts = new List<SearchFilter> { unary() };
            while (peek != null && peek != ")" && peek != "OR")
            {
                if (peek == "AND")
                    pos++;
                parts.Add(unary());
            }
            return parts.Count == 1 ? parts[0] : new SearchFilter.SearchFilterCollection(LogicalOperator.And, parts);
        }

        private SearchFilter unary()
        {
            var token = peek;
            pos++;
            if (token == "NOT")
                return new SearchFilter.Not(unary());
            if (token == "(")
            {
                var inner = orExpr();
                if (peek == ")")
                    pos++;
                return inner;
            }
            var colon = token.IndexOf(':');
            if (colon > 0 && !token.StartsWith("\""))
                return term(token.Substring(0, colon), unquote(token.Substring(colon + 1)));
            return new SearchFilter.SearchFilterCollection(LogicalOperator.Or,
                new SearchFilter.ContainsSubstring(ItemSchema.Subject, unquote(token)), new SearchFilter.ContainsSubstring(ItemSchema.Body, unquote(token)));
        }

        private static string unquote(string s)
        {
            return s.Length >= 2 && s.StartsWith("\"") && s.EndsWith("\"") ? s.Substring(1, s.Length - 2) : s;
        }

        private static SearchFilter term(string field, string value)
        {
            switch (field.ToLowerInvariant())
            {
                case "system.category":
                case "category":
                case "categories":
                    return new SearchFilter.IsEqualTo(ItemSchema.Categories, value);
                case "system.subject":
                case "subject":
                    return new SearchFilter.ContainsSubstring(ItemSchema.Subject, value);
                case "body":
                    return new SearchFilter.ContainsSubstring(ItemSchema.Body, value);
                case "from":
                    return new SearchFilter.ContainsSubstring(EmailMessageSchema.Sender, value);
                case "to":
                    return new SearchFilter.ContainsSubstring(EmailMessageSchema.ToRecipients, value);
                // Any field keyword not listed above falls back to a subject-or-body substring
                // search for the value, and the keyword itself is dropped. Exchange's AQS also has
                // its own keywords, such as received and hasattachment.
                default:
                    return new SearchFilter.SearchFilterCollection(LogicalOperator.Or,
                        new SearchFilter.ContainsSubstring(ItemSchema.Subject, value), new SearchFilter.ContainsSubstring(ItemSchema.Body, value));
            }
        }
    }
}
