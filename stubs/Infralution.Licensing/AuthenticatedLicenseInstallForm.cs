// Stand-in for Infralution Licensing System: AuthenticatedLicenseInstallForm. Shows the installed licence's
// status and a box for a licence key; Install hands the key to the provider, whose licence server refuses it,
// and the refusal is shown. Closing returns the licence that is installed afterwards (the one passed in).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infralution.Licensing.Forms
{
    public class AuthenticatedLicenseInstallForm : Form
    {
        private readonly Label statusLabel = new Label { AutoSize = false, Location = new Point(12, 12), Size = new Size(396, 40) };
        private readonly TextBox keyTextBox = new TextBox { Location = new Point(12, 78), Width = 396 };
        private readonly Button installButton = new Button { Text = "Install", Location = new Point(252, 112) };
        private readonly Button closeButton = new Button { Text = "Close", Location = new Point(333, 112), DialogResult = DialogResult.Cancel };
        private AuthenticatedLicenseProvider provider;
        private AuthenticatedLicense license;

        public AuthenticatedLicenseInstallForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(420, 148);
            Controls.Add(statusLabel);
            Controls.Add(new Label { Text = "Licence key:", Location = new Point(12, 58), AutoSize = true });
            Controls.Add(keyTextBox);
            Controls.Add(installButton);
            Controls.Add(closeButton);
            AcceptButton = installButton;
            CancelButton = closeButton;
            installButton.Click += InstallButton_Click;
        }

        public AuthenticatedLicense ShowDialog(AuthenticatedLicenseProvider provider, AuthenticatedLicense license, string productName)
        {
            this.provider = provider ?? throw new ArgumentNullException(nameof(provider));
            this.license = license;
            Text = "Install licence - " + productName;
            statusLabel.Text = provider.GetLicenseStatusText(license);
            ShowDialog();
            return this.license;
        }

        private void InstallButton_Click(object sender, EventArgs e)
        {
            try
            {
                // With the stub provider this call always throws, so Install never sets OK or
                // changes the licence the dialog returns, unlike Infralution's form, which
                // installs the authenticated licence when the server accepts the key.
                license = provider.AuthenticateAndInstallLicense(keyTextBox.Text);
                statusLabel.Text = provider.GetLicenseStatusText(license);
                DialogResult = DialogResult.OK;
            }
            catch (AuthenticatedLicenseException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
