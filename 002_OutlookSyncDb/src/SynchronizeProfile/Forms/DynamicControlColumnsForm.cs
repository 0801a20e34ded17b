using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Zeigt (ohne Modalität) die Platzhalter, die die Steuerungsdaten des dynamischen Profils
    /// liefern (#Spalte#), und die Steuerungsdaten selbst. Ein Doppelklick auf einen Platzhalter
    /// legt ihn in die Zwischenablage, damit er in die Einstellungen des Assistenten eingefügt werden kann.
    /// </summary>
    public class DynamicControlColumnsForm : XtraForm
    {
        public DynamicControlColumnsForm(Profile profile)
        {
            var settings = profile.DynamicProfileSettings;
            DialogLayout.Setup(this, string.Format("Placeholders of the control data - {0}", profile.ProfileName), new Size(700, 420), false);
            // Ohne Modalität schließt DialogResult das Formular nicht: Close (und Esc darüber) schließt es selbst.
            ((Control)CancelButton).Click += (s, e) => Close();
            var split = DialogLayout.Fill(this, new SplitContainer());
            split.SplitterDistance = 200;
            var placeholderListBox = DialogLayout.Fill(split.Panel1, new ListBoxControl());
            placeholderListBox.DoubleClick += (s, e) =>
            {
                if (placeholderListBox.SelectedItem != null)
                {
                    Clipboard.SetText(placeholderListBox.SelectedItem.ToString());
                }
            };
            try
            {
                settings.RefreshColumns();
                var data = settings.GetDynamicValuesDataTable();
                placeholderListBox.Items.AddRange(settings.GetPlaceHolderList().ToArray());
                DialogLayout.ReadOnlyGrid(split.Panel2, data);
            }
            catch (Exception ex)
            {
                DialogLayout.Caption(split.Panel2, string.Format("The control data could not be read: {0}", ex.Message));
            }
        }
    }
}
