using System.Windows.Forms;

namespace OutlookSyncDb.Forms
{
    public partial class MainForm : Form
    {
    }
}
