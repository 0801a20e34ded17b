// Stand-in for Actipro SyntaxEditor: the SyntaxEditor control, an editor on a multi-line text box. The
// text lives in its Document (undo/redo, language, parse data); the view edits the selection and uses the
// clipboard; after each pause in editing the document is parsed (while SemanticParserService runs) and
// UserInterfaceUpdate is raised. Languages do not colour the text.
using System;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.Products.SyntaxEditor;

namespace ActiproSoftware.SyntaxEditor
{
    public class SelectionEventArgs : EventArgs
    {
        public SelectionEventArgs(DocumentPosition displayCaretDocumentPosition, int displayCaretCharacterColumn)
        {
            DisplayCaretDocumentPosition = displayCaretDocumentPosition;
            DisplayCaretCharacterColumn = displayCaretCharacterColumn;
        }

        /// <summary>Line and character of the caret, both counted from 1.</summary>
        public DocumentPosition DisplayCaretDocumentPosition { get; }
        /// <summary>Column of the caret counted from 1, with tabs expanded to the editor's tab size.</summary>
        public int DisplayCaretCharacterColumn { get; }
    }

    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

    public class SyntaxEditor : Control
    {
        private readonly TextBox textBox;
        private readonly Timer idleTimer = new Timer { Interval = 300 };
        private Document document;
        private bool syncing;
        private int lastSelectionStart = -1, lastSelectionLength = -1;

        public SyntaxEditor()
        {
            textBox = new TextBox
            {
                Multiline = true, AcceptsReturn = true, AcceptsTab = true, WordWrap = false, HideSelection = false,
                ScrollBars = ScrollBars.Both, Font = new Font(FontFamily.GenericMonospace, 9f)
            };
            textBox.TextChanged += TextBox_TextChanged;
            textBox.KeyDown += TextBox_KeyDown;
            textBox.KeyUp += (s, e) => CheckSelection();
            textBox.MouseUp += (s, e) => CheckSelection();
            textBox.ContextMenuStrip = CreateContextMenu();
            Controls.Add(textBox);
            idleTimer.Tick += IdleTimer_Tick;
            SelectedView = new EditorView(this);
            Caret = new Caret(this);
            Document = new Document();
        }

        public EditorView SelectedView { get; }
        public Caret Caret { get; }
        /// <summary>
        /// The text box draws tabs at its own fixed width, so TabSize here changes only the column
        /// reported in SelectionChanged, whereas Actipro's editor also lays the text out at its tab
        /// size.
        /// </summary>
        public int TabSize { get; set; } = 4;

        public Document Document
        {
            get => document;
            set
            {
                if (document != null)
                {
                    document.Changed -= Document_Changed;
                    document.UndoRedoStateChanged -= Document_UndoRedoStateChanged;
                }
                document = value ?? new Document();
                document.Changed += Document_Changed;
                document.UndoRedoStateChanged += Document_UndoRedoStateChanged;
                Document_Changed(0);
            }
        }

        public override string Text
        {
            get => document?.Text ?? string.Empty;
            set { if (document != null) document.Text = value; }
        }

        public event UndoRedoStateChangedEventHandler DocumentUndoRedoStateChanged;
        public event SelectionEventHandler SelectionChanged;
        public event EventHandler UserInterfaceUpdate;

        internal TextBox TextBox => textBox;

        internal void Select(int start, int length)
        {
            start = Math.Max(0, Math.Min(start, textBox.TextLength));
            textBox.Select(start, Math.Max(0, Math.Min(length, textBox.TextLength - start)));
            textBox.ScrollToCaret();
            CheckSelection();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            textBox.Bounds = ClientRectangle;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            textBox.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                idleTimer.Dispose();
            base.Dispose(disposing);
        }

        private void Document_Changed(int caretAfter)
        {
            if (!syncing)
            {
                syncing = true;
                try
                {
                    textBox.Text = document.Text;
                    // The text box may store line breaks its own way; the document keeps what is shown.
                    if (textBox.Text != document.Text)
                        document.SetText(textBox.Text, caretAfter);
                    Select(caretAfter, 0);
                }
                finally { syncing = false; }
            }
            OnTextChanged(EventArgs.Empty);
            idleTimer.Stop();
            idleTimer.Start();
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (syncing)
                return;
            syncing = true;
            try { document.ApplyEdit(textBox.Text, DocumentModificationType.Typing, textBox.SelectionStart); }
            finally { syncing = false; }
            CheckSelection();
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Control || e.Alt)
                return;
            switch (e.KeyCode)
            {
                case Keys.Z: document.UndoRedo.Undo(); break;
                case Keys.Y: document.UndoRedo.Redo(); break;
                case Keys.X: SelectedView.CutToClipboard(); break;
                case Keys.C: SelectedView.CopyToClipboard(); break;
                case Keys.V: SelectedView.PasteFromClipboard(); break;
                case Keys.A: Select(0, textBox.TextLength); break;
                default: return;
            }
            e.SuppressKeyPress = true;
            e.Handled = true;
        }

        private void Document_UndoRedoStateChanged(object sender, UndoRedoStateChangedEventArgs e) =>
            DocumentUndoRedoStateChanged?.Invoke(this, e);

        private void IdleTimer_Tick(object sender, EventArgs e)
        {
            idleTimer.Stop();
            SemanticParserService.Parse(document);
            UserInterfaceUpdate?.Invoke(this, EventArgs.Empty);
        }

        private void CheckSelection()
        {
            if (textBox.SelectionStart == lastSelectionStart && textBox.SelectionLength == lastSelectionLength)
                return;
            lastSelectionStart = textBox.SelectionStart;
            lastSelectionLength = textBox.SelectionLength;
            int caret = Caret.Offset;
            DocumentPosition position = document.OffsetToPosition(caret);
            int column = 0;
            string text = document.Text;
            for (int i = caret - position.Character; i < caret && i < text.Length; i++)
                column = text[i] == '\t' ? (column / TabSize + 1) * TabSize : column + 1;
            SelectionChanged?.Invoke(this, new SelectionEventArgs(new DocumentPosition(position.Line + 1, position.Character + 1), column + 1));
            idleTimer.Stop();
            idleTimer.Start();
        }

        private ContextMenuStrip CreateContextMenu()
        {
            var menu = new ContextMenuStrip();
            ToolStripItem Add(string name, string builtIn, Action action)
            {
                ToolStripItem item = menu.Items.Add(SR.GetString(name, builtIn), null, (s, e) => action());
                item.Tag = name;
                return item;
            }
            ToolStripItem undo = Add("DefaultContextMenu_UndoMenuItem_Text", "&Undo", () => document.UndoRedo.Undo());
            ToolStripItem redo = Add("DefaultContextMenu_RedoMenuItem_Text", "&Redo", () => document.UndoRedo.Redo());
            menu.Items.Add(new ToolStripSeparator());
            ToolStripItem cut = Add("DefaultContextMenu_CutMenuItem_Text", "Cu&t", () => SelectedView.CutToClipboard());
            ToolStripItem copy = Add("DefaultContextMenu_CopyMenuItem_Text", "&Copy", () => SelectedView.CopyToClipboard());
            Add("DefaultContextMenu_PasteMenuItem_Text", "&Paste", () => SelectedView.PasteFromClipboard());
            Add("DefaultContextMenu_DeleteMenuItem_Text", "&Delete", () => SelectedView.Delete());
            menu.Items.Add(new ToolStripSeparator());
            Add("DefaultContextMenu_SelectAllMenuItem_Text", "Select &All", () => Select(0, textBox.TextLength));
            menu.Opening += (s, e) =>
            {
                foreach (ToolStripItem item in menu.Items)
                    if (item.Tag is string name)
                        item.Text = SR.GetString(name, item.Text);
                undo.Enabled = document.UndoRedo.CanUndo;
                redo.Enabled = document.UndoRedo.CanRedo;
                cut.Enabled = copy.Enabled = textBox.SelectionLength > 0;
            };
            return menu;
        }
    }

    public class Caret
    {
        private readonly SyntaxEditor editor;
        internal Caret(SyntaxEditor editor) { this.editor = editor; }

        public int Offset
        {
            get => editor.TextBox.SelectionStart + editor.TextBox.SelectionLength;
            set => editor.Select(value, 0);
        }
    }

    /// <summary>The editor's view: its selection, edits on it, and the clipboard.</summary>
    public class EditorView
    {
        private readonly SyntaxEditor editor;
        internal EditorView(SyntaxEditor editor) { this.editor = editor; }

        public string SelectedText => editor.TextBox.SelectedText;

        public void ReplaceSelectedText(DocumentModificationType type, string text)
        {
            TextBox box = editor.TextBox;
            editor.Document.Replace(box.SelectionStart, box.SelectionLength, text, type);
        }

        public void CopyToClipboard()
        {
            if (editor.TextBox.SelectionLength > 0)
                Clipboard.SetText(editor.TextBox.SelectedText);
        }

        public void CutToClipboard()
        {
            if (editor.TextBox.SelectionLength == 0)
                return;
            CopyToClipboard();
            ReplaceSelectedText(DocumentModificationType.Cut, string.Empty);
        }

        public void PasteFromClipboard()
        {
            if (Clipboard.ContainsText())
                ReplaceSelectedText(DocumentModificationType.Paste, Clipboard.GetText());
        }

        /// <summary>Deletes the selection, or the character after the caret (a CR LF pair as one).</summary>
        public void Delete()
        {
            TextBox box = editor.TextBox;
            if (box.SelectionLength > 0)
            {
                ReplaceSelectedText(DocumentModificationType.Delete, string.Empty);
                return;
            }
            string text = editor.Document.Text;
            int offset = box.SelectionStart;
            if (offset >= text.Length)
                return;
            int length = text[offset] == '\r' && offset + 1 < text.Length && text[offset + 1] == '\n' ? 2 : 1;
            editor.Document.Replace(offset, length, string.Empty, DocumentModificationType.Delete);
        }
    }
}
