/*
 * Adds the OK and Cancel bar to the substitution grid form and provides the entry point for
 * editing the global text substitutions. EditGlobalSubstitutions fills the form with a copy of the
 * stored list and shows it modally. Only on OK does it write back the named rows and save the
 * settings, so cancelling leaves AppSettings unchanged.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OutlookSyncDb.Common;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class SqlTextSubstitutionsForm
    {
        private Button okButton;
        private Button cancelButton;

        /// <summary>
        /// Bearbeitet die globalen Textersetzungen (AppSettings.GlobalTextSubstitutions) an einer
        /// Kopie; mit OK werden die Zeilen mit Namen übernommen und die Einstellungen gespeichert.
        /// </summary>
        public static bool EditGlobalSubstitutions(IWin32Window owner)
        {
            var settings = AppSettings.Default;
            using (var form = new SqlTextSubstitutionsForm())
            {
                var copy = new TextSubstitutions();
                // Each entry is copied field by field, so edits in the grid cannot change the
                // stored objects before OK is pressed. A missing global list starts empty.
                copy.AddRange((settings.GlobalTextSubstitutions ?? new TextSubstitutions()).Select(x => new TextSubstitution
                    { Name = x.Name, Value = x.Value, Comment = x.Comment, ValueChangeIsCritical = x.ValueChangeIsCritical }));
                form.Substitutions = copy;
                if (form.ShowDialog(owner) != DialogResult.OK)
                    return false;

                var edited = new TextSubstitutions();
                // Rows with an empty or whitespace-only name, such as a new grid row left unnamed,
                // are dropped rather than saved.
                edited.AddRange(form.Substitutions.Where(x => !string.IsNullOrWhiteSpace(x.Name)));
                settings.GlobalTextSubstitutions = edited;
                settings.Save();
                return true;
            }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // Der Designer legt nur das Raster an; OK und Abbrechen stehen in einer Leiste darunter.
            var buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            // Both buttons are placed from the right edge of the client area: Cancel 85 pixels in,
            // OK 166 pixels in (its 75 width plus a 6 pixel gap to Cancel). Right anchoring keeps
            // them there when the form is resized.
            okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(75, 23), Location = new Point(ClientSize.Width - 166, 7), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(75, 23), Location = new Point(ClientSize.Width - 85, 7), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            buttonPanel.Width = ClientSize.Width;
            buttonPanel.Controls.AddRange(new Control[] { okButton, cancelButton });
            Controls.Add(buttonPanel);
            // Bringing the grid to the front of the z-order makes it lay out after the
            // bottom-docked bar, so the grid does not extend beneath the buttons.
            sqlTextSubstitutesGridControl.BringToFront();
            // Escape now closes with Cancel. OK closes the form through its DialogResult.
            CancelButton = cancelButton;
            base.OnLoad(e);
        }
    }
}
