// Stand-in for Actipro SyntaxEditor Dynamic add-on: DynamicSyntaxLanguage, a language read from a language
// definition file (.xdef). Read are the language key, the highlighting styles and, per state, the explicit
// (word list) and regex pattern groups; every regex is compiled while loading, so a broken definition fails
// at once. The groups stay plain objects that callers can extend (e.g. with placeholder words).
//   <SyntaxLanguage Key="SQL">
//     <Styles><Style Key="KeywordStyle" ForeColor="Blue" Bold="True" /></Styles>
//     <States><State Key="DefaultState"><PatternGroups>
//       <ExplicitPatternGroup Key="Keyword" TokenKey="KeywordToken" Style="KeywordStyle" CaseSensitivity="Insensitive">
//         <ExplicitPatterns>select from where</ExplicitPatterns></ExplicitPatternGroup>
//       <RegexPatternGroup Key="Number" TokenKey="NumberToken" Style="NumberStyle" PatternValue="\d+" />
//     </PatternGroups></State></States>
//   </SyntaxLanguage>
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace ActiproSoftware.SyntaxEditor.Addons.Dynamic
{
    public class HighlightingStyle
    {
        public HighlightingStyle(string key, Color foreColor, bool bold)
        {
            Key = key;
            ForeColor = foreColor;
            Bold = bold;
        }

        public string Key { get; }
        public Color ForeColor { get; set; }
        public bool Bold { get; set; }
    }

    public class DynamicLexicalPatternGroup
    {
        public DynamicLexicalPatternGroup(string key, string tokenKey, string styleKey, bool regex, bool caseSensitive)
        {
            Key = key;
            TokenKey = tokenKey;
            StyleKey = styleKey;
            IsRegex = regex;
            CaseSensitive = caseSensitive;
        }

        public string Key { get; }
        public string TokenKey { get; }
        public string StyleKey { get; set; }
        public bool IsRegex { get; }
        public bool CaseSensitive { get; set; }
        /// <summary>Words of an explicit group, or regular expressions of a regex group.</summary>
        public List<string> Patterns { get; } = new List<string>();
    }

    public class DynamicLexicalState
    {
        public DynamicLexicalState(string key) { Key = key; }
        public string Key { get; }
        public List<DynamicLexicalPatternGroup> LexicalPatternGroups { get; } = new List<DynamicLexicalPatternGroup>();
    }

    public class DynamicSyntaxLanguage : SyntaxLanguage
    {
        public DynamicSyntaxLanguage(string key) : base(key) { }

        public List<HighlightingStyle> HighlightingStyles { get; } = new List<HighlightingStyle>();
        public List<DynamicLexicalState> LexicalStates { get; } = new List<DynamicLexicalState>();
        public DynamicLexicalState DefaultLexicalState => LexicalStates.FirstOrDefault();

        /// <summary>Reads a language definition file. Only plain (unencrypted) files exist here, so the key must be 0.</summary>
        public static DynamicSyntaxLanguage LoadFromXml(string path, int encryptionKey)
        {
            // This stub throws for any non-zero key. The Actipro add-on instead uses the key to
            // decrypt an encrypted language definition.
            if (encryptionKey != 0)
                throw new ArgumentException("Encrypted language definitions are not supported; pass 0 for a plain .xdef file.", nameof(encryptionKey));
            XElement root = XDocument.Load(path).Root;
            if (root == null || root.Name.LocalName != "SyntaxLanguage")
                throw new FormatException($"\"{path}\" is no language definition: its root element must be SyntaxLanguage.");
            var language = new DynamicSyntaxLanguage((string)root.Attribute("Key") ?? System.IO.Path.GetFileNameWithoutExtension(path));
            foreach (XElement style in Children(root, "Styles", "Style"))
                language.HighlightingStyles.Add(new HighlightingStyle((string)style.Attribute("Key"),
                    ColorOf((string)style.Attribute("ForeColor")), string.Equals((string)style.Attribute("Bold"), "true", StringComparison.OrdinalIgnoreCase)));
            foreach (XElement stateElement in Children(root, "States", "State"))
            {
                var state = new DynamicLexicalState((string)stateElement.Attribute("Key"));
                foreach (XElement g in stateElement.Elements().Where(e => e.Name.LocalName == "PatternGroups").Elements())
                {
                    bool regex = g.Name.LocalName == "RegexPatternGroup";
                    if (!regex && g.Name.LocalName != "ExplicitPatternGroup")
                        throw new FormatException($"{path}: unknown pattern group <{g.Name.LocalName}>.");
                    string styleKey = (string)g.Attribute("Style");
                    if (styleKey != null && language.HighlightingStyles.All(s => s.Key != styleKey))
                        throw new FormatException($"{path}: pattern group \"{(string)g.Attribute("Key")}\" names the unknown style \"{styleKey}\".");
                    var group = new DynamicLexicalPatternGroup((string)g.Attribute("Key"), (string)g.Attribute("TokenKey"), styleKey, regex,
                        !string.Equals((string)g.Attribute("CaseSensitivity"), "Insensitive", StringComparison.OrdinalIgnoreCase));
                    if (regex)
                    {
                        group.Patterns.AddRange(new[] { (string)g.Attribute("PatternValue") }.Concat(
                            g.Elements().Where(e => e.Name.LocalName == "RegexPatterns").Elements().Select(e => (string)e.Attribute("Value")))
                            .Where(p => !string.IsNullOrEmpty(p)));
                        foreach (string pattern in group.Patterns)
                            new Regex(pattern);
                    }
                    else
                        group.Patterns.AddRange(g.Elements().Where(e => e.Name.LocalName == "ExplicitPatterns")
                            .SelectMany(e => e.Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)));
                    state.LexicalPatternGroups.Add(group);
                }
                language.LexicalStates.Add(state);
            }
            if (language.LexicalStates.Count == 0)
                throw new FormatException($"{path}: the language defines no state.");
            return language;
        }

        private static IEnumerable<XElement> Children(XElement root, string list, string item) =>
            root.Elements().Where(e => e.Name.LocalName == list).Elements().Where(e => e.Name.LocalName == item);

        private static Color ColorOf(string text)
        {
            if (string.IsNullOrEmpty(text) || text == "Default")
                return Color.Empty;
            return ColorTranslator.FromHtml(text);
        }
    }
}
