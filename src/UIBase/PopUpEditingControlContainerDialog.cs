/*
 * Shows an editor control in a modal dialog by moving it into a panel that fills the area above an
 * OK/Cancel row. The dialog is sized to the editor, at least 200 pixels wide. After the dialog
 * closes, by any path, the control goes back to its old parent with its old docking. The caller
 * gets OK or Cancel.
 */
namespace Cognex.GalnoRia.DataMan.UIBase
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.GalnoRia.DataMan.UI.Resources;

    /// <summary>
    /// A modal window that hosts the editor control of an IPopUpEditingControl above OK and Cancel
    /// buttons. The editor is given back to its previous parent when the window closes.
    /// </summary>
    public class PopUpEditingControlContainerDialog : Form
    {
        #region Fields

        private Panel panelEditor;
        private FlowLayoutPanel flowLayoutPanelButtons;
        private Button buttonOK;
        private Button buttonCancel;

        #endregion

        /// <summary>
        /// Only ShowEditor creates the dialog.
        /// </summary>
        private PopUpEditingControlContainerDialog()
        {
            InitializeComponent();
            buttonOK.Text = UIResources.GetString("OK");
            buttonCancel.Text = UIResources.GetString("Cancel");
        }

        private void InitializeComponent()
        {
            this.panelEditor = new System.Windows.Forms.Panel();
            this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.flowLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEditor
            // 
            this.panelEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEditor.Name = "panelEditor";
            // 
            // flowLayoutPanelButtons
            // 
            this.flowLayoutPanelButtons.AutoSize = true;
            this.flowLayoutPanelButtons.Controls.Add(this.buttonCancel);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonOK);
            this.flowLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // PopUpEditingControlContainerDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.panelEditor);
            this.Controls.Add(this.flowLayoutPanelButtons);
            this.MinimizeBox = false;
            this.Name = "PopUpEditingControlContainerDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.flowLayoutPanelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>Shows editor's control in a modal window titled caption; returns OK or Cancel.</summary>
        public static DialogResult ShowEditor(string caption, IWin32Window owner, IPopUpEditingControl editor)
        {
            Control control = editor.Editor;
            // Kept because adding the control to the panel moves it away from its parent.
            Control previousParent = control.Parent;
            DockStyle previousDock = control.Dock;
            using (PopUpEditingControlContainerDialog dialog = new PopUpEditingControlContainerDialog())
            {
                dialog.Text = caption ?? "";
                Size editorSize = control.Size;
                // Worked example: a 150x120 editor with a 30-pixel button row gives a 200x150
                // client area.
                dialog.ClientSize = new Size(Math.Max(editorSize.Width, 200),
                    editorSize.Height + dialog.flowLayoutPanelButtons.GetPreferredSize(Size.Empty).Height);
                control.Dock = DockStyle.Fill;
                dialog.panelEditor.Controls.Add(control);
                try
                {
                    return dialog.ShowDialog(owner);
                }
                finally
                {
                    // The control is removed before the using block disposes the dialog. Disposing
                    // a form disposes its child controls, so the editor would otherwise be
                    // disposed too.
                    dialog.panelEditor.Controls.Remove(control);
                    control.Dock = previousDock;
                    if (previousParent != null)
                        previousParent.Controls.Add(control);
                }
            }
        }
    }
}
