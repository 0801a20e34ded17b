using System.ComponentModel;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    partial class ProfileWizard
    {
        private void InitializeComponentPart10()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileWizard));
            this.colProperty10.Name = "colProperty10";
            resources.ApplyResources(this.colProperty10, "colProperty10");
            this.colProperty2.FieldName = "Property2";
            this.colProperty2.Name = "colProperty2";
            resources.ApplyResources(this.colProperty2, "colProperty2");
            this.colProperty3.FieldName = "Property3";
            this.colProperty3.Name = "colProperty3";
            resources.ApplyResources(this.colProperty3, "colProperty3");
            this.colProperty4.FieldName = "Property4";
            this.colProperty4.Name = "colProperty4";
            resources.ApplyResources(this.colProperty4, "colProperty4");
            this.colProperty5.FieldName = "Property5";
            this.colProperty5.Name = "colProperty5";
            resources.ApplyResources(this.colProperty5, "colProperty5");
            this.colProperty6.FieldName = "Property6";
            this.colProperty6.Name = "colProperty6";
            resources.ApplyResources(this.colProperty6, "colProperty6");
            this.colProperty7.FieldName = "Property7";
            this.colProperty7.Name = "colProperty7";
            resources.ApplyResources(this.colProperty7, "colProperty7");
            this.colProperty8.FieldName = "Property8";
            this.colProperty8.Name = "colProperty8";
            resources.ApplyResources(this.colProperty8, "colProperty8");
            this.colProperty9.FieldName = "Property9";
            this.colProperty9.Name = "colProperty9";
            resources.ApplyResources(this.colProperty9, "colProperty9");
            resources.ApplyResources(this.colKeyProperty, "colKeyProperty");
            this.colKeyProperty.FieldName = "KeyProperty";
            this.colKeyProperty.Name = "colKeyProperty";
            this.colPassword1.ColumnEdit = this.pwTextEdit;
            this.colPassword1.FieldName = "Password1";
            this.colPassword1.Name = "colPassword1";
            resources.ApplyResources(this.colPassword1, "colPassword1");
            resources.ApplyResources(this.pwTextEdit, "pwTextEdit");
            this.pwTextEdit.Name = "pwTextEdit";
            this.pwTextEdit.PasswordChar = '*';
            this.colPassword2.ColumnEdit = this.pwTextEdit;
            this.colPassword2.FieldName = "Password2";
            this.colPassword2.Name = "colPassword2";
            resources.ApplyResources(this.colPassword2, "colPassword2");
            resources.ApplyResources(this.layoutControlGroup14, "layoutControlGroup14");
            this.layoutControlGroup14.GroupBordersVisible = false;
            this.layoutControlGroup14.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.layoutControlItem24,
                this.tabbedControlGroup3
            });
            this.layoutControlGroup14.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup14.Name = "Root";
            this.layoutControlGroup14.Size = new System.Drawing.Size(1406, 773);
            this.layoutControlGroup14.TextVisible = false;
            this.layoutControlItem24.Control = this.labelControl5;
            resources.ApplyResources(this.layoutControlItem24, "layoutControlItem24");
            this.layoutControlItem24.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem24.Name = "layoutControlItem24";
            this.layoutControlItem24.Size = new System.Drawing.Size(1406, 63);
            this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem24.TextVisible = false;
            resources.ApplyResources(this.tabbedControlGroup3, "tabbedControlGroup3");
            this.tabbedControlGroup3.Location = new System.Drawing.Point(0, 63);
            this.tabbedControlGroup3.Name = "tabbedControlGroup3";
            this.tabbedControlGroup3.SelectedTabPage = this.layoutControlGroup15;
            this.tabbedControlGroup3.SelectedTabPageIndex = 0;
            this.tabbedControlGroup3.Size = new System.Drawing.Size(1406, 710);
            this.tabbedControlGroup3.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.layoutControlGroup15,
                this.dynamicProfileLayoutControlGroup
            });
            resources.ApplyResources(this.layoutControlGroup15, "layoutControlGroup15");
            this.layoutControlGroup15.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.layoutControlItem22,
                this.dynProfileDbDropDownLayoutControlItem,
                this.simpleSeparator8,
                this.layoutControlItem43,
                this.layoutControlItem108,
                this.layoutControlItem25,
                this.emptySpaceItem4,
                this.splitterItem3
            });
            this.layoutControlGroup15.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup15.Name = "layoutControlGroup15";
            this.layoutControlGroup15.Size = new System.Drawing.Size(1367, 639);
            this.layoutControlItem22.Control = this.dynamicProfilePropertyGridControl;
            resources.ApplyResources(this.layoutControlItem22, "layoutControlItem22");
            this.layoutControlItem22.Location = new System.Drawing.Point(0, 41);
            this.layoutControlItem22.Name = "layoutControlItem22";
            this.layoutControlItem22.Size = new System.Drawing.Size(1045, 598);
            this.layoutControlItem22.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem22.TextVisible = false;
            this.dynProfileDbDropDownLayoutControlItem.Control = this.dynProfileDbDropDownButton;
            resources.ApplyResources(this.dynProfileDbDropDownLayoutControlItem, "dynProfileDbDropDownLayoutControlItem");
            this.dynProfileDbDropDownLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.dynProfileDbDropDownLayoutControlItem.Name = "dynProfileDbDropDownLayoutControlItem";
            this.dynProfileDbDropDownLayoutControlItem.Size = new System.Drawing.Size(533, 38);
            this.dynProfileDbDropDownLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.dynProfileDbDropDownLayoutControlItem.TextVisible = false;
            this.simpleSeparator8.AllowHotTrack = false;
            this.simpleSeparator8.Location = new System.Drawing.Point(0, 38);
            this.simpleSeparator8.Name = "simpleSeparator8";
            this.simpleSeparator8.Size = new System.Drawing.Size(1045, 3);
            this.layoutControlItem43.Control = this.showDynamicFieldsButton;
            resources.ApplyResources(this.layoutControlItem43, "layoutControlItem43");
            this.layoutControlItem43.Location = new System.Drawing.Point(579, 0);
            this.layoutControlItem43.Name = "layoutControlItem43";
            this.layoutControlItem43.Size = new System.Drawing.Size(278, 38);
            this.layoutControlItem43.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem43.TextVisible = false;
            this.layoutControlItem108.Control = this.refreshDynDateColumnsButton;
            this.layoutControlItem108.Location = new System.Drawing.Point(857, 0);
            this.layoutControlItem108.Name = "layoutControlItem108";
            this.layoutControlItem108.Size = new System.Drawing.Size(188, 38);
            this.layoutControlItem108.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem108.TextVisible = false;
            this.layoutControlItem25.Control = this.dynProfilePropertyDescriptionControl1;
            resources.ApplyResources(this.layoutControlItem25, "layoutControlItem25");
            this.layoutControlItem25.Location = new System.Drawing.Point(1053, 0);
            this.layoutControlItem25.Name = "layoutControlItem25";
            this.layoutControlItem25.Size = new System.Drawing.Size(314, 639);
            this.layoutControlItem25.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem25.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem25.TextVisible = false;
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(533, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(46, 38);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            this.splitterItem3.AllowHotTrack = true;
            this.splitterItem3.Location = new System.Drawing.Point(1045, 0);
            this.splitterItem3.Name = "splitterItem3";
            this.splitterItem3.Size = new System.Drawing.Size(8, 639);
            resources.ApplyResources(this.dynamicProfileLayoutControlGroup, "dynamicProfileLayoutControlGroup");
            this.dynamicProfileLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.layoutControlItem23,
                this.layoutControlItem124,
                this.layoutControlItem42,
                this.layoutControlItem125,
                this.emptySpaceItem11,
                this.layoutControlItem81,
                this.emptySpaceItem16
            });
            this.dynamicProfileLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.dynamicProfileLayoutControlGroup.Name = "dynamicProfileLayoutControlGroup";
            this.dynamicProfileLayoutControlGroup.Size = new System.Drawing.Size(1367, 639);
            this.layoutControlItem23.Control = this.controlTableGridControl;
            resources.ApplyResources(this.layoutControlItem23, "layoutControlItem23");
            this.layoutControlItem23.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem23.Name = "layoutControlItem23";
            this.layoutControlItem23.Size = new System.Drawing.Size(1367, 601);
            this.layoutControlItem23.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem23.TextSize = new System.Drawing.Size(118, 19);
            this.layoutControlItem124.Control = this.addMgtDataItemButton;
            this.layoutControlItem124.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem124.Name = "layoutControlItem124";
            this.layoutControlItem124.Size = new System.Drawing.Size(228, 38);
            this.layoutControlItem124.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem124.TextVisible = false;
            this.layoutControlItem42.Control = this.saveControlTableButton;
            resources.ApplyResources(this.layoutControlItem42, "layoutControlItem42");
            this.layoutControlItem42.Location = new System.Drawing.Point(1114, 0);
            this.layoutControlItem42.Name = "layoutControlItem42";
            this.layoutControlItem42.Size = new System.Drawing.Size(253, 38);
            this.layoutControlItem42.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem42.TextVisible = false;
            this.layoutControlItem125.Control = this.removeMgtDataItemButton;
            this.layoutControlItem125.Location = new System.Drawing.Point(228, 0);
            this.layoutControlItem125.Name = "layoutControlItem125";
            this.layoutControlItem125.Size = new System.Drawing.Size(228, 38);
            this.layoutControlItem125.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem125.TextVisible = false;
            this.emptySpaceItem11.AllowHotTrack = false;
            this.emptySpaceItem11.Location = new System.Drawing.Point(952, 0);
            this.emptySpaceItem11.Name = "emptySpaceItem11";
            this.emptySpaceItem11.Size = new System.Drawing.Size(162, 38);
            this.emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem81.Control = this.editMgtDynFieldNamesButton;
            resources.ApplyResources(this.layoutControlItem81, "layoutControlItem81");
            this.layoutControlItem81.Location = new System.Drawing.Point(668, 0);
            this.layoutControlItem81.Name = "layoutControlItem81";
            this.layoutControlItem81.Size = new System.Drawing.Size(284, 38);
            this.layoutControlItem81.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem81.TextVisible = false;
            this.emptySpaceItem16.AllowHotTrack = false;
            this.emptySpaceItem16.Location = new System.Drawing.Point(456, 0);
            this.emptySpaceItem16.Name = "emptySpaceItem16";
            this.emptySpaceItem16.Size = new System.Drawing.Size(212, 38);
            this.emptySpaceItem16.TextSize = new System.Drawing.Size(0, 0);

            this.attachmentWizardPage.Controls.Add(this.layoutControl11);
            this.helpProvider1.SetHelpKeyword(this.attachmentWizardPage, resources.GetString("attachmentWizardPage.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.attachmentWizardPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("attachmentWizardPage.HelpNavigator"))));
            resources.ApplyResources(this.attachmentWizardPage, "attachmentWizardPage");
            this.attachmentWizardPage.Name = "attachmentWizardPage";
            this.helpProvider1.SetShowHelp(this.attachmentWizardPage, ((bool)(resources.GetObject("attachmentWizardPage.ShowHelp"))));
            this.layoutControl11.Controls.Add(this.attachmentSettingsPropertyGridControl);
            this.layoutControl11.Controls.Add(this.propertyDescriptionControl1);
            this.layoutControl11.Controls.Add(this.labelControl9);
            resources.ApplyResources(this.layoutControl11, "layoutControl11");
            this.layoutControl11.Name = "layoutControl11";
            this.layoutControl11.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2404, 653, 824, 712);
            this.layoutControl11.Root = this.layoutControlGroup11;
            this.attachmentSettingsPropertyGridControl.AutoGenerateRows = false;
            this.attachmentSettingsPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.attachmentSettingsPropertyGridControl, "attachmentSettingsPropertyGridControl");
            this.attachmentSettingsPropertyGridControl.Name = "attachmentSettingsPropertyGridControl";
            this.attachmentSettingsPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.attachmentSettingsPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
            {
                this.attachmentTableGridLookUpEdit,
                this.attachmentTableFieldsComboBox,
                this.rootAttachmentPathButtonEdit,
                this.attachmentsPathPlaceholderButtonEdit,
                this.transferToWebStoreCheckEdit,
                this.repositoryItemCheckEdit4
            });
            this.attachmentSettingsPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[]
            {
                this.commonAttachmentCategory,
                this.attachmentFolderCategory,
                this.attachmentFieldsCategory,
                this.attachmentAdditionalFieldsCategory,
                this.attachmentsWebStorageCategory
            });
            this.attachmentSettingsPropertyGridControl.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.attachmentSettingsPropertyGridControl_CellValueChanged);
            resources.ApplyResources(this.attachmentTableGridLookUpEdit, "attachmentTableGridLookUpEdit");
            this.attachmentTableGridLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("attachmentTableGridLookUpEdit.Buttons"))))
            });
            this.attachmentTableGridLookUpEdit.DataSource = this.tablesBindingSource;
            this.attachmentTableGridLookUpEdit.Name = "attachmentTableGridLookUpEdit";
            this.attachmentTableGridLookUpEdit.View = this.repositoryItemGridLookUpEdit1View;
            this.attachmentTableGridLookUpEdit.Popup += new System.EventHandler(this.attachmentTableGridLookUpEdit_Popup);
            this.repositoryItemGridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[]
            {
                this.colType,
                this.colName4,
                this.colSchema
            });
            this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            resources.ApplyResources(this.colType, "colType");
            this.colName4.FieldName = "Name";
            this.colName4.Name = "colName4";
            resources.ApplyResources(this.colName4, "colName4");
            this.colSchema.FieldName = "Schema";
            this.colSchema.Name = "colSchema";
            resources.ApplyResources(this.colSchema, "colSchema");
            resources.ApplyResources(this.attachmentTableFieldsComboBox, "attachmentTableFieldsComboBox");
            this.attachmentTableFieldsComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("attachmentTableFieldsComboBox.Buttons"))))
            });
            this.attachmentTableFieldsComboBox.Name = "attachmentTableFieldsComboBox";
            resources.ApplyResources(this.rootAttachmentPathButtonEdit, "rootAttachmentPathButtonEdit");
            this.rootAttachmentPathButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("rootAttachmentPathButtonEdit.Buttons")))),
                new DevExpress.XtraEditors.Controls.EditorButton()
            });
            this.rootAttachmentPathButtonEdit.Name = "rootAttachmentPathButtonEdit";
            this.rootAttachmentPathButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.rootAttachmentPathButtonEdit_ButtonClick);
            resources.ApplyResources(this.attachmentsPathPlaceholderButtonEdit, "attachmentsPathPlaceholderButtonEdit");
            this.attachmentsPathPlaceholderButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton()
            });
            this.attachmentsPathPlaceholderButtonEdit.Name = "attachmentsPathPlaceholderButtonEdit";
            this.attachmentsPathPlaceholderButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.attachmentsPathPlaceholderButtonEdit_ButtonClick);
            resources.ApplyResources(this.transferToWebStoreCheckEdit, "transferToWebStoreCheckEdit");
            this.transferToWebStoreCheckEdit.Name = "transferToWebStoreCheckEdit";
            resources.ApplyResources(this.repositoryItemCheckEdit4, "repositoryItemCheckEdit4");
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            this.commonAttachmentCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[]
            {
                this.attachmentsSyncTypeRow,
                this.attachmentTableRow,
                this.attachmentSyncBehaviourRow,
                this.transferFilesToWebStoreRow,
                this.suppressDeleteInDbRow
            });
            this.commonAttachmentCategory.Name = "commonAttachmentCategory";
            this.commonAttachmentCategory.Properties.Caption = resources.GetString("commonAttachmentCategory.Properties.Caption");
            this.attachmentsSyncTypeRow.Name = "attachmentsSyncTypeRow";
            this.attachmentsSyncTypeRow.Properties.Caption = resources.GetString("attachmentsSyncTypeRow.Properties.Caption");
            this.attachmentsSyncTypeRow.Properties.FieldName = "SyncType";
            this.attachmentTableRow.Name = "attachmentTableRow";
            this.attachmentTableRow.Properties.Caption = resources.GetString("attachmentTableRow.Properties.Caption");
            this.attachmentTableRow.Properties.FieldName = "Table";
            this.attachmentTableRow.Properties.RowEdit = this.attachmentTableGridLookUpEdit;
            this.attachmentSyncBehaviourRow.Name = "attachmentSyncBehaviourRow";
            this.attachmentSyncBehaviourRow.Properties.Caption = resources.GetString("attachmentSyncBehaviourRow.Properties.Caption");
            this.attachmentSyncBehaviourRow.Properties.FieldName = "SyncBehaviour";
            this.transferFilesToWebStoreRow.Name = "transferFilesToWebStoreRow";
            this.transferFilesToWebStoreRow.Properties.Caption = resources.GetString("transferFilesToWebStoreRow.Properties.Caption");
            this.transferFilesToWebStoreRow.Properties.FieldName = "WebStoreSettings.TransferFilesToWebStore";
            this.transferFilesToWebStoreRow.Properties.RowEdit = this.transferToWebStoreCheckEdit;
            resources.ApplyResources(this.transferFilesToWebStoreRow, "transferFilesToWebStoreRow");
            this.suppressDeleteInDbRow.Name = "suppressDeleteInDbRow";
            this.suppressDeleteInDbRow.Properties.Caption = resources.GetString("suppressDeleteInDbRow.Properties.Caption");
            this.suppressDeleteInDbRow.Properties.FieldName = "SuppressDeleteInDb";
            this.suppressDeleteInDbRow.Properties.RowEdit = this.repositoryItemCheckEdit4;
            resources.ApplyResources(this.suppressDeleteInDbRow, "suppressDeleteInDbRow");
            this.attachmentFolderCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[]
            {
                this.rootAttachmentPathRow,
                this.attachmentsPathPlaceholderRow,
                this.pathMethodRow
            });
            this.attachmentFolderCategory.Name = "attachmentFolderCategory";
            this.attachmentFolderCategory.Properties.Caption = resources.GetString("attachmentFolderCategory.Properties.Caption");
            this.rootAttachmentPathRow.Name = "rootAttachmentPathRow";
            this.rootAttachmentPathRow.Properties.Caption = resources.GetString("rootAttachmentPathRow.Properties.Caption");
            this.rootAttachmentPathRow.Properties.FieldName = "RootAttachmentPath";
            this.rootAttachmentPathRow.Properties.RowEdit = this.rootAttachmentPathButtonEdit;
            this.attachmentsPathPlaceholderRow.Name = "attachmentsPathPlaceholderRow";
            this.attachmentsPathPlaceholderRow.Properties.Caption = resources.GetString("attachmentsPathPlaceholderRow.Properties.Caption");
            this.attachmentsPathPlaceholderRow.Properties.FieldName = "PathPlaceholder";
            this.attachmentsPathPlaceholderRow.Properties.RowEdit = this.attachmentsPathPlaceholderButtonEdit;
            this.pathMethodRow.Name = "pathMethodRow";
            this.pathMethodRow.Properties.Caption = resources.GetString("pathMethodRow.Properties.Caption");
            this.pathMethodRow.Properties.FieldName = "PathMethod";
            this.attachmentFieldsCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[]
            {
                this.itemPrimaryKeyRow,
                this.numberFieldRow,
                this.nameFieldRow,
                this.dataFieldRow
            });
            this.attachmentFieldsCategory.Name = "attachmentFieldsCategory";
            this.attachmentFieldsCategory.Properties.Caption = resources.GetString("attachmentFieldsCategory.Properties.Caption");
            this.itemPrimaryKeyRow.Name = "itemPrimaryKeyRow";
            this.itemPrimaryKeyRow.Properties.Caption = resources.GetString("itemPrimaryKeyRow.Properties.Caption");
            this.itemPrimaryKeyRow.Properties.FieldName = "ItemKeyField";
            this.itemPrimaryKeyRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.numberFieldRow.Name = "numberFieldRow";
            this.numberFieldRow.Properties.Caption = resources.GetString("numberFieldRow.Properties.Caption");
            this.numberFieldRow.Properties.FieldName = "NumberField";
            this.numberFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.nameFieldRow.Name = "nameFieldRow";
            this.nameFieldRow.Properties.Caption = resources.GetString("nameFieldRow.Properties.Caption");
            this.nameFieldRow.Properties.FieldName = "NameField";
            this.nameFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.dataFieldRow.Name = "dataFieldRow";
            this.dataFieldRow.Properties.Caption = resources.GetString("dataFieldRow.Properties.Caption");
            this.dataFieldRow.Properties.FieldName = "DataField";
            this.dataFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.attachmentAdditionalFieldsCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[]
            {
                this.timestampFieldRow,
                this.attachmentsFolderPathRow,
                this.contentIdFieldRow,
                this.contentLocationFieldRow,
                this.contentTypeFieldRow,
                this.lastModifiedTimeFieldRow,
                this.sizeFieldRow,
                this.isInlineFieldRow
            });
            this.attachmentAdditionalFieldsCategory.Name = "attachmentAdditionalFieldsCategory";
            this.attachmentAdditionalFieldsCategory.Properties.Caption = resources.GetString("attachmentAdditionalFieldsCategory.Properties.Caption");
            this.timestampFieldRow.Name = "timestampFieldRow";
            this.timestampFieldRow.Properties.Caption = resources.GetString("timestampFieldRow.Properties.Caption");
            this.timestampFieldRow.Properties.FieldName = "TimestampField";
            this.timestampFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.attachmentsFolderPathRow.Name = "attachmentsFolderPathRow";
            this.attachmentsFolderPathRow.Properties.Caption = resources.GetString("attachmentsFolderPathRow.Properties.Caption");
            this.attachmentsFolderPathRow.Properties.FieldName = "FolderPath";
            this.attachmentsFolderPathRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.contentIdFieldRow.Name = "contentIdFieldRow";
            this.contentIdFieldRow.Properties.Caption = resources.GetString("contentIdFieldRow.Properties.Caption");
            this.contentIdFieldRow.Properties.FieldName = "ContentIdField";
            this.contentIdFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.contentLocationFieldRow.Name = "contentLocationFieldRow";
            this.contentLocationFieldRow.Properties.Caption = resources.GetString("contentLocationFieldRow.Properties.Caption");
            this.contentLocationFieldRow.Properties.FieldName = "ContentLocationField";
            this.contentLocationFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.contentTypeFieldRow.Name = "contentTypeFieldRow";
            this.contentTypeFieldRow.Properties.Caption = resources.GetString("contentTypeFieldRow.Properties.Caption");
            this.contentTypeFieldRow.Properties.FieldName = "ContentTypeField";
            this.contentTypeFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.lastModifiedTimeFieldRow.Name = "lastModifiedTimeFieldRow";
            this.lastModifiedTimeFieldRow.Properties.Caption = resources.GetString("lastModifiedTimeFieldRow.Properties.Caption");
            this.lastModifiedTimeFieldRow.Properties.FieldName = "LastModifiedTimeField";
            this.lastModifiedTimeFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.sizeFieldRow.Name = "sizeFieldRow";
            this.sizeFieldRow.Properties.Caption = resources.GetString("sizeFieldRow.Properties.Caption");
            this.sizeFieldRow.Properties.FieldName = "SizeField";
            this.sizeFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.isInlineFieldRow.Name = "isInlineFieldRow";
            this.isInlineFieldRow.Properties.Caption = resources.GetString("isInlineFieldRow.Properties.Caption");
            this.isInlineFieldRow.Properties.FieldName = "IsInlineField";
            this.isInlineFieldRow.Properties.RowEdit = this.attachmentTableFieldsComboBox;
            this.attachmentsWebStorageCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[]
            {
                this.attachFileUrlRow,
                this.deleteFileUrlRow,
                this.idParameterRow,
                this.fileNameParameterRow,
                this.UrlFieldRow,
                this.LinkNameFieldRow,
                this.attachmentWebStorageUserNameRow,
                this.attachmentWebStoragePasswordRow,
                this.certificateCheckMethodRow,
                this.attachmentRegionTemplateRow,
                this.attachmentLinkTemplateRow
            });
            this.attachmentsWebStorageCategory.Name = "attachmentsWebStorageCategory";
            this.attachmentsWebStorageCategory.Properties.Caption = resources.GetString("attachmentsWebStorageCategory.Properties.Caption");
            this.attachFileUrlRow.Name = "attachFileUrlRow";
            this.attachFileUrlRow.Properties.Caption = resources.GetString("attachFileUrlRow.Properties.Caption");
            this.attachFileUrlRow.Properties.FieldName = "WebStoreSettings.AttachFileUrl";
            this.deleteFileUrlRow.Name = "deleteFileUrlRow";
            this.deleteFileUrlRow.Properties.Caption = resources.GetString("deleteFileUrlRow.Properties.Caption");
            this.deleteFileUrlRow.Properties.FieldName = "WebStoreSettings.DeleteFileUrl";
            this.idParameterRow.Name = "idParameterRow";
            this.idParameterRow.Properties.Caption = resources.GetString("idParameterRow.Properties.Caption");
            this.idParameterRow.Properties.FieldName = "WebStoreSettings.IdParameter";
            this.fileNameParameterRow.Name = "fileNameParameterRow";
            this.fileNameParameterRow.Properties.Caption = resources.GetString("fileNameParameterRow.Properties.Caption");
            this.fileNameParameterRow.Properties.FieldName = "WebStoreSettings.FileNameParameter";
            this.UrlFieldRow.Name = "UrlFieldRow";
            this.UrlFieldRow.Properties.Caption = resources.GetString("UrlFieldRow.Properties.Caption");
            this.UrlFieldRow.Properties.FieldName = "WebStoreSettings.UrlField";
            this.LinkNameFieldRow.Name = "LinkNameFieldRow";
            this.LinkNameFieldRow.Properties.Caption = resources.GetString("LinkNameFieldRow.Properties.Caption");
            this.LinkNameFieldRow.Properties.FieldName = "WebStoreSettings.LinkNameField";
            this.attachmentWebStorageUserNameRow.Name = "attachmentWebStorageUserNameRow";
            this.attachmentWebStorageUserNameRow.Properties.Caption = resources.GetString("attachmentWebStorageUserNameRow.Properties.Caption");
            this.attachmentWebStorageUserNameRow.Properties.FieldName = "WebStoreSettings.UserName";
            this.attachmentWebStoragePasswordRow.Name = "attachmentWebStoragePasswordRow";
            this.attachmentWebStoragePasswordRow.Properties.Caption = resources.GetString("attachmentWebStoragePasswordRow.Properties.Caption");
            this.attachmentWebStoragePasswordRow.Properties.FieldName = "WebStoreSettings.Password";
            this.certificateCheckMethodRow.Name = "certificateCheckMethodRow";
            this.certificateCheckMethodRow.Properties.Caption = resources.GetString("certificateCheckMethodRow.Properties.Caption");
            this.certificateCheckMethodRow.Properties.FieldName = "WebStoreSettings.CertificateCheckMethod";
            this.attachmentRegionTemplateRow.Name = "attachmentRegionTemplateRow";
            this.attachmentRegionTemplateRow.Properties.Caption = resources.GetString("attachmentRegionTemplateRow.Properties.Caption");
            this.attachmentRegionTemplateRow.Properties.FieldName = "WebStoreSettings.AttachmentRegionTemplate";
            this.attachmentLinkTemplateRow.Name = "attachmentLinkTemplateRow";
            this.attachmentLinkTemplateRow.Properties.Caption = resources.GetString("attachmentLinkTemplateRow.Properties.Caption");
            this.attachmentLinkTemplateRow.Properties.FieldName = "WebStoreSettings.AttachmentLinkTemplate";
            resources.ApplyResources(this.propertyDescriptionControl1, "propertyDescriptionControl1");
            this.propertyDescriptionControl1.Name = "propertyDescriptionControl1";
            this.propertyDescriptionControl1.PropertyGrid = this.attachmentSettingsPropertyGridControl;
            this.propertyDescriptionControl1.TabStop = false;
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.StyleController = this.layoutControl11;
            resources.ApplyResources(this.layoutControlGroup11, "layoutControlGroup11");
            this.layoutControlGroup11.GroupBordersVisible = false;
            this.layoutControlGroup11.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
            {
                this.layoutControlItem46,
                this.layoutControlItem52,
                this.layoutControlItem53,
                this.splitterItem7
            });
            this.layoutControlGroup11.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup11.Name = "Root";
            this.layoutControlGroup11.Size = new System.Drawing.Size(1406, 773);
            this.layoutControlGroup11.TextVisible = false;
            this.layoutControlItem46.Control = this.labelControl9;
            resources.ApplyResources(this.layoutControlItem46, "layoutControlItem46");
            this.layoutControlItem46.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem46.Name = "layoutControlItem46";
            this.layoutControlItem46.Size = new System.Drawing.Size(1406, 25);
            this.layoutControlItem46.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem46.TextVisible = false;
            this.layoutControlItem52.Control = this.attachmentSettingsPropertyGridControl;
            resources.ApplyResources(this.layoutControlItem52, "layoutControlItem52");
            this.layoutControlItem52.Location = new System.Drawing.Point(0, 25);
            this.layoutControlItem52.Name = "layoutControlItem52";
            this.layoutControlItem52.Size = new System.Drawing.Size(1069, 748);
            this.layoutControlItem52.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem52.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem52.TextVisible = false;
            this.layoutControlItem53.Control = this.propertyDescriptionControl1;
            resources.ApplyResources(this.layoutControlItem53, "layoutControlItem53");
            this.layoutControlItem53.Location = new System.Drawing.Point(1077, 25);
            this.layoutControlItem53.Name = "layoutControlItem53";
            this.layoutControlItem53.Size = new System.Drawing.Size(329, 748);
            this.layoutControlItem53.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem53.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem53.TextVisible = false;
            this.splitterItem7.AllowHotTrack = true;
            resources.ApplyResources(this.splitterItem7, "splitterItem7");
            this.splitterItem7.Location = new System.Drawing.Point(1069, 25);
            this.splitterItem7.Name = "splitterItem7";
            this.splitterItem7.Size = new System.Drawing.Size(8, 748);

            this.dataUpdatingWizardPage.Controls.Add(this.layoutControl8);
            this.helpProvider1.SetHelpKeyword(this.dataUpdatingWizardPage, resources.GetString("dataUpdatingWizardPage.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.dataUpdatingWizardPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dataUpdatingWizardPage.HelpNavigator"))));
            resources.ApplyResources(this.dataUpdatingWizardPage, "dataUpdatingWizardPage");
            this.dataUpdatingWizardPage.Name = "dataUpdatingWizardPage";
            this.helpProvider1.SetShowHelp(this.dataUpdatingWizardPage, ((bool)(resources.GetObject("dataUpdatingWizardPage.ShowHelp"))));
            this.layoutControl8.Controls.Add(this.labelControl12);
            this.layoutControl8.Controls.Add(this.labelControl7);
            this.layoutControl8.Controls.Add(this.editSqlCmdsButton);
            this.layoutControl8.Controls.Add(this.annotationImportPropertyGridControl);
            this.layoutControl8.Controls.Add(this.webServiceUpdatingPropertyDescriptionControl);
            this.layoutControl8.Controls.Add(this.editInsertBodyButton);
            this.layoutControl8.Controls.Add(this.editInsertXsltButton);
            this.layoutControl8.Controls.Add(this.showExampleInsertRequestButton);
            this.layoutControl8.Controls.Add(this.webServiceInsertPropertyGridControl);
            this.layoutControl8.Controls.Add(this.editUpdateBodyButton);
            this.layoutControl8.Controls.Add(this.editUpdateXsltButton);
            this.layoutControl8.Controls.Add(this.showExampleUpdateRequestButton);
            this.layoutControl8.Controls.Add(this.webServiceUpdatePropertyGridControl);
            this.layoutControl8.Controls.Add(this.labelControl14);
            this.layoutControl8.Controls.Add(this.editPostInsertBodyButton);
            this.layoutControl8.Controls.Add(this.editPostInsertXsltButton);
            this.layoutControl8.Controls.Add(this.showExamplePostInsertRequestButton);
            this.layoutControl8.Controls.Add(this.webServicePostInsertPropertyGridControl);
            this.layoutControl8.Controls.Add(this.editDeleteBodyButton);
            this.layoutControl8.Controls.Add(this.showExampleDeleteRequestButton);
            this.layoutControl8.Controls.Add(this.webServiceDeletePropertyGridControl);
            resources.ApplyResources(this.layoutControl8, "layoutControl8");
            this.layoutControl8.Name = "layoutControl8";
            this.layoutControl8.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2029, 617, 1032, 695);
            this.layoutControl8.Root = this.layoutControlGroup21;
            resources.ApplyResources(this.labelControl12, "labelControl12");
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.StyleController = this.layoutControl8;
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.StyleController = this.layoutControl8;
            this.editSqlCmdsButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("editSqlCmdsButton.ImageOptions.Image")));
            this.editSqlCmdsButton.ImageOptions.ImageIndex = 15;
            this.editSqlCmdsButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.editSqlCmdsButton, "editSqlCmdsButton");
            this.editSqlCmdsButton.Name = "editSqlCmdsButton";
            this.editSqlCmdsButton.StyleController = this.layoutControl8;
            this.editSqlCmdsButton.Click += new System.EventHandler(this.editSqlCmdsButton_Click);
            resources.ApplyResources(this.annotationImportPropertyGridControl, "annotationImportPropertyGridControl");
            this.annotationImportPropertyGridControl.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[]
            {
                new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.booleanCheckEdit)
            });
            this.annotationImportPropertyGridControl.Name = "annotationImportPropertyGridControl";
            this.annotationImportPropertyGridControl.OptionsView.ShowRootCategories = false;
            this.annotationImportPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
            {
                this.booleanCheckEdit
            });
            this.helpProvider1.SetShowHelp(this.annotationImportPropertyGridControl, ((bool)(resources.GetObject("annotationImportPropertyGridControl.ShowHelp"))));
            resources.ApplyResources(this.booleanCheckEdit, "booleanCheckEdit");
            this.booleanCheckEdit.Name = "booleanCheckEdit";
            resources.ApplyResources(this.webServiceUpdatingPropertyDescriptionControl, "webServiceUpdatingPropertyDescriptionControl");
            this.webServiceUpdatingPropertyDescriptionControl.Name = "webServiceUpdatingPropertyDescriptionControl";
            this.webServiceUpdatingPropertyDescriptionControl.TabStop = false;
            this.editInsertBodyButton.ImageOptions.ImageIndex = 28;
            this.editInsertBodyButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.editInsertBodyButton, "editInsertBodyButton");
            this.editInsertBodyButton.Name = "editInsertBodyButton";
            this.editInsertBodyButton.StyleController = this.layoutControl8;
            this.editInsertBodyButton.Click += new System.EventHandler(this.editInsertBodyButton_Click);
            this.editInsertXsltButton.ImageOptions.ImageIndex = 27;
            this.editInsertXsltButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.editInsertXsltButton, "editInsertXsltButton");
            this.editInsertXsltButton.Name = "editInsertXsltButton";
            this.editInsertXsltButton.StyleController = this.layoutControl8;
            this.editInsertXsltButton.Click += new System.EventHandler(this.editInsertXsltButton_Click);
            this.showExampleInsertRequestButton.ImageOptions.ImageIndex = 23;
            this.showExampleInsertRequestButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.showExampleInsertRequestButton, "showExampleInsertRequestButton");
            this.showExampleInsertRequestButton.Name = "showExampleInsertRequestButton";
            this.showExampleInsertRequestButton.StyleController = this.layoutControl8;
            this.showExampleInsertRequestButton.Click += new System.EventHandler(this.showExampleInsertRequestButton_Click);
            this.webServiceInsertPropertyGridControl.AutoGenerateRows = false;
            this.webServiceInsertPropertyGridControl.Cursor = System.Windows.Forms.Cursors.SizeWE;
            resources.ApplyResources(this.webServiceInsertPropertyGridControl, "webServiceInsertPropertyGridControl");
            this.webServiceInsertPropertyGridControl.Name = "webServiceInsertPropertyGridControl";
            this.webServiceInsertPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.webServiceInsertPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[]
            {
                this.repositoryItemMemoExEdit2,
                this.repositoryItemComboBox2,
                this.repositoryItemTextEdit2,
                this.repositoryItemMemoEdit2
            });
            this.webServiceInsertPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[]
            {
                this.categoryRow4,
                this.category3,
                this.category4
            });
            this.webServiceInsertPropertyGridControl.Enter += new System.EventHandler(this.webServicePropertyGridControl_Enter);
            resources.ApplyResources(this.repositoryItemMemoExEdit2, "repositoryItemMemoExEdit2");
            this.repositoryItemMemoExEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit2.Buttons"))))
            });
            this.repositoryItemMemoExEdit2.Name = "repositoryItemMemoExEdit2";
            resources.ApplyResources(this.repositoryItemComboBox2, "repositoryItemComboBox2");
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
            {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox2.Buttons"))))
            });
            this.repositoryItemComboBox2.Items.AddRange(new object[]
            {
                resources.GetString("repositoryItemComboBox2.Items"),
                resources.GetString("repositoryItemComboBox2.Items1"),
                resources.GetString("repositoryItemComboBox2.Items2"),
                resources.GetString("repositoryItemComboBox2.Items3")
            });
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            resources.ApplyResources(this.repositoryItemTextEdit2, "repositoryItemTextEdit2");
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.repositoryItemTextEdit2.PasswordChar = '*';
            this.repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
            this.categoryRow4.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[]
            {
                this.pGridEditorRow8,
                this.pGridEditorRow9,
                this.pGridEditorRow10,
                this.pGridEditorRow11,
                this.pGridEditorRow12
            });
            this.categoryRow4.Name = "categoryRow4";
            this.categoryRow4.Properties.Caption = resources.GetString("categoryRow4.Properties.Caption");
            this.pGridEditorRow8.Name = "pGridEditorRow8";
            this.pGridEditorRow8.Properties.Caption = resources.GetString("pGridEditorRow8.Properties.Caption");
            this.pGridEditorRow8.Properties.FieldName = "Url";
            this.pGridEditorRow9.Name = "pGridEditorRow9";
            this.pGridEditorRow9.Properties.Caption = resources.GetString("pGridEditorRow9.Properties.Caption");
            this.pGridEditorRow9.Properties.FieldName = "HttpMethod";
            this.pGridEditorRow9.Properties.RowEdit = this.repositoryItemComboBox2;
            this.pGridEditorRow10.Name = "pGridEditorRow10";
        }
    }
}
