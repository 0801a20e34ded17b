// Stand-in for DevExpress.XtraRichEdit.RichEditDocumentServer: one document that is set and read as RTF or HTML.
// RTF becomes HTML through RtfPipe; HTML becomes RTF plainly (its text, with paragraphs kept).
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.XtraRichEdit
{
    public class RichEditDocumentServer : IDisposable
    {
        string rtf, html;

        public string RtfText
        {
            get => rtf ?? (rtf = HtmlToRtf(html ?? ""));
            set { rtf = value ?? ""; html = null; }
        }

        public string HtmlText
        {
            get => html ?? (html = string.IsNullOrEmpty(rtf) ? "" : RtfPipe.Rtf.ToHtml(rtf));
            set { html = value ?? ""; rtf = null; }
        }

        public void Dispose() { rtf = html = null; }

        static string HtmlToRtf(string htmlText)
        {
            var text = Regex.Replace(htmlText, @"<(script|style|head)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<br\s*/?>|</p>|</div>|</li>|</tr>|</h\d>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]+>", "")).Replace("\r\n", "\n").Trim('\n');
            // Every document gets Calibri at 11 points (fs22 counts half-points) whatever the HTML
            // styled, unlike the library's HTML import, which carries fonts, sizes and formatting
            // over.
            var sb = new StringBuilder(@"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0 Calibri;}}\f0\fs22 ");
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\n') sb.Append(@"\par ");
                else if (c == '\t') sb.Append(@"\tab ");
                else if (c > 127) sb.Append(@"\u").Append((int)(short)c).Append('?');
                else sb.Append(c);
            }
            return sb.Append('}').ToString();
        }
    }
}
