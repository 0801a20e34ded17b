namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    partial class ProfileWizard
    {
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileWizard));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            this.layoutControl4.Controls.Add(this.databasePropertyDescriptionControl);
            this.layoutControl4.Controls.Add(this.useDynDbConnectionCheckEdit);
            this.layoutControl4.Controls.Add(this.pickDbConnectionButton);
            this.layoutControl4.Controls.Add(this.tablePropertyGridControl);
            this.layoutControl4.Controls.Add(this.webServicePropertyGridControl);
            this.layoutControl4.Controls.Add(this.showGetItemsResponseButton);
            this.layoutControl4.Controls.Add(this.editSelectXsltButton);
            this.layoutControl4.Controls.Add(this.editGetItemsBodyButton);
            this.layoutControl4.Controls.Add(this.showExampleGetItemsRequestButton);
            this.layoutControl4.Controls.Add(this.webServiceGetItemsPropertyGridControl);
            this.layoutControl4.Controls.Add(this.editPreInitBodyButton);
            this.layoutControl4.Controls.Add(this.labelControl13);
            this.layoutControl4.Controls.Add(this.showPreInitResponseButton);
            this.layoutControl4.Controls.Add(this.webServicePreInitPropertyGridControl);
            this.layoutControl4.Controls.Add(this.showExamplePreInitRequestButton);
            this.layoutControl4.Controls.Add(this.editInitBodyButton);
            this.layoutControl4.Controls.Add(this.showInitResponseButton);
            this.layoutControl4.Controls.Add(this.showExampleInitRequestButton);
            this.layoutControl4.Controls.Add(this.labelControl11);
            this.layoutControl4.Controls.Add(this.webServiceInitPropertyGridControl);
            this.layoutControl4.Controls.Add(this.dbConnectionPropertyGridControl);
            resources.ApplyResources(this.layoutControl4, "layoutControl4");
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2249, 619, 915, 705);
            this.layoutControl4.Root = this.layoutControlGroup4;
            this.dbConnectionMethodComboBoxEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "DbConnectionMethod", true));
            resources.ApplyResources(this.dbConnectionMethodComboBoxEdit, "dbConnectionMethodComboBoxEdit");
            this.dbConnectionMethodComboBoxEdit.MenuManager = this.barManager1;
            this.dbConnectionMethodComboBoxEdit.Name = "dbConnectionMethodComboBoxEdit";
            this.dbConnectionMethodComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dbConnectionMethodComboBoxEdit.Properties.Buttons"))))});
            this.dbConnectionMethodComboBoxEdit.StyleController = this.layoutControl4;
            this.dbConnectionMethodComboBoxEdit.EditValueChanged += new System.EventHandler(this.dbConnectionMethodComboBoxEdit_EditValueChanged);
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.StyleController = this.layoutControl4;
            resources.ApplyResources(this.databasePropertyDescriptionControl, "databasePropertyDescriptionControl");
            this.databasePropertyDescriptionControl.Name = "databasePropertyDescriptionControl";
            this.databasePropertyDescriptionControl.PropertyGrid = this.dbConnectionPropertyGridControl;
            this.helpProvider1.SetShowHelp(this.databasePropertyDescriptionControl, ((bool)(resources.GetObject("databasePropertyDescriptionControl.ShowHelp"))));
            this.databasePropertyDescriptionControl.TabStop = false;
            resources.ApplyResources(this.dbConnectionPropertyGridControl, "dbConnectionPropertyGridControl");
            this.dbConnectionPropertyGridControl.AutoGenerateRows = false;
            this.dbConnectionPropertyGridControl.Cursor = System.Windows.Forms.Cursors.SizeNS;
            this.dbConnectionPropertyGridControl.Name = "dbConnectionPropertyGridControl";
            this.dbConnectionPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.dbConnectionPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.useUserdefinedQuotesCheckEdit,
            this.scriptMemoEdit,
            this.repositoryItemCheckEdit1});
            this.dbConnectionPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.connectionCategoryRow,
            this.dbConnectionPropertiesCategoryRow});
            this.helpProvider1.SetShowHelp(this.dbConnectionPropertyGridControl, ((bool)(resources.GetObject("dbConnectionPropertyGridControl.ShowHelp"))));
            this.dbConnectionPropertyGridControl.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.dbConnectionPropertyGridControl_CellValueChanged);
            this.dbConnectionPropertyGridControl.Enter += new System.EventHandler(this.dbConnectionPropertyGridControl_Enter);
            resources.ApplyResources(this.useUserdefinedQuotesCheckEdit, "useUserdefinedQuotesCheckEdit");
            this.useUserdefinedQuotesCheckEdit.Name = "useUserdefinedQuotesCheckEdit";
            this.scriptMemoEdit.LinesCount = 5;
            this.scriptMemoEdit.Name = "scriptMemoEdit";
            this.scriptMemoEdit.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.connectionCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbProviderEditorRow,
            this.connectionStringEditorRow});
            resources.ApplyResources(this.connectionCategoryRow, "connectionCategoryRow");
            this.connectionCategoryRow.Name = "connectionCategoryRow";
            this.connectionCategoryRow.Properties.Caption = resources.GetString("connectionCategoryRow.Properties.Caption");
            this.dbProviderEditorRow.Name = "dbProviderEditorRow";
            this.dbProviderEditorRow.Properties.Caption = resources.GetString("dbProviderEditorRow.Properties.Caption");
            this.dbProviderEditorRow.Properties.FieldName = "DbProvider";
            this.dbProviderEditorRow.Properties.ReadOnly = true;
            this.connectionStringEditorRow.Name = "connectionStringEditorRow";
            this.connectionStringEditorRow.Properties.Caption = resources.GetString("connectionStringEditorRow.Properties.Caption");
            this.connectionStringEditorRow.Properties.FieldName = "ConnectionStringPasswordHidden";
            this.connectionStringEditorRow.Properties.ReadOnly = true;
            this.dbConnectionPropertiesCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.useUserdefinedQuoteFixEditorRow,
            this.quotePrefixEditorRow,
            this.quoteSuffixEditorRow,
            this.alternativeDbSchemaComputingRow,
            this.initScriptEditorRow,
            this.errorSqlScriptRow,
            this.globalAppointmentIdSqlCmdRow});
            this.dbConnectionPropertiesCategoryRow.Name = "dbConnectionPropertiesCategoryRow";
            this.dbConnectionPropertiesCategoryRow.Properties.Caption = resources.GetString("dbConnectionPropertiesCategoryRow.Properties.Caption");
            this.useUserdefinedQuoteFixEditorRow.Name = "useUserdefinedQuoteFixEditorRow";
            this.useUserdefinedQuoteFixEditorRow.Properties.Caption = resources.GetString("useUserdefinedQuoteFixEditorRow.Properties.Caption");
            this.useUserdefinedQuoteFixEditorRow.Properties.FieldName = "UseUserdefinedQuoteFix";
            this.useUserdefinedQuoteFixEditorRow.Properties.RowEdit = this.useUserdefinedQuotesCheckEdit;
            this.quotePrefixEditorRow.Name = "quotePrefixEditorRow";
            this.quotePrefixEditorRow.Properties.Caption = resources.GetString("quotePrefixEditorRow.Properties.Caption");
            this.quotePrefixEditorRow.Properties.FieldName = "QuotePrefix";
            this.quoteSuffixEditorRow.Name = "quoteSuffixEditorRow";
            this.quoteSuffixEditorRow.Properties.Caption = resources.GetString("quoteSuffixEditorRow.Properties.Caption");
            this.quoteSuffixEditorRow.Properties.FieldName = "QuoteSuffix";
            this.alternativeDbSchemaComputingRow.Name = "alternativeDbSchemaComputingRow";
            this.alternativeDbSchemaComputingRow.Properties.Caption = resources.GetString("alternativeDbSchemaComputingRow.Properties.Caption");
            this.alternativeDbSchemaComputingRow.Properties.FieldName = "AlternativeDbSchemaComputing";
            this.alternativeDbSchemaComputingRow.Properties.RowEdit = this.repositoryItemCheckEdit1;
            this.initScriptEditorRow.Name = "initScriptEditorRow";
            this.initScriptEditorRow.Properties.Caption = resources.GetString("initScriptEditorRow.Properties.Caption");
            this.initScriptEditorRow.Properties.FieldName = "InitSqlScript";
            this.initScriptEditorRow.Properties.RowEdit = this.scriptMemoEdit;
            this.errorSqlScriptRow.Name = "errorSqlScriptRow";
            this.errorSqlScriptRow.Properties.Caption = resources.GetString("errorSqlScriptRow.Properties.Caption");
            this.errorSqlScriptRow.Properties.FieldName = "ErrorSqlScript";
            this.errorSqlScriptRow.Properties.RowEdit = this.scriptMemoEdit;
            this.globalAppointmentIdSqlCmdRow.Name = "globalAppointmentIdSqlCmdRow";
            this.globalAppointmentIdSqlCmdRow.Properties.Caption = resources.GetString("globalAppointmentIdSqlCmdRow.Properties.Caption");
            this.globalAppointmentIdSqlCmdRow.Properties.FieldName = "GlobalAppointmentIdSqlCmd";
            this.globalAppointmentIdSqlCmdRow.Properties.RowEdit = this.scriptMemoEdit;
            this.useDynDbConnectionCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.profileBindingSource, "DbConnection.UseConnectionFromDynDb", true));
            resources.ApplyResources(this.useDynDbConnectionCheckEdit, "useDynDbConnectionCheckEdit");
            this.useDynDbConnectionCheckEdit.MenuManager = this.barManager1;
            this.useDynDbConnectionCheckEdit.Name = "useDynDbConnectionCheckEdit";
            this.useDynDbConnectionCheckEdit.Properties.Caption = resources.GetString("useDynDbConnectionCheckEdit.Properties.Caption");
            this.useDynDbConnectionCheckEdit.StyleController = this.layoutControl4;
            this.useDynDbConnectionCheckEdit.CheckedChanged += new System.EventHandler(this.useDynDbConnectionCheckEdit_CheckedChanged);
            resources.ApplyResources(this.pickDbConnectionButton, "pickDbConnectionButton");
            this.pickDbConnectionButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("pickDbConnectionButton.ImageOptions.Image")));
            this.pickDbConnectionButton.ImageOptions.ImageIndex = 7;
            this.pickDbConnectionButton.ImageOptions.ImageList = this.imageCollection1;
            this.pickDbConnectionButton.Name = "pickDbConnectionButton";
            this.helpProvider1.SetShowHelp(this.pickDbConnectionButton, ((bool)(resources.GetObject("pickDbConnectionButton.ShowHelp"))));
            this.pickDbConnectionButton.StyleController = this.layoutControl4;
            this.pickDbConnectionButton.Click += new System.EventHandler(this.pickDbConnection_Click);
            resources.ApplyResources(this.tablePropertyGridControl, "tablePropertyGridControl");
            this.tablePropertyGridControl.AutoGenerateRows = false;
            this.tablePropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.tablePropertyGridControl.Name = "tablePropertyGridControl";
            this.tablePropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.tablePropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.tableNameGridLookUpEdit,
            this.useUserdefinedSqlCommandCheckEdit,
            this.tableFilterButtonEdit,
            this.editUserdefinedSelectCommandButtonEdit});
            this.tablePropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.generalCategoryRow,
            this.tableCategoryRow});
            this.helpProvider1.SetShowHelp(this.tablePropertyGridControl, ((bool)(resources.GetObject("tablePropertyGridControl.ShowHelp"))));
            this.tablePropertyGridControl.CellValueChanged += new DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler(this.tablePropertyGridControl_CellValueChanged);
            this.tablePropertyGridControl.Enter += new System.EventHandler(this.dbConnectionPropertyGridControl_Enter);
            this.tableNameGridLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("tableNameGridLookUpEdit.Buttons"))))});
            this.tableNameGridLookUpEdit.DataSource = this.tablesBindingSource;
            this.tableNameGridLookUpEdit.Name = "tableNameGridLookUpEdit";
            this.tableNameGridLookUpEdit.View = this.gridView3;
            this.tableNameGridLookUpEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.tableNameGridLookUpEdit_QueryPopUp);
            this.tablesBindingSource.DataSource = typeof(TelteZa.SharedDb.TableOrViewEx);
            this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colType1,
            this.colName5,
            this.colSchema1});
            this.gridView3.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView3.OptionsView.ShowGroupPanel = false;
            this.colType1.FieldName = "Type";
            this.colType1.Name = "colType1";
            resources.ApplyResources(this.colType1, "colType1");
            this.colName5.FieldName = "Name";
            this.colName5.Name = "colName5";
            resources.ApplyResources(this.colName5, "colName5");
            this.colSchema1.FieldName = "Schema";
            this.colSchema1.Name = "colSchema1";
            resources.ApplyResources(this.colSchema1, "colSchema1");
            resources.ApplyResources(this.useUserdefinedSqlCommandCheckEdit, "useUserdefinedSqlCommandCheckEdit");
            this.useUserdefinedSqlCommandCheckEdit.Name = "useUserdefinedSqlCommandCheckEdit";
            this.tableFilterButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("tableFilterButtonEdit.Buttons"))), resources.GetString("tableFilterButtonEdit.Buttons1"), ((int)(resources.GetObject("tableFilterButtonEdit.Buttons2"))), ((bool)(resources.GetObject("tableFilterButtonEdit.Buttons3"))), ((bool)(resources.GetObject("tableFilterButtonEdit.Buttons4"))), ((bool)(resources.GetObject("tableFilterButtonEdit.Buttons5"))), editorButtonImageOptions1)});
            this.tableFilterButtonEdit.Mask.EditMask = resources.GetString("tableFilterButtonEdit.Mask.EditMask");
            this.tableFilterButtonEdit.Name = "tableFilterButtonEdit";
            this.tableFilterButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tableFilterMemoExEdit_ButtonClick);
            this.editUserdefinedSelectCommandButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("editUserdefinedSelectCommandButtonEdit.Buttons"))), resources.GetString("editUserdefinedSelectCommandButtonEdit.Buttons1"), ((int)(resources.GetObject("editUserdefinedSelectCommandButtonEdit.Buttons2"))), ((bool)(resources.GetObject("editUserdefinedSelectCommandButtonEdit.Buttons3"))), ((bool)(resources.GetObject("editUserdefinedSelectCommandButtonEdit.Buttons4"))), ((bool)(resources.GetObject("editUserdefinedSelectCommandButtonEdit.Buttons5"))), editorButtonImageOptions2)});
            this.editUserdefinedSelectCommandButtonEdit.Name = "editUserdefinedSelectCommandButtonEdit";
            this.editUserdefinedSelectCommandButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.editUserdefinedSelectCommandButtonEdit_ButtonClick);
            this.generalCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.useUserdefinedSqlCommandeditorRow});
            this.generalCategoryRow.Name = "generalCategoryRow";
            this.generalCategoryRow.Properties.Caption = resources.GetString("generalCategoryRow.Properties.Caption");
            this.useUserdefinedSqlCommandeditorRow.Name = "useUserdefinedSqlCommandeditorRow";
            this.useUserdefinedSqlCommandeditorRow.Properties.Caption = resources.GetString("useUserdefinedSqlCommandeditorRow.Properties.Caption");
            this.useUserdefinedSqlCommandeditorRow.Properties.FieldName = "UseUserdefinedSqlCommand";
            this.useUserdefinedSqlCommandeditorRow.Properties.RowEdit = this.useUserdefinedSqlCommandCheckEdit;
            this.tableCategoryRow.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.tableNameEditorRow,
            this.tableFilterEditorRow,
            this.userdefinedSelectCommandRow});
            this.tableCategoryRow.Name = "tableCategoryRow";
            this.tableCategoryRow.Properties.Caption = resources.GetString("tableCategoryRow.Properties.Caption");
            this.tableNameEditorRow.Name = "tableNameEditorRow";
            this.tableNameEditorRow.Properties.Caption = resources.GetString("tableNameEditorRow.Properties.Caption");
            this.tableNameEditorRow.Properties.FieldName = "TableOrView";
            this.tableNameEditorRow.Properties.RowEdit = this.tableNameGridLookUpEdit;
            this.tableFilterEditorRow.Name = "tableFilterEditorRow";
            this.tableFilterEditorRow.Properties.Caption = resources.GetString("tableFilterEditorRow.Properties.Caption");
            this.tableFilterEditorRow.Properties.FieldName = "FilterText";
            this.tableFilterEditorRow.Properties.RowEdit = this.tableFilterButtonEdit;
            this.userdefinedSelectCommandRow.Name = "userdefinedSelectCommandRow";
            this.userdefinedSelectCommandRow.Properties.Caption = resources.GetString("userdefinedSelectCommandRow.Properties.Caption");
            this.userdefinedSelectCommandRow.Properties.FieldName = "UserdefinedSelectCommand";
            this.userdefinedSelectCommandRow.Properties.RowEdit = this.editUserdefinedSelectCommandButtonEdit;
            this.webServicePropertyGridControl.AutoGenerateRows = false;
            this.webServicePropertyGridControl.Cursor = System.Windows.Forms.Cursors.SizeNS;
            resources.ApplyResources(this.webServicePropertyGridControl, "webServicePropertyGridControl");
            this.webServicePropertyGridControl.Name = "webServicePropertyGridControl";
            this.webServicePropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.webServicePropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit4,
            this.dbWebServicePasswordTextEdit,
            this.readDbWebServiceFieldsButtonEdit,
            this.recalcFieldsOnEditCheckEdit});
            this.webServicePropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.category5,
            this.category6,
            this.category7});
            this.webServicePropertyGridControl.Enter += new System.EventHandler(this.dbConnectionPropertyGridControl_Enter);
            this.repositoryItemMemoEdit4.Name = "repositoryItemMemoEdit4";
            resources.ApplyResources(this.dbWebServicePasswordTextEdit, "dbWebServicePasswordTextEdit");
            this.dbWebServicePasswordTextEdit.Name = "dbWebServicePasswordTextEdit";
            this.dbWebServicePasswordTextEdit.PasswordChar = '*';
            resources.ApplyResources(this.readDbWebServiceFieldsButtonEdit, "readDbWebServiceFieldsButtonEdit");
            this.readDbWebServiceFieldsButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("readDbWebServiceFieldsButtonEdit.Buttons"))), resources.GetString("readDbWebServiceFieldsButtonEdit.Buttons1"), ((int)(resources.GetObject("readDbWebServiceFieldsButtonEdit.Buttons2"))), ((bool)(resources.GetObject("readDbWebServiceFieldsButtonEdit.Buttons3"))), ((bool)(resources.GetObject("readDbWebServiceFieldsButtonEdit.Buttons4"))), ((bool)(resources.GetObject("readDbWebServiceFieldsButtonEdit.Buttons5"))), editorButtonImageOptions3)});
            this.readDbWebServiceFieldsButtonEdit.Name = "readDbWebServiceFieldsButtonEdit";
            this.readDbWebServiceFieldsButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            resources.ApplyResources(this.recalcFieldsOnEditCheckEdit, "recalcFieldsOnEditCheckEdit");
            this.recalcFieldsOnEditCheckEdit.Name = "recalcFieldsOnEditCheckEdit";
            this.category5.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbWebServiceWaitTimeAfterRequestInMillisecondsRow,
            this.dbWebServicerDataFormatRow,
            this.dbWebServiceErrorXPathRow});
            this.category5.Name = "category5";
            this.category5.Properties.Caption = resources.GetString("category5.Properties.Caption");
            this.dbWebServiceWaitTimeAfterRequestInMillisecondsRow.Name = "dbWebServiceWaitTimeAfterRequestInMillisecondsRow";
            this.dbWebServiceWaitTimeAfterRequestInMillisecondsRow.Properties.Caption = resources.GetString("dbWebServiceWaitTimeAfterRequestInMillisecondsRow.Properties.Caption");
            this.dbWebServiceWaitTimeAfterRequestInMillisecondsRow.Properties.FieldName = "WaitTimeAfterRequestInMilliseconds";
            this.dbWebServicerDataFormatRow.Name = "dbWebServicerDataFormatRow";
            this.dbWebServicerDataFormatRow.Properties.Caption = resources.GetString("dbWebServicerDataFormatRow.Properties.Caption");
            this.dbWebServicerDataFormatRow.Properties.FieldName = "DataFormat";
            this.dbWebServiceErrorXPathRow.Name = "dbWebServiceErrorXPathRow";
            this.dbWebServiceErrorXPathRow.Properties.Caption = resources.GetString("dbWebServiceErrorXPathRow.Properties.Caption");
            this.dbWebServiceErrorXPathRow.Properties.FieldName = "ErrorXPath";
            this.dbWebServiceErrorXPathRow.Properties.RowEdit = this.repositoryItemMemoEdit4;
            this.category6.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.readDbWebServiceFieldButtonRow,
            this.recalcFieldsOnEditRow,
            this.dbWebServiceFieldsRow,
            this.dbWebServiceRootTagNameRow,
            this.dbWebServiceXmlNamespacesRow});
            this.category6.Name = "category6";
            this.category6.Properties.Caption = resources.GetString("category6.Properties.Caption");
            this.readDbWebServiceFieldButtonRow.Name = "readDbWebServiceFieldButtonRow";
            this.readDbWebServiceFieldButtonRow.Properties.Caption = resources.GetString("readDbWebServiceFieldButtonRow.Properties.Caption");
            this.readDbWebServiceFieldButtonRow.Properties.FieldName = "RecalcFieldsOnEdit";
            this.readDbWebServiceFieldButtonRow.Properties.RowEdit = this.readDbWebServiceFieldsButtonEdit;
            this.recalcFieldsOnEditRow.Name = "recalcFieldsOnEditRow";
            this.recalcFieldsOnEditRow.Properties.Caption = resources.GetString("recalcFieldsOnEditRow.Properties.Caption");
            this.recalcFieldsOnEditRow.Properties.FieldName = "RecalcFieldsOnEdit";
            this.recalcFieldsOnEditRow.Properties.RowEdit = this.recalcFieldsOnEditCheckEdit;
            this.dbWebServiceFieldsRow.Name = "dbWebServiceFieldsRow";
            this.dbWebServiceFieldsRow.Properties.Caption = resources.GetString("dbWebServiceFieldsRow.Properties.Caption");
            this.dbWebServiceFieldsRow.Properties.FieldName = "Fields";
            this.dbWebServiceRootTagNameRow.Name = "dbWebServiceRootTagNameRow";
            this.dbWebServiceRootTagNameRow.Properties.Caption = resources.GetString("dbWebServiceRootTagNameRow.Properties.Caption");
            this.dbWebServiceRootTagNameRow.Properties.FieldName = "RootTagName";
            this.dbWebServiceXmlNamespacesRow.Name = "dbWebServiceXmlNamespacesRow";
            this.dbWebServiceXmlNamespacesRow.Properties.Caption = resources.GetString("dbWebServiceXmlNamespacesRow.Properties.Caption");
            this.dbWebServiceXmlNamespacesRow.Properties.FieldName = "XmlNamespaces";
            this.category7.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbWebServiceUserRow,
            this.dbWebServicePasswordRow});
            this.category7.Name = "category7";
            this.category7.Properties.Caption = resources.GetString("category7.Properties.Caption");
            this.dbWebServiceUserRow.Name = "dbWebServiceUserRow";
            this.dbWebServiceUserRow.Properties.Caption = resources.GetString("dbWebServiceUserRow.Properties.Caption");
            this.dbWebServiceUserRow.Properties.FieldName = "User";
            this.dbWebServicePasswordRow.Name = "dbWebServicePasswordRow";
            this.dbWebServicePasswordRow.Properties.Caption = resources.GetString("dbWebServicePasswordRow.Properties.Caption");
            this.dbWebServicePasswordRow.Properties.FieldName = "Password";
            this.dbWebServicePasswordRow.Properties.RowEdit = this.dbWebServicePasswordTextEdit;
            this.showGetItemsResponseButton.DropDownControl = this.showGetItemsPopupMenu;
            this.showGetItemsResponseButton.ImageOptions.ImageIndex = 24;
            this.showGetItemsResponseButton.ImageOptions.ImageList = this.imageCollection2;
            resources.ApplyResources(this.showGetItemsResponseButton, "showGetItemsResponseButton");
            this.showGetItemsResponseButton.MenuManager = this.barManager1;
            this.showGetItemsResponseButton.Name = "showGetItemsResponseButton";
            this.showGetItemsResponseButton.StyleController = this.layoutControl4;
            this.showGetItemsResponseButton.Click += new System.EventHandler(this.showGetItemsResponseButton_Click);
            this.showGetItemsPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.showGetItemsResponseDataTransformedButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.showGetItemsResponseDataGridButton)});
            this.showGetItemsPopupMenu.Manager = this.barManager1;
            this.showGetItemsPopupMenu.Name = "showGetItemsPopupMenu";
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            this.imageCollection2.Images.SetKeyName(0, "form-unlock.png");
            this.imageCollection2.Images.SetKeyName(1, "query-remove.png");
            this.imageCollection2.Images.SetKeyName(2, "bookmark-remove.png");
            this.imageCollection2.Images.SetKeyName(3, "table-save.png");
            this.imageCollection2.Images.SetKeyName(4, "document_table.png");
            this.imageCollection2.Images.SetKeyName(5, "list.png");
            this.imageCollection2.Images.SetKeyName(6, "server-ok.png");
            this.imageCollection2.Images.SetKeyName(7, "database-gear.png");
            this.imageCollection2.Images.SetKeyName(8, "database_lookup.png");
            this.imageCollection2.Images.SetKeyName(9, "folder_open.png");
            this.imageCollection2.Images.SetKeyName(10, "save@16px.png");
            this.imageCollection2.Images.SetKeyName(11, "table_row-add.png");
            this.imageCollection2.Images.SetKeyName(12, "table_row-delete.png");
            this.imageCollection2.Images.SetKeyName(13, "mailing_envelopes-add.png");
            this.imageCollection2.Images.SetKeyName(14, "folder_open-add.png");
            this.imageCollection2.Images.SetKeyName(15, "database-edit.png");
            this.imageCollection2.Images.SetKeyName(16, "database-link.png");
            this.imageCollection2.Images.SetKeyName(17, "button_blue_stop.png");
            this.imageCollection2.Images.SetKeyName(18, "action_arrow_left.png");
            this.imageCollection2.Images.SetKeyName(19, "action_arrow_left_plus.png");
            this.imageCollection2.Images.SetKeyName(20, "action_arrow_right.png");
            this.imageCollection2.Images.SetKeyName(21, "action_arrow_right_plus.png");
            this.imageCollection2.Images.SetKeyName(22, "list-remove.png");
            this.imageCollection2.Images.SetKeyName(23, "internet_browse.png");
            this.imageCollection2.Images.SetKeyName(24, "import_html.png");
            this.imageCollection2.Images.SetKeyName(25, "table_field-edit.png");
            this.imageCollection2.Images.SetKeyName(26, "table-internet.png");
            this.imageCollection2.Images.SetKeyName(27, "script-edit.png");
            this.imageCollection2.Images.SetKeyName(28, "note_text-edit.png");
            this.imageCollection2.Images.SetKeyName(29, "cloud-query.png");
            this.imageCollection2.Images.SetKeyName(30, "document_refresh.png");
            this.imageCollection2.Images.SetKeyName(31, "table_merge_columns.png");
            this.imageCollection2.Images.SetKeyName(32, "button-add@16px.png");
            this.imageCollection2.Images.SetKeyName(33, "button-remove@16px.png");
            this.editSelectXsltButton.ImageOptions.ImageIndex = 27;
            this.editSelectXsltButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.editSelectXsltButton, "editSelectXsltButton");
            this.editSelectXsltButton.Name = "editSelectXsltButton";
            this.editSelectXsltButton.StyleController = this.layoutControl4;
            this.editSelectXsltButton.Click += new System.EventHandler(this.editSelectXsltButton_Click);
            this.editGetItemsBodyButton.ImageOptions.ImageIndex = 28;
            this.editGetItemsBodyButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.editGetItemsBodyButton, "editGetItemsBodyButton");
            this.editGetItemsBodyButton.Name = "editGetItemsBodyButton";
            this.editGetItemsBodyButton.StyleController = this.layoutControl4;
            this.editGetItemsBodyButton.Click += new System.EventHandler(this.editGetItemsBodyButton_Click);
            this.showExampleGetItemsRequestButton.ImageOptions.ImageIndex = 23;
            this.showExampleGetItemsRequestButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.showExampleGetItemsRequestButton, "showExampleGetItemsRequestButton");
            this.showExampleGetItemsRequestButton.Name = "showExampleGetItemsRequestButton";
            this.showExampleGetItemsRequestButton.StyleController = this.layoutControl4;
            this.showExampleGetItemsRequestButton.Click += new System.EventHandler(this.showExampleGetItemsRequestButton_Click);
            this.webServiceGetItemsPropertyGridControl.AutoGenerateRows = false;
            this.webServiceGetItemsPropertyGridControl.Cursor = System.Windows.Forms.Cursors.SizeNS;
            resources.ApplyResources(this.webServiceGetItemsPropertyGridControl, "webServiceGetItemsPropertyGridControl");
            this.webServiceGetItemsPropertyGridControl.Name = "webServiceGetItemsPropertyGridControl";
            this.webServiceGetItemsPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.webServiceGetItemsPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoExEdit1,
            this.repositoryItemComboBox1,
            this.repositoryItemTextEdit1,
            this.repositoryItemSpinEdit2,
            this.repositoryItemMemoEdit1});
            this.webServiceGetItemsPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryRow2,
            this.category1,
            this.category2,
            this.category17});
            this.webServiceGetItemsPropertyGridControl.Enter += new System.EventHandler(this.dbConnectionPropertyGridControl_Enter);
            resources.ApplyResources(this.repositoryItemMemoExEdit1, "repositoryItemMemoExEdit1");
            this.repositoryItemMemoExEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit1.Buttons"))))});
            this.repositoryItemMemoExEdit1.Name = "repositoryItemMemoExEdit1";
            resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox1.Buttons"))))});
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            resources.GetString("repositoryItemComboBox1.Items"),
            resources.GetString("repositoryItemComboBox1.Items1"),
            resources.GetString("repositoryItemComboBox1.Items2"),
            resources.GetString("repositoryItemComboBox1.Items3")});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.PasswordChar = '*';
            this.repositoryItemSpinEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemSpinEdit2.Buttons"))))});
            this.repositoryItemSpinEdit2.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.repositoryItemSpinEdit2.IsFloatValue = false;
            this.repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            this.categoryRow2.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.pGridEditorRow1,
            this.pGridEditorRow2,
            this.pGridEditorRow3,
            this.pGridEditorRow4,
            this.pGridEditorRow5});
            this.categoryRow2.Name = "categoryRow2";
            this.categoryRow2.Properties.Caption = resources.GetString("categoryRow2.Properties.Caption");
            this.pGridEditorRow1.Name = "pGridEditorRow1";
            this.pGridEditorRow1.Properties.Caption = resources.GetString("pGridEditorRow1.Properties.Caption");
            this.pGridEditorRow1.Properties.FieldName = "Url";
            this.pGridEditorRow2.Name = "pGridEditorRow2";
            this.pGridEditorRow2.Properties.Caption = resources.GetString("pGridEditorRow2.Properties.Caption");
            this.pGridEditorRow2.Properties.FieldName = "HttpMethod";
            this.pGridEditorRow2.Properties.RowEdit = this.repositoryItemComboBox1;
            this.pGridEditorRow3.Name = "pGridEditorRow3";
            this.pGridEditorRow3.Properties.Caption = resources.GetString("pGridEditorRow3.Properties.Caption");
            this.pGridEditorRow3.Properties.FieldName = "QueryString";
            this.pGridEditorRow4.Name = "pGridEditorRow4";
            this.pGridEditorRow4.Properties.Caption = resources.GetString("pGridEditorRow4.Properties.Caption");
            this.pGridEditorRow4.Properties.FieldName = "Headers";
            this.pGridEditorRow5.Name = "pGridEditorRow5";
            this.pGridEditorRow5.Properties.Caption = resources.GetString("pGridEditorRow5.Properties.Caption");
            this.pGridEditorRow5.Properties.FieldName = "Body";
            this.pGridEditorRow5.Properties.RowEdit = this.repositoryItemMemoExEdit1;
            this.category1.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbWebServiceGetItemsGetItemsXPathRow});
            this.category1.Name = "category1";
            this.category1.Properties.Caption = resources.GetString("category1.Properties.Caption");
            this.dbWebServiceGetItemsGetItemsXPathRow.Name = "dbWebServiceGetItemsGetItemsXPathRow";
            this.dbWebServiceGetItemsGetItemsXPathRow.Properties.Caption = resources.GetString("dbWebServiceGetItemsGetItemsXPathRow.Properties.Caption");
            this.dbWebServiceGetItemsGetItemsXPathRow.Properties.FieldName = "GetItemsXPath";
            this.dbWebServiceGetItemsGetItemsXPathRow.Properties.RowEdit = this.repositoryItemMemoEdit1;
            this.category2.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbWebServiceGetItemsOffsetMethodRow,
            this.dbWebServiceGetItemsRequestItemsMaxCountRow});
            this.category2.Name = "category2";
            this.category2.Properties.Caption = resources.GetString("category2.Properties.Caption");
            this.dbWebServiceGetItemsOffsetMethodRow.Name = "dbWebServiceGetItemsOffsetMethodRow";
            this.dbWebServiceGetItemsOffsetMethodRow.Properties.Caption = resources.GetString("dbWebServiceGetItemsOffsetMethodRow.Properties.Caption");
            this.dbWebServiceGetItemsOffsetMethodRow.Properties.FieldName = "OffsetMethod";
            this.dbWebServiceGetItemsRequestItemsMaxCountRow.Name = "dbWebServiceGetItemsRequestItemsMaxCountRow";
            this.dbWebServiceGetItemsRequestItemsMaxCountRow.Properties.Caption = resources.GetString("dbWebServiceGetItemsRequestItemsMaxCountRow.Properties.Caption");
            this.dbWebServiceGetItemsRequestItemsMaxCountRow.Properties.FieldName = "RequestItemsMaxCount";
            this.dbWebServiceGetItemsRequestItemsMaxCountRow.Properties.RowEdit = this.repositoryItemSpinEdit2;
            this.category17.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.xslStyleSheetRow});
            this.category17.Name = "category17";
            this.category17.Properties.Caption = resources.GetString("category17.Properties.Caption");
            this.xslStyleSheetRow.Name = "xslStyleSheetRow";
            this.xslStyleSheetRow.Properties.Caption = resources.GetString("xslStyleSheetRow.Properties.Caption");
            this.xslStyleSheetRow.Properties.FieldName = "XslStyleSheet";
            this.xslStyleSheetRow.Properties.RowEdit = this.repositoryItemMemoExEdit1;
            this.editPreInitBodyButton.ImageOptions.ImageIndex = 28;
            this.editPreInitBodyButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.editPreInitBodyButton, "editPreInitBodyButton");
            this.editPreInitBodyButton.Name = "editPreInitBodyButton";
            this.editPreInitBodyButton.StyleController = this.layoutControl4;
            this.editPreInitBodyButton.Click += new System.EventHandler(this.editPreInitBodyButton_Click);
            resources.ApplyResources(this.labelControl13, "labelControl13");
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.StyleController = this.layoutControl4;
            this.showPreInitResponseButton.ImageOptions.ImageIndex = 24;
            this.showPreInitResponseButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.showPreInitResponseButton, "showPreInitResponseButton");
            this.showPreInitResponseButton.Name = "showPreInitResponseButton";
            this.showPreInitResponseButton.StyleController = this.layoutControl4;
            this.showPreInitResponseButton.Click += new System.EventHandler(this.showPreInitResponseButton_Click);
            this.webServicePreInitPropertyGridControl.AutoGenerateRows = false;
            this.webServicePreInitPropertyGridControl.Cursor = System.Windows.Forms.Cursors.SizeNS;
            resources.ApplyResources(this.webServicePreInitPropertyGridControl, "webServicePreInitPropertyGridControl");
            this.webServicePreInitPropertyGridControl.Name = "webServicePreInitPropertyGridControl";
            this.webServicePreInitPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.webServicePreInitPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoExEdit5,
            this.repositoryItemComboBox5});
            this.webServicePreInitPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryRow3});
            this.webServicePreInitPropertyGridControl.Enter += new System.EventHandler(this.dbConnectionPropertyGridControl_Enter);
            resources.ApplyResources(this.repositoryItemMemoExEdit5, "repositoryItemMemoExEdit5");
            this.repositoryItemMemoExEdit5.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit5.Buttons"))))});
            this.repositoryItemMemoExEdit5.Name = "repositoryItemMemoExEdit5";
            resources.ApplyResources(this.repositoryItemComboBox5, "repositoryItemComboBox5");
            this.repositoryItemComboBox5.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox5.Buttons"))))});
            this.repositoryItemComboBox5.Items.AddRange(new object[] {
            resources.GetString("repositoryItemComboBox5.Items"),
            resources.GetString("repositoryItemComboBox5.Items1"),
            resources.GetString("repositoryItemComboBox5.Items2"),
            resources.GetString("repositoryItemComboBox5.Items3")});
            this.repositoryItemComboBox5.Name = "repositoryItemComboBox5";
            this.categoryRow3.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.pGridEditorRow6,
            this.pGridEditorRow7,
            this.pGridEditorRow13,
            this.pGridEditorRow14,
            this.pGridEditorRow20});
            this.categoryRow3.Name = "categoryRow3";
            this.categoryRow3.Properties.Caption = resources.GetString("categoryRow3.Properties.Caption");
            this.pGridEditorRow6.Name = "pGridEditorRow6";
            this.pGridEditorRow6.Properties.Caption = resources.GetString("pGridEditorRow6.Properties.Caption");
            this.pGridEditorRow6.Properties.FieldName = "Url";
            this.pGridEditorRow7.Name = "pGridEditorRow7";
            this.pGridEditorRow7.Properties.Caption = resources.GetString("pGridEditorRow7.Properties.Caption");
            this.pGridEditorRow7.Properties.FieldName = "HttpMethod";
            this.pGridEditorRow7.Properties.RowEdit = this.repositoryItemComboBox5;
            this.pGridEditorRow13.Name = "pGridEditorRow13";
            this.pGridEditorRow13.Properties.Caption = resources.GetString("pGridEditorRow13.Properties.Caption");
            this.pGridEditorRow13.Properties.FieldName = "QueryString";
            resources.ApplyResources(this.pGridEditorRow14, "pGridEditorRow14");
            this.pGridEditorRow14.Name = "pGridEditorRow14";
            this.pGridEditorRow14.Properties.Caption = resources.GetString("pGridEditorRow14.Properties.Caption");
            this.pGridEditorRow14.Properties.FieldName = "Headers";
            this.pGridEditorRow20.Name = "pGridEditorRow20";
            this.pGridEditorRow20.Properties.Caption = resources.GetString("pGridEditorRow20.Properties.Caption");
            this.pGridEditorRow20.Properties.FieldName = "Body";
            this.pGridEditorRow20.Properties.RowEdit = this.repositoryItemMemoExEdit5;
            this.showExamplePreInitRequestButton.ImageOptions.ImageIndex = 23;
            this.showExamplePreInitRequestButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.showExamplePreInitRequestButton, "showExamplePreInitRequestButton");
            this.showExamplePreInitRequestButton.Name = "showExamplePreInitRequestButton";
            this.showExamplePreInitRequestButton.StyleController = this.layoutControl4;
            this.showExamplePreInitRequestButton.Click += new System.EventHandler(this.showExamplePreInitRequestButton_Click);
            this.editInitBodyButton.ImageOptions.ImageIndex = 28;
            this.editInitBodyButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.editInitBodyButton, "editInitBodyButton");
            this.editInitBodyButton.Name = "editInitBodyButton";
            this.editInitBodyButton.StyleController = this.layoutControl4;
            this.editInitBodyButton.Click += new System.EventHandler(this.editInitBodyButton_Click);
            this.showInitResponseButton.ImageOptions.ImageIndex = 24;
            this.showInitResponseButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.showInitResponseButton, "showInitResponseButton");
            this.showInitResponseButton.Name = "showInitResponseButton";
            this.showInitResponseButton.StyleController = this.layoutControl4;
            this.showInitResponseButton.Click += new System.EventHandler(this.showInitResponseButton_Click);
            this.showExampleInitRequestButton.ImageOptions.ImageIndex = 23;
            this.showExampleInitRequestButton.ImageOptions.ImageList = this.imageCollection1;
            resources.ApplyResources(this.showExampleInitRequestButton, "showExampleInitRequestButton");
            this.showExampleInitRequestButton.Name = "showExampleInitRequestButton";
            this.showExampleInitRequestButton.StyleController = this.layoutControl4;
            this.showExampleInitRequestButton.Click += new System.EventHandler(this.showExampleInitRequestButton_Click);
            resources.ApplyResources(this.labelControl11, "labelControl11");
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.StyleController = this.layoutControl4;
            this.webServiceInitPropertyGridControl.AutoGenerateRows = false;
            this.webServiceInitPropertyGridControl.Cursor = System.Windows.Forms.Cursors.SizeNS;
            resources.ApplyResources(this.webServiceInitPropertyGridControl, "webServiceInitPropertyGridControl");
        }
    }
}
