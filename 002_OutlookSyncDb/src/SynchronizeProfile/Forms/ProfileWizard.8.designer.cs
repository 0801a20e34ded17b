namespace OutlookSyncDb.SynchronizeProfile.Forms {
    using System;
    
    
    /// <summary>
    ///Represents the Profile Wizard for creating new or editing existing profiles
    ///</summary>
    public partial class ProfileWizard : DevExpress.XtraEditors.XtraForm {
        private void InitializeComponentPart9() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileWizard));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions selectCmdCheckButtonEdit_ImageOptions = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions adGroupButtonEdit_ImageOptions = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            this.layoutControlItem8.TextSize = new System.Drawing.Size(145, 19);
            this.layoutControlItem9.Control = this.groupNameTextEdit;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 32);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(646, 32);
            resources.ApplyResources(this.layoutControlItem9, "layoutControlItem9");
            this.layoutControlItem9.TextSize = new System.Drawing.Size(145, 19);
            this.layoutControlGroup12.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem12,
            this.liveSyncLayoutControlItem});
            this.layoutControlGroup12.Location = new System.Drawing.Point(684, 128);
            this.layoutControlGroup12.Name = "layoutControlGroup12";
            this.layoutControlGroup12.Size = new System.Drawing.Size(683, 129);
            resources.ApplyResources(this.layoutControlGroup12, "layoutControlGroup12");
            this.layoutControlItem12.Control = this.checkEdit1;
            resources.ApplyResources(this.layoutControlItem12, "layoutControlItem12");
            this.layoutControlItem12.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(645, 29);
            this.layoutControlItem12.TextSize = new System.Drawing.Size(145, 19);
            this.liveSyncLayoutControlItem.Control = this.checkEdit3;
            resources.ApplyResources(this.liveSyncLayoutControlItem, "liveSyncLayoutControlItem");
            this.liveSyncLayoutControlItem.Location = new System.Drawing.Point(0, 29);
            this.liveSyncLayoutControlItem.Name = "liveSyncLayoutControlItem";
            this.liveSyncLayoutControlItem.Size = new System.Drawing.Size(645, 35);
            this.liveSyncLayoutControlItem.TextSize = new System.Drawing.Size(145, 19);
            this.newConfigLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem95,
            this.layoutControlItem96});
            this.newConfigLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.newConfigLayoutControlGroup.Name = "newConfigLayoutControlGroup";
            this.newConfigLayoutControlGroup.Size = new System.Drawing.Size(1367, 128);
            resources.ApplyResources(this.newConfigLayoutControlGroup, "newConfigLayoutControlGroup");
            this.layoutControlItem95.Control = this.updateProfileButton;
            this.layoutControlItem95.Location = new System.Drawing.Point(0, 25);
            this.layoutControlItem95.Name = "layoutControlItem95";
            this.layoutControlItem95.Size = new System.Drawing.Size(1329, 38);
            this.layoutControlItem95.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem95.TextVisible = false;
            this.layoutControlItem96.Control = this.labelControl16;
            this.layoutControlItem96.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem96.Name = "layoutControlItem96";
            this.layoutControlItem96.Size = new System.Drawing.Size(1329, 25);
            this.layoutControlItem96.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem96.TextVisible = false;
            resources.ApplyResources(this.layoutControlGroup20, "layoutControlGroup20");
            this.layoutControlGroup20.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem37,
            this.layoutControlItem44,
            this.splitterItem6});
            this.layoutControlGroup20.Location = new System.Drawing.Point(0, 257);
            this.layoutControlGroup20.Name = "layoutControlGroup20";
            this.layoutControlGroup20.Size = new System.Drawing.Size(1367, 420);
            this.layoutControlItem37.Control = this.syncPropertiesPropertyGridControl;
            resources.ApplyResources(this.layoutControlItem37, "layoutControlItem37");
            this.layoutControlItem37.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem37.Name = "layoutControlItem37";
            this.layoutControlItem37.Size = new System.Drawing.Size(1006, 355);
            this.layoutControlItem37.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem37.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem37.TextVisible = false;
            this.layoutControlItem44.Control = this.SyncPropertiesPropertyDescriptionControl;
            resources.ApplyResources(this.layoutControlItem44, "layoutControlItem44");
            this.layoutControlItem44.Location = new System.Drawing.Point(1014, 0);
            this.layoutControlItem44.Name = "layoutControlItem44";
            this.layoutControlItem44.Size = new System.Drawing.Size(315, 355);
            this.layoutControlItem44.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem44.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem44.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem44.TextToControlDistance = 0;
            this.layoutControlItem44.TextVisible = false;
            this.splitterItem6.AllowHotTrack = true;
            this.splitterItem6.Location = new System.Drawing.Point(1006, 0);
            this.splitterItem6.Name = "splitterItem6";
            this.splitterItem6.Size = new System.Drawing.Size(8, 355);
            resources.ApplyResources(this.wiceTabLayoutControlGroup, "wiceTabLayoutControlGroup");
            this.wiceTabLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.wice2LayoutControlItem,
            this.splitterItem8,
            this.layoutControlItem93});
            this.wiceTabLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.wiceTabLayoutControlGroup.Name = "wiceTabLayoutControlGroup";
            this.wiceTabLayoutControlGroup.Size = new System.Drawing.Size(1367, 677);
            this.wice2LayoutControlItem.Control = this.propertyDescriptionControl2;
            resources.ApplyResources(this.wice2LayoutControlItem, "wice2LayoutControlItem");
            this.wice2LayoutControlItem.Location = new System.Drawing.Point(0, 337);
            this.wice2LayoutControlItem.Name = "wice2LayoutControlItem";
            this.wice2LayoutControlItem.Size = new System.Drawing.Size(1367, 340);
            this.wice2LayoutControlItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.wice2LayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.wice2LayoutControlItem.TextSize = new System.Drawing.Size(270, 19);
            this.wice2LayoutControlItem.TextToControlDistance = 5;
            this.splitterItem8.AllowHotTrack = true;
            resources.ApplyResources(this.splitterItem8, "splitterItem8");
            this.splitterItem8.Location = new System.Drawing.Point(0, 329);
            this.splitterItem8.Name = "splitterItem8";
            this.splitterItem8.Size = new System.Drawing.Size(1367, 8);
            this.layoutControlItem93.Control = this.wicePropertyGridControl;
            resources.ApplyResources(this.layoutControlItem93, "layoutControlItem93");
            this.layoutControlItem93.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem93.Name = "layoutControlItem93";
            this.layoutControlItem93.Size = new System.Drawing.Size(1367, 329);
            this.layoutControlItem93.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem93.TextSize = new System.Drawing.Size(145, 19);
            resources.ApplyResources(this.wice2TabLayoutControlGroup, "wice2TabLayoutControlGroup");
            this.wice2TabLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem92,
            this.layoutControlItem94,
            this.splitterItem10});
            this.wice2TabLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.wice2TabLayoutControlGroup.Name = "wice2TabLayoutControlGroup";
            this.wice2TabLayoutControlGroup.Size = new System.Drawing.Size(1367, 677);
            this.layoutControlItem92.Control = this.wice2PropertyGridControl;
            resources.ApplyResources(this.layoutControlItem92, "layoutControlItem92");
            this.layoutControlItem92.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem92.Name = "layoutControlItem92";
            this.layoutControlItem92.Size = new System.Drawing.Size(1367, 329);
            this.layoutControlItem92.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem92.TextSize = new System.Drawing.Size(145, 19);
            this.layoutControlItem94.Control = this.propertyDescriptionControl3;
            this.layoutControlItem94.Location = new System.Drawing.Point(0, 337);
            this.layoutControlItem94.Name = "layoutControlItem94";
            this.layoutControlItem94.Size = new System.Drawing.Size(1367, 340);
            resources.ApplyResources(this.layoutControlItem94, "layoutControlItem94");
            this.layoutControlItem94.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem94.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem94.TextSize = new System.Drawing.Size(270, 19);
            this.layoutControlItem94.TextToControlDistance = 5;
            this.splitterItem10.AllowHotTrack = true;
            this.splitterItem10.Location = new System.Drawing.Point(0, 329);
            this.splitterItem10.Name = "splitterItem10";
            this.splitterItem10.Size = new System.Drawing.Size(1367, 8);
            this.textSubstitutionsLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.textSubstitutionsGridLayoutControlItem,
            this.layoutControlItem113,
            this.decrypedTextSubstitutionsGridLayoutControlItem,
            this.splitterItem1});
            this.textSubstitutionsLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.textSubstitutionsLayoutControlGroup.Name = "textSubstitutionsLayoutControlGroup";
            this.textSubstitutionsLayoutControlGroup.Size = new System.Drawing.Size(1367, 677);
            resources.ApplyResources(this.textSubstitutionsLayoutControlGroup, "textSubstitutionsLayoutControlGroup");
            this.textSubstitutionsGridLayoutControlItem.Control = this.textSubstitutionsGridControl;
            this.textSubstitutionsGridLayoutControlItem.Location = new System.Drawing.Point(0, 44);
            this.textSubstitutionsGridLayoutControlItem.Name = "textSubstitutionsGridLayoutControlItem";
            this.textSubstitutionsGridLayoutControlItem.Size = new System.Drawing.Size(1367, 307);
            resources.ApplyResources(this.textSubstitutionsGridLayoutControlItem, "textSubstitutionsGridLayoutControlItem");
            this.textSubstitutionsGridLayoutControlItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.textSubstitutionsGridLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.textSubstitutionsGridLayoutControlItem.TextSize = new System.Drawing.Size(125, 19);
            this.textSubstitutionsGridLayoutControlItem.TextToControlDistance = 5;
            this.layoutControlItem113.Control = this.labelControl3;
            this.layoutControlItem113.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem113.Name = "layoutControlItem113";
            this.layoutControlItem113.Size = new System.Drawing.Size(1367, 44);
            this.layoutControlItem113.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem113.TextVisible = false;
            this.decrypedTextSubstitutionsGridLayoutControlItem.Control = this.decrypedTextSubstitutionsGridControl;
            this.decrypedTextSubstitutionsGridLayoutControlItem.Location = new System.Drawing.Point(0, 359);
            this.decrypedTextSubstitutionsGridLayoutControlItem.Name = "decrypedTextSubstitutionsGridLayoutControlItem";
            this.decrypedTextSubstitutionsGridLayoutControlItem.Size = new System.Drawing.Size(1367, 318);
            resources.ApplyResources(this.decrypedTextSubstitutionsGridLayoutControlItem, "decrypedTextSubstitutionsGridLayoutControlItem");
            this.decrypedTextSubstitutionsGridLayoutControlItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.decrypedTextSubstitutionsGridLayoutControlItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.decrypedTextSubstitutionsGridLayoutControlItem.TextSize = new System.Drawing.Size(383, 19);
            this.decrypedTextSubstitutionsGridLayoutControlItem.TextToControlDistance = 5;
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.Location = new System.Drawing.Point(0, 351);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(1367, 8);
            resources.ApplyResources(this.otherOptionsLayoutGroup, "otherOptionsLayoutGroup");
            this.otherOptionsLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem2,
            this.layoutControlGroup9,
            this.layoutControlGroup24,
            this.layoutControlGroup27,
            this.layoutControlGroup25});
            this.otherOptionsLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.otherOptionsLayoutGroup.Name = "otherOptionsLayoutGroup";
            this.otherOptionsLayoutGroup.Size = new System.Drawing.Size(1367, 677);
            this.emptySpaceItem2.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 482);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(1367, 195);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.layoutControlGroup9, "layoutControlGroup9");
            this.layoutControlGroup9.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem72,
            this.layoutControlItem123,
            this.simpleSeparator5,
            this.layoutControlItem10,
            this.simpleSeparator6});
            this.layoutControlGroup9.Location = new System.Drawing.Point(0, 324);
            this.layoutControlGroup9.Name = "layoutControlGroup9";
            this.layoutControlGroup9.Size = new System.Drawing.Size(1367, 158);
            this.layoutControlItem72.Control = this.checkEdit2;
            this.layoutControlItem72.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem72.Name = "layoutControlItem72";
            this.layoutControlItem72.Size = new System.Drawing.Size(1329, 29);
            resources.ApplyResources(this.layoutControlItem72, "layoutControlItem72");
            this.layoutControlItem72.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem72.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem72.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem72.TextToControlDistance = 0;
            this.layoutControlItem72.TextVisible = false;
            this.layoutControlItem123.Control = this.checkEdit4;
            this.layoutControlItem123.Location = new System.Drawing.Point(0, 32);
            this.layoutControlItem123.Name = "layoutControlItem123";
            this.layoutControlItem123.Size = new System.Drawing.Size(1329, 29);
            this.layoutControlItem123.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem123.TextVisible = false;
            this.simpleSeparator5.AllowHotTrack = false;
            this.simpleSeparator5.Location = new System.Drawing.Point(0, 29);
            this.simpleSeparator5.Name = "simpleSeparator5";
            this.simpleSeparator5.Size = new System.Drawing.Size(1329, 3);
            this.layoutControlItem10.Control = this.checkEdit5;
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 64);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(1329, 29);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            this.simpleSeparator6.AllowHotTrack = false;
            this.simpleSeparator6.Location = new System.Drawing.Point(0, 61);
            this.simpleSeparator6.Name = "simpleSeparator6";
            this.simpleSeparator6.Size = new System.Drawing.Size(1329, 3);
            resources.ApplyResources(this.layoutControlGroup24, "layoutControlGroup24");
            this.layoutControlGroup24.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem11,
            this.layoutControlItem54});
            this.layoutControlGroup24.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup24.Name = "layoutControlGroup24";
            this.layoutControlGroup24.Size = new System.Drawing.Size(1367, 97);
            this.layoutControlItem11.Control = this.passwordTextEdit;
            resources.ApplyResources(this.layoutControlItem11, "layoutControlItem11");
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(664, 32);
            this.layoutControlItem11.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(67, 19);
            this.layoutControlItem11.TextToControlDistance = 5;
            this.layoutControlItem54.Control = this.showPwCheckEdit;
            resources.ApplyResources(this.layoutControlItem54, "layoutControlItem54");
            this.layoutControlItem54.Location = new System.Drawing.Point(664, 0);
            this.layoutControlItem54.Name = "layoutControlItem54";
            this.layoutControlItem54.Size = new System.Drawing.Size(665, 32);
            this.layoutControlItem54.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem54.TextVisible = false;
            this.layoutControlGroup27.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem55});
            this.layoutControlGroup27.Location = new System.Drawing.Point(0, 221);
            this.layoutControlGroup27.Name = "layoutControlGroup27";
            this.layoutControlGroup27.Size = new System.Drawing.Size(1367, 103);
            resources.ApplyResources(this.layoutControlGroup27, "layoutControlGroup27");
            this.layoutControlItem55.Control = this.contactLinkButton;
            resources.ApplyResources(this.layoutControlItem55, "layoutControlItem55");
            this.layoutControlItem55.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem55.Name = "layoutControlItem55";
            this.layoutControlItem55.Size = new System.Drawing.Size(1329, 38);
            this.layoutControlItem55.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem55.TextVisible = false;
            resources.ApplyResources(this.layoutControlGroup25, "layoutControlGroup25");
            this.layoutControlGroup25.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem126,
            this.simpleSeparator7});
            this.layoutControlGroup25.Location = new System.Drawing.Point(0, 97);
            this.layoutControlGroup25.Name = "layoutControlGroup25";
            this.layoutControlGroup25.Size = new System.Drawing.Size(1367, 124);
            this.layoutControlItem126.Control = this.textEdit2;
            resources.ApplyResources(this.layoutControlItem126, "layoutControlItem126");
            this.layoutControlItem126.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem126.Name = "layoutControlItem126";
            this.layoutControlItem126.Size = new System.Drawing.Size(1329, 56);
            this.layoutControlItem126.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem126.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem126.TextSize = new System.Drawing.Size(452, 19);
            this.layoutControlItem126.TextToControlDistance = 5;
            this.simpleSeparator7.AllowHotTrack = false;
            this.simpleSeparator7.Location = new System.Drawing.Point(0, 56);
            this.simpleSeparator7.Name = "simpleSeparator7";
            this.simpleSeparator7.Size = new System.Drawing.Size(1329, 3);
            this.dynamicProfileWizardPage.Controls.Add(this.layoutControl10);
            this.helpProvider1.SetHelpKeyword(this.dynamicProfileWizardPage, resources.GetString("dynamicProfileWizardPage.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.dynamicProfileWizardPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("dynamicProfileWizardPage.HelpNavigator"))));
            resources.ApplyResources(this.dynamicProfileWizardPage, "dynamicProfileWizardPage");
            this.dynamicProfileWizardPage.Name = "dynamicProfileWizardPage";
            this.helpProvider1.SetShowHelp(this.dynamicProfileWizardPage, ((bool)(resources.GetObject("dynamicProfileWizardPage.ShowHelp"))));
            this.layoutControl10.Controls.Add(this.labelControl5);
            this.layoutControl10.Controls.Add(this.refreshDynDateColumnsButton);
            this.layoutControl10.Controls.Add(this.dynProfilePropertyDescriptionControl1);
            this.layoutControl10.Controls.Add(this.dynProfileDbDropDownButton);
            this.layoutControl10.Controls.Add(this.showDynamicFieldsButton);
            this.layoutControl10.Controls.Add(this.dynamicProfilePropertyGridControl);
            this.layoutControl10.Controls.Add(this.removeMgtDataItemButton);
            this.layoutControl10.Controls.Add(this.addMgtDataItemButton);
            this.layoutControl10.Controls.Add(this.editMgtDynFieldNamesButton);
            this.layoutControl10.Controls.Add(this.saveControlTableButton);
            this.layoutControl10.Controls.Add(this.controlTableGridControl);
            resources.ApplyResources(this.layoutControl10, "layoutControl10");
            this.layoutControl10.Name = "layoutControl10";
            this.layoutControl10.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2327, 604, 1103, 954);
            this.layoutControl10.Root = this.layoutControlGroup14;
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.StyleController = this.layoutControl10;
            this.refreshDynDateColumnsButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("refreshDynDateColumnsButton.ImageOptions.Image")));
            this.refreshDynDateColumnsButton.ImageOptions.ImageIndex = 30;
            this.refreshDynDateColumnsButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.refreshDynDateColumnsButton, "refreshDynDateColumnsButton");
            this.refreshDynDateColumnsButton.Name = "refreshDynDateColumnsButton";
            this.refreshDynDateColumnsButton.StyleController = this.layoutControl10;
            this.refreshDynDateColumnsButton.Click += new System.EventHandler(this.refreshDynDateColumnsButton_Click);
            resources.ApplyResources(this.dynProfilePropertyDescriptionControl1, "dynProfilePropertyDescriptionControl1");
            this.dynProfilePropertyDescriptionControl1.Name = "dynProfilePropertyDescriptionControl1";
            this.dynProfilePropertyDescriptionControl1.PropertyGrid = this.dynamicProfilePropertyGridControl;
            this.dynProfilePropertyDescriptionControl1.TabStop = false;
            this.dynamicProfilePropertyGridControl.AutoGenerateRows = false;
            this.dynamicProfilePropertyGridControl.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.dynamicProfilePropertyGridControl.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.repositoryItemCheckEdit3)});
            resources.ApplyResources(this.dynamicProfilePropertyGridControl, "dynamicProfilePropertyGridControl");
            this.dynamicProfilePropertyGridControl.Name = "dynamicProfilePropertyGridControl";
            this.dynamicProfilePropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.dynamicProfilePropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.dynProfileKeyFieldsComboBox,
            this.dynProfileIsDeactivatedCheckEdit,
            this.selectCmdCheckButtonEdit,
            this.adGroupButtonEdit,
            this.generateSubFolderCheckEdit,
            this.repositoryItemCheckEdit3});
            this.dynamicProfilePropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dynamicProfileCommonCategory,
            this.dynamicProfileParentCategoryRow,
            this.dynamicProfileChildCategoryRow,
            this.dynamicProfileContactLinkCategoryRow,
            this.dynamicProfileAdGroupCategoryRow,
            this.dynamicProfileSubFolderCategoryRow});
            resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            resources.ApplyResources(this.dynProfileKeyFieldsComboBox, "dynProfileKeyFieldsComboBox");
            this.dynProfileKeyFieldsComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dynProfileKeyFieldsComboBox.Buttons"))))});
            this.dynProfileKeyFieldsComboBox.Name = "dynProfileKeyFieldsComboBox";
            resources.ApplyResources(this.dynProfileIsDeactivatedCheckEdit, "dynProfileIsDeactivatedCheckEdit");
            this.dynProfileIsDeactivatedCheckEdit.Name = "dynProfileIsDeactivatedCheckEdit";
            resources.ApplyResources(this.selectCmdCheckButtonEdit, "selectCmdCheckButtonEdit");
            this.selectCmdCheckButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("selectCmdCheckButtonEdit.Buttons"))), resources.GetString("selectCmdCheckButtonEdit.Buttons1"), ((int)(resources.GetObject("selectCmdCheckButtonEdit.Buttons2"))), ((bool)(resources.GetObject("selectCmdCheckButtonEdit.Buttons3"))), ((bool)(resources.GetObject("selectCmdCheckButtonEdit.Buttons4"))), ((bool)(resources.GetObject("selectCmdCheckButtonEdit.Buttons5"))), selectCmdCheckButtonEdit_ImageOptions)});
            this.selectCmdCheckButtonEdit.Name = "selectCmdCheckButtonEdit";
            this.selectCmdCheckButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.selectCmdCheckButtonEdit_ButtonClick);
            resources.ApplyResources(this.adGroupButtonEdit, "adGroupButtonEdit");
            this.adGroupButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("adGroupButtonEdit.Buttons"))), resources.GetString("adGroupButtonEdit.Buttons1"), ((int)(resources.GetObject("adGroupButtonEdit.Buttons2"))), ((bool)(resources.GetObject("adGroupButtonEdit.Buttons3"))), ((bool)(resources.GetObject("adGroupButtonEdit.Buttons4"))), ((bool)(resources.GetObject("adGroupButtonEdit.Buttons5"))), adGroupButtonEdit_ImageOptions)});
            this.adGroupButtonEdit.Name = "adGroupButtonEdit";
            this.adGroupButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.adGroupButtonEdit_ButtonClick);
            resources.ApplyResources(this.generateSubFolderCheckEdit, "generateSubFolderCheckEdit");
            this.generateSubFolderCheckEdit.Name = "generateSubFolderCheckEdit";
            this.dynamicProfileCommonCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dynamicProfileTypeRow});
            this.dynamicProfileCommonCategory.Name = "dynamicProfileCommonCategory";
            this.dynamicProfileCommonCategory.Properties.Caption = resources.GetString("dynamicProfileCommonCategory.Properties.Caption");
            resources.ApplyResources(this.dynamicProfileTypeRow, "dynamicProfileTypeRow");
            this.dynamicProfileTypeRow.Name = "dynamicProfileTypeRow";
            this.dynamicProfileTypeRow.Properties.Caption = resources.GetString("dynamicProfileTypeRow.Properties.Caption");
            this.dynamicProfileTypeRow.Properties.FieldName = "Type";
            this.dynamicProfileParentCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dynamicProfileControlTableTypeRow,
            this.dynamicProfileDatabaseConnectionDisplaytextRow,
            this.dyncamicProfileSelectCommandRow,
            this.dynamicProfileKeyFieldRow});
            resources.ApplyResources(this.dynamicProfileParentCategoryRow, "dynamicProfileParentCategoryRow");
            this.dynamicProfileParentCategoryRow.Name = "dynamicProfileParentCategoryRow";
            this.dynamicProfileParentCategoryRow.Properties.Caption = resources.GetString("dynamicProfileParentCategoryRow.Properties.Caption");
            resources.ApplyResources(this.dynamicProfileControlTableTypeRow, "dynamicProfileControlTableTypeRow");
            this.dynamicProfileControlTableTypeRow.Name = "dynamicProfileControlTableTypeRow";
            this.dynamicProfileControlTableTypeRow.Properties.Caption = resources.GetString("dynamicProfileControlTableTypeRow.Properties.Caption");
            this.dynamicProfileControlTableTypeRow.Properties.FieldName = "ControlTableType";
            resources.ApplyResources(this.dynamicProfileDatabaseConnectionDisplaytextRow, "dynamicProfileDatabaseConnectionDisplaytextRow");
            this.dynamicProfileDatabaseConnectionDisplaytextRow.Name = "dynamicProfileDatabaseConnectionDisplaytextRow";
            this.dynamicProfileDatabaseConnectionDisplaytextRow.Properties.Caption = resources.GetString("dynamicProfileDatabaseConnectionDisplaytextRow.Properties.Caption");
            this.dynamicProfileDatabaseConnectionDisplaytextRow.Properties.FieldName = "DatabaseConnectionDisplaytext";
            this.dyncamicProfileSelectCommandRow.Name = "dyncamicProfileSelectCommandRow";
            this.dyncamicProfileSelectCommandRow.Properties.Caption = resources.GetString("dyncamicProfileSelectCommandRow.Properties.Caption");
            this.dyncamicProfileSelectCommandRow.Properties.FieldName = "SelectCommand";
            this.dyncamicProfileSelectCommandRow.Properties.RowEdit = this.selectCmdCheckButtonEdit;
            this.dynamicProfileKeyFieldRow.Name = "dynamicProfileKeyFieldRow";
            this.dynamicProfileKeyFieldRow.Properties.Caption = resources.GetString("dynamicProfileKeyFieldRow.Properties.Caption");
            this.dynamicProfileKeyFieldRow.Properties.FieldName = "KeyField";
            this.dynamicProfileKeyFieldRow.Properties.RowEdit = this.dynProfileKeyFieldsComboBox;
            this.dynamicProfileChildCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dynamicProfileKeyValueRow,
            this.dynamicProfileParentUidRow,
            this.multiDataSourceItemKeyRow,
            this.isDeactivatedRow});
            this.dynamicProfileChildCategoryRow.Name = "dynamicProfileChildCategoryRow";
            this.dynamicProfileChildCategoryRow.Properties.Caption = resources.GetString("dynamicProfileChildCategoryRow.Properties.Caption");
            resources.ApplyResources(this.dynamicProfileChildCategoryRow, "dynamicProfileChildCategoryRow");
            resources.ApplyResources(this.dynamicProfileKeyValueRow, "dynamicProfileKeyValueRow");
            this.dynamicProfileKeyValueRow.Name = "dynamicProfileKeyValueRow";
            this.dynamicProfileKeyValueRow.Properties.Caption = resources.GetString("dynamicProfileKeyValueRow.Properties.Caption");
            this.dynamicProfileKeyValueRow.Properties.FieldName = "KeyValue";
            resources.ApplyResources(this.dynamicProfileParentUidRow, "dynamicProfileParentUidRow");
            this.dynamicProfileParentUidRow.Name = "dynamicProfileParentUidRow";
            this.dynamicProfileParentUidRow.Properties.Caption = resources.GetString("dynamicProfileParentUidRow.Properties.Caption");
            this.dynamicProfileParentUidRow.Properties.FieldName = "ParentUid";
            resources.ApplyResources(this.multiDataSourceItemKeyRow, "multiDataSourceItemKeyRow");
            this.multiDataSourceItemKeyRow.Name = "multiDataSourceItemKeyRow";
            this.multiDataSourceItemKeyRow.Properties.Caption = resources.GetString("multiDataSourceItemKeyRow.Properties.Caption");
            this.multiDataSourceItemKeyRow.Properties.FieldName = "MultiDataSourceItemKey";
            resources.ApplyResources(this.isDeactivatedRow, "isDeactivatedRow");
            this.isDeactivatedRow.Name = "isDeactivatedRow";
            this.isDeactivatedRow.Properties.Caption = resources.GetString("isDeactivatedRow.Properties.Caption");
            this.isDeactivatedRow.Properties.FieldName = "IsDeactivated";
            this.isDeactivatedRow.Properties.RowEdit = this.dynProfileIsDeactivatedCheckEdit;
            this.dynamicProfileContactLinkCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dynamicProfileContactLinkKeyFieldRow,
            this.dynamicProfileContactLinkValueRow});
            this.dynamicProfileContactLinkCategoryRow.Name = "dynamicProfileContactLinkCategoryRow";
            this.dynamicProfileContactLinkCategoryRow.Properties.Caption = resources.GetString("dynamicProfileContactLinkCategoryRow.Properties.Caption");
            resources.ApplyResources(this.dynamicProfileContactLinkCategoryRow, "dynamicProfileContactLinkCategoryRow");
            this.dynamicProfileContactLinkKeyFieldRow.Name = "dynamicProfileContactLinkKeyFieldRow";
            this.dynamicProfileContactLinkKeyFieldRow.Properties.Caption = resources.GetString("dynamicProfileContactLinkKeyFieldRow.Properties.Caption");
            this.dynamicProfileContactLinkKeyFieldRow.Properties.FieldName = "ContactLinkKeyField";
            this.dynamicProfileContactLinkKeyFieldRow.Properties.RowEdit = this.dynProfileKeyFieldsComboBox;
            resources.ApplyResources(this.dynamicProfileContactLinkValueRow, "dynamicProfileContactLinkValueRow");
            this.dynamicProfileContactLinkValueRow.Name = "dynamicProfileContactLinkValueRow";
            this.dynamicProfileContactLinkValueRow.Properties.Caption = resources.GetString("dynamicProfileContactLinkValueRow.Properties.Caption");
            this.dynamicProfileContactLinkValueRow.Properties.FieldName = "ContactLinkValue";
            this.dynamicProfileAdGroupCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dynamicProfileAdGroupNameRow,
            this.dynamicProfileAdUseOnlyConfiguredPropertiesRow,
            this.dynamicProfileAdPropertyNamesRow});
            this.dynamicProfileAdGroupCategoryRow.Name = "dynamicProfileAdGroupCategoryRow";
            this.dynamicProfileAdGroupCategoryRow.Properties.Caption = resources.GetString("dynamicProfileAdGroupCategoryRow.Properties.Caption");
            resources.ApplyResources(this.dynamicProfileAdGroupCategoryRow, "dynamicProfileAdGroupCategoryRow");
            this.dynamicProfileAdGroupNameRow.Name = "dynamicProfileAdGroupNameRow";
            this.dynamicProfileAdGroupNameRow.Properties.Caption = resources.GetString("dynamicProfileAdGroupNameRow.Properties.Caption");
            this.dynamicProfileAdGroupNameRow.Properties.FieldName = "AdGroupName";
            this.dynamicProfileAdGroupNameRow.Properties.RowEdit = this.adGroupButtonEdit;
            this.dynamicProfileAdUseOnlyConfiguredPropertiesRow.Name = "dynamicProfileAdUseOnlyConfiguredPropertiesRow";
            this.dynamicProfileAdUseOnlyConfiguredPropertiesRow.Properties.Caption = resources.GetString("dynamicProfileAdUseOnlyConfiguredPropertiesRow.Properties.Caption");
            this.dynamicProfileAdUseOnlyConfiguredPropertiesRow.Properties.FieldName = "AdUseOnlyConfiguredProperties";
            this.dynamicProfileAdPropertyNamesRow.Name = "dynamicProfileAdPropertyNamesRow";
            this.dynamicProfileAdPropertyNamesRow.Properties.Caption = resources.GetString("dynamicProfileAdPropertyNamesRow.Properties.Caption");
            this.dynamicProfileAdPropertyNamesRow.Properties.FieldName = "AdPropertyNames";
            this.dynamicProfileSubFolderCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dynamicProfileGenerateSubFolderProfilesRow,
            this.dynamicProfileSubFolderFilterPatternRow,
            this.dynamicProfileOutlookFolderNameRow,
            this.dynamicProfileOutlookFolderIdRow,
            this.dynamicProfileOutlookParentFolderIdRow});
            this.dynamicProfileSubFolderCategoryRow.Name = "dynamicProfileSubFolderCategoryRow";
            this.dynamicProfileSubFolderCategoryRow.Properties.Caption = resources.GetString("dynamicProfileSubFolderCategoryRow.Properties.Caption");
            resources.ApplyResources(this.dynamicProfileSubFolderCategoryRow, "dynamicProfileSubFolderCategoryRow");
            this.dynamicProfileGenerateSubFolderProfilesRow.IsChildRowsLoaded = true;
            this.dynamicProfileGenerateSubFolderProfilesRow.Name = "dynamicProfileGenerateSubFolderProfilesRow";
            this.dynamicProfileGenerateSubFolderProfilesRow.Properties.Caption = resources.GetString("dynamicProfileGenerateSubFolderProfilesRow.Properties.Caption");
            this.dynamicProfileGenerateSubFolderProfilesRow.Properties.FieldName = "GenerateSubFolderProfiles";
            this.dynamicProfileGenerateSubFolderProfilesRow.Properties.ReadOnly = false;
            this.dynamicProfileGenerateSubFolderProfilesRow.Properties.RowEdit = this.generateSubFolderCheckEdit;
            this.dynamicProfileSubFolderFilterPatternRow.Name = "dynamicProfileSubFolderFilterPatternRow";
            this.dynamicProfileSubFolderFilterPatternRow.Properties.Caption = resources.GetString("dynamicProfileSubFolderFilterPatternRow.Properties.Caption");
            this.dynamicProfileSubFolderFilterPatternRow.Properties.FieldName = "SubFolderFilterPattern";
            resources.ApplyResources(this.dynamicProfileOutlookFolderNameRow, "dynamicProfileOutlookFolderNameRow");
            this.dynamicProfileOutlookFolderNameRow.Name = "dynamicProfileOutlookFolderNameRow";
            this.dynamicProfileOutlookFolderNameRow.Properties.Caption = resources.GetString("dynamicProfileOutlookFolderNameRow.Properties.Caption");
            this.dynamicProfileOutlookFolderNameRow.Properties.FieldName = "OutlookFolderDisplayName";
            this.dynamicProfileOutlookFolderIdRow.Name = "dynamicProfileOutlookFolderIdRow";
            this.dynamicProfileOutlookFolderIdRow.Properties.Caption = resources.GetString("dynamicProfileOutlookFolderIdRow.Properties.Caption");
            this.dynamicProfileOutlookFolderIdRow.Properties.FieldName = "OutlookFolderId";
            this.dynamicProfileOutlookParentFolderIdRow.Name = "dynamicProfileOutlookParentFolderIdRow";
            this.dynamicProfileOutlookParentFolderIdRow.Properties.Caption = resources.GetString("dynamicProfileOutlookParentFolderIdRow.Properties.Caption");
            this.dynamicProfileOutlookParentFolderIdRow.Properties.FieldName = "OutlookParentFolderId";
            // dynProfileDbDropDownButton
            this.dynProfileDbDropDownButton.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.dynProfileDbDropDownButton.DropDownControl = this.dynProfileDbPopupMenu;
            this.helpProvider1.SetHelpString(this.dynProfileDbDropDownButton, resources.GetString("dynProfileDbDropDownButton.HelpString"));
            this.dynProfileDbDropDownButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("dynProfileDbDropDownButton.ImageOptions.Image")));
            this.dynProfileDbDropDownButton.ImageOptions.ImageIndex = 4;
            this.dynProfileDbDropDownButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.dynProfileDbDropDownButton, "dynProfileDbDropDownButton");
            this.dynProfileDbDropDownButton.MenuManager = this.barManager1;
            this.dynProfileDbDropDownButton.Name = "dynProfileDbDropDownButton";
            this.helpProvider1.SetShowHelp(this.dynProfileDbDropDownButton, ((bool)(resources.GetObject("dynProfileDbDropDownButton.ShowHelp"))));
            this.dynProfileDbDropDownButton.StyleController = this.layoutControl10;
            this.dynProfileDbPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.dynProfileMgtDbBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.dynProfileSharedMgtDbBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.dynProfileDbBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.dynProfileMultiDbBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.dynProfileAdGroupBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.dynProfileDeleteBindingBarButtonItem, true)});
            this.dynProfileDbPopupMenu.Manager = this.barManager1;
            this.dynProfileDbPopupMenu.Name = "dynProfileDbPopupMenu";
            this.showDynamicFieldsButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("showDynamicFieldsButton.ImageOptions.Image")));
            this.showDynamicFieldsButton.ImageOptions.ImageIndex = 5;
            this.showDynamicFieldsButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.showDynamicFieldsButton, "showDynamicFieldsButton");
            this.showDynamicFieldsButton.Name = "showDynamicFieldsButton";
            this.showDynamicFieldsButton.StyleController = this.layoutControl10;
            this.showDynamicFieldsButton.Click += new System.EventHandler(this.showDynamicFieldsButton_Click);
            this.removeMgtDataItemButton.ImageOptions.ImageIndex = 33;
            this.removeMgtDataItemButton.ImageOptions.ImageList = this.imageCollection2;
            resources.ApplyResources(this.removeMgtDataItemButton, "removeMgtDataItemButton");
            this.removeMgtDataItemButton.Name = "removeMgtDataItemButton";
            this.removeMgtDataItemButton.StyleController = this.layoutControl10;
            this.removeMgtDataItemButton.Click += new System.EventHandler(this.removeMgtDataItemButton_Click);
            this.addMgtDataItemButton.ImageOptions.ImageIndex = 32;
            this.addMgtDataItemButton.ImageOptions.ImageList = this.imageCollection2;
            resources.ApplyResources(this.addMgtDataItemButton, "addMgtDataItemButton");
            this.addMgtDataItemButton.Name = "addMgtDataItemButton";
            this.addMgtDataItemButton.StyleController = this.layoutControl10;
            this.addMgtDataItemButton.Click += new System.EventHandler(this.addMgtDataItemButton_Click);
            this.editMgtDynFieldNamesButton.ImageOptions.ImageIndex = 25;
            this.editMgtDynFieldNamesButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.editMgtDynFieldNamesButton, "editMgtDynFieldNamesButton");
            this.editMgtDynFieldNamesButton.Name = "editMgtDynFieldNamesButton";
            this.editMgtDynFieldNamesButton.StyleController = this.layoutControl10;
            this.editMgtDynFieldNamesButton.Click += new System.EventHandler(this.editMgtDynFieldNamesButton_Click);
            this.saveControlTableButton.ImageOptions.ImageIndex = 3;
            this.saveControlTableButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.saveControlTableButton, "saveControlTableButton");
            this.saveControlTableButton.Name = "saveControlTableButton";
            this.saveControlTableButton.StyleController = this.layoutControl10;
            this.saveControlTableButton.Click += new System.EventHandler(this.saveControlTableButton_Click);
            this.controlTableGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.controlTableGridControl.DataSource = this.controlItemBindingSource;
            this.controlTableGridControl.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("controlTableGridControl.EmbeddedNavigator.Margin")));
            resources.ApplyResources(this.controlTableGridControl, "controlTableGridControl");
            this.controlTableGridControl.MainView = this.controlTableGridView;
            this.controlTableGridControl.Name = "controlTableGridControl";
            this.controlTableGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.pwTextEdit});
            this.controlTableGridControl.UseEmbeddedNavigator = true;
            this.controlTableGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.controlTableGridView});
            this.controlItemBindingSource.DataSource = typeof(ControlItem);
            this.controlTableGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colProperty1,
            this.colProperty10,
            this.colProperty2,
            this.colProperty3,
            this.colProperty4,
            this.colProperty5,
            this.colProperty6,
            this.colProperty7,
            this.colProperty8,
            this.colProperty9,
            this.colKeyProperty,
            this.colPassword1,
            this.colPassword2});
            this.controlTableGridView.GridControl = this.controlTableGridControl;
            this.controlTableGridView.Name = "controlTableGridView";
            this.controlTableGridView.OptionsView.ColumnAutoWidth = false;
            this.controlTableGridView.OptionsView.ShowGroupPanel = false;
            this.colProperty1.FieldName = "Property1";
            this.colProperty1.Name = "colProperty1";
            resources.ApplyResources(this.colProperty1, "colProperty1");
            this.colProperty10.FieldName = "Property10";
        }
    }
}
