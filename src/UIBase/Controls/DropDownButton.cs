/*
 * Builds a split button from two docked buttons and a context menu: the main button fills the
 * control, and a 20-pixel arrow button sits at its right. Both paths end in OnDropDownItemClicked,
 * which raises DropDownItemClicked with a text, either the main button's own text or the text of
 * the chosen menu item, so handlers tell actions apart by text alone. SetButtonActions fills the
 * menu and shows the arrow only when the menu has items.
 */
namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>The text of the action chosen on a DropDownButton.</summary>
    public class DropDownButtonClickedItemEventArgs : EventArgs
    {
        private readonly string mClickedItem;

        public DropDownButtonClickedItemEventArgs(string clickedItem)
        {
            mClickedItem = clickedItem;
        }

        public string ClickedItem
        {
            get { return mClickedItem; }
        }
    }

    public delegate void DropDownItemClickedHandler(object sender, DropDownButtonClickedItemEventArgs e);

    /// <summary>
    /// A button with a main action and an arrow that drops down alternative actions. Clicking the
    /// main part or choosing an item raises DropDownItemClicked with that action's text.
    /// </summary>
    public class DropDownButton : UserControl
    {
        #region Fields

        private Button buttonMain;
        private Button buttonArrow;
        private ContextMenuStrip contextMenuStripActions;

        #endregion

        /// <summary>Raised with the main action's text, or the text of the chosen drop-down action.</summary>
        public event DropDownItemClickedHandler DropDownItemClicked;

        public DropDownButton()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.buttonMain = new System.Windows.Forms.Button();
            this.buttonArrow = new System.Windows.Forms.Button();
            this.contextMenuStripActions = new System.Windows.Forms.ContextMenuStrip();
            this.SuspendLayout();
            // 
            // buttonMain
            // 
            this.buttonMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonMain.Name = "buttonMain";
            this.buttonMain.TabIndex = 0;
            this.buttonMain.Click += new System.EventHandler(this.buttonMain_Click);
            // 
            // buttonArrow
            // 
            this.buttonArrow.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonArrow.Name = "buttonArrow";
            this.buttonArrow.TabIndex = 1;
            this.buttonArrow.Text = "\u25BC";
            this.buttonArrow.Width = 20;
            this.buttonArrow.Click += new System.EventHandler(this.buttonArrow_Click);
            // 
            // contextMenuStripActions
            // 
            this.contextMenuStripActions.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripActions_ItemClicked);
            // 
            // DropDownButton
            // 
            this.Controls.Add(this.buttonMain);
            this.Controls.Add(this.buttonArrow);
            this.Size = new System.Drawing.Size(120, 26);
            this.ResumeLayout(false);
        }

        /// <summary>The text of the main action.</summary>
        public string MainButtonText
        {
            get { return buttonMain.Text; }
            set { buttonMain.Text = value; }
        }

        /// <summary>Sets the main action and the drop-down actions; no drop-down actions hide the arrow.</summary>
        public void SetButtonActions(string mainAction, string[] dropDownActions)
        {
            // The items are cleared first, so repeated calls replace the actions instead of adding
            // to them.
            MainButtonText = mainAction;
            contextMenuStripActions.Items.Clear();
            if (dropDownActions != null)
            {
                // Duplicate texts become separate items that raise the same event text.
                foreach (string action in dropDownActions)
                    contextMenuStripActions.Items.Add(action);
            }
            // Null or an empty array leaves the menu empty and hides the arrow, so the control
            // acts as a plain button.
            buttonArrow.Visible = contextMenuStripActions.Items.Count > 0;
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size main = buttonMain.GetPreferredSize(proposedSize);
            // The width is the main button's preferred width, plus the arrow when it is visible,
            // plus 8 of padding, e.g. 70 + 20 + 8 = 98; the height is the larger of the main
            // button's height and MinimumSize.Height.
            return new Size(main.Width + (buttonArrow.Visible ? buttonArrow.Width : 0) + 8, Math.Max(main.Height, MinimumSize.Height));
        }

        private void OnDropDownItemClicked(string action)
        {
            // The delegate is copied to a local, so a handler removed between the null check and
            // the call does not leave a null delegate to invoke.
            DropDownItemClickedHandler handler = DropDownItemClicked;
            if (handler != null)
                handler(this, new DropDownButtonClickedItemEventArgs(action));
        }

        private void buttonMain_Click(object sender, EventArgs e)
        {
            OnDropDownItemClicked(buttonMain.Text);
        }

        private void buttonArrow_Click(object sender, EventArgs e)
        {
            // Opens the menu just below the control, at its left edge, with y equal to its height
            // in control coordinates.
            contextMenuStripActions.Show(this, new Point(0, Height));
        }

        private void contextMenuStripActions_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            OnDropDownItemClicked(e.ClickedItem.Text);
        }
    }
}
