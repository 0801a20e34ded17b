// Stand-in for Actipro SyntaxEditor: FindReplaceOptions and FindReplaceForm, the modeless find/replace
// window of an editor. Find Next searches from the caret (wrapping past the document end), Replace replaces
// the found text and finds the next, Replace All replaces every match as one undoable step. Each action is
// reported through StatusChanged. Closing the window hides it so that it can be shown again.
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ActiproSoftware.Products.SyntaxEditor;

namespace ActiproSoftware.SyntaxEditor
{
    public enum FindReplaceStatusChangeType { Ready, Find, Replace, PastDocumentEnd }

    public class FindReplaceOptions
    {
        public string FindText { get; set; } = string.Empty;
        public string ReplaceText { get; set; } = string.Empty;
        public bool MatchCase { get; set; }
        public bool MatchWholeWord { get; set; }

        /// <summary>
        /// This stub always searches for the find text literally and forward only. The Actipro
        /// options also offer regular-expression and wildcard search types and searching up, which
        /// this stub leaves out.
        /// </summary>
        internal Regex ToRegex()
        {
            string pattern = Regex.Escape(FindText ?? string.Empty);
            if (MatchWholeWord)
                pattern = @"\b" + pattern + @"\b";
            return new Regex(pattern, MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
        }
    }

    public class FindReplaceStatusChangeEventArgs : EventArgs
    {
        public FindReplaceStatusChangeEventArgs(FindReplaceStatusChangeType changeType, FindReplaceOptions options)
        {
            ChangeType = changeType;
            Options = options;
        }

        public FindReplaceStatusChangeType ChangeType { get; }
        public FindReplaceOptions Options { get; }
    }

    public delegate void FindReplaceStatusChangeEventHandler(object sender, FindReplaceStatusChangeEventArgs e);

    public class FindReplaceForm : Form
    {
        private readonly SyntaxEditor editor;
        private readonly FindReplaceOptions options;
        private readonly TextBox findBox = new TextBox { Location = new Point(100, 12), Width = 220 };
        private readonly TextBox replaceBox = new TextBox { Location = new Point(100, 40), Width = 220 };
        private readonly CheckBox matchCase = new CheckBox { Location = new Point(12, 70), AutoSize = true };
        private readonly CheckBox wholeWord = new CheckBox { Location = new Point(150, 70), AutoSize = true };
        private readonly Label message = new Label { Location = new Point(12, 132), AutoSize = true };

        public FindReplaceForm(SyntaxEditor editor, FindReplaceOptions options)
        {
            this.editor = editor ?? throw new ArgumentNullException(nameof(editor));
            this.options = options ?? new FindReplaceOptions();
            Text = SR.GetString("FindReplaceForm_Text", "Find and Replace");
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            ClientSize = new Size(430, 156);
            matchCase.Text = SR.GetString("FindReplaceForm_MatchCaseCheckBox_Text", "Match case");
            wholeWord.Text = SR.GetString("FindReplaceForm_MatchWholeWordCheckBox_Text", "Match whole word");
            Controls.AddRange(new Control[]
            {
                new Label { Text = SR.GetString("FindReplaceForm_FindWhatLabel_Text", "Find what:"), Location = new Point(12, 15), AutoSize = true },
                new Label { Text = SR.GetString("FindReplaceForm_ReplaceWithLabel_Text", "Replace with:"), Location = new Point(12, 43), AutoSize = true },
                findBox, replaceBox, matchCase, wholeWord, message,
                MakeButton("FindReplaceForm_FindButton_Text", "&Find Next", 12, (s, e) => FindNext()),
                MakeButton("FindReplaceForm_ReplaceButton_Text", "&Replace", 112, (s, e) => Replace()),
                MakeButton("FindReplaceForm_ReplaceAllButton_Text", "Replace &All", 212, (s, e) => ReplaceAll()),
                MakeButton("General_CloseButton_Text", "Close", 312, (s, e) => Hide())
            });
            findBox.Text = this.options.FindText;
            replaceBox.Text = this.options.ReplaceText;
            matchCase.Checked = this.options.MatchCase;
            wholeWord.Checked = this.options.MatchWholeWord;
        }

        public event FindReplaceStatusChangeEventHandler StatusChanged;

        private Button MakeButton(string name, string builtIn, int x, EventHandler click)
        {
            var button = new Button { Text = SR.GetString(name, builtIn), Location = new Point(x, 98), Width = 96 };
            button.Click += click;
            return button;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible)
                Raise(FindReplaceStatusChangeType.Ready);
        }

        private void TakeOptions()
        {
            options.FindText = findBox.Text;
            options.ReplaceText = replaceBox.Text;
            options.MatchCase = matchCase.Checked;
            options.MatchWholeWord = wholeWord.Checked;
            message.Text = string.Empty;
        }

        private void Raise(FindReplaceStatusChangeType type) => StatusChanged?.Invoke(this, new FindReplaceStatusChangeEventArgs(type, options));

        /// <summary>Selects the next match after the caret; true when one was found.</summary>
        private bool FindNext()
        {
            TakeOptions();
            if (string.IsNullOrEmpty(options.FindText))
                return false;
            Raise(FindReplaceStatusChangeType.Find);
            Regex regex = options.ToRegex();
            string text = editor.Document.Text;
            Match match = regex.Match(text, Math.Min(editor.Caret.Offset, text.Length));
            if (!match.Success)
            {
                Raise(FindReplaceStatusChangeType.PastDocumentEnd);
                match = regex.Match(text);
            }
            if (!match.Success)
            {
                message.Text = SR.GetString("FindReplaceForm_NotFound_Text", "The text was not found.");
                return false;
            }
            editor.Select(match.Index, match.Length);
            return true;
        }

        private void Replace()
        {
            TakeOptions();
            Regex regex = options.ToRegex();
            string selected = editor.SelectedView.SelectedText;
            if (selected.Length > 0 && regex.Match(selected) is Match m && m.Success && m.Length == selected.Length)
            {
                Raise(FindReplaceStatusChangeType.Replace);
                editor.SelectedView.ReplaceSelectedText(DocumentModificationType.Replace, options.ReplaceText);
            }
            FindNext();
        }

        private void ReplaceAll()
        {
            TakeOptions();
            if (string.IsNullOrEmpty(options.FindText))
                return;
            Raise(FindReplaceStatusChangeType.Replace);
            string text = editor.Document.Text;
            int count = 0;
            string result = options.ToRegex().Replace(text, x => { count++; return options.ReplaceText ?? string.Empty; });
            editor.Document.Replace(0, text.Length, result, DocumentModificationType.ReplaceAll);
            message.Text = string.Format(SR.GetString("FindReplaceForm_ReplaceAllCount_Text", "{0} occurrence(s) replaced."), count);
        }
    }
}
