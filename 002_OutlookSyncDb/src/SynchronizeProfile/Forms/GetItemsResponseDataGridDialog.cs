using System.Data;
using System.Drawing;
using DevExpress.XtraEditors;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Zeigt die Datensätze, die der Assistent aus der GetItems-Antwort des Webdienstes gelesen hat,
    /// als Tabelle (eine Spalte je Feld).
    /// </summary>
    public class GetItemsResponseDataGridDialog : XtraForm
    {
        public GetItemsResponseDataGridDialog(DataTable dataTable)
        {
            DialogLayout.Setup(this, string.Format("GetItems response as data ({0} rows)", dataTable.Rows.Count), new Size(760, 440), false);
            DialogLayout.ReadOnlyGrid(this, dataTable);
        }
    }
}
