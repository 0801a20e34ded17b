/*
 * Edits the user-defined SQL of a synchronization profile in one of two modes: the single select
 * command with a preview grid, or the insert, update and delete commands on separate tabs. The
 * constructor picks the mode from the edit type. It loads the SQL.xdef syntax language for each
 * editor, extends it with text-substitution, dynamic and per-command field placeholders, and fills
 * the editors from the profile. Buttons and menu items paste placeholders, quoted field names or
 * generated example statements at the current selection. Nothing is written back to the profile
 * until save-and-exit copies the editor texts and sets DialogResult to OK; closing any other way
 * asks for confirmation.
 */
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Dynamic;
using TelteZa.SharedDb;
using DevExpress.Schedule;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SyntaxEditor;
using OutlookSyncDb.SyntaxEditor.Languages;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class UserDefinedSqlForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Events

        /// <summary>
        /// Initializes an instance of this class.
        /// </summary>
        public UserDefinedSqlForm(Profile profile, SqlEditType editType)
            : this()
        {
            this.profile = profile;
            this.editType = editType;
            supportNamedSqlParams = profile.DbConnection.SupportNamedSqlParams;
            // Both placeholder lists are computed once here and feed the syntax highlighting of
            // every editor used in the chosen mode.
            List<string> textSubPlaceHolders = getTextSubPlaceHolders();
            List<string> dynList = this.profile.DynamicProfileSettings.GetPlaceHolderList();

            switch (this.editType)
            {
                case SqlEditType.SelectCommand:
                    // The select command has no field parameters, so null is passed for the
                    // parameter list and only text-substitution and dynamic placeholders are
                    // highlighted.
                    DynamicSyntaxLanguage selectLanguage = DynamicSyntaxLanguage.LoadFromXml(System.IO.Path.Combine(PathConstants.RootFolder, "SQL.xdef"), 0);
                    SyntaxLanguageHelper.ModifyLanguage(ref selectLanguage, textSubPlaceHolders, null, dynList);
                    selectCmdEditor.Document.Language = selectLanguage;

                    // In select mode only the select tab stays visible, and it is the designer's
                    // initially selected tab page.
                    updateLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    insertLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    deleteLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    selectLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    // No TextChanged handler is attached to the select editor, so loading its text
                    // never touches the parameter combo boxes.
                    selectCmdEditor.Text = this.profile.Table.UserdefinedSelectCommand;
                    break;
                case SqlEditType.InsertUpdateDeleteCommand:
                    updateLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

                    // When additional CRM update synchronization is on, the insert and delete tabs
                    // are disabled, and save-and-exit then also skips writing those two commands
                    // back.
                    if (!this.profile.SyncProperties.MicrosoftCrmAdditionalUpdateSynchronization)
                    {
                        insertLayoutControlGroup.Enabled = true;
                        deleteLayoutControlGroup.Enabled = true;
                    }
                    else
                    {
                        insertLayoutControlGroup.Enabled = false;
                        deleteLayoutControlGroup.Enabled = false;
                    }

                    selectLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    // These Suppress flags are applied after the CRM setting above and can only
                    // further disable the tabs.
                    insertLayoutControlGroup.Enabled = insertLayoutControlGroup.Enabled && !this.profile.SyncProperties.SuppressInsertToDb;
                    // The update tab's enabled state depends only on its suppress flag, unlike
                    // insert and delete, which also carry the CRM result from above.
                    updateLayoutControlGroup.Enabled = !this.profile.SyncProperties.SuppressUpdateToDb;
                    deleteLayoutControlGroup.Enabled = deleteLayoutControlGroup.Enabled && !this.profile.SyncProperties.SuppressDeleteToDb;

                    // Insert parameters are the database field names of standard and user
                    // relations that transmit to the database for new items or always. Union drops
                    // duplicates and the result is sorted; for example, standard {Subject, Start}
                    // and user {Start, Notes} give Notes, Start, Subject.
                    allInsertParameters =
                        profile.StdFieldRelations.Where(x => x.HasDbField() && (x.ToDbBehaviour == TransmissionBehaviour.OnlyNew || x.ToDbBehaviour == TransmissionBehaviour.Always)).Select(x => x.DbField.Name)
                            .Union(profile.UserFieldRelations.Where(x => x.HasDbField() && (x.ToDbBehaviour == TransmissionBehaviour.OnlyNew || x.ToDbBehaviour == TransmissionBehaviour.Always)).Select(x => x.DbField.Name))
                            .OrderBy(x => x)
                            .ToList();

                    // Update parameters include only relations transmitted always, because an
                    // update never carries values meant only for new rows.
                    allUpdateParameters =
                        profile.StdFieldRelations.Where(x => x.HasDbField() && (x.ToDbBehaviour == TransmissionBehaviour.Always)).Select(x => x.DbField.Name)
                            .Union(profile.UserFieldRelations.Where(x => x.HasDbField() && (x.ToDbBehaviour == TransmissionBehaviour.Always)).Select(x => x.DbField.Name))
                            .OrderBy(x => x)
                            .ToList();
					// "PK" is added after sorting, so it stays last here. It is a pseudo-parameter
					// that the field menu items map to the profile's primary key field name.
					allUpdateParameters.Add("PK");

                    // Delete statements only need the primary key, so "PK" is their only
                    // parameter.
                    allDeleteParameters = new List<string>();
                    allDeleteParameters.Add("PK");

                    // The handlers are attached only after the three parameter lists exist,
                    // because the handler reads them, and before the texts are loaded, so that
                    // loading can populate the parameter combo boxes.
                    insertCmdEditor.TextChanged += new EventHandler(cmdMemoEdit_TextChanged);
                    updateCmdEditor.TextChanged += new EventHandler(cmdMemoEdit_TextChanged);
                    deleteCmdEditor.TextChanged += new EventHandler(cmdMemoEdit_TextChanged);

                    insertCmdEditor.Text = this.profile.UserdefinedSqlCommands.InsertCommand;
                    updateCmdEditor.Text = this.profile.UserdefinedSqlCommands.UpdateCommand;
                    deleteCmdEditor.Text = this.profile.UserdefinedSqlCommands.DeleteCommand;

                    // Each editor gets its own language instance because each is extended with a
                    // different parameter list below; a shared instance would highlight one
                    // command's parameters in another.
                    DynamicSyntaxLanguage insertLanguage = DynamicSyntaxLanguage.LoadFromXml(System.IO.Path.Combine(PathConstants.RootFolder, "SQL.xdef"), 0);

                    DynamicSyntaxLanguage updateLanguage = DynamicSyntaxLanguage.LoadFromXml(System.IO.Path.Combine(PathConstants.RootFolder, "SQL.xdef"), 0);

                    DynamicSyntaxLanguage deleteLanguage = DynamicSyntaxLanguage.LoadFromXml(System.IO.Path.Combine(PathConstants.RootFolder, "SQL.xdef"), 0);

                    // Field names are turned into their placeholder form so the highlighter
                    // recognizes the tokens exactly as they appear in the command text.
                    SyntaxLanguageHelper.ModifyLanguage(ref insertLanguage, textSubPlaceHolders, allInsertParameters.Select(x => SqlCmdTextBuilder.GetPlaceHolderName(x)).ToList(), dynList);
                    SyntaxLanguageHelper.ModifyLanguage(ref updateLanguage, textSubPlaceHolders, allUpdateParameters.Select(x => SqlCmdTextBuilder.GetPlaceHolderName(x)).ToList(), dynList);
                    SyntaxLanguageHelper.ModifyLanguage(ref deleteLanguage, textSubPlaceHolders, allDeleteParameters.Select(x => SqlCmdTextBuilder.GetPlaceHolderName(x)).ToList(), dynList);

                    insertCmdEditor.Document.Language = insertLanguage;
                    updateCmdEditor.Document.Language = updateLanguage;
                    deleteCmdEditor.Document.Language = deleteLanguage;

                    break;

            }

            // DisplayColumnNames may be null, in which case the dynamic parameter list stays
            // empty.
            if (this.profile.DynamicProfileSettings.DisplayColumnNames != null)
            {
                dynParaComboBoxEdit.Properties.Items.AddRange(this.profile.DynamicProfileSettings.DisplayColumnNames);
            }

            // The lookup displays the Name of each text substitution; adding one later reads the
            // selected object back from EditValue.
            this.textSubstitutionBindingSource.DataSource = this.profile.AllTextSubstitutions.ToList();
        }

        /// <summary>
        /// One options object is kept for the form's lifetime, so find/replace settings persist
        /// between openings of the find dialog.
        /// </summary>
        private FindReplaceOptions findReplaceOptions = new FindReplaceOptions();

        /// <summary>
        /// Initializes an instance of this class.
        /// </summary>
        public UserDefinedSqlForm()
        {
            // Used alone, this constructor leaves profile null; the tab-shown handler checks for
            // that before it touches the profile.
            InitializeComponent();
        }
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Save-and-exit sets DialogResult to OK before the close, so only other ways of
            // closing reach this confirmation; choosing Cancel keeps the form open.
            if (this.DialogResult != DialogResult.OK)
            {
                if (XtraMessageBox.Show(Resources.CloseWithoutSave, Resources.MsgBoxQuestion, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }

            base.OnClosing(e);
        }
        #endregion

        #region Private Methods

        private List<string> getTextSubPlaceHolders()
        {
            // Profile substitutions come first and global ones are appended; duplicates are kept.
            List<string> textSubPlaceHolders = profile.AllTextSubstitutions.Select(x => x.PlaceholderText).ToList();

            if (AppSettings.Default.GlobalTextSubstitutions != null)
            {
                textSubPlaceHolders.AddRange(AppSettings.Default.GlobalTextSubstitutions.Select(x => x.PlaceholderText));
            }

            return textSubPlaceHolders;
        }

        private void cmdMemoEdit_TextChanged(object sender, EventArgs e)
        {
            // The flag is set while a bare field name is being pasted, so that the rebuild does
            // not reset the combo box selection the field item has just advanced.
            if (!doNotRefreshParameterList)
            {
                if (sender == insertCmdEditor)
                {
                    fillParameterList(insertParameterComboBoxEdit, (ActiproSoftware.SyntaxEditor.SyntaxEditor)sender, allInsertParameters);
                }
                else if (sender == updateCmdEditor)
                {
                    fillParameterList(updateParameterComboBoxEdit, (ActiproSoftware.SyntaxEditor.SyntaxEditor)sender, allUpdateParameters);
                }
                else if (sender == deleteCmdEditor)
                {
                    fillParameterList(deleteParameterComboBoxEdit, (ActiproSoftware.SyntaxEditor.SyntaxEditor)sender, allDeleteParameters);
                }
            }
        }

        /// <summary>
        /// The select tab and any other tab fall through to the select editor, so callers always
        /// receive an editor.
        /// </summary>
        private ActiproSoftware.SyntaxEditor.SyntaxEditor getFocusedEditor()
        {
            if (tabbedControlGroup1.SelectedTabPage == insertLayoutControlGroup)
            {
                return insertCmdEditor;
            }
            else if (tabbedControlGroup1.SelectedTabPage == updateLayoutControlGroup)
            {
                return updateCmdEditor;
            }
            else if (tabbedControlGroup1.SelectedTabPage == deleteLayoutControlGroup)
            {
                return deleteCmdEditor;
            }
            else
            {
                return selectCmdEditor;
            }
        }

        private void getFocusedControls(out ComboBoxEdit comboBoxEdit, out ActiproSoftware.SyntaxEditor.SyntaxEditor syntaxEditor)
        {
            // On the select tab both outputs stay null; the drop-down buttons that use this method
            // sit only on the insert, update and delete tabs.
            comboBoxEdit = null;
            syntaxEditor = null;

            if (tabbedControlGroup1.SelectedTabPage == insertLayoutControlGroup)
            {
                comboBoxEdit = insertParameterComboBoxEdit;
                syntaxEditor = insertCmdEditor;
            }
            else if (tabbedControlGroup1.SelectedTabPage == updateLayoutControlGroup)
            {
                comboBoxEdit = updateParameterComboBoxEdit;
                syntaxEditor = updateCmdEditor;
            }
            else if (tabbedControlGroup1.SelectedTabPage == deleteLayoutControlGroup)
            {
                comboBoxEdit = deleteParameterComboBoxEdit;
                syntaxEditor = deleteCmdEditor;
            }
        }
        /// <summary>
        /// Offers only the parameters whose placeholder does not yet appear in the editor text,
        /// re-sorted, and preselects the first. For example, with Notes, Start, PK and Start's
        /// placeholder already present, the list becomes Notes, PK and Notes is selected; once
        /// every placeholder is used, the text is cleared.
        /// </summary>
        private void fillParameterList(ComboBoxEdit comboBoxEdit, ActiproSoftware.SyntaxEditor.SyntaxEditor memoEdit, List<string> allParameters)
        {
            List<string> deleteList = new List<string>();

            string text = memoEdit.Text;

            foreach (string param in allParameters)
            {
                if (text.Contains(SqlCmdTextBuilder.GetPlaceHolderName(param)))
                {
                    deleteList.Add(param);
                }
            }

            comboBoxEdit.Properties.Items.Clear();
            comboBoxEdit.Properties.Items.AddRange(allParameters.Where(x => !deleteList.Contains(x)).OrderBy(x => x).ToArray());

            if (comboBoxEdit.Properties.Items.Count > 0)
            {
                comboBoxEdit.Text = comboBoxEdit.Properties.Items[0].ToString();
            }
            else
            {
                comboBoxEdit.Text = string.Empty;
            }
        }

        private void previewButton_Click(object sender, EventArgs e)
        {
            Cursor parentCursor = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // The provider invariant name selects the ADO.NET factory, so connection, command
                // and adapter all come from the same provider.
                DbProviderFactory dbFactory = DbProviderFactories.GetFactory(profile.DbConnection.DbProvider);
                DbConnection dbConnection = dbFactory.CreateConnection();
                dbConnection.ConnectionString = profile.DbConnection.ConnectionStringDecryptedResolved;
                DbCommand dbCommand = dbFactory.CreateCommand();

                // Some providers do not support a command timeout, so the configured value is
                // applied only where the provider allows it.
                if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProvider))
                {
                    dbCommand.CommandTimeout = OutlookSyncDb.Common.AppSettings.Default.DbCommandTimeout;
                }

                // Placeholders in the editor text are resolved through the profile before
                // execution, so the preview runs the statement the way the profile would resolve
                // it, not the raw editor text.
                dbCommand.CommandText = profile.GetResolvedValue(selectCmdEditor.Text, true);
                dbCommand.Connection = dbConnection;

                DbDataAdapter dbAdapter = dbFactory.CreateDataAdapter();
                DataSet dataSet = new DataSet();

                dbAdapter.SelectCommand = dbCommand;
                // Fill opens the closed connection itself and closes it again when done, so the
                // code does not call Open.
                dbAdapter.Fill(dataSet, "result");

                previewGridControl.DataSource = dataSet.Tables["result"];
                // Columns are rebuilt from the new table so that each preview matches the current
                // query's result shape.
                previewGridView.PopulateColumns();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Clearing the grid after an error keeps the results of an earlier query from
                // looking like the output of the failed one.
                previewGridControl.DataSource = null;
            }
            finally
            {
                // Restored in finally so the wait cursor does not stay visible after an exception.
                Cursor.Current = parentCursor;
            }
        }
        private void parameterButton_Click(object sender, EventArgs e)
        {
            ComboBoxEdit comboBoxEdit;
            ActiproSoftware.SyntaxEditor.SyntaxEditor memoEdit;
            // The editor and combo box are taken from the selected tab, so one handler serves all
            // three drop-down buttons.
            getFocusedControls(out comboBoxEdit, out memoEdit);

            if (!string.IsNullOrEmpty(comboBoxEdit.Text))
            {
                // Pasting the placeholder changes the text, and the TextChanged handler then
                // removes this parameter from the combo box.
                memoEdit.SelectedView.ReplaceSelectedText(DocumentModificationType.Paste, SqlCmdTextBuilder.GetPlaceHolderName(comboBoxEdit.Text));
            }
        }

        private void sqlParaAndFieldBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ComboBoxEdit comboBoxEdit;
            ActiproSoftware.SyntaxEditor.SyntaxEditor syntaxEditor;
            getFocusedControls(out comboBoxEdit, out syntaxEditor);

            if (!string.IsNullOrEmpty(comboBoxEdit.Text))
            {
                string fieldName;

                // For "PK", the column name is the profile's primary key field, or empty when none
                // is set, while the placeholder is still built from "PK".
                if (comboBoxEdit.Text == "PK")
                {
                    fieldName = profile.PkProperties.PrimaryKeyField != null ? profile.PkProperties.PrimaryKeyField.Name : string.Empty;
                }
                else
                {
                    fieldName = comboBoxEdit.Text;
                }

                // Produces "quoted column = placeholder"; with prefix "[" and suffix "]", Subject
                // becomes "[Subject] = " followed by Subject's placeholder, ready for a SET or
                // WHERE clause.
                syntaxEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.Paste, string.Format("{2}{0}{3} = {1}", fieldName, SqlCmdTextBuilder.GetPlaceHolderName(comboBoxEdit.Text), profile.DbConnection.ActualQuotePrefix, profile.DbConnection.ActualQuoteSuffix));
            }
        }

        private void fieldBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ComboBoxEdit comboBoxEdit;
            ActiproSoftware.SyntaxEditor.SyntaxEditor syntaxEditor;
            getFocusedControls(out comboBoxEdit, out syntaxEditor);

            if (!string.IsNullOrEmpty(comboBoxEdit.Text))
            {
                string fieldName;

                if (comboBoxEdit.Text == "PK")
                {
                    fieldName = profile.PkProperties.PrimaryKeyField != null ? profile.PkProperties.PrimaryKeyField.Name : string.Empty;
                }
                else
                {
                    fieldName = comboBoxEdit.Text;
                }

                try
                {
                    // The pasted text contains only the column name, not its placeholder, so a
                    // rebuild would just reset the selection to the first item and undo the
                    // advance below.
                    doNotRefreshParameterList = true;
                    syntaxEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.Paste, string.Format("{0}{1}{2}", profile.DbConnection.ActualQuotePrefix, fieldName, profile.DbConnection.ActualQuoteSuffix));

                    // Advancing the selection lets repeated clicks list the remaining columns in
                    // order; the selection stops at the last item.
                    if ((comboBoxEdit.Properties.Items.Count > 0) && (comboBoxEdit.SelectedIndex < comboBoxEdit.Properties.Items.Count - 1))
                    {
                        comboBoxEdit.SelectedIndex++;
                    }
                }
                finally
                {
                    // Reset in finally so a failed paste cannot leave parameter list refreshing
                    // switched off for good.
                    doNotRefreshParameterList = false;
                }
            }
        }

        private void addTextSubstitionsButton_Click(object sender, EventArgs e)
        {
            // The cast yields null when no substitution is chosen, which leads to the hint instead
            // of a paste.
            TextSubstitution selectedSubstitution = textSubstitionsLookUpEdit.EditValue as TextSubstitution;

            if (selectedSubstitution != null)
            {
                // Pastes into the editor of whichever tab is selected, including the select
                // editor.
                getFocusedEditor().SelectedView.ReplaceSelectedText(DocumentModificationType.Paste, selectedSubstitution.PlaceholderText);
            }
            else
            {
                XtraMessageBox.Show(Resources.NoPlaceholderSelected, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void addDynParaButton_Click(object sender, EventArgs e)
        {
            string selectedDynPara = dynParaComboBoxEdit.EditValue as string;

            if (!string.IsNullOrEmpty(selectedDynPara))
            {
                // The chosen display column name is turned into its dynamic placeholder text
                // before pasting.
                getFocusedEditor().SelectedView.ReplaceSelectedText(DocumentModificationType.Paste, DynamicSettings.GetPlaceHolderText(selectedDynPara));
            }
            else
            {
                XtraMessageBox.Show(Resources.NoPlaceholderSelected, Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            string list = string.Empty;

            int i = 0;

            // Builds one line of "index: name;" entries, for example "0: Subject;1: Start;", and
            // shows it in a message box.
            foreach (string item in SqlCmdTextBuilder.getFieldNames(profile))
            {
                list += $"{i}: {item};";
                i++;
            }

            XtraMessageBox.Show(list);
        }

        private string getTableFromSelectCmd()
        {
            // Takes the table name from the saved select command, not from the editor: the text
            // after FROM is either a run of word characters or a quoted name. For example, "FROM
            // Contacts WHERE" gives Contacts, and with prefix "[" and suffix "]", "FROM [My Table]
            // WHERE" gives "[My Table]". A null command is matched as empty text.
            var m = Regex.Match(profile.Table.UserdefinedSelectCommand ?? string.Empty, string.Format(@"(?<=FROM\s+)(\w+|{0}.+{1})", Regex.Escape(profile.DbConnection.ActualQuotePrefix), Regex.Escape(profile.DbConnection.ActualQuoteSuffix)), RegexOptions.IgnoreCase | RegexOptions.Multiline);

            if (m.Success)
            {
                return m.Value;
            }
            else
            {
                // With no match, the localized table text is used as a placeholder name for the
                // user to replace.
                return Resources.Table;
            }
        }

        /// <summary>
        /// Returns true after showing a warning, so callers can abort with a single check.
        /// </summary>
        private bool showWarningIfNoPkOrNoFields(bool validateFieldCount)
        {
            if (profile.PkProperties.PrimaryKeyField == null)
            {
                XtraMessageBox.Show(Resources.NoPrimaryKeyForExample, Resources.MsgBoxAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }
            else if (validateFieldCount && (profile.GetAssignedDbFields().Count < 1))
            {
                // The field count check is optional because the delete example needs only the
                // primary key.
                XtraMessageBox.Show(Resources.NoFieldsForExample, Resources.MsgBoxAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return true;
            }

            return false;
        }

        private void addInsertExampleButton_Click(object sender, EventArgs e)
        {
            if (showWarningIfNoPkOrNoFields(true)) return;

            // The statement is pasted at the insert editor's selection whichever tab is selected,
            // so the user can add it to an existing script.
            string insertCmd = @"INSERT INTO " + getTableFromSelectCmd() + @"
  (";

            // The same field filter as the insert parameters is used, so the generated
            // placeholders are the ones the insert editor highlights.
            var allFields =
                profile.StdFieldRelations.Where(x => x.HasDbField() && (x.ToDbBehaviour == TransmissionBehaviour.OnlyNew || x.ToDbBehaviour == TransmissionBehaviour.Always)).Select(x => x.DbField.Name)
                .Union(profile.UserFieldRelations.Where(x => x.HasDbField() && (x.ToDbBehaviour == TransmissionBehaviour.OnlyNew || x.ToDbBehaviour == TransmissionBehaviour.Always)).Select(x => x.DbField.Name))
                .OrderBy(x => x)
                .ToList();

            foreach (string str in allFields)
            {
                insertCmd += $"{profile.DbConnection.ActualQuotePrefix}{str}{profile.DbConnection.ActualQuoteSuffix}\r\n  ,";
            }
            // Each entry ends with "\r\n  ,", which is exactly five characters, so cutting five
            // removes only the trailing separator; fields A and B give "[A]\r\n  ,[B]".
            insertCmd = insertCmd.Substring(0, insertCmd.Length - 5);
            insertCmd += @")
 VALUES
  (";

            foreach (string str in allFields)
            {
                insertCmd += SqlCmdTextBuilder.GetPlaceHolderName(str) + "\r\n  ,";
            }

            // The same five-character cut removes the separator after the last placeholder in the
            // VALUES list.
            insertCmd = insertCmd.Substring(0, insertCmd.Length - 5);
            insertCmd += ");\r\n";

            string selectCmd = string.Empty;
            // The optional follow-up select depends on the provider invariant name; providers not
            // listed fall back to the maximum primary key value of the table.
            if (XtraMessageBox.Show(Resources.SelectStatementWithIdentityQuestion, Resources.MsgBoxQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                switch (profile.DbConnection.DbProvider)
                {
                    case "System.Data.SqlClient":
                    case "System.Data.SqlServerCe.3.5":
                        selectCmd = @"
SELECT @@IDENTITY;";
                        break;
                    case "MySql.Data.MySqlClient":
                        selectCmd = @"
SELECT LAST_INSERT_ID();";
                        break;
                    default:
                        selectCmd = string.Format(@"
SELECT Max({0}) FROM {1};", profile.DbConnection.ActualQuotePrefix + profile.PkProperties.PrimaryKeyField + profile.DbConnection.ActualQuoteSuffix, getTableFromSelectCmd());
                        break;
                }
            }

            insertCmd += selectCmd;

            insertCmdEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.Paste, insertCmd);
        }

        private void addUpdateExampleButton_Click(object sender, EventArgs e)
        {
            if (showWarningIfNoPkOrNoFields(true)) return;

            string updateCmd = @"UPDATE " + getTableFromSelectCmd() + @"
  SET ";

            // Only fields transmitted always are set, matching the update parameter list built in
            // the constructor.
            foreach (string str in profile.StdFieldRelations.Where(x => x.HasDbField() && x.ToDbBehaviour == TransmissionBehaviour.Always).Select(x => x.DbField.Name)
                .Union(profile.UserFieldRelations.Where(x => x.HasDbField() && x.ToDbBehaviour == TransmissionBehaviour.Always).Select(x => x.DbField.Name))
                .OrderBy(x => x).ToList())
            {
                updateCmd += string.Format(@"{0}{1}{2} = {3}
     ,", profile.DbConnection.ActualQuotePrefix, str, profile.DbConnection.ActualQuoteSuffix, SqlCmdTextBuilder.GetPlaceHolderName(str));
            }
            // Each assignment ends with a line break, spaces and a comma; TrimEnd strips all of
            // these from the end so the WHERE clause follows the last assignment directly.
            updateCmd = updateCmd.TrimEnd(',', ' ', '\r', '\n');
            // The WHERE clause matches on the primary key column through the "PK" placeholder, the
            // same one the update and delete parameter lists offer.
            updateCmd += string.Format(@"
 WHERE {2}{0}{3} = {1};", profile.PkProperties.PrimaryKeyField, SqlCmdTextBuilder.GetPlaceHolderName("PK"), profile.DbConnection.ActualQuotePrefix, profile.DbConnection.ActualQuoteSuffix);

            updateCmdEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.Paste, updateCmd);
        }

        private void addDeleteExampleButton_Click(object sender, EventArgs e)
        {
            if (showWarningIfNoPkOrNoFields(false)) return;

            // Format argument four is the table; the remaining arguments build the quoted primary
            // key comparison against the "PK" placeholder.
            string deleteCmd = string.Format(@"DELETE FROM {4} WHERE {2}{0}{3} = {1};", profile.PkProperties.PrimaryKeyField, SqlCmdTextBuilder.GetPlaceHolderName("PK"), profile.DbConnection.ActualQuotePrefix, profile.DbConnection.ActualQuoteSuffix, getTableFromSelectCmd());

            deleteCmdEditor.SelectedView.ReplaceSelectedText(DocumentModificationType.Paste, deleteCmd);
        }

        #endregion

        private void anyEditLayoutControlGroup_Shown(object sender, EventArgs e)
        {
            // The profile is null when only the parameterless constructor ran, so the refresh is
            // skipped in that case.
            if ((profile != null))
            {
                // Placeholders are re-read each time a tab is shown, so substitutions added since
                // the form opened are highlighted in all four editors.
                SyntaxLanguageHelper.RefreshLanguage(selectCmdEditor.Document.Language, getTextSubPlaceHolders());
                SyntaxLanguageHelper.RefreshLanguage(insertCmdEditor.Document.Language, getTextSubPlaceHolders());
                SyntaxLanguageHelper.RefreshLanguage(updateCmdEditor.Document.Language, getTextSubPlaceHolders());
                SyntaxLanguageHelper.RefreshLanguage(deleteCmdEditor.Document.Language, getTextSubPlaceHolders());
            }
        }

        private void searchAndReplaceBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The find form is created once and bound to the editor selected at that moment;
                // later clicks reuse it whichever tab is selected.
                if (findReplaceForm == null)
                {
                    findReplaceForm = new FindReplaceForm(getFocusedEditor(), this.findReplaceOptions);
                }
                // Setting the owner keeps the find form above this form and ties it to this form's
                // lifetime.
                findReplaceForm.Owner = this;

                if (findReplaceForm.Visible)
                {
                    findReplaceForm.Activate();
                }
                else
                {
                    findReplaceForm.Show();
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        private void saveAndExitBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            switch (editType)
            {
                case SqlEditType.SelectCommand:
                    profile.Table.UserdefinedSelectCommand = selectCmdEditor.Text;
                    break;
                case SqlEditType.InsertUpdateDeleteCommand:
                    // Insert and delete are written only when additional CRM update
                    // synchronization is off, matching the tabs the constructor disables.
                    if (!profile.SyncProperties.MicrosoftCrmAdditionalUpdateSynchronization)
                    {
                        profile.UserdefinedSqlCommands.InsertCommand = insertCmdEditor.Text;
                        profile.UserdefinedSqlCommands.DeleteCommand = deleteCmdEditor.Text;
                    }
                    profile.UserdefinedSqlCommands.UpdateCommand = updateCmdEditor.Text;
                    break;
            }
            // On a modally shown form, setting DialogResult closes it, and OnClosing then skips
            // the confirmation because the result is OK.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The three parameter lists are built only in insert/update/delete mode and stay null in
        /// select mode.
        /// </summary>
        private List<string> allInsertParameters;
        private List<string> allUpdateParameters;
        private List<string> allDeleteParameters;
        private readonly Profile profile;
        private readonly SqlEditType editType;
        /// <summary>
        /// Copied from the connection settings in the constructor.
        /// </summary>
        private bool supportNamedSqlParams;
        /// <summary>
        /// True only while a bare field name is being pasted; it stops the TextChanged handler from
        /// rebuilding the parameter lists.
        /// </summary>
        private bool doNotRefreshParameterList;
        /// <summary>
        /// Created on the first find/replace request and kept for later requests.
        /// </summary>
        private FindReplaceForm findReplaceForm;
    }
}
