/*
 * Finds the EWS service address and server version for a mailbox through Autodiscover. The user
 * enters the address, credentials and certificate check and presses Search, which calls Discover
 * and, on success, stores the result in EwsConnectionResult and enables OK. Any edit of an input
 * clears the result and disables OK again, so OK can only confirm a result that was found with the
 * inputs currently shown. Discover itself is static and does not depend on the form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Microsoft.Exchange.WebServices.Autodiscover;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Common;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Ermittelt die EWS-Verbindung über Autodiscover: aus E-Mail-Adresse und Anmeldedaten werden
    /// Dienstadresse und höchste unterstützte Exchange-Version gelesen. Das Ergebnis
    /// (EwsConnectionResult) übernimmt der Assistent in die Verbindungseinstellungen des Profils.
    /// </summary>
    public class EwsAutodiscoverWizard : XtraForm
    {
        private readonly TextEdit emailTextEdit = new TextEdit { Dock = DockStyle.Fill };
        private readonly TextEdit userTextEdit = new TextEdit { Dock = DockStyle.Fill };
        private readonly TextEdit domainTextEdit = new TextEdit { Dock = DockStyle.Fill };
        private readonly TextEdit passwordTextEdit = new TextEdit { Dock = DockStyle.Fill };
        private readonly ComboBoxEdit sslComboBoxEdit = new ComboBoxEdit { Dock = DockStyle.Fill };
        private readonly MemoEdit resultMemoEdit = new MemoEdit();
        private readonly SimpleButton okButton;

        public EwsAutodiscoverWizard()
        {
            var bar = DialogLayout.Setup(this, "Exchange connection (Autodiscover)", new Size(480, 340), true);
            // The OK button is looked up by name on the button bar that Setup returned, so it can
            // stay disabled until a search succeeds.
            okButton = (SimpleButton)bar.Controls["okButton"];
            okButton.Enabled = false;
            DialogLayout.AddButton(bar, "Search", (s, e) => search());

            DialogLayout.Fill(this, resultMemoEdit);
            var table = new TableLayoutPanel { ColumnCount = 2, Padding = new Padding(8), Dock = DockStyle.Top, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            Controls.Add(table);
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            passwordTextEdit.Properties.PasswordChar = '*';
            sslComboBoxEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            foreach (SslCheckMethod method in Enum.GetValues(typeof(SslCheckMethod)))
            {
                sslComboBoxEdit.Properties.Items.Add(method);
            }
            // SslCheckMethod.Default is preselected, and search casts the edit value back to the
            // enum.
            sslComboBoxEdit.EditValue = SslCheckMethod.Default;
            resultMemoEdit.Properties.ReadOnly = true;
            emailTextEdit.EditValue = AdHelper.GetCurrentEmailAddress();
            addRow(table, "E-mail address:", emailTextEdit);
            addRow(table, "User name (empty: current user):", userTextEdit);
            addRow(table, "Domain:", domainTextEdit);
            addRow(table, "Password:", passwordTextEdit);
            addRow(table, "Certificate check:", sslComboBoxEdit);
            foreach (var edit in new BaseEdit[] { emailTextEdit, userTextEdit, domainTextEdit, passwordTextEdit, sslComboBoxEdit })
            {
                edit.EditValueChanged += (s, e) => { EwsConnectionResult = null; okButton.Enabled = false; };
            }
        }

        /// <summary>Das Ergebnis der letzten erfolgreichen Suche, sonst null.</summary>
        public EwsConnectionAutodiscoverProperties EwsConnectionResult { get; private set; }

        /// <summary>
        /// TableLayoutPanel places controls in the order they are added, so with two columns the
        /// label lands in the first column and the control in the second.
        /// </summary>
        private static void addRow(TableLayoutPanel table, string caption, Control control)
        {
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(new LabelControl { Text = caption, Margin = new Padding(3, 6, 3, 3) });
            table.Controls.Add(control);
        }

        /// <summary>
        /// Fragt den Autodiscover-Dienst nach der EWS-Adresse (extern, sonst intern) und den
        /// unterstützten Schemas; die höchste bekannte Version wird die Serverversion. Weiterleitungen
        /// werden nur zu https-Adressen befolgt. Ein Fehler des Dienstes wird als Ausnahme gemeldet.
        /// </summary>
        internal static EwsConnectionAutodiscoverProperties Discover(string emailAddress, string userName, string domain, string password, SslCheckMethod sslMethod)
        {
            // The certificate check is set before any request, so that the Autodiscover calls
            // below use it.
            NetHelper.SetSslCertificateValidation(sslMethod);
            // Exchange2010 is the version the Autodiscover request is made with, and also the
            // fallback server version when no schema can be read. A redirection is followed only
            // to a URL that parses as absolute and uses https; any other URL is refused.
            var service = new AutodiscoverService(ExchangeVersion.Exchange2010)
            {
                RedirectionUrlValidationCallback = url => Uri.TryCreate(url, UriKind.Absolute, out Uri uri) && uri.Scheme == Uri.UriSchemeHttps
            };
            // An empty user name uses the current Windows credentials, and domain and password are
            // then not used.
            if (string.IsNullOrEmpty(userName))
            {
                service.UseDefaultCredentials = true;
            }
            else
            {
                service.Credentials = new WebCredentials(userName, password, domain);
            }

            var response = service.GetUserSettings(emailAddress, UserSettingName.ExternalEwsUrl, UserSettingName.InternalEwsUrl, UserSettingName.EwsSupportedSchemas);
            // A response with an error code is turned into an exception that carries the service's
            // message.
            if (response.ErrorCode != AutodiscoverErrorCode.NoError)
            {
                throw new AutodiscoverLocalException(string.Format("Autodiscover failed for {0}: {1}", emailAddress, response.ErrorMessage));
            }
            // The external address is preferred, and the internal one is used only when the
            // external one is missing or empty.
            string serviceUrl = setting(response, UserSettingName.ExternalEwsUrl) ?? setting(response, UserSettingName.InternalEwsUrl);
            if (serviceUrl == null)
            {
                throw new AutodiscoverLocalException(string.Format("Autodiscover gave no EWS address for {0}.", emailAddress));
            }
            // The schema list is split at commas, each trimmed token is parsed as ExchangeVersion,
            // and tokens that do not parse are dropped. For Exchange2007_SP1, Exchange2010_SP2,
            // the highest enum value, Exchange2010_SP2, becomes the server version.
            var versions = (setting(response, UserSettingName.EwsSupportedSchemas) ?? string.Empty)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => Enum.TryParse(x.Trim(), out ExchangeVersion version) ? version : (ExchangeVersion?)null)
                .Where(x => x.HasValue).Select(x => x.Value).ToList();

            return new EwsConnectionAutodiscoverProperties
            {
                EwsServiceUrl = serviceUrl,
                EwsServerVersion = versions.Count > 0 ? versions.Max() : ExchangeVersion.Exchange2010,
                EwsAutodiscoverEmailAddress = emailAddress,
                EwsUsername = userName,
                EwsDomain = domain,
                EwsPassword = password,
                SslMethod = sslMethod
            };
        }

        /// <summary>
        /// Returns null when the setting is absent, not a string, or empty, so callers can chain it
        /// with ??.
        /// </summary>
        private static string setting(GetUserSettingsResponse response, UserSettingName name)
        {
            object value;
            return response.Settings.TryGetValue(name, out value) && !string.IsNullOrEmpty(value as string) ? (string)value : null;
        }

        private void search()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Address, user and domain are trimmed, but the password is passed as typed.
                var result = Discover(emailTextEdit.Text.Trim(), userTextEdit.Text.Trim(), domainTextEdit.Text.Trim(), passwordTextEdit.Text, (SslCheckMethod)sslComboBoxEdit.EditValue);
                resultMemoEdit.EditValue = string.Format("EWS address: {0}\r\nServer version: {1}", result.EwsServiceUrl, result.EwsServerVersion);
                EwsConnectionResult = result;
                okButton.Enabled = true;
            }
            catch (Exception ex)
            {
                // Any failure, including one from Discover's own checks, clears the result,
                // disables OK and shows the message in the result box.
                EwsConnectionResult = null;
                okButton.Enabled = false;
                resultMemoEdit.EditValue = ex.Message;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
