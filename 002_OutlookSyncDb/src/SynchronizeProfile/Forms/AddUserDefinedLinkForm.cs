/*
 * Small dialog for entering a user-defined field. The constructor builds a name box and a type
 * list that holds every UserPropertyType value. FieldProperties reads both controls into a new
 * object on each call, and OnFormClosing keeps the dialog open when OK is chosen with a blank
 * name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using OutlookSyncDb.Outlook;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Nimmt Name und Typ eines benutzerdefinierten Outlook-Feldes auf, das der Assistent als neue
    /// Benutzerfeld-Zuordnung anlegt (FieldProperties).
    /// </summary>
    public class AddUserDefinedLinkForm : XtraForm
    {
        private readonly TextEdit nameTextEdit;
        private readonly ComboBoxEdit typeComboBoxEdit;

        public AddUserDefinedLinkForm()
        {
            DialogLayout.Setup(this, "Add user-defined field", new Size(360, 150), true);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            var table = DialogLayout.Fill(this, new TableLayoutPanel { ColumnCount = 2, Padding = new Padding(8) });
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            nameTextEdit = new TextEdit { Dock = DockStyle.Fill };
            typeComboBoxEdit = new ComboBoxEdit { Dock = DockStyle.Fill };
            // Typing is disabled, so only the listed enum values can be chosen.
            typeComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            foreach (UserPropertyType type in Enum.GetValues(typeof(UserPropertyType)))
            {
                typeComboBoxEdit.Properties.Items.Add(type);
            }
            // Preselects text so that FieldProperties has a type even if the user never opens the
            // list.
            typeComboBoxEdit.EditValue = UserPropertyType.olText;
            table.Controls.Add(new LabelControl { Text = "Field name:", Margin = new Padding(3, 6, 3, 3) }, 0, 0);
            table.Controls.Add(nameTextEdit, 1, 0);
            table.Controls.Add(new LabelControl { Text = "Type:", Margin = new Padding(3, 6, 3, 3) }, 0, 1);
            table.Controls.Add(typeComboBoxEdit, 1, 1);
        }

        /// <summary>Das neue Feld: Name und Typ wie eingegeben.</summary>
        public UserFieldProperties FieldProperties
        {
            get
            {
                // A new object is built on every read, so changes to a returned instance are not
                // kept. The name is trimmed, so "  Code " becomes "Code", and the type falls back
                // to olText when EditValue holds no UserPropertyType, such as null.
                return new UserFieldProperties
                {
                    Name = (nameTextEdit.Text ?? string.Empty).Trim(),
                    Type = typeComboBoxEdit.EditValue is UserPropertyType type ? type : UserPropertyType.olText
                };
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Only an OK close is checked; Cancel or the close box closes without validation. A
            // name of only spaces trims to empty and is rejected.
            if (DialogResult == DialogResult.OK && string.IsNullOrEmpty(FieldProperties.Name))
            {
                XtraMessageBox.Show("Enter the name of the field.", Properties.Resources.MsgBoxHint, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }
    }
}
