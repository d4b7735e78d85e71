/*
 * Replaces the tree view's own node tips with one ToolTip whose text is swapped as the mouse
 * crosses nodes. MouseMove sets the text only when the node under the pointer changes, and
 * MouseLeave clears it. Dispose unhooks both handlers and frees the ToolTip.
 */
namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Shows the ToolTipText of the tree node under the mouse, after initialDelay milliseconds and
    /// for autoPopDelay milliseconds. It is disposed with the container it is added to.
    /// </summary>
    public class TreeViewToolTip : Component
    {
        #region Fields

        private readonly TreeView mTreeView;
        private readonly ToolTip mToolTip;
        private TreeNode mShownNode;

        #endregion

        public TreeViewToolTip(IContainer container, TreeView treeView, int initialDelay, int autoPopDelay)
        {
            if (container != null)
                container.Add(this);
            mTreeView = treeView;
            mToolTip = new ToolTip();
            mToolTip.InitialDelay = initialDelay;
            mToolTip.AutoPopDelay = autoPopDelay;
            // Moving to another node waits the same delay as the first tip.
            mToolTip.ReshowDelay = initialDelay;
            // Turns off the built-in node tips so they do not show alongside this one.
            mTreeView.ShowNodeToolTips = false;
            mTreeView.MouseMove += new MouseEventHandler(treeView_MouseMove);
            mTreeView.MouseLeave += new EventHandler(treeView_MouseLeave);
        }

        /// <summary>Hides the tip until the mouse moves onto another node.</summary>
        public void Hide()
        {
            mToolTip.Hide(mTreeView);
            mToolTip.SetToolTip(mTreeView, null);
        }

        private void treeView_MouseMove(object sender, MouseEventArgs e)
        {
            TreeNode node = mTreeView.GetNodeAt(e.Location);
            // Leaves the tip alone while the mouse stays on the same node, so the delay and
            // timeout are not restarted.
            if (node == mShownNode)
                return;
            mShownNode = node;
            mToolTip.SetToolTip(mTreeView, node != null && !string.IsNullOrEmpty(node.ToolTipText) ? node.ToolTipText : null);
        }

        private void treeView_MouseLeave(object sender, EventArgs e)
        {
            // Forgetting the node makes a return to that same node set its text again, since Hide
            // cleared it.
            mShownNode = null;
            Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mTreeView.MouseMove -= new MouseEventHandler(treeView_MouseMove);
                mTreeView.MouseLeave -= new EventHandler(treeView_MouseLeave);
                mToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
