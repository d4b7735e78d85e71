/*
 * Collects a device name and an IP address, which the caller may preset and later reads through
 * the two properties bound straight to the text boxes. Cancel closes at once through its
 * DialogResult, while OK goes through a click handler that checks the input and shows the first
 * problem in the red error label instead of closing.
 */
using System;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Asks for the name and IP address of a device to add by hand (or to edit). OK is taken only
	/// with a name and an address that parses, as the callers parse it.
	/// </summary>
	public class AddDeviceDialog : Form
	{
		#region Fields

		private System.ComponentModel.IContainer components = null;
		private Label labelDeviceName;
		private TextBox textBoxDeviceName;
		private Label labelIPAddress;
		private TextBox textBoxIPAddress;
		private Label labelError;
		private Button buttonOK;
		private Button buttonCancel;

		#endregion

		#region Constructors

		public AddDeviceDialog()
		{
			InitializeComponent();
			Text = UIResources.GetString("btnAddDevice");
			labelDeviceName.Text = UIResources.GetString("gbDeviceName");
			labelIPAddress.Text = UIResources.GetString("lblIPAddress");
			buttonOK.Text = UIResources.GetString("OK");
			buttonCancel.Text = UIResources.GetString("Cancel");
		}

		#endregion

		#region Properties

		public string DeviceName
		{
			get { return textBoxDeviceName.Text; }
			set { textBoxDeviceName.Text = value; }
		}

		/// <summary>
		/// The text is returned as typed, including any blanks that the OK check trims away before
		/// parsing.
		/// </summary>
		public string IPAddress
		{
			get { return textBoxIPAddress.Text; }
			set { textBoxIPAddress.Text = value; }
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

		/// <summary>
		/// Checks the name before the address, so only one message shows at a time, and each
		/// failure leaves DialogResult unset and the dialog open; a name of only blanks fails the
		/// first test, and TryParse accepts IPv6 as well as IPv4 text.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			System.Net.IPAddress address;
			if (DeviceName.Trim().Length == 0)
			{
				labelError.Text = UIResources.GetString("MessageBoxInvalidDeviceName");
			}
			else if (!System.Net.IPAddress.TryParse(IPAddress.Trim(), out address))
			{
				labelError.Text = UIResources.GetString("MessageBoxInvalidIPAddress");
			}
			else
			{
				// Setting DialogResult on a modal form closes it, which is why buttonOK carries no
				// DialogResult of its own in the designer.
				DialogResult = DialogResult.OK;
			}
		}

		#endregion

		#region Designer

		private void InitializeComponent()
		{
			this.labelDeviceName = new System.Windows.Forms.Label();
			this.textBoxDeviceName = new System.Windows.Forms.TextBox();
			this.labelIPAddress = new System.Windows.Forms.Label();
			this.textBoxIPAddress = new System.Windows.Forms.TextBox();
			this.labelError = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelDeviceName
			// 
			this.labelDeviceName.AutoSize = true;
			this.labelDeviceName.Location = new System.Drawing.Point(12, 15);
			this.labelDeviceName.Name = "labelDeviceName";
			this.labelDeviceName.TabIndex = 0;
			// 
			// textBoxDeviceName
			// 
			this.textBoxDeviceName.Location = new System.Drawing.Point(110, 12);
			this.textBoxDeviceName.Name = "textBoxDeviceName";
			this.textBoxDeviceName.Size = new System.Drawing.Size(180, 20);
			this.textBoxDeviceName.TabIndex = 1;
			// 
			// labelIPAddress
			// 
			this.labelIPAddress.AutoSize = true;
			this.labelIPAddress.Location = new System.Drawing.Point(12, 41);
			this.labelIPAddress.Name = "labelIPAddress";
			this.labelIPAddress.TabIndex = 2;
			// 
			// textBoxIPAddress
			// 
			this.textBoxIPAddress.Location = new System.Drawing.Point(110, 38);
			this.textBoxIPAddress.Name = "textBoxIPAddress";
			this.textBoxIPAddress.Size = new System.Drawing.Size(180, 20);
			this.textBoxIPAddress.TabIndex = 3;
			// 
			// labelError
			// 
			this.labelError.ForeColor = System.Drawing.Color.Red;
			this.labelError.Location = new System.Drawing.Point(12, 64);
			this.labelError.Name = "labelError";
			this.labelError.Size = new System.Drawing.Size(278, 18);
			this.labelError.TabIndex = 4;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(134, 88);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(215, 88);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// AddDeviceDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(302, 123);
			this.Controls.Add(this.labelDeviceName);
			this.Controls.Add(this.textBoxDeviceName);
			this.Controls.Add(this.labelIPAddress);
			this.Controls.Add(this.textBoxIPAddress);
			this.Controls.Add(this.labelError);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddDeviceDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
