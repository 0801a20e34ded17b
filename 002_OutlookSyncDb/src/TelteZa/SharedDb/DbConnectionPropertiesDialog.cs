/*
 * Lets the user edit a connection string builder in a PropertyGrid and undoes the edits unless the
 * dialog closes with OK. The caller keeps the builder and reads its ConnectionString afterwards.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

namespace TelteZa.SharedDb
{
    /// <summary>
    /// Alle Schlüssel eines Verbindungszeichenfolgen-Builders in einem Eigenschaftenraster. Das Raster
    /// bearbeitet den übergebenen Builder selbst; Abbrechen stellt die Zeichenfolge von vorher wieder her.
    /// </summary>
    public class DbConnectionPropertiesDialog : DevExpress.XtraEditors.XtraForm
    {
        private readonly DbConnectionStringBuilder builder;
        private readonly string originalConnectionString;
        private readonly PropertyGrid propertyGrid;

        public DbConnectionPropertiesDialog(DbConnectionStringBuilder builder)
        {
            this.builder = builder ?? throw new ArgumentNullException(nameof(builder));
            // Captured before the grid is attached, so it holds the string exactly as passed in.
            originalConnectionString = builder.ConnectionString;

            Text = "Connection properties";
            ClientSize = new Size(460, 420);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;

            // The grid edits the builder object directly, so each change is already in the builder
            // while the dialog is open. The anchors let the grid grow when the form is resized.
            propertyGrid = new PropertyGrid { Location = new Point(8, 8), Size = new Size(444, 370), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, ToolbarVisible = false, SelectedObject = builder };
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(296, 388), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(377, 388), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            Controls.AddRange(new Control[] { propertyGrid, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Any close other than OK, including Escape or the close box, reassigns the saved
            // string, which replaces all keys. Doing this before base.OnFormClosed lets FormClosed
            // handlers see the restored value.
            if (DialogResult != DialogResult.OK)
                builder.ConnectionString = originalConnectionString;
            base.OnFormClosed(e);
        }
    }
}
