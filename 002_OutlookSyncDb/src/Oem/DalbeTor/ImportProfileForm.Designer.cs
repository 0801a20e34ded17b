namespace OutlookSyncDb.Oem.DalbeTor
{
  partial class ImportProfileForm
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

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            this.userListboxControl = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.vOWEXCONUSERBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ImportProfileFormConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.cmdCopyProfiles = new DevExpress.XtraEditors.SimpleButton();
            this.readUsersButton = new DevExpress.XtraEditors.SimpleButton();
            this.sqlServerTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.databaseTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.userListboxControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vOWEXCONUSERBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImportProfileFormConvertedLayout)).BeginInit();
            this.ImportProfileFormConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sqlServerTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            this.SuspendLayout();
            // 
            // userListboxControl
            // 
            this.userListboxControl.CheckOnClick = true;
            this.userListboxControl.DataSource = this.vOWEXCONUSERBindingSource;
            this.userListboxControl.Location = new System.Drawing.Point(12, 102);
            this.userListboxControl.Name = "userListboxControl";
            this.userListboxControl.Size = new System.Drawing.Size(465, 157);
            this.userListboxControl.StyleController = this.ImportProfileFormConvertedLayout;
            this.userListboxControl.TabIndex = 0;
            // 
            // vOWEXCONUSERBindingSource
            // 
            this.vOWEXCONUSERBindingSource.AllowNew = false;
            this.vOWEXCONUSERBindingSource.DataSource = typeof(OutlookSyncDb.Oem.DalbeTor.V_OWEXCON_USER);
            // 
            // ImportProfileFormConvertedLayout
            // 
            this.ImportProfileFormConvertedLayout.Controls.Add(this.cmdCopyProfiles);
            this.ImportProfileFormConvertedLayout.Controls.Add(this.readUsersButton);
            this.ImportProfileFormConvertedLayout.Controls.Add(this.sqlServerTextEdit);
            this.ImportProfileFormConvertedLayout.Controls.Add(this.databaseTextEdit);
            this.ImportProfileFormConvertedLayout.Controls.Add(this.userListboxControl);
            this.ImportProfileFormConvertedLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ImportProfileFormConvertedLayout.Location = new System.Drawing.Point(0, 0);
            this.ImportProfileFormConvertedLayout.Name = "ImportProfileFormConvertedLayout";
            this.ImportProfileFormConvertedLayout.Root = this.layoutControlGroup1;
            this.ImportProfileFormConvertedLayout.Size = new System.Drawing.Size(489, 297);
            this.ImportProfileFormConvertedLayout.TabIndex = 1;
            // 
            // cmdCopyProfiles
            // 
            this.cmdCopyProfiles.Location = new System.Drawing.Point(12, 263);
            this.cmdCopyProfiles.Name = "cmdCopyProfiles";
            this.cmdCopyProfiles.Size = new System.Drawing.Size(465, 22);
            this.cmdCopyProfiles.StyleController = this.ImportProfileFormConvertedLayout;
            this.cmdCopyProfiles.TabIndex = 7;
            this.cmdCopyProfiles.Text = "Profile importieren";
            this.cmdCopyProfiles.Click += new System.EventHandler(this.cmdCopyProfiles_Click);
            // 
            // readUsersButton
            // 
            this.readUsersButton.Location = new System.Drawing.Point(12, 60);
            this.readUsersButton.Name = "readUsersButton";
            this.readUsersButton.Size = new System.Drawing.Size(465, 22);
            this.readUsersButton.StyleController = this.ImportProfileFormConvertedLayout;
            this.readUsersButton.TabIndex = 6;
            this.readUsersButton.Text = "Benutzer aus Datenbank lesen";
            this.readUsersButton.Click += new System.EventHandler(this.readUsersButton_Click);
            // 
            // sqlServerTextEdit
            // 
            this.sqlServerTextEdit.Location = new System.Drawing.Point(68, 12);
            this.sqlServerTextEdit.Name = "sqlServerTextEdit";
            this.sqlServerTextEdit.Size = new System.Drawing.Size(409, 20);
            this.sqlServerTextEdit.StyleController = this.ImportProfileFormConvertedLayout;
            this.sqlServerTextEdit.TabIndex = 5;
            // 
            // databaseTextEdit
            // 
            this.databaseTextEdit.Location = new System.Drawing.Point(68, 36);
            this.databaseTextEdit.Name = "databaseTextEdit";
            this.databaseTextEdit.Size = new System.Drawing.Size(409, 20);
            this.databaseTextEdit.StyleController = this.ImportProfileFormConvertedLayout;
            this.databaseTextEdit.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(489, 297);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.userListboxControl;
            this.layoutControlItem1.CustomizationFormText = "Benutzer";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 74);
            this.layoutControlItem1.Name = "checkedListBoxControl1item";
            this.layoutControlItem1.Size = new System.Drawing.Size(469, 177);
            this.layoutControlItem1.Text = "Benutzer";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(52, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.databaseTextEdit;
            this.layoutControlItem2.CustomizationFormText = "Datenbank";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(469, 24);
            this.layoutControlItem2.Text = "Datenbank";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(52, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.sqlServerTextEdit;
            this.layoutControlItem3.CustomizationFormText = "Server";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(469, 24);
            this.layoutControlItem3.Text = "Server";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(52, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.readUsersButton;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(469, 26);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.cmdCopyProfiles;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 251);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(469, 26);
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // ImportProfileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 297);
            this.Controls.Add(this.ImportProfileFormConvertedLayout);
            this.Name = "ImportProfileForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DalbeTor Import";
            ((System.ComponentModel.ISupportInitialize)(this.userListboxControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vOWEXCONUSERBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImportProfileFormConvertedLayout)).EndInit();
            this.ImportProfileFormConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sqlServerTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraEditors.CheckedListBoxControl userListboxControl;
    private System.Windows.Forms.BindingSource vOWEXCONUSERBindingSource;
    private DevExpress.XtraLayout.LayoutControl ImportProfileFormConvertedLayout;
    private DevExpress.XtraEditors.SimpleButton readUsersButton;
    private DevExpress.XtraEditors.TextEdit sqlServerTextEdit;
    private DevExpress.XtraEditors.TextEdit databaseTextEdit;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
    private DevExpress.XtraEditors.SimpleButton cmdCopyProfiles;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
  }
}
