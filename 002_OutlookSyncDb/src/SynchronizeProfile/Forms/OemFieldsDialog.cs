using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid;
using OutlookSyncDb.Oem;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Bearbeitet die partnerspezifischen Felder (OemFields) eines Profils: die Art (Wice, Wice2)
    /// und deren Felder. Gearbeitet wird auf einer Kopie; OemFieldsResult ist die bearbeitete Kopie.
    /// </summary>
    public class OemFieldsDialog : XtraForm
    {
        private readonly OemFields workingFields;
        private readonly ComboBoxEdit typeComboBoxEdit;
        private readonly Panel gridPanel;

        public OemFieldsDialog(OemFields oemFields)
        {
            workingFields = Copy(oemFields);
            DialogLayout.Setup(this, "Partner fields", new Size(460, 380), true);
            gridPanel = DialogLayout.Fill(this, new Panel());
            typeComboBoxEdit = new ComboBoxEdit { Dock = DockStyle.Top };
            typeComboBoxEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            foreach (OemFieldsType type in Enum.GetValues(typeof(OemFieldsType)))
            {
                typeComboBoxEdit.Properties.Items.Add(type);
            }
            Controls.Add(typeComboBoxEdit);
            DialogLayout.Caption(this, "Kind of partner fields:");
            typeComboBoxEdit.EditValue = workingFields.OemType;
            OemFieldsResult = workingFields.OemType == OemFieldsType.Default ? workingFields : workingFields.GetSpezialized<OemFields>();
            showFields();
            typeComboBoxEdit.EditValueChanged += (s, e) =>
            {
                OemFieldsResult = workingFields.GetSpezialized<OemFields>((OemFieldsType)typeComboBoxEdit.EditValue);
                showFields();
            };
        }

        /// <summary>Die bearbeiteten Felder, in der Klasse ihrer Art (z. B. WiceFields).</summary>
        public OemFields OemFieldsResult { get; private set; }

        /// <summary>A copy whose entries are new objects, so that Cancel leaves the profile's fields unchanged.</summary>
        internal static OemFields Copy(OemFields fields)
        {
            return new OemFields((fields ?? new OemFields()).Select(x => new OemField { Name = x.Name, Value = x.Value }));
        }

        private void showFields()
        {
            gridPanel.Controls.Clear();
            if (OemFieldsResult.OemType == OemFieldsType.Default)
            {
                DialogLayout.Caption(gridPanel, "No partner fields.");
                return;
            }
            // A new grid per kind, because the rows are made from the type of the first object shown.
            var grid = DialogLayout.Fill(gridPanel, new PropertyGridControl());
            grid.SelectedObject = OemFieldsResult;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            (gridPanel.Controls.OfType<PropertyGridControl>().FirstOrDefault())?.CloseEditor();
            base.OnFormClosing(e);
        }
    }
}
