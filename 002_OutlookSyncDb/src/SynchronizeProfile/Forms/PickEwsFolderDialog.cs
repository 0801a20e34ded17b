using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Exchange.WebServices.Data;
using OutlookSyncDb.Ews;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    /// <summary>
    /// Zeigt die Ordner des Postfachs und der öffentlichen Ordner über EWS als Baum; der gewählte
    /// Ordner wird mit SelectedFolder und IsPublicFolder zurückgegeben.
    /// </summary>
    public class PickEwsFolderDialog : XtraForm
    {
        private const int pageSize = 100;
        private readonly TreeView folderTreeView;
        private readonly SimpleButton okButton;
        private TreeNode publicRootNode;
        private TreeNode chosenNode;

        public PickEwsFolderDialog(OutlookSessionProperties connectionProperties)
        {
            var bar = DialogLayout.Setup(this, "Select Exchange folder", new Size(420, 480), true);
            okButton = (SimpleButton)bar.Controls["okButton"];
            okButton.Enabled = false;
            folderTreeView = DialogLayout.Fill(this, new TreeView { HideSelection = false });
            folderTreeView.BeforeExpand += (s, e) => loadChildren(e.Node);
            folderTreeView.AfterSelect += (s, e) => okButton.Enabled = e.Node?.Tag is Folder;
            folderTreeView.NodeMouseDoubleClick += (s, e) => { if (e.Node.Tag is Folder && e.Node.Nodes.Count == 0) { DialogResult = DialogResult.OK; } };
            // Unter Mono hat der Baum nach dem Schließen keinen gewählten Knoten mehr: er wird hier behalten.
            FormClosing += (s, e) => chosenNode = DialogResult == DialogResult.OK ? folderTreeView.SelectedNode : null;

            // Die Verbindung wird hier aufgebaut: ein Fehler erreicht so den Aufrufer, der ihn meldet.
            ExchangeService service = EwsConnector.GetService(connectionProperties);
            folderTreeView.Nodes.Add(newNode(Folder.Bind(service, WellKnownFolderName.MsgFolderRoot), "Mailbox"));
            try
            {
                publicRootNode = newNode(Folder.Bind(service, WellKnownFolderName.PublicFoldersRoot), "Public Folders");
                folderTreeView.Nodes.Add(publicRootNode);
            }
            catch (ServiceResponseException)
            {
                // Ein Server ohne öffentliche Ordner zeigt nur das Postfach.
            }
            folderTreeView.Nodes[0].Expand();
        }

        /// <summary>Der gewählte Ordner (mit DisplayName, Id und FolderClass).</summary>
        public Folder SelectedFolder
        {
            get { return chosenNode?.Tag as Folder; }
        }

        /// <summary>True, wenn der gewählte Ordner unter den öffentlichen Ordnern liegt.</summary>
        public bool IsPublicFolder
        {
            get
            {
                var node = chosenNode;
                while (node?.Parent != null)
                {
                    node = node.Parent;
                }
                return node != null && node == publicRootNode;
            }
        }

        private static TreeNode newNode(Folder folder, string text)
        {
            var node = new TreeNode(text ?? folder.DisplayName) { Tag = folder };
            if (folder.ChildFolderCount > 0)
            {
                node.Nodes.Add(new TreeNode()); // Platzhalter, bis der Knoten aufgeklappt wird
            }
            return node;
        }

        private void loadChildren(TreeNode node)
        {
            var folder = node.Tag as Folder;
            if (folder == null || node.Nodes.Count != 1 || node.Nodes[0].Tag != null)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                node.Nodes.Clear();
                FindFoldersResults results = null;
                do
                {
                    var view = new FolderView(pageSize, results?.NextPageOffset ?? 0) { Traversal = FolderTraversal.Shallow };
                    view.PropertySet = new PropertySet(BasePropertySet.IdOnly, FolderSchema.DisplayName, FolderSchema.FolderClass, FolderSchema.ChildFolderCount);
                    results = folder.FindFolders(view);
                    foreach (Folder child in results.Folders)
                    {
                        node.Nodes.Add(newNode(child, null));
                    }
                } while (results.MoreAvailable);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, Properties.Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
