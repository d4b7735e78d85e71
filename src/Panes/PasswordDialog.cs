/*
 * A fixed-size modal dialog that collects the user name and password a device asks for. Before
 * showing it, the caller sets the address, the message, the two field labels and whether the user
 * name may be edited, all through write-only properties. After it closes, the caller reads
 * Username and Password. The OK and Cancel buttons set the dialog result, and Enter and Escape
 * trigger them.
 */
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Asks for the user name and password a device wants, showing the device's address and its
	/// message.
	/// </summary>
	public class PasswordDialog : Form
	{
		#region Fields

		private System.ComponentModel.IContainer components = null;
		private Label labelAddress;
		private Label labelMessage;
		private Label labelUsername;
		private TextBox textBoxUsername;
		private Label labelPassword;
		private TextBox textBoxPassword;
		private Button buttonOK;
		private Button buttonCancel;

		#endregion

		#region Constructors

		public PasswordDialog()
		{
			// This must run first, because the control fields stay null until InitializeComponent
			// creates them and the resource texts below are written into those controls.
			InitializeComponent();
			Text = UIResources.GetString("PasswordDialogName");
			buttonOK.Text = UIResources.GetString("OK");
			buttonCancel.Text = UIResources.GetString("Cancel");
		}

		#endregion

		#region Properties

		/// <summary>False leaves the user name fixed.</summary>
		public bool EnableUsername
		{
			set { textBoxUsername.Enabled = value; }
		}

		/// <summary>The address of the device that asks.</summary>
		public string Address
		{
			set { labelAddress.Text = value; }
		}

		/// <summary>The device's message (its realm or reason).</summary>
		public string Message
		{
			set { labelMessage.Text = value; }
		}

		public string Username
		{
			get { return textBoxUsername.Text; }
			set { textBoxUsername.Text = value; }
		}

		/// <summary>
		/// Only a getter is exposed. The box shows the system password character while the user
		/// types, but this returns the text exactly as entered.
		/// </summary>
		public string Password
		{
			get { return textBoxPassword.Text; }
		}

		public string LabelUsername
		{
			set { labelUsername.Text = value; }
		}

		public string LabelPassword
		{
			set { labelPassword.Text = value; }
		}

		#endregion

		#region Private methods

		/// <summary>
		/// InitializeComponent never assigns components, so it stays null here and only the base
		/// form's disposal runs.
		/// </summary>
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
			this.labelAddress = new System.Windows.Forms.Label();
			this.labelMessage = new System.Windows.Forms.Label();
			this.labelUsername = new System.Windows.Forms.Label();
			this.textBoxUsername = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelAddress
			// 
			this.labelAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelAddress.Location = new System.Drawing.Point(12, 12);
			this.labelAddress.Name = "labelAddress";
			this.labelAddress.Size = new System.Drawing.Size(278, 16);
			this.labelAddress.TabIndex = 0;
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(12, 32);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(278, 30);
			this.labelMessage.TabIndex = 1;
			// 
			// labelUsername
			// 
			this.labelUsername.AutoSize = true;
			this.labelUsername.Location = new System.Drawing.Point(12, 71);
			this.labelUsername.Name = "labelUsername";
			this.labelUsername.TabIndex = 2;
			// 
			// textBoxUsername
			// 
			this.textBoxUsername.Location = new System.Drawing.Point(110, 68);
			this.textBoxUsername.Name = "textBoxUsername";
			this.textBoxUsername.Size = new System.Drawing.Size(180, 20);
			this.textBoxUsername.TabIndex = 3;
			// 
			// labelPassword
			// 
			this.labelPassword.AutoSize = true;
			this.labelPassword.Location = new System.Drawing.Point(12, 97);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.TabIndex = 4;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(110, 94);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.Size = new System.Drawing.Size(180, 20);
			this.textBoxPassword.TabIndex = 5;
			this.textBoxPassword.UseSystemPasswordChar = true;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(134, 126);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(215, 126);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// PasswordDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(302, 161);
			this.Controls.Add(this.labelAddress);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.labelUsername);
			this.Controls.Add(this.textBoxUsername);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PasswordDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
