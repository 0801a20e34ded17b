/*
 * Shows, hides, enables and fills the profile wizard's editor rows and layout groups from the
 * current state of EditProfile, and in a few places writes values back into it. initVisibility
 * runs the helpers in a fixed order, and some later helpers overwrite rows or settings an earlier
 * one set: delegate access resets the EWS folder method and its rows after setEwsFolderVisibility
 * has run. setControlsDependentIsAlreadySynchronized stores the lock state in the lockControls
 * field and disables most connection, folder and attachment editors for a profile that has already
 * synchronized. setDynamicProfileVisibility can open an EF Core context for managed SQLite control
 * tables and bind its rows to a grid. Exceptions there are caught and shown in message boxes
 * instead of propagating.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


using DevExpress.XtraEditors;
using OutlookSyncDb.SynchronizeProfile;
using DevExpress.XtraEditors.Repository;
using OutlookSyncDb.Oem;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraVerticalGrid.Events;
using ActiproSoftware.SyntaxEditor;
using Microsoft.Exchange.WebServices.Autodiscover;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Outlook;
using DevExpress.XtraLayout.Helpers;
using OutlookSyncDb.SynchronizeProfile.Attachments;
using Attachment = Microsoft.Exchange.WebServices.Data.Attachment;
using ItemType = Microsoft.Exchange.WebServices.Data.ItemType;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using System.Runtime.CompilerServices;
using OutlookSyncDb.Properties;
using Microsoft.EntityFrameworkCore;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class ProfileWizard
    {

        #region Privates

        /// <summary>
        /// Sets attachment rows from AttachmentSettings.SyncType. Each case sets the same group of
        /// rows, so calling it again after the sync type changes fully re-applies the layout.
        /// </summary>
        private void setAttachmentPropertyGridVisibility()
        {
            switch (EditProfile.AttachmentSettings.SyncType)
            {
                // Inactive hides every attachment row but leaves attachmentsFolderPathRow as it
                // was; its parent folder category is hidden here anyway.
                case SyncType.Inactive:
                    this.attachmentTableRow.Visible = false;
                    this.attachmentSyncBehaviourRow.Visible = false;
                    this.attachmentFolderCategory.Visible = false;
                    this.attachmentFieldsCategory.Visible = false;
                    this.attachmentAdditionalFieldsCategory.Visible = false;
                    this.suppressDeleteInDbRow.Visible = false;
                    break;
                // Database-backed storage keeps the table, behaviour and field rows but hides both
                // the folder category and the folder path row.
                case SyncType.Db:
                case SyncType.ToLocalDbStore:
                    this.attachmentTableRow.Visible = true;
                    this.attachmentSyncBehaviourRow.Visible = true;
                    this.attachmentFolderCategory.Visible = false;
                    this.attachmentsFolderPathRow.Visible = false;
                    this.attachmentFieldsCategory.Visible = true;
                    this.attachmentAdditionalFieldsCategory.Visible = true;
                    this.suppressDeleteInDbRow.Visible = true;
                    break;
                // FileSystem and any enum value not listed above fall through to showing every
                // attachment row, folder path included.
                case SyncType.FileSystem:
                default:
                    this.attachmentTableRow.Visible = true;
                    this.attachmentSyncBehaviourRow.Visible = true;
                    this.attachmentFolderCategory.Visible = true;
                    this.attachmentsFolderPathRow.Visible = true;
                    this.attachmentFieldsCategory.Visible = true;
                    this.attachmentAdditionalFieldsCategory.Visible = true;
                    this.suppressDeleteInDbRow.Visible = true;
                    break;
            }
            // The transfer row is hidden whatever the sync type, while the web storage category
            // follows the TransferFilesToWebStore flag, so that flag can only be changed
            // elsewhere.
            this.transferFilesToWebStoreRow.Visible = false;
            this.attachmentsWebStorageCategory.Visible = EditProfile.AttachmentSettings.WebStoreSettings.TransferFilesToWebStore;
        }

        /// <summary>
        /// Despite the name, this refills the dynamic profile key field combo box rather than
        /// changing visibility; the items are cleared first so repeated calls don't add duplicates.
        /// </summary>
        private void setDynProfileColumnsVisibility()
        {
            dynProfileKeyFieldsComboBox.Items.Clear();
            // RefreshColumns must run before Columns is read, otherwise the combo box gets the
            // previous column list.
            EditProfile.DynamicProfileSettings.RefreshColumns();
            string[] columns = EditProfile.DynamicProfileSettings.Columns;

            // A null column list leaves the combo box empty rather than throwing.
            if (columns != null)
            {
                dynProfileKeyFieldsComboBox.Items.AddRange(columns);
            }
        }

        /// <summary>
        /// Rebuilds the attachment table field list from the current attachment settings; clearing
        /// first keeps the list free of entries from an earlier table.
        /// </summary>
        private void fillAttachmentTableColumns()
        {
            attachmentTableFieldsComboBox.Items.Clear();
            string[] columns = EditProfile.AttachmentSettings.GetColumns();

            // When GetColumns returns null the combo box simply stays empty.
            if(columns != null)
            {
                attachmentTableFieldsComboBox.Items.AddRange(columns);
            }
        }

        private void fillTimeZones()
        {
            // Projects each system time zone to an anonymous type with only Id and DisplayName;
            // ToArray fixes the list once, so the lookup does not re-run the query.
            ewsTimeZoneLookUpEdit.DataSource = System.TimeZoneInfo.GetSystemTimeZones().Select(x => new { Id = x.Id, DisplayName = x.DisplayName }).ToArray();
        }

        /// <summary>
        /// Configures the dynamic profile rows from DynamicProfileSettings.Type and
        /// ControlTableType, then refills the key field list at the end. Any exception is caught by
        /// the outer try and shown as a plain message box, so a failure leaves the grid partly
        /// configured rather than stopping the wizard.
        /// </summary>
        private void setDynamicProfileVisibility()
        {
            try
            {
                // The deactivated row and the multi data source key row are only shown when they
                // hold something: a true flag or a non-empty key.
                isDeactivatedRow.Visible = EditProfile.DynamicProfileSettings.IsDeactivated;
                multiDataSourceItemKeyRow.Visible = !String.IsNullOrEmpty(EditProfile.DynamicProfileSettings.MultiDataSourceItemKey);
                // Deleting a binding is only allowed on a Parent; the database drop-down is
                // disabled only for a Child.
                dynProfileDeleteBindingBarButtonItem.Enabled = (EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent);
                dynProfileDbDropDownButton.Enabled = !(EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Child);
                // Example: a Parent with ControlTableType None shows the dynamic DB connection
                // item, a Parent using ManagedSqlite hides it, and a Single profile always hides
                // it.
                useDynDbConnectionLayoutControlItem.Visibility = ((EditProfile.DynamicProfileSettings.Type != DynamicProfileType.Single) && ((EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.None) || (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.MultiDataSource))) ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

                switch (EditProfile.DynamicProfileSettings.Type)
                {
                    case DynamicProfileType.Single:
                        dynamicProfileParentCategoryRow.Visible = false;
                        dynamicProfileChildCategoryRow.Visible = false;
                        dynamicProfileContactLinkCategoryRow.Visible = false;
                        dynamicProfileSubFolderCategoryRow.Visible = false;
                        dynamicProfileOutlookFolderNameRow.Visible = false;
                        dynamicProfileOutlookFolderIdRow.Visible = false;
                        dynamicProfileOutlookParentFolderIdRow.Visible = false;
                        break;

                    case DynamicProfileType.Parent:
                        dynamicProfileParentCategoryRow.Visible = true;
                        dynamicProfileChildCategoryRow.Visible = false;
                        dynamicProfileContactLinkCategoryRow.Visible = true;
                        dynamicProfileSubFolderCategoryRow.Visible = true;
                        dynamicProfileGenerateSubFolderProfilesRow.Visible = true;
                        dynamicProfileSubFolderFilterPatternRow.Visible = true;
                        dynamicProfileOutlookFolderNameRow.Visible = false;
                        dynamicProfileOutlookFolderIdRow.Visible = false;
                        dynamicProfileOutlookParentFolderIdRow.Visible = false;
                        // For a Parent the control table type decides editability: ManagedSqlite
                        // locks both the select command and key field, ManagedSharedSqlite locks
                        // only the key field, every other type leaves both editable.
                        switch (EditProfile.DynamicProfileSettings.ControlTableType)
                        {
                            case DynamicControlTableType.ManagedSqlite:
                                this.dyncamicProfileSelectCommandRow.Enabled = false;
                                this.dynamicProfileKeyFieldRow.Enabled = false;
                                break;
                            case DynamicControlTableType.ManagedSharedSqlite:
                                this.dynamicProfileKeyFieldRow.Enabled = false;
                                this.dyncamicProfileSelectCommandRow.Enabled = true;
                                break;
                            default:
                                this.dynamicProfileKeyFieldRow.Enabled = true;
                                this.dyncamicProfileSelectCommandRow.Enabled = true;
                                break;
                        }
                        
                        if (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.MultiDataSource)
                            dynamicProfileDatabaseConnectionDisplaytextRow.Visible = false; //we needless the editor has no function behind it
                        else
                            dynamicProfileDatabaseConnectionDisplaytextRow.Visible = true; 
                        break;

                    case DynamicProfileType.Child:
                        
                        // A Child shows the parent and child categories but locks the select
                        // command, key field and contact link key field, since those values come
                        // from the parent settings.
                        dynamicProfileParentCategoryRow.Visible = true;
                        dynamicProfileChildCategoryRow.Visible = true;
                        dynamicProfileContactLinkCategoryRow.Visible = true;
                        dyncamicProfileSelectCommandRow.Enabled = false;
                        dynamicProfileKeyFieldRow.Enabled = false;
                        dynamicProfileContactLinkKeyFieldRow.Enabled = false;

                        dynamicProfileSubFolderCategoryRow.Visible = true;
                        // The flag is true when OutlookFolderId is empty: then the sub-folder
                        // generation rows show and the folder name/id rows hide; when an id is
                        // present the three folder rows show read-only instead.
                        bool isFolderSet = String.IsNullOrEmpty(EditProfile.DynamicProfileSettings.OutlookFolderId);
                        dynamicProfileGenerateSubFolderProfilesRow.Visible = isFolderSet;
                        dynamicProfileSubFolderFilterPatternRow.Visible = isFolderSet;
                        dynamicProfileOutlookFolderNameRow.Visible = !isFolderSet;
                        dynamicProfileOutlookFolderNameRow.Enabled = false;
                        dynamicProfileOutlookFolderIdRow.Visible = !isFolderSet;
                        dynamicProfileOutlookFolderIdRow.Enabled = false;
                        dynamicProfileOutlookParentFolderIdRow.Visible = !isFolderSet;
                        dynamicProfileOutlookParentFolderIdRow.Enabled = false;
                       
                        break;
                    // Any other profile type leaves all category rows untouched.
                    default:
                        break;
                }

                // The contact link value row is only shown when a value exists.
                if (String.IsNullOrEmpty(EditProfile.DynamicProfileSettings.ContactLinkValue))
                    dynamicProfileContactLinkValueRow.Visible = false;
                else
                    dynamicProfileContactLinkValueRow.Visible = true;

                //Special Editor Design
                if (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSqlite || EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.ManagedSharedSqlite)
                {
                    // The inner try reports connection failures with their own caption; after a
                    // failure the layout group is not set to Always and the method carries on with
                    // the remaining rows.
                    try
                    {
                        // A fresh context is created on every call and stored in the
                        // dynamicProfileDataContext field, replacing the previous one.
                        dynamicProfileDataContext = new DynDataDbContext(EditProfile.DynamicProfileSettings.ConnectionString);
                        
                        //Instantiate bindingSource
                        dynamicProfileDataContext.ControlItem.Load();
                        // Load fills the context so Local holds the control items; ToBindingList
                        // gives the grid a list kept in step with that tracked set, so rows added
                        // or removed in the grid are added to or removed from the context.
                        controlItemBindingSource.DataSource = dynamicProfileDataContext.ControlItem.Local.ToBindingList();
                        dynamicProfileLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    }
                    catch (Exception exc)
                    {
                        // Message box carries the exception text with a resource caption.
                        XtraMessageBox.Show(exc.Message, global::OutlookSyncDb.Properties.Resources.ErrorConnectionDynProfileControlData, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
                else
                    dynamicProfileLayoutControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

                //special lists
                if (EditProfile.DynamicProfileSettings.ControlTableType == DynamicControlTableType.AdGroupSearchResult)
                {
                    // An AD group search result list has no SQL source, so the AD group category
                    // replaces the select command and database connection rows; all other types
                    // show those two rows again.
                    dynamicProfileAdGroupCategoryRow.Visible = true;
                    dyncamicProfileSelectCommandRow.Visible = false;
                    dynamicProfileDatabaseConnectionDisplaytextRow.Visible = false;
                }
                else
                {
                    dynamicProfileAdGroupCategoryRow.Visible = false;
                    dyncamicProfileSelectCommandRow.Visible = true;
                    dynamicProfileDatabaseConnectionDisplaytextRow.Visible = true;
                }
                // Runs last so the key field list reflects settings after the visibility changes
                // above.
                setDynProfileColumnsVisibility();
            }
            catch (Exception exc)
            {
                // Catch-all for anything thrown while reading the settings or setting rows; only
                // the message is shown.
                XtraMessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// When delegate access is on, this writes DefaultFolder into the EWS folder settings and
        /// hides the method selector, so the user can only pick a well-known folder. It overrides
        /// whatever setEwsFolderVisibility chose.
        /// </summary>
        private void setEwsDelegateAccessVisibility()
        {
            if (EditProfile.OutlookConnection.EwsUseDelegateAccess)
            {
                // The model itself is changed here, not just the UI, so saving the profile keeps
                // DefaultFolder.
                EditProfile.EwsFolder.FolderMethod = FolderResolveMethodEws.DefaultFolder;

                displayNameEditorRow.Visible = false;
                wellKnowFolderNameEditorRow.Visible = true;
                folderMethodEwsEditorRow.Visible = false;
                subFolderNameEwsRow.Visible = false;
            }
            else
                folderMethodEwsEditorRow.Visible = true;
        }

        /// <summary>
        /// For the EWS connector this forces settings into the profile and locks their editors; for
        /// every other connector it only re-enables the editors and leaves the stored values alone.
        /// </summary>
        private void setConnectorDependVisibility()
        {
            if (EditProfile.OutlookConnection.OutlookConnectorType == ConnectorType.Ews)
            {
                // UseICS is written as true on each call for EWS, so any earlier choice is
                // replaced.
                EditProfile.SyncProperties.UseICS = true;
                addUserDefinedFolderFieldsButton.Enabled = false;
                loadItemUserFieldsButton.Enabled = false;
                useICSRow.Enabled = false;

                //outlook.UserPropertyAddMethod can't changed but make sure it's the right one
                userPropertyAddMethodRow.Enabled = false;
                // The property add method is set to SetOnlyNamedMapiProperty and its row locked,
                // so only that method is ever saved for EWS.
                EditProfile.SyncProperties.UserPropertyAddMethod = UserPropertyAddMethod.SetOnlyNamedMapiProperty;
                // Delegate access rules are applied only for EWS connections.
                setEwsDelegateAccessVisibility();
            }
            else
            {
                addUserDefinedFolderFieldsButton.Enabled = true;
                loadItemUserFieldsButton.Enabled = true;
                useICSRow.Enabled = true;
                userPropertyAddMethodRow.Enabled = true;
            }
        }

        /// <summary>
        /// Shows exactly one of the two folder layout groups, picked by logon method, unless the
        /// direction is categories-only, in which case both are hidden.
        /// </summary>
        private void setFolderGridViewVisibility()
        {
            if (EditProfile.SyncProperties.Direction != SyncDirection.OnlyCategoriesSync)
            {
                if (EditProfile.OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon)
                {
                    this.ewsFolderTabLayoutControlGroup.Visibility = LayoutVisibility.Always;
                    this.rdoFolderLayoutControlGroup.Visibility = LayoutVisibility.Never;
                }
                else
                {
                    this.rdoFolderLayoutControlGroup.Visibility = LayoutVisibility.Always;
                    this.ewsFolderTabLayoutControlGroup.Visibility = LayoutVisibility.Never;
                }
            }
            else
            {
                this.rdoFolderLayoutControlGroup.Visibility = LayoutVisibility.Never;
                this.ewsFolderTabLayoutControlGroup.Visibility = LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Walks the row tree recursively and enables or disables every EditorRow; category rows
        /// are not toggled themselves, but their children are still visited.
        /// </summary>
        private void disableRowsInOutlookConnectionVGrid(VGridRows rows, bool isLocked)
        {
            foreach (object row in rows)
            {
                // The collection is enumerated as object, so the type check filters out anything
                // that isn't a grid row.
                if (row is BaseRow)
                {
                    if (row is EditorRow)
                        (row as EditorRow).Enabled = !isLocked;

                    // These EWS rows are re-enabled right after the general toggle, so they stay
                    // editable even when the grid is locked; example: with isLocked true,
                    // ewsPasswordEditorRow ends up enabled.
                    if ((row as BaseRow) == this.maxEwsSaveAttachmentSizeInKbRow ||
                        (row as BaseRow) == this.ewsServerVersionEditorRow ||
                        (row as BaseRow) == this.ewsCertificateCheckMethodeditorRow ||
                        (row as BaseRow) == this.ewsIgnoreRedirectionEditorRow ||
                        (row as BaseRow) == this.ewsPasswordEditorRow ||
                        (row as BaseRow) == this.ewsTimeoutEditiorRow)
                    {
                        if (row is EditorRow)
                            (row as EditorRow).Enabled = true;
                    }
                    // Recursion into ChildRows reaches rows nested under categories at any depth.
                    disableRowsInOutlookConnectionVGrid((row as BaseRow).ChildRows, isLocked);
                }
            }
        }

        /// <summary>
        /// Computes the lock once into lockControls and applies it to connection, folder and
        /// attachment editors. Passing true for ignoreState always unlocks; initVisibility passes
        /// false.
        /// </summary>
        private void setControlsDependentIsAlreadySynchronized(bool ignoreState /*for new conifg importing*/)
        {
            // Locked only if the profile already synchronized, is not new and the caller did not
            // ask to ignore state; a new profile is never locked.
            lockControls = EditProfile.IsAlreadySynchronized && !this.isNewProfile && !ignoreState;

             // Applies the lock to the whole Outlook connection grid first, with the exemptions in
             // disableRowsInOutlookConnectionVGrid.
             this.disableRowsInOutlookConnectionVGrid(this.outlookPropertyGridControl.Rows, lockControls);

            //DB connections
            pickDbConnectionButton.Enabled = !lockControls;
            this.useDynDbConnectionLayoutControlItem.Enabled = !lockControls;
            useDynDbConnectionCheckEdit.Enabled = !lockControls;
            dbProviderEditorRow.Enabled = !lockControls;
            connectionStringEditorRow.Enabled = !lockControls;
            tableNameEditorRow.Enabled = !lockControls;
            primaryKeyGridLookUpEdit.Enabled = !lockControls;
            calcPrimaryKeySettings.Enabled = !lockControls;

            //FoldersGridControl
            folderMethodEditorRow.Enabled = !lockControls;
            folderMethodEwsEditorRow.Enabled = !lockControls;
            defaultFolderEditorRow.Enabled = !lockControls;
            subFolderNameEditorRow.Enabled = !lockControls;
            subFolderNameEwsRow.Enabled = !lockControls;
            folderPathEditorRow.Enabled = !lockControls;

            //SqlUseruserdefinded
            useUserdefinedSqlCommandeditorRow.Enabled = !lockControls;

            //wellKnowFolderNameEditorRow
            this.wellKnowFolderNameEditorRow.Enabled = !lockControls;

            //displayNameEditorRow
            this.displayNameEditorRow.Enabled = !lockControls;

            //attachmentsSyncTypeRow
            this.attachmentsSyncTypeRow.Enabled = !lockControls;
            this.attachmentTableRow.Enabled = !lockControls;
            bool isEditRelevantProperty = EditProfile.AttachmentSettings.DataFieldIsSet || EditProfile.AttachmentSettings.FolderPathIsSet;
            // Path-related rows stay editable when locked if a data field or folder path is set;
            // example: lockControls true and FolderPathIsSet true gives Enabled = false || true =
            // true.
            this.rootAttachmentPathRow.Enabled = !lockControls || isEditRelevantProperty;
            this.attachmentsPathPlaceholderRow.Enabled = !lockControls || isEditRelevantProperty;
            this.pathMethodRow.Enabled = !lockControls || isEditRelevantProperty;
            this.itemPrimaryKeyRow.Enabled = !lockControls;
            this.numberFieldRow.Enabled = !lockControls;
            this.nameFieldRow.Enabled = !lockControls;
            this.dataFieldRow.Enabled = !lockControls;
            this.attachmentsFolderPathRow.Enabled = !lockControls;

            //exchange connection
            exchangeMailboxSharedRow.Enabled = !lockControls;

            //Connection method
            this.dbConnectionMethodComboBoxEdit.Enabled = !lockControls;
            this.ewsConnectionWizardButton.Enabled = !lockControls;

            // The unlock button text is italic while editing is open and regular while locked,
            // giving a visible hint of the lock state.
            this.unlockEditingButton.Font = lockControls ?
                new Font(this.unlockEditingButton.Font, FontStyle.Regular) :
                new Font(this.unlockEditingButton.Font, FontStyle.Italic);

            // This branch uses the synchronized/new state directly, without ignoreState, so the
            // profile name stays locked and the restricted text shows even when controls were
            // unlocked.
            if (EditProfile.IsAlreadySynchronized && !this.isNewProfile)
            {
                this.profileNameTextEdit.Enabled = false;
                if (EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
                    welcomeLabel.Text = global::OutlookSyncDb.Properties.Resources.RestrictedParentEditing;
                else
                    welcomeLabel.Text = global::OutlookSyncDb.Properties.Resources.RestrictedProfileEditing;
               
            }
            else
            {
                // The name is editable only for a new profile; an existing, never-synchronized
                // profile keeps its name fixed.
                this.profileNameTextEdit.Enabled = this.isNewProfile;
                welcomeLabel.Text = global::OutlookSyncDb.Properties.Resources.NoRestrictedProfileEditing;
            }

            // Reset is offered only for Single or Child profiles that already synchronized and are
            // not new; a Parent never gets it.
            resetStateButton.Enabled = ((EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Single) || (EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Child)) && EditProfile.IsAlreadySynchronized && !this.isNewProfile;
        }

        /// <summary>
        /// True when data flows to the DB and the wizard cannot write to a plain table directly.
        /// Example: WebService with Both gives true; Database without a user-defined command gives
        /// false; Database with a user-defined command but FromDbToOutlook gives false.
        /// </summary>
        private bool getUpdatePageMustShown()
        {
            return ((EditProfile.DbConnectionMethod == DbConnectionMethod.WebService || (EditProfile.DbConnectionMethod == DbConnectionMethod.Database && EditProfile.Table.UseUserdefinedSqlCommand)) &&
               (EditProfile.SyncProperties.Direction == SyncDirection.Both || EditProfile.SyncProperties.Direction == SyncDirection.FromOutlookToDb));        
        }

        private void setQuotesVisibility()
        {
            quotePrefixEditorRow.Visible = EditProfile.DbConnection.UseUserdefinedQuoteFix;
            quoteSuffixEditorRow.Visible = EditProfile.DbConnection.UseUserdefinedQuoteFix;
        }

        /// <summary>
        /// Reads the connection method from the combo box, not from EditProfile, so the result
        /// follows the current selection before it is saved.
        /// </summary>
        private void setPkPropsVisibility()
        {
            // Database is the fallback when the combo box value is null or not a
            // DbConnectionMethod.
            DbConnectionMethod connMethod = DbConnectionMethod.Database;
            if (dbConnectionMethodComboBoxEdit.EditValue is DbConnectionMethod)
                connMethod = (DbConnectionMethod)dbConnectionMethodComboBoxEdit.EditValue;
            // The temporary key item additionally needs the auto-value checkbox; the dummy
            // auto-value item uses the same conditions without it. Both require a plain table and
            // a direction other than FromDbToOutlook.
            tempKeyLayoutControlItem.Visibility = pkIsAutoValueCheckEdit.Checked && connMethod == DbConnectionMethod.Database && !EditProfile.Table.UseUserdefinedSqlCommand && 
                EditProfile.SyncProperties.Direction != SyncDirection.FromDbToOutlook ? LayoutVisibility.Always : LayoutVisibility.Never;
            setDummyAutoValueTabLayoutControlItem.Visibility = connMethod == DbConnectionMethod.Database && !EditProfile.Table.UseUserdefinedSqlCommand &&
                EditProfile.SyncProperties.Direction != SyncDirection.FromDbToOutlook ? LayoutVisibility.Always : LayoutVisibility.Never;

        }

        /// <summary>
        /// Table name and filter rows are mutually exclusive with the user-defined select command
        /// row.
        /// </summary>
        private void setUserdefinedSqlCommandsVisibility()
        {
            tableNameEditorRow.Visible = !EditProfile.Table.UseUserdefinedSqlCommand;
            tableFilterEditorRow.Visible = !EditProfile.Table.UseUserdefinedSqlCommand;
            userdefinedSelectCommandRow.Visible = EditProfile.Table.UseUserdefinedSqlCommand;
            // The primary key items depend on UseUserdefinedSqlCommand too, so they must be
            // recalculated whenever this flag changes.
            setPkPropsVisibility();
        }

        /// <summary>
        /// Both branches set the group explicitly, so calling it again after the OEM fields change
        /// updates the group either way.
        /// </summary>
        private void newConfigVisibility()
        {
            // The new-config group shows only for Jalvorio OEM fields below version 4.
            if (EditProfile.OemFields.OemType == OemFieldsType.Wice && EditProfile.OemFields.Version < 4)
                newConfigLayoutControlGroup.Visibility = LayoutVisibility.Always;
            else
                newConfigLayoutControlGroup.Visibility = LayoutVisibility.Never;
        }

        /// <summary>
        /// Order matters: the lock is applied before the folder and EWS rows,
        /// setEwsFolderVisibility runs before setConnectorDependVisibility so delegate access has
        /// the last word, and setDynamicProfileVisibility may open a database context and show
        /// error boxes during startup.
        /// </summary>
        private void initVisibility() 
        {
            this.newConfigVisibility();
            setOutlookPropertyGridVisibility();
            this.setOutlookFolderGridVisibility();
            this.setSyncPropertiesVisibility();
            this.setOverrideDestinationVisiblity();
            this.setQuotesVisibility();
            this.setUserdefinedSqlCommandsVisibility();
          
            // false keeps the real synchronized/new-profile lock state rather than forcing an
            // unlocked view.
            this.setControlsDependentIsAlreadySynchronized(false);
            this.setFolderGridViewVisibility();

            this.setEwsVisibility();
            this.setEwsFolderVisibility();

            this.setConnectorDependVisibility();
            this.setAnnotationImportVisibility();
            this.setDynamicProfileVisibility();

            this.setAttachmentPropertyGridVisibility();
            this.setDbWebOrSqlVisibility();
            this.updateMgtDynDataGrid();
            this.setOemVisibility();
        }

        /// <summary>
        /// Only ever shows the annotation import item; with null settings the item keeps whatever
        /// visibility it already had.
        /// </summary>
        private void setAnnotationImportVisibility()
        {
            if(EditProfile.AnnotationImportSettings != null)
            {
                this.annotationImportLayoutControlItem.Visibility = LayoutVisibility.Always;
            }
        }

        /// <summary>
        /// Each EWS option flag controls its dependent rows directly, so toggling a flag and
        /// calling this again is enough to update the grid.
        /// </summary>
        private void setEwsVisibility()
        {
            ewsDomainEditorRow.Visible = EditProfile.OutlookConnection.EwsUseOtherCredentials;
            ewsUsernameEditorRow.Visible = EditProfile.OutlookConnection.EwsUseOtherCredentials;
            ewsPasswordEditorRow.Visible = EditProfile.OutlookConnection.EwsUseOtherCredentials;

            // Autodiscover address and service URL are alternatives: exactly one of the two rows
            // is visible.
            ewsAutodiscoverEmailAddressEditorRow.Visible = !EditProfile.OutlookConnection.EwsUseServiceUrl;
            ewsServiceUrlEditorRow.Visible = EditProfile.OutlookConnection.EwsUseServiceUrl;

            ewsImpersonationConnectingIdTypeEditorRow.Visible = EditProfile.OutlookConnection.EwsUseImpersonation;
            ewsImpersonationIdEditorRow.Visible = EditProfile.OutlookConnection.EwsUseImpersonation;

            ewsDelegatorsEmailAddressEditorRow.Visible = EditProfile.OutlookConnection.EwsUseDelegateAccess;
        }

        /// <summary>
        /// Folder rows follow the folder method: FolderId shows only the display name,
        /// DefaultFolder only the well-known folder, SubFolder the well-known folder and sub-folder
        /// name, and PublicSubFolder all three.
        /// </summary>
        private void setEwsFolderVisibility()
        {
            displayNameEditorRow.Visible = EditProfile.EwsFolder.FolderMethod == FolderResolveMethodEws.FolderId || EditProfile.EwsFolder.FolderMethod == FolderResolveMethodEws.PublicSubFolder;
            wellKnowFolderNameEditorRow.Visible = EditProfile.EwsFolder.FolderMethod == FolderResolveMethodEws.DefaultFolder ||
                EditProfile.EwsFolder.FolderMethod == FolderResolveMethodEws.SubFolder || EditProfile.EwsFolder.FolderMethod == FolderResolveMethodEws.PublicSubFolder;
            subFolderNameEwsRow.Visible = EditProfile.EwsFolder.FolderMethod == FolderResolveMethodEws.SubFolder || EditProfile.EwsFolder.FolderMethod == FolderResolveMethodEws.PublicSubFolder;

            // Filter rows that apply to only one item type are shown only for a folder of that
            // type.
            journalTypeFilterEditorRow.Visible = EditProfile.EwsFolder.DefaultItemType == OutlookItemType.olJournalItem;
            toDeleteConvertedMessageClassesRow.Visible = EditProfile.EwsFolder.DefaultItemType == OutlookItemType.olMailItem;
            customerIdNotNullOrEmptyFilterRow.Visible = EditProfile.EwsFolder.DefaultItemType == OutlookItemType.olContactItem;
            appointmentCategoryRow.Visible = EditProfile.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem;

            // The recurrence date and range rows apply only when recurrences are split into
            // one-time appointments.
            ewsRecurrenceFromDateRow.Visible = EditProfile.EwsFolder.RecurrencesMethod == EwsRecurrencesMethod.AsOneTimeAppointment;
            ewsRecurrenceRangeRow.Visible = EditProfile.EwsFolder.RecurrencesMethod == EwsRecurrencesMethod.AsOneTimeAppointment;
            ewsRecurrenceToDateRow.Visible = EditProfile.EwsFolder.RecurrencesMethod == EwsRecurrencesMethod.AsOneTimeAppointment;
        }

        /// <summary>
        /// Keeping new destination items only matters for one-way sync with overriding enabled; for
        /// Both or any other direction the row is hidden.
        /// </summary>
        private void setOverrideDestinationVisiblity()
        {
            if (EditProfile.SyncProperties.Direction == SyncDirection.FromDbToOutlook
                || EditProfile.SyncProperties.Direction == SyncDirection.FromOutlookToDb)
            {
                keepNewItemsOnDestinationeditorRow.Visible = EditProfile.SyncProperties.OverrideDestinationChanges;
            }
            else
            {
                keepNewItemsOnDestinationeditorRow.Visible = false;
            }
        }

        #endregion
    }
}
