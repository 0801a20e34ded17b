using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TelteZa.Shared;
using DevExpress.XtraEditors.Controls;
using Redemption;
using DevExpress.XtraEditors;
using Font = System.Drawing.Font;
using FontStyle = System.Drawing.FontStyle;

namespace OutlookSyncDb.Rdo {
    public class AddCategoryForm : XtraForm {
        private IContainer components;
        private TextEdit categoryNameTextEdit;
        private LabelControl labelControl1;
        private ImageComboBoxEdit colorComboBox;
        private LabelControl labelControl2;
        private ImageComboBoxEdit shortCutComboBox;
        private LabelControl labelControl3;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private CheckEdit allSessionsCheckEdit;
        private ImageList colorPicturesImageList;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox colorImageComboBox;

        public AddCategoryForm() {
            InitializeComponent();
            shortCutComboBox.Properties.Items.AddEnum(typeof (rdoCategoryShortcutKey));
            colorComboBox.SelectedIndex = 0;
            shortCutComboBox.SelectedIndex = 0;
        }

        public CategoryProperties CategoryProperties { get; private set; }
        public bool AllSessions { get; set; }

        private void okButton_Click(object sender, EventArgs e) {
            // An emptied box means the first entry, None, which the form starts with.
            if (shortCutComboBox.SelectedItem == null) shortCutComboBox.SelectedIndex = 0;
            if (colorComboBox.EditValue == null) colorComboBox.SelectedIndex = 0;
            var shortCut = (rdoCategoryShortcutKey) Enum.Parse(typeof (rdoCategoryShortcutKey),
                                                               shortCutComboBox.SelectedItem.ToString());

            CategoryProperties = new CategoryProperties {
                CategoryName = categoryNameTextEdit.Text,
                Color = unchecked((uint) (int) colorComboBox.EditValue),
                ShortcutKey = shortCut
            };
            AllSessions = allSessionsCheckEdit.Checked;
            DialogResult = DialogResult.OK;
        }

        private void categoryNameTextEdit_EditValueChanged(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(categoryNameTextEdit.Text)) okButton.Enabled = false;
            else okButton.Enabled = true;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddCategoryForm));
            this.categoryNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.colorComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.colorPicturesImageList = new System.Windows.Forms.ImageList(this.components);
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.shortCutComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.allSessionsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.colorImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.categoryNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shortCutComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.allSessionsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorImageComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // categoryNameTextEdit
            // 
            resources.ApplyResources(this.categoryNameTextEdit, "categoryNameTextEdit");
            this.categoryNameTextEdit.Name = "categoryNameTextEdit";
            this.categoryNameTextEdit.EditValueChanged += new System.EventHandler(this.categoryNameTextEdit_EditValueChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // colorComboBox
            // 
            resources.ApplyResources(this.colorComboBox, "colorComboBox");
            this.colorComboBox.Name = "colorComboBox";
            this.colorComboBox.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.colorComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colorComboBox.Properties.Buttons"))))});
            this.colorComboBox.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items"), resources.GetObject("colorComboBox.Properties.Items1"), ((int)(resources.GetObject("colorComboBox.Properties.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items3"), resources.GetObject("colorComboBox.Properties.Items4"), ((int)(resources.GetObject("colorComboBox.Properties.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items6"), resources.GetObject("colorComboBox.Properties.Items7"), ((int)(resources.GetObject("colorComboBox.Properties.Items8")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items9"), resources.GetObject("colorComboBox.Properties.Items10"), ((int)(resources.GetObject("colorComboBox.Properties.Items11")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items12"), resources.GetObject("colorComboBox.Properties.Items13"), ((int)(resources.GetObject("colorComboBox.Properties.Items14")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items15"), resources.GetObject("colorComboBox.Properties.Items16"), ((int)(resources.GetObject("colorComboBox.Properties.Items17")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items18"), resources.GetObject("colorComboBox.Properties.Items19"), ((int)(resources.GetObject("colorComboBox.Properties.Items20")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items21"), resources.GetObject("colorComboBox.Properties.Items22"), ((int)(resources.GetObject("colorComboBox.Properties.Items23")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items24"), resources.GetObject("colorComboBox.Properties.Items25"), ((int)(resources.GetObject("colorComboBox.Properties.Items26")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items27"), resources.GetObject("colorComboBox.Properties.Items28"), ((int)(resources.GetObject("colorComboBox.Properties.Items29")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items30"), resources.GetObject("colorComboBox.Properties.Items31"), ((int)(resources.GetObject("colorComboBox.Properties.Items32")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items33"), resources.GetObject("colorComboBox.Properties.Items34"), ((int)(resources.GetObject("colorComboBox.Properties.Items35")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items36"), resources.GetObject("colorComboBox.Properties.Items37"), ((int)(resources.GetObject("colorComboBox.Properties.Items38")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items39"), resources.GetObject("colorComboBox.Properties.Items40"), ((int)(resources.GetObject("colorComboBox.Properties.Items41")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items42"), resources.GetObject("colorComboBox.Properties.Items43"), ((int)(resources.GetObject("colorComboBox.Properties.Items44")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items45"), resources.GetObject("colorComboBox.Properties.Items46"), ((int)(resources.GetObject("colorComboBox.Properties.Items47")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items48"), resources.GetObject("colorComboBox.Properties.Items49"), ((int)(resources.GetObject("colorComboBox.Properties.Items50")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items51"), resources.GetObject("colorComboBox.Properties.Items52"), ((int)(resources.GetObject("colorComboBox.Properties.Items53")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items54"), resources.GetObject("colorComboBox.Properties.Items55"), ((int)(resources.GetObject("colorComboBox.Properties.Items56")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items57"), resources.GetObject("colorComboBox.Properties.Items58"), ((int)(resources.GetObject("colorComboBox.Properties.Items59")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items60"), resources.GetObject("colorComboBox.Properties.Items61"), ((int)(resources.GetObject("colorComboBox.Properties.Items62")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items63"), resources.GetObject("colorComboBox.Properties.Items64"), ((int)(resources.GetObject("colorComboBox.Properties.Items65")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items66"), resources.GetObject("colorComboBox.Properties.Items67"), ((int)(resources.GetObject("colorComboBox.Properties.Items68")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items69"), resources.GetObject("colorComboBox.Properties.Items70"), ((int)(resources.GetObject("colorComboBox.Properties.Items71")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items72"), resources.GetObject("colorComboBox.Properties.Items73"), ((int)(resources.GetObject("colorComboBox.Properties.Items74")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorComboBox.Properties.Items75"), resources.GetObject("colorComboBox.Properties.Items76"), ((int)(resources.GetObject("colorComboBox.Properties.Items77"))))});
            this.colorComboBox.Properties.LargeImages = this.colorPicturesImageList;
            this.colorComboBox.Properties.SmallImages = this.colorPicturesImageList;
            // 
            // colorPicturesImageList
            // 
            this.colorPicturesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("colorPicturesImageList.ImageStream")));
            this.colorPicturesImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.colorPicturesImageList.Images.SetKeyName(0, "");
            this.colorPicturesImageList.Images.SetKeyName(1, "");
            this.colorPicturesImageList.Images.SetKeyName(2, "");
            this.colorPicturesImageList.Images.SetKeyName(3, "");
            this.colorPicturesImageList.Images.SetKeyName(4, "");
            this.colorPicturesImageList.Images.SetKeyName(5, "");
            this.colorPicturesImageList.Images.SetKeyName(6, "");
            this.colorPicturesImageList.Images.SetKeyName(7, "");
            this.colorPicturesImageList.Images.SetKeyName(8, "");
            this.colorPicturesImageList.Images.SetKeyName(9, "");
            this.colorPicturesImageList.Images.SetKeyName(10, "");
            this.colorPicturesImageList.Images.SetKeyName(11, "");
            this.colorPicturesImageList.Images.SetKeyName(12, "");
            this.colorPicturesImageList.Images.SetKeyName(13, "");
            this.colorPicturesImageList.Images.SetKeyName(14, "");
            this.colorPicturesImageList.Images.SetKeyName(15, "");
            this.colorPicturesImageList.Images.SetKeyName(16, "");
            this.colorPicturesImageList.Images.SetKeyName(17, "");
            this.colorPicturesImageList.Images.SetKeyName(18, "");
            this.colorPicturesImageList.Images.SetKeyName(19, "");
            this.colorPicturesImageList.Images.SetKeyName(20, "");
            this.colorPicturesImageList.Images.SetKeyName(21, "");
            this.colorPicturesImageList.Images.SetKeyName(22, "");
            this.colorPicturesImageList.Images.SetKeyName(23, "");
            this.colorPicturesImageList.Images.SetKeyName(24, "");
            this.colorPicturesImageList.Images.SetKeyName(25, "");
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // shortCutComboBox
            // 
            resources.ApplyResources(this.shortCutComboBox, "shortCutComboBox");
            this.shortCutComboBox.Name = "shortCutComboBox";
            this.shortCutComboBox.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.shortCutComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("shortCutComboBox.Properties.Buttons"))))});
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            // 
            // allSessionsCheckEdit
            // 
            resources.ApplyResources(this.allSessionsCheckEdit, "allSessionsCheckEdit");
            this.allSessionsCheckEdit.Name = "allSessionsCheckEdit";
            this.allSessionsCheckEdit.Properties.Caption = resources.GetString("allSessionsCheckEdit.Properties.Caption");
            // 
            // colorImageComboBox
            // 
            resources.ApplyResources(this.colorImageComboBox, "colorImageComboBox");
            this.colorImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colorImageComboBox.Buttons"))))});
            this.colorImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items"), resources.GetObject("colorImageComboBox.Items1"), ((int)(resources.GetObject("colorImageComboBox.Items2")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items3"), resources.GetObject("colorImageComboBox.Items4"), ((int)(resources.GetObject("colorImageComboBox.Items5")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items6"), resources.GetObject("colorImageComboBox.Items7"), ((int)(resources.GetObject("colorImageComboBox.Items8")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items9"), resources.GetObject("colorImageComboBox.Items10"), ((int)(resources.GetObject("colorImageComboBox.Items11")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items12"), resources.GetObject("colorImageComboBox.Items13"), ((int)(resources.GetObject("colorImageComboBox.Items14")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items15"), resources.GetObject("colorImageComboBox.Items16"), ((int)(resources.GetObject("colorImageComboBox.Items17")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items18"), resources.GetObject("colorImageComboBox.Items19"), ((int)(resources.GetObject("colorImageComboBox.Items20")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items21"), resources.GetObject("colorImageComboBox.Items22"), ((int)(resources.GetObject("colorImageComboBox.Items23")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items24"), resources.GetObject("colorImageComboBox.Items25"), ((int)(resources.GetObject("colorImageComboBox.Items26")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items27"), resources.GetObject("colorImageComboBox.Items28"), ((int)(resources.GetObject("colorImageComboBox.Items29")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items30"), resources.GetObject("colorImageComboBox.Items31"), ((int)(resources.GetObject("colorImageComboBox.Items32")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items33"), resources.GetObject("colorImageComboBox.Items34"), ((int)(resources.GetObject("colorImageComboBox.Items35")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items36"), resources.GetObject("colorImageComboBox.Items37"), ((int)(resources.GetObject("colorImageComboBox.Items38")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items39"), resources.GetObject("colorImageComboBox.Items40"), ((int)(resources.GetObject("colorImageComboBox.Items41")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items42"), resources.GetObject("colorImageComboBox.Items43"), ((int)(resources.GetObject("colorImageComboBox.Items44")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items45"), resources.GetObject("colorImageComboBox.Items46"), ((int)(resources.GetObject("colorImageComboBox.Items47")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items48"), resources.GetObject("colorImageComboBox.Items49"), ((int)(resources.GetObject("colorImageComboBox.Items50")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items51"), resources.GetObject("colorImageComboBox.Items52"), ((int)(resources.GetObject("colorImageComboBox.Items53")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items54"), resources.GetObject("colorImageComboBox.Items55"), ((int)(resources.GetObject("colorImageComboBox.Items56")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items57"), resources.GetObject("colorImageComboBox.Items58"), ((int)(resources.GetObject("colorImageComboBox.Items59")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items60"), resources.GetObject("colorImageComboBox.Items61"), ((int)(resources.GetObject("colorImageComboBox.Items62")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items63"), resources.GetObject("colorImageComboBox.Items64"), ((int)(resources.GetObject("colorImageComboBox.Items65")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items66"), resources.GetObject("colorImageComboBox.Items67"), ((int)(resources.GetObject("colorImageComboBox.Items68")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items69"), resources.GetObject("colorImageComboBox.Items70"), ((int)(resources.GetObject("colorImageComboBox.Items71")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items72"), resources.GetObject("colorImageComboBox.Items73"), ((int)(resources.GetObject("colorImageComboBox.Items74")))),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("colorImageComboBox.Items75"), resources.GetObject("colorImageComboBox.Items76"), ((int)(resources.GetObject("colorImageComboBox.Items77"))))});
            this.colorImageComboBox.LargeImages = this.colorPicturesImageList;
            this.colorImageComboBox.Name = "colorImageComboBox";
            this.colorImageComboBox.SmallImages = this.colorPicturesImageList;
            // 
            // AddCategoryForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.allSessionsCheckEdit);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.shortCutComboBox);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.colorComboBox);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.categoryNameTextEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddCategoryForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.categoryNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shortCutComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.allSessionsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorImageComboBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
