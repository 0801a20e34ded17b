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
            DialogLayout.Fill(this, part("Body", body));
            Controls.Add(part("Headers", headers, 130));
            Controls.Add(part("Request", request, 90));
        }

        private static GroupControl part(string caption, string text, int height = 0)
        {
            var group = new GroupControl { Text = caption, Dock = DockStyle.Top, Height = height };
            DialogLayout.Fill(group, new MemoEdit { EditValue = text ?? string.Empty, Properties = { ReadOnly = true } });
            return group;
        }
    }
}
