/*
 * Event handlers of the profile wizard form, all working on the shared EditProfile and
 * lockControls state of the partial class. After the user confirms, one handler picks an embedded
 * template by the item type in the profile's specialized OEM fields, copies its standard field
 * relations into EditProfile, sets the version to 4 and refreshes visibility. Another opens the
 * EWS delete dialog, and another keeps critical text substitutions from being edited while
 * controls are locked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraTab;
using DevExpress.XtraWizard;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraVerticalGrid;

using OutlookSyncDb.Outlook;


namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class ProfileWizard : XtraForm
    {

        #region Event Methods

        private void updateProfileButton_Click(object sender, EventArgs e)
        {
            // Nothing changes unless the user answers Yes; any other answer leaves EditProfile
            // untouched.
            DialogResult result = XtraMessageBox.Show(Properties.Resources.ChangedConfigHint, Properties.Resources.ChangedConfigQuestionHeader, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                Profile newProfile = null;

                // Bestimme die neue Konfiguraiotn

                OutlookSyncDb.Outlook.OutlookItemType? outlookItemType = EditProfile.OemFields.GetSpezialized<Oem.Wice.WiceFields>()?.ItemType;
                // The null-conditional gives null when the profile has no fields of that
                // specialized type, so the switch is skipped and no template loads.
                if (outlookItemType != null)
                {
                    // Only appointment and contact item types map to a template; any other type
                    // leaves newProfile null.
                    switch (outlookItemType)
                    {
                        case OutlookItemType.olAppointmentItem:
                            {
                                newProfile = Profile.GetProfileFromAssemblyResource(@"OutlookSyncDb.Templates.Oem.Jalvorio.Jalvorio-Calendar.SyncProfile");
                                break;
                            }

                        case OutlookItemType.olContactItem:
                            {
                                newProfile = Profile.GetProfileFromAssemblyResource(@"OutlookSyncDb.Templates.Oem.Jalvorio.Jalvorio-Contacts.SyncProfile");
                                EditProfile.StdFieldRelations = newProfile.StdFieldRelations;
                                break;
                            }
                    }
                }

                // This block runs only if a template was found, so with no match the relations,
                // version and visibility all stay as they were.
                if (newProfile != null)
                {
                    EditProfile.StdFieldRelations = newProfile.StdFieldRelations;
                    // Version 4 is set only after a template was loaded, so a profile without
                    // JalvorioFields or with another item type keeps its old version.
                    EditProfile.OemFields.Version = 4;
                    // This is called after the relations and version are updated, so it sees the
                    // new configuration.
                    newConfigVisibility();
                }
            }
        }

        private void deleteAllEwsItemsButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A parent dynamic profile passes its current child profiles, turned into an
                // array, while any other profile passes only itself.
                if (EditProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent)
                {
                    Ews.DeleteEwsItemsDialog formDelete = new Ews.DeleteEwsItemsDialog(System.Linq.Enumerable.ToArray(EditProfile.GetCurrentChildProfiles()));
                    formDelete.ShowDialog();
                }
                else
                {
                    Ews.DeleteEwsItemsDialog formDelete = new Ews.DeleteEwsItemsDialog(new Profile[] { EditProfile });
                    formDelete.ShowDialog();
                }

            }
            catch (Exception ex)
            {
                // Any exception from building or showing the dialog is shown in a message box and
                // does not leave the click handler.
                XtraMessageBox.Show(ex.Message, @"Fehler!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void textSubstitutionsGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView view = sender as GridView;

            // Editing is limited only while lockControls is set. For example, if it is locked and
            // the focused row has ValueChangeIsCritical true, e.Cancel is set and no editor opens,
            // while a non-critical row stays editable.
            if (lockControls)
            {
                if (view.GetFocusedRow() is TextSubstitution row && row.ValueChangeIsCritical)
                {
                    e.Cancel = true;
                }
            }
        }

        #endregion

        #region Funtions

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true, and only if it
            // exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
