/*
 * Lets the user edit a synchronization profile: which Outlook folder (reached through
 * Redemption/RDO or Exchange Web Services) is linked with which database table, plus the primary
 * key and field mappings. The constructor either creates a new profile with default settings or
 * takes the given one as EditProfile. It then binds the controls and sets which controls are
 * shown. The event handlers write the user's choices back into EditProfile and can test
 * connections, filters and key detection against the live Outlook store or database. Three flags
 * record when the table list, the table fields or the user-defined folder fields are out of date,
 * and the handlers set them when an input they depend on changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using TelteZa.SharedDb;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.CategoriesSync;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.Ews;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Rdo;
using OutlookSyncDb.SynchronizeProfile;
using Redemption;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class ProfileWizard : XtraForm
    {
        /// <summary>
        /// Starts true so the first opening of the table lookup loads the table list;
        /// tableNameGridLookUpEdit_QueryPopUp reads it.
        /// </summary>
        private bool tableListNeedsUpdate = true;
        /// <summary>
        /// Set whenever the table, the quoting, the connection or the user-defined select command
        /// changes, because each of these can change which columns the table provides.
        /// </summary>
        private bool tableFieldsNeedsUpdate = true;
        /// <summary>
        /// Set when the chosen RDO or EWS folder, or a connection setting that clears it, changes,
        /// since user-defined fields depend on the folder.
        /// </summary>
        private bool userFieldsNeedsUpdate = true;

        /// <summary>
        /// A null profile means a new one is being created; groupNames fill the group name
        /// drop-down and may be null or empty.
        /// </summary>
        public ProfileWizard(Profile profile, string[] groupNames)
        {
            InitializeComponent();
            // This button handler is attached here in code rather than with the other
            // designer-wired events.
            readDbWebServiceFieldsButtonEdit.ButtonClick += new ButtonPressedEventHandler(readDbWebServiceFieldsButtonEdit_ButtonClick);

            // Fixed at construction; later branches (default values, loading the stored table)
            // depend on it.
            isNewProfile = profile == null;
            groupNameTextEdit.Properties.Items.Clear();
            if (groupNames != null && groupNames.Length > 0)
                groupNameTextEdit.Properties.Items.AddRange(groupNames);

            // A leading entry with value -1 comes before the configured category groups, each of
            // which uses its own Index as the item value.
            categorySyncGroupImageComboBox.Items.Add("Keine", -1, 0);
            foreach (CategoryGroup group in AppSettings.Default.CategoriesSyncProperties.CategoryGroups)
                categorySyncGroupImageComboBox.Items.Add(group.Name, group.Index, 0);

            fillTimeZones();

            helpProvider1.HelpNamespace = Constants.HelpFilePath;

            // A new profile gets the resource default name and the default sync-state database
            // settings before any binding is made.
            if (isNewProfile)
            {
                EditProfile = new Profile();
                EditProfile.ProfileName = Properties.Resources.NewProfilename;
                EditProfile.SetDefaultSyncStateDbSettings();
                // New profiles start the standard field filter at index 1, existing ones at index
                // 0.
                stdFieldsVisibilityComboBox.SelectedIndex = 1;
            }
            else
            {
                EditProfile = profile;
                stdFieldsVisibilityComboBox.SelectedIndex = 0;
            }
            
            // Called only after EditProfile has been assigned in both branches, so the bindings
            // work against the profile being edited.
            intializePropertiesBinding();
            // Only an existing profile has a stored table, so its table entry and attachment table
            // columns are loaded only in that case.
            if (!isNewProfile)
            {
                loadCurrentTableToTableList();
                fillAttachmentTableColumns();
            }

            // Runs last, after binding and loading, so the visibility rules see the profile's real
            // values.
            initVisibility();
        }

        public ProfileWizard(string[] groupNames)
            : this(null, groupNames)
        {
        }

        public ProfileWizard() : this(null, new string[] {})
        {
        }

        #region private methods

        /// <summary>
        /// The confirmation dialog is always constructed, but the short-circuit || skips ShowDialog
        /// when NoProfileUnlockWarning is set. An accepted unlock re-enables the controls and is
        /// written to the profile's log with its name.
        /// </summary>
        private void unlockEditingButton_Click(object sender, EventArgs e)
        {
            ConfirmUnlockDialog dlg = new ConfirmUnlockDialog();
            if (AppSettings.Default.NoProfileUnlockWarning || dlg.ShowDialog() == DialogResult.OK)
            {
                setControlsDependentIsAlreadySynchronized(true);
                EditProfile.LogWriter.WriteWithRef(String.Format(Properties.Resources.ProfileUnlock, EditProfile.ProfileName), EventIdType.ProfileUnlock);
            }
        }

        private void showPwCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // A PasswordChar of '\0' turns masking off so the password shows as plain text; '*'
            // masks it again.
            if (showPwCheckEdit.Checked)
                passwordTextEdit.Properties.PasswordChar = '\0';
            else
                passwordTextEdit.Properties.PasswordChar = '*';
        }

        #endregion

        #region grid methods

        /// <summary>
        /// Only after a Yes answer are the stored sync state deleted, the controls switched back
        /// with false, and StateHasReset set for the caller to read. Any exception from the delete
        /// is shown as a message and leaves the flag unchanged.
        /// </summary>
        private void resetStateButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (XtraMessageBox.Show(Properties.Resources.ResetProfileQuestion, Properties.Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    EditProfile.DeleteSyncState();
                    setControlsDependentIsAlreadySynchronized(false);
                    StateHasReset = true;
                    XtraMessageBox.Show(
                        Properties.Resources.StatusMovedBackSuccessfully,
                        Properties.Resources.MsgBoxHint,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Tests the Outlook connection for the connector type currently set; for a type that is
        /// neither Rdo nor Ews nothing is tested and only the cursor is reset.
        /// </summary>
        private void checkOutlookConnectionButton_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (EditProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Rdo)
                {
                    RDOSession session = RdoConnector.GetSession(EditProfile.OutlookConnection);
                    // With RDO, an Exchange 2007 or newer server produces a warning hint in place
                    // of the success message naming the MAPI user.
                    if (RdoConnector.IsExchangeVersion2007OrHigher(session))
                        XtraMessageBox.Show(
                            Properties.Resources.Exchange2007OrHigherHint,
                            Properties.Resources.MsgBoxHint,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    else
                        XtraMessageBox.Show(
                            String.Format(Properties.Resources.MAPISessionForX0IsSuccessfullyConnected, session.CurrentUser.Name),
                            Properties.Resources.MsgBoxHint,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                }
                else if (EditProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews)
                {
                    ExchangeService service = EwsConnector.GetService(EditProfile.OutlookConnection);
                    // Asks for at most one Inbox item with IDs only, which forces a real round
                    // trip to the server at low cost. A failure throws into the catch below, and
                    // the result itself is discarded.
                    service.SyncFolderItems(new FolderId(WellKnownFolderName.Inbox), PropertySet.IdOnly, null, 1, SyncFolderItemsScope.NormalItems, null);
                    String user;
                    // The reported user is the current Windows identity when default credentials
                    // are used, otherwise the resolved EWS user name from the profile.
                    if (service.UseDefaultCredentials)
                        user = WindowsIdentity.GetCurrent().Name;
                    else
                        user = EditProfile.OutlookConnection.EwsUsernameResolved;
                    XtraMessageBox.Show(
                        String.Format(Properties.Resources.SuccessfullyConnectedToURLX0, service.Url, user),
                        Properties.Resources.MsgBoxHint,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Restores the cursor on both the success and the error path.
                Cursor.Current = Cursors.Default;
            }
        }

        private void outlookPropertyGridControl_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The Outlook profile list is filled lazily, the first time its row gets focus while
            // the list is still unfilled.
            if (e.Row == outlookProfileNameEditorRow && !outlookProfileListIsFilled)
                fillOutlookProfiles();
        }

        private void ewsFolderPropertyGridControl_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            setEwsFolderVisibility();
        }

        #region public folder element

        /// <summary>
        /// Lets the user pick an EWS folder and stores its name, unique ID, public-folder flag and
        /// default item type in EditProfile.EwsFolder.
        /// </summary>
        private void displayNameButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Commits any cell being edited so the dialog gets the current connection
                // settings.
                ewsFolderPropertyGridControl.CloseEditor();

                PickEwsFolderDialog dlg = new PickEwsFolderDialog(EditProfile.OutlookConnection);
                // Resets the cursor before the modal dialog so the user does not see a wait cursor
                // while choosing.
                Cursor.Current = Cursors.Default;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Folder folder = dlg.SelectedFolder;
                    EditProfile.EwsFolder.DisplayName = folder.DisplayName;
                    EditProfile.EwsFolder.UniqueId = folder.Id.UniqueId;
                    EditProfile.EwsFolder.IsPublicFolder = dlg.IsPublicFolder;

                    OutlookItemType itemType;
                    // An exact match on the folder class: unlisted classes, such as "IPF.Note" or
                    // a subclass like "IPF.Contact.Custom", fall through to olMailItem.
                    switch (folder.FolderClass)
                    {
                        case "IPF.Contact":
                            itemType = OutlookItemType.olContactItem;
                            break;
                        case "IPF.Appointment":
                            itemType = OutlookItemType.olAppointmentItem;
                            break;
                        case "IPF.Journal":
                            itemType = OutlookItemType.olJournalItem;
                            break;
                        case "IPF.StickyNote":
                            itemType = OutlookItemType.olNoteItem;
                            break;
                        case "IPF.Task":
                            itemType = OutlookItemType.olTaskItem;
                            break;
                        default:
                            itemType = OutlookItemType.olMailItem;
                            break;
                    }
                    EditProfile.EwsFolder.DefaultItemType = itemType;                    
                    // A different folder can have different user-defined fields.
                    userFieldsNeedsUpdate = true;
                }
                // Runs even after a cancelled dialog so the grid shows the current state.
                setEwsFolderVisibility();
                ewsFolderPropertyGridControl.Refresh();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region outlook folder element

        /// <summary>
        /// Shows how many items in the selected Outlook folder match the RDO filter, using
        /// Redemption's Restrict.
        /// </summary>
        private void rdoFilterTextMemoExEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Commits the filter text being typed so FilterText holds it before the empty check.
            rdoFolderPropertyGridControl.CloseEditor();

            // The empty check uses FilterText, but GetFilterText() is what goes to Restrict.
            if (!String.IsNullOrEmpty(EditProfile.RdoFolder.FilterText))
            {
                try
                {
                    RdoConnector rdoConnector = new RdoConnector(EditProfile);
                    RDOItems items = rdoConnector.GetFolder().Items.Restrict(EditProfile.RdoFolder.GetFilterText());

                    XtraMessageBox.Show(
                        String.Format(Properties.Resources.FilterCountHint, items.Count),
                        Properties.Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                XtraMessageBox.Show(Properties.Resources.NoFilterString,
                    Properties.Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens Redemption's folder picker, with each optional argument passed as Missing.Value,
        /// and copies the chosen folder's identity into EditProfile.RdoFolder.
        /// </summary>
        private void selectOutlookFolderButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                rdoFolderPropertyGridControl.CloseEditor();

                RDOSession outlook = RdoConnector.GetSession(EditProfile.OutlookConnection);
                RDOFolder2 selectedFolder = (RDOFolder2)outlook.PickFolder(Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                Cursor.Current = Cursors.Default;
                // Lets the form repaint after the picker closes and before the folder properties
                // are read.
                Application.DoEvents();

                // A null result, as when no folder is chosen, leaves the stored folder unchanged.
                if (selectedFolder != null)
                {
                    EditProfile.RdoFolder.FolderPath = selectedFolder.FolderPath;
                    EditProfile.RdoFolder.EntryId = selectedFolder.EntryID;
                    EditProfile.RdoFolder.StoreId = selectedFolder.StoreID;
                    // Both values are cast numerically from the Redemption values, so the profile
                    // enums have to share their numbering.
                    EditProfile.RdoFolder.StoreKind = (StoreKind)selectedFolder.Store.StoreKind;
                    EditProfile.RdoFolder.DefaultItemType = (OutlookItemType)selectedFolder.DefaultItemType;
                    EditProfile.RdoFolder.SourceKey = RdoConnector.GetFolderSourceKey(selectedFolder);
                    userFieldsNeedsUpdate = true;
                }
                rdoFolderPropertyGridControl.Refresh();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void rdoFolderPropertyGridControl_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only the folder method row changes which folder rows are shown; any edit still marks
            // the user fields as out of date.
            if (e.Row == folderMethodEditorRow)
                setOutlookFolderGridVisibility();
            userFieldsNeedsUpdate = true;
        }

        #endregion

        private void outlookPropertyGridControl_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Changes to these EWS rows (version, certificate check, redirection, restrictions,
            // password, timeout, keep-alive, attachment size, time zone) do not change which
            // mailbox is addressed, so the chosen folders are kept.
            if (e.Row == ewsServerVersionEditorRow || e.Row == ewsCertificateCheckMethodeditorRow || e.Row == ewsIgnoreRedirectionEditorRow
                || e.Row == ewsKerioRestrictionsRow || e.Row == ewsPasswordEditorRow || e.Row == ewsTimeoutEditiorRow || e.Row == ewsKeepAliveRow
                || e.Row == maxEwsSaveAttachmentSizeInKbRow || e.Row == ewsTimeZoneMultiRow)
            {
                return;
            }
            else if (e.Row == logonEditorRow)
            {
                // Changing the logon row switches connectors, so connector-dependent controls and
                // both folder grids are shown or hidden again.
                setConnectorDependVisibility();
                setOutlookPropertyGridVisibility();
                setFolderGridViewVisibility();
            }
            // Any other connection change can point to a different mailbox or store. Both folder
            // selections are therefore cleared and must be picked again.
            EditProfile.RdoFolder.Clear();
            rdoFolderPropertyGridControl.Refresh();
            EditProfile.EwsFolder.Clear();
            ewsFolderPropertyGridControl.Refresh();
            setEwsVisibility();
            // Delegate-access rows are updated only when that option itself changed.
            if (e.Row == ewsUseDelegateAccessEditorRow)
                setEwsDelegateAccessVisibility();

            userFieldsNeedsUpdate = true;
        }

        private void outlookPropertyGridControl_Enter(object sender, EventArgs e)
        {
            // The description panel always describes the Outlook grid that was last entered.
            outlookPropertyDescriptionControl.PropertyGrid = sender as PropertyGridControl;
        }

        #endregion

        #region database methods

        #region tab methods

        private void useDynDbConnectionCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Switching the dynamic connection option reloads the table list at once.
            setTableListNeedsUpdate();
        }

        /// <summary>
        /// Opens the select command editor and marks the table fields as out of date only if the
        /// command text actually changed.
        /// </summary>
        private void editUserdefinedSelectCommandButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Commits any pending cell edit first, so oldValue is the committed command rather
            // than a value in an open editor.
            tablePropertyGridControl.CloseEditor();
            string oldValue = EditProfile.Table.UserdefinedSelectCommand;
            UserDefinedSqlForm dlg = new UserDefinedSqlForm(EditProfile, SqlEditType.SelectCommand);
            dlg.ShowDialog();
            if (oldValue != EditProfile.Table.UserdefinedSelectCommand)
            {
                tableFieldsNeedsUpdate = true;
                tablePropertyGridControl.Refresh();
            }
        }

        private void editSqlCmdsButton_Click(object sender, EventArgs e)
        {
            // Editing the insert, update and delete commands does not change the column list, so
            // no flag is set here.
            UserDefinedSqlForm dlg = new UserDefinedSqlForm(EditProfile, SqlEditType.InsertUpdateDeleteCommand);
            dlg.ShowDialog();
        }

        #endregion

        private void tableNameGridLookUpEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The table list is loaded lazily when the drop-down opens and only if it is marked as
            // out of date.
            if (tableListNeedsUpdate)
                loadTablesToTablesBindingSource();
        }

        /// <summary>
        /// Counts the table rows that match the database filter and shows the number.
        /// </summary>
        private void tableFilterMemoExEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                tablePropertyGridControl.CloseEditor();
                if (!String.IsNullOrEmpty(EditProfile.Table.FilterTextResolved))
                {
                    DbProviderFactory factory = DbProviderFactories.GetFactory(EditProfile.DbConnection.DbProvider);
                    IDbConnection conn = factory.CreateConnection();
                    conn.ConnectionString = EditProfile.DbConnection.ConnectionStringDecryptedResolved;

                    IDbCommand cmd = conn.CreateCommand();
                    if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(EditProfile.DbConnection.DbProvider))
                        cmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                    // The resolved filter is inserted as is after Where. For example, table
                    // Customers with filter City = 'Berlin' gives Select Count(*) From Customers
                    // Where City = 'Berlin', with the table name written by SqlCmdTextBuilder.
                    cmd.CommandText = String.Format("Select Count(*) From {0} Where {1}", SqlCmdTextBuilder.GetTableName(EditProfile), EditProfile.Table.FilterTextResolved);
                    conn.Open();
                    XtraMessageBox.Show(String.Format(Properties.Resources.FilterCountHint, cmd.ExecuteScalar()),
                        Properties.Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    conn.Close();
                }
                else
                    XtraMessageBox.Show(Properties.Resources.NoFilterString, Properties.Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // The error message repeats the resolved filter text so the user sees which
                // expression failed.
                XtraMessageBox.Show(String.Format("Filter: [ {0} ] verursachte einen Fehler!\r\n{1}", EditProfile.Table.FilterTextResolved, ex.Message), Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tablePropertyGridControl_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Row == useUserdefinedSqlCommandeditorRow)
                setUserdefinedSqlCommandsVisibility();

            // Every table row except the filter can change the columns; a filter change only
            // limits rows.
            if (e.Row != tableFilterEditorRow)
                tableFieldsNeedsUpdate = true;
        }

        /// <summary>
        /// Despite its name, this reloads the table list immediately and then drops selections that
        /// are no longer valid.
        /// </summary>
        private void setTableListNeedsUpdate()
        {
            setQuotesVisibility();
            dbConnectionPropertyGridControl.Refresh();

            loadTablesToTablesBindingSource();

            IEnumerable<ITableOrView> newList = tablesBindingSource.DataSource as IEnumerable<ITableOrView>;
            // If the reloaded list is missing or lacks the selected table, the selection is
            // cleared; the same test below applies to the attachment table.
            if (newList == null || !newList.Contains(EditProfile.Table.TableOrView))
                EditProfile.Table.TableOrView = null;
            if(newList == null || !newList.Contains(EditProfile.AttachmentSettings.Table))
                EditProfile.AttachmentSettings.Table = null;

            tablePropertyGridControl.Refresh();
            // Whether or not the table survived, its fields are reloaded on next use.
            tableFieldsNeedsUpdate = true;
        }

        /// <summary>
        /// Opens the connection picker, filled in with the current provider, connection string and
        /// quotes when a connection is already set.
        /// </summary>
        private void pickDbConnection_Click(object sender, EventArgs e)
        {
            PickDbConnectionDialog dlg;
            if(EditProfile.DbConnection.IsSet)
                dlg = new PickDbConnectionDialog(EditProfile.DbConnection.DbProvider, EditProfile.DbConnection.ConnectionStringDecrypted,
                                                 EditProfile.DbConnection.ActualQuotePrefix, EditProfile.DbConnection.ActualQuoteSuffix);
            else
                dlg = new PickDbConnectionDialog();

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                EditProfile.DbConnection.ConnectionStringDecrypted = dlg.ConnString;
                EditProfile.DbConnection.DbProvider = dlg.DbProvider;
                // Square brackets count as default quoting; any other pair, such as a double quote
                // as both prefix and suffix, turns on user-defined quoting. Both quote values are
                // stored either way.
                if (dlg.QuotePrefix == "[" && dlg.QuoteSuffix == "]")
                    EditProfile.DbConnection.UseUserdefinedQuoteFix = false;
                else
                    EditProfile.DbConnection.UseUserdefinedQuoteFix = true;
                EditProfile.DbConnection.QuotePrefix = dlg.QuotePrefix;
                EditProfile.DbConnection.QuoteSuffix = dlg.QuoteSuffix;
                // A new connection can expose other tables, so the list is reloaded and stale
                // selections are cleared.
                setTableListNeedsUpdate();
            }
        }

        private void dbConnectionPropertyGridControl_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Toggling user-defined quotes changes how table and column names are written, so the
            // fields are reloaded.
            if (e.Row == useUserdefinedQuoteFixEditorRow)
            {
                setQuotesVisibility();
                tableFieldsNeedsUpdate = true;
            }
        }

        private void dbConnectionPropertyGridControl_Enter(object sender, EventArgs e)
        {
            // The description panel follows the database grid that was last entered.
            databasePropertyDescriptionControl.PropertyGrid = sender as PropertyGridControl;
        }

        #region pk

        private void pkIsAutoValueCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            setPkPropsVisibility();
        }

        /// <summary>
        /// Reads the table's key schema and fills in the primary key and, for auto-increment keys,
        /// a temporary key field.
        /// </summary>
        private void calcPrimaryKeySettings_Click(object sender, EventArgs e)
        {
            try
            {
                if (EditProfile.DbConnectionMethod == DbConnectionMethod.WebService)
                {
                    // this method is not supported with WebServices
                    XtraMessageBox.Show(Properties.Resources.NotValidWithWebServices,
                        Properties.Resources.MsgBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DbProviderFactory factory = DbProviderFactories.GetFactory(EditProfile.DbConnection.DbProvider);
                DbConnection conn = factory.CreateConnection();
                conn.ConnectionString = EditProfile.DbConnection.ConnectionStringDecryptedResolved;

                DbCommand cmd = factory.CreateCommand();
                if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(EditProfile.DbConnection.DbProvider))
                    cmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;
                cmd.Connection = conn;
                // The schema comes from the same query used for syncing: the user-defined select,
                // or Select * From the table.
                if (EditProfile.Table.UseUserdefinedSqlCommand)
                    cmd.CommandText = EditProfile.Table.UserdefinedSelectCommandResolved;
                else
                    cmd.CommandText = String.Format("Select * From {0}", SqlCmdTextBuilder.GetTableName(EditProfile));

                DataTable schemaTable = new DataTable();
                DbDataAdapter adap = factory.CreateDataAdapter();
                adap.SelectCommand = cmd;
                // AddWithKey makes the adapter fill PrimaryKey and the AutoIncrement flags, which
                // the steps below rely on.
                adap.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                if (EditProfile.DbConnection.DbProvider == "System.Data.Odbc")
                    // FillSchema of Odbc is not working
                    adap.Fill(0, 1, schemaTable);
                else
                    adap.FillSchema(schemaTable, SchemaType.Source);

                if (schemaTable.PrimaryKey.Length == 1)
                {
                    // The field list is matched to the key column by name, ignoring case. If no
                    // field matches, possibleKeys[0] throws and the catch shows the error.
                    List<DbFieldProperties> possibleKeys = ((List<DbFieldProperties>)tableFieldsBindingSource.DataSource).Where(f =>
                        !String.IsNullOrEmpty(f.Name) && f.Name.Equals(schemaTable.PrimaryKey[0].ColumnName, StringComparison.InvariantCultureIgnoreCase)).ToList();
                    pkIsAutoValueCheckEdit.Checked = schemaTable.PrimaryKey[0].AutoIncrement;
                    primaryKeyGridLookUpEdit.EditValue = possibleKeys[0];
                    EditProfile.PkProperties.PkIsAutoValue = schemaTable.PrimaryKey[0].AutoIncrement;
                    EditProfile.PkProperties.PrimaryKeyField = possibleKeys[0];
                    
                    if (schemaTable.PrimaryKey[0].AutoIncrement)
                    {
                        // A temporary key candidate is a writable string column with MaxLength of
                        // at least 8; a column with MaxLength -1 (unknown) is excluded. For
                        // example, key ID (auto-increment) with a Code string of length 20 picks
                        // ID as the key and Code as the temporary key.
                        List<DbFieldProperties> possibleTempKeys = ((List<DbFieldProperties>)tableFieldsBindingSource.DataSource).Where(f =>
                            schemaTable.Columns[f.Name].MaxLength >= 8 && !schemaTable.Columns[f.Name].ReadOnly
                            && schemaTable.Columns[f.Name].DataType.FullName == "System.String").ToList();
                        // The first candidate in field-list order is taken; with none the user is
                        // warned and the temporary key is left unchanged.
                        if (possibleTempKeys.Count > 0)
                        {
                            EditProfile.PkProperties.TempKeyField = possibleTempKeys[0];
                            tempKeyGridLookUpEdit.EditValue = possibleTempKeys[0];
                        }
                        else
                        {
                            XtraMessageBox.Show(Properties.Resources.NoTempAvailable, Properties.Resources.MsgBoxError,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else if (EditProfile.DbConnection.DbProvider == "System.Data.OracleClient")
                    {
                        XtraMessageBox.Show(Properties.Resources.PrimaryKeyWithSequenzHint,
                            Properties.Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else if (schemaTable.PrimaryKey.Length > 1)
                {
                    XtraMessageBox.Show(Properties.Resources.SelectOnePrimaryKey, Properties.Resources.MsgBoxWarning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    XtraMessageBox.Show(Properties.Resources.SelectPrimaryKey, Properties.Resources.MsgBoxWarning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region field mappings

        private void stdFieldsVisibilityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refreshes the standard field grid for the new filter choice, then shows the focused
            // field's description.
            refreshStdFieldsGrid();
            // set the drop down description
            try
            {
                stdFieldDescriptionMemoEdit.Text = ((StdFieldRelation)stdFieldRelGridView.GetFocusedRow()).OutlookField.GetDescription();
            }
            catch (Exception)
            {
                // '((StdFieldRelation)stdFieldRelGridView.GetFocusedRow())' is not valid when loading the profile
            }
        }

        #endregion

        #endregion
    }
}
