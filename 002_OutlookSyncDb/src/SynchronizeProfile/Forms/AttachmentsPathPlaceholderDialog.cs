/*
 * Dialog for editing the attachment path placeholder. The constructor fills a name box and a
 * folder box from the given placeholder, or leaves both empty when it is null, and the folder
 * box's button opens a folder picker. SelectedPlaceholder turns the current texts into a value
 * through Create. OnFormClosing uses that same value to refuse OK while exactly one of the two
 * parts is filled.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using OutlookSyncDb.SynchronizeProfile.Attachments;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Legt den Platzhalter für Anlagenpfade fest: ein Name, der in den gespeicherten Pfaden für einen
    /// Ordner steht. Sind beide Felder leer, ist SelectedPlaceholder null (kein Platzhalter).
    /// </summary>
    public class AttachmentsPathPlaceholderDialog : XtraForm
    {
        private readonly TextEdit nameTextEdit;
        private readonly ButtonEdit folderButtonEdit;

        public AttachmentsPathPlaceholderDialog(AttachmentsPathPlaceholder placeholder)
        {
            DialogLayout.Setup(this, "Attachment path placeholder", new Size(460, 170), true);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            var table = DialogLayout.Fill(this, new TableLayoutPanel { ColumnCount = 2, Padding = new Padding(8) });
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // The null-conditional reads let a null placeholder open the dialog with both boxes
            // empty.
            nameTextEdit = new TextEdit { Dock = DockStyle.Fill, EditValue = placeholder?.PlaceHolderName };
            folderButtonEdit = new ButtonEdit { Dock = DockStyle.Fill, EditValue = placeholder?.FolderPath };
            folderButtonEdit.ButtonClick += (s, e) => browseFolder();
            table.Controls.Add(new LabelControl { Text = "Placeholder (e.g. %ATTACHMENTS%):", Margin = new Padding(3, 6, 3, 3) }, 0, 0);
            table.Controls.Add(nameTextEdit, 1, 0);
            table.Controls.Add(new LabelControl { Text = "Folder it stands for:", Margin = new Padding(3, 6, 3, 3) }, 0, 1);
            table.Controls.Add(folderButtonEdit, 1, 1);
        }

        /// <summary>Der festgelegte Platzhalter oder null.</summary>
        public AttachmentsPathPlaceholder SelectedPlaceholder
        {
            // Computed from the boxes on every read, so it reflects all edits made before the
            // moment it is read.
            get { return Create(nameTextEdit.Text, folderButtonEdit.Text); }
        }

        /// <summary>
        /// Null when both parts are empty; a placeholder when both are given; otherwise a
        /// half-filled placeholder, which OnFormClosing rejects.
        /// </summary>
        internal static AttachmentsPathPlaceholder Create(string name, string folderPath)
        {
            // Both parts are trimmed before the checks, so whitespace-only input counts as empty.
            // Example: Create(" %ATT% ", "  ") returns a placeholder with name "%ATT%" and an
            // empty folder path, which OnFormClosing then rejects.
            name = (name ?? string.Empty).Trim();
            folderPath = (folderPath ?? string.Empty).Trim();
            if (name.Length == 0 && folderPath.Length == 0)
            {
                return null;
            }
            return new AttachmentsPathPlaceholder { PlaceHolderName = name, FolderPath = folderPath };
        }

        private void browseFolder()
        {
            using (var dialog = new FolderBrowserDialog())
            {
                // The picker starts at the typed folder only if that folder exists; otherwise it
                // opens at its default location.
                if (Directory.Exists(folderButtonEdit.Text))
                {
                    dialog.SelectedPath = folderButtonEdit.Text;
                }
                // If the picker is cancelled, the folder box keeps its previous text.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    folderButtonEdit.EditValue = dialog.SelectedPath;
                }
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            var placeholder = SelectedPlaceholder;
            // A null value passes and means no placeholder, while a half-filled one blocks an OK
            // close and shows the hint. Any other dialog result closes without a check.
            if (DialogResult == DialogResult.OK && placeholder != null
                && (placeholder.PlaceHolderName.Length == 0 || placeholder.FolderPath.Length == 0))
            {
                XtraMessageBox.Show("Enter both the placeholder and its folder, or leave both empty for none.", Properties.Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }
    }
}
