/*
 * Drives the profile wizard's field-mapping pages and the page navigation for EditProfile. The
 * standard and user-defined relation grids show the relation objects themselves. Editor actions,
 * imports and auto-matching therefore change EditProfile in place and then refresh the grid to
 * redraw it. Database columns come from the list in tableFieldsBindingSource, which refreshFields
 * loads before the mapping pages use it. The page-changing handler skips disabled pages in both
 * directions and computes warnings on arrival at the completion page. The finish handler then uses
 * those warnings to accept or refuse closing with OK.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using OutlookSyncDb.Common;
using OutlookSyncDb.Properties;
using OutlookSyncDb.Rdo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class ProfileWizard : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Rebuilds the filtered list in the standard-field grid from the combo selection. The
        /// modes build on each other: index 1 shows Major, 2 adds Normal, 3 also adds rows whose
        /// MarkingIndex is 2, and 4 shows everything except Legacy rows while the
        /// ShowLegacyOutlookFields setting is off. Rows mapped to a database field, or whose
        /// transformer selector is valid without a relation, are always kept, so an existing
        /// mapping never drops out of view. Index 0 sets none of the mode flags, so only those
        /// mapped rows remain.
        /// </summary>
        private void refreshStdFieldsGrid()
        {
            // ToList takes a snapshot, so relations added to StdFieldRelations later appear only
            // after this method runs again. Changes to the relation objects already in the list
            // show after a grid refresh.
            stdFieldRelationBindingSource.DataSource =
                EditProfile.StdFieldRelations.Where(x =>
                (x.VisibilityLevel == StdFieldVisibilityLevel.Major && showPrimaryFields) ||
                ((x.VisibilityLevel == StdFieldVisibilityLevel.Major || x.VisibilityLevel == StdFieldVisibilityLevel.Normal) && showExtFields) ||
                ((x.VisibilityLevel == StdFieldVisibilityLevel.Major || x.VisibilityLevel == StdFieldVisibilityLevel.Normal || x.MarkingIndex == 2) && showCombineFields) ||
                (showAllFields && !(x.VisibilityLevel == StdFieldVisibilityLevel.Legacy && !AppSettings.Default.ShowLegacyOutlookFields))||
                x.HasDbField() || (x.Transformer?.Selector.IsValidWithoutRelation ?? false)).ToList();
            stdFieldRelGridControl.RefreshDataSource();
        }

        /// <summary>
        /// Each of these four flags ties one combo index to a filter mode. Only one index can be
        /// selected at a time, so at most one flag is true.
        /// </summary>
        private bool showPrimaryFields
        {
            get { return stdFieldsVisibilityComboBox.SelectedIndex == 1; }
        }

        private bool showExtFields
        {
            get { return stdFieldsVisibilityComboBox.SelectedIndex == 2; }
        }

        private bool showCombineFields
        {
            get { return stdFieldsVisibilityComboBox.SelectedIndex == 3; }
        }

        private bool showAllFields
        {
            get { return stdFieldsVisibilityComboBox.SelectedIndex == 4; }
        }

        /// <summary>
        /// Only the uid chosen in the dialog is stored, and cancelling leaves ContactProfileUid
        /// unchanged.
        /// </summary>
        private void contactLinkButton_Click(object sender, EventArgs e)
        {
            var dialog = new ContactLinkSettingsDialog(EditProfile);
            if(dialog.ShowDialog() == DialogResult.OK)
            {
                EditProfile.ContactLinkSettings.ContactProfileUid = dialog.Uid;
            }
        }

        /// <summary>
        /// In browse mode, Delete on the database lookup or transformer column opens the cell
        /// editor with a synthesized Delete key. The EditorKeyDown handler then catches that key
        /// and clears the value. Other columns, and Delete pressed with a modifier, keep the grid's
        /// default handling.
        /// </summary>
        private void stdFieldRelGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
            {
                if(stdFieldRelGridView.FocusedColumn.ColumnEdit == dbstdFieldGridLookUpEdit ||
                    stdFieldRelGridView.FocusedColumn.ColumnEdit == transformerStdRelButtonEdit)
                {
                    stdFieldRelGridView.ShowEditorByKey(new KeyEventArgs(Keys.Delete));
                }
            }
        }

        /// <summary>
        /// Setting EditValue to null and closing the editor at once commits null into the bound
        /// relation property, so one key unmaps a field. The type test covers both the lookup
        /// editor and the transformer button editor.
        /// </summary>
        private void stdFieldRelGridControl_EditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
            {
                if (stdFieldRelGridView.ActiveEditor is GridLookUpEdit ||
                    stdFieldRelGridView.ActiveEditor is ButtonEdit)
                {
                    stdFieldRelGridView.ActiveEditor.EditValue = null;
                    stdFieldRelGridView.CloseEditor();
                }
            }
        }

        /// <summary>
        /// When no row is focused, the cast yields null and the call throws. The empty catch then
        /// leaves the description box with its previous text.
        /// </summary>
        private void stdFieldRelGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                stdFieldDescriptionMemoEdit.Text =
                    (stdFieldRelGridView.GetFocusedRow() as StdFieldRelation).OutlookField.GetDescription();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Imports a saved standard mapping by matching each imported relation to an existing one
        /// on both FieldName and ItemType. This import never adds new standard relations. Existing
        /// relations that are absent from the file keep their current mapping.
        /// </summary>
        private void openStdFieldRelButton_Click(object sender, EventArgs e)
        {
            try
            {
                var fileDialog = new OpenFileDialog();
                fileDialog.Filter = String.Format("{0}|*.SyncStdFieldRel", Resources.StdFieldRel);
                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    var list = TelteZa.Shared.Serializer.Load<List<StdFieldRelation>>(fileDialog.FileName);
                    int invalid = 0;
                    foreach (var importRelation in list)
                    {
                        var r = EditProfile.StdFieldRelations.Find(x =>
                                (x.OutlookField.FieldName == importRelation.OutlookField.FieldName) &&
                                x.OutlookField.ItemType == importRelation.OutlookField.ItemType);
                        // An imported DbField is applied only if the current table field list
                        // contains it, so this depends on how DbFieldProperties compares for
                        // equality. If the field is not in the list, or no relation matches, the
                        // matching relation (if any) is unmapped.
                        if ((r != null) && ((List<TelteZa.SharedDb.DbFieldProperties>)tableFieldsBindingSource.DataSource).Contains(importRelation.DbField))
                        {
                            r.DbField = importRelation.DbField;
                            r.Transformer = importRelation.Transformer;
                        }
                        else
                        {
                            if (r != null)
                            {
                                r.DbField = null;
                                r.Transformer = null;
                            }

                            // Only imported entries that carried a database field count as
                            // invalid, so unmapped entries in the file raise no hint. For example,
                            // a file with three mapped relations whose columns are missing from
                            // the current table gives invalid = 3 in the RelNoValidHint message.
                            if (importRelation.HasDbField())
                            {
                                invalid++;
                            }
                        }
                    }
                    if(invalid > 0)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(String.Format(Resources.RelNoValidHint, invalid),
                                Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // The relations were changed in place, so a refresh is enough here. The
                    // filtered snapshot is not rebuilt, so a newly mapped row hidden by the
                    // current visibility mode stays hidden until refreshStdFieldsGrid runs.
                    stdFieldRelGridControl.RefreshDataSource();
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the whole StdFieldRelations list, including unmapped rows and rows hidden by the
        /// filter, not just what the grid shows.
        /// </summary>
        private void saveStdFieldRelButton_Click(object sender, EventArgs e)
        {
            try
            {
                var saveDialog = new SaveFileDialog();
                saveDialog.Filter = String.Format("{0}|*.SyncStdFieldRel", Resources.StdFieldRel);
                if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    TelteZa.Shared.Serializer.Save(EditProfile.StdFieldRelations, saveDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// When the dialog closes, its SelectedTransfomerProperties replaces the relation's
        /// transformer whichever way it was closed. RefreshRow then redraws only the focused row.
        /// </summary>
        private void transformerStdRelButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var selectedItem = stdFieldRelGridView.GetFocusedRow() as StdFieldRelation;
            if(selectedItem != null)
            {
                var dialog = new PickTransformerDialog(selectedItem.Transformer, EditProfile);
                dialog.ShowDialog();
                selectedItem.Transformer = dialog.SelectedTransfomerProperties;
                stdFieldRelGridView.RefreshRow(stdFieldRelGridView.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Maps each standard relation to the table column whose Name exactly equals its FieldName,
        /// using C#'s ordinal, case-sensitive string equality. For example, FieldName "Email" maps
        /// to a column "Email" but not to "email". Relations with no same-named column keep their
        /// current mapping instead of being cleared.
        /// </summary>
        private void autoStdRelButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (EditProfile.StdFieldRelations.Count == 0)
                {
                    return;
                }
                foreach (var item in EditProfile.StdFieldRelations)
                {
                    var tableProp = (
                        (List<TelteZa.SharedDb.DbFieldProperties>)tableFieldsBindingSource.DataSource).Find(x =>
                        x.Name == item.OutlookField.FieldName);
                    // A column with an empty or null name is never assigned, even if a relation's
                    // field name would match it.
                    if(tableProp != null && !String.IsNullOrEmpty(tableProp.Name))
                    {
                        item.DbField = tableProp;
                    }
                }

                stdFieldRelGridControl.RefreshDataSource();
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same Delete-opens-the-editor pattern as the standard grid, applied to the database-field
        /// lookup and transformer columns of the user-field grid.
        /// </summary>
        private void userFieldRelGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
            {
                if(userFieldRelGridView.FocusedColumn.ColumnEdit == dbFieldsGridLookUpEdit ||
                    userFieldRelGridView.FocusedColumn.ColumnEdit == transformerUserRelButtonEdit)
                {
                    userFieldRelGridView.ShowEditorByKey(new KeyEventArgs(Keys.Delete));
                }
            }
        }

        /// <summary>
        /// Clears and commits the active lookup or button editor's value, unmapping that user-field
        /// relation in one key press.
        /// </summary>
        private void userFieldRelGridControl_EditorKeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
            {
                if (userFieldRelGridView.ActiveEditor is GridLookUpEdit ||
                    userFieldRelGridView.ActiveEditor is ButtonEdit)
                {
                    userFieldRelGridView.ActiveEditor.EditValue = null;
                    userFieldRelGridView.CloseEditor();
                }
            }
        }

        /// <summary>
        /// The new field goes through AddUserFields as a one-element list, the same path used for
        /// fields loaded from folder items, rather than a direct Add.
        /// </summary>
        private void addUserDefinedLinkButton_Click(object sender, EventArgs e)
        {
            AddUserDefinedLinkForm addUserDefinedLinkDialog = new AddUserDefinedLinkForm();
            if (addUserDefinedLinkDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                EditProfile.UserFieldRelations.AddUserFields(new List<UserFieldProperties> { addUserDefinedLinkDialog.FieldProperties });
                userFieldRelGridControl.RefreshDataSource();
            }
        }

        private void addUserDefinedFolderFieldsButton_Click(object sender, EventArgs e)
        {
            // userFieldsNeedsUpdate becomes true when resfreshOutlookUserFieldList reports
            // failure, so the flag records that the user-field list still has to be loaded.
            userFieldsNeedsUpdate = !resfreshOutlookUserFieldList();
        }

        private void deleteUserDefinedLinkButton_Click(object sender, EventArgs e)
        {
            // Deletes the selected rows through the grid, which removes them from its bound
            // relation list.
            userFieldRelGridView.DeleteSelectedRows();
        }

        /// <summary>
        /// Unmaps the focused user-field relation by clearing both its transformer and its database
        /// field, then redraws that row.
        /// </summary>
        private void deleteUserFieldRelButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            (userFieldRelGridView.GetFocusedRow() as UserFieldRelation).Transformer = null;
            (userFieldRelGridView.GetFocusedRow() as UserFieldRelation).DbField = null;
            userFieldRelGridView.RefreshRow(userFieldRelGridView.FocusedRowHandle);
        }

        /// <summary>
        /// Unlike the standard import, this one matches relations on OutlookField.Name alone.
        /// Unknown fields are appended as new relations. The imported DbField is taken as it is,
        /// without checking it against the current table fields, so no invalid count arises.
        /// </summary>
        private void openUserFieldRelButton1_Click(object sender, EventArgs e)
        {
            try
            {
                var fileDialog = new OpenFileDialog();
                fileDialog.Filter = String.Format("{0}|*.SyncUserFieldRel", Resources.UserDefRel);
                if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    var list = TelteZa.Shared.Serializer.Load<UserFieldRelationList>(fileDialog.FileName);
                    foreach (var importRelation in list)
                    {
                        var r = EditProfile.UserFieldRelations.Find(x => x.OutlookField.Name == importRelation.OutlookField.Name);
                        if (r != null)
                        {
                            r.DbField = importRelation.DbField;
                            r.Transformer = importRelation.Transformer;
                        }
                        else
                        {
                            // A new UserFieldRelation is built from the imported field, database
                            // field and transformer instead of adding the deserialized object
                            // itself.
                            EditProfile.UserFieldRelations.Add(new UserFieldRelation
                            {
                                OutlookField = importRelation.OutlookField,
                                DbField = importRelation.DbField,
                                Transformer = importRelation.Transformer
                            });

                        }

                    }

                    userFieldRelGridControl.RefreshDataSource();
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void saveUserFieldRelButton_Click(object sender, EventArgs e)
        {
            try
            {
                var saveDialog = new SaveFileDialog();
                saveDialog.Filter = String.Format("{0}|*.SyncUserFieldRel", Resources.UserDefRel);
                if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Passing UserFieldRelationList explicitly keeps the saved type the same as
                    // the one Load reads back in the import handler.
                    TelteZa.Shared.Serializer.Save<UserFieldRelationList>(EditProfile.UserFieldRelations, saveDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void loadItemUserFieldsButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows a wait cursor while the folder is opened and its items are analysed. The
                // finally block restores the cursor even when the connection or the analysis
                // throws.
                Cursor.Current = Cursors.WaitCursor;

                RdoConnector connector = new RdoConnector(EditProfile);
                // Opens the profile's folder through RdoConnector, collects the user property
                // fields found on its items, and merges them into the list with AddUserFields.
                EditProfile.UserFieldRelations.AddUserFields(new UserPropertyStructureAnalyser(
                    connector.GetFolder()).GetItemsFields());

                userFieldRelGridControl.RefreshDataSource();
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same transformer selection as for standard relations, applied to the focused user-field
        /// relation. The dialog's result replaces the transformer however the dialog was closed.
        /// </summary>
        private void transformerUserRelButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            PickTransformerDialog dialog = new PickTransformerDialog((userFieldRelGridView.GetFocusedRow() as UserFieldRelation).Transformer, EditProfile);
            dialog.ShowDialog();
            (userFieldRelGridView.GetFocusedRow() as UserFieldRelation).Transformer = dialog.SelectedTransfomerProperties;
            userFieldRelGridView.RefreshRow(userFieldRelGridView.FocusedRowHandle);
        }

        /// <summary>
        /// Same exact-name auto-mapping as for standard fields, keyed on OutlookField.Name. A null
        /// relation list ends the method early, while an empty list just loops zero times and
        /// refreshes.
        /// </summary>
        private void autoUserRelButton_Click(object sender, EventArgs e)
        {
            if (EditProfile.UserFieldRelations == null)
            {
                return;
            }

            foreach (var item in EditProfile.UserFieldRelations)
            {
                var tableProp = (
                    (List<TelteZa.SharedDb.DbFieldProperties>)tableFieldsBindingSource.DataSource).Find(x =>
                    x.Name == item.OutlookField.Name);
                if (tableProp != null && !String.IsNullOrEmpty(tableProp.Name))
                {
                    item.DbField = tableProp;
                }
            }

            userFieldRelGridControl.RefreshDataSource();
        }

        private void syncPropertiesPropertyGridControl_Enter(object sender, EventArgs e)
        {
            // Points the shared description panel at whichever property grid gained focus, so its
            // help text follows the grid in use.
            SyncPropertiesPropertyDescriptionControl.PropertyGrid = sender as DevExpress.XtraVerticalGrid.PropertyGridControl;
        }

        private void syncPropertiesPropertyGridControl_CellValueChanged(object sender, DevExpress.XtraVerticalGrid.Events.CellValueChangedEventArgs e)
        {
            // A change of sync direction affects which sync properties, folder grid settings and
            // primary-key settings apply, so all three visibility updates run again.
            if (e.Row.Equals(directionEditorRow))
            {
                setSyncPropertiesVisibility();
                setFolderGridViewVisibility();
                setPkPropsVisibility();
            }
            // The override-destination row only toggles the rows that depend on it.
            if (e.Row.Equals(overrideDestinationChangeseditorRow))
            {
                setOverrideDestinationVisiblity();
            }
        }

        /// <summary>
        /// Loads database field metadata when needed. Web-service fields are read again on every
        /// call while RecalcFieldsOnEdit is set. The table field list is reloaded only while
        /// tableFieldsNeedsUpdate is true, and the flag stays true after a failed load so the next
        /// call retries. The bindings are reset after every attempt, including a failed one.
        /// </summary>
        private void refreshFields()
        {
            if (EditProfile.DbWebService.RecalcFieldsOnEdit)
            {
                readDbWebFields();
            }
            if (tableFieldsNeedsUpdate)
            {
                tableFieldsNeedsUpdate = !loadTableFieldsToTableFieldsBindingSource();
                resetTableFieldsBindings();
            }
        }

        /// <summary>
        /// Redirects page changes so disabled pages are skipped. The skip flags start from the
        /// profile's ShowPage settings and are then widened by runtime conditions. The redirects
        /// are a chain of ifs in page order, so one move can pass several skipped pages. For
        /// example, going forward to the database page with skipDb and skipStdRel set loads the
        /// fields and ends on the user-fields page.
        /// </summary>
        private void syncProfileWizardControl_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            bool skipDynProf = !EditProfile.WizardProperties.ShowPage1;
            bool skipCommon = !EditProfile.WizardProperties.ShowPage2;
            bool skipOutlook = !EditProfile.WizardProperties.ShowPage3;
            bool skipDb = !EditProfile.WizardProperties.ShowPage4;
            bool skipStdRel = !EditProfile.WizardProperties.ShowPage5;
            bool skipUserRel = !EditProfile.WizardProperties.ShowPage6;
            bool skipPk = !EditProfile.WizardProperties.ShowPage7;
            bool skipUpdating = !EditProfile.WizardProperties.ShowPage8;
            bool skipAttachments = !EditProfile.WizardProperties.ShowPage9;

            if (skipDynamicProfileWizardPage || (EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Single && EditProfile.IsAlreadySynchronized))
            {
                skipDynProf = true;
            }

            // When detail pages are suppressed or only categories are synchronized, every page
            // from the database connection through attachments is skipped together.
            if (skipDetailWizardPages || EditProfile.SyncProperties.Direction == SyncDirection.OnlyCategoriesSync)
            {
                skipDb = true;
                skipStdRel = true;
                skipUserRel = true;
                skipPk = true;
                skipUpdating = true;
                skipAttachments = true;
            }

            if (!getUpdatePageMustShown())
            {
                skipUpdating = true;
            }
            if (EditProfile.DbConnectionMethod == DbConnectionMethod.WebService)
            {
                skipAttachments = true;
            }

            // Before redirecting, the forward branch copies state from the page being left into
            // the profile.
            if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                // Leaving the dynamic-profile page of a Parent profile that uses a managed SQLite
                // control table offers to save pending control-data changes. Answering No leaves
                // those changes pending in the data context.
                if (e.PrevPage == dynamicProfileWizardPage && EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
                {
                    if (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSqlite || EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSharedSqlite)
                    {
                        if (dynamicProfileDataContext != null && dynamicProfileDataContext.ChangeTracker.HasChanges() &&
                            (DevExpress.XtraEditors.XtraMessageBox.Show(Resources.ControlDataSave,
                            Resources.MsgBoxQuestion, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes))
                        {
                            saveControlData();
                        }
                    }
                }
                // If the editor shows a table that was never written back because the profile
                // value is still null, that displayed selection is stored on leaving the page.
                if (e.PrevPage == attachmentWizardPage &&
                    EditProfile.AttachmentSettings.Table == null &&
                    attachmentTableRow.Properties.Value is TelteZa.SharedDb.TableOrView)
                {
                    EditProfile.AttachmentSettings.Table = attachmentTableRow.Properties.Value as TelteZa.SharedDb.TableOrView;
                }
                // The primary and temporary key fields are taken from their editors only while the
                // profile still holds null, so an existing choice is never overwritten here.
                if (e.PrevPage == primaryKeyWizardPage)
                {
                    if (EditProfile.PkProperties.PrimaryKeyField == null && primaryKeyGridLookUpEdit.EditValue is TelteZa.SharedDb.DbFieldProperties)
                    {
                        EditProfile.PkProperties.PrimaryKeyField = primaryKeyGridLookUpEdit.EditValue as TelteZa.SharedDb.DbFieldProperties;
                    }
                    if (EditProfile.PkProperties.TempKeyField == null && tempKeyGridLookUpEdit.EditValue is TelteZa.SharedDb.DbFieldProperties)
                    {
                        EditProfile.PkProperties.TempKeyField = tempKeyGridLookUpEdit.EditValue as TelteZa.SharedDb.DbFieldProperties;
                    }
                }
                // Leaving the database connection page loads the field lists that the mapping
                // pages depend on.
                if (e.PrevPage == dbConnectionWizardPage)
                {
                    refreshFields();
                }

                if (e.Page == dynamicProfileWizardPage && skipDynProf)
                {
                    e.Page = commonSettingsWizardPage;
                }
                if (e.Page == commonSettingsWizardPage && skipCommon)
                {
                    e.Page = outlookConnectionWizardPage;
                }
                if (e.Page == outlookConnectionWizardPage && skipOutlook)
                {
                    e.Page = dbConnectionWizardPage;
                }
                // When the database page is skipped, the fields it would have loaded on exit are
                // loaded here instead, so the mapping pages still get data.
                if (e.Page == dbConnectionWizardPage && skipDb)
                {
                    refreshFields();
                    e.Page = stdFieldRelWizardPage;
                }
                if (e.Page == stdFieldRelWizardPage && skipStdRel)
                {
                    e.Page = userFieldsRelationWizardPage;
                }
                if (e.Page == userFieldsRelationWizardPage && skipUserRel)
                {
                    e.Page = primaryKeyWizardPage;
                }
                if (e.Page == primaryKeyWizardPage && skipPk)
                {
                    e.Page = dataUpdatingWizardPage;
                }
                if (e.Page == dataUpdatingWizardPage && skipUpdating)
                {
                    e.Page = attachmentWizardPage;
                }
                if (e.Page == attachmentWizardPage && skipAttachments)
                {
                    e.Page = completionWizardPage1;
                }
                // This check runs after the redirects, so the standard field list is refreshed
                // whether the relation page was chosen directly or reached by skipping.
                if (e.Page == stdFieldRelWizardPage)
                {
                    refreshOutlookStdFieldList();
                }
            }
            // Walks the same chain in reverse order without copying any page state. It ends at the
            // welcome page when every earlier page is skipped.
            if (e.Direction == DevExpress.XtraWizard.Direction.Backward)
            {
                if (e.Page == attachmentWizardPage && skipAttachments)
                {
                    e.Page = dataUpdatingWizardPage;
                }
                if (e.Page == dataUpdatingWizardPage && skipUpdating)
                {
                    e.Page = primaryKeyWizardPage;
                }
                if (e.Page == primaryKeyWizardPage && skipPk)
                {
                    e.Page = userFieldsRelationWizardPage;
                }
                if (e.Page == userFieldsRelationWizardPage && skipUserRel)
                {
                    e.Page = stdFieldRelWizardPage;
                }
                if (e.Page == stdFieldRelWizardPage && skipStdRel)
                {
                    e.Page = dbConnectionWizardPage;
                }
                if (e.Page == dbConnectionWizardPage && skipDb)
                {
                    e.Page = outlookConnectionWizardPage;
                }
                if (e.Page == outlookConnectionWizardPage && skipOutlook)
                {
                    e.Page = commonSettingsWizardPage;
                }
                if (e.Page == commonSettingsWizardPage && skipCommon)
                {
                    e.Page = dynamicProfileWizardPage;
                }
                if (e.Page == dynamicProfileWizardPage && skipDynProf)
                {
                    e.Page = welcomeWizardPage;
                }
            }

            // This check sits after both branches, so warnings are recomputed on every arrival at
            // the completion page from either direction. profileHasWarnings comes from HasWarnings
            // alone. The parent and child notices are only prepended to the text and do not block
            // finishing.
            if (e.Page == completionWizardPage1)
            {
                string warning;
                profileHasWarnings = EditProfile.HasWarnings(out warning);
                if (EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent && EditProfile.IsAlreadySynchronized)
                {
                    warning = String.Format("{0}\r\n{1}", Resources.ParentProfileWarning, warning);
                }
                if (EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Child)
                {
                    warning = String.Format("{0}\r\n{1}", Resources.ChildProfileWarning, warning);
                }

                warningsMemoEdit.Text = warning;
                warningsMemoEdit.Reset();
            }
        }

        private void syncProfileWizardControl_FinishClick(object sender, CancelEventArgs e)
        {
            // Whether finishing is allowed depends on the warnings computed on the last visit to
            // the completion page. Setting DialogResult to OK closes the modal form and lets
            // OnClosing close it without asking.
            if (!profileHasWarnings)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(Resources.ProfileNotcomplete, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Cancelling the click keeps the wizard open on the completion page.
                e.Cancel = true;
            }
        }

        private void syncProfileWizardControl_HelpClick(object sender, DevExpress.XtraWizard.WizardButtonClickEventArgs e)
        {
            try
            {
                // Opens the help topic for the current page, using the keyword registered for that
                // page on helpProvider1.
                Help.ShowHelp(syncProfileWizardControl.SelectedPage, Constants.HelpFilePath, helpProvider1.GetHelpKeyword(syncProfileWizardControl.SelectedPage));
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Any close without an OK result asks for confirmation, and answering No cancels the
        /// close. base.OnClosing runs first, so Closing subscribers see the event before the
        /// prompt.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show(Resources.WouldYouLikeCancelWithoutSaving, Resources.MsgBoxQuestion,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The profile the wizard edits. The handlers here change this object in place, and only
        /// this form can assign it.
        /// </summary>
        public Profile EditProfile
        {
            get;
            private set;
        }

        public bool StateHasReset
        {
            get;
            private set;
        }

        /// <summary>
        /// sets visibility of the settings tabs for OEM version
        /// </summary>
        private void setOemVisibility()
        {
            wiceTabLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            wice2TabLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }



    }
}
