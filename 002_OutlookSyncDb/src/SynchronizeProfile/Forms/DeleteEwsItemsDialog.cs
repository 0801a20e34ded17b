/*
 * Finds Exchange items to delete across a set of EWS-connected profiles and deletes them after
 * confirmation. Search runs FindItems with the method chosen in the combo box, and showFound
 * stores the result in found, fills the grid and enables Delete only when rows exist. Delete asks
 * for confirmation, passes found to DeleteItems and clears the list afterwards. Changing the
 * method clears found, so Delete never acts on items that were searched with another method. The
 * static FindItems and DeleteItems hold the logic without touching the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.Forms;

namespace OutlookSyncDb.Ews
{
    /// <summary>
    /// Sucht in den Exchange-Ordnern der Profile die zu löschenden Elemente (nach Kategorie, nach der
    /// im Element gespeicherten Profil-Uid oder doppelte Termine; EwsConnector.GetItemsToDelete),
    /// zeigt sie und löscht sie auf Wunsch (EwsConnector.DeleteAllEwsItems).
    /// </summary>
    public class DeleteEwsItemsDialog : XtraForm
    {
        private readonly Profile[] profiles;
        private readonly ComboBoxEdit methodComboBoxEdit;
        private readonly GridControlHolder itemsGrid;
        private readonly LabelControl statusLabel;
        private readonly SimpleButton deleteButton;
        /// <summary>
        /// Holds the last search result, and delete works on exactly this list, so it must be
        /// replaced whenever the grid is refilled.
        /// </summary>
        private List<FoundItems> found = new List<FoundItems>();

        public DeleteEwsItemsDialog(Profile[] profiles)
        {
            // A null array becomes an empty one, so the caption join and the searches still work.
            this.profiles = profiles ?? new Profile[0];
            var bar = DialogLayout.Setup(this, "Delete Exchange items", new Size(720, 460), false);
            deleteButton = DialogLayout.AddButton(bar, "Delete", (s, e) => delete());
            deleteButton.Enabled = false;
            DialogLayout.AddButton(bar, "Search", (s, e) => search());
            statusLabel = new LabelControl { Dock = DockStyle.Bottom, Padding = new Padding(4) };
            Controls.Add(statusLabel);

            itemsGrid = DialogLayout.ReadOnlyGrid(this, null);
            methodComboBoxEdit = new ComboBoxEdit { Dock = DockStyle.Top };
            methodComboBoxEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            foreach (RemoveEwsItemsMethod method in Enum.GetValues(typeof(RemoveEwsItemsMethod)))
            {
                methodComboBoxEdit.Properties.Items.Add(method);
            }
            // ByUid is the preselected method, and search reads the selection back by casting
            // EditValue.
            methodComboBoxEdit.EditValue = RemoveEwsItemsMethod.ByUid;
            methodComboBoxEdit.EditValueChanged += (s, e) => showFound(new List<FoundItems>());
            DialogLayout.Caption(this, string.Format("Profiles: {0}\r\nItems to delete:", string.Join(", ", this.profiles.Select(x => x.ProfileName))));
            Controls.Add(methodComboBoxEdit);
        }

        /// <summary>The items found in the folder of one profile.</summary>
        internal sealed class FoundItems
        {
            public Profile Profile;
            /// <summary>
            /// The connector that found the items is kept so that the same connector deletes them.
            /// </summary>
            public EwsConnector Connector;
            public List<Item> Items;
        }

        /// <summary>
        /// Sucht je Profil die zu löschenden Elemente. Profile, die nicht über EWS verbunden sind,
        /// werden abgewiesen, bevor ein Ordner gelesen wird.
        /// </summary>
        internal static List<FoundItems> FindItems(IEnumerable<Profile> profiles, RemoveEwsItemsMethod method)
        {
            // Every profile is checked before any connector is created, so a single profile with
            // another logon rejects the whole search and no folder is read.
            var notEws = profiles.FirstOrDefault(x => x.OutlookConnection.Logon != LogonMethod.ExchangeWebServiceLogon);
            if (notEws != null)
            {
                throw new InvalidOperationException(string.Format("The profile \"{0}\" is not connected through Exchange Web Services.", notEws.ProfileName));
            }
            var result = new List<FoundItems>();
            foreach (var profile in profiles)
            {
                var connector = new EwsConnector(profile);
                // Profiles are searched in order, and an exception from GetItemsToDelete ends the
                // loop without returning the results already collected.
                result.Add(new FoundItems { Profile = profile, Connector = connector, Items = connector.GetItemsToDelete(method) });
            }
            return result;
        }

        /// <summary>Löscht die gefundenen Elemente; das Ergebnis ist das schlechteste der Profile.</summary>
        internal static ServiceResult DeleteItems(IEnumerable<FoundItems> found)
        {
            var result = ServiceResult.Success;
            // Profiles with nothing found are skipped, so an empty or all-empty input returns
            // Success without a call.
            foreach (var part in found.Where(x => x.Items.Count > 0))
            {
                var partResult = part.Connector.DeleteAllEwsItems(part.Items.Select(x => x.Id).ToList());
                // Error always wins and Warning only replaces Success. For example, Warning,
                // Success, Error gives Error, and Success, Warning, Success gives Warning.
                if (partResult == ServiceResult.Error || (partResult == ServiceResult.Warning && result == ServiceResult.Success))
                {
                    result = partResult;
                }
            }
            return result;
        }

        private void showFound(List<FoundItems> items)
        {
            found = items;
            var table = new DataTable("Items");
            table.Columns.Add("Profile");
            table.Columns.Add("Subject");
            table.Columns.Add("Categories");
            foreach (var part in found)
            {
                foreach (var item in part.Items)
                {
                    // Null categories leave the cell empty; otherwise they are joined with commas.
                    table.Rows.Add(part.Profile.ProfileName, item.Subject, item.Categories == null ? null : string.Join(", ", item.Categories));
                }
            }
            itemsGrid.Grid.DataSource = table;
            // PopulateColumns builds the grid columns from the table's three columns.
            itemsGrid.View.PopulateColumns();
            deleteButton.Enabled = table.Rows.Count > 0;
            statusLabel.Text = string.Format("{0} item(s) found", table.Rows.Count);
        }

        private void search()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                showFound(FindItems(profiles, (RemoveEwsItemsMethod)methodComboBoxEdit.EditValue));
            }
            catch (Exception ex)
            {
                // On failure, found and the grid are emptied and Delete is disabled, and then the
                // message replaces the status text that showFound set.
                showFound(new List<FoundItems>());
                statusLabel.Text = ex.Message;
                XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void delete()
        {
            // The count is taken before deleting, because showFound below replaces found with an
            // empty list.
            int count = found.Sum(x => x.Items.Count);
            if (XtraMessageBox.Show(string.Format("Delete {0} item(s) from Exchange?", count), OutlookSyncDb.Properties.Resources.MsgBoxQuestion,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var result = DeleteItems(found);
                // The list is cleared even when the result is Warning or Error, so a new search is
                // needed to see what remains.
                showFound(new List<FoundItems>());
                statusLabel.Text = string.Format("{0} item(s) deleted: {1}", count, result);
            }
            catch (Exception ex)
            {
                // On an exception found is kept, so the list stays shown and Delete can be tried
                // again.
                statusLabel.Text = ex.Message;
                XtraMessageBox.Show(ex.Message, OutlookSyncDb.Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
