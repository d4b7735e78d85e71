/*
 * Fetches the device's log text from the manager into a read-only text box and lets the user save
 * it as a text file. Show(bool) sets the window title and fetches fresh text on every call. It
 * then either brings an already open window to the front or shows it modeless, owned by the stored
 * owner form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Fetches the device's log through the manager and shows it; the user can save it to a text
	/// file. The main window keeps one instance and shows it again for each request.
	/// </summary>
	public class GetDebugLogDialog : Form
	{
		#region Fields

		/// <summary>
		/// Passed to Show on first display so the window is owned by this form.
		/// </summary>
		private Form mOwner;
		private ManagerBase mManager;
		private System.ComponentModel.IContainer components = null;
		private TextBox textBoxLog;
		private Button buttonSave;
		private Button buttonClose;

		#endregion

		#region Constructors

		/// <summary>Creates the dialog for the main window and the device's manager.</summary>
		public GetDebugLogDialog(Form owner, ManagerBase manager)
		{
			InitializeComponent();
			mOwner = owner;
			mManager = manager;
			buttonSave.Text = UIResources.GetString("btnSave");
			buttonClose.Text = UIResources.GetString("ProgressDialogCancelButtonCloseText");
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Fetches the log and shows it: the device log, or with deviceLog false the debug log
		/// (both are the log the device keeps). A failure is shown in place of the log.
		/// </summary>
		public void Show(bool deviceLog)
		{
			Text = UIResources.GetString(deviceLog ? "GetDeviceLogDialogName" : "GetDebugLogDialogName");
			// The log is fetched on every call, even when the window is already open, so the text
			// reflects the device at the time of the request.
			FetchLog();
			if (Visible)
				Activate();
			else
				Show(mOwner);
		}

		#endregion

		#region Private methods

		private void FetchLog()
		{
			Cursor = Cursors.WaitCursor;
			try
			{
				// Line endings are normalised in two steps. "\r\n" becomes "\n" first, so the
				// second step does not double a carriage return. For "a\r\nb\nc" this gives
				// "a\nb\nc", then a, b and c separated by Environment.NewLine.
				textBoxLog.Text = mManager.GetDeviceLog().Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
				buttonSave.Enabled = true;
			}
			catch (Exception ex)
			{
				textBoxLog.Text = UIResources.GetString("Error") + ": " + ex.Message;
				// With only an error message in the box there is nothing to save, so Save stays
				// disabled until a later fetch succeeds.
				buttonSave.Enabled = false;
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Event handlers

		private void buttonSave_Click(object sender, EventArgs e)
		{
			using (SaveFileDialog saveFileDialog = new SaveFileDialog())
			{
				saveFileDialog.Filter = UIResources.GetString("FileDialogTextFiles") + "|*.txt|" + UIResources.GetString("FileDialogAllFiles") + "|*.*";
				saveFileDialog.DefaultExt = "txt";
				if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						// Writes exactly the text shown, with the line endings FetchLog produced.
						// A write failure is reported in a message box and the dialog stays open.
						File.WriteAllText(saveFileDialog.FileName, textBoxLog.Text);
					}
					catch (Exception ex)
					{
						MessageBox.Show(this, ex.Message, UIResources.GetString("MessageBoxErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion

		#region Designer

		private void InitializeComponent()
		{
			this.textBoxLog = new System.Windows.Forms.TextBox();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxLog
			// 
			this.textBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxLog.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.textBoxLog.Location = new System.Drawing.Point(12, 12);
			this.textBoxLog.Multiline = true;
			this.textBoxLog.Name = "textBoxLog";
			this.textBoxLog.ReadOnly = true;
			this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxLog.Size = new System.Drawing.Size(536, 330);
			this.textBoxLog.TabIndex = 0;
			this.textBoxLog.WordWrap = false;
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSave.Location = new System.Drawing.Point(392, 350);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(75, 23);
			this.buttonSave.TabIndex = 1;
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.Location = new System.Drawing.Point(473, 350);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 2;
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// GetDebugLogDialog
			// 
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(560, 385);
			this.Controls.Add(this.textBoxLog);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonClose);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(320, 200);
			this.Name = "GetDebugLogDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
