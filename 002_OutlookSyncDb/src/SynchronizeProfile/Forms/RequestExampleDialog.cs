using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Zeigt eine Beispielanfrage an den Webdienst, wie sie der Assistent aus den Einstellungen
    /// gebaut hat: Adresse mit Abfragezeichenfolge, Kopfzeilen und Inhalt. Es wird nichts gesendet.
    /// </summary>
    public class RequestExampleDialog : XtraForm
    {
        public RequestExampleDialog(string request, string headers, string body)
        {
            DialogLayout.Setup(this, "Example request", new Size(680, 520), false);
            var table = DialogLayout.Fill(this, new TableLayoutPanel { ColumnCount = 1, RowCount = 6, Padding = new Padding(4) });
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 20));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 55));
            addPart(table, "Request:", request);
            addPart(table, "Headers:", headers);
            addPart(table, "Body:", body);
        }

        private static void addPart(TableLayoutPanel table, string caption, string text)
        {
            table.Controls.Add(new LabelControl { Text = caption });
            var memo = new MemoEdit { Dock = DockStyle.Fill, EditValue = text ?? string.Empty };
            memo.Properties.ReadOnly = true;
            table.Controls.Add(memo);
        }
    }
}
