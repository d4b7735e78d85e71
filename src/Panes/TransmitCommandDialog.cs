/*
 * Sends typed command strings through ManagerBase.TransmitCommand and keeps a log of them and of
 * the manager's answers. The constructor subscribes to MessageArrived and ErrorArrived, and
 * Dispose unsubscribes. Both handlers append through AddLine, which moves work to the UI thread
 * when needed. Send trims the input, ignores blank lines and empties the box afterwards. The Close
 * button and a user close only hide the form.
 */
using System;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Modeless dialog to type raw commands for the reader. Each command is sent with
	/// ManagerBase.TransmitCommand; the reply (MessageArrived) or refusal (ErrorArrived) is added to
	/// the log below it. Closing only hides the dialog, so the main window can show it again.
	/// </summary>
	public class TransmitCommandDialog : Form
	{
		#region Fields

		/// <summary>
		/// Set once in the constructor. Its event subscriptions last until Dispose.
		/// </summary>
		private ManagerBase mManager;
		private System.ComponentModel.IContainer components = null;
		private Label labelCommand;
		private TextBox textBoxCommand;
		private Button buttonSend;
		private TextBox textBoxLog;
		private Button buttonClose;

		#endregion

		#region Constructors

		/// <summary>Creates the dialog for the main window and listens to the manager's replies.</summary>
		public TransmitCommandDialog(Form mainForm, ManagerBase manager)
		{
			InitializeComponent();
			// The main window's icon is read here, so mainForm has to be non-null.
			Icon = mainForm.Icon;
			mManager = manager;
			mManager.MessageArrived += new HttpPutCodeHandler(mManager_MessageArrived);
			mManager.ErrorArrived += new HttpPutCodeHandler(mManager_ErrorArrived);
			Text = UIResources.GetString("TransmitCommandDialogName");
			labelCommand.Text = UIResources.GetString("lblTransmitCommand");
			buttonSend.Text = UIResources.GetString("btnSend");
			buttonClose.Text = UIResources.GetString("ProgressDialogCancelButtonCloseText");
		}

		#endregion

		#region Public methods

		/// <summary>Sends the command line to the reader and writes it to the log.</summary>
		public void SendHttpCommand(string command)
		{
			// The echo is written before transmitting, so on the UI thread the "> " line appears
			// above any reply it triggers.
			AddLine("> " + command);
			mManager.TransmitCommand(command);
		}

		#endregion

		#region Private methods

		/// <summary>Adds a line to the log, on the dialog's thread.</summary>
		private void AddLine(string line)
		{
			// Replies can arrive on another thread. BeginInvoke queues this same method on the UI
			// thread and returns without waiting. Without a handle, the text is appended directly.
			if (IsHandleCreated && InvokeRequired)
			{
				BeginInvoke(new Action<string>(AddLine), line);
				return;
			}
			textBoxLog.AppendText(line + Environment.NewLine);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unsubscribing keeps the manager from calling into this disposed form later.
				mManager.MessageArrived -= new HttpPutCodeHandler(mManager_MessageArrived);
				mManager.ErrorArrived -= new HttpPutCodeHandler(mManager_ErrorArrived);
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Event handlers

		private void mManager_MessageArrived(object sender, HttpPutCodeResult e)
		{
			AddLine(e.Content);
		}

		private void mManager_ErrorArrived(object sender, HttpPutCodeResult e)
		{
			AddLine(UIResources.GetString("Error") + ": " + e.Content);
		}

		private void buttonSend_Click(object sender, EventArgs e)
		{
			// Trimming sends "  abc  " as "abc"; input made only of spaces sends nothing and
			// leaves the box as it is.
			string command = textBoxCommand.Text.Trim();
			if (command.Length > 0)
			{
				SendHttpCommand(command);
				textBoxCommand.Clear();
			}
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Hide();
		}

		private void TransmitCommandDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The main window keeps this instance; closing by the user only hides it.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				// Only a user close is cancelled. Closes for shutdown or other reasons go through,
				// and the form can then be disposed.
				e.Cancel = true;
				Hide();
			}
		}

		#endregion

		#region Designer

		private void InitializeComponent()
		{
			this.labelCommand = new System.Windows.Forms.Label();
			this.textBoxCommand = new System.Windows.Forms.TextBox();
			this.buttonSend = new System.Windows.Forms.Button();
			this.textBoxLog = new System.Windows.Forms.TextBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelCommand
			// 
			this.labelCommand.AutoSize = true;
			this.labelCommand.Location = new System.Drawing.Point(9, 15);
			this.labelCommand.Name = "labelCommand";
			this.labelCommand.TabIndex = 0;
			// 
			// textBoxCommand
			// 
			this.textBoxCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxCommand.Location = new System.Drawing.Point(90, 12);
			this.textBoxCommand.Name = "textBoxCommand";
			this.textBoxCommand.Size = new System.Drawing.Size(297, 20);
			this.textBoxCommand.TabIndex = 1;
			// 
			// buttonSend
			// 
			this.buttonSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSend.Location = new System.Drawing.Point(393, 10);
			this.buttonSend.Name = "buttonSend";
			this.buttonSend.Size = new System.Drawing.Size(75, 23);
			this.buttonSend.TabIndex = 2;
			this.buttonSend.UseVisualStyleBackColor = true;
			this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
			// 
			// textBoxLog
			// 
			this.textBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxLog.Location = new System.Drawing.Point(12, 42);
			this.textBoxLog.Multiline = true;
			this.textBoxLog.Name = "textBoxLog";
			this.textBoxLog.ReadOnly = true;
			this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxLog.Size = new System.Drawing.Size(456, 230);
			this.textBoxLog.TabIndex = 3;
			this.textBoxLog.WordWrap = false;
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.Location = new System.Drawing.Point(393, 280);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 4;
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// TransmitCommandDialog
			// 
			this.AcceptButton = this.buttonSend;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(480, 315);
			this.Controls.Add(this.labelCommand);
			this.Controls.Add(this.textBoxCommand);
			this.Controls.Add(this.buttonSend);
			this.Controls.Add(this.textBoxLog);
			this.Controls.Add(this.buttonClose);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(320, 200);
			this.Name = "TransmitCommandDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TransmitCommandDialog_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
