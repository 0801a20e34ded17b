using System.Data;
using System.Drawing;
using DevExpress.XtraEditors;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Zeigt die Mitglieder der AD-Gruppe (AdHelper.GetGroupMembers), aus denen die untergeordneten
    /// Profile entstehen, mit ihren Eigenschaften als Spalten.
    /// </summary>
    public class AdDynDataViewer : XtraForm
    {
        public AdDynDataViewer(DataTable data)
        {
            DialogLayout.Setup(this, string.Format("Members of the AD group ({0})", data.Rows.Count), new Size(720, 420), false);
            DialogLayout.ReadOnlyGrid(this, data);
        }
    }
}
