/*
 * Shows an error through the static Show method, which builds, shows modally and disposes one
 * instance per call and returns its DialogResult; the private constructor leaves no other way in.
 * The details box starts hidden below the buttons, and the Details button, disabled for null or
 * empty detail, toggles it while growing or shrinking the form.
 */
using System;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// An error message whose details (one line per failed item) are shown below it on request.
	/// </summary>
	public class DetailedErrorDialog : Form
	{
		#region Fields

		private System.ComponentModel.IContainer components = null;
		private Label labelMessage;
		private Button buttonDetails;
		private Button buttonOK;
		private TextBox textBoxDetails;

		#endregion

		#region Constructors

		private DetailedErrorDialog(string message, string detail)
		{
			InitializeComponent();
			Text = UIResources.GetString("MessageBoxErrorCaption");
			labelMessage.Text = message;
			textBoxDetails.Text = detail;
			buttonDetails.Text = UIResources.GetString("btnDetails");
			buttonDetails.Enabled = !String.IsNullOrEmpty(detail);
			buttonOK.Text = UIResources.GetString("OK");
		}

		#endregion

		#region Public methods

		/// <summary>Shows the message modally; the details stay hidden until asked for.</summary>
		public static DialogResult Show(IWin32Window owner, string message, string detail)
		{
			using (DetailedErrorDialog dialog = new DetailedErrorDialog(message, detail))
			{
				return dialog.ShowDialog(owner);
			}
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

		#region Event handlers

		private void buttonDetails_Click(object sender, EventArgs e)
		{
			textBoxDetails.Visible = !textBoxDetails.Visible;
			// Height changes by the box height plus an 8-pixel gap: with the 140-pixel box,
			// showing adds 148 and hiding takes the same 148 back, so repeated clicks return to
			// the starting size.
			Height += textBoxDetails.Visible ? textBoxDetails.Height + 8 : -(textBoxDetails.Height + 8);
		}

		#endregion

		#region Designer

		private void InitializeComponent()
		{
			this.labelMessage = new System.Windows.Forms.Label();
			this.buttonDetails = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.textBoxDetails = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(12, 12);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(376, 44);
			this.labelMessage.TabIndex = 0;
			// 
			// buttonDetails
			// 
			this.buttonDetails.Location = new System.Drawing.Point(12, 62);
			this.buttonDetails.Name = "buttonDetails";
			this.buttonDetails.Size = new System.Drawing.Size(90, 23);
			this.buttonDetails.TabIndex = 1;
			this.buttonDetails.UseVisualStyleBackColor = true;
			this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(313, 62);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// textBoxDetails
			// 
			this.textBoxDetails.Location = new System.Drawing.Point(12, 93);
			this.textBoxDetails.Multiline = true;
			this.textBoxDetails.Name = "textBoxDetails";
			this.textBoxDetails.ReadOnly = true;
			this.textBoxDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxDetails.Size = new System.Drawing.Size(376, 140);
			this.textBoxDetails.TabIndex = 3;
			this.textBoxDetails.Visible = false;
			this.textBoxDetails.WordWrap = false;
			// 
			// DetailedErrorDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(400, 95);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.buttonDetails);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxDetails);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DetailedErrorDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
