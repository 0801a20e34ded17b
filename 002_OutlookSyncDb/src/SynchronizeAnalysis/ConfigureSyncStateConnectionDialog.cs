/*
 * Edits the connection settings for the sync-state database: a SQL Server connection, a common SQL
 * Server connection, a database file path and two switches. Each connection has its own
 * SqlConnectionStringBuilder that the change handlers keep in step with the form fields, one edit
 * at a time. The constructor parses the incoming strings into the builders and copies them into
 * the fields. The OK handler asks the user to confirm and then reads the builders and switches
 * back into the public properties. Callers should read those properties only after the dialog
 * returns DialogResult.OK.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Windows.Forms;
using OutlookSyncDb.Common;
using TelteZa.SharedDb;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    public partial class ConfigureSyncStateConnectionDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The public results are set only in the constructor and in a confirmed OK click, so after
        /// Cancel they still hold the values passed in.
        /// </summary>
        public string CommonConnString { get; private set; }
        public string ConnString { get; private set; }
        public string DbFilePath { get; private set; }
        public bool UseMdf { get; private set; }
        public bool UseCommonDb { get; private set; }

        /// <summary>
        /// Both builders are replaced in the constructor with ones parsed from the caller's
        /// strings; these initial instances are never used.
        /// </summary>
        private SqlConnectionStringBuilder sqlConnStringBuilder = new SqlConnectionStringBuilder();
        private SqlConnectionStringBuilder commonSqlConnStringBuilder = new SqlConnectionStringBuilder();

        public ConfigureSyncStateConnectionDialog(string commonConnString, string connString, string dbFilePath, bool useMdf, bool useCommonDb)
        {
            InitializeComponent();
            // Rebinds the designer's bindings from the AppSettings type to the live default
            // instance; the explicit assignments further down then set the displayed values from
            // the constructor arguments.
            this.appSettingsBindingSource.DataSource = AppSettings.Default;

            this.CommonConnString = commonConnString;
            this.ConnString = connString;
            this.DbFilePath = dbFilePath;
            this.UseMdf = useMdf;
            this.UseCommonDb = useCommonDb;

            // The builders must be filled before the two load methods run, because those methods
            // read every field from them.
            this.sqlConnStringBuilder = new SqlConnectionStringBuilder(connString);
            this.commonSqlConnStringBuilder = new SqlConnectionStringBuilder(commonConnString);

            this.loadSqlSettingsToForm();
            this.commonLoadSqlSettingsToForm();
            this.dbFilePathButtonEdit.EditValue = dbFilePath;

            this.useMdfCheckEdit.Checked = this.UseMdf;
            this.useCommonDbCheckEdit.Checked = this.UseCommonDb;
            // Exactly one of the two connection groups is visible at a time, and both are enabled
            // only when the database-file switch is on.
            this.commonSqlGroupBox.Visible = this.UseCommonDb;
            this.sqlGroupBox.Visible = !this.UseCommonDb;
            this.sqlGroupBox.Enabled = this.UseMdf;
            this.commonSqlGroupBox.Enabled = this.UseMdf;
        }

        #region sql settings
        /// <summary>
        /// Rebuilds the server list from scratch, so a second click does not add duplicates. If the
        /// lookup throws, the error is shown, the list keeps whatever entries were added before the
        /// failure, and the finally block always restores the cursor.
        /// </summary>
        private void fillSqlServerComboBox()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                this.sqlServerComboBox.Properties.Items.Clear();
                foreach (DataRow row in getSqlDataSources().Rows)
                {
                    // A row with ServerName "HOST" and InstanceName "SQLEXPRESS" becomes
                    // "HOST\SQLEXPRESS"; an empty or DBNull instance name (Convert.ToString gives
                    // "" for DBNull) becomes just "HOST".
                    if (Convert.ToString(row["InstanceName"]) != string.Empty)
                    {
                        this.sqlServerComboBox.Properties.Items.Add(Convert.ToString(row["ServerName"]) + "\\" + Convert.ToString(row["InstanceName"]));
                    }
                    else
                    {
                        this.sqlServerComboBox.Properties.Items.Add(Convert.ToString(row["ServerName"]));
                    }
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "Fehler!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same as fillSqlServerComboBox, but it fills the combo box of the common connection.
        /// </summary>
        private void commonfillSqlServerComboBox()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                this.commonSqlServerComboBox.Properties.Items.Clear();
                foreach (DataRow row in getSqlDataSources().Rows)
                {
                    if (Convert.ToString(row["InstanceName"]) != string.Empty)
                    {
                        this.commonSqlServerComboBox.Properties.Items.Add(Convert.ToString(row["ServerName"]) + "\\" + Convert.ToString(row["InstanceName"]));
                    }
                    else
                    {
                        this.commonSqlServerComboBox.Properties.Items.Add(Convert.ToString(row["ServerName"]));
                    }
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "Fehler!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies all five fields into the builder in one go. The properties dialog works on the
        /// builder, so this runs first to make sure it reflects the form.
        /// </summary>
        private void loadSqlSettingsToStringBuilder()
        {

            this.sqlConnStringBuilder.DataSource = this.sqlServerComboBox.Text;
            // The check box means SQL login, so integrated security is its inverse: checked gives
            // IntegratedSecurity false.
            this.sqlConnStringBuilder.IntegratedSecurity = !this.sqlLoginCheckEdit.Checked;
            this.sqlConnStringBuilder.UserID = this.sqlUsernameTextBox.Text;
            this.sqlConnStringBuilder.Password = this.sqlPasswordTextBox.Text;
            this.sqlConnStringBuilder.InitialCatalog = this.sqlDatabaseTextBox.Text;
        }

        private void loadSqlSettingsToForm()
        {
            // The catalog is read before the server text is set, so it comes from the builder as
            // it stood before any change handler fires from that assignment.
            var savedDatabaseName = this.sqlConnStringBuilder.InitialCatalog;
            this.sqlServerComboBox.Text = this.sqlConnStringBuilder.DataSource;
            this.sqlDatabaseTextBox.Text = savedDatabaseName;
            // With a saved connection string, the builder decides the login mode. With none, the
            // check box's current state is written into the builder instead, so both agree from
            // the start.
            if (!string.IsNullOrEmpty(this.ConnString))
            {
                this.sqlLoginCheckEdit.Checked = !this.sqlConnStringBuilder.IntegratedSecurity;
            }
            else
            {
                this.sqlConnStringBuilder.IntegratedSecurity = !this.sqlLoginCheckEdit.Checked;
            }
            // Setting these texts fires the change handlers, which write the same values straight
            // back into the builder.
            this.sqlUsernameTextBox.Text = this.sqlConnStringBuilder.UserID;
            this.sqlPasswordTextBox.Text = this.sqlConnStringBuilder.Password;
        }

        /// <summary>
        /// Same as loadSqlSettingsToStringBuilder, but for the common connection's fields and
        /// builder.
        /// </summary>
        private void commonLoadSqlSettingsToStringBuilder()
        {

            this.commonSqlConnStringBuilder.DataSource = this.commonSqlServerComboBox.Text;
            this.commonSqlConnStringBuilder.IntegratedSecurity = !this.commonSqlLoginCheckEdit.Checked;
            this.commonSqlConnStringBuilder.UserID = this.commonSqlUsernameTextBox.Text;
            this.commonSqlConnStringBuilder.Password = this.commonSqlPasswordTextBox.Text;
            this.commonSqlConnStringBuilder.InitialCatalog = this.commonSqlDatabaseTextBox.Text;
        }

        /// <summary>
        /// Same as loadSqlSettingsToForm, but for the common connection; CommonConnString decides
        /// whether the builder or the check box sets the login mode.
        /// </summary>
        private void commonLoadSqlSettingsToForm()
        {
            var savedDatabaseName = this.commonSqlConnStringBuilder.InitialCatalog;
            this.commonSqlServerComboBox.Text = this.commonSqlConnStringBuilder.DataSource;
            this.commonSqlDatabaseTextBox.Text = savedDatabaseName;
            if (!string.IsNullOrEmpty(this.CommonConnString))
            {
                this.commonSqlLoginCheckEdit.Checked = !this.commonSqlConnStringBuilder.IntegratedSecurity;
            }
            else
            {
                this.commonSqlConnStringBuilder.IntegratedSecurity = !this.commonSqlLoginCheckEdit.Checked;
            }
            this.commonSqlUsernameTextBox.Text = this.commonSqlConnStringBuilder.UserID;
            this.commonSqlPasswordTextBox.Text = this.commonSqlConnStringBuilder.Password;
        }

        private void loadSqlServerListButton_Click(object sender, EventArgs e)
        {
            fillSqlServerComboBox();
        }

        private void commonLoadSqlServerListButton_Click(object sender, EventArgs e)
        {
            commonfillSqlServerComboBox();
        }

        private void updateConnStringAndCheckView()
        {
            this.sqlPasswordTextBox.Enabled = this.sqlLoginCheckEdit.Checked;
            this.sqlUsernameTextBox.Enabled = this.sqlLoginCheckEdit.Checked;
            this.sqlConnStringBuilder.IntegratedSecurity = !this.sqlLoginCheckEdit.Checked;
        }

        private void sqlAuthRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            updateConnStringAndCheckView();
        }

        /// <summary>
        /// The builder is synced from the form, handed to the properties dialog, and then read back
        /// into the fields, so any change the dialog makes to the builder shows up on the form.
        /// </summary>
        private void showSqlPropertiesDialog()
        {
            this.loadSqlSettingsToStringBuilder();
            DbConnectionPropertiesDialog dialog = new DbConnectionPropertiesDialog(this.sqlConnStringBuilder);
            dialog.ShowDialog();
            this.loadSqlSettingsToForm();
        }

        private void commonShowSqlPropertiesDialog()
        {
            this.commonLoadSqlSettingsToStringBuilder();
            DbConnectionPropertiesDialog dialog = new DbConnectionPropertiesDialog(this.commonSqlConnStringBuilder);
            dialog.ShowDialog();
            this.commonLoadSqlSettingsToForm();
        }

        /// <summary>
        /// This handler and the ones below keep the builders current on every edit, so the OK click
        /// can use ConnectionString without reading the fields again.
        /// </summary>
        private void sqlDatabasesComboBox_TextChanged(object sender, EventArgs e)
        {
            sqlConnStringBuilder.InitialCatalog = this.sqlDatabaseTextBox.Text;
        }

        private void commonSqlDatabaseTextBox_EditValueChanged(object sender, EventArgs e)
        {
            commonSqlConnStringBuilder.InitialCatalog = this.commonSqlDatabaseTextBox.Text;
        }

        private void sqlUsernameTextBox_TextChanged(object sender, EventArgs e)
        {
            sqlConnStringBuilder.UserID = this.sqlUsernameTextBox.Text;
        }

        private void commonSqlUsernameTextBox_EditValueChanged(object sender, EventArgs e)
        {
            commonSqlConnStringBuilder.UserID = this.commonSqlUsernameTextBox.Text;
        }

        private void sqlPasswordTextBox_TextChanged(object sender, EventArgs e)
        {
            sqlConnStringBuilder.Password = this.sqlPasswordTextBox.Text;
        }

        private void commonSqlPasswordTextBox_EditValueChanged(object sender, EventArgs e)
        {
            commonSqlConnStringBuilder.Password = this.commonSqlPasswordTextBox.Text;
        }


        private void sqlServerComboBox_TextChanged(object sender, EventArgs e)
        {
            sqlConnStringBuilder.DataSource = this.sqlServerComboBox.Text;
        }

        private void commonSqlServerComboBox_TextChanged(object sender, EventArgs e)
        {
            commonSqlConnStringBuilder.DataSource = this.commonSqlServerComboBox.Text;
        }

        /// <summary>
        /// Username and password are editable only when SQL login is checked, and the builder's
        /// integrated security flag follows the check box at once.
        /// </summary>
        private void sqlLoginCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.sqlPasswordTextBox.Enabled = this.sqlLoginCheckEdit.Checked;
            this.sqlUsernameTextBox.Enabled = this.sqlLoginCheckEdit.Checked;
            this.sqlConnStringBuilder.IntegratedSecurity = !this.sqlLoginCheckEdit.Checked;
        }

        private void commonSqlLoginCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.commonSqlPasswordTextBox.Enabled = this.commonSqlLoginCheckEdit.Checked;
            this.commonSqlUsernameTextBox.Enabled = this.commonSqlLoginCheckEdit.Checked;
            this.commonSqlConnStringBuilder.IntegratedSecurity = !this.commonSqlLoginCheckEdit.Checked;
        }
        #endregion

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is Cancel, so the caller sees Cancel and the public
            // properties keep their constructor values.
            this.Close();
        }

        private void propertiesButton_Click(object sender, EventArgs e)
        {
            showSqlPropertiesDialog();
        }

        private void commonPropertiesButton_Click(object sender, EventArgs e)
        {
            commonShowSqlPropertiesDialog();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // If the user answers No, DialogResult stays unset and the dialog stays open with its
            // edits intact.
            if (XtraMessageBox.Show(OutlookSyncDb.Properties.Resources.ChangeSyncStateDbHint, Properties.Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // Both connection strings are returned whichever group is visible; UseCommonDb
                // tells the caller which one applies.
                this.CommonConnString = this.commonSqlConnStringBuilder.ConnectionString;
                this.ConnString = this.sqlConnStringBuilder.ConnectionString;
                this.DbFilePath = this.dbFilePathButtonEdit.Text;
                this.UseMdf = this.useMdfCheckEdit.Checked;
                this.UseCommonDb = this.useCommonDbCheckEdit.Checked;
                // Setting DialogResult on a modal form closes it and returns OK to the ShowDialog
                // caller.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// The picker selects a folder, so the stored path is a directory; cancelling the picker
        /// leaves the current value unchanged.
        /// </summary>
        private void dbFilePathButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.dbFilePathButtonEdit.EditValue = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Turning the switch off disables both connection groups, the hidden one included, so they
        /// match when the other one is shown.
        /// </summary>
        private void useMdfCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.sqlGroupBox.Enabled = this.useMdfCheckEdit.Checked;
            this.commonSqlGroupBox.Enabled = this.useMdfCheckEdit.Checked;
        }

        /// <summary>
        /// Only swaps which group is visible; each builder keeps its values, so switching back and
        /// forth loses no edits.
        /// </summary>
        private void useCommonDbCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.commonSqlGroupBox.Visible = this.useCommonDbCheckEdit.Checked;
            this.sqlGroupBox.Visible = !this.useCommonDbCheckEdit.Checked;
        }
    }
}
