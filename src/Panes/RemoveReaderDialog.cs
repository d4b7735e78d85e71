using System;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Asks for the group a reader moves to when it is removed from its group: a new name (the
	/// default name offered first) or one of the known groups. OK is possible only with a name
	/// other than the group the reader leaves.
	/// </summary>
	public class RemoveReaderDialog : Form
	{
		#region Fields

		private string mDefaultGroupName;
		private string mCurrentGroupName = string.Empty;
		private System.ComponentModel.IContainer components = null;
		private Label labelGroupName;
		private ComboBox comboBoxGroupName;
		private Button buttonOK;
		private Button buttonCancel;

		#endregion

		#region Constructors

		public RemoveReaderDialog()
		{
			InitializeComponent();
			Text = UIResources.GetString("btnRemoveReaderFromGroup");
			labelGroupName.Text = UIResources.GetString("lblGroupName");
			buttonOK.Text = UIResources.GetString("OK");
			buttonCancel.Text = UIResources.GetString("Cancel");
		}

		#endregion

		#region Properties

		/// <summary>The name offered for a new group of this reader alone; it is listed first and preselected.</summary>
		public string DefaultGroupName
		{
			set
			{
				mDefaultGroupName = value;
				comboBoxGroupName.Items.Insert(0, value);
				comboBoxGroupName.Text = value;
			}
		}

		/// <summary>The known groups to choose from.</summary>
		public string[] GroupNames
		{
			set
			{
				foreach (string name in value)
				{
					if (name != mDefaultGroupName)
						comboBoxGroupName.Items.Add(name);
				}
			}
		}

		/// <summary>
		/// Set: the group the reader leaves (shown when no default name is offered). Get: the
		/// group chosen.
		/// </summary>
		public string GroupName
		{
			get { return comboBoxGroupName.Text.Trim(); }
			set
			{
				mCurrentGroupName = value ?? string.Empty;
				if (mDefaultGroupName == null)
					comboBoxGroupName.Text = mCurrentGroupName;
				UpdateOKButton();
			}
		}

		#endregion

		#region Private methods

		private void UpdateOKButton()
		{
			buttonOK.Enabled = GroupName.Length > 0 && GroupName != mCurrentGroupName;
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

		private void comboBoxGroupName_TextChanged(object sender, EventArgs e)
		{
			UpdateOKButton();
		}

		#endregion

		#region Designer

		private void InitializeComponent()
		{
			this.labelGroupName = new System.Windows.Forms.Label();
			this.comboBoxGroupName = new System.Windows.Forms.ComboBox();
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
			// comboBoxGroupName
			// 
			this.comboBoxGroupName.Location = new System.Drawing.Point(110, 12);
			this.comboBoxGroupName.Name = "comboBoxGroupName";
			this.comboBoxGroupName.Size = new System.Drawing.Size(180, 21);
			this.comboBoxGroupName.TabIndex = 1;
			this.comboBoxGroupName.TextChanged += new System.EventHandler(this.comboBoxGroupName_TextChanged);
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
			// RemoveReaderDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(302, 79);
			this.Controls.Add(this.labelGroupName);
			this.Controls.Add(this.comboBoxGroupName);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RemoveReaderDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
