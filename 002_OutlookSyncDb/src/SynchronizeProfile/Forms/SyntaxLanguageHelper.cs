using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Dynamic;

namespace OutlookSyncDb.SyntaxEditor.Languages
{
    /// <summary>
    /// Adds the placeholders of a profile (text substitutions, field parameters, dynamic-profile values)
    /// to a loaded language, so that the editor knows them as their own tokens.
    /// </summary>
    public static class SyntaxLanguageHelper
    {
        private const string TextSubstitutionGroup = "TextSubstitutionPlaceholder";
        private const string ParameterGroup = "FieldParameterPlaceholder";
        private const string DynamicGroup = "DynamicProfilePlaceholder";
        private const string PlaceholderStyle = "PlaceholderStyle";

        /// <summary>Adds one pattern group per list; a null or empty list adds nothing.</summary>
        public static void ModifyLanguage(ref DynamicSyntaxLanguage language, List<string> textSubstitutions, List<string> parameters, List<string> dynamicPlaceholders)
        {
            if (!language.HighlightingStyles.Any(s => s.Key == PlaceholderStyle))
                language.HighlightingStyles.Add(new HighlightingStyle(PlaceholderStyle, System.Drawing.Color.DarkOrange, true));
            setGroup(language, TextSubstitutionGroup, textSubstitutions);
            setGroup(language, ParameterGroup, parameters);
            setGroup(language, DynamicGroup, dynamicPlaceholders);
        }

        /// <summary>Replaces the text-substitution placeholders of a language that ModifyLanguage prepared.</summary>
        public static void RefreshLanguage(SyntaxLanguage language, List<string> textSubstitutions)
        {
            if (language is DynamicSyntaxLanguage dynamicLanguage)
                setGroup(dynamicLanguage, TextSubstitutionGroup, textSubstitutions);
        }

        private static void setGroup(DynamicSyntaxLanguage language, string key, List<string> placeholders)
        {
            List<DynamicLexicalPatternGroup> groups = language.DefaultLexicalState.LexicalPatternGroups;
            groups.RemoveAll(g => g.Key == key);
            if (placeholders == null || placeholders.Count == 0)
                return;
            var group = new DynamicLexicalPatternGroup(key, key + "Token", PlaceholderStyle, false, false);
            group.Patterns.AddRange(placeholders.Where(p => !string.IsNullOrEmpty(p)).Distinct());
            // Placeholders go first so that they win over the general parameter pattern.
            groups.Insert(0, group);
        }
    }
}
