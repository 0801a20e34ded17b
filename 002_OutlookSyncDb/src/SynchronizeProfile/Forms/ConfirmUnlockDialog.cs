/*
 * Confirmation dialog shown before the settings of an already synchronised profile are unlocked. A
 * warning text fills the window above a "Do not ask again" box, and the caller reads the answer
 * from DialogResult. If the dialog closes with OK and the box is ticked, the opt-out is stored in
 * the application settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using OutlookSyncDb.Common;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Fragt, ob die gesperrten Einstellungen eines bereits synchronisierten Profils freigegeben
    /// werden sollen. "Nicht mehr fragen" setzt AppSettings.NoProfileUnlockWarning, das der
    /// Assistent vor dem Öffnen dieses Dialogs liest.
    /// </summary>
    public class ConfirmUnlockDialog : XtraForm
    {
        private readonly CheckEdit dontAskAgainCheckEdit;

        public ConfirmUnlockDialog()
        {
            DialogLayout.Setup(this, "Unlock profile settings", new Size(460, 190), true);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            dontAskAgainCheckEdit = new CheckEdit { Dock = DockStyle.Bottom, Height = 24 };
            dontAskAgainCheckEdit.Properties.Caption = "Do not ask again";
            Controls.Add(dontAskAgainCheckEdit);
            DialogLayout.Fill(this, new LabelControl
            {
                AutoSizeMode = LabelAutoSizeMode.Vertical,
                Padding = new Padding(8),
                Text = "This profile has already been synchronised. Its connection, folder, table and key settings are locked, "
                     + "because changing them can make the stored synchronisation state wrong: items may then be created twice or deleted.\r\n\r\n"
                     + "Unlock the settings anyway?"
            });
            AcceptButton = null; // Enter must not unlock by accident
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Only a confirmed unlock stores the opt-out. Ticking the box and then cancelling
            // leaves the setting unchanged, so the question appears again next time.
            if (DialogResult == DialogResult.OK && dontAskAgainCheckEdit.Checked)
            {
                AppSettings.Default.NoProfileUnlockWarning = true;
                // Saved at once, so the choice lasts across restarts without relying on a later
                // save.
                AppSettings.Default.Save();
            }
        }
    }
}
