using System;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Shows what identifies a listed network device: its name, model, firmware, address and MAC
	/// address, taken from the latest answer the discovery has of it.
	/// </summary>
	public class IdentifyDialog : Form
	{
		#region Fields

		private System.ComponentModel.IContainer components = null;
		private TextBox textBoxIdentity;
		private Button buttonClose;

		#endregion

		#region Constructors

		/// <summary>Creates the dialog for the device selected in the connection list.</summary>
		public IdentifyDialog(IMainGuiManager mainGuiManager, NetworkDeviceInfo deviceInfo)
		{
			InitializeComponent();
			Text = UIResources.GetString("IdentifyDialogName");
			buttonClose.Text = UIResources.GetString("ProgressDialogCancelButtonCloseText");

			// The discovery may have heard from the device again since the list was drawn.
			string key = deviceInfo.GetDeviceKey();
			foreach (NetworkDeviceInfo host in mainGuiManager.DiscoveryManager.GetHostsClone())
			{
				if (host.GetDeviceKey() == key)
					deviceInfo = host;
			}
			AddLine("lblSystemInfoDeviceName", deviceInfo.NameProp);
			AddLine("lblSystemInfoDialogDevice", deviceInfo.ModelNameProp);
			AddLine("lblSystemInfoDialogVersion", deviceInfo.FirmwareVersionProp);
			AddLine("lblIdentifyIPAddress", deviceInfo.IpAddressProp == null ? null : deviceInfo.IpAddressProp.ToString());
			AddLine("lblSystemInfoMac", deviceInfo.MacAddressProp == null ? null : deviceInfo.MacAddressProp.ToString());
		}

		#endregion

		#region Private methods

		/// <summary>Adds a line for a known value; formatKey names a format with the value's place in it.</summary>
		private void AddLine(string formatKey, string value)
		{
			if (!String.IsNullOrEmpty(value))
				textBoxIdentity.AppendText(String.Format(UIResources.GetString(formatKey), value) + Environment.NewLine);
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

		#region Designer

		private void InitializeComponent()
		{
			this.textBoxIdentity = new System.Windows.Forms.TextBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxIdentity
			// 
			this.textBoxIdentity.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxIdentity.Location = new System.Drawing.Point(12, 12);
			this.textBoxIdentity.Multiline = true;
			this.textBoxIdentity.Name = "textBoxIdentity";
			this.textBoxIdentity.ReadOnly = true;
			this.textBoxIdentity.Size = new System.Drawing.Size(336, 100);
			this.textBoxIdentity.TabIndex = 0;
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Location = new System.Drawing.Point(273, 120);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 1;
			this.buttonClose.UseVisualStyleBackColor = true;
			// 
			// IdentifyDialog
			// 
			this.AcceptButton = this.buttonClose;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(360, 155);
			this.Controls.Add(this.textBoxIdentity);
			this.Controls.Add(this.buttonClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IdentifyDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
