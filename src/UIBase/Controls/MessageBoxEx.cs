/*
 * Shows a modal message box that also offers a "don't show again" check box, and reports both the
 * chosen button and the state of that box. The static Show creates a private instance and calls
 * Setup to fill in the caption, the text, the icon and one button per DialogResult. Setup then
 * sizes the window from the measured text and buttons. Show runs ShowDialog and reads the check
 * box before the instance is disposed. GetResults maps the button set to results in left-to-right
 * order, and GetSystemIcon maps the icon kind to a system icon or to none.
 */
namespace Cognex.GalnoRia.DataMan.UI
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.GalnoRia.DataMan.UI.Resources;

    /// <summary>
    /// A message box with a "don't show this again" check box. Show returns the button the user
    /// chose and tells in dontShow whether the box was ticked.
    /// </summary>
    public class MessageBoxEx : Form
    {
        #region Fields

        private PictureBox pictureBoxIcon;
        private Label labelText;
        private CheckBox checkBoxDontShow;
        private FlowLayoutPanel flowLayoutPanelButtons;

        #endregion

        /// <summary>
        /// Private, so instances come only from Show, which calls Setup before showing the box.
        /// </summary>
        private MessageBoxEx()
        {
            InitializeComponent();
            checkBoxDontShow.Text = UIResources.GetString("MessageBoxExDontShowAgain");
        }

        private void InitializeComponent()
        {
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.labelText = new System.Windows.Forms.Label();
            this.checkBoxDontShow = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(32, 32);
            // 
            // labelText
            // 
            this.labelText.Location = new System.Drawing.Point(56, 12);
            this.labelText.MaximumSize = new System.Drawing.Size(380, 0);
            this.labelText.AutoSize = true;
            this.labelText.Name = "labelText";
            // 
            // checkBoxDontShow
            // 
            this.checkBoxDontShow.AutoSize = true;
            this.checkBoxDontShow.Name = "checkBoxDontShow";
            // 
            // flowLayoutPanelButtons
            // 
            this.flowLayoutPanelButtons.AutoSize = true;
            this.flowLayoutPanelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            // 
            // MessageBoxEx
            // 
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.checkBoxDontShow);
            this.Controls.Add(this.flowLayoutPanelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBoxEx";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        /// <summary>Shows the box modally over owner; dontShow tells whether "don't show again" was ticked.</summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon, out bool dontShow)
        {
            using (MessageBoxEx box = new MessageBoxEx())
            {
                box.Setup(text, caption, buttons, icon);
                DialogResult result = box.ShowDialog(owner);
                // Read inside the using block, because the form and its check box are disposed
                // when the block ends.
                dontShow = box.checkBoxDontShow.Checked;
                return result;
            }
        }

        private void Setup(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Text = caption ?? "";
            labelText.Text = text ?? "";
            Icon systemIcon = GetSystemIcon(icon);
            pictureBoxIcon.Visible = systemIcon != null;
            if (systemIcon != null)
                pictureBoxIcon.Image = systemIcon.ToBitmap();
            DialogResult[] results = GetResults(buttons);
            // Runs backwards because the panel flows right to left. The last result is added first
            // and lands rightmost, so the buttons read left to right in the order GetResults
            // gives, and the first one becomes AcceptButton.
            for (int i = results.Length - 1; i >= 0; i--)
            {
                Button button = new Button();
                button.DialogResult = results[i];
                // A result with no resource string shows its enum name, such as "OK".
                button.Text = UIResources.GetString(results[i].ToString()) ?? results[i].ToString();
                flowLayoutPanelButtons.Controls.Add(button);
                if (i == 0)
                    AcceptButton = button;
                // Each later match overwrites CancelButton. For YesNoCancel the loop meets Cancel
                // first and No last, so No ends up as CancelButton. AbortRetryIgnore has neither
                // and more than one button, so it gets no CancelButton.
                if (results[i] == DialogResult.Cancel || results[i] == DialogResult.No || results.Length == 1)
                    CancelButton = button;
            }
            labelText.Location = new Point(systemIcon != null ? 56 : 12, 12);
            Size textSize = labelText.GetPreferredSize(new Size(380, 0));
            // Rows stack with 12 px margins. Text 40 px high gives max(52, …) + 12 = 64 for the
            // top of the check box, and the check box height plus 8 then gives the top of the
            // button row.
            int y = Math.Max(12 + textSize.Height, pictureBoxIcon.Visible ? 44 : 0) + 12;
            checkBoxDontShow.Location = new Point(12, y);
            y += checkBoxDontShow.GetPreferredSize(Size.Empty).Height + 8;
            Size buttonsSize = flowLayoutPanelButtons.GetPreferredSize(Size.Empty);
            // Width is the largest of the text plus its margin, the buttons plus 24, and a 260
            // floor. For example, text starting at x 56 and 200 wide gives 268, and buttons 170
            // wide give 194, so the width is 268 and the right-aligned buttons start at 268 − 170
            // − 12 = 86.
            int width = Math.Max(labelText.Left + textSize.Width + 12, Math.Max(buttonsSize.Width + 24, 260));
            flowLayoutPanelButtons.Location = new Point(width - buttonsSize.Width - 12, y);
            ClientSize = new Size(width, y + buttonsSize.Height + 12);
        }

        private static DialogResult[] GetResults(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new DialogResult[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new DialogResult[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel: return new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new DialogResult[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel: return new DialogResult[] { DialogResult.Retry, DialogResult.Cancel };
                // OK and any other value give a single OK button.
                default: return new DialogResult[] { DialogResult.OK };
            }
        }

        private static Icon GetSystemIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                // None and any other value return null, which makes Setup hide the picture box.
                default: return null;
            }
        }
    }
}
