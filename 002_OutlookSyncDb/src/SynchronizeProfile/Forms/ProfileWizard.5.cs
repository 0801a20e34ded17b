/*
 * Keeps the profile wizard's editors in step with the profile being edited, held in EditProfile.
 * It shows or hides grid rows, grid columns and layout groups to match the sync direction, logon
 * method, folder resolve method and database connection method. It loads Outlook profile names,
 * database tables, table columns and Outlook user fields into the lists the editors choose from.
 * It also binds every property grid and binding source to a sub-object of EditProfile, so edits go
 * straight into the profile. When a load fails, the table and column loaders fall back to lists
 * built from the profile itself and show an error box. resetTableFieldsBindings then checks the
 * profile's field references against whichever column list was loaded last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Data;
using OutlookSyncDb.Rdo;
using Redemption;
using OutlookSyncDb.Common;
using DevExpress.XtraEditors.Controls;
using OutlookSyncDb.SynchronizeProfile.Forms;
using Microsoft.EntityFrameworkCore;
using OutlookSyncDb.SynchronizeProfile.DbWebService;
using OutlookSyncDb.SynchronizeProfile.DynamicProfile;
using OutlookSyncDb.Licensing;
using TelteZa.SharedDb;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class ProfileWizard : XtraForm
    {
        /// <summary>
        /// The first steps set the default rows, label text and group visibility, and the switch
        /// then overrides them for one direction. Example: FromOutlookToDb hides the conflict row,
        /// the Outlook-side columns, the delete flag row and the add-method row, and the three
        /// suppress-to-Outlook rows. A direction outside the four cases keeps the defaults.
        /// </summary>
        void setSyncPropertiesVisibility()
        {
            // For each of the four listed directions the switch below sets
            // overrideDestinationChangeseditorRow again, so the switch's value is what remains for
            // that row.
            setOverrideDestinationVisiblity();

            // Made visible again because an earlier call with FromOutlookToDb may have hidden this
            // row and the next one.
            outlookDeleteFlagRow.Visible = true;

            userPropertyAddMethodRow.Visible = true;

            // This text and the group visibility are restored on every call because only the
            // OnlyCategoriesSync branch changes them.
            outlookConnectionLabelControl.Text = "Konfigurieren Sie zuerst die Verbindung und <b>danach</b> den zu synchronisierenden Ordner.";
            outlookOptionsLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

            switch (EditProfile.SyncProperties.Direction)
            {
                // Conflict resolution only shows when both sides can change an item; the one-way
                // cases show the override row instead.
                case SyncDirection.Both:
                    conflictResolveMethodEditorRow.Visible = true;
                    overrideDestinationChangeseditorRow.Visible = false;

                    colToDbBehaviour.Visible = true;
                    colToOutlookBehaviour.Visible = true;
                    colToDbBehaviour1.Visible = true;
                    colToOutlookBehaviour1.Visible = true;
                    break;
                case SyncDirection.FromOutlookToDb:
                    conflictResolveMethodEditorRow.Visible = false;
                    overrideDestinationChangeseditorRow.Visible = true;

                    colToDbBehaviour.Visible = true;
                    colToOutlookBehaviour.Visible = false;
                    colToDbBehaviour1.Visible = true;
                    colToOutlookBehaviour1.Visible = false;

                    outlookDeleteFlagRow.Visible = false;

                    userPropertyAddMethodRow.Visible = false;
                    break;
                case SyncDirection.FromDbToOutlook:
                    conflictResolveMethodEditorRow.Visible = false;
                    overrideDestinationChangeseditorRow.Visible = true;

                    colToDbBehaviour.Visible = false;
                    colToOutlookBehaviour.Visible = true;
                    colToDbBehaviour1.Visible = false;
                    colToOutlookBehaviour1.Visible = true;

                    break;
                // No behaviour columns are set here, so they keep the visibility an earlier call
                // gave them.
                case SyncDirection.OnlyCategoriesSync:
                    conflictResolveMethodEditorRow.Visible = false;
                    overrideDestinationChangeseditorRow.Visible = false;

                    outlookOptionsLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                    outlookConnectionLabelControl.Text = "Konfigurieren Sie die Verbindung.";

                    break;
            }

            // Db-side suppress rows are hidden only for FromDbToOutlook, and Outlook-side rows
            // only for FromOutlookToDb, so Both and OnlyCategoriesSync show all six. The category
            // suppress row is hidden only for OnlyCategoriesSync.
            suppressDeleteToDbRow.Visible = EditProfile.SyncProperties.Direction != SyncDirection.FromDbToOutlook;
            suppressInsertToDbRow.Visible = EditProfile.SyncProperties.Direction != SyncDirection.FromDbToOutlook;
            suppressUpdateToDbRow.Visible = EditProfile.SyncProperties.Direction != SyncDirection.FromDbToOutlook;
            suppressDeleteToOutlookRow.Visible = EditProfile.SyncProperties.Direction != SyncDirection.FromOutlookToDb;
            suppressInsertToOutlookRow.Visible = EditProfile.SyncProperties.Direction != SyncDirection.FromOutlookToDb;
            suppressUpdateToOutlookRow.Visible = EditProfile.SyncProperties.Direction != SyncDirection.FromOutlookToDb;
            suppressToCategoryRow.Visible = EditProfile.SyncProperties.Direction != SyncDirection.OnlyCategoriesSync;
        }

        /// <summary>
        /// Hides and collapses all three logon categories, then shows and expands only the one for
        /// the current logon method; any other method leaves all three hidden. The principal name
        /// row is hidden on every call and the proxy row is left collapsed.
        /// </summary>
        void setOutlookPropertyGridVisibility()
        {
            outlookCategoryRow.Visible = false;
            outlookCategoryRow.Expanded = false;

            ewsCategoryRow.Visible = false;
            ewsCategoryRow.Expanded = false;

            exchangeCategoryRow.Visible = false;
            exchangeCategoryRow.Expanded = false;

            principalNameEditorRow.Visible = false;

            httpProxyServerEditorRow.Expanded = false;

            if (EditProfile.OutlookConnection.Logon == LogonMethod.ExchangeMailboxLogon)
            {
                exchangeCategoryRow.Visible = true;
                exchangeCategoryRow.Expanded = true;
            }
            if (EditProfile.OutlookConnection.Logon == LogonMethod.OutlookProfileLogon)
            {
                outlookCategoryRow.Visible = true;
                outlookCategoryRow.Expanded = true;
            }
            if (EditProfile.OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon)
            {
                ewsCategoryRow.Visible = true;
                ewsCategoryRow.Expanded = true;
            }
        }

        /// <summary>
        /// Each row's visibility is a plain test on the folder method, so a method outside these
        /// four hides all four rows.
        /// </summary>
        void setOutlookFolderGridVisibility()
        {
            // Default, SubFolder and UseSharedFolder all start from a default folder. FolderId uses
            // only the path row.
            defaultFolderEditorRow.Visible = EditProfile.RdoFolder.FolderMethod == FolderResolveMethod.Default || EditProfile.RdoFolder.FolderMethod == FolderResolveMethod.SubFolder || EditProfile.RdoFolder.FolderMethod == FolderResolveMethod.UseSharedFolder;
            subFolderNameEditorRow.Visible = EditProfile.RdoFolder.FolderMethod == FolderResolveMethod.SubFolder;
            folderPathEditorRow.Visible = EditProfile.RdoFolder.FolderMethod == FolderResolveMethod.FolderId;
            exchangeMailboxSharedRow.Visible = EditProfile.RdoFolder.FolderMethod == FolderResolveMethod.UseSharedFolder;
        }

        /// <summary>
        /// Runs only when the combo box holds a DbConnectionMethod; with no value selected the
        /// layout stays as it is. Database shows the two SQL groups and WebService the two web
        /// service groups, and any other value hides all four.
        /// </summary>
        void setDbWebOrSqlVisibility()
        {
            if (dbConnectionMethodComboBoxEdit.EditValue is DbConnectionMethod)
            {
                sqlDataSourceLayoutControlGroup.Visibility = ((DbConnectionMethod)dbConnectionMethodComboBoxEdit.EditValue) == DbConnectionMethod.Database ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                dbWebServiceLayoutControlGroup.Visibility = ((DbConnectionMethod)dbConnectionMethodComboBoxEdit.EditValue) == DbConnectionMethod.WebService ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                webserviceUpdatingLayoutControlGroup.Visibility = ((DbConnectionMethod)dbConnectionMethodComboBoxEdit.EditValue) == DbConnectionMethod.WebService ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                sqlUpdatingLayoutControlGroup.Visibility = ((DbConnectionMethod)dbConnectionMethodComboBoxEdit.EditValue) == DbConnectionMethod.Database ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Lists the profile names of a new RDO session in the combo box, with a wait cursor. A
        /// failure shows no message. The finally block still marks the list as filled and puts back
        /// the cursor that was active before.
        /// </summary>
        void fillOutlookProfiles()
        {
            var oldCursor = Cursor.Current;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                RDOSession session = RedemptionLoader.new_RDOSession();

                // Cleared before adding so a repeat call does not duplicate entries; if the
                // session fails after this point, the box stays empty.
                outlookProfilesComboBox.Items.Clear();

                foreach (string profile in session.Profiles)
                    outlookProfilesComboBox.Items.Add(profile);
            }
            catch (Exception)
            {
            }
            finally
            {
                Cursor.Current = oldCursor;
                outlookProfileListIsFilled = true;
            }
        }

        void oemBindings()
        {
        }

        /// <summary>
        /// Builds a fallback list that holds only the tables the profile already uses, the main
        /// table and then the attachment table, and skips either one when null. With neither set,
        /// the list is empty.
        /// </summary>
        void loadCurrentTableToTableList()
        {
            List<TableOrView> tableOrViews = new List<TableOrView>();

            if (EditProfile.Table.TableOrView != null)
                tableOrViews.Add(EditProfile.Table.TableOrView);

            if (EditProfile.AttachmentSettings.Table != null)
                tableOrViews.Add(EditProfile.AttachmentSettings.Table);

            tablesBindingSource.DataSource = tableOrViews;
        }

        /// <summary>
        /// Reads the table list with the decrypted, resolved connection string.
        /// tableListNeedsUpdate is cleared only on success. After a failure the list falls back to
        /// the profile's own tables, so the current choice stays selectable.
        /// </summary>
        void loadTablesToTablesBindingSource()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                var tables = DbStuctureAnalyser.GetTables(EditProfile.DbConnection.DbProvider, EditProfile.DbConnection.ConnectionStringDecryptedResolved);
                tablesBindingSource.DataSource = tables;

                tableListNeedsUpdate = false;

            }
            catch (Exception ex)
            {
                loadCurrentTableToTableList();

                XtraMessageBox.Show(String.Format(Properties.Resources.LoadTableListError, ex.Message), Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Sets the default cursor rather than the one active before the call.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns true only when a folder is set and its fields were read and passed to the
        /// profile's user field relations. It returns false when no folder is set, or after an
        /// error box. The grid is refreshed because it is bound to that relations collection.
        /// </summary>
        bool resfreshOutlookUserFieldList()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (EditProfile.RdoFolder.IsSet)
                {
                    RdoConnector rdoConnector = new RdoConnector(EditProfile);
                    UserPropertyStructureAnalyser userPropertyAnalyser = new UserPropertyStructureAnalyser(rdoConnector.GetFolder());

                    List<UserFieldProperties> fields = userPropertyAnalyser.GetFolderFields();
                    EditProfile.UserFieldRelations.AddUserFields(fields);

                    userFieldRelGridControl.RefreshDataSource();

                    return true;
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(String.Format(Properties.Resources.LoadUserFieldsError, ex.Message), Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            return false;
        }

        /// <summary>
        /// Reinitializes the standard field relations only when the collection already exists;
        /// refreshStdFieldsGrid runs in both cases. Any exception is shown with its raw message.
        /// </summary>
        void refreshOutlookStdFieldList()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (EditProfile.StdFieldRelations != null)
                {
                    EditProfile.InitStdFieldRelations();
                }

                refreshStdFieldsGrid();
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

        /// <summary>
        /// Fills the column list from one of three sources: the web service field definitions, a
        /// column query against the database, or, on an exception, the fields the profile already
        /// uses. All three are sorted by name. It returns true for the first two and false when no
        /// connection or table is set, or on an error.
        /// </summary>
        bool loadTableFieldsToTableFieldsBindingSource()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (EditProfile.DbConnectionMethod == DbConnectionMethod.WebService)
                {
                    // Web service fields become DbFieldProperties carrying only the name and data
                    // type.
                    tableFieldsBindingSource.DataSource = EditProfile.DbWebService.Fields.OrderBy(x => x.Name).Select(x => new DbFieldProperties
                    {
                        Name = x.Name,
                        DataType = x.DataType
                    }).ToList();

                    return true;
                }
                else if (EditProfile.DbConnection.IsSet)
                {
                    // Table mode needs a table or view, and user-defined mode needs a non-empty
                    // select command. Example: user-defined mode with an empty command skips the
                    // query, returns false and leaves the binding source unchanged.
                    if ((!EditProfile.Table.UseUserdefinedSqlCommand && EditProfile.Table.TableOrView != null) || (EditProfile.Table.UseUserdefinedSqlCommand && (!String.IsNullOrEmpty(EditProfile.Table.UserdefinedSelectCommand))))
                    {
                        String sqlCmdText;

                        if (EditProfile.Table.UseUserdefinedSqlCommand)
                            sqlCmdText = EditProfile.Table.UserdefinedSelectCommandResolved;
                        else
                            sqlCmdText = String.Format("Select * From {0}", SqlCmdTextBuilder.GetTableName(EditProfile));

                        tableFieldsBindingSource.DataSource = DbStuctureAnalyser.GetColumns(EditProfile.DbConnection.DbProvider, EditProfile.DbConnection.ConnectionStringDecryptedResolved, sqlCmdText, AppSettings.Default.DbCommandTimeout).OrderBy(x => x.Name).ToList();

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The fallback keeps the fields the profile already references in the list, so
                // they can still be chosen.
                List<DbFieldProperties> dbFields = EditProfile.GetAllUsedFields();
                tableFieldsBindingSource.DataSource = dbFields.OrderBy(x => x.Name).ToList();

                XtraMessageBox.Show(String.Format(Properties.Resources.LoadTableFieldsError, ex.Message), Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            return false;
        }

        /// <summary>
        /// Works only when the data source is a List&lt;DbFieldProperties&gt;; otherwise nothing
        /// changes. It clears the primary key, temp key, standard relations and user relations
        /// whose field is not in the list, compared with Equals. Example: after a column is
        /// renamed, every relation that points to the old name gets a null DbField.
        /// </summary>
        void resetTableFieldsBindings()
        {
            List<DbFieldProperties> fields = tableFieldsBindingSource.DataSource as List<DbFieldProperties>;

            if (fields != null)
            {
                if (!fields.Exists(x => x.Equals(EditProfile.PkProperties.PrimaryKeyField)))
                    EditProfile.PkProperties.PrimaryKeyField = null;

                if (!fields.Exists(x => x.Equals(EditProfile.PkProperties.TempKeyField)))
                    EditProfile.PkProperties.TempKeyField = null;

                foreach (StdFieldRelation relation in EditProfile.StdFieldRelations.AssignedFullList)
                {
                    if (!fields.Exists(x => x.Equals(relation.DbField)))
                        relation.DbField = null;
                }

                foreach (UserFieldRelation relation in EditProfile.UserFieldRelations)
                {
                    if (!fields.Exists(x => x.Equals(relation.DbField)))
                        relation.DbField = null;
                }
            }
        }

        /// <summary>
        /// Fills the combo boxes with their choices and points each editor at a sub-object of
        /// EditProfile, so edits go straight into the profile. Combo items are appended on every
        /// call.
        /// </summary>
        void intializePropertiesBinding()
        {
            textSubstitutionsFieldBindingSource.DataSource = EditProfile.TextSubstitutions;
            encryptedTextSubstitutionBindingSource.DataSource = EditProfile.EncryptedTextSubstitutions;

            // The journal type editor is set up from the JournalTypeFlag enum, and the connection
            // method box gets one item per DbConnectionMethod value.
            journalTypeComboBoxEdit.SetFlags(typeof(JournalTypeFlag));
            dbConnectionMethodComboBoxEdit.Properties.Items.AddEnum<DbConnectionMethod>();

            // Each item pairs a resource caption with a TransmissionBehaviour value and an image
            // index. The To-Db and To-Outlook boxes share captions and the Never image but use
            // different images for Always and OnlyNew.
            toDbBehaviourItemImageComboBox.Items.Add(new ImageComboBoxItem(Properties.Resources.TransmissionAlways, TransmissionBehaviour.Always, 20));
            toDbBehaviourItemImageComboBox.Items.Add(new ImageComboBoxItem(Properties.Resources.TransmissionNew, TransmissionBehaviour.OnlyNew, 21));
            toDbBehaviourItemImageComboBox.Items.Add(new ImageComboBoxItem(Properties.Resources.TransmissionNever, TransmissionBehaviour.Never, 17));

            toOutlookBehaviourItemImageComboBox.Items.Add(new ImageComboBoxItem(Properties.Resources.TransmissionAlways, TransmissionBehaviour.Always, 18));
            toOutlookBehaviourItemImageComboBox.Items.Add(new ImageComboBoxItem(Properties.Resources.TransmissionNew, TransmissionBehaviour.OnlyNew, 19));
            toOutlookBehaviourItemImageComboBox.Items.Add(new ImageComboBoxItem(Properties.Resources.TransmissionNever, TransmissionBehaviour.Never, 17));

            // These "1" boxes get the same items as the two boxes above.
            toDbBehaviourItemImageComboBox1.Items.Add(new ImageComboBoxItem(Properties.Resources.TransmissionAlways, TransmissionBehaviour.Always, 20));
            toDbBehaviourItemImageComboBox1.Items.Add(new ImageComboBoxItem(Properties.Resources.TransmissionNew, TransmissionBehaviour.OnlyNew, 21));
            toDbBehaviourItemImageComboBox1.Items.Add(new ImageComboBoxItem(Properties.Resources.TransmissionNever, TransmissionBehaviour.Never, 17));

            toOutlookBehaviourItemImageComboBox1.Items.Add(new ImageComboBoxItem(Properties.Resources.TransmissionAlways, TransmissionBehaviour.Always, 18));
            toOutlookBehaviourItemImageComboBox1.Items.Add(new ImageComboBoxItem(Properties.Resources.TransmissionNew, TransmissionBehaviour.OnlyNew, 19));
            toOutlookBehaviourItemImageComboBox1.Items.Add(new ImageComboBoxItem(Properties.Resources.TransmissionNever, TransmissionBehaviour.Never, 17));

            hashBehaviourComboBox.Items.AddEnum(typeof(HashBehaviour));
            hashBehaviourComboBox1.Items.AddEnum(typeof(HashBehaviour));

            //bindings and connections
            tablePropertyGridControl.SelectedObject = EditProfile.Table;
            outlookPropertyGridControl.SelectedObject = EditProfile.OutlookConnection;
            rdoFolderPropertyGridControl.SelectedObject = EditProfile.RdoFolder;
            ewsFolderPropertyGridControl.SelectedObject = EditProfile.EwsFolder;
            dbConnectionPropertyGridControl.SelectedObject = EditProfile.DbConnection;

            // Both grids edit the same SyncProperties object.
            syncPropertiesPropertyGridControl.SelectedObject = EditProfile.SyncProperties;
            outlookSyncPropertiesPropertyGridControl.SelectedObject = EditProfile.SyncProperties;
            pkPropertiesBindingSource.DataSource = EditProfile.PkProperties;

            userFieldRelGridControl.DataSource = EditProfile.UserFieldRelations;

            profileBindingSource.DataSource = EditProfile;
            annotationImportPropertyGridControl.SelectedObject = EditProfile.AnnotationImportSettings;
            dynamicProfilePropertyGridControl.SelectedObject = EditProfile.DynamicProfileSettings;
            attachmentSettingsPropertyGridControl.SelectedObject = EditProfile.AttachmentSettings;

            // Each web service request object gets its own grid, next to the grid for the service
            // itself.
            webServicePropertyGridControl.SelectedObject = EditProfile.DbWebService;
            webServiceDeletePropertyGridControl.SelectedObject = EditProfile.DbWebService.DeleteItemRequest;
            webServiceGetItemsPropertyGridControl.SelectedObject = EditProfile.DbWebService.GetItemsRequest;
            webServiceInsertPropertyGridControl.SelectedObject = EditProfile.DbWebService.InsertItemRequest;
            webServiceUpdatePropertyGridControl.SelectedObject = EditProfile.DbWebService.UpdateItemRequest;
            webServiceInitPropertyGridControl.SelectedObject = EditProfile.DbWebService.InitRequest;
            webServicePreInitPropertyGridControl.SelectedObject = EditProfile.DbWebService.PreInitRequest;
            webServicePostInsertPropertyGridControl.SelectedObject = EditProfile.DbWebService.PostInsertItemRequest;

            oemBindings();
        }

        /// <summary>
        /// Adds the new item through the binding source, so it goes into the bound control item
        /// list.
        /// </summary>
        private void addMgtDataItemButton_Click(object sender, EventArgs e)
        {
            controlItemBindingSource.AddNew();
        }

        private void removeMgtDataItemButton_Click(object sender, EventArgs e)
        {
            controlTableGridView.DeleteSelectedRows();
        }

        private void refreshDynDateColumnsButton_Click(object sender, EventArgs e)
        {
            setDynProfileColumnsVisibility();
        }

        /// <summary>
        /// CloseEditor commits any pending grid edit, so the group name and property names read
        /// here are current. Null is passed for the property names unless the profile restricts the
        /// lookup to the configured ones.
        /// </summary>
        private void adGroupButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            try
            {
                dynamicProfilePropertyGridControl.CloseEditor();
                var data = AdHelper.GetGroupMembers(EditProfile.DynamicProfileSettings.AdGroupName, EditProfile.DynamicProfileSettings.AdUseOnlyConfiguredProperties ? EditProfile.DynamicProfileSettings.AdPropertyNames : null);
                var adDynDataViewer = new AdDynDataViewer(data);
                adDynDataViewer.ShowDialog();
            }
            catch(Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Without the enterprise edition it only shows a warning and leaves the profile unchanged.
        /// </summary>
        private void dynProfileAdGroupBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!LicenseInfo.UniqueInstance.IsEnterpriseEdition)
            {
                 XtraMessageBox.Show(Properties.Resources.FeatureNotAvailable, Properties.Resources.MsgBoxAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                 return;
            }

            // Makes this a parent profile whose control table is the AD group search result, and
            // resets the resolve state so it is resolved again with the new type.
            EditProfile.DynamicProfileSettings.Type = DynamicProfileType.Parent;
            EditProfile.DynamicProfileSettings.ControlTableType = DynamicControlTableType.AdGroupSearchResult;
            EditProfile.DynamicProfileSettings.ResetResolveState();

            // The pending edit is committed before the refresh so the grid shows the values set
            // above.
            dynamicProfilePropertyGridControl.CloseEditor();
            dynamicProfilePropertyGridControl.Refresh();

            setDynamicProfileVisibility();

            XtraMessageBox.Show(Properties.Resources.AdConnectionCoosed, Properties.Resources.MsgBoxComplete, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Rebuilds the dynamic data grid after every record update in this grid.
        /// </summary>
        private void vGridControl1_RecordUpdated(object sender, DevExpress.XtraVerticalGrid.Events.RecordObjectEventArgs e)
        {
            updateMgtDynDataGrid();
        }

        /// <summary>
        /// The dialog edits the profile's MgtDynDataFields list it is given. The grid is rebuilt
        /// after the dialog closes, whatever result it returns.
        /// </summary>
        private void editMgtDynFieldNamesButton_Click(object sender, EventArgs e)
        {
            EditMgtDynFieldsDialog dialog = new EditMgtDynFieldsDialog(EditProfile.DynamicProfileSettings.MgtDynDataFields);
            dialog.ShowDialog();

            updateMgtDynDataGrid();
        }
    }
}
