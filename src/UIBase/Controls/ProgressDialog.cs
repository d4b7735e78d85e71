namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.GalnoRia.DataMan.UI.Resources;

    /// <summary>
    /// A progress window for a long transfer: the current file, a progress bar, a warning line, a
    /// list of messages and one button. While SupportsCancelling, the button (and closing the
    /// window) raises Cancelled; otherwise the button closes the window.
    /// </summary>
    public class ProgressDialog : Form
    {
        #region Fields

        private Label labelFileName;
        private ProgressBar progressBar;
        private ProgressBar progressBarStage;
        private Label labelWarning;
        private ListBox listBoxMessages;
        private Button buttonCancel;
        private bool mSupportsCancelling;
        private bool mForceClose;

        #endregion

        /// <summary>Raised when the user cancels while SupportsCancelling.</summary>
        public event EventHandler Cancelled;

        public ProgressDialog()
        {
            InitializeComponent();
            buttonCancel.Text = UIResources.GetString("Cancel");
        }

        private void InitializeComponent()
        {
            this.labelFileName = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.progressBarStage = new System.Windows.Forms.ProgressBar();
            this.labelWarning = new System.Windows.Forms.Label();
            this.listBoxMessages = new System.Windows.Forms.ListBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFileName
            // 
            this.labelFileName.AutoEllipsis = true;
            this.labelFileName.Location = new System.Drawing.Point(12, 9);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(360, 18);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 30);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(360, 20);
            // 
            // progressBarStage
            // 
            this.progressBarStage.Location = new System.Drawing.Point(12, 51);
            this.progressBarStage.Name = "progressBarStage";
            this.progressBarStage.Size = new System.Drawing.Size(360, 6);
            this.progressBarStage.Visible = false;
            // 
            // labelWarning
            // 
            this.labelWarning.ForeColor = System.Drawing.Color.Red;
            this.labelWarning.Location = new System.Drawing.Point(12, 58);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(360, 18);
            this.labelWarning.Visible = false;
            // 
            // listBoxMessages
            // 
            this.listBoxMessages.HorizontalScrollbar = true;
            this.listBoxMessages.Location = new System.Drawing.Point(12, 76);
            this.listBoxMessages.Name = "listBoxMessages";
            this.listBoxMessages.Size = new System.Drawing.Size(360, 95);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(297, 180);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // ProgressDialog
            // 
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 212);
            this.Controls.Add(this.labelFileName);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.progressBarStage);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.listBoxMessages);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        /// <summary>While true the button cancels (raises Cancelled) instead of closing.</summary>
        public bool SupportsCancelling
        {
            get { return mSupportsCancelling; }
            set { mSupportsCancelling = value; }
        }

        /// <summary>Empties the messages, the file name, the warning and the progress.</summary>
        public void ResetControls()
        {
            listBoxMessages.Items.Clear();
            labelFileName.Text = "";
            labelWarning.Text = "";
            labelWarning.Visible = false;
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            progressBar.Value = 0;
            progressBarStage.Visible = false;
            ForeColor = DefaultForeColor;
            buttonCancel.Enabled = true;
        }

        public void AddMessage(string message)
        {
            listBoxMessages.Items.Add(message ?? "");
            listBoxMessages.TopIndex = listBoxMessages.Items.Count - 1;
        }

        /// <summary>Enables or disables the button; a text (not null) replaces its caption.</summary>
        public void SetButtonState(bool enabled, string text)
        {
            buttonCancel.Enabled = enabled;
            if (text != null)
                buttonCancel.Text = text;
        }

        public void SetFileNameState(string fileName)
        {
            labelFileName.Text = fileName ?? "";
        }

        /// <summary>Sets the progress bar; a value outside min..max is clamped.</summary>
        public void SetProgressState(int min, int max, int value)
        {
            progressBar.Minimum = Math.Min(min, max);
            progressBar.Maximum = Math.Max(min, max);
            progressBar.Value = Math.Min(Math.Max(value, progressBar.Minimum), progressBar.Maximum);
        }

        /// <summary>Sets the progress bar to the overall value, and the thin bar below it to the current stage's percentage.</summary>
        public void SetProgressState(int min, int max, int value, int stageValue)
        {
            SetProgressState(min, max, value);
            progressBarStage.Value = Math.Min(Math.Max(stageValue, 0), 100);
            progressBarStage.Visible = true;
        }

        public void SetWarningState(bool visible, string text)
        {
            labelWarning.Visible = visible;
            if (text != null)
                labelWarning.Text = text;
        }

        /// <summary>Closes the window even while cancelling is offered.</summary>
        public void ForceClose()
        {
            mForceClose = true;
            try
            {
                Close();
            }
            finally
            {
                mForceClose = false;
            }
        }

        /// <summary>
        /// Hiding the window while it is shown modally closes it, on the window's own thread (under
        /// Mono a modal window that is only hidden leaves the other windows disabled); showing it
        /// starts without a result.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (!value && Modal && InvokeRequired)
            {
                BeginInvoke((MethodInvoker)Hide);
                return;
            }
            if (!value && Modal && !mForceClose)
            {
                ForceClose();
                return;
            }
            if (value)
                DialogResult = DialogResult.None;
            base.SetVisibleCore(value);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && mSupportsCancelling && !mForceClose && Visible)
            {
                e.Cancel = true;
                OnCancelled();
            }
            base.OnFormClosing(e);
        }

        private void OnCancelled()
        {
            EventHandler handler = Cancelled;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (mSupportsCancelling)
                OnCancelled();
            else
                Hide();
        }
    }
}
