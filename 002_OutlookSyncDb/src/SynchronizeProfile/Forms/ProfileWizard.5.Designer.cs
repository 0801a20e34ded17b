namespace OutlookSyncDb.SynchronizeProfile.Forms {
    partial class ProfileWizard {
        private void InitializeComponentPart6() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileWizard));
            this.webServiceInitPropertyGridControl.Name = "webServiceInitPropertyGridControl";
            this.webServiceInitPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.webServiceInitPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.dbWebServiceInitMemoExEdit,
            this.dbWebServiceInitHttpMethodComboBox,
            this.dbWebServiceInitPasswordTextEdit});
            this.webServiceInitPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbWebServiceInitConnectionCategory});
            this.webServiceInitPropertyGridControl.Enter += new System.EventHandler(this.dbConnectionPropertyGridControl_Enter);
            // 
            // dbWebServiceInitMemoExEdit
            // 
            resources.ApplyResources(this.dbWebServiceInitMemoExEdit, "dbWebServiceInitMemoExEdit");
            this.dbWebServiceInitMemoExEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dbWebServiceInitMemoExEdit.Buttons"))))});
            this.dbWebServiceInitMemoExEdit.Name = "dbWebServiceInitMemoExEdit";
            // 
            // dbWebServiceInitHttpMethodComboBox
            // 
            resources.ApplyResources(this.dbWebServiceInitHttpMethodComboBox, "dbWebServiceInitHttpMethodComboBox");
            this.dbWebServiceInitHttpMethodComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dbWebServiceInitHttpMethodComboBox.Buttons"))))});
            this.dbWebServiceInitHttpMethodComboBox.Items.AddRange(new object[] {
            resources.GetString("dbWebServiceInitHttpMethodComboBox.Items"),
            resources.GetString("dbWebServiceInitHttpMethodComboBox.Items1"),
            resources.GetString("dbWebServiceInitHttpMethodComboBox.Items2"),
            resources.GetString("dbWebServiceInitHttpMethodComboBox.Items3")});
            this.dbWebServiceInitHttpMethodComboBox.Name = "dbWebServiceInitHttpMethodComboBox";
            // 
            // dbWebServiceInitPasswordTextEdit
            // 
            resources.ApplyResources(this.dbWebServiceInitPasswordTextEdit, "dbWebServiceInitPasswordTextEdit");
            this.dbWebServiceInitPasswordTextEdit.Name = "dbWebServiceInitPasswordTextEdit";
            this.dbWebServiceInitPasswordTextEdit.PasswordChar = '*';
            // 
            // dbWebServiceInitConnectionCategory
            // 
            this.dbWebServiceInitConnectionCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbWebServiceInitUrlRow,
            this.dbWebServiceInitHttpMethodRow,
            this.dbWebServiceInitQueryStringRow,
            this.dbWebServiceInitHeadersRow,
            this.dbWebServiceInitBodyRow});
            this.dbWebServiceInitConnectionCategory.Name = "dbWebServiceInitConnectionCategory";
            this.dbWebServiceInitConnectionCategory.Properties.Caption = resources.GetString("dbWebServiceInitConnectionCategory.Properties.Caption");
            // 
            // dbWebServiceInitUrlRow
            // 
            this.dbWebServiceInitUrlRow.Name = "dbWebServiceInitUrlRow";
            this.dbWebServiceInitUrlRow.Properties.Caption = resources.GetString("dbWebServiceInitUrlRow.Properties.Caption");
            this.dbWebServiceInitUrlRow.Properties.FieldName = "Url";
            // 
            // dbWebServiceInitHttpMethodRow
            // 
            this.dbWebServiceInitHttpMethodRow.Name = "dbWebServiceInitHttpMethodRow";
            this.dbWebServiceInitHttpMethodRow.Properties.Caption = resources.GetString("dbWebServiceInitHttpMethodRow.Properties.Caption");
            this.dbWebServiceInitHttpMethodRow.Properties.FieldName = "HttpMethod";
            this.dbWebServiceInitHttpMethodRow.Properties.RowEdit = this.dbWebServiceInitHttpMethodComboBox;
            // 
            // dbWebServiceInitQueryStringRow
            // 
            this.dbWebServiceInitQueryStringRow.Name = "dbWebServiceInitQueryStringRow";
            this.dbWebServiceInitQueryStringRow.Properties.Caption = resources.GetString("dbWebServiceInitQueryStringRow.Properties.Caption");
            this.dbWebServiceInitQueryStringRow.Properties.FieldName = "QueryString";
            // 
            // dbWebServiceInitHeadersRow
            // 
            this.dbWebServiceInitHeadersRow.Name = "dbWebServiceInitHeadersRow";
            this.dbWebServiceInitHeadersRow.Properties.Caption = resources.GetString("dbWebServiceInitHeadersRow.Properties.Caption");
            this.dbWebServiceInitHeadersRow.Properties.FieldName = "Headers";
            // 
            // dbWebServiceInitBodyRow
            // 
            this.dbWebServiceInitBodyRow.Name = "dbWebServiceInitBodyRow";
            this.dbWebServiceInitBodyRow.Properties.Caption = resources.GetString("dbWebServiceInitBodyRow.Properties.Caption");
            this.dbWebServiceInitBodyRow.Properties.FieldName = "Body";
            this.dbWebServiceInitBodyRow.Properties.RowEdit = this.dbWebServiceInitMemoExEdit;
            // 
            // layoutControlGroup4
            // 
            resources.ApplyResources(this.layoutControlGroup4, "layoutControlGroup4");
            this.layoutControlGroup4.GroupBordersVisible = false;
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup2,
            this.layoutControlItem15,
            this.layoutControlItem71,
            this.layoutControlItem19,
            this.splitterItem4});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup4.Name = "Root";
            this.layoutControlGroup4.Size = new System.Drawing.Size(1406, 773);
            this.layoutControlGroup4.TextVisible = false;
            // 
            // tabbedControlGroup2
            // 
            resources.ApplyResources(this.tabbedControlGroup2, "tabbedControlGroup2");
            this.tabbedControlGroup2.Location = new System.Drawing.Point(0, 44);
            this.tabbedControlGroup2.Name = "tabbedControlGroup2";
            this.tabbedControlGroup2.SelectedTabPage = this.sqlDataSourceLayoutControlGroup;
            this.tabbedControlGroup2.SelectedTabPageIndex = 0;
            this.tabbedControlGroup2.Size = new System.Drawing.Size(1087, 729);
            this.tabbedControlGroup2.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.sqlDataSourceLayoutControlGroup,
            this.dbWebServiceLayoutControlGroup});
            // 
            // sqlDataSourceLayoutControlGroup
            // 
            resources.ApplyResources(this.sqlDataSourceLayoutControlGroup, "sqlDataSourceLayoutControlGroup");
            this.sqlDataSourceLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup1,
            this.useDynDbConnectionLayoutControlItem,
            this.layoutControlItem18});
            this.sqlDataSourceLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.sqlDataSourceLayoutControlGroup.Name = "sqlDataSourceLayoutControlGroup";
            this.sqlDataSourceLayoutControlGroup.Size = new System.Drawing.Size(1048, 658);
            // 
            // tabbedControlGroup1
            // 
            resources.ApplyResources(this.tabbedControlGroup1, "tabbedControlGroup1");
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 46);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroup13;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(1048, 612);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup13,
            this.layoutControlGroup16});
            // 
            // layoutControlGroup13
            // 
            resources.ApplyResources(this.layoutControlGroup13, "layoutControlGroup13");
            this.layoutControlGroup13.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem16});
            this.layoutControlGroup13.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup13.Name = "layoutControlGroup13";
            this.layoutControlGroup13.Size = new System.Drawing.Size(1009, 541);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.tablePropertyGridControl;
            resources.ApplyResources(this.layoutControlItem16, "layoutControlItem16");
            this.layoutControlItem16.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(1009, 541);
            this.layoutControlItem16.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextVisible = false;
            // 
            // layoutControlGroup16
            // 
            resources.ApplyResources(this.layoutControlGroup16, "layoutControlGroup16");
            this.layoutControlGroup16.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem17});
            this.layoutControlGroup16.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup16.Name = "layoutControlGroup16";
            this.layoutControlGroup16.Size = new System.Drawing.Size(1009, 541);
            // 
            // layoutControlItem17
            // 
            this.layoutControlItem17.Control = this.dbConnectionPropertyGridControl;
            resources.ApplyResources(this.layoutControlItem17, "layoutControlItem17");
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(1009, 541);
            this.layoutControlItem17.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextVisible = false;
            // 
            // useDynDbConnectionLayoutControlItem
            // 
            this.useDynDbConnectionLayoutControlItem.Control = this.useDynDbConnectionCheckEdit;
            resources.ApplyResources(this.useDynDbConnectionLayoutControlItem, "useDynDbConnectionLayoutControlItem");
            this.useDynDbConnectionLayoutControlItem.Location = new System.Drawing.Point(626, 0);
            this.useDynDbConnectionLayoutControlItem.Name = "useDynDbConnectionLayoutControlItem";
            this.useDynDbConnectionLayoutControlItem.Size = new System.Drawing.Size(422, 46);
            this.useDynDbConnectionLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.useDynDbConnectionLayoutControlItem.TextVisible = false;
            // 
            // layoutControlItem18
            // 
            this.layoutControlItem18.Control = this.pickDbConnectionButton;
            resources.ApplyResources(this.layoutControlItem18, "layoutControlItem18");
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(626, 46);
            this.layoutControlItem18.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextVisible = false;
            // 
            // dbWebServiceLayoutControlGroup
            // 
            resources.ApplyResources(this.dbWebServiceLayoutControlGroup, "dbWebServiceLayoutControlGroup");
            this.dbWebServiceLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup5});
            this.dbWebServiceLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.dbWebServiceLayoutControlGroup.Name = "dbWebServiceLayoutControlGroup";
            this.dbWebServiceLayoutControlGroup.Size = new System.Drawing.Size(1048, 658);
            // 
            // tabbedControlGroup5
            // 
            resources.ApplyResources(this.tabbedControlGroup5, "tabbedControlGroup5");
            this.tabbedControlGroup5.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup5.Name = "tabbedControlGroup5";
            this.tabbedControlGroup5.SelectedTabPage = this.webServiceMainLayoutControlGroup;
            this.tabbedControlGroup5.SelectedTabPageIndex = 0;
            this.tabbedControlGroup5.Size = new System.Drawing.Size(1048, 658);
            this.tabbedControlGroup5.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.webServiceMainLayoutControlGroup,
            this.layoutControlGroup22,
            this.webServiceInitLayoutControlGroup,
            this.webServiceGetItemsLayoutControlGroup});
            // 
            // webServiceMainLayoutControlGroup
            // 
            resources.ApplyResources(this.webServiceMainLayoutControlGroup, "webServiceMainLayoutControlGroup");
            this.webServiceMainLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem56});
            this.webServiceMainLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.webServiceMainLayoutControlGroup.Name = "webServiceMainLayoutControlGroup";
            this.webServiceMainLayoutControlGroup.Size = new System.Drawing.Size(1009, 587);
            // 
            // layoutControlItem56
            // 
            this.layoutControlItem56.Control = this.webServicePropertyGridControl;
            resources.ApplyResources(this.layoutControlItem56, "layoutControlItem56");
            this.layoutControlItem56.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem56.Name = "layoutControlItem56";
            this.layoutControlItem56.Size = new System.Drawing.Size(1009, 587);
            this.layoutControlItem56.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem56.TextVisible = false;
            // 
            // layoutControlGroup22
            // 
            resources.ApplyResources(this.layoutControlGroup22, "layoutControlGroup22");
            this.layoutControlGroup22.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem77,
            this.layoutControlItem78,
            this.layoutControlItem79,
            this.layoutControlItem80,
            this.layoutControlItem89});
            this.layoutControlGroup22.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup22.Name = "layoutControlGroup22";
            this.layoutControlGroup22.Size = new System.Drawing.Size(1009, 587);
            // 
            // layoutControlItem77
            // 
            this.layoutControlItem77.Control = this.webServicePreInitPropertyGridControl;
            resources.ApplyResources(this.layoutControlItem77, "layoutControlItem77");
            this.layoutControlItem77.Location = new System.Drawing.Point(0, 101);
            this.layoutControlItem77.Name = "layoutControlItem77";
            this.layoutControlItem77.Size = new System.Drawing.Size(1009, 486);
            this.layoutControlItem77.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItem77.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem77.TextVisible = false;
            // 
            // layoutControlItem78
            // 
            this.layoutControlItem78.Control = this.showExamplePreInitRequestButton;
            resources.ApplyResources(this.layoutControlItem78, "layoutControlItem78");
            this.layoutControlItem78.Location = new System.Drawing.Point(251, 0);
            this.layoutControlItem78.Name = "layoutControlItem78";
            this.layoutControlItem78.Size = new System.Drawing.Size(253, 38);
            this.layoutControlItem78.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem78.TextVisible = false;
            // 
            // layoutControlItem79
            // 
            this.layoutControlItem79.Control = this.showPreInitResponseButton;
            resources.ApplyResources(this.layoutControlItem79, "layoutControlItem79");
            this.layoutControlItem79.Location = new System.Drawing.Point(504, 0);
            this.layoutControlItem79.Name = "layoutControlItem79";
            this.layoutControlItem79.Size = new System.Drawing.Size(505, 38);
            this.layoutControlItem79.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem79.TextVisible = false;
            // 
            // layoutControlItem80
            // 
            this.layoutControlItem80.Control = this.labelControl13;
            resources.ApplyResources(this.layoutControlItem80, "layoutControlItem80");
            this.layoutControlItem80.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem80.Name = "layoutControlItem80";
            this.layoutControlItem80.Size = new System.Drawing.Size(1009, 63);
            this.layoutControlItem80.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem80.TextVisible = false;
            // 
            // layoutControlItem89
            // 
            this.layoutControlItem89.Control = this.editPreInitBodyButton;
            resources.ApplyResources(this.layoutControlItem89, "layoutControlItem89");
            this.layoutControlItem89.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem89.Name = "layoutControlItem89";
            this.layoutControlItem89.Size = new System.Drawing.Size(251, 38);
            this.layoutControlItem89.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem89.TextVisible = false;
            // 
            // webServiceInitLayoutControlGroup
            // 
            resources.ApplyResources(this.webServiceInitLayoutControlGroup, "webServiceInitLayoutControlGroup");
            this.webServiceInitLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem59,
            this.layoutControlItem64,
            this.layoutControlItem68,
            this.layoutControlItem58,
            this.layoutControlItem90});
            this.webServiceInitLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.webServiceInitLayoutControlGroup.Name = "webServiceInitLayoutControlGroup";
            this.webServiceInitLayoutControlGroup.Size = new System.Drawing.Size(1009, 587);
            // 
            // layoutControlItem59
            // 
            this.layoutControlItem59.Control = this.webServiceInitPropertyGridControl;
            resources.ApplyResources(this.layoutControlItem59, "layoutControlItem59");
            this.layoutControlItem59.Location = new System.Drawing.Point(0, 101);
            this.layoutControlItem59.Name = "layoutControlItem59";
            this.layoutControlItem59.Size = new System.Drawing.Size(1009, 486);
            this.layoutControlItem59.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItem59.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem59.TextVisible = false;
            // 
            // layoutControlItem64
            // 
            this.layoutControlItem64.Control = this.labelControl11;
            resources.ApplyResources(this.layoutControlItem64, "layoutControlItem64");
            this.layoutControlItem64.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem64.Name = "layoutControlItem64";
            this.layoutControlItem64.Size = new System.Drawing.Size(1009, 63);
            this.layoutControlItem64.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem64.TextVisible = false;
            // 
            // layoutControlItem68
            // 
            this.layoutControlItem68.Control = this.showExampleInitRequestButton;
            resources.ApplyResources(this.layoutControlItem68, "layoutControlItem68");
            this.layoutControlItem68.Location = new System.Drawing.Point(251, 0);
            this.layoutControlItem68.Name = "layoutControlItem68";
            this.layoutControlItem68.Size = new System.Drawing.Size(253, 38);
            this.layoutControlItem68.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem68.TextVisible = false;
            // 
            // layoutControlItem58
            // 
            this.layoutControlItem58.Control = this.showInitResponseButton;
            resources.ApplyResources(this.layoutControlItem58, "layoutControlItem58");
            this.layoutControlItem58.Location = new System.Drawing.Point(504, 0);
            this.layoutControlItem58.Name = "layoutControlItem58";
            this.layoutControlItem58.Size = new System.Drawing.Size(505, 38);
            this.layoutControlItem58.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem58.TextVisible = false;
            // 
            // layoutControlItem90
            // 
            this.layoutControlItem90.Control = this.editInitBodyButton;
            resources.ApplyResources(this.layoutControlItem90, "layoutControlItem90");
            this.layoutControlItem90.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem90.Name = "layoutControlItem90";
            this.layoutControlItem90.Size = new System.Drawing.Size(251, 38);
            this.layoutControlItem90.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem90.TextVisible = false;
            // 
            // webServiceGetItemsLayoutControlGroup
            // 
            resources.ApplyResources(this.webServiceGetItemsLayoutControlGroup, "webServiceGetItemsLayoutControlGroup");
            this.webServiceGetItemsLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem60,
            this.layoutControlItem91,
            this.layoutControlItem69,
            this.layoutControlItem115,
            this.layoutControlItem116});
            this.webServiceGetItemsLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.webServiceGetItemsLayoutControlGroup.Name = "webServiceGetItemsLayoutControlGroup";
            this.webServiceGetItemsLayoutControlGroup.Size = new System.Drawing.Size(1009, 587);
            // 
            // layoutControlItem60
            // 
            this.layoutControlItem60.Control = this.webServiceGetItemsPropertyGridControl;
            resources.ApplyResources(this.layoutControlItem60, "layoutControlItem60");
            this.layoutControlItem60.Location = new System.Drawing.Point(0, 38);
            this.layoutControlItem60.Name = "layoutControlItem60";
            this.layoutControlItem60.Size = new System.Drawing.Size(1009, 549);
            this.layoutControlItem60.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem60.TextVisible = false;
            // 
            // layoutControlItem91
            // 
            this.layoutControlItem91.Control = this.editGetItemsBodyButton;
            resources.ApplyResources(this.layoutControlItem91, "layoutControlItem91");
            this.layoutControlItem91.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem91.Name = "layoutControlItem91";
            this.layoutControlItem91.Size = new System.Drawing.Size(234, 38);
            this.layoutControlItem91.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem91.TextVisible = false;
            // 
            // layoutControlItem69
            // 
            this.layoutControlItem69.Control = this.showExampleGetItemsRequestButton;
            resources.ApplyResources(this.layoutControlItem69, "layoutControlItem69");
            this.layoutControlItem69.Location = new System.Drawing.Point(494, 0);
            this.layoutControlItem69.Name = "layoutControlItem69";
            this.layoutControlItem69.Size = new System.Drawing.Size(268, 38);
            this.layoutControlItem69.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem69.TextVisible = false;
            // 
            // layoutControlItem115
            // 
            this.layoutControlItem115.Control = this.editSelectXsltButton;
            this.layoutControlItem115.Location = new System.Drawing.Point(234, 0);
            this.layoutControlItem115.Name = "layoutControlItem115";
            this.layoutControlItem115.Size = new System.Drawing.Size(260, 38);
            this.layoutControlItem115.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem115.TextVisible = false;
            // 
            // layoutControlItem116
            // 
            this.layoutControlItem116.Control = this.showGetItemsResponseButton;
            this.layoutControlItem116.Location = new System.Drawing.Point(762, 0);
            this.layoutControlItem116.Name = "layoutControlItem116";
            this.layoutControlItem116.Size = new System.Drawing.Size(247, 38);
            this.layoutControlItem116.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem116.TextVisible = false;
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.databasePropertyDescriptionControl;
            resources.ApplyResources(this.layoutControlItem15, "layoutControlItem15");
            this.layoutControlItem15.Location = new System.Drawing.Point(1095, 44);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(311, 729);
            this.layoutControlItem15.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextVisible = false;
            // 
            // layoutControlItem71
            // 
            this.layoutControlItem71.Control = this.dbConnectionMethodComboBoxEdit;
            resources.ApplyResources(this.layoutControlItem71, "layoutControlItem71");
            this.layoutControlItem71.Location = new System.Drawing.Point(703, 0);
            this.layoutControlItem71.Name = "layoutControlItem71";
            this.layoutControlItem71.Size = new System.Drawing.Size(703, 44);
            this.layoutControlItem71.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.layoutControlItem71.TextSize = new System.Drawing.Size(151, 19);
            this.layoutControlItem71.TextToControlDistance = 5;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.labelControl4;
            resources.ApplyResources(this.layoutControlItem19, "layoutControlItem19");
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(703, 44);
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextVisible = false;
            // 
            // splitterItem4
            // 
            this.splitterItem4.AllowHotTrack = true;
            resources.ApplyResources(this.splitterItem4, "splitterItem4");
            this.splitterItem4.Location = new System.Drawing.Point(1087, 44);
            this.splitterItem4.Name = "splitterItem4";
            this.splitterItem4.Size = new System.Drawing.Size(8, 729);

            this.stdFieldRelWizardPage.Controls.Add(this.layoutControl6);
            helpProvider1.SetHelpKeyword(this.stdFieldRelWizardPage, resources.GetString("stdFieldRelWizardPage.HelpKeyword"));
            helpProvider1.SetHelpNavigator(this.stdFieldRelWizardPage, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("stdFieldRelWizardPage.HelpNavigator"))));
            resources.ApplyResources(this.stdFieldRelWizardPage, "stdFieldRelWizardPage");
            this.stdFieldRelWizardPage.Name = "stdFieldRelWizardPage";
            helpProvider1.SetShowHelp(this.stdFieldRelWizardPage, ((bool)(resources.GetObject("stdFieldRelWizardPage.ShowHelp"))));
            // 
            // layoutControl6
            // 
            this.layoutControl6.AllowCustomization = false;
            this.layoutControl6.Controls.Add(this.stdFieldDescriptionMemoEdit);
            this.layoutControl6.Controls.Add(this.stdFieldRelGridControl);
            this.layoutControl6.Controls.Add(this.openStdFieldRelButton);
            this.layoutControl6.Controls.Add(this.autoStdRelButton);
            this.layoutControl6.Controls.Add(this.saveStdFieldRelButton);
            this.layoutControl6.Controls.Add(this.labelControl6);
            this.layoutControl6.Controls.Add(this.stdFieldsVisibilityComboBox);
            this.layoutControl6.Controls.Add(this.checkEdit7);
            this.layoutControl6.Controls.Add(this.checkEdit6);
            this.layoutControl6.Controls.Add(this.memoEdit2);
            resources.ApplyResources(this.layoutControl6, "layoutControl6");
            this.layoutControl6.Name = "layoutControl6";
            this.layoutControl6.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(501, 357, 250, 350);
            this.layoutControl6.Root = this.layoutControlGroup6;
            // 
            // stdFieldDescriptionMemoEdit
            // 
            resources.ApplyResources(this.stdFieldDescriptionMemoEdit, "stdFieldDescriptionMemoEdit");
            this.stdFieldDescriptionMemoEdit.Name = "stdFieldDescriptionMemoEdit";
            this.stdFieldDescriptionMemoEdit.Properties.NullValuePrompt = resources.GetString("stdFieldDescriptionMemoEdit.Properties.NullValuePrompt");
            this.stdFieldDescriptionMemoEdit.Properties.ReadOnly = true;
            helpProvider1.SetShowHelp(this.stdFieldDescriptionMemoEdit, ((bool)(resources.GetObject("stdFieldDescriptionMemoEdit.ShowHelp"))));
            this.stdFieldDescriptionMemoEdit.StyleController = this.layoutControl6;
            // 
            // stdFieldRelGridControl
            // 
            resources.ApplyResources(this.stdFieldRelGridControl, "stdFieldRelGridControl");
            this.stdFieldRelGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.stdFieldRelGridControl.DataSource = this.stdFieldRelationBindingSource;
            this.stdFieldRelGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("stdFieldRelGridControl.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.stdFieldRelGridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("stdFieldRelGridControl.EmbeddedNavigator.Anchor")));
            this.stdFieldRelGridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("stdFieldRelGridControl.EmbeddedNavigator.BackgroundImageLayout")));
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("stdFieldRelGridControl.EmbeddedNavigator.Buttons.Append.Hint");
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.First.Hint = resources.GetString("stdFieldRelGridControl.EmbeddedNavigator.Buttons.First.Hint");
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.First.Visible = false;
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.Last.Hint = resources.GetString("stdFieldRelGridControl.EmbeddedNavigator.Buttons.Last.Hint");
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.Next.Hint = resources.GetString("stdFieldRelGridControl.EmbeddedNavigator.Buttons.Next.Hint");
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.NextPage.Hint = resources.GetString("stdFieldRelGridControl.EmbeddedNavigator.Buttons.NextPage.Hint");
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.Prev.Hint = resources.GetString("stdFieldRelGridControl.EmbeddedNavigator.Buttons.Prev.Hint");
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.PrevPage.Hint = resources.GetString("stdFieldRelGridControl.EmbeddedNavigator.Buttons.PrevPage.Hint");
            this.stdFieldRelGridControl.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.stdFieldRelGridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("stdFieldRelGridControl.EmbeddedNavigator.ImeMode")));
            this.stdFieldRelGridControl.EmbeddedNavigator.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("stdFieldRelGridControl.EmbeddedNavigator.Margin")));
            this.stdFieldRelGridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("stdFieldRelGridControl.EmbeddedNavigator.TextLocation")));
            this.stdFieldRelGridControl.EmbeddedNavigator.ToolTip = resources.GetString("stdFieldRelGridControl.EmbeddedNavigator.ToolTip");
            this.stdFieldRelGridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("stdFieldRelGridControl.EmbeddedNavigator.ToolTipIconType")));
            this.stdFieldRelGridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("stdFieldRelGridControl.EmbeddedNavigator.ToolTipTitle");
            this.stdFieldRelGridControl.MainView = this.stdFieldRelGridView;
            this.stdFieldRelGridControl.Name = "stdFieldRelGridControl";
            this.stdFieldRelGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.dbstdFieldGridLookUpEdit,
            this.transformerStdRelButtonEdit,
            this.toDbBehaviourItemImageComboBox,
            this.toOutlookBehaviourItemImageComboBox,
            this.hashBehaviourComboBox});
            helpProvider1.SetShowHelp(this.stdFieldRelGridControl, ((bool)(resources.GetObject("stdFieldRelGridControl.ShowHelp"))));
            this.stdFieldRelGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.stdFieldRelGridView});
            this.stdFieldRelGridControl.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.stdFieldRelGridControl_EditorKeyDown);
            // 
            // stdFieldRelationBindingSource
            // 
            this.stdFieldRelationBindingSource.DataSource = typeof(StdFieldRelation);
            // 
            // stdFieldRelGridView
            // 
            this.stdFieldRelGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colOutlookField,
            this.colDbField,
            this.colTransformer,
            this.colCategory,
            this.colMarkingIndex,
            this.colToDbBehaviour,
            this.colToOutlookBehaviour,
            this.colHashBehaviour});
            this.stdFieldRelGridView.CustomizationFormBounds = new System.Drawing.Rectangle(1064, 509, 216, 199);
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            styleFormatCondition1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font")));
            styleFormatCondition1.Appearance.Options.UseFont = true;
            styleFormatCondition1.Column = this.colOutlookField;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition1.Expression = "[MarkingIndex] == 1";
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
            styleFormatCondition2.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font1")));
            styleFormatCondition2.Appearance.Options.UseFont = true;
            styleFormatCondition2.Column = this.colOutlookField;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition2.Expression = "[MarkingIndex] == 2";
            this.stdFieldRelGridView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1,
            styleFormatCondition2});
            this.stdFieldRelGridView.GridControl = this.stdFieldRelGridControl;
            this.stdFieldRelGridView.GroupCount = 1;
            this.stdFieldRelGridView.Name = "stdFieldRelGridView";
            this.stdFieldRelGridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.stdFieldRelGridView.OptionsView.ShowAutoFilterRow = true;
            this.stdFieldRelGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.stdFieldRelGridView.OptionsView.ShowGroupPanel = false;
            this.stdFieldRelGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCategory, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colOutlookField, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.stdFieldRelGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.stdFieldRelGridView_FocusedRowChanged);
            this.stdFieldRelGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.stdFieldRelGridView_KeyDown);
            // 
            // colDbField
            // 
            resources.ApplyResources(this.colDbField, "colDbField");
            this.colDbField.ColumnEdit = this.dbstdFieldGridLookUpEdit;
            this.colDbField.FieldName = "DbField";
            this.colDbField.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.colDbField.Name = "colDbField";
            this.colDbField.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            // 
            // dbstdFieldGridLookUpEdit
            // 
            this.dbstdFieldGridLookUpEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.dbstdFieldGridLookUpEdit, "dbstdFieldGridLookUpEdit");
            this.dbstdFieldGridLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dbstdFieldGridLookUpEdit.Buttons"))))});
            this.dbstdFieldGridLookUpEdit.DataSource = this.tableFieldsBindingSource;
            this.dbstdFieldGridLookUpEdit.DisplayMember = "Name";
            this.dbstdFieldGridLookUpEdit.Name = "dbstdFieldGridLookUpEdit";
            this.dbstdFieldGridLookUpEdit.View = this.dbFieldsGridLookUpEdit1View;
            // 
            // dbFieldsGridLookUpEdit1View
            // 
            this.dbFieldsGridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName2,
            this.colDataType});
            this.dbFieldsGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.dbFieldsGridLookUpEdit1View.Name = "dbFieldsGridLookUpEdit1View";
            this.dbFieldsGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.dbFieldsGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // colName2
            // 
            resources.ApplyResources(this.colName2, "colName2");
            this.colName2.FieldName = "Name";
            this.colName2.Name = "colName2";
            // 
            // colDataType
            // 
            resources.ApplyResources(this.colDataType, "colDataType");
            this.colDataType.FieldName = "DataType";
            this.colDataType.Name = "colDataType";
            // 
            // colTransformer
            // 
            resources.ApplyResources(this.colTransformer, "colTransformer");
            this.colTransformer.ColumnEdit = this.transformerStdRelButtonEdit;
            this.colTransformer.FieldName = "Transformer";
            this.colTransformer.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.colTransformer.Name = "colTransformer";
            this.colTransformer.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            // 
            // transformerStdRelButtonEdit
            // 
            resources.ApplyResources(this.transformerStdRelButtonEdit, "transformerStdRelButtonEdit");
            this.transformerStdRelButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.transformerStdRelButtonEdit.Mask.EditMask = resources.GetString("transformerStdRelButtonEdit.Mask.EditMask");
            this.transformerStdRelButtonEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("transformerStdRelButtonEdit.Mask.IgnoreMaskBlank")));
            this.transformerStdRelButtonEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("transformerStdRelButtonEdit.Mask.SaveLiteral")));
            this.transformerStdRelButtonEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("transformerStdRelButtonEdit.Mask.ShowPlaceHolders")));
            this.transformerStdRelButtonEdit.Name = "transformerStdRelButtonEdit";
            this.transformerStdRelButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.transformerStdRelButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.transformerStdRelButtonEdit_ButtonClick);
            // 
            // colCategory
            // 
            resources.ApplyResources(this.colCategory, "colCategory");
            this.colCategory.FieldName = "Category";
            this.colCategory.Name = "colCategory";
            this.colCategory.OptionsColumn.AllowEdit = false;
            this.colCategory.OptionsColumn.ReadOnly = true;
            // 
            // colToDbBehaviour
            // 
            resources.ApplyResources(this.colToDbBehaviour, "colToDbBehaviour");
            this.colToDbBehaviour.ColumnEdit = this.toDbBehaviourItemImageComboBox;
            this.colToDbBehaviour.FieldName = "ToDbBehaviour";
            this.colToDbBehaviour.Name = "colToDbBehaviour";
            // 
            // toDbBehaviourItemImageComboBox
            // 
            resources.ApplyResources(this.toDbBehaviourItemImageComboBox, "toDbBehaviourItemImageComboBox");
            this.toDbBehaviourItemImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("toDbBehaviourItemImageComboBox.Buttons"))))});
            this.toDbBehaviourItemImageComboBox.Name = "toDbBehaviourItemImageComboBox";
            this.toDbBehaviourItemImageComboBox.SmallImages = this.imageCollection1;
            // 
            // colHashBehaviour
            // 
            this.colHashBehaviour.AppearanceCell.Options.UseTextOptions = true;
            this.colHashBehaviour.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.colHashBehaviour, "colHashBehaviour");
            this.colHashBehaviour.ColumnEdit = this.hashBehaviourComboBox;
            this.colHashBehaviour.FieldName = "HashBehaviour";
            this.colHashBehaviour.Name = "colHashBehaviour";
            // 
            // hashBehaviourComboBox
            // 
            resources.ApplyResources(this.hashBehaviourComboBox, "hashBehaviourComboBox");
            this.hashBehaviourComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("hashBehaviourComboBox.Buttons"))))});
            this.hashBehaviourComboBox.Name = "hashBehaviourComboBox";
            // 
            // openStdFieldRelButton
            // 
            resources.ApplyResources(this.openStdFieldRelButton, "openStdFieldRelButton");
            this.openStdFieldRelButton.ImageOptions.ImageIndex = 9;
            this.openStdFieldRelButton.ImageOptions.ImageList = this.imageCollection1;
            this.openStdFieldRelButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this.openStdFieldRelButton.Name = "openStdFieldRelButton";
            helpProvider1.SetShowHelp(this.openStdFieldRelButton, ((bool)(resources.GetObject("openStdFieldRelButton.ShowHelp"))));
            this.openStdFieldRelButton.StyleController = this.layoutControl6;
            this.openStdFieldRelButton.Click += new System.EventHandler(this.openStdFieldRelButton_Click);
            // 
            // autoStdRelButton
            // 
            resources.ApplyResources(this.autoStdRelButton, "autoStdRelButton");
            this.autoStdRelButton.ImageOptions.ImageIndex = 31;
            this.autoStdRelButton.ImageOptions.ImageList = this.imageCollection1;
            this.autoStdRelButton.Name = "autoStdRelButton";
            helpProvider1.SetShowHelp(this.autoStdRelButton, ((bool)(resources.GetObject("autoStdRelButton.ShowHelp"))));
            this.autoStdRelButton.StyleController = this.layoutControl6;
            this.autoStdRelButton.Click += new System.EventHandler(this.autoStdRelButton_Click);
            // 
            // saveStdFieldRelButton
            // 
            resources.ApplyResources(this.saveStdFieldRelButton, "saveStdFieldRelButton");
            this.saveStdFieldRelButton.ImageOptions.ImageIndex = 10;
            this.saveStdFieldRelButton.ImageOptions.ImageList = this.imageCollection1;
            this.saveStdFieldRelButton.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this.saveStdFieldRelButton.Name = "saveStdFieldRelButton";
            helpProvider1.SetShowHelp(this.saveStdFieldRelButton, ((bool)(resources.GetObject("saveStdFieldRelButton.ShowHelp"))));
            this.saveStdFieldRelButton.StyleController = this.layoutControl6;
            this.saveStdFieldRelButton.Click += new System.EventHandler(this.saveStdFieldRelButton_Click);
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            helpProvider1.SetShowHelp(this.labelControl6, ((bool)(resources.GetObject("labelControl6.ShowHelp"))));
            this.labelControl6.StyleController = this.layoutControl6;
            // 
            // stdFieldsVisibilityComboBox
            // 
            resources.ApplyResources(this.stdFieldsVisibilityComboBox, "stdFieldsVisibilityComboBox");
            this.stdFieldsVisibilityComboBox.MenuManager = this.barManager1;
            this.stdFieldsVisibilityComboBox.Name = "stdFieldsVisibilityComboBox";
            this.stdFieldsVisibilityComboBox.Properties.AutoHeight = ((bool)(resources.GetObject("stdFieldsVisibilityComboBox.Properties.AutoHeight")));
            this.stdFieldsVisibilityComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("stdFieldsVisibilityComboBox.Properties.Buttons"))))});
            this.stdFieldsVisibilityComboBox.Properties.Items.AddRange(new object[] {
            resources.GetString("stdFieldsVisibilityComboBox.Properties.Items"),
            resources.GetString("stdFieldsVisibilityComboBox.Properties.Items1"),
            resources.GetString("stdFieldsVisibilityComboBox.Properties.Items2"),
            resources.GetString("stdFieldsVisibilityComboBox.Properties.Items3"),
            resources.GetString("stdFieldsVisibilityComboBox.Properties.Items4")});
            this.stdFieldsVisibilityComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.stdFieldsVisibilityComboBox.StyleController = this.layoutControl6;
            this.stdFieldsVisibilityComboBox.SelectedIndexChanged += new System.EventHandler(this.stdFieldsVisibilityComboBox_SelectedIndexChanged);
            // 
            // checkEdit7
            // 
            this.checkEdit7.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "BodyFieldSettings.UseHtmlBody", true));
            resources.ApplyResources(this.checkEdit7, "checkEdit7");
            this.checkEdit7.MenuManager = this.barManager1;
            this.checkEdit7.Name = "checkEdit7";
            this.checkEdit7.Properties.Caption = resources.GetString("checkEdit7.Properties.Caption");
            this.checkEdit7.StyleController = this.layoutControl6;
            // 
            // checkEdit6
            // 
            this.checkEdit6.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "BodyFieldSettings.WriteOnly", true));
            resources.ApplyResources(this.checkEdit6, "checkEdit6");
            this.checkEdit6.MenuManager = this.barManager1;
            this.checkEdit6.Name = "checkEdit6";
            this.checkEdit6.Properties.Caption = resources.GetString("checkEdit6.Properties.Caption");
            this.checkEdit6.StyleController = this.layoutControl6;
            // 
            // memoEdit2
            // 
            this.memoEdit2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.profileBindingSource, "BodyFieldSettings.TemplateText", true));
            resources.ApplyResources(this.memoEdit2, "memoEdit2");
            this.memoEdit2.MenuManager = this.barManager1;
            this.memoEdit2.Name = "memoEdit2";
            this.memoEdit2.StyleController = this.layoutControl6;
            // 
            // layoutControlGroup6
            // 
            resources.ApplyResources(this.layoutControlGroup6, "layoutControlGroup6");
            this.layoutControlGroup6.GroupBordersVisible = false;
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup11});
            this.layoutControlGroup6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup6.Name = "Root";
            this.layoutControlGroup6.Size = new System.Drawing.Size(1406, 773);
            this.layoutControlGroup6.TextVisible = false;
            // 
            // tabbedControlGroup11
            // 
            this.tabbedControlGroup11.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup11.Name = "tabbedControlGroup11";
            this.tabbedControlGroup11.SelectedTabPage = this.layoutControlGroup33;
            this.tabbedControlGroup11.SelectedTabPageIndex = 0;
            this.tabbedControlGroup11.Size = new System.Drawing.Size(1406, 773);
        }
    }
}
