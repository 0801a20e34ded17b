/*
 * Replaces the SyntaxEditor's built-in UI strings with strings from the application's own
 * resources. It also supplies an attribute and a converter that read property display names and
 * enum labels from resource managers. Init copies the listed keys only when the current thread's
 * UI culture is German; for any other language it sets nothing. Because Init reads
 * CurrentUICulture at the moment of the call, any change to the UI culture has to happen before
 * Init runs for the overrides to apply. LocalizedDisplayNameAttribute looks up its key each time
 * DisplayName is read, and LocalizedEnumConverter only binds an enum type to a fixed resource
 * manager.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Resources;
using System.Threading;
using ActiproSoftware.Products.SyntaxEditor;
using TelteZa.Shared.Localization;

namespace OutlookSyncDb.Localization
{
    public static class SyntaxEditorLocalizedManager
    {
        //Shared strings
        static void setCustomStringFromResource(string name)
        {
            // The same name is used both to look up the text in the syntax resource manager and as
            // the key passed to SR.SetCustomString. Each key in Init therefore needs an entry with
            // exactly that name in the application's resources. When the entry is missing,
            // ResourceManager.GetString returns null, and that null is passed on unchanged.
            SR.SetCustomString(name, ResourceManagers.SyntaxResourceMgr.GetString(name));
        }

        /// <summary>
        /// Each call sets the listed keys again from the resources. Nothing here clears earlier
        /// overrides, so a later switch away from German does not remove strings already set by a
        /// previous call.
        /// </summary>
        public static void Init()
        {
            // Only the language part is compared, so de-DE, de-AT and de-CH all take this branch.
            // Any culture with another language skips every override below.
            if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "de")
            {
                // Strings from GlobalSR.bin.resx stream.
                setCustomStringFromResource("DefaultContextMenu_UndoMenuItem_Text");
                setCustomStringFromResource("DefaultContextMenu_RedoMenuItem_Text");
                setCustomStringFromResource("DefaultContextMenu_CopyMenuItem_Text");
                setCustomStringFromResource("DefaultContextMenu_PasteMenuItem_Text");
                setCustomStringFromResource("DefaultContextMenu_DeleteMenuItem_Text");
                setCustomStringFromResource("DefaultContextMenu_SelectAllMenuItem_Text");
                setCustomStringFromResource("DefaultContextMenu_CutMenuItem_Text");
                // These are general dialog button captions. Adding a key here, or anywhere in this
                // block, needs a matching entry in the syntax resource file, otherwise null is
                // passed on for it.
                setCustomStringFromResource("General_CancelButton_Text");
                setCustomStringFromResource("General_CloseButton_Text");
                setCustomStringFromResource("General_OkButton_Text");

                // Strings from actiprosoftware.syntaxeditor.win.resources.dll: CustomStringTable_en-US.resources
                setCustomStringFromResource("CodeSnippet_InsertSnippetPopup_ShortcutLabel");
                // The DocumentModificationType_ keys name the kinds of edit. Only keys that appear
                // in this list are touched by Init; any editor string not named here is left as
                // Init found it.
                setCustomStringFromResource("DocumentModificationType_AutoComplete");
                setCustomStringFromResource("DocumentModificationType_AutoFormat");
                setCustomStringFromResource("DocumentModificationType_AutoIndent");
                setCustomStringFromResource("DocumentModificationType_AutoReplace");
                setCustomStringFromResource("DocumentModificationType_Backspace");
                setCustomStringFromResource("DocumentModificationType_ChangeCase");
                setCustomStringFromResource("DocumentModificationType_CommentLines");
                setCustomStringFromResource("DocumentModificationType_ConvertSpacesToTabs");
                setCustomStringFromResource("DocumentModificationType_ConvertTabsToSpaces");
                setCustomStringFromResource("DocumentModificationType_Custom");
                setCustomStringFromResource("DocumentModificationType_Cut");
                setCustomStringFromResource("DocumentModificationType_Delete");
                setCustomStringFromResource("DocumentModificationType_DragAndDrop");
                setCustomStringFromResource("DocumentModificationType_DuplicateLine");
                setCustomStringFromResource("DocumentModificationType_Enter");
                setCustomStringFromResource("DocumentModificationType_Indent");
                setCustomStringFromResource("DocumentModificationType_InsertFile");
                setCustomStringFromResource("DocumentModificationType_InsertCodeSnippetTemplate");
                setCustomStringFromResource("DocumentModificationType_OpenLine");
                setCustomStringFromResource("DocumentModificationType_Outdent");
                setCustomStringFromResource("DocumentModificationType_Paste");
                setCustomStringFromResource("DocumentModificationType_Replace");
                setCustomStringFromResource("DocumentModificationType_ReplaceAll");
                setCustomStringFromResource("DocumentModificationType_SpellingChange");
                setCustomStringFromResource("DocumentModificationType_ToggleCase");
                setCustomStringFromResource("DocumentModificationType_TransposeCharacters");
                setCustomStringFromResource("DocumentModificationType_TransposeLines");
                setCustomStringFromResource("DocumentModificationType_TransposeWords");
                setCustomStringFromResource("DocumentModificationType_TrimTrailingWhitespace");
                setCustomStringFromResource("DocumentModificationType_Typing");
                setCustomStringFromResource("DocumentModificationType_UncommentLines");
                setCustomStringFromResource("DocumentModificationType_Unknown");
                setCustomStringFromResource("DocumentModificationType_UpdateCodeSnippetTemplateFields");
                // These are the captions, labels and messages of the find and replace dialog. Each
                // entry is set on its own call, so adding or removing a line affects only that one
                // key.
                setCustomStringFromResource("FindReplaceForm_Text");
                setCustomStringFromResource("FindReplaceForm_FindButton_Text");
                setCustomStringFromResource("FindReplaceForm_FindWhatLabel_Text");
                setCustomStringFromResource("FindReplaceForm_MarkAllButton_Text");
                setCustomStringFromResource("FindReplaceForm_MarkWithCheckBox_Text");
                setCustomStringFromResource("FindReplaceForm_MatchCaseCheckBox_Text");
                setCustomStringFromResource("FindReplaceForm_MatchWholeWordCheckBox_Text");
                setCustomStringFromResource("FindReplaceForm_ReplaceButton_Text");
                setCustomStringFromResource("FindReplaceForm_ReplaceAllButton_Text");
                setCustomStringFromResource("FindReplaceForm_ReplaceWithLabel_Text");
                setCustomStringFromResource("FindReplaceForm_SearchHiddenTextCheckBox_Text");
                setCustomStringFromResource("FindReplaceForm_SearchInSelectionCheckBox_Text");
                setCustomStringFromResource("FindReplaceForm_SearchTypeCheckBox_Text");
                // The two search type list entries are set separately from the checkbox caption
                // above, so each of the three needs its own resource entry.
                setCustomStringFromResource("FindReplaceForm_SearchTypeDropDownList_Item_RegularExpressions");
                setCustomStringFromResource("FindReplaceForm_SearchTypeDropDownList_Item_Wildcards");
                setCustomStringFromResource("FindReplaceForm_SearchUpCheckBox_Text");
                setCustomStringFromResource("FindReplaceForm_Error_Message");
                setCustomStringFromResource("FindReplaceForm_NotFound_Message");
                setCustomStringFromResource("FindReplaceForm_OccurrencesReplaced_Message");
                setCustomStringFromResource("FindReplaceForm_PastSearchStartOffset_Message");
                // These are the descriptions for the regular expression helper entries. Each
                // pattern element has its own key, so a new element needs both a call here and a
                // resource entry.
                setCustomStringFromResource("FindReplaceForm_RegularExpression_SingleCharacter");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_ZeroOrMore");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_OneOrMore");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_BeginningOfLine");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_EndOfLine");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_Group");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_WordBoundary");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_Whitespace");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_LineBreak");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_OneCharacterInSet");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_OneCharacterNotInSet");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_Or");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_CharacterEscape");
                // These are the wildcard helper descriptions, kept apart from the regular
                // expression keys even where the meaning overlaps, for example one character in a
                // set.
                setCustomStringFromResource("FindReplaceForm_Wildcard_ZeroOrMore");
                setCustomStringFromResource("FindReplaceForm_Wildcard_AnySingleCharacter");
                setCustomStringFromResource("FindReplaceForm_Wildcard_AnySingleDigit");
                setCustomStringFromResource("FindReplaceForm_Wildcard_OneCharacterInSet");
                setCustomStringFromResource("FindReplaceForm_Wildcard_OneCharacterNotInSet");
                // These are the caption, label and two validation messages of the go-to-line
                // dialog.
                setCustomStringFromResource("GoToLineForm_Text");
                setCustomStringFromResource("GoToLineForm_LineNumberLabel_Text");
                setCustomStringFromResource("GoToLineForm_InvalidLineNumber_Message");
                setCustomStringFromResource("GoToLineForm_InvalidNumber_Message");
                // These are the caption, column headers and one label per statistic of the text
                // statistics dialog.
                setCustomStringFromResource("TextStatisticsForm_Text");
                setCustomStringFromResource("TextStatisticsForm_NameColumn_Text");
                setCustomStringFromResource("TextStatisticsForm_ValueColumn_Text");
                setCustomStringFromResource("TextStatisticsForm_Statistic_AverageLettersPerWord");
                setCustomStringFromResource("TextStatisticsForm_Statistic_AverageSyllablesPerWord");
                setCustomStringFromResource("TextStatisticsForm_Statistic_AverageWordsPerSentence");
                setCustomStringFromResource("TextStatisticsForm_Statistic_Characters");
                setCustomStringFromResource("TextStatisticsForm_Statistic_CommentLineCoveragePercentage");
                setCustomStringFromResource("TextStatisticsForm_Statistic_CommentLines");
                setCustomStringFromResource("TextStatisticsForm_Statistic_Consonants");
                setCustomStringFromResource("TextStatisticsForm_Statistic_FleschKincaidGradeLevel");
                setCustomStringFromResource("TextStatisticsForm_Statistic_FleschReadingEaseScore");
                setCustomStringFromResource("TextStatisticsForm_Statistic_Letters");
                setCustomStringFromResource("TextStatisticsForm_Statistic_Lines");
                setCustomStringFromResource("TextStatisticsForm_Statistic_NonWhitespaceCharacters");
                setCustomStringFromResource("TextStatisticsForm_Statistic_NonWhitespaceLines");
                setCustomStringFromResource("TextStatisticsForm_Statistic_PureCommentLines");
                setCustomStringFromResource("TextStatisticsForm_Statistic_Sentences");
                setCustomStringFromResource("TextStatisticsForm_Statistic_Syllables");
                setCustomStringFromResource("TextStatisticsForm_Statistic_Vowels");
                setCustomStringFromResource("TextStatisticsForm_Statistic_Words");
            }
        }
    }

    /// <summary>
    /// This property display-name attribute holds a resource key instead of fixed text. Because the
    /// lookup happens on every read of DisplayName, a change of UI culture after the attribute was
    /// created shows up the next time the name is read.
    /// </summary>
    class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        /// <summary>
        /// This field holds the resource key, not display text. The base attribute is constructed
        /// without a name, so the fallback below returns the base default rather than the key.
        /// </summary>
        string descriptionResource;

        public LocalizedDisplayNameAttribute(string descriptionResource)
        {
            this.descriptionResource = descriptionResource;
        }

        public override string DisplayName
        {
            get
            {
                var resources = ResourceManagers.LocalizedDisplayNameResourceManager;
                // Passing null as the culture makes the ResourceManager use the current thread's
                // UI culture, with its normal fallback to parent and neutral resources.
                var s = resources.GetString(descriptionResource, null);
                // A missing key gives null, and an empty resource value is treated the same way.
                // Both cases fall back to the base display name.
                if (!string.IsNullOrEmpty(s))
                    return s;
                else
                    return base.DisplayName;
            }
        }
    }

    /// <summary>
    /// This class adds no behaviour of its own. All conversion comes from ResourceEnumConverter;
    /// this class only fixes which resource manager supplies the enum labels.
    /// </summary>
    class LocalizedEnumConverter : ResourceEnumConverter
    {
        /// <summary>
        /// Takes the enum type, which TypeDescriptor passes in when this converter is named in a
        /// TypeConverter attribute.
        /// </summary>
        public LocalizedEnumConverter(Type type)
            : base(type, ResourceManagers.LocalizedEnumsResourceManager)
        {
        }
    }
}
