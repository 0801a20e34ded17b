namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class SqlTextSubstitutionsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlTextSubstitutionsForm"/> class.
        /// </summary>
        public SqlTextSubstitutionsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or Sets the substitutions that the form should allow the user to edit.
        /// </summary>
        /// <value>The substitutions.</value>
        public TextSubstitutions Substitutions
        {
            get
            {
                return sqlTextSubstitutionBindingSource.DataSource as TextSubstitutions;
            }
            set
            {
                sqlTextSubstitutionBindingSource.DataSource = value;
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Closed"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnClosed(System.EventArgs e)
        {
            sqlTextSubstitutesGridView.CloseEditor();
            base.OnClosed(e);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SqlTextSubstitutionsForm));
            this.sqlTextSubstitutesGridControl = new DevExpress.XtraGrid.GridControl();
            this.sqlTextSubstitutionBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sqlTextSubstitutesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nameTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.sqlTextSubstitutesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlTextSubstitutionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlTextSubstitutesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // sqlTextSubstitutesGridControl
            // 
            this.sqlTextSubstitutesGridControl.DataSource = this.sqlTextSubstitutionBindingSource;
            resources.ApplyResources(this.sqlTextSubstitutesGridControl, "sqlTextSubstitutesGridControl");
            this.sqlTextSubstitutesGridControl.MainView = this.sqlTextSubstitutesGridView;
            this.sqlTextSubstitutesGridControl.Name = "sqlTextSubstitutesGridControl";
            this.sqlTextSubstitutesGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.nameTextEdit});
            this.sqlTextSubstitutesGridControl.UseEmbeddedNavigator = true;
            this.sqlTextSubstitutesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.sqlTextSubstitutesGridView});
            // 
            // sqlTextSubstitutionBindingSource
            // 
            this.sqlTextSubstitutionBindingSource.DataSource = typeof(TextSubstitution);
            // 
            // sqlTextSubstitutesGridView
            // 
            this.sqlTextSubstitutesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colValue});
            this.sqlTextSubstitutesGridView.GridControl = this.sqlTextSubstitutesGridControl;
            this.sqlTextSubstitutesGridView.Name = "sqlTextSubstitutesGridView";
            this.sqlTextSubstitutesGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.sqlTextSubstitutesGridView.OptionsView.ShowGroupPanel = false;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.ColumnEdit = this.nameTextEdit;
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            // 
            // nameTextEdit
            // 
            resources.ApplyResources(this.nameTextEdit, "nameTextEdit");
            this.nameTextEdit.DisplayFormat.FormatString = "n";
            this.nameTextEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.nameTextEdit.Name = "nameTextEdit";
            // 
            // colValue
            // 
            resources.ApplyResources(this.colValue, "colValue");
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            // 
            // SqlTextSubstitutionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sqlTextSubstitutesGridControl);
            this.Name = "SqlTextSubstitutionsForm";
            ((System.ComponentModel.ISupportInitialize)(this.sqlTextSubstitutesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlTextSubstitutionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sqlTextSubstitutesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraGrid.GridControl sqlTextSubstitutesGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView sqlTextSubstitutesGridView;
        private System.Windows.Forms.BindingSource sqlTextSubstitutionBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit nameTextEdit;

    }
}
