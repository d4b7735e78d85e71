/*
 * Displays connection timing as three caption and value rows; the constructor localizes only the
 * connect and disconnect captions and the OK button. The connection-active caption and all three
 * value labels are public and left empty here, so the caller must set their text before showing
 * the dialog. OK serves as both accept and cancel button.
 */
using System;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Shows the times of the last connect and disconnect and how long the connection lasted; the
	/// main window fills the public value labels before showing it.
	/// </summary>
	public class DebugInformationDialog : Form
	{
		#region Fields

		private System.ComponentModel.IContainer components = null;
		private Label labelLastConnect;
		private Label labelLastDisconnect;
		/// <summary>
		/// Public so the caller can write the formatted times directly.
		/// </summary>
		public Label timeLastConnect;
		public Label timeLastDisconnect;
		public Label labelConnectionActive;
		public Label timeConnActive;
		private Button buttonOK;

		#endregion

		#region Constructors

		public DebugInformationDialog()
		{
			InitializeComponent();
			Text = UIResources.GetString("DebugInformationDialogName");
			labelLastConnect.Text = UIResources.GetString("lblLastConnect");
			labelLastDisconnect.Text = UIResources.GetString("lblLastDisconnect");
			buttonOK.Text = UIResources.GetString("OK");
		}

		#endregion

		#region Private methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Designer

		private void InitializeComponent()
		{
			this.labelLastConnect = new System.Windows.Forms.Label();
			this.labelLastDisconnect = new System.Windows.Forms.Label();
			this.labelConnectionActive = new System.Windows.Forms.Label();
			this.timeLastConnect = new System.Windows.Forms.Label();
			this.timeLastDisconnect = new System.Windows.Forms.Label();
			this.timeConnActive = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelLastConnect
			// 
			this.labelLastConnect.Location = new System.Drawing.Point(12, 15);
			this.labelLastConnect.Name = "labelLastConnect";
			this.labelLastConnect.Size = new System.Drawing.Size(160, 13);
			this.labelLastConnect.TabIndex = 0;
			// 
			// labelLastDisconnect
			// 
			this.labelLastDisconnect.Location = new System.Drawing.Point(12, 38);
			this.labelLastDisconnect.Name = "labelLastDisconnect";
			this.labelLastDisconnect.Size = new System.Drawing.Size(160, 13);
			this.labelLastDisconnect.TabIndex = 1;
			// 
			// labelConnectionActive
			// 
			this.labelConnectionActive.Location = new System.Drawing.Point(12, 61);
			this.labelConnectionActive.Name = "labelConnectionActive";
			this.labelConnectionActive.Size = new System.Drawing.Size(160, 13);
			this.labelConnectionActive.TabIndex = 2;
			// 
			// timeLastConnect
			// 
			this.timeLastConnect.Location = new System.Drawing.Point(178, 15);
			this.timeLastConnect.Name = "timeLastConnect";
			this.timeLastConnect.Size = new System.Drawing.Size(180, 13);
			this.timeLastConnect.TabIndex = 3;
			// 
			// timeLastDisconnect
			// 
			this.timeLastDisconnect.Location = new System.Drawing.Point(178, 38);
			this.timeLastDisconnect.Name = "timeLastDisconnect";
			this.timeLastDisconnect.Size = new System.Drawing.Size(180, 13);
			this.timeLastDisconnect.TabIndex = 4;
			// 
			// timeConnActive
			// 
			this.timeConnActive.Location = new System.Drawing.Point(178, 61);
			this.timeConnActive.Name = "timeConnActive";
			this.timeConnActive.Size = new System.Drawing.Size(180, 13);
			this.timeConnActive.TabIndex = 5;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(283, 88);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// DebugInformationDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(370, 123);
			this.Controls.Add(this.labelLastConnect);
			this.Controls.Add(this.labelLastDisconnect);
			this.Controls.Add(this.labelConnectionActive);
			this.Controls.Add(this.timeLastConnect);
			this.Controls.Add(this.timeLastDisconnect);
			this.Controls.Add(this.timeConnActive);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DebugInformationDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		#endregion
	}
}
