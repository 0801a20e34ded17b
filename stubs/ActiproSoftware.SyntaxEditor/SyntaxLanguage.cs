// Stand-in for Actipro SyntaxEditor: SyntaxLanguage (base of the dynamic and XML languages), the semantic
// parser service that editors use to parse their documents while it runs, and the parse results
// (ICompilationUnit with its SyntaxErrors).
using System;
using System.Collections;
using System.Text;
using System.Threading;

namespace ActiproSoftware.SyntaxEditor
{
    public abstract class SyntaxLanguage
    {
        protected SyntaxLanguage(string key) { Key = key; }

        public string Key { get; set; }

        /// <summary>Reformats the document as one undoable modification. The base removes trailing blanks of each line.</summary>
        public virtual void FormatDocument(Document document)
        {
            var result = new StringBuilder(document.Text.Length);
            foreach (string line in document.Text.Split('\n'))
            {
                if (result.Length > 0)
                    result.Append('\n');
                bool cr = line.EndsWith("\r");
                result.Append(line.TrimEnd(' ', '\t', '\r'));
                if (cr)
                    result.Append('\r');
            }
            document.Replace(0, document.Length, result.ToString(), DocumentModificationType.AutoFormat);
        }

        /// <summary>Parses the document and returns its semantic parse data; null when the language has no parser.</summary>
        protected internal virtual object PerformSemanticParse(Document document) => null;

        public override string ToString() => Key;
    }

    /// <summary>While started, editors parse their documents after each pause in editing and store the result in Document.SemanticParseData.</summary>
    public static class SemanticParserService
    {
        private static int starts;

        public static bool IsRunning => Volatile.Read(ref starts) > 0;

        public static void Start() => Interlocked.Increment(ref starts);

        public static void Stop()
        {
            if (Interlocked.Decrement(ref starts) < 0)
                Interlocked.Exchange(ref starts, 0);
        }

        internal static void Parse(Document document)
        {
            if (IsRunning && document.Language != null && document.SemanticParseData == null)
                document.SemanticParseData = document.Language.PerformSemanticParse(document);
        }
    }

    public interface ICompilationUnit
    {
        IList SyntaxErrors { get; }
    }

    public class SyntaxError
    {
        public SyntaxError(TextRange textRange, string message)
        {
            TextRange = textRange;
            Message = message;
        }

        public TextRange TextRange { get; }
        public string Message { get; }
        public override string ToString() => Message;
    }
}
