/*
 * Takes a group name that the caller reads from GroupName after the dialog closes with OK. The OK
 * button starts disabled in the designer and the TextChanged handler enables it only while the
 * trimmed text is non-empty, so Enter, with OK as accept button, cannot close the dialog on a
 * blank name.
 */
using System;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Asks for the name of a new reader group; OK is possible only with a name.
	/// </summary>
	public class AddNewGroupDialog : Form
	{
		#region Fields

		private System.ComponentModel.IContainer components = null;
		private Label labelGroupName;
		private TextBox textBoxGroupName;
		private Button buttonOK;
		private Button buttonCancel;

		#endregion

		#region Constructors

		public AddNewGroupDialog()
		{
			InitializeComponent();
			Text = UIResources.GetString("btnAddNewGroup");
			labelGroupName.Text = UIResources.GetString("lblGroupName");
			buttonOK.Text = UIResources.GetString("OK");
			buttonCancel.Text = UIResources.GetString("Cancel");
		}

		#endregion

		#region Properties

		/// <summary>The name typed, without leading or trailing blanks.</summary>
		public string GroupName
		{
			get { return textBoxGroupName.Text.Trim(); }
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

		private void textBoxGroupName_TextChanged(object sender, EventArgs e)
		{
			// Uses the trimmed length, so "   " keeps OK disabled while " a " enables it.
			buttonOK.Enabled = GroupName.Length > 0;
		}

		#endregion

		#region Designer

		private void InitializeComponent()
		{
			this.labelGroupName = new System.Windows.Forms.Label();
			this.textBoxGroupName = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelGroupName
			// 
			this.labelGroupName.AutoSize = true;
			this.labelGroupName.Location = new System.Drawing.Point(12, 15);
			this.labelGroupName.Name = "labelGroupName";
			this.labelGroupName.TabIndex = 0;
			// 
			// textBoxGroupName
			// 
			this.textBoxGroupName.Location = new System.Drawing.Point(110, 12);
			this.textBoxGroupName.Name = "textBoxGroupName";
			this.textBoxGroupName.Size = new System.Drawing.Size(180, 20);
			this.textBoxGroupName.TabIndex = 1;
			this.textBoxGroupName.TextChanged += new System.EventHandler(this.textBoxGroupName_TextChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new System.Drawing.Point(134, 44);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(215, 44);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// AddNewGroupDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(302, 79);
			this.Controls.Add(this.labelGroupName);
			this.Controls.Add(this.textBoxGroupName);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddNewGroupDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
