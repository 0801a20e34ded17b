namespace OutlookSyncDb.SynchronizeAnalysis
{
    partial class ConfigureSyncStateConnectionDialog
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureSyncStateConnectionDialog));
            this.sqlGroupBox = new DevExpress.XtraEditors.GroupControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.loadSqlServerListButton = new DevExpress.XtraEditors.SimpleButton();
            this.dbFilePathButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.appSettingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.propertiesButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.sqlPasswordTextBox = new DevExpress.XtraEditors.TextEdit();
            this.sqlDatabaseTextBox = new DevExpress.XtraEditors.TextEdit();
            this.sqlUsernameTextBox = new DevExpress.XtraEditors.TextEdit();
            this.sqlLoginCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.sqlServerComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.useMdfCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.commonSqlGroupBox = new DevExpress.XtraEditors.GroupControl();
            this.commonSqlServerComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.commonLoadSqlServerListButton = new DevExpress.XtraEditors.SimpleButton();
            this.commonSqlDatabaseTextBox = new DevExpress.XtraEditors.TextEdit();
            this.commonSqlLoginCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.commonSqlUsernameTextBox = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.commonSqlPasswordTextBox = new DevExpress.XtraEditors.TextEdit();
            this.commonPropertiesButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.useCommonDbCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.sqlGroupBox)).BeginInit();
            this.sqlGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbFilePathButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appSettingsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlPasswordTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlDatabaseTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlUsernameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlLoginCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlServerComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useMdfCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonSqlGroupBox)).BeginInit();
            this.commonSqlGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commonSqlServerComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonSqlDatabaseTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonSqlLoginCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonSqlUsernameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonSqlPasswordTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useCommonDbCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sqlGroupBox
            // 
            this.sqlGroupBox.Controls.Add(this.labelControl5);
            this.sqlGroupBox.Controls.Add(this.loadSqlServerListButton);
            this.sqlGroupBox.Controls.Add(this.dbFilePathButtonEdit);
            this.sqlGroupBox.Controls.Add(this.labelControl3);
            this.sqlGroupBox.Controls.Add(this.propertiesButton);
            this.sqlGroupBox.Controls.Add(this.labelControl4);
            this.sqlGroupBox.Controls.Add(this.labelControl2);
            this.sqlGroupBox.Controls.Add(this.sqlPasswordTextBox);
            this.sqlGroupBox.Controls.Add(this.sqlDatabaseTextBox);
            this.sqlGroupBox.Controls.Add(this.sqlUsernameTextBox);
            this.sqlGroupBox.Controls.Add(this.sqlLoginCheckEdit);
            this.sqlGroupBox.Controls.Add(this.sqlServerComboBox);
            this.sqlGroupBox.Controls.Add(this.labelControl1);
            resources.ApplyResources(this.sqlGroupBox, "sqlGroupBox");
            this.sqlGroupBox.Name = "sqlGroupBox";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // loadSqlServerListButton
            // 
            resources.ApplyResources(this.loadSqlServerListButton, "loadSqlServerListButton");
            this.loadSqlServerListButton.Name = "loadSqlServerListButton";
            this.loadSqlServerListButton.Click += new System.EventHandler(this.loadSqlServerListButton_Click);
            // 
            // dbFilePathButtonEdit
            // 
            this.dbFilePathButtonEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.appSettingsBindingSource, "MdfFilePath", true));
            resources.ApplyResources(this.dbFilePathButtonEdit, "dbFilePathButtonEdit");
            this.dbFilePathButtonEdit.Name = "dbFilePathButtonEdit";
            this.dbFilePathButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dbFilePathButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.dbFilePathButtonEdit_ButtonClick);
            // 
            // appSettingsBindingSource
            // 
            this.appSettingsBindingSource.DataSource = typeof(OutlookSyncDb.Common.AppSettings);
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // propertiesButton
            // 
            resources.ApplyResources(this.propertiesButton, "propertiesButton");
            this.propertiesButton.Name = "propertiesButton";
            this.propertiesButton.Click += new System.EventHandler(this.propertiesButton_Click);
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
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
            // sqlDatabaseTextBox
            // 
            resources.ApplyResources(this.sqlDatabaseTextBox, "sqlDatabaseTextBox");
            this.sqlDatabaseTextBox.Name = "sqlDatabaseTextBox";
            this.sqlDatabaseTextBox.EditValueChanged += new System.EventHandler(this.sqlDatabasesComboBox_TextChanged);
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
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl6
            // 
            this.labelControl6.AllowHtmlString = true;
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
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
            // useMdfCheckEdit
            // 
            this.useMdfCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.appSettingsBindingSource, "UseMdfForSyncState", true));
            resources.ApplyResources(this.useMdfCheckEdit, "useMdfCheckEdit");
            this.useMdfCheckEdit.Name = "useMdfCheckEdit";
            this.useMdfCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.useMdfCheckEdit.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.useMdfCheckEdit.Properties.Caption = resources.GetString("useMdfCheckEdit.Properties.Caption");
            this.useMdfCheckEdit.CheckedChanged += new System.EventHandler(this.useMdfCheckEdit_CheckedChanged);
            // 
            // commonSqlGroupBox
            // 
            this.commonSqlGroupBox.Controls.Add(this.commonSqlServerComboBox);
            this.commonSqlGroupBox.Controls.Add(this.commonLoadSqlServerListButton);
            this.commonSqlGroupBox.Controls.Add(this.commonSqlDatabaseTextBox);
            this.commonSqlGroupBox.Controls.Add(this.commonSqlLoginCheckEdit);
            this.commonSqlGroupBox.Controls.Add(this.commonSqlUsernameTextBox);
            this.commonSqlGroupBox.Controls.Add(this.labelControl9);
            this.commonSqlGroupBox.Controls.Add(this.commonSqlPasswordTextBox);
            this.commonSqlGroupBox.Controls.Add(this.commonPropertiesButton);
            this.commonSqlGroupBox.Controls.Add(this.labelControl7);
            this.commonSqlGroupBox.Controls.Add(this.labelControl8);
            this.commonSqlGroupBox.Controls.Add(this.labelControl11);
            resources.ApplyResources(this.commonSqlGroupBox, "commonSqlGroupBox");
            this.commonSqlGroupBox.Name = "commonSqlGroupBox";
            // 
            // commonSqlServerComboBox
            // 
            resources.ApplyResources(this.commonSqlServerComboBox, "commonSqlServerComboBox");
            this.commonSqlServerComboBox.Name = "commonSqlServerComboBox";
            this.commonSqlServerComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("commonSqlServerComboBox.Properties.Buttons"))))});
            this.commonSqlServerComboBox.TextChanged += new System.EventHandler(this.commonSqlServerComboBox_TextChanged);
            // 
            // commonLoadSqlServerListButton
            // 
            resources.ApplyResources(this.commonLoadSqlServerListButton, "commonLoadSqlServerListButton");
            this.commonLoadSqlServerListButton.Name = "commonLoadSqlServerListButton";
            this.commonLoadSqlServerListButton.Click += new System.EventHandler(this.commonLoadSqlServerListButton_Click);
            // 
            // commonSqlDatabaseTextBox
            // 
            resources.ApplyResources(this.commonSqlDatabaseTextBox, "commonSqlDatabaseTextBox");
            this.commonSqlDatabaseTextBox.Name = "commonSqlDatabaseTextBox";
            this.commonSqlDatabaseTextBox.EditValueChanged += new System.EventHandler(this.commonSqlDatabaseTextBox_EditValueChanged);
            // 
            // commonSqlLoginCheckEdit
            // 
            resources.ApplyResources(this.commonSqlLoginCheckEdit, "commonSqlLoginCheckEdit");
            this.commonSqlLoginCheckEdit.Name = "commonSqlLoginCheckEdit";
            this.commonSqlLoginCheckEdit.Properties.Caption = resources.GetString("commonSqlLoginCheckEdit.Properties.Caption");
            this.commonSqlLoginCheckEdit.CheckedChanged += new System.EventHandler(this.commonSqlLoginCheckEdit_CheckedChanged);
            // 
            // commonSqlUsernameTextBox
            // 
            resources.ApplyResources(this.commonSqlUsernameTextBox, "commonSqlUsernameTextBox");
            this.commonSqlUsernameTextBox.Name = "commonSqlUsernameTextBox";
            this.commonSqlUsernameTextBox.EditValueChanged += new System.EventHandler(this.commonSqlUsernameTextBox_EditValueChanged);
            // 
            // labelControl9
            // 
            resources.ApplyResources(this.labelControl9, "labelControl9");
            this.labelControl9.Name = "labelControl9";
            // 
            // commonSqlPasswordTextBox
            // 
            resources.ApplyResources(this.commonSqlPasswordTextBox, "commonSqlPasswordTextBox");
            this.commonSqlPasswordTextBox.Name = "commonSqlPasswordTextBox";
            this.commonSqlPasswordTextBox.Properties.PasswordChar = '*';
            this.commonSqlPasswordTextBox.EditValueChanged += new System.EventHandler(this.commonSqlPasswordTextBox_EditValueChanged);
            // 
            // commonPropertiesButton
            // 
            resources.ApplyResources(this.commonPropertiesButton, "commonPropertiesButton");
            this.commonPropertiesButton.Name = "commonPropertiesButton";
            this.commonPropertiesButton.Click += new System.EventHandler(this.commonPropertiesButton_Click);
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
            // labelControl11
            // 
            resources.ApplyResources(this.labelControl11, "labelControl11");
            this.labelControl11.Name = "labelControl11";
            // 
            // useCommonDbCheckEdit
            // 
            this.useCommonDbCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.appSettingsBindingSource, "UseCommonSyncStateDb", true));
            resources.ApplyResources(this.useCommonDbCheckEdit, "useCommonDbCheckEdit");
            this.useCommonDbCheckEdit.Name = "useCommonDbCheckEdit";
            this.useCommonDbCheckEdit.Properties.Caption = resources.GetString("useCommonDbCheckEdit.Properties.Caption");
            this.useCommonDbCheckEdit.CheckedChanged += new System.EventHandler(this.useCommonDbCheckEdit_CheckedChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.commonSqlGroupBox);
            this.groupControl1.Controls.Add(this.labelControl6);
            this.groupControl1.Controls.Add(this.sqlGroupBox);
            this.groupControl1.Controls.Add(this.useMdfCheckEdit);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // ConfigureSyncStateConnectionDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.useCommonDbCheckEdit);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigureSyncStateConnectionDialog";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.sqlGroupBox)).EndInit();
            this.sqlGroupBox.ResumeLayout(false);
            this.sqlGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbFilePathButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appSettingsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlPasswordTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlDatabaseTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlUsernameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlLoginCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlServerComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useMdfCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonSqlGroupBox)).EndInit();
            this.commonSqlGroupBox.ResumeLayout(false);
            this.commonSqlGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.commonSqlServerComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonSqlDatabaseTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonSqlLoginCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonSqlUsernameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commonSqlPasswordTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useCommonDbCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit sqlServerComboBox;
        private DevExpress.XtraEditors.CheckEdit sqlLoginCheckEdit;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit sqlPasswordTextBox;
        private DevExpress.XtraEditors.SimpleButton loadSqlServerListButton;
        private DevExpress.XtraEditors.GroupControl sqlGroupBox;
        private DevExpress.XtraEditors.TextEdit sqlUsernameTextBox;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.SimpleButton propertiesButton;
        private DevExpress.XtraEditors.TextEdit sqlDatabaseTextBox;
        private DevExpress.XtraEditors.ButtonEdit dbFilePathButtonEdit;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.CheckEdit useMdfCheckEdit;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CheckEdit useCommonDbCheckEdit;
        private DevExpress.XtraEditors.GroupControl commonSqlGroupBox;
        private DevExpress.XtraEditors.ComboBoxEdit commonSqlServerComboBox;
        private DevExpress.XtraEditors.SimpleButton commonLoadSqlServerListButton;
        private DevExpress.XtraEditors.TextEdit commonSqlDatabaseTextBox;
        private DevExpress.XtraEditors.CheckEdit commonSqlLoginCheckEdit;
        private DevExpress.XtraEditors.TextEdit commonSqlUsernameTextBox;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit commonSqlPasswordTextBox;
        private DevExpress.XtraEditors.SimpleButton commonPropertiesButton;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private System.Windows.Forms.BindingSource appSettingsBindingSource;
        private DevExpress.XtraEditors.GroupControl groupControl1;
    }
}
