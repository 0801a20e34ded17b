/*
 * Lets the user pick a database provider and build a connection string for it, then gives the
 * caller the provider's invariant name, the connection string and the identifier quote characters.
 * Each of the eight supported providers has its own connection string builder that lasts as long
 * as the dialog. The provider edit boxes copy each change into their builder, and the Firebird,
 * MySQL and SQL CE property grids are bound directly to theirs. The constructor loads a given
 * provider and string into the matching builder and controls. Choosing a provider shows only its
 * panel and sets default quotes. OK copies the chosen builder's string and the quote boxes into
 * the public properties.
 */
using TelteZa.TelFix;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OutlookSyncDb;
using MySql.Data.MySqlClient;

namespace TelteZa.SharedDb
{
    public partial class PickDbConnectionDialog : XtraForm
    {
        #region Properties
        /// <summary>
        /// Invariant provider name, such as "System.Data.SqlClient". okButton_Click sets it to the
        /// selected item's name, or to an empty string when nothing is selected.
        /// </summary>
        public string DbProvider { get; private set; }
        /// <summary>
        /// okButton_Click clears this and then fills it from the selected provider's builder, so it
        /// stays empty if no provider matches.
        /// </summary>
        public string ConnString { get; private set; }
        /// <summary>
        /// okButton_Click takes the final value from the prefix text box, so a user's edit
        /// overrides the provider default.
        /// </summary>
        public string QuotePrefix { get; private set; }
        public string QuoteSuffix { get; private set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Opens with no preset provider, connection string or quotes. No builder gets loaded, and
        /// the quote boxes take the default of whichever provider the user picks first.
        /// </summary>
        public PickDbConnectionDialog()
            : this(null, null, null, null)
        {

        }

        /// <summary>
        /// Opens with no preset values and hides the quote prefix/suffix group.
        /// </summary>
        public PickDbConnectionDialog(Boolean hideQuotes)
            : this(null, null, null, null)
        {

            // Only the group is hidden. okButton_Click still copies the quote text boxes into
            // QuotePrefix and QuoteSuffix.
            quotesGroupControl.Visible = false;
        }

        /// <summary>
        /// One builder per provider, each kept for the life of the dialog. Switching from one
        /// provider to another and back keeps what was entered for each.
        /// </summary>
        private OdbcConnectionStringBuilder odbcConnStringBuilder = new OdbcConnectionStringBuilder();
        // Made on first use: Mono has no OleDb, its builder throws when created.
        private OleDbConnectionStringBuilder oleDbConnStringBuilder => oleDbBuilder ?? (oleDbBuilder = new OleDbConnectionStringBuilder());
        /// <summary>
        /// Backing field for the lazily created OleDb builder above. It stays null until an OleDb
        /// path first reads the property.
        /// </summary>
        private OleDbConnectionStringBuilder oleDbBuilder;
        private System.Data.OracleClient.OracleConnectionStringBuilder oracleConnStringBuilder = new System.Data.OracleClient.OracleConnectionStringBuilder();
        private SqlConnectionStringBuilder sqlConnStringBuilder = new SqlConnectionStringBuilder();
        private FbConnectionStringBuilder fbConnStringBuilder= new FbConnectionStringBuilder();
        private MySqlConnectionStringBuilder mySqlConnstringBuilder = new MySqlConnectionStringBuilder();
        /// <summary>
        /// SQL CE uses a plain DbConnectionStringBuilder. Its grid rows are matched only by key
        /// name, so fillKeysToSqlCeConnectionStringBuilder must add those keys before binding.
        /// </summary>
        private DbConnectionStringBuilder sqlCeConnstringBuilder = new DbConnectionStringBuilder();
        private SQLiteConnectionStringBuilder sqliteConnstringBuilder = new SQLiteConnectionStringBuilder();

        /// <summary>
        /// All four arguments may be null. A null provider matches no case in fillProviderComboBox,
        /// and a null quote is replaced by the default of the selected provider.
        /// </summary>
        public PickDbConnectionDialog(string dbProvider, string connString, string quotePrefix, string quoteSuffix)
        {
            // Must run first, because it creates every control and grid row that the following
            // lines use.
            this.InitializeComponent();
            this.DbProvider = dbProvider;
            this.ConnString = connString;
            this.QuotePrefix = quotePrefix;
            this.QuoteSuffix = quoteSuffix;

            // Shows the given quotes for now. Selecting the provider in fillProviderComboBox runs
            // providerComboBox_SelectedIndexChanged, which replaces them with that provider's
            // defaults.
            this.quotePrefixTextEdit.Text = this.QuotePrefix;
            this.quoteSuffixTextEdit.Text = this.QuoteSuffix;

            /* Firebird */
            this.firebirdPropertyGridControl.SelectedObject = fbConnStringBuilder;

            /* MySql */
            this.mySqlPropertyGridControl.SelectedObject = this.mySqlConnstringBuilder;

            /* SQL Ce */
            this.fillKeysToSqlCeConnectionStringBuilder();
            // Binds the grid only after the three keys exist, so its "data source", "password" and
            // "max database size" rows have values to show.
            this.sqlCeGridControl.SelectedObject = this.sqlCeConnstringBuilder;
            
            /* provider  selection */
            try
            {
                // This can throw, for example when ConnString cannot be parsed by the matching
                // builder. The error is shown in a message box and the dialog still opens.
                this.fillProviderComboBox();
            }
            catch (Exception e)
            {
                // After a failure here, the provider panel and fields may be only partly filled.
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Re-applies the caller's quotes after selecting the provider overwrote them. For
            // example, MySQL with prefix "\"" would otherwise be left showing the backtick
            // default.
            if (quotePrefix != null) this.quotePrefixTextEdit.Text = this.QuotePrefix = quotePrefix;
            if (quoteSuffix != null) this.quoteSuffixTextEdit.Text = this.QuoteSuffix = quoteSuffix;
        }

        /// <summary>
        /// Preset provider and connection string, with the quote group hidden. The quote boxes
        /// still get the selected provider's defaults, and okButton_Click returns them.
        /// </summary>
        public PickDbConnectionDialog(string dbProvider, string connString)
            : this(dbProvider, connString, null, null)
        {
            this.quotesGroupControl.Visible = false;
        }
        #endregion

        #region key events
        /// <summary>
        /// Provider panels overlap on the form, so each selection hides all eight before showing
        /// one of them.
        /// </summary>
        private void hideAllProviderGroupControls()
        {
            oleDbGroupBox.Visible = false;
            odbcGroupBox.Visible = false;
            oracleGroupBox.Visible = false;
            sqlGroupBox.Visible = false;
            firebirdGroupControl.Visible = false;
            mySqlGroupControl.Visible = false;
            sqlCeGroupControl.Visible = false;
            sqliteGroupControl.Visible = false;
        }
        
        /// <summary>
        /// Shows the panel for the chosen provider and resets both quote boxes to its defaults.
        /// Square brackets are used for OleDb, SQL CE, SQL Server and SQLite, double quotes for
        /// Oracle and Firebird, backticks for MySQL, and empty strings for ODBC.
        /// </summary>
        private void providerComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With no selected item, the cast gives null and this line throws. The empty catch
                // then leaves the panels and quote boxes unchanged.
                string pName = (providerComboBoxEdit.SelectedItem as ProviderName).InvariantName;
                this.hideAllProviderGroupControls();
                // These bracket defaults stay in place for every provider whose case below does
                // not replace them.
                QuotePrefix = "[";
                QuoteSuffix = "]";
                switch(pName)
                {
                    case "System.Data.OleDb":
                        oleDbGroupBox.Visible = true;
                        break;
                    case "System.Data.SqlServerCe.3.5":
                        sqlCeGroupControl.Visible = true;
                        break;
                    case "System.Data.SqlClient":
                        sqlGroupBox.Visible = true;
                        break;
                    case "System.Data.OracleClient":
                        oracleGroupBox.Visible = true;
                        this.QuotePrefix = "\"";
                        this.QuoteSuffix = "\"";
                        break;
                    case "FirebirdSql.Data.FirebirdClient":
                        firebirdGroupControl.Visible = true;
                        this.QuotePrefix = "\"";
                        this.QuoteSuffix = "\"";
                        break;
                    case "MySql.Data.MySqlClient":
                        mySqlGroupControl.Visible = true;
                        this.QuotePrefix = "`";
                        this.QuoteSuffix = "`";
                        break;
                    case "System.Data.SQLite":
                        sqliteGroupControl.Visible = true;
                        break;
                    case "System.Data.Odbc":
                        this.QuotePrefix = string.Empty;
                        this.QuoteSuffix = string.Empty;
                        odbcGroupBox.Visible = true;
                        break;
                }

                // Runs for every provider, so any quotes the user typed are lost when the provider
                // changes.
                this.quotePrefixTextEdit.Text = this.QuotePrefix;
                this.quoteSuffixTextEdit.Text = this.QuoteSuffix;
            }
            catch (Exception) { }
        }
        
        /// <summary>
        /// Offers only those of the eight known providers that are registered with
        /// DbProviderFactories, in the order of providerList. It then selects DbProvider and loads
        /// ConnString into that provider's builder and controls.
        /// </summary>
        private void fillProviderComboBox()
        {
            List<ProviderName> providerList = new List<ProviderName>();
            providerList.Add(new ProviderName() { DisplayName = OutlookSyncDb.Properties.Resources.MSSQLServerProvider, InvariantName = "System.Data.SqlClient" });
            providerList.Add(new ProviderName() { DisplayName = OutlookSyncDb.Properties.Resources.SqlCeProvider, InvariantName = "System.Data.SqlServerCe.3.5" });
            providerList.Add(new ProviderName() { DisplayName = OutlookSyncDb.Properties.Resources.OleDbProvider, InvariantName = "System.Data.OleDb" });
            providerList.Add(new ProviderName() { DisplayName = OutlookSyncDb.Properties.Resources.OracleProvider, InvariantName = "System.Data.OracleClient" });
            providerList.Add(new ProviderName() { DisplayName = OutlookSyncDb.Properties.Resources.FirebirdProvider, InvariantName = "FirebirdSql.Data.FirebirdClient" });
            providerList.Add(new ProviderName() { DisplayName = OutlookSyncDb.Properties.Resources.MySqlProvider, InvariantName = "MySql.Data.MySqlClient" });
            providerList.Add(new ProviderName() { DisplayName = OutlookSyncDb.Properties.Resources.OdbcProvider, InvariantName = "System.Data.Odbc" });
            providerList.Add(new ProviderName() { DisplayName = "SQLite", InvariantName = "System.Data.SQLite" });
            
            // look for all providers installed on this machine
            DataTable providers = DbProviderFactories.GetFactoryClasses();

            // The join keeps a provider only if its invariant name appears in the factory table.
            // For example, if only SqlClient, OleDb and Odbc are registered, the list shows those
            // three in that order.
            var found = from p in providerList
                        join fc in providers.AsEnumerable() on p.InvariantName equals fc.Field<string>("InvariantName")
                        select p;

            this.providerComboBoxEdit.Properties.Items.Clear();
            this.providerComboBoxEdit.Properties.Items.AddRange(found.ToArray());

            // The lookup searches the full list of eight. Find returns null when DbProvider is
            // null or not among them, leaving no provider selected.
            this.providerComboBoxEdit.SelectedItem = providerList.Find(x => x.InvariantName == this.DbProvider);

            switch (this.DbProvider)
            {
                case "System.Data.OleDb":
                    this.oleDbConnStringBuilder.ConnectionString = this.ConnString;
                    this.accessFilenameTextBox.Text = this.oleDbConnStringBuilder.DataSource;
                    break;
                case "System.Data.SQLite":
                    // The SQLite path is shown in its button edit, whose change handler writes it
                    // back into the same builder.
                    this.sqliteConnstringBuilder.ConnectionString = this.ConnString;
                    this.sqliteDbButtonEdit.Text = this.sqliteConnstringBuilder.DataSource;
                    break;
                case "System.Data.SqlClient":
                    this.sqlConnStringBuilder.ConnectionString = this.ConnString;
                    // Copies the parsed server, catalog, login mode and credentials into the SQL
                    // panel.
                    this.loadSqlSettingsToForm();
                    break;
                case "System.Data.OracleClient":
                    this.oracleConnStringBuilder.ConnectionString = this.ConnString;
                    this.loadOracleSettingsToForm();
                    break;
                case "System.Data.Odbc":
                    this.odbcConnStringBuilder.ConnectionString = this.ConnString;
                    this.odbcDsnComboBox.Text = this.odbcConnStringBuilder.Dsn;
                    break;
                case "FirebirdSql.Data.FirebirdClient":
                    // Needs no control update, because the Firebird grid is bound to this builder.
                    this.fbConnStringBuilder.ConnectionString = this.ConnString;
                    break;
                case "MySql.Data.MySqlClient":
                    this.mySqlConnstringBuilder.ConnectionString = this.ConnString;
                    break;
                case "System.Data.SqlServerCe.3.5":
                    // Assigning ConnectionString replaces every key, so the SQL CE keys are added
                    // again on the next line. For example, "data source=a.sdf" gains an empty
                    // password and a "max database size" of 256.
                    this.sqlCeConnstringBuilder.ConnectionString = this.ConnString;
                    this.fillKeysToSqlCeConnectionStringBuilder();
                    break;
            }
        }

        #region OleDb
        /// <summary>
        /// Button annahand dessen man eine Access Datenbank öffnen kann.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void accessBrowseFileButton_Click(object sender, EventArgs e)
        {
            // The filter lists a combined Access/Excel entry first, then separate entries for
            // older and newer Access and Excel file types.
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = string.Format("{0}|*.mdb;*.accdb;*.mde;*.accde;*.xls;*.xlsx;*.xlsm;*.xlsb|{1}|*.mdb;*.mde|{2}|*.accdb;*.accde|{3}|*.xls|{4}|*.xlsx;*.xlsm;*.xlsb",
                OutlookSyncDb.Properties.Resources.ExcelOrAccess, OutlookSyncDb.Properties.Resources.Access2003, OutlookSyncDb.Properties.Resources.Access2007,
                OutlookSyncDb.Properties.Resources.Excel2003, OutlookSyncDb.Properties.Resources.Excel2007);

            fileDialog.Title = OutlookSyncDb.Properties.Resources.OpenAccessOrExcelTitle;
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // Setting Text raises the edit-changed handler, which sets the provider and
                // extended properties from the file extension.
                this.accessFilenameTextBox.Text = fileDialog.FileName;
            }
        }

        private void accessFilenameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Runs on every edit, including each keystroke. It sets the OleDb provider and
            // "Extended Properties" from the file extension and resets the quotes to square
            // brackets for a known extension.
            string fileName = this.accessFilenameTextBox.Text;
            // Path.GetExtension keeps the dot and the original case; lower case lets an
            // upper-case extension such as ".MDB" match the branches below.
            string ext = Path.GetExtension(fileName).ToLowerInvariant();
            // Cleared on every change, so the Excel warning only stays visible while the name ends
            // in an Excel extension.
            this.warningOleDbLabelControl.Text = string.Empty;
            bool quotesChanged = false;
            

            // first set the  filename
            this.oleDbConnStringBuilder.DataSource = fileName;

            // then setup provider.
            if (ext == ".accdb" || ext == ".xlsx" || ext == ".accde" || ext == ".xlsm" || ext == ".xlsb")
            {
                // For example, "Book.xlsx" gets Microsoft.ACE.OLEDB.12.0 here, then "Excel 12.0"
                // extended properties and the Excel warning below.
                this.oleDbConnStringBuilder.Provider = "Microsoft.ACE.OLEDB.12.0";
                quotesChanged = true;
            }
            else if (ext == ".mdb" || ext == ".xls" || ext == ".mde")
            {
                // For example, "Data.mdb" gets Microsoft.Jet.OLEDB.4.0, and any extended
                // properties left from an earlier spreadsheet are removed below.
                this.oleDbConnStringBuilder.Provider = "Microsoft.Jet.OLEDB.4.0";
                quotesChanged = true;
            }

            // finally set extended properties if necessary; an Access file takes none, so a
            // spreadsheet's from an earlier pick is removed
            if (ext == ".mdb" || ext == ".mde" || ext == ".accdb" || ext == ".accde")
                this.oleDbConnStringBuilder.Remove("Extended Properties");
            if (ext == ".xls")
            {
                this.oleDbConnStringBuilder.Add("Extended Properties", "Excel 8.0");
                this.warningOleDbLabelControl.Text = OutlookSyncDb.Properties.Resources.WarningExcelOleDb;
                quotesChanged = true;
            }
            if (ext == ".xlsx" || ext == ".xlsm" || ext == ".xlsb")
            {
                this.oleDbConnStringBuilder.Add("Extended Properties", "Excel 12.0");
                this.warningOleDbLabelControl.Text = OutlookSyncDb.Properties.Resources.WarningExcelOleDb;
                quotesChanged = true;
            }

            // An unknown extension such as ".txt" leaves the provider, the extended properties and
            // the quotes as they were.
            if (quotesChanged)
            {
                this.QuotePrefix = "[";
                this.QuoteSuffix = "]";
                this.quotePrefixTextEdit.Text = this.QuotePrefix;
                this.quoteSuffixTextEdit.Text = this.QuoteSuffix;
            }

            this.oleDbConnStringBuilder.DataSource = fileName;
        }
        
        private void showAccessPropertiesDialog()
        {
            // Opens the generic editor on the OleDb builder. Afterwards the file name box is
            // reloaded from the builder's DataSource.
            DbConnectionPropertiesDialog dlg = new DbConnectionPropertiesDialog(this.oleDbConnStringBuilder);
            dlg.ShowDialog();
            this.accessFilenameTextBox.Text = this.oleDbConnStringBuilder.DataSource;
        }
        #endregion

        #region SqlServer
        /// <summary>
        /// Lists the SQL Server instances found by SqlDataSourceEnumerator. Any error is shown in a
        /// message box, and the cursor is reset in every case.
        /// </summary>
        private void fillSqlServerComboBox()
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                
                this.sqlServerComboBox.Properties.Items.Clear();
                foreach (DataRow row in SqlDataSourceEnumerator.Instance.GetDataSources().Rows)
                {
                    // Convert.ToString turns a DBNull instance name into an empty string, so a row
                    // with no instance also takes the plain server name branch.
                    if (Convert.ToString(row["InstanceName"]) != string.Empty)
                    {
                        // A named instance is written as "server\instance". For example, server
                        // "DB01" with instance "SQLEXPRESS" becomes "DB01\SQLEXPRESS".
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
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Transfer's all settings from the settings dialog to the sql connection string builder object.
        /// </summary>
        private void loadSqlSettingsToStringBuilder()
        {
            this.sqlConnStringBuilder.DataSource = this.sqlServerComboBox.Text;
            // The checkbox means SQL login, so integrated security is its inverse. Checked uses
            // the user name and password, unchecked uses Windows authentication.
            this.sqlConnStringBuilder.IntegratedSecurity = !this.sqlLoginCheckEdit.Checked;
            this.sqlConnStringBuilder.UserID = this.sqlUsernameTextBox.Text;
            this.sqlConnStringBuilder.Password = this.sqlPasswordTextBox.Text;
            this.sqlConnStringBuilder.InitialCatalog = this.sqlDatabasesComboBox.Text;
        }

        /// <summary>
        /// Loads all settings from the sql connection string builder object and displays them in the settings dialog
        /// </summary>
        private void loadSqlSettingsToForm()
        {
            // Read before setting the server text, because that change clears the database box,
            // and the database box's handler then writes an empty InitialCatalog.
            string cat = this.sqlConnStringBuilder.InitialCatalog;
            this.sqlServerComboBox.Text = this.sqlConnStringBuilder.DataSource;
            this.sqlDatabasesComboBox.Text = cat;
            this.sqlLoginCheckEdit.Checked = !this.sqlConnStringBuilder.IntegratedSecurity;
            this.sqlUsernameTextBox.Text = this.sqlConnStringBuilder.UserID;
            this.sqlPasswordTextBox.Text = this.sqlConnStringBuilder.Password;
        }

        /// <summary>
        /// Fills the database list by connecting with the form's settings. Errors are shown in a
        /// message box, and the cursor is reset in every case.
        /// </summary>
        private void loadSqlDatabases()
        {
            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                this.loadSqlSettingsToStringBuilder();

                // Works on a copy pointed at "master", so the listing can connect even if the
                // chosen database does not exist. The dialog's own builder keeps the user's
                // catalog.
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(sqlConnStringBuilder.ConnectionString);
                builder.InitialCatalog = "master";

                using (SqlConnection oConnection = new SqlConnection(builder.ConnectionString))
                {
                    oConnection.Open();
                    // The "DATABASES" schema collection has one row per database. Only its
                    // database_name column is used.
                    var databases = from d in oConnection.GetSchema("DATABASES").AsEnumerable()
                                  select d.Field<string>("database_name");
                    this.sqlDatabasesComboBox.Properties.Items.Clear();
                    this.sqlDatabasesComboBox.Properties.Items.AddRange(databases.ToArray());
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.DiscoverSqlError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
        #endregion

        #region GUI-SQL
        private void loadSqlDbsButton_Click(object sender, EventArgs e)
        {
            this.loadSqlDatabases();
        }

        private void loadSqlServerListButton_Click(object sender, EventArgs e)
        {
            this.fillSqlServerComboBox();
        }
        #endregion GUI-SQL

        /// <summary>
        /// Updates the connection string builder based off the options currently
        /// displayed right now.
        /// </summary>
        private void updateConnStringAndCheckView()
        {
            // The user name and password boxes are usable only when SQL login is checked.
            this.sqlPasswordTextBox.Enabled = this.sqlLoginCheckEdit.Checked;
            this.sqlUsernameTextBox.Enabled = this.sqlLoginCheckEdit.Checked;
            this.sqlConnStringBuilder.IntegratedSecurity = !this.sqlLoginCheckEdit.Checked;
        }

        private void sqlAuthRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.updateConnStringAndCheckView();
        }

        private void showSqlPropertiesDialog()
        {
            // store current settings in builder.
            this.loadSqlSettingsToStringBuilder();
            // show generic dialog.
            DbConnectionPropertiesDialog dlg = new DbConnectionPropertiesDialog(this.sqlConnStringBuilder);
            dlg.ShowDialog();
            // load settings to the form.
            this.loadSqlSettingsToForm();
        }

        private void sqlDatabasesComboBox_TextChanged(object sender, EventArgs e)
        {
            this.sqlConnStringBuilder.InitialCatalog = this.sqlDatabasesComboBox.Text;
        }

        private void sqlUsernameTextBox_TextChanged(object sender, EventArgs e)
        {
            this.sqlConnStringBuilder.UserID = this.sqlUsernameTextBox.Text;
        }

        private void sqlPasswordTextBox_TextChanged(object sender, EventArgs e)
        {
            this.sqlConnStringBuilder.Password = this.sqlPasswordTextBox.Text;
        }

        private void windowsAuthRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.updateConnStringAndCheckView();
        }

        /// <summary>
        /// A new server makes any earlier database list invalid. The flag forces the next focus on
        /// the database box to query again, and the selected database is cleared.
        /// </summary>
        private void sqlServerComboBox_TextChanged(object sender, EventArgs e)
        {
            this.sqlConnStringBuilder.DataSource = this.sqlServerComboBox.Text;
            this.sqlDatabasesHasLoaded = false;
            this.sqlDatabasesComboBox.EditValue = string.Empty;
        }
        #endregion SqlServer

        #region Oracle
        private void oracleServerTextBox_TextChanged(object sender, EventArgs e)
        {
            this.oracleConnStringBuilder.DataSource = this.oracleServerTextBox.Text;
        }

        private void oracleUsernameTextBox_TextChanged(object sender, EventArgs e)
        {
            this.oracleConnStringBuilder.UserID = this.oracleUsernameTextBox.Text;
        }

        private void oraclePasswordTextBox_TextChanged(object sender, EventArgs e)
        {
            this.oracleConnStringBuilder.Password = this.oraclePasswordTextBox.Text;
        }

        private void loadOracleSettingsToStringBuilder()
        {
            this.oracleConnStringBuilder.DataSource = this.oracleServerTextBox.Text;
            this.oracleConnStringBuilder.UserID = this.oracleUsernameTextBox.Text;
            this.oracleConnStringBuilder.Password = this.oraclePasswordTextBox.Text;
        }

        private void loadOracleSettingsToForm()
        {
            this.oracleServerTextBox.Text = this.oracleConnStringBuilder.DataSource;
            this.oracleUsernameTextBox.Text = this.oracleConnStringBuilder.UserID;
            this.oraclePasswordTextBox.Text = this.oracleConnStringBuilder.Password;
        }

        private void showOraclePropertiesDialog()
        {
            // store current settings in builder.
            this.loadOracleSettingsToStringBuilder();
            // show generic dialog.
            DbConnectionPropertiesDialog dlg = new DbConnectionPropertiesDialog(this.oracleConnStringBuilder);
            dlg.ShowDialog();
            // load settings to the form.
            this.loadOracleSettingsToForm();
        }
        #endregion Oracle

        #region ODBC
        private void odbcDsnComboBox_TextChanged(object sender, EventArgs e)
        {
            odbcConnStringBuilder.Dsn = this.odbcDsnComboBox.Text;
        }
        #endregion

        #region GUI-ODBC
        private void showOdbcPropertiesDialog()
        {
            // Syncs the DSN from the combo first, so the editor sees the current text.
            this.odbcConnStringBuilder.Dsn = this.odbcDsnComboBox.Text;
            DbConnectionPropertiesDialog dlg = new DbConnectionPropertiesDialog(this.odbcConnStringBuilder);
            dlg.ShowDialog();
            this.odbcDsnComboBox.Text = odbcConnStringBuilder.Dsn;
        }

        /// <summary>
        /// Replaces the DSN list with whatever NativeMethods.GetOdbcDataSources returns. Any error
        /// is shown in a message box.
        /// </summary>
        private void reloadOdbcDataSources()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.odbcDsnComboBox.Properties.Items.Clear();
                this.odbcDsnComboBox.Properties.Items.AddRange(NativeMethods.GetOdbcDataSources().ToArray());
            }
            catch(Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void loadOdbcButton_Click(object sender, EventArgs e)
        {
            this.reloadOdbcDataSources();
        }
        #endregion

        #region GUI-Firebird
        private void fbClientLibraryButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The chosen DLL path goes into the bound builder, and the grid is refreshed to show
            // it.
            OpenFileDialog fd = new OpenFileDialog()
                                {
                                    Filter = @"Firebird Client Files|*.dll"        
                                };
            if (fd.ShowDialog() == DialogResult.OK)
            {
                this.fbConnStringBuilder.ClientLibrary = fd.FileName;
                // Rewrites the generated key text from "client library=" to "clientlibrary=" and
                // assigns it back, so the builder parses the string again.
                this.fbConnStringBuilder.ConnectionString = this.fbConnStringBuilder.ConnectionString.Replace("client library=", "clientlibrary=");
                this.firebirdPropertyGridControl.Refresh();
            }
        }

        private void fbDatabaseButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog()
            {
                Filter = @"Firebird Database Files|*.fdb;*.gdb"
            };
            if (fd.ShowDialog() == DialogResult.OK)
            {
                this.fbConnStringBuilder.Database = fd.FileName;
                // The same rewrite as the client library case, here turning "initial catalog="
                // into "database=" before the builder parses the string again.
                this.fbConnStringBuilder.ConnectionString = this.fbConnStringBuilder.ConnectionString.Replace("initial catalog=", "database=");
                this.firebirdPropertyGridControl.Refresh();
            }
        }
        #endregion

        private void showFbPropertiesDialog()
        {
            // show generic dialog.
            DbConnectionPropertiesDialog dlg = new DbConnectionPropertiesDialog(this.fbConnStringBuilder);
            dlg.ShowDialog();
            // load settings to the form.
            this.firebirdPropertyGridControl.Refresh();
        }

        private void showMySqlPropertiesDialog()
        {
            // show generic dialog.
            DbConnectionPropertiesDialog dlg = new DbConnectionPropertiesDialog(this.mySqlConnstringBuilder);
            dlg.ShowDialog();
            // load settings to the form.
            this.mySqlPropertyGridControl.Refresh();
        }

        #region SqlCe.
        /// <summary>
        /// Adds each of the three keys the SQL CE grid rows are bound to, only if it is missing.
        /// Defaults are an empty data source, an empty password and a maximum size of 256.
        /// </summary>
        private void fillKeysToSqlCeConnectionStringBuilder()
        {
            if(!this.sqlCeConnstringBuilder.ContainsKey("data source"))
                this.sqlCeConnstringBuilder.Add("data source", string.Empty);

            if (!this.sqlCeConnstringBuilder.ContainsKey("password"))
                this.sqlCeConnstringBuilder.Add("password", string.Empty);

            if (!this.sqlCeConnstringBuilder.ContainsKey("max database size"))
                this.sqlCeConnstringBuilder.Add("max database size", 256);
        }

        private void sqlCeDataSourceButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog()
            {
                Filter = @"SQL Server Compact Files|*.sdf"
            };
            if (fd.ShowDialog() == DialogResult.OK)
            {
                // Key lookups in DbConnectionStringBuilder ignore case, so this updates the
                // existing "data source" entry that the grid row shows.
                this.sqlCeConnstringBuilder["Data Source"] = fd.FileName;
                this.sqlCeGridControl.Refresh();
            }
        }

        private void showSqlCePropertiesDialog()
        {
            // show generic dialog.
            DbConnectionPropertiesDialog dlg = new DbConnectionPropertiesDialog(this.sqlCeConnstringBuilder);
            dlg.ShowDialog();
            this.sqlCeGridControl.Refresh();
        }
        #endregion

        #region Sqlite
        private void showSqlitePropertiesDialog()
        {
            // show generic dialog.
            DbConnectionPropertiesDialog dlg = new DbConnectionPropertiesDialog(this.sqliteConnstringBuilder);
            dlg.ShowDialog();
            this.sqliteDbButtonEdit.Text = this.sqliteConnstringBuilder.DataSource;
        }
        #endregion

        /// <summary>
        /// Keeps the SQLite builder's DataSource in step with the box on every edit, whether the
        /// user typed it or a file was browsed.
        /// </summary>
        private void sqliteDbButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.sqliteConnstringBuilder.DataSource = this.sqliteDbButtonEdit.Text;
        }

        private void sqliteDbButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog()
            {
                Filter = @"SQLite Datenbanken (*.sqlite *.db *.sqlite3 *.db3)|*.sqlite;*.db;*.sqlite3;*.db3|Alle Dateien|*.*"
            };
            if (fd.ShowDialog() == DialogResult.OK)
            {
                // Setting Text raises EditValueChanged, which copies the path into the SQLite
                // builder.
                this.sqliteDbButtonEdit.Text = fd.FileName;
            }
        }

        private void sqlLoginCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            this.sqlPasswordTextBox.Enabled = sqlLoginCheckEdit.Checked;
            this.sqlUsernameTextBox.Enabled = sqlLoginCheckEdit.Checked;
            this.sqlConnStringBuilder.IntegratedSecurity = !sqlLoginCheckEdit.Checked;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void showPropertiesDialog()
        {
            // Called only after currentConnectionStringBuilder was non-null, so a ProviderName is
            // selected here.
            string pName = (this.providerComboBoxEdit.SelectedItem as ProviderName).InvariantName;

            switch (pName)
            {
                case "System.Data.OleDb":
                    this.showAccessPropertiesDialog();
                    break;
                case "System.Data.SqlClient":
                    this.showSqlPropertiesDialog();
                    break;
                case "System.Data.OracleClient":
                    this.showOraclePropertiesDialog();
                    break;
                case "System.Data.Odbc":
                    this.showOdbcPropertiesDialog();
                    break;
                case "FirebirdSql.Data.FirebirdClient":
                    this.showFbPropertiesDialog();
                    break;
                case "MySql.Data.MySqlClient":
                    this.showMySqlPropertiesDialog();
                    break;
                case "System.Data.SqlServerCe.3.5":
                    this.showSqlCePropertiesDialog();
                    break;
                case "System.Data.SQLite":
                    this.showSqlitePropertiesDialog();
                    break;
            }
        }

        /// <summary>
        /// Combo box item pairing a display name with an invariant name. ToString returns the
        /// display name, so the combo shows it.
        /// </summary>
        private class ProviderName
        {
            public override string ToString()
            {
                return this.DisplayName;
            }

            public string DisplayName { get; set; }

            public string InvariantName { get; set; }
        }

        /// <summary>
        /// The builder for the selected provider. It returns null when nothing is selected or the
        /// invariant name matches none of the eight cases.
        /// </summary>
        private DbConnectionStringBuilder currentConnectionStringBuilder
        {
            get
            {
                ProviderName provider = providerComboBoxEdit.SelectedItem as ProviderName;
                if (provider != null)
                {

                    switch (provider.InvariantName)
                    {
                        case "System.Data.OleDb":
                            return this.oleDbConnStringBuilder;
                        case "System.Data.SqlClient":
                            return this.sqlConnStringBuilder;
                        case "System.Data.OracleClient":
                            return this.oracleConnStringBuilder;
                        case "System.Data.Odbc":
                            return this.odbcConnStringBuilder;
                        case "FirebirdSql.Data.FirebirdClient":
                            return this.fbConnStringBuilder;
                        case "MySql.Data.MySqlClient":
                            return this.mySqlConnstringBuilder;
                        case "System.Data.SqlServerCe.3.5":
                            return this.sqlCeConnstringBuilder;
                        case "System.Data.SQLite":
                            return this.sqliteConnstringBuilder;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Opens the properties editor straight away when the current connection string has no
        /// password. Otherwise it asks for the password and opens the editor only if the entry
        /// matches exactly. A wrong entry or a cancelled prompt does nothing.
        /// </summary>
        private void propertiesButton_Click(object sender, EventArgs e)
        {
            using (ConnectionPasswordDialog dialog = new ConnectionPasswordDialog())
            {
                if (currentConnectionStringBuilder != null)
                {
                    // ConnectionStringHelper.GetPassword is read from the builder's current
                    // string, so a password set earlier in this dialog is already required here.
                    if (String.IsNullOrEmpty(ConnectionStringHelper.GetPassword(currentConnectionStringBuilder.ConnectionString)))
                    {
                        showPropertiesDialog();
                        return;
                    }

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        if (dialog.Password == ConnectionStringHelper.GetPassword(currentConnectionStringBuilder.ConnectionString))
                        {
                            showPropertiesDialog();
                        }
                    }
                }
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            ProviderName providerName = this.providerComboBoxEdit.SelectedItem as ProviderName;
            string pName =string.Empty;
            // Cleared first, so with no matching provider the caller gets an empty connection
            // string rather than the one it passed in.
            this.ConnString = string.Empty;
            if (providerName != null)
            {
                pName = providerName.InvariantName;
            }
            switch (pName)
            {
                case "System.Data.OleDb":
                    this.ConnString = this.oleDbConnStringBuilder.ConnectionString;
                    break;
                
                case "System.Data.SqlClient":
                    this.ConnString = this.sqlConnStringBuilder.ConnectionString;
                    break;
                
                case "System.Data.OracleClient":
                    this.ConnString = this.oracleConnStringBuilder.ConnectionString;
                    break;
                
                case "System.Data.Odbc":
                    this.ConnString = this.odbcConnStringBuilder.ConnectionString;
                    break;
                
                case "FirebirdSql.Data.FirebirdClient":
                    this.ConnString = this.fbConnStringBuilder.ConnectionString;
                    break;

                case "MySql.Data.MySqlClient":
                    this.ConnString = this.mySqlConnstringBuilder.ConnectionString;
                    break;

                case "System.Data.SqlServerCe.3.5":
                    this.ConnString = this.sqlCeConnstringBuilder.ConnectionString;
                    break;
                case "System.Data.SQLite":
                    this.ConnString = this.sqliteConnstringBuilder.ConnectionString;
                    break;
            }

            this.DbProvider = pName;
            this.QuotePrefix = this.quotePrefixTextEdit.Text;
            this.QuoteSuffix = this.quoteSuffixTextEdit.Text;

            // Setting DialogResult closes the modal dialog and reports OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        private void odbcDsnComboBox_Enter(object sender, EventArgs e)
        {
            // Loads the DSN list only on the first focus. Later refreshes need the load button.
            if (!this.odbcDsnHasLoaded)
            {
                this.reloadOdbcDataSources();
                this.odbcDsnHasLoaded = true;
            }
        }

        private void sqlServerComboBox_Enter(object sender, EventArgs e)
        {
        }

        private void sqlDatabasesComboBox_Enter(object sender, EventArgs e)
        {
            // The flag is set even if the load failed, because loadSqlDatabases handles its own
            // errors. Another attempt happens only after the server text changes or the load
            // button is pressed.
            if (!this.sqlDatabasesHasLoaded)
            {
                this.loadSqlDatabases();
                this.sqlDatabasesHasLoaded = true;
            }
        }

        #region private fields
        private Boolean odbcDsnHasLoaded = false;
        private Boolean sqlDatabasesHasLoaded = false;
        #endregion private fields
    }
}
