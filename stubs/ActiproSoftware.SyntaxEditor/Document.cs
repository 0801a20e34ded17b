// Stand-in for Actipro SyntaxEditor: Document, the text an editor shows, with its language, language data,
// semantic parse data, undo/redo history and offset/position conversion; plus the small value types around it.
using System;
using System.Collections.Generic;
using System.IO;

namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>
    /// Actipro's OutliningMode also has a Manual mode, which this stub leaves out.
    /// </summary>
    public enum OutliningMode { None, Automatic }

    public enum DocumentModificationType { Typing, Paste, Cut, Delete, Replace, ReplaceAll, AutoFormat, Undo, Redo }

    public class OutliningSettings
    {
        public OutliningMode Mode { get; set; }
    }

    public struct DocumentPosition
    {
        public DocumentPosition(int line, int character) { Line = line; Character = character; }
        public int Line { get; }
        public int Character { get; }
    }

    public struct TextRange
    {
        public TextRange(int startOffset, int endOffset) { StartOffset = startOffset; EndOffset = endOffset; }
        public int StartOffset { get; }
        public int EndOffset { get; }
        public int Length => EndOffset - StartOffset;
    }

    public class UndoRedoStateChangedEventArgs : EventArgs
    {
        public UndoRedoStateChangedEventArgs(bool enabledStatesChanged) { EnabledStatesChanged = enabledStatesChanged; }
        public bool EnabledStatesChanged { get; }
    }

    public delegate void UndoRedoStateChangedEventHandler(object sender, UndoRedoStateChangedEventArgs e);

    public class Document
    {
        private string text = string.Empty;
        private SyntaxLanguage language;

        public Document()
        {
            UndoRedo = new UndoRedoManager(this);
        }

        public OutliningSettings Outlining { get; } = new OutliningSettings();
        public UndoRedoManager UndoRedo { get; }
        public object LanguageData { get; set; }
        public object SemanticParseData { get; set; }

        public SyntaxLanguage Language
        {
            get => language;
            set { language = value; SemanticParseData = null; }
        }

        /// <summary>Setting the text replaces the whole document and starts a new undo history.</summary>
        public string Text
        {
            get => text;
            set
            {
                SetText(value ?? string.Empty);
                UndoRedo.Clear();
            }
        }

        public int Length => text.Length;

        /// <summary>Raised after every change of the text; the int is the caret offset after the change.</summary>
        internal event Action<int> Changed;
        public event UndoRedoStateChangedEventHandler UndoRedoStateChanged;

        public void LoadFile(string path)
        {
            using (var reader = new StreamReader(path, true))
                Text = reader.ReadToEnd();
        }

        public DocumentPosition OffsetToPosition(int offset)
        {
            offset = Math.Max(0, Math.Min(offset, text.Length));
            int line = 0, lineStart = 0;
            for (int i = 0; i < offset; i++)
            {
                if (text[i] == '\n')
                {
                    line++;
                    lineStart = i + 1;
                }
            }
            return new DocumentPosition(line, offset - lineStart);
        }

        /// <summary>Replaces a range as one undoable modification.</summary>
        internal void Replace(int offset, int length, string newText, DocumentModificationType type)
        {
            offset = Math.Max(0, Math.Min(offset, text.Length));
            length = Math.Max(0, Math.Min(length, text.Length - offset));
            string after = text.Substring(0, offset) + (newText ?? string.Empty) + text.Substring(offset + length);
            ApplyEdit(after, type, offset + (newText ?? string.Empty).Length);
        }

        /// <summary>Takes over a whole new text (e.g. typed in the editor) as one undoable modification.</summary>
        internal void ApplyEdit(string after, DocumentModificationType type, int caretAfter)
        {
            if (after == text)
                return;
            UndoRedo.Record(text, after, type);
            SetText(after, caretAfter);
        }

        internal void SetText(string value, int caretAfter = 0)
        {
            text = value;
            SemanticParseData = null;
            Changed?.Invoke(caretAfter);
        }

        internal void OnUndoRedoStateChanged(bool enabledStatesChanged) =>
            UndoRedoStateChanged?.Invoke(this, new UndoRedoStateChangedEventArgs(enabledStatesChanged));
    }

    public class UndoRedoManager
    {
        private class Step
        {
            public string Before, After;
            public DocumentModificationType Type;
            public DateTime Time;
        }

        private readonly Document document;
        private readonly List<Step> undo = new List<Step>();
        private readonly List<Step> redo = new List<Step>();

        internal UndoRedoManager(Document document) { this.document = document; }

        public bool CanUndo => undo.Count > 0;
        public bool CanRedo => redo.Count > 0;

        public void Undo()
        {
            if (!CanUndo)
                return;
            Move(undo, redo, s => s.Before);
        }

        public void Redo()
        {
            if (!CanRedo)
                return;
            Move(redo, undo, s => s.After);
        }

        public void Clear()
        {
            bool changed = CanUndo || CanRedo;
            undo.Clear();
            redo.Clear();
            document.OnUndoRedoStateChanged(changed);
        }

        internal void Record(string before, string after, DocumentModificationType type)
        {
            bool wasUndo = CanUndo, wasRedo = CanRedo;
            redo.Clear();
            Step last = undo.Count > 0 ? undo[undo.Count - 1] : null;
            // Consecutive typing within two seconds is undone as one step.
            if (type == DocumentModificationType.Typing && last != null && last.Type == type && (DateTime.Now - last.Time).TotalSeconds < 2)
            {
                last.After = after;
                last.Time = DateTime.Now;
            }
            else
                undo.Add(new Step { Before = before, After = after, Type = type, Time = DateTime.Now });
            document.OnUndoRedoStateChanged(wasUndo != CanUndo || wasRedo != CanRedo);
        }

        private void Move(List<Step> from, List<Step> to, Func<Step, string> target)
        {
            bool wasUndo = CanUndo, wasRedo = CanRedo;
            Step step = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            to.Add(step);
            string value = target(step);
            document.SetText(value, CommonPrefix(document.Text, value));
            document.OnUndoRedoStateChanged(wasUndo != CanUndo || wasRedo != CanRedo);
        }

        private static int CommonPrefix(string a, string b)
        {
            int i = 0;
            while (i < a.Length && i < b.Length && a[i] == b[i])
                i++;
            return i;
        }
    }
}
