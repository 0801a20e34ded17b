// Stand-in for Redemption (RDO): the dialog behind RDOSession.PickFolder, a plain folder tree of
// the session's mailbox (and the public folders) with OK and Cancel.
using System.Collections.Generic;
using System.Windows.Forms;
using MailboxStore;

namespace Redemption
{
    internal static class PickFolderDialog
    {
        public static StoreFolder Pick(IEnumerable<Mailbox> mailboxes)
        {
            using (var form = new Form { Text = "Select Folder", Width = 360, Height = 440, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                var tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Enabled = false };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                form.Controls.Add(tree);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                foreach (var mailbox in mailboxes)
                {
                    var node = add(tree.Nodes, mailbox.Root, mailbox.IsPublicFolders ? "Public Folders" : mailbox.DisplayName);
                    node.Expand();
                }
                StoreFolder selected = null;
                tree.AfterSelect += (s, e) => { selected = e.Node?.Tag as StoreFolder; ok.Enabled = selected != null; };
                tree.NodeMouseDoubleClick += (s, e) => { if (selected != null) form.DialogResult = DialogResult.OK; };
                return form.ShowDialog() == DialogResult.OK ? selected : null;
            }
        }

        private static TreeNode add(TreeNodeCollection nodes, StoreFolder folder, string text)
        {
            var node = nodes.Add(text);
            node.Tag = folder;
            foreach (var sub in folder.Folders)
                add(node.Nodes, sub, sub.DisplayName);
            return node;
        }
    }
}
