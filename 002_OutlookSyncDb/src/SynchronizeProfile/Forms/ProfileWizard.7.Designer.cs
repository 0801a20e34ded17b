namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    partial class ProfileWizard
    {
        private void InitializeComponentPart8()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileWizard));
            DevExpress.XtraGrid.GridFormatRule gridFormatRule5 = new DevExpress.XtraGrid.GridFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleValue formatConditionRuleValue5 = new DevExpress.XtraEditors.FormatConditionRuleValue();
            this.colName1.Name = "colName1";
            // 
            // colDataType3
            // 
            resources.ApplyResources(this.colDataType3, "colDataType3");
            this.colDataType3.FieldName = "DataType";
            this.colDataType3.Name = "colDataType3";
            // 
            // primaryKeyGridLookUpEdit
            // 
            this.primaryKeyGridLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pkPropertiesBindingSource, "PrimaryKeyField", true));
            resources.ApplyResources(this.primaryKeyGridLookUpEdit, "primaryKeyGridLookUpEdit");
            this.primaryKeyGridLookUpEdit.Name = "primaryKeyGridLookUpEdit";
            this.primaryKeyGridLookUpEdit.Properties.AutoHeight = ((bool)(resources.GetObject("primaryKeyGridLookUpEdit.Properties.AutoHeight")));
            this.primaryKeyGridLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("primaryKeyGridLookUpEdit.Properties.Buttons")))) });
            this.primaryKeyGridLookUpEdit.Properties.DataSource = this.tableFieldsBindingSource;
            this.primaryKeyGridLookUpEdit.Properties.NullValuePrompt = resources.GetString("primaryKeyGridLookUpEdit.Properties.NullValuePrompt");
            this.primaryKeyGridLookUpEdit.Properties.View = this.gridView2;
            this.helpProvider1.SetShowHelp(this.primaryKeyGridLookUpEdit, ((bool)(resources.GetObject("primaryKeyGridLookUpEdit.ShowHelp"))));
            this.primaryKeyGridLookUpEdit.StyleController = this.layoutControl5;
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colDataType2});
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            // 
            // colDataType2
            // 
            resources.ApplyResources(this.colDataType2, "colDataType2");
            this.colDataType2.FieldName = "DataType";
            this.colDataType2.Name = "colDataType2";
            // 
            // setDummyAutoValueCheckEdit
            // 
            this.setDummyAutoValueCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.pkPropertiesBindingSource, "SetDummyAutoValue", true));
            resources.ApplyResources(this.setDummyAutoValueCheckEdit, "setDummyAutoValueCheckEdit");
            this.setDummyAutoValueCheckEdit.Name = "setDummyAutoValueCheckEdit";
            this.setDummyAutoValueCheckEdit.Properties.AutoHeight = ((bool)(resources.GetObject("setDummyAutoValueCheckEdit.Properties.AutoHeight")));
            this.setDummyAutoValueCheckEdit.Properties.Caption = resources.GetString("setDummyAutoValueCheckEdit.Properties.Caption");
            this.setDummyAutoValueCheckEdit.Properties.DisplayValueChecked = resources.GetString("setDummyAutoValueCheckEdit.Properties.DisplayValueChecked");
            this.setDummyAutoValueCheckEdit.Properties.DisplayValueGrayed = resources.GetString("setDummyAutoValueCheckEdit.Properties.DisplayValueGrayed");
            this.setDummyAutoValueCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("setDummyAutoValueCheckEdit.Properties.DisplayValueUnchecked");
            this.helpProvider1.SetShowHelp(this.setDummyAutoValueCheckEdit, ((bool)(resources.GetObject("setDummyAutoValueCheckEdit.ShowHelp"))));
            this.setDummyAutoValueCheckEdit.StyleController = this.layoutControl5;
            // 
            // layoutControlGroup5
            // 
            resources.ApplyResources(this.layoutControlGroup5, "layoutControlGroup5");
            this.layoutControlGroup5.GroupBordersVisible = false;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.tabbedControlGroup8});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup5.Name = "Root";
            this.layoutControlGroup5.Size = new System.Drawing.Size(1406, 773);
            this.layoutControlGroup5.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.labelControl1;
            resources.ApplyResources(this.layoutControlItem4, "layoutControlItem4");
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(1406, 44);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // tabbedControlGroup8
            // 
            resources.ApplyResources(this.tabbedControlGroup8, "tabbedControlGroup8");
            this.tabbedControlGroup8.Location = new System.Drawing.Point(0, 44);
            this.tabbedControlGroup8.Name = "tabbedControlGroup8";
            this.tabbedControlGroup8.SelectedTabPage = this.layoutControlGroup26;
            this.tabbedControlGroup8.SelectedTabPageIndex = 0;
            this.tabbedControlGroup8.Size = new System.Drawing.Size(1406, 729);
            this.tabbedControlGroup8.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup26,
            this.setDummyAutoValueTabLayoutControlItem});
            // 
            // layoutControlGroup26
            // 
            resources.ApplyResources(this.layoutControlGroup26, "layoutControlGroup26");
            this.layoutControlGroup26.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem21,
            this.layoutControlItem20,
            this.pkIsAutoValueLayoutControlItem,
            this.tempKeyLayoutControlItem,
            this.emptySpaceItem7,
            this.emptySpaceItem13,
            this.emptySpaceItem15});
            this.layoutControlGroup26.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup26.Name = "layoutControlGroup26";
            this.layoutControlGroup26.Size = new System.Drawing.Size(1367, 658);
            // 
            // layoutControlItem21
            // 
            this.layoutControlItem21.Control = this.primaryKeyGridLookUpEdit;
            resources.ApplyResources(this.layoutControlItem21, "layoutControlItem21");
            this.layoutControlItem21.Location = new System.Drawing.Point(0, 56);
            this.layoutControlItem21.Name = "layoutControlItem21";
            this.layoutControlItem21.Size = new System.Drawing.Size(681, 34);
            this.layoutControlItem21.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem21.TextSize = new System.Drawing.Size(135, 19);
            this.layoutControlItem21.TextToControlDistance = 5;
            // 
            // layoutControlItem20
            // 
            this.layoutControlItem20.Control = this.calcPrimaryKeySettings;
            resources.ApplyResources(this.layoutControlItem20, "layoutControlItem20");
            this.layoutControlItem20.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem20.Name = "layoutControlItem20";
            this.layoutControlItem20.Size = new System.Drawing.Size(1367, 46);
            this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem20.TextVisible = false;
            // 
            // pkIsAutoValueLayoutControlItem
            // 
            this.pkIsAutoValueLayoutControlItem.Control = this.pkIsAutoValueCheckEdit;
            resources.ApplyResources(this.pkIsAutoValueLayoutControlItem, "pkIsAutoValueLayoutControlItem");
            this.pkIsAutoValueLayoutControlItem.Location = new System.Drawing.Point(0, 90);
            this.pkIsAutoValueLayoutControlItem.Name = "pkIsAutoValueLayoutControlItem";
            this.pkIsAutoValueLayoutControlItem.Size = new System.Drawing.Size(1367, 30);
            this.pkIsAutoValueLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.pkIsAutoValueLayoutControlItem.TextVisible = false;
            // 
            // tempKeyLayoutControlItem
            // 
            this.tempKeyLayoutControlItem.Control = this.tempKeyGridLookUpEdit;
            resources.ApplyResources(this.tempKeyLayoutControlItem, "tempKeyLayoutControlItem");
            this.tempKeyLayoutControlItem.Location = new System.Drawing.Point(696, 56);
            this.tempKeyLayoutControlItem.Name = "tempKeyLayoutControlItem";
            this.tempKeyLayoutControlItem.Size = new System.Drawing.Size(671, 34);
            this.tempKeyLayoutControlItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.tempKeyLayoutControlItem.TextSize = new System.Drawing.Size(132, 19);
            this.tempKeyLayoutControlItem.TextToControlDistance = 5;
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem7, "emptySpaceItem7");
            this.emptySpaceItem7.Location = new System.Drawing.Point(681, 56);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(15, 34);
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem13
            // 
            this.emptySpaceItem13.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem13, "emptySpaceItem13");
            this.emptySpaceItem13.Location = new System.Drawing.Point(0, 46);
            this.emptySpaceItem13.MaxSize = new System.Drawing.Size(0, 10);
            this.emptySpaceItem13.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem13.Name = "emptySpaceItem13";
            this.emptySpaceItem13.Size = new System.Drawing.Size(1367, 10);
            this.emptySpaceItem13.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem13.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem15
            // 
            this.emptySpaceItem15.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem15, "emptySpaceItem15");
            this.emptySpaceItem15.Location = new System.Drawing.Point(0, 120);
            this.emptySpaceItem15.Name = "emptySpaceItem15";
            this.emptySpaceItem15.Size = new System.Drawing.Size(1367, 538);
            this.emptySpaceItem15.TextSize = new System.Drawing.Size(0, 0);
            // 
            // setDummyAutoValueTabLayoutControlItem
            // 
            resources.ApplyResources(this.setDummyAutoValueTabLayoutControlItem, "setDummyAutoValueTabLayoutControlItem");
            this.setDummyAutoValueTabLayoutControlItem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.setDummyAutoValueLayoutControlItem,
            this.emptySpaceItem5});
            this.setDummyAutoValueTabLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.setDummyAutoValueTabLayoutControlItem.Name = "setDummyAutoValueTabLayoutControlItem";
            this.setDummyAutoValueTabLayoutControlItem.Size = new System.Drawing.Size(1367, 658);
            // 
            // setDummyAutoValueLayoutControlItem
            // 
            this.setDummyAutoValueLayoutControlItem.Control = this.setDummyAutoValueCheckEdit;
            resources.ApplyResources(this.setDummyAutoValueLayoutControlItem, "setDummyAutoValueLayoutControlItem");
            this.setDummyAutoValueLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.setDummyAutoValueLayoutControlItem.Name = "setDummyAutoValueLayoutControlItem";
            this.setDummyAutoValueLayoutControlItem.Size = new System.Drawing.Size(1367, 30);
            this.setDummyAutoValueLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.setDummyAutoValueLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem5, "emptySpaceItem5");
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 30);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(1367, 628);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // commonSettingsWizardPage
            // 
            this.commonSettingsWizardPage.Controls.Add(this.layoutControl3);
            this.helpProvider1.SetHelpKeyword(this.commonSettingsWizardPage, resources.GetString("commonSettingsWizardPage.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.commonSettingsWizardPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("commonSettingsWizardPage.HelpNavigator"))));
            resources.ApplyResources(this.commonSettingsWizardPage, "commonSettingsWizardPage");
            this.commonSettingsWizardPage.Name = "commonSettingsWizardPage";
            this.helpProvider1.SetShowHelp(this.commonSettingsWizardPage, ((bool)(resources.GetObject("commonSettingsWizardPage.ShowHelp"))));
            this.commonSettingsWizardPage.Tag = "";
            // 
            // layoutControl3
            // 
            this.layoutControl3.Controls.Add(this.labelControl2);
            this.layoutControl3.Controls.Add(this.labelControl16);
            this.layoutControl3.Controls.Add(this.updateProfileButton);
            this.layoutControl3.Controls.Add(this.checkEdit3);
            this.layoutControl3.Controls.Add(this.SyncPropertiesPropertyDescriptionControl);
            this.layoutControl3.Controls.Add(this.syncPropertiesPropertyGridControl);
            this.layoutControl3.Controls.Add(this.profileNameTextEdit);
            this.layoutControl3.Controls.Add(this.checkEdit1);
            this.layoutControl3.Controls.Add(this.groupNameTextEdit);
            this.layoutControl3.Controls.Add(this.decrypedTextSubstitutionsGridControl);
            this.layoutControl3.Controls.Add(this.labelControl3);
            this.layoutControl3.Controls.Add(this.textSubstitutionsGridControl);
            this.layoutControl3.Controls.Add(this.checkEdit5);
            this.layoutControl3.Controls.Add(this.checkEdit4);
            this.layoutControl3.Controls.Add(this.wicePropertyGridControl);
            this.layoutControl3.Controls.Add(this.propertyDescriptionControl2);
            this.layoutControl3.Controls.Add(this.checkEdit2);
            this.layoutControl3.Controls.Add(this.textEdit2);
            this.layoutControl3.Controls.Add(this.passwordTextEdit);
            this.layoutControl3.Controls.Add(this.showPwCheckEdit);
            this.layoutControl3.Controls.Add(this.contactLinkButton);
            this.layoutControl3.Controls.Add(this.propertyDescriptionControl3);
            this.layoutControl3.Controls.Add(this.wice2PropertyGridControl);
            resources.ApplyResources(this.layoutControl3, "layoutControl3");
            this.layoutControl3.Name = "layoutControl3";
            this.layoutControl3.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2241, 919, 1116, 682);
            this.layoutControl3.Root = this.layoutControlGroup3;
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.StyleController = this.layoutControl3;
            // 
            // labelControl16
            // 
            resources.ApplyResources(this.labelControl16, "labelControl16");
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.StyleController = this.layoutControl3;
            // 
            // updateProfileButton
            // 
            resources.ApplyResources(this.updateProfileButton, "updateProfileButton");
            this.updateProfileButton.Name = "updateProfileButton";
            this.updateProfileButton.StyleController = this.layoutControl3;
            this.updateProfileButton.Click += new System.EventHandler(this.updateProfileButton_Click);
            // 
            // checkEdit3
            // 
            this.checkEdit3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "LiveSync", true));
            resources.ApplyResources(this.checkEdit3, "checkEdit3");
            this.checkEdit3.MenuManager = this.barManager1;
            this.checkEdit3.Name = "checkEdit3";
            this.checkEdit3.Properties.Caption = resources.GetString("checkEdit3.Properties.Caption");
            this.checkEdit3.StyleController = this.layoutControl3;
            // 
            // SyncPropertiesPropertyDescriptionControl
            // 
            resources.ApplyResources(this.SyncPropertiesPropertyDescriptionControl, "SyncPropertiesPropertyDescriptionControl");
            this.SyncPropertiesPropertyDescriptionControl.Name = "SyncPropertiesPropertyDescriptionControl";
            this.SyncPropertiesPropertyDescriptionControl.PropertyGrid = this.syncPropertiesPropertyGridControl;
            this.helpProvider1.SetShowHelp(this.SyncPropertiesPropertyDescriptionControl, ((bool)(resources.GetObject("SyncPropertiesPropertyDescriptionControl.ShowHelp"))));
            this.SyncPropertiesPropertyDescriptionControl.TabStop = false;
            // 
            // syncPropertiesPropertyGridControl
            // 
            this.syncPropertiesPropertyGridControl.AutoGenerateRows = false;
            this.syncPropertiesPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.syncPropertiesPropertyGridControl.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.defaultCheckEdit)});
            resources.ApplyResources(this.syncPropertiesPropertyGridControl, "syncPropertiesPropertyGridControl");
            this.syncPropertiesPropertyGridControl.Name = "syncPropertiesPropertyGridControl";
            this.syncPropertiesPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.syncPropertiesPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.categorySyncGroupImageComboBox,
            this.defaultCheckEdit});
            this.syncPropertiesPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.category15,
            this.categorySyncCategoryRow,
            this.suppressToCategoryRow});
            this.helpProvider1.SetShowHelp(this.syncPropertiesPropertyGridControl, ((bool)(resources.GetObject("syncPropertiesPropertyGridControl.ShowHelp"))));
            this.syncPropertiesPropertyGridControl.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.syncPropertiesPropertyGridControl_CellValueChanged);
            this.syncPropertiesPropertyGridControl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.syncPropertiesPropertyGridControl_MouseDoubleClick);
            // 
            // defaultCheckEdit
            // 
            resources.ApplyResources(this.defaultCheckEdit, "defaultCheckEdit");
            this.defaultCheckEdit.Name = "defaultCheckEdit";
            // 
            // categorySyncGroupImageComboBox
            // 
            resources.ApplyResources(this.categorySyncGroupImageComboBox, "categorySyncGroupImageComboBox");
            this.categorySyncGroupImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("categorySyncGroupImageComboBox.Buttons"))))});
            this.categorySyncGroupImageComboBox.Name = "categorySyncGroupImageComboBox";
            // 
            // category15
            // 
            this.category15.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.directionEditorRow,
            this.conflictResolveMethodEditorRow,
            this.overrideDestinationChangeseditorRow,
            this.keepNewItemsOnDestinationeditorRow});
            this.category15.Name = "category15";
            this.category15.Properties.Caption = resources.GetString("category15.Properties.Caption");
            // 
            // directionEditorRow
            // 
            this.directionEditorRow.Name = "directionEditorRow";
            this.directionEditorRow.Properties.Caption = resources.GetString("directionEditorRow.Properties.Caption");
            this.directionEditorRow.Properties.FieldName = "Direction";
            // 
            // conflictResolveMethodEditorRow
            // 
            this.conflictResolveMethodEditorRow.Name = "conflictResolveMethodEditorRow";
            this.conflictResolveMethodEditorRow.Properties.Caption = resources.GetString("conflictResolveMethodEditorRow.Properties.Caption");
            this.conflictResolveMethodEditorRow.Properties.FieldName = "ConflictResolveMethod";
            // 
            // overrideDestinationChangeseditorRow
            // 
            this.overrideDestinationChangeseditorRow.Name = "overrideDestinationChangeseditorRow";
            this.overrideDestinationChangeseditorRow.Properties.Caption = resources.GetString("overrideDestinationChangeseditorRow.Properties.Caption");
            this.overrideDestinationChangeseditorRow.Properties.FieldName = "OverrideDestinationChanges";
            // 
            // keepNewItemsOnDestinationeditorRow
            // 
            this.keepNewItemsOnDestinationeditorRow.Name = "keepNewItemsOnDestinationeditorRow";
            this.keepNewItemsOnDestinationeditorRow.Properties.Caption = resources.GetString("keepNewItemsOnDestinationeditorRow.Properties.Caption");
            this.keepNewItemsOnDestinationeditorRow.Properties.FieldName = "KeepNewItemsOnDestination";
            // 
            // categorySyncCategoryRow
            // 
            this.categorySyncCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categorySyncGroupIndexRow});
            this.categorySyncCategoryRow.Name = "categorySyncCategoryRow";
            this.categorySyncCategoryRow.Properties.Caption = resources.GetString("categorySyncCategoryRow.Properties.Caption");
            // 
            // categorySyncGroupIndexRow
            // 
            this.categorySyncGroupIndexRow.Name = "categorySyncGroupIndexRow";
            this.categorySyncGroupIndexRow.Properties.Caption = resources.GetString("categorySyncGroupIndexRow.Properties.Caption");
            this.categorySyncGroupIndexRow.Properties.FieldName = "CategorySyncGroupIndex";
            this.categorySyncGroupIndexRow.Properties.RowEdit = this.categorySyncGroupImageComboBox;
            // 
            // suppressToCategoryRow
            // 
            this.suppressToCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.suppressInsertToOutlookRow,
            this.suppressUpdateToOutlookRow,
            this.suppressDeleteToOutlookRow,
            this.suppressInsertToDbRow,
            this.suppressUpdateToDbRow,
            this.suppressDeleteToDbRow});
            this.suppressToCategoryRow.Name = "suppressToCategoryRow";
            this.suppressToCategoryRow.Properties.Caption = resources.GetString("suppressToCategoryRow.Properties.Caption");
            // 
            // suppressInsertToOutlookRow
            // 
            this.suppressInsertToOutlookRow.Name = "suppressInsertToOutlookRow";
            this.suppressInsertToOutlookRow.Properties.Caption = resources.GetString("suppressInsertToOutlookRow.Properties.Caption");
            this.suppressInsertToOutlookRow.Properties.FieldName = "SuppressInsertToOutlook";
            // 
            // suppressUpdateToOutlookRow
            // 
            this.suppressUpdateToOutlookRow.Name = "suppressUpdateToOutlookRow";
            this.suppressUpdateToOutlookRow.Properties.Caption = resources.GetString("suppressUpdateToOutlookRow.Properties.Caption");
            this.suppressUpdateToOutlookRow.Properties.FieldName = "SuppressUpdateToOutlook";
            // 
            // suppressDeleteToOutlookRow
            // 
            this.suppressDeleteToOutlookRow.Name = "suppressDeleteToOutlookRow";
            this.suppressDeleteToOutlookRow.Properties.Caption = resources.GetString("suppressDeleteToOutlookRow.Properties.Caption");
            this.suppressDeleteToOutlookRow.Properties.FieldName = "SuppressDeleteToOutlook";
            // 
            // suppressInsertToDbRow
            // 
            this.suppressInsertToDbRow.Name = "suppressInsertToDbRow";
            this.suppressInsertToDbRow.Properties.Caption = resources.GetString("suppressInsertToDbRow.Properties.Caption");
            this.suppressInsertToDbRow.Properties.FieldName = "SuppressInsertToDb";
            // 
            // suppressUpdateToDbRow
            // 
            this.suppressUpdateToDbRow.Name = "suppressUpdateToDbRow";
            this.suppressUpdateToDbRow.Properties.Caption = resources.GetString("suppressUpdateToDbRow.Properties.Caption");
            this.suppressUpdateToDbRow.Properties.FieldName = "SuppressUpdateToDb";
            // 
            // suppressDeleteToDbRow
            // 
            this.suppressDeleteToDbRow.Name = "suppressDeleteToDbRow";
            this.suppressDeleteToDbRow.Properties.Caption = resources.GetString("suppressDeleteToDbRow.Properties.Caption");
            this.suppressDeleteToDbRow.Properties.FieldName = "SuppressDeleteToDb";
            // 
            // profileNameTextEdit
            // 
            this.profileNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "ProfileName", true));
            resources.ApplyResources(this.profileNameTextEdit, "profileNameTextEdit");
            this.profileNameTextEdit.Name = "profileNameTextEdit";
            this.profileNameTextEdit.Properties.Mask.EditMask = resources.GetString("profileNameTextEdit.Properties.Mask.EditMask");
            this.profileNameTextEdit.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("profileNameTextEdit.Properties.Mask.IgnoreMaskBlank")));
            this.profileNameTextEdit.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("profileNameTextEdit.Properties.Mask.SaveLiteral")));
            this.profileNameTextEdit.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("profileNameTextEdit.Properties.Mask.ShowPlaceHolders")));
            this.profileNameTextEdit.Properties.NullValuePrompt = resources.GetString("profileNameTextEdit.Properties.NullValuePrompt");
            this.helpProvider1.SetShowHelp(this.profileNameTextEdit, ((bool)(resources.GetObject("profileNameTextEdit.ShowHelp"))));
            this.profileNameTextEdit.StyleController = this.layoutControl3;
            // 
            // checkEdit1
            // 
            this.checkEdit1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "Enabled", true));
            resources.ApplyResources(this.checkEdit1, "checkEdit1");
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = resources.GetString("checkEdit1.Properties.Caption");
            this.checkEdit1.Properties.DisplayValueChecked = resources.GetString("checkEdit1.Properties.DisplayValueChecked");
            this.checkEdit1.Properties.DisplayValueGrayed = resources.GetString("checkEdit1.Properties.DisplayValueGrayed");
            this.checkEdit1.Properties.DisplayValueUnchecked = resources.GetString("checkEdit1.Properties.DisplayValueUnchecked");
            this.helpProvider1.SetShowHelp(this.checkEdit1, ((bool)(resources.GetObject("checkEdit1.ShowHelp"))));
            this.checkEdit1.StyleController = this.layoutControl3;
            // 
            // groupNameTextEdit
            // 
            this.groupNameTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "ProfileGroup", true));
            resources.ApplyResources(this.groupNameTextEdit, "groupNameTextEdit");
            this.groupNameTextEdit.Name = "groupNameTextEdit";
            this.groupNameTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("groupNameTextEdit.Properties.Buttons"))))});
            this.groupNameTextEdit.Properties.NullValuePrompt = resources.GetString("groupNameTextEdit.Properties.NullValuePrompt");
            this.helpProvider1.SetShowHelp(this.groupNameTextEdit, ((bool)(resources.GetObject("groupNameTextEdit.ShowHelp"))));
            this.groupNameTextEdit.StyleController = this.layoutControl3;
            this.groupNameTextEdit.TabStop = false;
            // 
            // decrypedTextSubstitutionsGridControl
            // 
            this.decrypedTextSubstitutionsGridControl.DataSource = this.encryptedTextSubstitutionBindingSource;
            this.decrypedTextSubstitutionsGridControl.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("decrypedTextSubstitutionsGridControl.EmbeddedNavigator.Margin")));
            resources.ApplyResources(this.decrypedTextSubstitutionsGridControl, "decrypedTextSubstitutionsGridControl");
            this.decrypedTextSubstitutionsGridControl.MainView = this.decrypedTextSubstitutionGridView;
            this.decrypedTextSubstitutionsGridControl.MenuManager = this.barManager1;
            this.decrypedTextSubstitutionsGridControl.Name = "decrypedTextSubstitutionsGridControl";
            this.decrypedTextSubstitutionsGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit5,
            this.repositoryItemTextEdit7});
            this.decrypedTextSubstitutionsGridControl.UseEmbeddedNavigator = true;
            this.decrypedTextSubstitutionsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.decrypedTextSubstitutionGridView});
            // 
            // encryptedTextSubstitutionBindingSource
            // 
            this.encryptedTextSubstitutionBindingSource.DataSource = typeof(EncryptedTextSubstitution);
            // 
            // decrypedTextSubstitutionGridView
            // 
            this.decrypedTextSubstitutionGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn6,
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4});
            this.decrypedTextSubstitutionGridView.GridControl = this.decrypedTextSubstitutionsGridControl;
            this.decrypedTextSubstitutionGridView.Name = "decrypedTextSubstitutionGridView";
            this.decrypedTextSubstitutionGridView.OptionsView.RowAutoHeight = true;
            this.decrypedTextSubstitutionGridView.OptionsView.ShowGroupPanel = false;
            this.decrypedTextSubstitutionGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.textSubstitutionsGridView_ShowingEditor);
            // 
            // gridColumn6
            // 
            resources.ApplyResources(this.gridColumn6, "gridColumn6");
            this.gridColumn6.FieldName = "ValueChangeIsCritical";
            this.gridColumn6.Name = "gridColumn6";
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "Name";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("gridColumn2.AppearanceCell.Font")));
            this.gridColumn2.AppearanceCell.Options.UseFont = true;
            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.ColumnEdit = this.repositoryItemTextEdit7;
            this.gridColumn2.FieldName = "Value";
            this.gridColumn2.Name = "gridColumn2";
            // 
            // repositoryItemTextEdit7
            // 
            resources.ApplyResources(this.repositoryItemTextEdit7, "repositoryItemTextEdit7");
            this.repositoryItemTextEdit7.Name = "repositoryItemTextEdit7";
            this.repositoryItemTextEdit7.PasswordChar = '*';
            // 
            // gridColumn3
            // 
            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.ColumnEdit = this.repositoryItemMemoEdit5;
            this.gridColumn3.FieldName = "Comment";
            this.gridColumn3.Name = "gridColumn3";
            // 
            // repositoryItemMemoEdit5
            // 
            this.repositoryItemMemoEdit5.Name = "repositoryItemMemoEdit5";
            // 
            // gridColumn4
            // 
            resources.ApplyResources(this.gridColumn4, "gridColumn4");
            this.gridColumn4.FieldName = "PlaceholderText";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.ReadOnly = true;
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.StyleController = this.layoutControl3;
            // 
            // textSubstitutionsGridControl
            // 
            this.textSubstitutionsGridControl.DataSource = this.textSubstitutionsFieldBindingSource;
            this.textSubstitutionsGridControl.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("textSubstitutionsGridControl.EmbeddedNavigator.Margin")));
            resources.ApplyResources(this.textSubstitutionsGridControl, "textSubstitutionsGridControl");
            this.textSubstitutionsGridControl.MainView = this.textSubstitutionsGridView;
            this.textSubstitutionsGridControl.MenuManager = this.barManager1;
            this.textSubstitutionsGridControl.Name = "textSubstitutionsGridControl";
            this.textSubstitutionsGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.commentItemMemoEdit});
            this.textSubstitutionsGridControl.UseEmbeddedNavigator = true;
            this.textSubstitutionsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.textSubstitutionsGridView});
            // 
            // textSubstitutionsFieldBindingSource
            // 
            this.textSubstitutionsFieldBindingSource.DataSource = typeof(TextSubstitution);
            // 
            // textSubstitutionsGridView
            // 
            this.textSubstitutionsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn5,
            this.colName6,
            this.colValue,
            this.colComment,
            this.colPlaceholderText});
            gridFormatRule5.Name = "Format0";
            formatConditionRuleValue5.Condition = DevExpress.XtraEditors.FormatCondition.Equal;
            gridFormatRule5.Rule = formatConditionRuleValue5;
            this.textSubstitutionsGridView.FormatRules.Add(gridFormatRule5);
            this.textSubstitutionsGridView.GridControl = this.textSubstitutionsGridControl;
            this.textSubstitutionsGridView.Name = "textSubstitutionsGridView";
            this.textSubstitutionsGridView.OptionsView.RowAutoHeight = true;
            this.textSubstitutionsGridView.OptionsView.ShowGroupPanel = false;
            this.textSubstitutionsGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.textSubstitutionsGridView_ShowingEditor);
            // 
            // gridColumn5
            // 
            resources.ApplyResources(this.gridColumn5, "gridColumn5");
            this.gridColumn5.FieldName = "ValueChangeIsCritical";
            this.gridColumn5.Name = "gridColumn5";
            // 
            // colName6
            // 
            resources.ApplyResources(this.colName6, "colName6");
            this.colName6.FieldName = "Name";
            this.colName6.Name = "colName6";
            // 
            // colValue
            // 
            this.colValue.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("colValue.AppearanceCell.Font")));
            this.colValue.AppearanceCell.Options.UseFont = true;
            resources.ApplyResources(this.colValue, "colValue");
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            // 
            // colComment
            // 
            resources.ApplyResources(this.colComment, "colComment");
            this.colComment.ColumnEdit = this.commentItemMemoEdit;
            this.colComment.FieldName = "Comment";
            this.colComment.Name = "colComment";
            // 
            // commentItemMemoEdit
            // 
            this.commentItemMemoEdit.Name = "commentItemMemoEdit";
            // 
            // colPlaceholderText
            // 
            resources.ApplyResources(this.colPlaceholderText, "colPlaceholderText");
            this.colPlaceholderText.FieldName = "PlaceholderText";
            this.colPlaceholderText.Name = "colPlaceholderText";
            this.colPlaceholderText.OptionsColumn.ReadOnly = true;
            // 
            // checkEdit5
            // 
            this.checkEdit5.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "SyncProperties.LoadEntryIdForEws", true));
            resources.ApplyResources(this.checkEdit5, "checkEdit5");
            this.checkEdit5.MenuManager = this.barManager1;
            this.checkEdit5.Name = "checkEdit5";
            this.checkEdit5.Properties.Caption = resources.GetString("checkEdit5.Properties.Caption");
            this.helpProvider1.SetShowHelp(this.checkEdit5, ((bool)(resources.GetObject("checkEdit5.ShowHelp"))));
            this.checkEdit5.StyleController = this.layoutControl3;
            // 
            // checkEdit4
            // 
            this.checkEdit4.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "SaveProfileUidInEwsItem", true));
            resources.ApplyResources(this.checkEdit4, "checkEdit4");
            this.checkEdit4.MenuManager = this.barManager1;
            this.checkEdit4.Name = "checkEdit4";
            this.checkEdit4.Properties.Caption = resources.GetString("checkEdit4.Properties.Caption");
            this.checkEdit4.StyleController = this.layoutControl3;
            // 
            // wicePropertyGridControl
            // 
            this.wicePropertyGridControl.AutoGenerateRows = false;
            this.wicePropertyGridControl.Cursor = System.Windows.Forms.Cursors.SizeNS;
            resources.ApplyResources(this.wicePropertyGridControl, "wicePropertyGridControl");
            this.wicePropertyGridControl.Name = "wicePropertyGridControl";
            this.wicePropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.wicePropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit5});
            this.wicePropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.category9,
            this.category10});
            // 
            // repositoryItemTextEdit5
            // 
            resources.ApplyResources(this.repositoryItemTextEdit5, "repositoryItemTextEdit5");
            this.repositoryItemTextEdit5.Name = "repositoryItemTextEdit5";
            this.repositoryItemTextEdit5.PasswordChar = '*';
            // 
            // category9
            // 
            this.category9.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.wiceHostNameRow,
            this.wiceUserIdentifierRow});
            this.category9.Name = "category9";
            this.category9.Properties.Caption = resources.GetString("category9.Properties.Caption");
            // 
            // wiceHostNameRow
            // 
            this.wiceHostNameRow.Name = "wiceHostNameRow";
            this.wiceHostNameRow.Properties.Caption = resources.GetString("wiceHostNameRow.Properties.Caption");
            this.wiceHostNameRow.Properties.FieldName = "HostName";
            // 
            // wiceUserIdentifierRow
            // 
            this.wiceUserIdentifierRow.Name = "wiceUserIdentifierRow";
            this.wiceUserIdentifierRow.Properties.Caption = resources.GetString("wiceUserIdentifierRow.Properties.Caption");
            this.wiceUserIdentifierRow.Properties.FieldName = "UserIdentifier";
            // 
            // category10
            // 
            this.category10.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.wiceClientRow,
            this.wiceUserNameRow,
            this.wicePasswordRow});
            this.category10.Name = "category10";
            this.category10.Properties.Caption = resources.GetString("category10.Properties.Caption");
            // 
            // wiceClientRow
            // 
            this.wiceClientRow.Name = "wiceClientRow";
            this.wiceClientRow.Properties.Caption = resources.GetString("wiceClientRow.Properties.Caption");
            this.wiceClientRow.Properties.FieldName = "Client";
            // 
            // wiceUserNameRow
            // 
            resources.ApplyResources(this.wiceUserNameRow, "wiceUserNameRow");
            this.wiceUserNameRow.Name = "wiceUserNameRow";
            this.wiceUserNameRow.Properties.Caption = resources.GetString("wiceUserNameRow.Properties.Caption");
            this.wiceUserNameRow.Properties.FieldName = "UserName";
            // 
            // wicePasswordRow
            // 
            this.wicePasswordRow.Name = "wicePasswordRow";
            this.wicePasswordRow.Properties.Caption = resources.GetString("wicePasswordRow.Properties.Caption");
            this.wicePasswordRow.Properties.FieldName = "Password";
            this.wicePasswordRow.Properties.RowEdit = this.repositoryItemTextEdit5;
            // 
            // propertyDescriptionControl2
            // 
            resources.ApplyResources(this.propertyDescriptionControl2, "propertyDescriptionControl2");
            this.propertyDescriptionControl2.Name = "propertyDescriptionControl2";
            this.propertyDescriptionControl2.PropertyGrid = this.wicePropertyGridControl;
            this.propertyDescriptionControl2.TabStop = false;
            // 
            // checkEdit2
            // 
            this.checkEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "SyncProperties.MicrosoftCrmAdditionalUpdateSynchronization", true));
            resources.ApplyResources(this.checkEdit2, "checkEdit2");
            this.checkEdit2.MenuManager = this.barManager1;
            this.checkEdit2.Name = "checkEdit2";
            this.checkEdit2.Properties.Caption = resources.GetString("checkEdit2.Properties.Caption");
            this.checkEdit2.StyleController = this.layoutControl3;
            // 
            // textEdit2
            // 
            this.textEdit2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "LockIdentifier", true));
            resources.ApplyResources(this.textEdit2, "textEdit2");
            this.textEdit2.MenuManager = this.barManager1;
            this.textEdit2.Name = "textEdit2";
            this.textEdit2.StyleController = this.layoutControl3;
            // 
            // passwordTextEdit
            // 
            this.passwordTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "Password", true));
            resources.ApplyResources(this.passwordTextEdit, "passwordTextEdit");
            this.passwordTextEdit.Name = "passwordTextEdit";
            this.passwordTextEdit.Properties.Mask.EditMask = resources.GetString("passwordTextEdit.Properties.Mask.EditMask");
            this.passwordTextEdit.Properties.NullValuePrompt = resources.GetString("passwordTextEdit.Properties.NullValuePrompt");
            this.passwordTextEdit.Properties.PasswordChar = '*';
            this.helpProvider1.SetShowHelp(this.passwordTextEdit, ((bool)(resources.GetObject("passwordTextEdit.ShowHelp"))));
            this.passwordTextEdit.StyleController = this.layoutControl3;
            // 
            // showPwCheckEdit
            // 
            resources.ApplyResources(this.showPwCheckEdit, "showPwCheckEdit");
            this.showPwCheckEdit.Name = "showPwCheckEdit";
            this.showPwCheckEdit.Properties.Caption = resources.GetString("showPwCheckEdit.Properties.Caption");
            this.showPwCheckEdit.Properties.DisplayValueChecked = resources.GetString("showPwCheckEdit.Properties.DisplayValueChecked");
            this.showPwCheckEdit.Properties.DisplayValueGrayed = resources.GetString("showPwCheckEdit.Properties.DisplayValueGrayed");
            this.showPwCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("showPwCheckEdit.Properties.DisplayValueUnchecked");
            this.helpProvider1.SetShowHelp(this.showPwCheckEdit, ((bool)(resources.GetObject("showPwCheckEdit.ShowHelp"))));
            this.showPwCheckEdit.StyleController = this.layoutControl3;
            this.showPwCheckEdit.CheckedChanged += new System.EventHandler(this.showPwCheckEdit_CheckedChanged);
            // 
            // contactLinkButton
            // 
            this.contactLinkButton.ImageOptions.ImageIndex = 16;
            this.contactLinkButton.ImageOptions.ImageList = this.imageCollection2;
            this.contactLinkButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            resources.ApplyResources(this.contactLinkButton, "contactLinkButton");
            this.contactLinkButton.Name = "contactLinkButton";
            this.contactLinkButton.StyleController = this.layoutControl3;
            this.contactLinkButton.Click += new System.EventHandler(this.contactLinkButton_Click);
            // 
            // propertyDescriptionControl3
            // 
            resources.ApplyResources(this.propertyDescriptionControl3, "propertyDescriptionControl3");
            this.propertyDescriptionControl3.Name = "propertyDescriptionControl3";
            this.propertyDescriptionControl3.PropertyGrid = this.wice2PropertyGridControl;
            this.propertyDescriptionControl3.TabStop = false;
            // 
            // wice2PropertyGridControl
            // 
            this.wice2PropertyGridControl.AutoGenerateRows = false;
            resources.ApplyResources(this.wice2PropertyGridControl, "wice2PropertyGridControl");
            this.wice2PropertyGridControl.Name = "wice2PropertyGridControl";
            this.wice2PropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.wice2PropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit6});
            this.wice2PropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryRow7});
            // 
            // repositoryItemTextEdit6
            // 
            resources.ApplyResources(this.repositoryItemTextEdit6, "repositoryItemTextEdit6");
            this.repositoryItemTextEdit6.Name = "repositoryItemTextEdit6";
            this.repositoryItemTextEdit6.PasswordChar = '*';
            // 
            // categoryRow7
            // 
            this.categoryRow7.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.pGridEditorRow28,
            this.pGridEditorRow31});
            this.categoryRow7.Name = "categoryRow7";
            this.categoryRow7.Properties.Caption = resources.GetString("categoryRow7.Properties.Caption");
            // 
            // pGridEditorRow28
            // 
            this.pGridEditorRow28.Name = "pGridEditorRow28";
            this.pGridEditorRow28.Properties.Caption = resources.GetString("pGridEditorRow28.Properties.Caption");
            this.pGridEditorRow28.Properties.FieldName = "EMailAddress";
            // 
            // pGridEditorRow31
            // 
            this.pGridEditorRow31.Name = "pGridEditorRow31";
            this.pGridEditorRow31.Properties.Caption = resources.GetString("pGridEditorRow31.Properties.Caption");
            this.pGridEditorRow31.Properties.FieldName = "Password";
            this.pGridEditorRow31.Properties.RowEdit = this.repositoryItemTextEdit6;
            // 
            // layoutControlGroup3
            // 
            resources.ApplyResources(this.layoutControlGroup3, "layoutControlGroup3");
            this.layoutControlGroup3.GroupBordersVisible = false;
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.commonTabbedControlGroup});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup3.Name = "Root";
            this.layoutControlGroup3.Size = new System.Drawing.Size(1406, 773);
            this.layoutControlGroup3.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.labelControl2;
            resources.ApplyResources(this.layoutControlItem6, "layoutControlItem6");
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(1406, 25);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            // 
            // commonTabbedControlGroup
            // 
            resources.ApplyResources(this.commonTabbedControlGroup, "commonTabbedControlGroup");
            this.commonTabbedControlGroup.Location = new System.Drawing.Point(0, 25);
            this.commonTabbedControlGroup.Name = "commonTabbedControlGroup";
            this.commonTabbedControlGroup.SelectedTabPage = this.commonSettingsLayoutControlGroup;
            this.commonTabbedControlGroup.SelectedTabPageIndex = 2;
            this.commonTabbedControlGroup.Size = new System.Drawing.Size(1406, 748);
            this.commonTabbedControlGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.wiceTabLayoutControlGroup,
            this.wice2TabLayoutControlGroup,
            this.commonSettingsLayoutControlGroup,
            this.textSubstitutionsLayoutControlGroup,
            this.otherOptionsLayoutGroup});
            // 
            // commonSettingsLayoutControlGroup
            // 
            resources.ApplyResources(this.commonSettingsLayoutControlGroup, "commonSettingsLayoutControlGroup");
            this.commonSettingsLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup23,
            this.layoutControlGroup12,
            this.newConfigLayoutControlGroup,
            this.layoutControlGroup20});
            this.commonSettingsLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.commonSettingsLayoutControlGroup.Name = "commonSettingsLayoutControlGroup";
            this.commonSettingsLayoutControlGroup.Size = new System.Drawing.Size(1367, 677);
            // 
            // layoutControlGroup23
            // 
            resources.ApplyResources(this.layoutControlGroup23, "layoutControlGroup23");
            this.layoutControlGroup23.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem8,
            this.layoutControlItem9});
            this.layoutControlGroup23.Location = new System.Drawing.Point(0, 128);
            this.layoutControlGroup23.Name = "layoutControlGroup23";
            this.layoutControlGroup23.Size = new System.Drawing.Size(684, 129);
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.profileNameTextEdit;
            resources.ApplyResources(this.layoutControlItem8, "layoutControlItem8");
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(646, 32);
        }
    }
}
