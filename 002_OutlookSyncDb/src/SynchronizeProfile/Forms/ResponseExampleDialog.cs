/*
 * Shows a raw web service response in a dialog and lets the user try XPath expressions against it.
 * For JSON it also shows the XML form that the reader produces. The constructor builds a
 * horizontal split: tabs with read-only text on top, an expression box and a result box below. The
 * dialog keeps only the raw bytes, the format and the namespace manager. Each button click passes
 * them to the static Evaluate, which parses them again through ToXml, so every expression runs on
 * a freshly loaded document.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using DevExpress.XtraEditors;
using OutlookSyncDb.DbWebService;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Zeigt die Antwort des Webdienstes. Die XPath-Ausdrücke der Einstellungen arbeiten auf der
    /// XML-Form der Antwort (bei JSON die Umsetzung von JsonReaderWriterFactory); sie wird mit
    /// angezeigt, und ein Ausdruck kann mit den Namensräumen der Verbindung ausprobiert werden.
    /// </summary>
    public class ResponseExampleDialog : XtraForm
    {
        private readonly byte[] data;
        private readonly ReaderWriterDataFormat dataFormat;
        private readonly XmlNamespaceManager namespaceManager;
        private readonly TextEdit xpathTextEdit;
        private readonly MemoEdit resultMemoEdit;

        public ResponseExampleDialog(byte[] data, ReaderWriterDataFormat dataFormat, XmlNamespaceManager namespaceManager)
        {
            // A null response becomes an empty array, so the byte count in the caption and the
            // ClearData calls always get a real array.
            this.data = data ?? new byte[0];
            this.dataFormat = dataFormat;
            // Without a manager from the connection, an empty one is used. Expressions without
            // prefixes still work, and a prefixed name fails during evaluation, which evaluate
            // then shows as text.
            this.namespaceManager = namespaceManager ?? new XmlNamespaceManager(new NameTable());
            DialogLayout.Setup(this, string.Format("Example response ({0}, {1} bytes)", dataFormat, this.data.Length), new Size(720, 560), false);

            var split = DialogLayout.Fill(this, new SplitContainer { Orientation = Orientation.Horizontal });
            split.SplitterDistance = 330;
            var tabs = DialogLayout.Fill(split.Panel1, new TabControl());
            // The display text is the cleared bytes decoded as UTF-8. Only XML gets reformatted;
            // JSON and other formats are shown as decoded.
            string text = Encoding.UTF8.GetString(DbWebServiceReaderHelper.ClearData(this.data));
            addPage(tabs, "Response", dataFormat == ReaderWriterDataFormat.XML ? DbWebServiceReaderHelper.FormatXml(text) : text);
            if (dataFormat == ReaderWriterDataFormat.JSON)
            {
                string xml;
                // A response that the reader cannot turn into XML still opens the dialog, with the
                // exception message in place of the converted document.
                try
                {
                    xml = ToXml(this.data, dataFormat).ToString();
                }
                catch (Exception ex)
                {
                    xml = ex.Message;
                }
                addPage(tabs, "As XML (for XPath)", xml);
            }

            resultMemoEdit = DialogLayout.Fill(split.Panel2, new MemoEdit());
            resultMemoEdit.Properties.ReadOnly = true;
            var xpathPanel = new Panel { Dock = DockStyle.Top, Height = 26 };
            split.Panel2.Controls.Add(xpathPanel);
            xpathTextEdit = DialogLayout.Fill(xpathPanel, new TextEdit());
            var evaluateButton = new SimpleButton { Text = "Evaluate XPath", Dock = DockStyle.Right, Width = 110 };
            // This click handler is the only thing in this code that runs an evaluation.
            evaluateButton.Click += (s, e) => evaluate();
            xpathPanel.Controls.Add(evaluateButton);
        }

        private static void addPage(TabControl tabs, string caption, string text)
        {
            var page = new TabPage(caption);
            var memo = DialogLayout.Fill(page, new MemoEdit { EditValue = text });
            memo.Properties.ReadOnly = true;
            tabs.TabPages.Add(page);
        }

        private void evaluate()
        {
            try
            {
                // Every failure, from an invalid expression to unparsable data, ends up as text in
                // the result box instead of escaping the click handler.
                resultMemoEdit.EditValue = Evaluate(data, dataFormat, namespaceManager, xpathTextEdit.Text);
            }
            catch (Exception ex)
            {
                resultMemoEdit.EditValue = ex.Message;
            }
        }

        /// <summary>Die Antwort als XML, so wie der Leser des Programms sie sieht.</summary>
        internal static XDocument ToXml(byte[] data, ReaderWriterDataFormat dataFormat)
        {
            // ClearData runs before the reader is created, so the dialog sees the same cleaned
            // input that the program's reader gets.
            using (var reader = DbWebServiceReaderHelper.GetReader(DbWebServiceReaderHelper.ClearData(data), dataFormat))
            {
                return XDocument.Load(reader);
            }
        }

        /// <summary>
        /// Wertet einen XPath-Ausdruck auf der XML-Form der Antwort aus: ein Knoten je Zeile, bei
        /// Zahl, Text oder Wahrheitswert das Ergebnis selbst.
        /// </summary>
        internal static string Evaluate(byte[] data, ReaderWriterDataFormat dataFormat, XmlNamespaceManager namespaceManager, string xpath)
        {
            var result = ToXml(data, dataFormat).XPathEvaluate(xpath, namespaceManager);
            // XPathEvaluate returns a number, a boolean, a string or a sequence of nodes. A string
            // is also IEnumerable (of characters), so it is excluded here. Scalars use the
            // invariant culture: count(//item) with three items prints "3", and 2.5 prints as
            // "2.5" in any locale.
            if (!(result is IEnumerable nodes) || result is string)
            {
                return Convert.ToString(result, System.Globalization.CultureInfo.InvariantCulture);
            }
            // Each node prints as its XML text. For example, two matching elements give "2
            // node(s)" followed by each element on its own line.
            var lines = nodes.Cast<XObject>().Select(x => x.ToString()).ToArray();
            return string.Format("{0} node(s)\r\n{1}", lines.Length, string.Join("\r\n", lines));
        }
    }
}
