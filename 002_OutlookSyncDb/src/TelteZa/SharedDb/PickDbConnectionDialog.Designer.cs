namespace TelteZa.SharedDb
{
    partial class PickDbConnectionDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PickDbConnectionDialog));
            this.providerComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.providerGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.sqlGroupBox = new DevExpress.XtraEditors.GroupControl();
            this.loadSqlDbsButton = new DevExpress.XtraEditors.SimpleButton();
            this.loadSqlServerListButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.sqlDatabasesComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.sqlPasswordTextBox = new DevExpress.XtraEditors.TextEdit();
            this.sqlUsernameTextBox = new DevExpress.XtraEditors.TextEdit();
            this.sqlLoginCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.sqlServerComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.oleDbGroupBox = new DevExpress.XtraEditors.GroupControl();
            this.warningOleDbLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.accessBrowseFileButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.accessFilenameTextBox = new DevExpress.XtraEditors.TextEdit();
            this.odbcGroupBox = new DevExpress.XtraEditors.GroupControl();
            this.loadOdbcButton = new DevExpress.XtraEditors.SimpleButton();
            this.odbcDsnComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.oracleGroupBox = new DevExpress.XtraEditors.GroupControl();
            this.label1 = new System.Windows.Forms.Label();
            this.oracleServerTextBox = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.oraclePasswordTextBox = new DevExpress.XtraEditors.TextEdit();
            this.oracleUsernameTextBox = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.propertiesButton = new DevExpress.XtraEditors.SimpleButton();
            this.quotesGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.quoteSuffixTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.quotePrefixTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.firebirdGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.firebirdPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.fbDatabaseButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.fbClientLibraryButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.fpPasswordTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.categoryRow1 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.fbDatabaseEditorRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.categoryRow2 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.fbUserIdEditorRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.fbPasswordEditorRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.categoryRow4 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.fbClientLibraryEditorRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.categoryRow3 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.dataSourceEditorRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.portEditorRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.mySqlGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.propertyDescriptionControl1 = new DevExpress.XtraVerticalGrid.PropertyDescriptionControl();
            this.mySqlPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.mySqlPasswordTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mySqlDatabaseEditorRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.mySqlServerEditorRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.mySqlPasswordEditorRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.mySqlUserIdEditorRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.sqlCeGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.sqlCeGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            this.passwordTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.sqlCeDataSourceButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.sqlCeDataSourceEditorRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.sqlCePasswordEditorRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.sqlCeMaxDatabaseSizeEditorRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.sqliteGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.sqliteDbButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.providerComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.providerGroupControl)).BeginInit();
            this.providerGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sqlGroupBox)).BeginInit();
            this.sqlGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sqlDatabasesComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlPasswordTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlUsernameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlLoginCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlServerComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oleDbGroupBox)).BeginInit();
            this.oleDbGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accessFilenameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.odbcGroupBox)).BeginInit();
            this.odbcGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.odbcDsnComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oracleGroupBox)).BeginInit();
            this.oracleGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oracleServerTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oraclePasswordTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oracleUsernameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quotesGroupControl)).BeginInit();
            this.quotesGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quoteSuffixTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.quotePrefixTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firebirdGroupControl)).BeginInit();
            this.firebirdGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.firebirdPropertyGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fbDatabaseButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fbClientLibraryButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpPasswordTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mySqlGroupControl)).BeginInit();
            this.mySqlGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mySqlPropertyGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mySqlPasswordTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlCeGroupControl)).BeginInit();
            this.sqlCeGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sqlCeGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlCeDataSourceButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqliteGroupControl)).BeginInit();
            this.sqliteGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sqliteDbButtonEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // providerComboBoxEdit
            // 
            resources.ApplyResources(this.providerComboBoxEdit, "providerComboBoxEdit");
            this.providerComboBoxEdit.Name = "providerComboBoxEdit";
            this.providerComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("providerComboBoxEdit.Properties.Buttons"))))});
            this.providerComboBoxEdit.Properties.DropDownRows = 8;
            this.providerComboBoxEdit.Properties.ImmediatePopup = true;
            this.providerComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.providerComboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.providerComboBox_SelectedIndexChanged);
            // 
            // providerGroupControl
            // 
            this.providerGroupControl.Controls.Add(this.providerComboBoxEdit);
            resources.ApplyResources(this.providerGroupControl, "providerGroupControl");
            this.providerGroupControl.Name = "providerGroupControl";
            // 
            // sqlGroupBox
            // 
            this.sqlGroupBox.Controls.Add(this.loadSqlDbsButton);
            this.sqlGroupBox.Controls.Add(this.loadSqlServerListButton);
            this.sqlGroupBox.Controls.Add(this.labelControl4);
            this.sqlGroupBox.Controls.Add(this.sqlDatabasesComboBox);
            this.sqlGroupBox.Controls.Add(this.labelControl3);
            this.sqlGroupBox.Controls.Add(this.labelControl2);
            this.sqlGroupBox.Controls.Add(this.sqlPasswordTextBox);
            this.sqlGroupBox.Controls.Add(this.sqlUsernameTextBox);
            this.sqlGroupBox.Controls.Add(this.sqlLoginCheckEdit);
            this.sqlGroupBox.Controls.Add(this.sqlServerComboBox);
            this.sqlGroupBox.Controls.Add(this.labelControl1);
            resources.ApplyResources(this.sqlGroupBox, "sqlGroupBox");
            this.sqlGroupBox.Name = "sqlGroupBox";
            // 
            // loadSqlDbsButton
            // 
            resources.ApplyResources(this.loadSqlDbsButton, "loadSqlDbsButton");
            this.loadSqlDbsButton.Name = "loadSqlDbsButton";
            this.loadSqlDbsButton.Click += new System.EventHandler(this.loadSqlDbsButton_Click);
            // 
            // loadSqlServerListButton
            // 
            resources.ApplyResources(this.loadSqlServerListButton, "loadSqlServerListButton");
            this.loadSqlServerListButton.Name = "loadSqlServerListButton";
            this.loadSqlServerListButton.Click += new System.EventHandler(this.loadSqlServerListButton_Click);
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // sqlDatabasesComboBox
            // 
            resources.ApplyResources(this.sqlDatabasesComboBox, "sqlDatabasesComboBox");
            this.sqlDatabasesComboBox.Name = "sqlDatabasesComboBox";
            this.sqlDatabasesComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("sqlDatabasesComboBox.Properties.Buttons"))))});
            this.sqlDatabasesComboBox.EditValueChanged += new System.EventHandler(this.sqlDatabasesComboBox_TextChanged);
            this.sqlDatabasesComboBox.Enter += new System.EventHandler(this.sqlDatabasesComboBox_Enter);
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // sqlPasswordTextBox
            // 
            resources.ApplyResources(this.sqlPasswordTextBox, "sqlPasswordTextBox");
            this.sqlPasswordTextBox.Name = "sqlPasswordTextBox";
            this.sqlPasswordTextBox.Properties.PasswordChar = '*';
            this.sqlPasswordTextBox.EditValueChanged += new System.EventHandler(this.sqlPasswordTextBox_TextChanged);
            // 
            // sqlUsernameTextBox
            // 
            resources.ApplyResources(this.sqlUsernameTextBox, "sqlUsernameTextBox");
            this.sqlUsernameTextBox.Name = "sqlUsernameTextBox";
            this.sqlUsernameTextBox.EditValueChanged += new System.EventHandler(this.sqlUsernameTextBox_TextChanged);
            // 
            // sqlLoginCheckEdit
            // 
            resources.ApplyResources(this.sqlLoginCheckEdit, "sqlLoginCheckEdit");
            this.sqlLoginCheckEdit.Name = "sqlLoginCheckEdit";
            this.sqlLoginCheckEdit.Properties.Caption = resources.GetString("sqlLoginCheckEdit.Properties.Caption");
            this.sqlLoginCheckEdit.CheckedChanged += new System.EventHandler(this.sqlLoginCheckEdit_CheckedChanged);
            // 
            // sqlServerComboBox
            // 
            resources.ApplyResources(this.sqlServerComboBox, "sqlServerComboBox");
            this.sqlServerComboBox.Name = "sqlServerComboBox";
            this.sqlServerComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("sqlServerComboBox.Properties.Buttons"))))});
            this.sqlServerComboBox.EditValueChanged += new System.EventHandler(this.sqlServerComboBox_TextChanged);
            this.sqlServerComboBox.Enter += new System.EventHandler(this.sqlServerComboBox_Enter);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // oleDbGroupBox
            // 
            this.oleDbGroupBox.Controls.Add(this.warningOleDbLabelControl);
            this.oleDbGroupBox.Controls.Add(this.accessBrowseFileButton);
            this.oleDbGroupBox.Controls.Add(this.labelControl5);
            this.oleDbGroupBox.Controls.Add(this.accessFilenameTextBox);
            resources.ApplyResources(this.oleDbGroupBox, "oleDbGroupBox");
            this.oleDbGroupBox.Name = "oleDbGroupBox";
            // 
            // warningOleDbLabelControl
            // 
            this.warningOleDbLabelControl.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("warningOleDbLabelControl.Appearance.Font")));
            this.warningOleDbLabelControl.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.warningOleDbLabelControl, "warningOleDbLabelControl");
            this.warningOleDbLabelControl.Name = "warningOleDbLabelControl";
            // 
            // accessBrowseFileButton
            // 
            resources.ApplyResources(this.accessBrowseFileButton, "accessBrowseFileButton");
            this.accessBrowseFileButton.Name = "accessBrowseFileButton";
            this.accessBrowseFileButton.Click += new System.EventHandler(this.accessBrowseFileButton_Click);
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // accessFilenameTextBox
            // 
            resources.ApplyResources(this.accessFilenameTextBox, "accessFilenameTextBox");
            this.accessFilenameTextBox.Name = "accessFilenameTextBox";
            this.accessFilenameTextBox.EditValueChanged += new System.EventHandler(this.accessFilenameTextBox_TextChanged);
            // 
            // odbcGroupBox
            // 
            this.odbcGroupBox.Controls.Add(this.loadOdbcButton);
            this.odbcGroupBox.Controls.Add(this.odbcDsnComboBox);
            resources.ApplyResources(this.odbcGroupBox, "odbcGroupBox");
            this.odbcGroupBox.Name = "odbcGroupBox";
            // 
            // loadOdbcButton
            // 
            resources.ApplyResources(this.loadOdbcButton, "loadOdbcButton");
            this.loadOdbcButton.Name = "loadOdbcButton";
            this.loadOdbcButton.Click += new System.EventHandler(this.loadOdbcButton_Click);
            // 
            // odbcDsnComboBox
            // 
            resources.ApplyResources(this.odbcDsnComboBox, "odbcDsnComboBox");
            this.odbcDsnComboBox.Name = "odbcDsnComboBox";
            this.odbcDsnComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("odbcDsnComboBox.Properties.Buttons"))))});
            this.odbcDsnComboBox.EditValueChanged += new System.EventHandler(this.odbcDsnComboBox_TextChanged);
            this.odbcDsnComboBox.Enter += new System.EventHandler(this.odbcDsnComboBox_Enter);
            // 
            // oracleGroupBox
            // 
            this.oracleGroupBox.Controls.Add(this.label1);
            this.oracleGroupBox.Controls.Add(this.oracleServerTextBox);
            this.oracleGroupBox.Controls.Add(this.labelControl7);
            this.oracleGroupBox.Controls.Add(this.labelControl8);
            this.oracleGroupBox.Controls.Add(this.oraclePasswordTextBox);
            this.oracleGroupBox.Controls.Add(this.oracleUsernameTextBox);
            this.oracleGroupBox.Controls.Add(this.labelControl9);
            resources.ApplyResources(this.oracleGroupBox, "oracleGroupBox");
            this.oracleGroupBox.Name = "oracleGroupBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // oracleServerTextBox
            // 
            resources.ApplyResources(this.oracleServerTextBox, "oracleServerTextBox");
            this.oracleServerTextBox.Name = "oracleServerTextBox";
            this.oracleServerTextBox.EditValueChanged += new System.EventHandler(this.oracleServerTextBox_TextChanged);
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // labelControl8
            // 
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.Name = "labelControl8";
            // 
            // oraclePasswordTextBox
            // 
            resources.ApplyResources(this.oraclePasswordTextBox, "oraclePasswordTextBox");
            this.oraclePasswordTextBox.Name = "oraclePasswordTextBox";
            this.oraclePasswordTextBox.Properties.PasswordChar = '*';
            this.oraclePasswordTextBox.EditValueChanged += new System.EventHandler(this.oraclePasswordTextBox_TextChanged);
            // 
            // oracleUsernameTextBox
            // 
            resources.ApplyResources(this.oracleUsernameTextBox, "oracleUsernameTextBox");
            this.oracleUsernameTextBox.Name = "oracleUsernameTextBox";
            this.oracleUsernameTextBox.EditValueChanged += new System.EventHandler(this.oracleUsernameTextBox_TextChanged);
            // 
            // labelControl9
            // 
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Name = "labelControl9";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // propertiesButton
            // 
            resources.ApplyResources(this.propertiesButton, "propertiesButton");
            this.propertiesButton.Name = "propertiesButton";
            this.propertiesButton.Click += new System.EventHandler(this.propertiesButton_Click);
            // 
            // quotesGroupControl
            // 
            this.quotesGroupControl.Controls.Add(this.labelControl10);
            this.quotesGroupControl.Controls.Add(this.labelControl6);
            this.quotesGroupControl.Controls.Add(this.quoteSuffixTextEdit);
            this.quotesGroupControl.Controls.Add(this.quotePrefixTextEdit);
            resources.ApplyResources(this.quotesGroupControl, "quotesGroupControl");
            this.quotesGroupControl.Name = "quotesGroupControl";
            // 
            // labelControl10
            // 
            resources.ApplyResources(this.labelControl10, "labelControl10");
            this.labelControl10.Name = "labelControl10";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // quoteSuffixTextEdit
            // 
            resources.ApplyResources(this.quoteSuffixTextEdit, "quoteSuffixTextEdit");
            this.quoteSuffixTextEdit.Name = "quoteSuffixTextEdit";
            // 
            // quotePrefixTextEdit
            // 
            resources.ApplyResources(this.quotePrefixTextEdit, "quotePrefixTextEdit");
            this.quotePrefixTextEdit.Name = "quotePrefixTextEdit";
            // 
            // firebirdGroupControl
            // 
            this.firebirdGroupControl.Controls.Add(this.firebirdPropertyGridControl);
            resources.ApplyResources(this.firebirdGroupControl, "firebirdGroupControl");
            this.firebirdGroupControl.Name = "firebirdGroupControl";
            // 
            // firebirdPropertyGridControl
            // 
            this.firebirdPropertyGridControl.AutoGenerateRows = false;
            this.firebirdPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.firebirdPropertyGridControl, "firebirdPropertyGridControl");
            this.firebirdPropertyGridControl.Name = "firebirdPropertyGridControl";
            this.firebirdPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.fbDatabaseButtonEdit,
            this.fbClientLibraryButtonEdit,
            this.fpPasswordTextEdit});
            this.firebirdPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryRow1,
            this.categoryRow2,
            this.categoryRow4,
            this.categoryRow3});
            // 
            // fbDatabaseButtonEdit
            // 
            resources.ApplyResources(this.fbDatabaseButtonEdit, "fbDatabaseButtonEdit");
            this.fbDatabaseButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.fbDatabaseButtonEdit.Name = "fbDatabaseButtonEdit";
            this.fbDatabaseButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.fbDatabaseButtonEdit_ButtonClick);
            // 
            // fbClientLibraryButtonEdit
            // 
            resources.ApplyResources(this.fbClientLibraryButtonEdit, "fbClientLibraryButtonEdit");
            this.fbClientLibraryButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.fbClientLibraryButtonEdit.Name = "fbClientLibraryButtonEdit";
            this.fbClientLibraryButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.fbClientLibraryButtonEdit_ButtonClick);
            // 
            // fpPasswordTextEdit
            // 
            resources.ApplyResources(this.fpPasswordTextEdit, "fpPasswordTextEdit");
            this.fpPasswordTextEdit.Name = "fpPasswordTextEdit";
            this.fpPasswordTextEdit.PasswordChar = '*';
            // 
            // categoryRow1
            // 
            this.categoryRow1.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.fbDatabaseEditorRow});
            this.categoryRow1.Name = "categoryRow1";
            this.categoryRow1.Properties.Caption = resources.GetString("categoryRow1.Properties.Caption");
            // 
            // fbDatabaseEditorRow
            // 
            this.fbDatabaseEditorRow.Name = "fbDatabaseEditorRow";
            this.fbDatabaseEditorRow.Properties.Caption = resources.GetString("fbDatabaseEditorRow.Properties.Caption");
            this.fbDatabaseEditorRow.Properties.FieldName = "Database";
            this.fbDatabaseEditorRow.Properties.RowEdit = this.fbDatabaseButtonEdit;
            // 
            // categoryRow2
            // 
            this.categoryRow2.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.fbUserIdEditorRow,
            this.fbPasswordEditorRow});
            this.categoryRow2.Name = "categoryRow2";
            this.categoryRow2.Properties.Caption = resources.GetString("categoryRow2.Properties.Caption");
            // 
            // fbUserIdEditorRow
            // 
            this.fbUserIdEditorRow.Name = "fbUserIdEditorRow";
            this.fbUserIdEditorRow.Properties.Caption = resources.GetString("fbUserIdEditorRow.Properties.Caption");
            this.fbUserIdEditorRow.Properties.FieldName = "UserID";
            // 
            // fbPasswordEditorRow
            // 
            this.fbPasswordEditorRow.Name = "fbPasswordEditorRow";
            this.fbPasswordEditorRow.Properties.Caption = resources.GetString("fbPasswordEditorRow.Properties.Caption");
            this.fbPasswordEditorRow.Properties.FieldName = "Password";
            this.fbPasswordEditorRow.Properties.RowEdit = this.fpPasswordTextEdit;
            // 
            // categoryRow4
            // 
            this.categoryRow4.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.fbClientLibraryEditorRow});
            this.categoryRow4.Name = "categoryRow4";
            this.categoryRow4.Properties.Caption = resources.GetString("categoryRow4.Properties.Caption");
            // 
            // fbClientLibraryEditorRow
            // 
            this.fbClientLibraryEditorRow.Name = "fbClientLibraryEditorRow";
            this.fbClientLibraryEditorRow.Properties.Caption = resources.GetString("fbClientLibraryEditorRow.Properties.Caption");
            this.fbClientLibraryEditorRow.Properties.FieldName = "ClientLibrary";
            this.fbClientLibraryEditorRow.Properties.RowEdit = this.fbClientLibraryButtonEdit;
            // 
            // categoryRow3
            // 
            this.categoryRow3.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dataSourceEditorRow,
            this.portEditorRow});
            this.categoryRow3.Name = "categoryRow3";
            this.categoryRow3.Properties.Caption = resources.GetString("categoryRow3.Properties.Caption");
            // 
            // dataSourceEditorRow
            // 
            this.dataSourceEditorRow.Name = "dataSourceEditorRow";
            this.dataSourceEditorRow.Properties.Caption = resources.GetString("dataSourceEditorRow.Properties.Caption");
            this.dataSourceEditorRow.Properties.FieldName = "DataSource";
            // 
            // portEditorRow
            // 
            this.portEditorRow.Name = "portEditorRow";
            this.portEditorRow.Properties.Caption = resources.GetString("portEditorRow.Properties.Caption");
            this.portEditorRow.Properties.FieldName = "Port";
            // 
            // mySqlGroupControl
            // 
            this.mySqlGroupControl.Controls.Add(this.propertyDescriptionControl1);
            this.mySqlGroupControl.Controls.Add(this.mySqlPropertyGridControl);
            resources.ApplyResources(this.mySqlGroupControl, "mySqlGroupControl");
            this.mySqlGroupControl.Name = "mySqlGroupControl";
            // 
            // propertyDescriptionControl1
            // 
            resources.ApplyResources(this.propertyDescriptionControl1, "propertyDescriptionControl1");
            this.propertyDescriptionControl1.Name = "propertyDescriptionControl1";
            this.propertyDescriptionControl1.PropertyGrid = this.mySqlPropertyGridControl;
            this.propertyDescriptionControl1.TabStop = false;
            // 
            // mySqlPropertyGridControl
            // 
            this.mySqlPropertyGridControl.AutoGenerateRows = false;
            this.mySqlPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mySqlPropertyGridControl, "mySqlPropertyGridControl");
            this.mySqlPropertyGridControl.Name = "mySqlPropertyGridControl";
            this.mySqlPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mySqlPasswordTextEdit});
            this.mySqlPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.mySqlDatabaseEditorRow,
            this.mySqlServerEditorRow,
            this.mySqlPasswordEditorRow,
            this.mySqlUserIdEditorRow});
            // 
            // mySqlPasswordTextEdit
            // 
            resources.ApplyResources(this.mySqlPasswordTextEdit, "mySqlPasswordTextEdit");
            this.mySqlPasswordTextEdit.Name = "mySqlPasswordTextEdit";
            this.mySqlPasswordTextEdit.PasswordChar = '*';
            // 
            // mySqlDatabaseEditorRow
            // 
            this.mySqlDatabaseEditorRow.Name = "mySqlDatabaseEditorRow";
            this.mySqlDatabaseEditorRow.Properties.Caption = resources.GetString("mySqlDatabaseEditorRow.Properties.Caption");
            this.mySqlDatabaseEditorRow.Properties.FieldName = "Database";
            // 
            // mySqlServerEditorRow
            // 
            this.mySqlServerEditorRow.Name = "mySqlServerEditorRow";
            this.mySqlServerEditorRow.Properties.Caption = resources.GetString("mySqlServerEditorRow.Properties.Caption");
            this.mySqlServerEditorRow.Properties.FieldName = "Server";
            // 
            // mySqlPasswordEditorRow
            // 
            this.mySqlPasswordEditorRow.Name = "mySqlPasswordEditorRow";
            this.mySqlPasswordEditorRow.Properties.Caption = resources.GetString("mySqlPasswordEditorRow.Properties.Caption");
            this.mySqlPasswordEditorRow.Properties.FieldName = "Password";
            this.mySqlPasswordEditorRow.Properties.RowEdit = this.mySqlPasswordTextEdit;
            // 
            // mySqlUserIdEditorRow
            // 
            this.mySqlUserIdEditorRow.Name = "mySqlUserIdEditorRow";
            this.mySqlUserIdEditorRow.Properties.Caption = resources.GetString("mySqlUserIdEditorRow.Properties.Caption");
            this.mySqlUserIdEditorRow.Properties.FieldName = "UserID";
            // 
            // sqlCeGroupControl
            // 
            this.sqlCeGroupControl.Controls.Add(this.sqlCeGridControl);
            resources.ApplyResources(this.sqlCeGroupControl, "sqlCeGroupControl");
            this.sqlCeGroupControl.Name = "sqlCeGroupControl";
            // 
            // sqlCeGridControl
            // 
            this.sqlCeGridControl.AutoGenerateRows = false;
            this.sqlCeGridControl.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.sqlCeGridControl, "sqlCeGridControl");
            this.sqlCeGridControl.Name = "sqlCeGridControl";
            this.sqlCeGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.passwordTextEdit,
            this.sqlCeDataSourceButtonEdit});
            this.sqlCeGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.sqlCeDataSourceEditorRow,
            this.sqlCePasswordEditorRow,
            this.sqlCeMaxDatabaseSizeEditorRow});
            // 
            // passwordTextEdit
            // 
            resources.ApplyResources(this.passwordTextEdit, "passwordTextEdit");
            this.passwordTextEdit.Name = "passwordTextEdit";
            this.passwordTextEdit.PasswordChar = '*';
            // 
            // sqlCeDataSourceButtonEdit
            // 
            resources.ApplyResources(this.sqlCeDataSourceButtonEdit, "sqlCeDataSourceButtonEdit");
            this.sqlCeDataSourceButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.sqlCeDataSourceButtonEdit.Name = "sqlCeDataSourceButtonEdit";
            this.sqlCeDataSourceButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.sqlCeDataSourceButtonEdit_ButtonClick);
            // 
            // sqlCeDataSourceEditorRow
            // 
            this.sqlCeDataSourceEditorRow.Name = "sqlCeDataSourceEditorRow";
            this.sqlCeDataSourceEditorRow.Properties.Caption = resources.GetString("sqlCeDataSourceEditorRow.Properties.Caption");
            this.sqlCeDataSourceEditorRow.Properties.FieldName = "data source";
            this.sqlCeDataSourceEditorRow.Properties.RowEdit = this.sqlCeDataSourceButtonEdit;
            // 
            // sqlCePasswordEditorRow
            // 
            this.sqlCePasswordEditorRow.Name = "sqlCePasswordEditorRow";
            this.sqlCePasswordEditorRow.Properties.Caption = resources.GetString("sqlCePasswordEditorRow.Properties.Caption");
            this.sqlCePasswordEditorRow.Properties.FieldName = "password";
            this.sqlCePasswordEditorRow.Properties.RowEdit = this.passwordTextEdit;
            // 
            // sqlCeMaxDatabaseSizeEditorRow
            // 
            this.sqlCeMaxDatabaseSizeEditorRow.Name = "sqlCeMaxDatabaseSizeEditorRow";
            this.sqlCeMaxDatabaseSizeEditorRow.Properties.Caption = resources.GetString("sqlCeMaxDatabaseSizeEditorRow.Properties.Caption");
            this.sqlCeMaxDatabaseSizeEditorRow.Properties.FieldName = "max database size";
            // 
            // sqliteGroupControl
            // 
            this.sqliteGroupControl.Controls.Add(this.sqliteDbButtonEdit);
            resources.ApplyResources(this.sqliteGroupControl, "sqliteGroupControl");
            this.sqliteGroupControl.Name = "sqliteGroupControl";
            // 
            // sqliteDbButtonEdit
            // 
            resources.ApplyResources(this.sqliteDbButtonEdit, "sqliteDbButtonEdit");
            this.sqliteDbButtonEdit.Name = "sqliteDbButtonEdit";
            this.sqliteDbButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.sqliteDbButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.sqliteDbButtonEdit_ButtonClick);
            this.sqliteDbButtonEdit.EditValueChanged += new System.EventHandler(this.sqliteDbButtonEdit_EditValueChanged);
            // 
            // PickDbConnectionDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.quotesGroupControl);
            this.Controls.Add(this.propertiesButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.providerGroupControl);
            this.Controls.Add(this.mySqlGroupControl);
            this.Controls.Add(this.oracleGroupBox);
            this.Controls.Add(this.sqlGroupBox);
            this.Controls.Add(this.firebirdGroupControl);
            this.Controls.Add(this.sqlCeGroupControl);
            this.Controls.Add(this.oleDbGroupBox);
            this.Controls.Add(this.odbcGroupBox);
            this.Controls.Add(this.sqliteGroupControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PickDbConnectionDialog";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.providerComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.providerGroupControl)).EndInit();
            this.providerGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sqlGroupBox)).EndInit();
            this.sqlGroupBox.ResumeLayout(false);
            this.sqlGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sqlDatabasesComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlPasswordTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlUsernameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlLoginCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlServerComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oleDbGroupBox)).EndInit();
            this.oleDbGroupBox.ResumeLayout(false);
            this.oleDbGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.accessFilenameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.odbcGroupBox)).EndInit();
            this.odbcGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.odbcDsnComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oracleGroupBox)).EndInit();
            this.oracleGroupBox.ResumeLayout(false);
            this.oracleGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oracleServerTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oraclePasswordTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oracleUsernameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quotesGroupControl)).EndInit();
            this.quotesGroupControl.ResumeLayout(false);
            this.quotesGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quoteSuffixTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.quotePrefixTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firebirdGroupControl)).EndInit();
            this.firebirdGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.firebirdPropertyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fbDatabaseButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fbClientLibraryButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpPasswordTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mySqlGroupControl)).EndInit();
            this.mySqlGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mySqlPropertyGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mySqlPasswordTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlCeGroupControl)).EndInit();
            this.sqlCeGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sqlCeGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlCeDataSourceButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqliteGroupControl)).EndInit();
            this.sqliteGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sqliteDbButtonEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.ComboBoxEdit providerComboBoxEdit;
        private DevExpress.XtraEditors.GroupControl providerGroupControl;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit sqlServerComboBox;
        private DevExpress.XtraEditors.CheckEdit sqlLoginCheckEdit;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit sqlDatabasesComboBox;
        private DevExpress.XtraEditors.TextEdit sqlPasswordTextBox;
        private DevExpress.XtraEditors.SimpleButton loadSqlDbsButton;
        private DevExpress.XtraEditors.SimpleButton loadSqlServerListButton;
        private DevExpress.XtraEditors.GroupControl oleDbGroupBox;
        private DevExpress.XtraEditors.GroupControl sqlGroupBox;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit accessFilenameTextBox;
        private DevExpress.XtraEditors.SimpleButton accessBrowseFileButton;
        private DevExpress.XtraEditors.GroupControl odbcGroupBox;
        private DevExpress.XtraEditors.SimpleButton loadOdbcButton;
        private DevExpress.XtraEditors.ComboBoxEdit odbcDsnComboBox;
        private DevExpress.XtraEditors.GroupControl oracleGroupBox;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit oraclePasswordTextBox;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit oracleServerTextBox;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit sqlUsernameTextBox;
        private DevExpress.XtraEditors.TextEdit oracleUsernameTextBox;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton propertiesButton;
        private DevExpress.XtraEditors.LabelControl warningOleDbLabelControl;
        private DevExpress.XtraEditors.GroupControl quotesGroupControl;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit quotePrefixTextEdit;
        private DevExpress.XtraEditors.TextEdit quoteSuffixTextEdit;
        private DevExpress.XtraEditors.GroupControl firebirdGroupControl;
        private DevExpress.XtraVerticalGrid.PropertyGridControl firebirdPropertyGridControl;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow dataSourceEditorRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow fbClientLibraryEditorRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow fbUserIdEditorRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow fbPasswordEditorRow;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow1;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow2;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow portEditorRow;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow3;
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow4;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit fbDatabaseButtonEdit;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow fbDatabaseEditorRow;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit fbClientLibraryButtonEdit;
        private DevExpress.XtraEditors.GroupControl mySqlGroupControl;
        private DevExpress.XtraVerticalGrid.PropertyGridControl mySqlPropertyGridControl;
        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl propertyDescriptionControl1;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow mySqlServerEditorRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow mySqlPasswordEditorRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow mySqlUserIdEditorRow;
        private DevExpress.XtraEditors.GroupControl sqlCeGroupControl;
        private DevExpress.XtraVerticalGrid.PropertyGridControl sqlCeGridControl;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow sqlCeDataSourceEditorRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow sqlCePasswordEditorRow;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow sqlCeMaxDatabaseSizeEditorRow;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit passwordTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit sqlCeDataSourceButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit fpPasswordTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mySqlPasswordTextEdit;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow mySqlDatabaseEditorRow;
        private DevExpress.XtraEditors.GroupControl sqliteGroupControl;
        private DevExpress.XtraEditors.ButtonEdit sqliteDbButtonEdit;
    }
}
