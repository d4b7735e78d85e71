/*
 * Shows a small progress window for an upload or a wait, with the message, the percentage and the
 * cancel button driven from outside. Callers set Minimum, Maximum and Value, each of which
 * refreshes the percentage label, and they word or hide the exposed controls directly. Clicking
 * cancel or closing the window by hand only raises Cancelled. Hiding a modal instance ends its
 * ShowDialog with Cancel.
 */
namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    /// <summary>
    /// A progress window for an image upload or a wait: a message, a progress bar with its
    /// percentage, and a cancel button that raises Cancelled. The callers show, hide and word the
    /// parts themselves.
    /// </summary>
    public class ProgressDialogImgUpload : Form
    {
        #region Fields

        private Label labelMessages;
        private Label labelPercent;
        private ProgressBar progressBar;
        private Button buttonCancel;

        #endregion

        /// <summary>Raised when the cancel button is clicked or the window is closed by the user.</summary>
        public event EventHandler Cancelled;

        public ProgressDialogImgUpload()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelMessages = new System.Windows.Forms.Label();
            this.labelPercent = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessages
            // 
            this.labelMessages.Location = new System.Drawing.Point(12, 9);
            this.labelMessages.Name = "labelMessages";
            this.labelMessages.Size = new System.Drawing.Size(300, 30);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 42);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(250, 20);
            // 
            // labelPercent
            // 
            this.labelPercent.Location = new System.Drawing.Point(268, 45);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(44, 18);
            this.labelPercent.Text = "0 %";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(237, 72);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // ProgressDialogImgUpload
            // 
            this.ClientSize = new System.Drawing.Size(324, 104);
            this.Controls.Add(this.labelMessages);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelPercent);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressDialogImgUpload";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #region Properties

        /// <summary>
        /// Exposed so that callers can relabel, disable or hide these parts themselves.
        /// </summary>
        public Button ButtonCancel
        {
            get { return buttonCancel; }
        }

        public Label LabelMessages
        {
            get { return labelMessages; }
        }

        public Label LabelPercent
        {
            get { return labelPercent; }
        }

        public int Minimum
        {
            get { return progressBar.Minimum; }
            set { progressBar.Minimum = value; UpdatePercent(); }
        }

        public int Maximum
        {
            get { return progressBar.Maximum; }
            set { progressBar.Maximum = value; UpdatePercent(); }
        }

        /// <summary>The progress; a value outside Minimum..Maximum is clamped.</summary>
        public int Value
        {
            get { return progressBar.Value; }
            set
            {
                // Clamped because ProgressBar.Value throws on a value outside Minimum..Maximum.
                progressBar.Value = Math.Min(Math.Max(value, progressBar.Minimum), progressBar.Maximum);
                UpdatePercent();
            }
        }

        #endregion

        private void UpdatePercent()
        {
            int range = progressBar.Maximum - progressBar.Minimum;
            // Computed in long so that 100 × a large span cannot overflow. For example, a range of
            // 0..200 at 50 gives 25 %, and a range of 0 shows 0 %.
            int percent = range > 0 ? (int)(100L * (progressBar.Value - progressBar.Minimum) / range) : 0;
            labelPercent.Text = percent.ToString(CultureInfo.CurrentCulture) + " %";
        }

        private void OnCancelled()
        {
            EventHandler handler = Cancelled;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>Hiding the window while it is shown modally ends its ShowDialog.</summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            // Setting DialogResult on a modal form ends ShowDialog, so a caller can finish the
            // wait by calling Hide.
            if (!value && Modal)
                DialogResult = DialogResult.Cancel;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // The base call runs first and the window still closes. The Visible check limits
            // Cancelled to a user close of a window that is shown.
            if (e.CloseReason == CloseReason.UserClosing && Visible)
                OnCancelled();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Only raises the event; the window stays open until a handler hides or closes it.
            OnCancelled();
        }
    }
}
