/*
 * A small fixed-size modal form with one masked text box; the caller shows it, checks the
 * DialogResult and then reads Password.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelteZa.SharedDb
{
    /// <summary>
    /// Fragt das Kennwort der gespeicherten Verbindung ab, bevor deren Eigenschaften gezeigt werden.
    /// </summary>
    public class ConnectionPasswordDialog : DevExpress.XtraEditors.XtraForm
    {
        private readonly TextBox passwordTextBox;

        public ConnectionPasswordDialog()
        {
            Text = "Connection password";
            ClientSize = new Size(300, 92);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;

            var label = new Label { Text = "Password:", Location = new Point(10, 16), AutoSize = true };
            passwordTextBox = new TextBox { Location = new Point(80, 12), Size = new Size(208, 20), UseSystemPasswordChar = true };
            // The DialogResult on each button closes the modal dialog with that result, and
            // AcceptButton and CancelButton map Enter and Escape to these buttons.
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(132, 56), Size = new Size(75, 23) };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(213, 56), Size = new Size(75, 23) };
            Controls.AddRange(new Control[] { label, passwordTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public string Password
        {
            // Returns the typed text whichever button closed the form. The dialog does not check
            // the text, so the caller must look at DialogResult first.
            get { return passwordTextBox.Text; }
        }
    }
}
